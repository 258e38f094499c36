/*
 * Builds a one-sheet workbook that sorts contract changes into six groups and checks their sums
 * against percentage and fixed-amount limits. The code sets up colours, a number mask and cell
 * styles first. It then writes the header block, group banners and column captions, and the limit
 * formulas in rows 4 to 9 that read the totals. Detail rows start at row 14, with one row per
 * change taken from the third table of the DataSet. Totals in row 13 sum those rows, and
 * conditional formats and fills are applied last. The result lives only in the AsposeBook and
 * wsRekapitulace fields.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Aspose;
using Microsoft;

using System.Drawing;
using Excel = Microsoft.Office.Interop.Excel;
using Aspose.Cells;
using __CellsStyle = Aspose.Cells;
using AspeClient;

namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {

        /// <summary>
        /// Reads the tables "Stavba" (row 0: decimal count, znacka, cena_puv), table 0 (row 0:
        /// nazev), "Skupiny" (znacka, nazev), "Parametry" (row 0: TridDleZBV) and table index 2
        /// (the detail rows). A missing table or an empty first row in any of them stops the export
        /// with an exception before the sheet is complete. Any workbook or sheet already held in
        /// the two fields is replaced, not extended.
        /// </summary>
        private void ExportSummaryToExcel(DataSet dataSet)
        {
            #region Barvy
            // Each group's column block gets its own fill: group 1 brzaSedeSvetle, group 2
            // brzaSede, group 3 brzaModra, group 4 brzaEtapa, group 5 brzaOranzova and group 6
            // brzaModraSvetla. The whole-change columns D–F of the totals row use brzaZluta. The
            // 30 % row uses brzaZena. Keeping these pairings lets the header rows, the totals row
            // and the limit cells in rows 4–8 line up by colour.
            System.Drawing.Color brzaSede = System.Drawing.Color.FromArgb(255, 199, 0);
            System.Drawing.Color brzaSedeSvetle = System.Drawing.Color.FromArgb(230, 184, 183);
            System.Drawing.Color brzaZluta = System.Drawing.Color.FromArgb(255, 255, 204);
            System.Drawing.Color brzaOranzova = System.Drawing.Color.FromArgb(255, 255, 0);
            System.Drawing.Color brzaModra = System.Drawing.Color.FromArgb(197, 217, 241);
            System.Drawing.Color brzaEtapa = System.Drawing.Color.FromArgb(252, 213, 180);
            System.Drawing.Color brzaModraSvetla = System.Drawing.Color.FromArgb(218, 238, 243);
            System.Drawing.Color brzaZena = System.Drawing.Color.FromArgb(250, 141, 60);
            #endregion

            #region Formát čísel
            // The spaces in the mask are literal characters, so large amounts show with spaces
            // between groups of three digits instead of a culture-dependent separator.
            string AXmask = "### ### ### ##0";
            // Only the values 1 to 6 change the mask, adding that many zeros after the decimal
            // point. For example, 2 gives "##0.00" at the end. A value of 0, 7 or any other number
            // keeps the integer mask. Convert.ToInt32 throws if the column holds DBNull, so the
            // project row must carry a decimal count.
            int celk_pocet_des_mist = System.Convert.ToInt32(dataSet.Tables["Stavba"].Rows[0]["pocet_des_celk_oc_pr"]);
            if (celk_pocet_des_mist == 1) AXmask = "### ### ### ##0.0";
            if (celk_pocet_des_mist == 2) AXmask = "### ### ### ##0.00";
            if (celk_pocet_des_mist == 3) AXmask = "### ### ### ##0.000";
            if (celk_pocet_des_mist == 4) AXmask = "### ### ### ##0.0000";
            if (celk_pocet_des_mist == 5) AXmask = "### ### ### ##0.00000";
            if (celk_pocet_des_mist == 6) AXmask = "### ### ### ##0.000000";
            #endregion
            #region Styles
            // The styles below are built from scratch and applied with SetStyle or ApplyStyle
            // together with FlagVse. The styles that set Custom = AXmask (Xn3V, Xn4V, Xn5V and the
            // three Radky styles) carry the project's decimal setting. Any amount cell that should
            // follow the decimal count must use one of them.
            __CellsStyle.Style Xn1V = new __CellsStyle.Style();
            Xn1V.Font.Size = 16;
            Xn1V.Font.IsBold = true;
            Xn1V.HorizontalAlignment = TextAlignmentType.Center;
            Xn1V.Font.Name = "Arial";
            Xn1V.Pattern = BackgroundType.Solid;
            Xn1V.ForegroundColor = brzaSede;
            Xn1V.VerticalAlignment = TextAlignmentType.Center;
            Xn1V.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);

            // Title style for row 3. It has no border and no fill colour, so the project name
            // reads as plain heading text.
            __CellsStyle.Style Xn2V = new __CellsStyle.Style();
            Xn2V.Font.Size = 16;
            Xn2V.Font.IsBold = true;
            Xn2V.HorizontalAlignment = TextAlignmentType.Left;
            Xn2V.Font.Name = "Arial";
            Xn2V.Pattern = BackgroundType.Solid;
            Xn2V.VerticalAlignment = TextAlignmentType.Center;


            // Small right-aligned font for the numbered formula captions in columns B, F, N and S.
            // Right alignment puts each caption right next to the label or value in the column
            // after it.
            __CellsStyle.Style Xn1F = new __CellsStyle.Style();
            Xn1F.Font.Size = 9;
            Xn1F.HorizontalAlignment = TextAlignmentType.Right;
            Xn1F.Font.Name = "Arial";
            Xn1F.Pattern = BackgroundType.Solid;
            Xn1F.VerticalAlignment = TextAlignmentType.Center;


            // Bold bordered style with text wrapping. It is used both for the long labels in
            // column C and for the original contract amount in D4, so the mask applies there too.
            __CellsStyle.Style Xn3V = new __CellsStyle.Style();
            Xn3V.Font.Size = 11;
            Xn3V.Font.IsBold = true;
            Xn3V.HorizontalAlignment = TextAlignmentType.Left;
            Xn3V.Font.Name = "Arial";
            Xn3V.Pattern = BackgroundType.Solid;
            Xn3V.IsTextWrapped = true;
            Xn3V.VerticalAlignment = TextAlignmentType.Center;
            Xn3V.Custom = AXmask;
            Xn3V.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
            Xn3V.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            Xn3V.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
            Xn3V.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);

            // Centred, wrapped, fully bordered style for the merged caption blocks G4:J6 and
            // O4:P6. The line breaks embedded in their text only show because wrapping is on.
            __CellsStyle.Style Xn4V = new __CellsStyle.Style();
            Xn4V.Font.Size = 11;
            Xn4V.Font.IsBold = true;
            Xn4V.HorizontalAlignment = TextAlignmentType.Center;
            Xn4V.Font.Name = "Arial";
            Xn4V.Custom = AXmask;
            Xn4V.Pattern = BackgroundType.Solid;
            Xn4V.IsTextWrapped = true;
            Xn4V.VerticalAlignment = TextAlignmentType.Center;

            Xn4V.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
            Xn4V.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            Xn4V.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
            Xn4V.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);

            // Right-aligned bordered style used for the computed limit values in D5–D8, K4–K6,
            // Q4–Q6 and V5–W6, before their number formats are adjusted one by one.
            __CellsStyle.Style Xn5V = new __CellsStyle.Style();
            Xn5V.Font.Size = 11;
            Xn5V.Font.IsBold = true;
            Xn5V.HorizontalAlignment = TextAlignmentType.Right;
            Xn5V.Font.Name = "Arial";
            Xn5V.Custom = AXmask;
            Xn5V.Pattern = BackgroundType.Solid;
            Xn5V.VerticalAlignment = TextAlignmentType.Center;

            Xn5V.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
            Xn5V.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            Xn5V.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
            Xn5V.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);

            // Largest heading, with a yellow fill, for the "Skupiny změn" banner across G8:Y8.
            __CellsStyle.Style Xn1Nadp = new __CellsStyle.Style();
            Xn1Nadp.Font.Size = 20;
            Xn1Nadp.Font.IsBold = true;
            Xn1Nadp.HorizontalAlignment = TextAlignmentType.Center;
            Xn1Nadp.Font.Name = "Arial";
            Xn1Nadp.Pattern = BackgroundType.Solid;
            Xn1Nadp.ForegroundColor = brzaZluta;
            Xn1Nadp.VerticalAlignment = TextAlignmentType.Center;
            Xn1Nadp.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
            Xn1Nadp.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            Xn1Nadp.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
            Xn1Nadp.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);

            // Style for the group numbers -1- to -6- in row 9.
            __CellsStyle.Style Styl0Nadp = new __CellsStyle.Style();
            Styl0Nadp.Font.Size = 16;
            Styl0Nadp.Font.IsBold = true;
            Styl0Nadp.HorizontalAlignment = TextAlignmentType.Center;
            Styl0Nadp.Font.Name = "Arial";
            Styl0Nadp.Pattern = BackgroundType.Solid;
            Styl0Nadp.VerticalAlignment = TextAlignmentType.Center;
            Styl0Nadp.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
            Styl0Nadp.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            Styl0Nadp.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
            Styl0Nadp.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);

            // Wrapped style for the group names in row 10, which can be long, and for the column
            // numbers in row 12.
            __CellsStyle.Style Styl1Nadp = new __CellsStyle.Style();
            Styl1Nadp.Font.Size = 10;
            Styl1Nadp.Font.IsBold = true;
            Styl1Nadp.HorizontalAlignment = TextAlignmentType.Center;
            Styl1Nadp.Font.Name = "Arial";
            Styl1Nadp.Pattern = BackgroundType.Solid;
            Styl1Nadp.IsTextWrapped = true;
            Styl1Nadp.VerticalAlignment = TextAlignmentType.Center;
            Styl1Nadp.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
            Styl1Nadp.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            Styl1Nadp.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
            Styl1Nadp.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);


            // Caption style for row 11. Wrapping is required because every caption there breaks
            // its text with \n.
            __CellsStyle.Style Xn4Nadp = new __CellsStyle.Style();
            Xn4Nadp.Font.Size = 9;
            Xn4Nadp.Font.IsBold = true;
            Xn4Nadp.HorizontalAlignment = TextAlignmentType.Center;
            Xn4Nadp.Font.Name = "Arial";
            Xn4Nadp.Pattern = BackgroundType.Solid;
            Xn4Nadp.IsTextWrapped = true;
            Xn4Nadp.VerticalAlignment = TextAlignmentType.Center;
            Xn4Nadp.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
            Xn4Nadp.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            Xn4Nadp.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
            Xn4Nadp.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);

            // Left-aligned bordered style for the text columns A–C of the detail rows and of the
            // totals row 13.
            __CellsStyle.Style Xn1Radky = new __CellsStyle.Style();
            Xn1Radky.Font.Size = 9;
            Xn1Radky.HorizontalAlignment = TextAlignmentType.Left;
            Xn1Radky.Font.Name = "Arial";
            Xn1Radky.Pattern = BackgroundType.Solid;
            Xn1Radky.Custom = AXmask;
            Xn1Radky.VerticalAlignment = TextAlignmentType.Center;
            Xn1Radky.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
            Xn1Radky.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            Xn1Radky.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
            Xn1Radky.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);


            // Centred bordered style for all amount columns in the detail rows and the totals row.
            __CellsStyle.Style Xn2Radky = new __CellsStyle.Style();
            Xn2Radky.Font.Size = 9;
            Xn2Radky.HorizontalAlignment = TextAlignmentType.Center;
            Xn2Radky.Font.Name = "Arial";
            Xn2Radky.Pattern = BackgroundType.Solid;
            Xn2Radky.Custom = AXmask;
            Xn2Radky.VerticalAlignment = TextAlignmentType.Center;
            Xn2Radky.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
            Xn2Radky.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            Xn2Radky.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
            Xn2Radky.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);

            // Used only for the column W ratio cells. Number 10 is Excel's built-in 0.00 % format,
            // set next to the decimal mask.
            __CellsStyle.Style Xn3Radky = new __CellsStyle.Style();
            Xn3Radky.Font.Size = 9;
            Xn3Radky.HorizontalAlignment = TextAlignmentType.Center;
            Xn3Radky.Font.Name = "Arial";
            Xn3Radky.Pattern = BackgroundType.Solid;
            Xn3Radky.Custom = AXmask;
            Xn3Radky.Number = 10;
            Xn3Radky.VerticalAlignment = TextAlignmentType.Center;
            Xn3Radky.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
            Xn3Radky.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            Xn3Radky.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
            Xn3Radky.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);


            // A StyleFlag with All set, so that ApplyStyle and SetStyle take every attribute of
            // the given style rather than a chosen subset.
            __CellsStyle.StyleFlag FlagVse = new __CellsStyle.StyleFlag();
            FlagVse.All = true;
            #endregion

            AsposeBook = new Workbook();
            // Clearing the new workbook before adding the one named sheet makes that sheet index
            // 0, which the next line relies on.
            AsposeBook.Worksheets.Clear();
            AsposeBook.Worksheets.Add("Skupina 1,2,3,4,5,6");
            wsRekapitulace = AsposeBook.Worksheets[0];
            // Landscape A3 with one page wide and zero pages tall. Excel reads zero as "as many
            // pages as needed", so the wide table shrinks to the page width while rows still flow
            // onto further pages.
            wsRekapitulace.PageSetup.Orientation = PageOrientationType.Landscape;
            wsRekapitulace.PageSetup.PaperSize = PaperSizeType.PaperA3;
            wsRekapitulace.PageSetup.FitToPagesWide = 1;
            wsRekapitulace.PageSetup.FitToPagesTall = 0;

            wsRekapitulace.Cells["A3"].PutValue("Název a evidenční číslo Stavby:");
            wsRekapitulace.Cells["A3"].SetStyle(Xn2V);
            // Joins the project mark and the name with a dash, with trailing spaces trimmed from
            // both. The mark comes from "Stavba" row 0 and the name from table 0 row 0, so both
            // tables need at least one row.
            wsRekapitulace.Cells["D3"].PutValue(dataSet.Tables["Stavba"].Rows[0]["znacka"].ToString().TrimEnd() + "-" + dataSet.Tables[0].Rows[0]["nazev"].ToString().TrimEnd());
            wsRekapitulace.Cells["D3"].SetStyle(Xn2V);
            wsRekapitulace.Cells["A2"].PutValue("PŘEHLED ZAŘAZENÍ ZMĚN DO SKUPIN (údaje v Kč bez DPH)");
            (wsRekapitulace.Cells.CreateRange("A2", "Y2")).ApplyStyle(Xn1V, FlagVse);
            // Merge takes zero-based (row, column, rows, columns). Row index 1 is sheet row 2, and
            // the merge spans 23 columns starting at A.
            wsRekapitulace.Cells.Merge(1, 0, 1, 23);


            //
            // Nadpisy sloupců - C
            //
            wsRekapitulace.Cells["B4"].PutValue("1");
            // The numbered captions name each computed value by number: 1 is the original amount
            // in D4, and 16–40 are the column numbers written in row 12. For example, "2=1+19+20"
            // describes D5 = D4 + D13 + E13 set further down. If a formula changes, its caption
            // has to change with it.
            wsRekapitulace.Cells["B4"].SetStyle(Xn1F);
            wsRekapitulace.Cells["B5"].PutValue("2=1+19+20");
            wsRekapitulace.Cells["B5"].SetStyle(Xn1F);
            wsRekapitulace.Cells["B6"].PutValue("3=(2/1)*100");
            wsRekapitulace.Cells["B6"].SetStyle(Xn1F);
            wsRekapitulace.Cells["B7"].PutValue("4=(24/1)*100");
            wsRekapitulace.Cells["B7"].SetStyle(Xn1F);
            wsRekapitulace.Cells["B8"].PutValue("5=(27/1)*100");
            wsRekapitulace.Cells["B8"].SetStyle(Xn1F);

            // Captions for K4–K6. "6=30+34" is K4 = O13 + S13, "7" is the ratio in K5, and "8" is
            // K6 = D4*0.3. The decimal comma here is plain text, not a formula.
            wsRekapitulace.Cells["F4"].PutValue("6=30+34");
            wsRekapitulace.Cells["F4"].SetStyle(Xn1F);
            wsRekapitulace.Cells["F5"].PutValue("7=(6/1)*100");
            wsRekapitulace.Cells["F5"].SetStyle(Xn1F);
            wsRekapitulace.Cells["F6"].PutValue("8=1*0,3");
            wsRekapitulace.Cells["F6"].SetStyle(Xn1F);

            // Captions for Q4–Q6: the group 3 and group 4 absolute-sum ratios, and half of the
            // original amount.
            wsRekapitulace.Cells["N4"].PutValue("9=(31/1)*100");
            wsRekapitulace.Cells["N4"].SetStyle(Xn1F);
            wsRekapitulace.Cells["N5"].PutValue("10=(35/1)*100");
            wsRekapitulace.Cells["N5"].SetStyle(Xn1F);
            wsRekapitulace.Cells["N6"].PutValue("11=1*0,5");
            wsRekapitulace.Cells["N6"].SetStyle(Xn1F);

            // The fixed cap 149 224 000 named in this heading also appears as a literal in V5, V6,
            // W7's checks and three conditional formats. All of them must change together. Reading
            // the cell's current style and writing it back adds bold and centring without dropping
            // anything else.
            wsRekapitulace.Cells["S3"].PutValue("Sledování limitů pro Skupinu 5 - limit 15 % z Přijaté smluvní částky nebo max. 149 224 000 Kč");
            Aspose.Cells.Style Xn6C2 = wsRekapitulace.Cells["S3"].GetStyle();
            Xn6C2.Font.IsBold = true;
            Xn6C2.VerticalAlignment = TextAlignmentType.Center;
            wsRekapitulace.Cells["S3"].SetStyle(Xn6C2);
            // Captions for W4–W6: the group 5 ratio, the group 5 absolute total, and the amount
            // left under the cap.
            wsRekapitulace.Cells["S4"].PutValue("12=(39/1)*100");
            wsRekapitulace.Cells["S4"].SetStyle(Xn1F);
            wsRekapitulace.Cells["S5"].PutValue("13=39");
            wsRekapitulace.Cells["S5"].SetStyle(Xn1F);
            wsRekapitulace.Cells["S6"].PutValue("14=149224000-39");
            wsRekapitulace.Cells["S6"].SetStyle(Xn1F);

            // D4 holds the original contract price, which every ratio on the sheet divides by.
            // D6–D8 and the column W formulas test D4=0 and return 0 instead of a division error.
            wsRekapitulace.Cells["C4"].PutValue("Přijatá smluvní částka bez rezervy a DPH");
            wsRekapitulace.Cells["C4"].SetStyle(Xn3V);
            wsRekapitulace.Cells["D4"].PutValue(dataSet.Tables["Stavba"].Rows[0]["cena_puv"]);
            wsRekapitulace.Cells["D4"].SetStyle(Xn3V);

            wsRekapitulace.Cells["C5"].PutValue("Aktuální smluvní částka (cena stavby)");
            wsRekapitulace.Cells["C5"].SetStyle(Xn3V);
            wsRekapitulace.Cells["C6"].PutValue("Procento změny přijaté smluvní částky");
            wsRekapitulace.Cells["C6"].SetStyle(Xn3V);
            wsRekapitulace.Cells["C7"].PutValue("Sledování vyhrazených změn (Skupina 1)");
            wsRekapitulace.Cells["C7"].SetStyle(Xn3V);
            wsRekapitulace.Cells["C8"].PutValue("Sledování záměny položek (Skupina 2)");
            wsRekapitulace.Cells["C8"].SetStyle(Xn3V);
            // C9 gets no style here. It is made bold and centred later, together with D9.
            wsRekapitulace.Cells["C9"].PutValue("15 % z Přijaté smluvní částky ");


            // Each caption spans G to J through a four-column merge on zero-based rows 3, 4 and 5.
            // The values the captions describe sit in K4–K6, just to the right.
            wsRekapitulace.Cells["G4"].PutValue("Suma Změn záporných a Změn kladných Skupiny 3 a\nSkupiny 4 ");
            wsRekapitulace.Cells.CreateRange("G4", "J4").ApplyStyle(Xn4V, FlagVse);
            wsRekapitulace.Cells.Merge(3, 6, 1, 4);
            wsRekapitulace.Cells["G5"].PutValue("Sledování limitu 30 % - součet Skupiny 3 a Skupiny 4");
            wsRekapitulace.Cells.CreateRange("G5", "J5").ApplyStyle(Xn4V, FlagVse);
            wsRekapitulace.Cells.Merge(4, 6, 1, 4);
            wsRekapitulace.Cells["G6"].PutValue("Zákonný limit 30 % pro Skupinu 3 a Skupinu 4");
            wsRekapitulace.Cells.CreateRange("G6", "J6").ApplyStyle(Xn4V, FlagVse);
            wsRekapitulace.Cells.Merge(5, 6, 1, 4);

            // Two-column merges O:P label the 50 % values written later into Q4–Q6.
            wsRekapitulace.Cells["O4"].PutValue("Sledování limitu 50 %\nSkupina 3");
            wsRekapitulace.Cells.CreateRange("O4", "P4").ApplyStyle(Xn4V, FlagVse);
            wsRekapitulace.Cells.Merge(3, 14, 1, 2);
            wsRekapitulace.Cells["O5"].PutValue("Sledování limitu 50 %\nSkupina 4");
            wsRekapitulace.Cells.CreateRange("O5", "P5").ApplyStyle(Xn4V, FlagVse);
            wsRekapitulace.Cells.Merge(4, 14, 1, 2);
            wsRekapitulace.Cells["O6"].PutValue("Zákonný limit 50 % pro\nSkupinu 3 a Skupinu 4");
            wsRekapitulace.Cells.CreateRange("O6", "P6").ApplyStyle(Xn4V, FlagVse);
            wsRekapitulace.Cells.Merge(5, 14, 1, 2);

            // The three-column merge T4:V4 labels W4. The two-column merges T5:U5 and T6:U6 label
            // the cap in V5/V6 and the results in W5/W6.
            wsRekapitulace.Cells["T4"].PutValue("Sledování čerpání limitu 15 % z Přijaté smluvní částky");
            wsRekapitulace.Cells.CreateRange("T4", "V4").ApplyStyle(Xn5V, FlagVse);
            wsRekapitulace.Cells.Merge(3, 19, 1, 3);
            wsRekapitulace.Cells["T5"].PutValue("Sledování čerpání limitu");
            wsRekapitulace.Cells.CreateRange("T5", "U5").ApplyStyle(Xn3V, FlagVse);
            wsRekapitulace.Cells.Merge(4, 19, 1, 2);
            wsRekapitulace.Cells["T6"].PutValue("Zbývá do vyčerpání limitu");
            wsRekapitulace.Cells.CreateRange("T6", "U6").ApplyStyle(Xn3V, FlagVse);
            wsRekapitulace.Cells.Merge(5, 19, 1, 2);


            //
            // Nadpisy skupin
            //
            wsRekapitulace.Cells["G8"].PutValue("Skupiny změn");
            // The merge of 19 columns from G (zero-based 6) reaches Y, so the banner covers all
            // six group blocks.
            wsRekapitulace.Cells.CreateRange("G8", "Y8").ApplyStyle(Xn1Nadp, FlagVse);
            wsRekapitulace.Cells.Merge(7, 6, 1, 19);

            // The group blocks are: 1 = G–I, 2 = J–L, 3 = M–P, 4 = Q–T, 5 = U–X and 6 = Y. The
            // same column ranges are used by the names in row 10, the captions in row 11, the
            // detail formulas and the colour loops at the end.
            wsRekapitulace.Cells["G9"].PutValue("-1-");
            wsRekapitulace.Cells.CreateRange("G9", "I9").ApplyStyle(Styl0Nadp, FlagVse);
            wsRekapitulace.Cells.Merge(8, 6, 1, 3);
            wsRekapitulace.Cells["J9"].PutValue("-2-");
            wsRekapitulace.Cells.CreateRange("J9", "L9").ApplyStyle(Styl0Nadp, FlagVse);
            wsRekapitulace.Cells.Merge(8, 9, 1, 3);
            wsRekapitulace.Cells["M9"].PutValue("-3-");
            wsRekapitulace.Cells.CreateRange("M9", "P9").ApplyStyle(Styl0Nadp, FlagVse);
            wsRekapitulace.Cells.Merge(8, 12, 1, 4);
            wsRekapitulace.Cells["Q9"].PutValue("-4-");
            wsRekapitulace.Cells.CreateRange("Q9", "T9").ApplyStyle(Styl0Nadp, FlagVse);
            wsRekapitulace.Cells.Merge(8, 16, 1, 4);
            wsRekapitulace.Cells["U9"].PutValue("-5-");
            // The range is kept in AXPom so its style can be applied again after the three-column
            // merge U9:W9.
            Aspose.Cells.Range AXPom = wsRekapitulace.Cells.CreateRange("U9", "X9");
            AXPom.ApplyStyle(Styl0Nadp, FlagVse);
            wsRekapitulace.Cells.Merge(8, 20, 1, 3);
            AXPom.ApplyStyle(Styl0Nadp, FlagVse);
            wsRekapitulace.Cells["Y9"].PutValue("-6-");
            wsRekapitulace.Cells.CreateRange("Y9", "Y9").ApplyStyle(Styl0Nadp, FlagVse);


            // The filter compares znacka as a string. Every matching row writes into the same
            // cell, so the last match stays. If nothing matches, the cell stays empty, but it is
            // still styled and merged.
            foreach (DataRow dataRow in dataSet.Tables["Skupiny"].Select("znacka = '1'"))
                wsRekapitulace.Cells["G10"].PutValue(dataRow["nazev"].ToString().TrimEnd());
            wsRekapitulace.Cells.CreateRange("G10", "I10").ApplyStyle(Styl1Nadp, FlagVse);
            wsRekapitulace.Cells.Merge(9, 6, 1, 3);

            foreach (DataRow dataRow in dataSet.Tables["Skupiny"].Select("znacka = '2'"))
                wsRekapitulace.Cells["J10"].PutValue(dataRow["nazev"].ToString().TrimEnd());
            wsRekapitulace.Cells.CreateRange("J10", "L10").ApplyStyle(Styl1Nadp, FlagVse);
            wsRekapitulace.Cells.Merge(9, 9, 1, 3);


            foreach (DataRow dataRow in dataSet.Tables["Skupiny"].Select("znacka = '3'"))
                wsRekapitulace.Cells["M10"].PutValue(dataRow["nazev"].ToString().TrimEnd());
            wsRekapitulace.Cells.CreateRange("M10", "P10").ApplyStyle(Styl1Nadp, FlagVse);
            wsRekapitulace.Cells.Merge(9, 12, 1, 4);

            foreach (DataRow dataRow in dataSet.Tables["Skupiny"].Select("znacka = '4'"))
                wsRekapitulace.Cells["Q10"].PutValue(dataRow["nazev"].ToString().TrimEnd());
            wsRekapitulace.Cells.CreateRange("Q10", "T10").ApplyStyle(Styl1Nadp, FlagVse);
            wsRekapitulace.Cells.Merge(9, 16, 1, 4);

            foreach (DataRow dataRow in dataSet.Tables["Skupiny"].Select("znacka = '5'"))
                wsRekapitulace.Cells["U10"].PutValue(dataRow["nazev"].ToString().TrimEnd());
            wsRekapitulace.Cells.CreateRange("U10", "X10").ApplyStyle(Styl1Nadp, FlagVse);
            wsRekapitulace.Cells.Merge(9, 20, 1, 3);

            // The merges U9:W9 and U10:W10 cover three columns and leave X outside. A left border
            // is therefore set on X9 and X10 directly so the edge of the block still shows.
            Xn6C2 = wsRekapitulace.Cells["X9"].GetStyle();
            Xn6C2.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            wsRekapitulace.Cells["X9"].SetStyle(Xn6C2);

            Xn6C2 = wsRekapitulace.Cells["X10"].GetStyle();
            Xn6C2.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            wsRekapitulace.Cells["X10"].SetStyle(Xn6C2);

            // Group 6 has a single column, Y, so its name cell is styled but not merged.
            foreach (DataRow dataRow in dataSet.Tables["Skupiny"].Select("znacka = '6'"))
                wsRekapitulace.Cells["Y10"].PutValue(dataRow["nazev"].ToString().TrimEnd());
            wsRekapitulace.Cells.CreateRange("Y10", "Y10").ApplyStyle(Styl1Nadp, FlagVse);
            //
            // Nadpisy sloupců - Tabulka
            //
            wsRekapitulace.Cells["A11"].PutValue("SO");
            // The captions in row 11 must match the order of the values and formulas written per
            // row in the loop below. Moving a column means editing the caption, the row-12 number,
            // the detail formulas and the row-13 totals together.
            wsRekapitulace.Cells["A11"].SetStyle(Xn4Nadp);
            wsRekapitulace.Cells["B11"].PutValue("ZBV č.");
            wsRekapitulace.Cells["B11"].SetStyle(Xn4Nadp);
            wsRekapitulace.Cells["C11"].PutValue("Název SO/PS / předmět Změny");
            wsRekapitulace.Cells["C11"].SetStyle(Xn4Nadp);
            wsRekapitulace.Cells["D11"].PutValue("Změny záporné\n(zadávat se\nznaménkem\nmínus)");
            wsRekapitulace.Cells["D11"].SetStyle(Xn4Nadp);
            wsRekapitulace.Cells["E11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["E11"].SetStyle(Xn4Nadp);
            wsRekapitulace.Cells["F11"].PutValue("Hodnota ZBV");
            wsRekapitulace.Cells["F11"].SetStyle(Xn4Nadp);
            wsRekapitulace.Cells["G11"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
            wsRekapitulace.Cells["G11"].SetStyle(Xn4Nadp);
            wsRekapitulace.Cells["H11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["H11"].SetStyle(Xn4Nadp);
            wsRekapitulace.Cells["I11"].PutValue("Suma Změn\nzáporných a\nZměn kladných");
            wsRekapitulace.Cells["I11"].SetStyle(Xn4Nadp);
            wsRekapitulace.Cells["J11"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
            wsRekapitulace.Cells["J11"].SetStyle(Xn4Nadp);
            wsRekapitulace.Cells["K11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["K11"].SetStyle(Xn4Nadp);
            wsRekapitulace.Cells["L11"].PutValue("Suma Změn\nzáporných a\nZměn kladných");
            wsRekapitulace.Cells["L11"].SetStyle(Xn4Nadp);
            wsRekapitulace.Cells["M11"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
            wsRekapitulace.Cells["M11"].SetStyle(Xn4Nadp);
            wsRekapitulace.Cells["N11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["N11"].SetStyle(Xn4Nadp);
            wsRekapitulace.Cells["O11"].PutValue("Suma \nZměn\nzáporných a\nZměn\nkladných");
            wsRekapitulace.Cells["O11"].SetStyle(Xn4Nadp);
            wsRekapitulace.Cells["P11"].PutValue("Suma abs\nhodnot Změn\nzáporných a\nZměn kladných");
            wsRekapitulace.Cells["P11"].SetStyle(Xn4Nadp);
            wsRekapitulace.Cells["Q11"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
            wsRekapitulace.Cells["Q11"].SetStyle(Xn4Nadp);
            wsRekapitulace.Cells["R11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["R11"].SetStyle(Xn4Nadp);
            wsRekapitulace.Cells["S11"].PutValue("Suma Změn\nzáporných a\nZměn kladných");
            wsRekapitulace.Cells["S11"].SetStyle(Xn4Nadp);
            wsRekapitulace.Cells["T11"].PutValue("Suma abs\nhodnot Změn\nzáporných a\nZměn kladných");
            wsRekapitulace.Cells["T11"].SetStyle(Xn4Nadp);
            wsRekapitulace.Cells["U11"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
            wsRekapitulace.Cells["U11"].SetStyle(Xn4Nadp);
            wsRekapitulace.Cells["V11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["V11"].SetStyle(Xn4Nadp);
            wsRekapitulace.Cells["W11"].PutValue("limit 15 %");
            wsRekapitulace.Cells["W11"].SetStyle(Xn4Nadp);
            wsRekapitulace.Cells["X11"].PutValue("Suma abs\nhodnot Změn\nzáporných a\nZměn kladných");
            wsRekapitulace.Cells["X11"].SetStyle(Xn4Nadp);
            wsRekapitulace.Cells["Y11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["Y11"].SetStyle(Xn4Nadp);

            //
            // Nadpisy sloupců
            //
            wsRekapitulace.Cells["A12"].PutValue("16");
            // Row 12 numbers the columns so that captions and formulas can refer to them. For
            // example, "24=22+23" is I = G + H, and "31=|28|+29" is P = ABS(M) + N.
            wsRekapitulace.Cells["A12"].SetStyle(Styl1Nadp);
            wsRekapitulace.Cells["B12"].PutValue("17");
            wsRekapitulace.Cells["B12"].SetStyle(Styl1Nadp);
            wsRekapitulace.Cells["C12"].PutValue("18");
            wsRekapitulace.Cells["C12"].SetStyle(Styl1Nadp);
            wsRekapitulace.Cells["D12"].PutValue("19=22+25+28+32+36");
            wsRekapitulace.Cells["D12"].SetStyle(Styl1Nadp);
            wsRekapitulace.Cells["E12"].PutValue("20=23+26+29+33+37+40");
            wsRekapitulace.Cells["E12"].SetStyle(Styl1Nadp);
            wsRekapitulace.Cells["F12"].PutValue("21=19+20");
            wsRekapitulace.Cells["F12"].SetStyle(Styl1Nadp);
            wsRekapitulace.Cells["G12"].PutValue("22");
            wsRekapitulace.Cells["G12"].SetStyle(Styl1Nadp);
            wsRekapitulace.Cells["H12"].PutValue("23");
            wsRekapitulace.Cells["H12"].SetStyle(Styl1Nadp);
            wsRekapitulace.Cells["I12"].PutValue("24=22+23");
            wsRekapitulace.Cells["I12"].SetStyle(Styl1Nadp);
            wsRekapitulace.Cells["J12"].PutValue("25");
            wsRekapitulace.Cells["J12"].SetStyle(Styl1Nadp);
            wsRekapitulace.Cells["K12"].PutValue("26");
            wsRekapitulace.Cells["K12"].SetStyle(Styl1Nadp);
            wsRekapitulace.Cells["L12"].PutValue("27=25+26");
            wsRekapitulace.Cells["L12"].SetStyle(Styl1Nadp);
            wsRekapitulace.Cells["M12"].PutValue("28");
            wsRekapitulace.Cells["M12"].SetStyle(Styl1Nadp);
            wsRekapitulace.Cells["N12"].PutValue("29");
            wsRekapitulace.Cells["N12"].SetStyle(Styl1Nadp);
            wsRekapitulace.Cells["O12"].PutValue("30=28+29");
            wsRekapitulace.Cells["O12"].SetStyle(Styl1Nadp);
            wsRekapitulace.Cells["P12"].PutValue("31=|28|+29");
            wsRekapitulace.Cells["P12"].SetStyle(Styl1Nadp);

            wsRekapitulace.Cells["Q12"].PutValue("32");
            wsRekapitulace.Cells["Q12"].SetStyle(Styl1Nadp);
            wsRekapitulace.Cells["R12"].PutValue("33");
            wsRekapitulace.Cells["R12"].SetStyle(Styl1Nadp);
            wsRekapitulace.Cells["S12"].PutValue("34=32+33");
            wsRekapitulace.Cells["S12"].SetStyle(Styl1Nadp);
            wsRekapitulace.Cells["T12"].PutValue("35=|32|+33");
            wsRekapitulace.Cells["T12"].SetStyle(Styl1Nadp);
            wsRekapitulace.Cells["U12"].PutValue("36");
            wsRekapitulace.Cells["U12"].SetStyle(Styl1Nadp);
            wsRekapitulace.Cells["V12"].PutValue("37");
            wsRekapitulace.Cells["V12"].SetStyle(Styl1Nadp);
            wsRekapitulace.Cells["W12"].PutValue("38=(39/1)*100");
            wsRekapitulace.Cells["W12"].SetStyle(Styl1Nadp);
            wsRekapitulace.Cells["X12"].PutValue("39=|36|+37");
            wsRekapitulace.Cells["X12"].SetStyle(Styl1Nadp);
            wsRekapitulace.Cells["Y12"].PutValue("40");
            wsRekapitulace.Cells["Y12"].SetStyle(Styl1Nadp);


            wsRekapitulace.Cells["L4"].PutValue("bez ABS");
            // "bez ABS" next to K4 marks that the 30 % check uses signed sums (O13 + S13). "ABS"
            // next to Q4/Q5 and W4/W5 marks that those checks use sums of absolute values (P13,
            // T13, X13).
            Aspose.Cells.Style Xn5N3S1 = wsRekapitulace.Cells["L4"].GetStyle();
            Xn5N3S1.Font.IsBold = true;
            Xn5N3S1.Font.Size = 9;
            Xn5N3S1.VerticalAlignment = TextAlignmentType.Center;
            Xn5N3S1.HorizontalAlignment = TextAlignmentType.Center;
            wsRekapitulace.Cells["L4"].SetStyle(Xn5N3S1);
            wsRekapitulace.Cells["R4"].PutValue("ABS");
            wsRekapitulace.Cells["R5"].PutValue("ABS");
            wsRekapitulace.Cells["X4"].PutValue("ABS");
            wsRekapitulace.Cells["X5"].PutValue("ABS");



            //
            // Formátované podmínky - souhrn Skupiny 5
            //
            int formatIndex = wsRekapitulace.ConditionalFormattings.Add();
            // Each Add creates a separate conditional-format collection. CellArea is zero-based,
            // so row 6 and column 22 is W7, the overall group 5 verdict. One condition colours any
            // text other than "OK v limitu" red, and the other colours that exact text green.
            FormatConditionCollection conditionCollection = wsRekapitulace.ConditionalFormattings[formatIndex];
            conditionCollection.AddArea(new __CellsStyle.CellArea() { StartRow = 6, EndRow = 6, StartColumn = 22, EndColumn = 22 });

            int index = conditionCollection.AddCondition(FormatConditionType.CellValue, OperatorType.NotEqual, "OK v limitu", "");
            int indexOK = conditionCollection.AddCondition(FormatConditionType.CellValue, OperatorType.Equal, "OK v limitu", "");
            FormatCondition fcN = conditionCollection[index];
            fcN.Style.Font.Color = Color.Red;
            fcN.Style.Font.Size = 14;
            fcN.Style.Font.IsBold = true;
            fcN.Style.VerticalAlignment = TextAlignmentType.Center;

            FormatCondition fcOK = conditionCollection[indexOK];
            fcOK.Style.Font.Color = Color.Green;
            fcOK.Style.Font.Size = 14;
            fcOK.Style.Font.IsBold = true;
            fcOK.Style.VerticalAlignment = TextAlignmentType.Center;

            formatIndex = wsRekapitulace.ConditionalFormattings.Add();
            conditionCollection = wsRekapitulace.ConditionalFormattings[formatIndex];
            conditionCollection.AddArea(new __CellsStyle.CellArea() { StartRow = 12, EndRow = 12, StartColumn = 23, EndColumn = 23 });
            // Zero-based row 12 and column 23 is X13, the group 5 absolute total. It turns pink
            // when it exceeds the fixed cap.
            index = conditionCollection.AddCondition(FormatConditionType.CellValue, OperatorType.GreaterThan, "149224000", "");
            FormatCondition fcLim1 = conditionCollection[index];
            fcLim1.Style.Font.Color = Color.DarkRed;
            fcLim1.Style.Pattern = BackgroundType.Solid;
            fcLim1.Style.BackgroundColor = Color.LightPink;


            formatIndex = wsRekapitulace.ConditionalFormattings.Add();
            conditionCollection = wsRekapitulace.ConditionalFormattings[formatIndex];
            // Row 12 and column 22 is W13, the group 5 total ratio. It is highlighted when above
            // the threshold given as "0,15".
            conditionCollection.AddArea(new __CellsStyle.CellArea() { StartRow = 12, EndRow = 12, StartColumn = 22, EndColumn = 22 });
            index = conditionCollection.AddCondition(FormatConditionType.CellValue, OperatorType.GreaterThan, "0,15", "");
            FormatCondition fcLim2 = conditionCollection[index];
            fcLim2.Style.Font.Color = Color.DarkRed;
            fcLim2.Style.Pattern = BackgroundType.Solid;
            fcLim2.Style.BackgroundColor = Color.LightPink;


            //
            // Limit 30 %
            //
            formatIndex = wsRekapitulace.ConditionalFormattings.Add();
            // Row 4 and column 10 is K5, the signed ratio of groups 3 and 4 to the original
            // amount. It gets dark red text above the "0,3" threshold.
            conditionCollection = wsRekapitulace.ConditionalFormattings[formatIndex];
            conditionCollection.AddArea(new __CellsStyle.CellArea() { StartRow = 4, EndRow = 4, StartColumn = 10, EndColumn = 10 });
            index = conditionCollection.AddCondition(FormatConditionType.CellValue, OperatorType.GreaterThan, "0,3", "");
            FormatCondition fcLim3 = conditionCollection[index];
            fcLim3.Style.Font.Color = Color.DarkRed;
            fcLim3.Style.Pattern = BackgroundType.Solid;
            fcLim3.Style.BackgroundColor = Color.White;

            //
            // Fixni zaokrouhlene procenta
            //
            // Skupina 3
            formatIndex = wsRekapitulace.ConditionalFormattings.Add();
            // Row 3 and column 16 is Q4, the group 3 absolute ratio. The next block does the same
            // for Q5, group 4, at row 4.
            conditionCollection = wsRekapitulace.ConditionalFormattings[formatIndex];
            conditionCollection.AddArea(new __CellsStyle.CellArea() { StartRow = 3, EndRow = 3, StartColumn = 16, EndColumn = 16 });
            index = conditionCollection.AddCondition(FormatConditionType.CellValue, OperatorType.GreaterThan, "0,5", "");
            FormatCondition fcLim4 = conditionCollection[index];
            fcLim4.Style.Font.Color = Color.DarkRed;
            fcLim4.Style.Pattern = BackgroundType.Solid;
            fcLim4.Style.BackgroundColor = Color.White;

            // Skupina 4
            formatIndex = wsRekapitulace.ConditionalFormattings.Add();
            conditionCollection = wsRekapitulace.ConditionalFormattings[formatIndex];
            conditionCollection.AddArea(new __CellsStyle.CellArea() { StartRow = 4, EndRow = 4, StartColumn = 16, EndColumn = 16 });
            index = conditionCollection.AddCondition(FormatConditionType.CellValue, OperatorType.GreaterThan, "0,5", "");
            FormatCondition fcLim5 = conditionCollection[index];
            fcLim5.Style.Font.Color = Color.DarkRed;
            fcLim5.Style.Pattern = BackgroundType.Solid;
            fcLim5.Style.BackgroundColor = Color.White;

            //
            // Fixni cislo
            //
            formatIndex = wsRekapitulace.ConditionalFormattings.Add();
            // Row 4 and column 22 is W5. When under the cap it shows the X13 amount, so the test
            // is against the cap itself rather than a ratio.
            conditionCollection = wsRekapitulace.ConditionalFormattings[formatIndex];
            conditionCollection.AddArea(new __CellsStyle.CellArea() { StartRow = 4, EndRow = 4, StartColumn = 22, EndColumn = 22 });
            index = conditionCollection.AddCondition(FormatConditionType.CellValue, OperatorType.GreaterThan, "149224000", "");
            FormatCondition fcLim6 = conditionCollection[index];
            fcLim6.Style.Font.Color = Color.DarkRed;
            fcLim6.Style.Pattern = BackgroundType.Solid;
            fcLim6.Style.BackgroundColor = Color.White;
            fcLim6.Style.IsTextWrapped = true;

            formatIndex = wsRekapitulace.ConditionalFormattings.Add();
            conditionCollection = wsRekapitulace.ConditionalFormattings[formatIndex];
            // Row 3 and column 22 is W4. It gets two separate collections, one with the threshold
            // "0,15" and one with "15".
            conditionCollection.AddArea(new __CellsStyle.CellArea() { StartRow = 3, EndRow = 3, StartColumn = 22, EndColumn = 22 });
            index = conditionCollection.AddCondition(FormatConditionType.CellValue, OperatorType.GreaterThan, "0,15", "");
            FormatCondition fcLim7 = conditionCollection[index];
            fcLim7.Style.Font.Color = Color.DarkRed;
            fcLim7.Style.Pattern = BackgroundType.Solid;
            fcLim7.Style.BackgroundColor = Color.White;
            fcLim7.Style.IsTextWrapped = true;

            formatIndex = wsRekapitulace.ConditionalFormattings.Add();
            conditionCollection = wsRekapitulace.ConditionalFormattings[formatIndex];
            conditionCollection.AddArea(new __CellsStyle.CellArea() { StartRow = 3, EndRow = 3, StartColumn = 22, EndColumn = 22 });
            index = conditionCollection.AddCondition(FormatConditionType.CellValue, OperatorType.GreaterThan, "15", "");
            FormatCondition fcLim8 = conditionCollection[index];
            fcLim8.Style.Font.Color = Color.DarkRed;
            fcLim8.Style.Pattern = BackgroundType.Solid;
            fcLim8.Style.BackgroundColor = Color.White;

            //
            // 15 % z Přijaté smluvní částky
            //
            formatIndex = wsRekapitulace.ConditionalFormattings.Add();
            // Row 8 and column 3 is D9, which holds 15 % of the original amount. It turns red when
            // that figure is above the fixed cap.
            conditionCollection = wsRekapitulace.ConditionalFormattings[formatIndex];
            conditionCollection.AddArea(new __CellsStyle.CellArea() { StartRow = 8, EndRow = 8, StartColumn = 3, EndColumn = 3 });
            index = conditionCollection.AddCondition(FormatConditionType.CellValue, OperatorType.GreaterThan, "149224000", "");
            FormatCondition fcLim9 = conditionCollection[index];
            fcLim9.Style.Font.Color = Color.Red;
            fcLim9.Style.Pattern = BackgroundType.Solid;
            fcLim9.Style.BackgroundColor = Color.White;


            //
            // Formátování sloupců
            //
            wsRekapitulace.Cells.Columns[0].Width = 13.0;
            // Column indexes run from 0 = A to 24 = Y. The widths follow the group blocks above,
            // with C widest for the change names.
            wsRekapitulace.Cells.Columns[1].Width = 7.71;
            wsRekapitulace.Cells.Columns[2].Width = 42.71;
            wsRekapitulace.Cells.Columns[3].Width = 19;
            wsRekapitulace.Cells.Columns[4].Width = 16.4;
            wsRekapitulace.Cells.Columns[5].Width = 14;
            wsRekapitulace.Cells.Columns[6].Width = 14.29;
            wsRekapitulace.Cells.Columns[7].Width = 14.86;
            wsRekapitulace.Cells.Columns[8].Width = 15.14;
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
            wsRekapitulace.Cells.Columns[21].Width = 15.0;
            wsRekapitulace.Cells.Columns[22].Width = 22.0;
            wsRekapitulace.Cells.Columns[23].Width = 13.0;
            wsRekapitulace.Cells.Columns[24].Width = 16.0;

            // Row indexes are zero-based, so Rows[1] is sheet row 2. Indexes 9 and 10 (rows 10 and
            // 11) are tall to fit the wrapped group names and the five-line captions.
            wsRekapitulace.Cells.Rows[1].Height = 40;
            wsRekapitulace.Cells.Rows[2].Height = 31.5;
            wsRekapitulace.Cells.Rows[3].Height = 29.25;
            wsRekapitulace.Cells.Rows[4].Height = 29.25;
            wsRekapitulace.Cells.Rows[5].Height = 29.25;
            wsRekapitulace.Cells.Rows[6].Height = 29.25;
            wsRekapitulace.Cells.Rows[7].Height = 29.25;
            wsRekapitulace.Cells.Rows[8].Height = 29.25;
            wsRekapitulace.Cells.Rows[9].Height = 64.25;
            wsRekapitulace.Cells.Rows[10].Height = 64.25;
            wsRekapitulace.Cells.Rows[11].Height = 25.0;

            wsRekapitulace.Cells.Rows[12].Height = 20.0;

            //
            // Skutečné hodnoty
            //
            String AX_fill;

            // Row 13 is reserved for totals, so detail data starts at sheet row 14. cur_row is
            // used directly in 1-based addresses such as "A" + cur_row.
            int cur_row = 14;
            // Only rows with kod > 0 are listed. By default they are sorted by cesta_trid and then
            // znacka.
            DataView dv = new DataView(dataSet.Tables[2], "kod>0", "cesta_trid, znacka",
                DataViewRowState.CurrentRows);
            // When TridDleZBV is true, the sort keys swap, so rows come in znacka order first and
            // cesta_trid order second.
            if (Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["TridDleZBV"])) dv = new DataView(dataSet.Tables[2], "kod>0", "znacka, cesta_trid", DataViewRowState.CurrentRows);

            // Input amounts are written as values, while every sum is a formula. Editing an amount
            // in the opened file therefore updates the row sums, the totals and all limit checks.
            foreach (DataRowView drv in dv)
            {

                wsRekapitulace.Cells["A" + cur_row].PutValue(drv["cesta"].ToString());
                wsRekapitulace.Cells["A" + cur_row].SetStyle(Xn1Radky);
                wsRekapitulace.Cells["B" + cur_row].PutValue(drv["znacka"].ToString());
                wsRekapitulace.Cells["B" + cur_row].SetStyle(Xn1Radky);
                wsRekapitulace.Cells["C" + cur_row].PutValue(drv["nazev_et"].ToString());
                wsRekapitulace.Cells["C" + cur_row].SetStyle(Xn1Radky);
                // D adds the negative columns of groups 1–5, and E adds the positive columns of
                // groups 1–6, because group 6 only has the positive column Y. For example, G=-100,
                // J=0, M=-50, Q=-30 and U=-20 give D=-200. Positives of 300 then make F=100.
                wsRekapitulace.Cells["D" + cur_row].Formula = "=G" + cur_row + "+J" + cur_row + "+M" + cur_row + "+Q" + cur_row + "+U" + cur_row;
                wsRekapitulace.Cells["D" + cur_row].SetStyle(Xn2Radky, FlagVse);
                wsRekapitulace.Cells["E" + cur_row].Formula = "=H" + cur_row + "+K" + cur_row + "+N" + cur_row + "+R" + cur_row + "+V" + cur_row + "+Y" + cur_row;
                wsRekapitulace.Cells["E" + cur_row].SetStyle(Xn2Radky, FlagVse);
                wsRekapitulace.Cells["F" + cur_row].Formula = "=D" + cur_row + "+E" + cur_row;
                wsRekapitulace.Cells["F" + cur_row].SetStyle(Xn2Radky, FlagVse);
                // The style is read back after SetStyle so the borders and mask from Xn2Radky
                // stay, and only the yellow fill and bold are added to F.
                AX_fill = "F" + cur_row;
                __CellsStyle.Style AXPom3 = wsRekapitulace.Cells[AX_fill].GetStyle();
                AXPom3.ForegroundColor = brzaZluta;
                AXPom3.Font.IsBold = true;
                wsRekapitulace.Cells[AX_fill].SetStyle(AXPom3, false);
                //
                // Skupina 1 - záporné body
                //
                wsRekapitulace.Cells["G" + cur_row].PutValue(drv["jedna_zap"]);
                // Group 1 negative and positive amounts come straight from jedna_zap and jedna_kl.
                wsRekapitulace.Cells["G" + cur_row].SetStyle(Xn2Radky, FlagVse);
                //
                // Skupina 1 - kladné body
                //
                wsRekapitulace.Cells["H" + cur_row].PutValue(drv["jedna_kl"]);
                wsRekapitulace.Cells["H" + cur_row].SetStyle(Xn2Radky, FlagVse);
                //
                // Skupina 1 - Suma
                //
                wsRekapitulace.Cells["I" + cur_row].Formula = "=G" + cur_row + "+H" + cur_row;
                wsRekapitulace.Cells["I" + cur_row].SetStyle(Xn2Radky, FlagVse);

                //
                // Skupina 2 - záporné body
                //
                wsRekapitulace.Cells["J" + cur_row].PutValue(drv["dva_zap"]);
                // Group 2 mirrors group 1, and its signed sum in L feeds D8 = L13/D4.
                wsRekapitulace.Cells["J" + cur_row].SetStyle(Xn2Radky, FlagVse);
                //
                // Skupina 2 - kladné body
                //
                wsRekapitulace.Cells["K" + cur_row].PutValue(drv["dva_kl"]);
                wsRekapitulace.Cells["K" + cur_row].SetStyle(Xn2Radky, FlagVse);
                //
                // Skupina 2 - Suma
                //
                wsRekapitulace.Cells["L" + cur_row].Formula = "=J" + cur_row + "+K" + cur_row;
                wsRekapitulace.Cells["L" + cur_row].SetStyle(Xn2Radky, FlagVse);

                //
                // Skupina 3 - Záporné
                //
                wsRekapitulace.Cells["M" + cur_row].PutValue(drv["tri_zap"]);
                // Group 3 has both a signed sum O and an absolute sum P = ABS(M) + N. For example,
                // M=-40 and N=60 give O=20 and P=100. O feeds the 30 % check, and P feeds the 50 %
                // check in Q4.
                wsRekapitulace.Cells["M" + cur_row].SetStyle(Xn2Radky, FlagVse);
                //
                // Skupina 3 - Kladné
                //
                wsRekapitulace.Cells["N" + cur_row].PutValue(drv["tri_kl"]);
                wsRekapitulace.Cells["N" + cur_row].SetStyle(Xn2Radky, FlagVse);
                //
                // Skupina 3 - Suma
                //
                wsRekapitulace.Cells["O" + cur_row].Formula = "=M" + cur_row + "+N" + cur_row;
                wsRekapitulace.Cells["O" + cur_row].SetStyle(Xn2Radky, FlagVse);
                AX_fill = "O" + cur_row;
                __CellsStyle.Style AXPom5 = wsRekapitulace.Cells[AX_fill].GetStyle();
                AXPom5.ForegroundColor = brzaModra;
                AXPom5.Font.IsBold = true;
                wsRekapitulace.Cells[AX_fill].SetStyle(AXPom5, false);


                //
                // Skupina 3 - Suma absolutně
                //
                wsRekapitulace.Cells["P" + cur_row].Formula = "=ABS(M" + cur_row + ")+N" + cur_row;
                wsRekapitulace.Cells["P" + cur_row].SetStyle(Xn2Radky, FlagVse);
                AX_fill = "P" + cur_row;
                __CellsStyle.Style AXPom6 = wsRekapitulace.Cells[AX_fill].GetStyle();
                AXPom6.ForegroundColor = brzaModra;
                AXPom6.Font.IsBold = true;
                wsRekapitulace.Cells[AX_fill].SetStyle(AXPom6, false);

                //
                // Skupina 4 - Záporné
                //
                wsRekapitulace.Cells["Q" + cur_row].PutValue(drv["ctyri_zap"]);
                // Group 4 uses the same pattern in Q–T. S goes into K4, and T goes into the 50 %
                // check in Q5.
                wsRekapitulace.Cells["Q" + cur_row].SetStyle(Xn2Radky, FlagVse);
                //
                // Skupina 4 - Kladné
                //
                wsRekapitulace.Cells["R" + cur_row].PutValue(drv["ctyri_kl"]);
                wsRekapitulace.Cells["R" + cur_row].SetStyle(Xn2Radky, FlagVse);
                //
                // Skupina 4 - Suma
                //
                wsRekapitulace.Cells["S" + cur_row].Formula = "=Q" + cur_row + "+R" + cur_row;
                wsRekapitulace.Cells["S" + cur_row].SetStyle(Xn2Radky, FlagVse);
                AX_fill = "S" + cur_row;
                __CellsStyle.Style AXPom7 = wsRekapitulace.Cells[AX_fill].GetStyle();
                AXPom7.ForegroundColor = brzaEtapa;
                AXPom7.Font.IsBold = true;
                wsRekapitulace.Cells[AX_fill].SetStyle(AXPom7, false);

                //
                // Skupina 4 - Suma absolutně
                //
                wsRekapitulace.Cells["T" + cur_row].Formula = "=ABS(Q" + cur_row + ")+R" + cur_row;
                wsRekapitulace.Cells["T" + cur_row].SetStyle(Xn2Radky, FlagVse);
                AX_fill = "T" + cur_row;
                __CellsStyle.Style AXPom8 = wsRekapitulace.Cells[AX_fill].GetStyle();
                AXPom8.ForegroundColor = brzaEtapa;
                AXPom8.Font.IsBold = true;
                wsRekapitulace.Cells[AX_fill].SetStyle(AXPom8, false);

                //
                // Skupina 5 - Záporné
                //
                wsRekapitulace.Cells["U" + cur_row].PutValue(drv["pet_zap"]);
                // Group 5 has no signed-sum column. Its block is U and V amounts, the ratio W, and
                // the absolute sum X.
                wsRekapitulace.Cells["U" + cur_row].SetStyle(Xn2Radky, FlagVse);
                //
                // Skupina 5 - Kladné
                //
                wsRekapitulace.Cells["V" + cur_row].PutValue(drv["pet_kl"]);
                wsRekapitulace.Cells["V" + cur_row].SetStyle(Xn2Radky, FlagVse);

                //
                // Skupina 5 - Súma relativně limit 
                //
                wsRekapitulace.Cells["W" + cur_row].Formula = "=IF(D4=0,0,  (X" + cur_row + "/D4))";
                // W divides the same row's X by the original amount, and returns 0 when D4 is 0. X
                // is given its formula just after this, which is fine because Excel resolves the
                // reference when it calculates. For example, X=30 000 with D4=1 000 000 gives
                // 0.03.
                wsRekapitulace.Cells["W" + cur_row].SetStyle(Xn3Radky, FlagVse);


                //
                // Skupina 5 - Suma absolutně
                //
                wsRekapitulace.Cells["X" + cur_row].Formula = "=ABS(U" + cur_row + ")+V" + cur_row;
                // X is group 5's absolute sum, ABS(U) + V. Both X and W get the orange group fill
                // and bold.
                wsRekapitulace.Cells["X" + cur_row].SetStyle(Xn2Radky, FlagVse);
                AX_fill = "X" + cur_row;
                __CellsStyle.Style AXPom11 = wsRekapitulace.Cells[AX_fill].GetStyle();
                AXPom11.ForegroundColor = brzaOranzova;
                AXPom11.Font.IsBold = true;
                wsRekapitulace.Cells[AX_fill].SetStyle(AXPom11, false);

                AX_fill = "W" + cur_row;
                AXPom11 = wsRekapitulace.Cells[AX_fill].GetStyle();
                AXPom11.ForegroundColor = brzaOranzova;
                AXPom11.Font.IsBold = true;
                wsRekapitulace.Cells[AX_fill].SetStyle(AXPom11, false);


                //
                // Skupina 6 - Kladné
                //
                wsRekapitulace.Cells["Y" + cur_row].PutValue(drv["sest"]);
                // Group 6 has only one value, sest, which counts as a positive change in column E.
                wsRekapitulace.Cells["Y" + cur_row].SetStyle(Xn2Radky, FlagVse);

                // After the loop, cur_row points one row past the last detail row.
                cur_row++;
            }

            // The note goes two rows below the last detail row and is placed before the clamp.
            // With three rows (14–16), cur_row is 17 and the note lands in row 19. With no rows,
            // it lands in row 16.
            wsRekapitulace.Cells["A" + (cur_row + 2)].PutValue("Poznámka:");
            Xn6C2 = wsRekapitulace.Cells["A" + (cur_row + 2)].GetStyle();
            Xn6C2.Font.IsBold = true;
            Xn6C2.Font.Size = 12;
            wsRekapitulace.Cells["A" + (cur_row + 2)].SetStyle(Xn6C2, false);
            wsRekapitulace.Cells["C" + (cur_row + 2)].PutValue("Formulář má informativní charakter a zobrazuje stav k datu předložení Evidenčního listu vyhrazené změny, Evidenčního listu smluvních kompenzačních nároků či Změnového listu ke schválení.");
            Xn6C2 = wsRekapitulace.Cells["C" + (cur_row + 2)].GetStyle();
            Xn6C2.Font.Size = 10;
            wsRekapitulace.Cells["C" + (cur_row + 2)].SetStyle(Xn6C2, false);
            // Row 13 is the totals row. A–C only get the text style and a dotted filler in C, and
            // the amounts follow.
            wsRekapitulace.Cells["A13"].SetStyle(Xn1Radky);
            wsRekapitulace.Cells["B13"].SetStyle(Xn1Radky);
            wsRekapitulace.Cells["C13"].PutValue(".....................................................................................");
            wsRekapitulace.Cells["C13"].SetStyle(Xn1Radky);
            // With no detail rows the sum ranges below must still stay below row 13.
            if (cur_row < 15) cur_row = 15;

            //
            // Celkový součet
            //
            wsRekapitulace.Cells["D13"].Formula = "=SUM(D14:D" + (cur_row - 1) + ")";
            // The totals run from row 14 to cur_row-1. With three detail rows, that is D14:D16.
            // With none, the clamp above gives D14:D14.
            wsRekapitulace.Cells["D13"].SetStyle(Xn2Radky, FlagVse);
            wsRekapitulace.Cells["E13"].Formula = "=SUM(E14:E" + (cur_row - 1) + ")";
            wsRekapitulace.Cells["E13"].SetStyle(Xn2Radky, FlagVse);
            // F13, I13, L13 and O13 add the column totals again rather than summing columns F, I,
            // L and O. For signed sums the result is the same.
            wsRekapitulace.Cells["F13"].Formula = "=D13+E13";
            wsRekapitulace.Cells["F13"].SetStyle(Xn2Radky, FlagVse);


            wsRekapitulace.Cells["G13"].Formula = "=SUM(G14:G" + (cur_row - 1) + ")";
            wsRekapitulace.Cells["G13"].SetStyle(Xn2Radky, FlagVse);
            wsRekapitulace.Cells["H13"].Formula = "=SUM(H14:H" + (cur_row - 1) + ")";
            wsRekapitulace.Cells["H13"].SetStyle(Xn2Radky, FlagVse);
            wsRekapitulace.Cells["I13"].Formula = "=H13+G13";
            wsRekapitulace.Cells["I13"].SetStyle(Xn2Radky, FlagVse);

            wsRekapitulace.Cells["J13"].Formula = "=SUM(J14:J" + (cur_row - 1) + ")";
            wsRekapitulace.Cells["J13"].SetStyle(Xn2Radky, FlagVse);
            wsRekapitulace.Cells["K13"].Formula = "=SUM(K14:K" + (cur_row - 1) + ")";
            wsRekapitulace.Cells["K13"].SetStyle(Xn2Radky, FlagVse);
            wsRekapitulace.Cells["L13"].Formula = "=J13+K13";
            wsRekapitulace.Cells["L13"].SetStyle(Xn2Radky, FlagVse);

            wsRekapitulace.Cells["M13"].Formula = "=SUM(M14:M" + (cur_row - 1) + ")";
            wsRekapitulace.Cells["M13"].SetStyle(Xn2Radky, FlagVse);
            wsRekapitulace.Cells["N13"].Formula = "=SUM(N14:N" + (cur_row - 1) + ")";
            wsRekapitulace.Cells["N13"].SetStyle(Xn2Radky, FlagVse);
            wsRekapitulace.Cells["O13"].Formula = "=M13+N13";
            wsRekapitulace.Cells["O13"].SetStyle(Xn2Radky, FlagVse);
            // P13 takes ABS of the summed M13, not the sum of column P. The two match when every M
            // entry is zero or negative, as the captions for the negative columns ask.
            wsRekapitulace.Cells["P13"].Formula = "=ABS(M13)+N13";
            wsRekapitulace.Cells["P13"].SetStyle(Xn2Radky, FlagVse);


            wsRekapitulace.Cells["Q13"].Formula = "=SUM(Q14:Q" + (cur_row - 1) + ")";
            wsRekapitulace.Cells["Q13"].SetStyle(Xn2Radky, FlagVse);
            wsRekapitulace.Cells["R13"].Formula = "=SUM(R14:R" + (cur_row - 1) + ")";
            wsRekapitulace.Cells["R13"].SetStyle(Xn2Radky, FlagVse);
            wsRekapitulace.Cells["S13"].Formula = "=Q13+R13";
            wsRekapitulace.Cells["S13"].SetStyle(Xn2Radky, FlagVse);
            wsRekapitulace.Cells["T13"].Formula = "=ABS(Q13)+R13";
            wsRekapitulace.Cells["T13"].SetStyle(Xn2Radky, FlagVse);

            // The group 5 totals in U13 and V13 feed X13 = ABS(U13) + V13. X13 is the amount every
            // group 5 limit check compares.
            wsRekapitulace.Cells["U13"].Formula = "=SUM(U14:U" + (cur_row - 1) + ")";
            wsRekapitulace.Cells["V13"].SetStyle(Xn2Radky, FlagVse);
            wsRekapitulace.Cells["V13"].Formula = "=SUM(V14:V" + (cur_row - 1) + ")";
            wsRekapitulace.Cells["U13"].SetStyle(Xn2Radky, FlagVse);

            // W13 is the project-wide group 5 ratio, X13/D4, and returns 0 when D4 is 0.
            wsRekapitulace.Cells["W13"].Formula = "= IF(D4=0,0, (X13/D4))";
            wsRekapitulace.Cells["W13"].SetStyle(Xn3Radky, FlagVse);
            wsRekapitulace.Cells["X13"].Formula = "=ABS(U13)+V13";
            wsRekapitulace.Cells["X13"].SetStyle(Xn2Radky, FlagVse);
            wsRekapitulace.Cells["Y13"].Formula = "=SUM(Y14:Y" + (cur_row - 1) + ")";
            wsRekapitulace.Cells["Y13"].SetStyle(Xn2Radky, FlagVse);


            // The fills on the totals row repeat the header colours: yellow for A–F, then each
            // group's own colour, so a total sits under a block of the same colour.
            __CellsStyle.Style AXPom12 = wsRekapitulace.Cells["A13"].GetStyle();
            AXPom12.ForegroundColor = brzaZluta;
            AXPom12.Font.IsBold = true;
            wsRekapitulace.Cells["A13"].SetStyle(AXPom12, false);
            AXPom12 = wsRekapitulace.Cells["B13"].GetStyle();
            AXPom12.ForegroundColor = brzaZluta;
            AXPom12.Font.IsBold = true;
            wsRekapitulace.Cells["B13"].SetStyle(AXPom12, false);
            AXPom12 = wsRekapitulace.Cells["C13"].GetStyle();
            AXPom12.ForegroundColor = brzaZluta;
            AXPom12.Font.IsBold = true;
            wsRekapitulace.Cells["C13"].SetStyle(AXPom12, false);
            AXPom12 = wsRekapitulace.Cells["D13"].GetStyle();
            AXPom12.Font.IsBold = true;
            AXPom12.ForegroundColor = brzaZluta;
            wsRekapitulace.Cells["D13"].SetStyle(AXPom12, false);

            AXPom12 = wsRekapitulace.Cells["E13"].GetStyle();
            AXPom12.ForegroundColor = brzaZluta;
            AXPom12.Font.IsBold = true;
            wsRekapitulace.Cells["E13"].SetStyle(AXPom12, false);
            AXPom12 = wsRekapitulace.Cells["F13"].GetStyle();
            AXPom12.ForegroundColor = brzaZluta;
            AXPom12.Font.IsBold = true;
            wsRekapitulace.Cells["F13"].SetStyle(AXPom12, false);


            AXPom12 = wsRekapitulace.Cells["G13"].GetStyle();
            AXPom12.ForegroundColor = brzaSedeSvetle;
            AXPom12.Font.IsBold = true;
            wsRekapitulace.Cells["G13"].SetStyle(AXPom12, false);
            AXPom12 = wsRekapitulace.Cells["H13"].GetStyle();
            AXPom12.ForegroundColor = brzaSedeSvetle;
            AXPom12.Font.IsBold = true;
            wsRekapitulace.Cells["H13"].SetStyle(AXPom12, false);
            AXPom12 = wsRekapitulace.Cells["I13"].GetStyle();
            AXPom12.ForegroundColor = brzaSedeSvetle;
            AXPom12.Font.IsBold = true;
            wsRekapitulace.Cells["I13"].SetStyle(AXPom12, false);

            AXPom12 = wsRekapitulace.Cells["J13"].GetStyle();
            AXPom12.ForegroundColor = brzaSede;
            AXPom12.Font.IsBold = true;
            wsRekapitulace.Cells["J13"].SetStyle(AXPom12, false);
            AXPom12 = wsRekapitulace.Cells["K13"].GetStyle();
            AXPom12.ForegroundColor = brzaSede;
            AXPom12.Font.IsBold = true;
            wsRekapitulace.Cells["K13"].SetStyle(AXPom12, false);
            AXPom12 = wsRekapitulace.Cells["L13"].GetStyle();
            AXPom12.ForegroundColor = brzaSede;
            AXPom12.Font.IsBold = true;
            wsRekapitulace.Cells["L13"].SetStyle(AXPom12, false);

            AXPom12 = wsRekapitulace.Cells["M13"].GetStyle();
            AXPom12.ForegroundColor = brzaModra;
            AXPom12.Font.IsBold = true;
            wsRekapitulace.Cells["M13"].SetStyle(AXPom12, false);
            AXPom12 = wsRekapitulace.Cells["N13"].GetStyle();
            AXPom12.ForegroundColor = brzaModra;
            AXPom12.Font.IsBold = true;
            wsRekapitulace.Cells["N13"].SetStyle(AXPom12, false);
            AXPom12 = wsRekapitulace.Cells["O13"].GetStyle();
            AXPom12.ForegroundColor = brzaModra;
            AXPom12.Font.IsBold = true;
            wsRekapitulace.Cells["O13"].SetStyle(AXPom12, false);
            AXPom12 = wsRekapitulace.Cells["P13"].GetStyle();
            AXPom12.ForegroundColor = brzaModra;
            AXPom12.Font.IsBold = true;
            wsRekapitulace.Cells["P13"].SetStyle(AXPom12, false);

            AXPom12 = wsRekapitulace.Cells["Q13"].GetStyle();
            AXPom12.ForegroundColor = brzaEtapa;
            AXPom12.Font.IsBold = true;
            wsRekapitulace.Cells["Q13"].SetStyle(AXPom12, false);
            AXPom12 = wsRekapitulace.Cells["R13"].GetStyle();
            AXPom12.ForegroundColor = brzaEtapa;
            AXPom12.Font.IsBold = true;
            wsRekapitulace.Cells["R13"].SetStyle(AXPom12, false);
            AXPom12 = wsRekapitulace.Cells["S13"].GetStyle();
            AXPom12.ForegroundColor = brzaEtapa;
            AXPom12.Font.IsBold = true;
            wsRekapitulace.Cells["S13"].SetStyle(AXPom12, false);
            AXPom12 = wsRekapitulace.Cells["T13"].GetStyle();
            AXPom12.ForegroundColor = brzaEtapa;
            AXPom12.Font.IsBold = true;
            wsRekapitulace.Cells["T13"].SetStyle(AXPom12, false);

            AXPom12 = wsRekapitulace.Cells["U13"].GetStyle();
            AXPom12.ForegroundColor = brzaOranzova;
            AXPom12.Font.IsBold = true;
            wsRekapitulace.Cells["U13"].SetStyle(AXPom12, false);
            AXPom12 = wsRekapitulace.Cells["V13"].GetStyle();
            AXPom12.ForegroundColor = brzaOranzova;
            AXPom12.Font.IsBold = true;
            wsRekapitulace.Cells["V13"].SetStyle(AXPom12, false);
            AXPom12 = wsRekapitulace.Cells["W13"].GetStyle();
            AXPom12.ForegroundColor = brzaOranzova;
            AXPom12.Font.IsBold = true;
            wsRekapitulace.Cells["W13"].SetStyle(AXPom12, false);
            AXPom12 = wsRekapitulace.Cells["X13"].GetStyle();
            AXPom12.ForegroundColor = brzaOranzova;
            AXPom12.Font.IsBold = true;
            wsRekapitulace.Cells["X13"].SetStyle(AXPom12, false);

            AXPom12 = wsRekapitulace.Cells["Y13"].GetStyle();
            AXPom12.ForegroundColor = brzaModraSvetla;
            AXPom12.Font.IsBold = true;
            wsRekapitulace.Cells["Y13"].SetStyle(AXPom12, false);

            //
            // Vlozeni vypoctu do cell
            //
            wsRekapitulace.Cells["D5"].Formula = "= D4+D13+E13";
            // Worked example: D4=1 000 000, D13=-50 000 and E13=120 000 give D5=1 070 000 and
            // D6=1.07. D7 and D8 divide the group 1 and group 2 signed totals by D4. D9 is 15 % of
            // D4, here 150 000.
            wsRekapitulace.Cells["D6"].Formula = "= IF(D4=0,0,  D5/D4)";
            wsRekapitulace.Cells["D7"].Formula = "= IF(D4=0,0,  I13/D4)";
            wsRekapitulace.Cells["D8"].Formula = "= IF(D4=0,0,  L13/D4)";
            wsRekapitulace.Cells["D9"].Formula = "= D4*0.15";

            //
            // Vlozeni vypoctu do cell - Skupina 3 a 4
            //
            wsRekapitulace.Cells["K4"].Formula = "= O13+S13";
            // K4 is the signed sum of groups 3 and 4. K5 shows the text "limit překročen" once
            // K4/D4 goes above 30 %, and otherwise shows the ratio. For example, 400 000 against 1
            // 000 000 gives 0.4, so K5 shows the text. K6 is 30 % of D4.
            wsRekapitulace.Cells["K5"].Formula = "=IF((K4 /D4) > 30 %, \"limit překročen\", K4 /D4)";
            wsRekapitulace.Cells["K6"].Formula = "= D4*0.3 ";

            //
            // Vlozeni vypoctu do cell - 50 % limity
            //
            wsRekapitulace.Cells["Q4"].Formula = "=IF((P13/D4)>50%,\"limit překročen\",P13/D4)";
            // Q4 and Q5 compare the group 3 and group 4 absolute totals with D4. For example,
            // P13=600 000 against D4=1 000 000 gives 0.6, which is over 50 %, so Q4 shows the
            // text. Q6 is half of D4.
            wsRekapitulace.Cells["Q5"].Formula = "=IF((T13/D4)>50%,\"limit překročen\",T13/D4)";
            wsRekapitulace.Cells["Q6"].Formula = "= D4*0.5";

            //
            // Vlozeni vypoctu do cell - Skupina 5 Suma + limity 15 %
            //
            wsRekapitulace.Cells["W4"].Formula = "=IF((X13/D4)>15%,\"limit 15 % překročen\",IF(X13>V5,CONCATENATE(\"limit \",TEXT(V5,\"0 000Kč\"),\" překročen\"),X13/D4))";
            // V5 and V6 take the smaller of D9 and the fixed cap. For example, D4=500 000 000
            // gives D9=75 000 000, which V5 keeps, while D4=2 000 000 000 gives V5=149 224 000.
            // W4, above, first tests X13/D4 against 15 % and then X13 against V5. It shows a text
            // only on the first test that fails, and otherwise shows the ratio.
            wsRekapitulace.Cells["V5"].Formula = "=IF(D9>=149224000,149224000,D9)";
            // W5 shows the group 5 absolute total X13 unless it exceeds V5. In that case it shows
            // a text naming the cap, formatted through TEXT from the absolute reference $V$5.
            wsRekapitulace.Cells["W5"].Formula = "=IF(X13>V5,CONCATENATE(\"limit \",TEXT($V$5,\"0 000Kč\"),\" překročen\"),X13)";
            wsRekapitulace.Cells["V6"].Formula = "=IF(D9>=149224000,149224000,D9)";
            // W6 is what remains under V6 and becomes negative once it is exceeded. W7 goes
            // through its nested checks in order. If both the 15 % share and V5 are exceeded, it
            // reports that all limits are exceeded. If only 15 % is exceeded, it reports the
            // excess ABS(V6-X13). If X13 reaches V5, it reports the cap and the excess. Otherwise
            // it shows "OK v limitu", the exact text the W7 conditional formats compare.
            wsRekapitulace.Cells["W6"].Formula = "= V6 - X13";

            //
            // Vlozeni vypoctu do cell - Skupina 5 Souhrne
            //

            wsRekapitulace.Cells["W7"].Formula = "=IF(AND((X13/D4)>15%,X13>V5),\"Překročeny všechny limity !!!\",IF((X13/D4)>15%,CONCATENATE(\" Překročen limit 15 % o \",TEXT(ABS(V6-X13),\"0 000Kč\")),IF(OR(W5=\"limit překročen\",X13>=V5),CONCATENATE(\" Překročen limit \",TEXT(V5,\"0 000Kč\"),\" o \",TEXT(ABS(V6-X13),\"0 000Kč\")),\"OK v limitu\")))";


            //Nastavení stylů
            Xn6C2 = wsRekapitulace.Cells["W7"].GetStyle();
            // The W7 verdict is centred in both directions and keeps the red or green font set by
            // its conditional format.
            Xn6C2.VerticalAlignment = TextAlignmentType.Center;
            Xn6C2.HorizontalAlignment = TextAlignmentType.Center;
            wsRekapitulace.Cells["W7"].SetStyle(Xn6C2, true);

            //
            // Formátov vypočtené buňky
            //

            //
            // Běžná pro D4
            //
            wsRekapitulace.Cells["D5"].SetStyle(Xn5V);
            // Xn5V is applied first so the cell gets its borders. The ratio cells D6–D8 are then
            // switched to Number 10 (0.00 %). D9 keeps its existing style and gets Number 7, a
            // built-in currency format with two decimals.
            wsRekapitulace.Cells["D6"].SetStyle(Xn5V);
            Xn6C2 = wsRekapitulace.Cells["D6"].GetStyle();
            Xn6C2.Number = 10;
            wsRekapitulace.Cells["D6"].SetStyle(Xn6C2, true);
            wsRekapitulace.Cells["D7"].SetStyle(Xn5V);
            Xn6C2 = wsRekapitulace.Cells["D7"].GetStyle();
            Xn6C2.Number = 10;
            wsRekapitulace.Cells["D7"].SetStyle(Xn6C2, true);
            wsRekapitulace.Cells["D8"].SetStyle(Xn5V);
            Xn6C2 = wsRekapitulace.Cells["D8"].GetStyle();
            Xn6C2.Number = 10;
            wsRekapitulace.Cells["D8"].SetStyle(Xn6C2, true);

            Xn6C2 = wsRekapitulace.Cells["D9"].GetStyle();
            Xn6C2.Number = 7;
            wsRekapitulace.Cells["D9"].SetStyle(Xn6C2, true);

            //
            // Běžná pro Skupina 3 a 4 
            //

            wsRekapitulace.Cells["K4"].SetStyle(Xn5V);
            // K4 keeps the decimal mask, K5 shows its ratio as a percentage, and K6 uses the
            // currency format.
            wsRekapitulace.Cells["K5"].SetStyle(Xn5V);
            Xn6C2 = wsRekapitulace.Cells["K5"].GetStyle();
            Xn6C2.Number = 10;
            wsRekapitulace.Cells["K5"].SetStyle(Xn6C2, true);
            wsRekapitulace.Cells["K6"].SetStyle(Xn5V);
            Xn6C2 = wsRekapitulace.Cells["K6"].GetStyle();
            Xn6C2.Number = 7;
            wsRekapitulace.Cells["K6"].SetStyle(Xn6C2, true);

            //
            // Běžná pro limity 50 %
            //
            wsRekapitulace.Cells["Q4"].SetStyle(Xn5V);
            // Q4 and Q5 hold ratios and get the percentage format, while Q6 holds an amount and
            // gets currency format 7.
            Xn6C2 = wsRekapitulace.Cells["Q4"].GetStyle();
            Xn6C2.Number = 10;
            wsRekapitulace.Cells["Q4"].SetStyle(Xn6C2, true);
            wsRekapitulace.Cells["Q5"].SetStyle(Xn5V);
            Xn6C2 = wsRekapitulace.Cells["Q5"].GetStyle();
            Xn6C2.Number = 10;
            wsRekapitulace.Cells["Q5"].SetStyle(Xn6C2, true);
            wsRekapitulace.Cells["Q6"].SetStyle(Xn5V);
            Xn6C2 = wsRekapitulace.Cells["Q6"].GetStyle();
            Xn6C2.Number = 7;
            wsRekapitulace.Cells["Q6"].SetStyle(Xn6C2, true);

            //
            // Běžná pro Skupina 5 + limity 15 %
            //
            wsRekapitulace.Cells["W4"].SetStyle(Xn5V);
            // W4 is a ratio and gets the percentage format. V5, V6, W5 and W6 hold amounts and use
            // built-in currency format 5, which has no decimals. W5 wraps because its "limit …
            // překročen" text is long.
            Xn6C2 = wsRekapitulace.Cells["W4"].GetStyle();
            Xn6C2.Number = 10;
            wsRekapitulace.Cells["W4"].SetStyle(Xn6C2, true);
            wsRekapitulace.Cells["W5"].SetStyle(Xn5V);
            Xn6C2 = wsRekapitulace.Cells["W5"].GetStyle();
            Xn6C2.Number = 5;
            Xn6C2.IsTextWrapped = true;
            wsRekapitulace.Cells["W5"].SetStyle(Xn6C2, true);
            wsRekapitulace.Cells["V5"].SetStyle(Xn5V);
            Xn6C2 = wsRekapitulace.Cells["V5"].GetStyle();
            Xn6C2.Number = 5;
            wsRekapitulace.Cells["V5"].SetStyle(Xn6C2, true);
            wsRekapitulace.Cells["W6"].SetStyle(Xn5V);
            Xn6C2 = wsRekapitulace.Cells["W6"].GetStyle();
            Xn6C2.Number = 5;
            wsRekapitulace.Cells["W6"].SetStyle(Xn6C2, true);
            wsRekapitulace.Cells["V6"].SetStyle(Xn5V);
            Xn6C2 = wsRekapitulace.Cells["V6"].GetStyle();
            Xn6C2.Number = 5;
            wsRekapitulace.Cells["V6"].SetStyle(Xn6C2, true);


            //
            // Zvýrazneni informatívnych čísel od Skupiny 1 až 6
            //
            Xn6C2 = wsRekapitulace.Cells["A4"].GetStyle();
            // A top border on A4 and B4 closes the upper edge of the caption block that starts in
            // row 4.
            Xn6C2.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
            wsRekapitulace.Cells["A4"].SetStyle(Xn6C2, true);
            Xn6C2 = wsRekapitulace.Cells["B4"].GetStyle();
            Xn6C2.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
            wsRekapitulace.Cells["B4"].SetStyle(Xn6C2, true);

            //
            // Skupina 1
            //
            Xn6C2 = wsRekapitulace.Cells["C7"].GetStyle();
            // C7/D7 take group 1's colour and C8/D8 group 2's, since D7 and D8 are the ratios of
            // those groups' signed totals. C9 and D9, the 15 % line, are made bold and centred.
            Xn6C2.ForegroundColor = brzaSedeSvetle;
            wsRekapitulace.Cells["C7"].SetStyle(Xn6C2, true);
            Xn6C2 = wsRekapitulace.Cells["D7"].GetStyle();
            Xn6C2.ForegroundColor = brzaSedeSvetle;
            wsRekapitulace.Cells["D7"].SetStyle(Xn6C2, true);

            //
            // Skupina 2
            //
            Xn6C2 = wsRekapitulace.Cells["C8"].GetStyle();
            Xn6C2.ForegroundColor = brzaSede;
            wsRekapitulace.Cells["C8"].SetStyle(Xn6C2, true);
            Xn6C2 = wsRekapitulace.Cells["C9"].GetStyle();
            Xn6C2.Font.IsBold = true;
            Xn6C2.VerticalAlignment = TextAlignmentType.Center;
            wsRekapitulace.Cells["C9"].SetStyle(Xn6C2, true);
            Xn6C2 = wsRekapitulace.Cells["D8"].GetStyle();
            Xn6C2.ForegroundColor = brzaSede;
            wsRekapitulace.Cells["D8"].SetStyle(Xn6C2, true);
            Xn6C2 = wsRekapitulace.Cells["D9"].GetStyle();
            Xn6C2.Font.IsBold = true;
            Xn6C2.VerticalAlignment = TextAlignmentType.Center;
            wsRekapitulace.Cells["D9"].SetStyle(Xn6C2, true);

            //
            // Skupina 3 a 4 - limit 30 %
            //
            Xn6C2 = wsRekapitulace.Cells["F5"].GetStyle();
            // The whole 30 % ratio row F5–K5 shares the brzaZena fill, covering the caption, the
            // merged label and the value itself.
            Xn6C2.ForegroundColor = brzaZena;
            wsRekapitulace.Cells["F5"].SetStyle(Xn6C2, true);
            Xn6C2 = wsRekapitulace.Cells["G5"].GetStyle();
            Xn6C2.ForegroundColor = brzaZena;
            wsRekapitulace.Cells["G5"].SetStyle(Xn6C2, true);
            Xn6C2 = wsRekapitulace.Cells["H5"].GetStyle();
            Xn6C2.ForegroundColor = brzaZena;
            wsRekapitulace.Cells["H5"].SetStyle(Xn6C2, true);
            Xn6C2 = wsRekapitulace.Cells["I5"].GetStyle();
            Xn6C2.ForegroundColor = brzaZena;
            wsRekapitulace.Cells["I5"].SetStyle(Xn6C2, true);
            Xn6C2 = wsRekapitulace.Cells["J5"].GetStyle();
            Xn6C2.ForegroundColor = brzaZena;
            wsRekapitulace.Cells["J5"].SetStyle(Xn6C2, true);
            Xn6C2 = wsRekapitulace.Cells["K5"].GetStyle();
            Xn6C2.ForegroundColor = brzaZena;
            wsRekapitulace.Cells["K5"].SetStyle(Xn6C2, true);

            //
            //Skupina 3 a 4 - limit 50 %
            //
            Aspose.Cells.Range AXPom13 = wsRekapitulace.Cells.CreateRange("O4", "O6");
            // An outline border is drawn around O4:O6, with an extra bottom edge under O4:O5 that
            // separates the 50 % caption rows.
            AXPom13.SetOutlineBorder((BorderType.TopBorder), CellBorderType.Medium, Color.Black);
            AXPom13.SetOutlineBorder((BorderType.LeftBorder), CellBorderType.Medium, Color.Black);
            AXPom13.SetOutlineBorder((BorderType.BottomBorder), CellBorderType.Medium, Color.Black);
            wsRekapitulace.Cells.CreateRange("O4", "O5").SetOutlineBorder((BorderType.BottomBorder), CellBorderType.Medium, Color.Black);
            // Row 4 cells N–Q take group 3's colour, and row 5 cells take group 4's colour,
            // matching the groups that Q4 and Q5 check.
            Xn6C2 = wsRekapitulace.Cells["N4"].GetStyle();
            Xn6C2.ForegroundColor = brzaModra;
            wsRekapitulace.Cells["N4"].SetStyle(Xn6C2, true);
            Xn6C2 = wsRekapitulace.Cells["O4"].GetStyle();
            Xn6C2.ForegroundColor = brzaModra;
            wsRekapitulace.Cells["O4"].SetStyle(Xn6C2, true);
            Xn6C2 = wsRekapitulace.Cells["P4"].GetStyle();
            Xn6C2.ForegroundColor = brzaModra;
            wsRekapitulace.Cells["P4"].SetStyle(Xn6C2, true);
            Xn6C2 = wsRekapitulace.Cells["Q4"].GetStyle();
            Xn6C2.ForegroundColor = brzaModra;
            wsRekapitulace.Cells["Q4"].SetStyle(Xn6C2, true);

            Xn6C2 = wsRekapitulace.Cells["N5"].GetStyle();
            Xn6C2.ForegroundColor = brzaEtapa;
            wsRekapitulace.Cells["N5"].SetStyle(Xn6C2, true);
            Xn6C2 = wsRekapitulace.Cells["O5"].GetStyle();
            Xn6C2.ForegroundColor = brzaEtapa;
            wsRekapitulace.Cells["O5"].SetStyle(Xn6C2, true);
            Xn6C2 = wsRekapitulace.Cells["P5"].GetStyle();
            Xn6C2.ForegroundColor = brzaEtapa;
            wsRekapitulace.Cells["P5"].SetStyle(Xn6C2, true);
            Xn6C2 = wsRekapitulace.Cells["Q5"].GetStyle();
            Xn6C2.ForegroundColor = brzaEtapa;
            wsRekapitulace.Cells["Q5"].SetStyle(Xn6C2, true);


            //
            // Skupina 5 - limit 15 %
            //

            Xn6C2 = wsRekapitulace.Cells["S4"].GetStyle();
            // The row 4 cells S–W that describe or hold the group 5 ratio W4 are filled orange,
            // and the "ABS" tag in X4 is made bold.
            Xn6C2.ForegroundColor = brzaOranzova;
            wsRekapitulace.Cells["S4"].SetStyle(Xn6C2, true);
            Xn6C2 = wsRekapitulace.Cells["T4"].GetStyle();
            Xn6C2.ForegroundColor = brzaOranzova;
            wsRekapitulace.Cells["T4"].SetStyle(Xn6C2, true);
            Xn6C2 = wsRekapitulace.Cells["U4"].GetStyle();
            Xn6C2.ForegroundColor = brzaOranzova;
            wsRekapitulace.Cells["U4"].SetStyle(Xn6C2, true);
            Xn6C2 = wsRekapitulace.Cells["V4"].GetStyle();
            Xn6C2.ForegroundColor = brzaOranzova;
            wsRekapitulace.Cells["V4"].SetStyle(Xn6C2, true);
            Xn6C2 = wsRekapitulace.Cells["W4"].GetStyle();
            Xn6C2.ForegroundColor = brzaOranzova;
            wsRekapitulace.Cells["W4"].SetStyle(Xn6C2, true);
            Xn6C2 = wsRekapitulace.Cells["X4"].GetStyle();
            Xn6C2.Font.IsBold = true;
            Xn6C2.VerticalAlignment = TextAlignmentType.Center;
            wsRekapitulace.Cells["X4"].SetStyle(Xn6C2, true);

            // The "ABS" tags in R4 and R5 are centred vertically to line up with the taller
            // caption rows.
            Xn6C2 = wsRekapitulace.Cells["R4"].GetStyle();
            Xn6C2.VerticalAlignment = TextAlignmentType.Center;
            wsRekapitulace.Cells["R4"].SetStyle(Xn6C2, true);
            Xn6C2 = wsRekapitulace.Cells["R5"].GetStyle();
            Xn6C2.VerticalAlignment = TextAlignmentType.Center;
            wsRekapitulace.Cells["R5"].SetStyle(Xn6C2, true);

            // Row 5 from S to X gets the group 5 fill. The shared border between U5 and V5 is
            // removed on both sides, so the caption merge T5:U5 and the cap value in V5 form one
            // band.
            Xn6C2 = wsRekapitulace.Cells["S5"].GetStyle();
            Xn6C2.Pattern = BackgroundType.Solid;
            Xn6C2.ForegroundColor = brzaOranzova;
            wsRekapitulace.Cells["S5"].SetStyle(Xn6C2, true);
            Xn6C2 = wsRekapitulace.Cells["T5"].GetStyle();
            Xn6C2.ForegroundColor = brzaOranzova;
            wsRekapitulace.Cells["T5"].SetStyle(Xn6C2, true);
            Xn6C2 = wsRekapitulace.Cells["U5"].GetStyle();
            Xn6C2.ForegroundColor = brzaOranzova;
            Xn6C2.Borders[BorderType.RightBorder].LineStyle = CellBorderType.None;
            wsRekapitulace.Cells["U5"].SetStyle(Xn6C2, true);
            Xn6C2 = wsRekapitulace.Cells["V5"].GetStyle();
            Xn6C2.ForegroundColor = brzaOranzova;
            Xn6C2.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.None;
            wsRekapitulace.Cells["V5"].SetStyle(Xn6C2, true);
            Xn6C2 = wsRekapitulace.Cells["W5"].GetStyle();
            Xn6C2.ForegroundColor = brzaOranzova;
            wsRekapitulace.Cells["W5"].SetStyle(Xn6C2, true);
            Xn6C2 = wsRekapitulace.Cells["X5"].GetStyle();
            Xn6C2.Font.IsBold = true;
            Xn6C2.VerticalAlignment = TextAlignmentType.Center;
            wsRekapitulace.Cells["X5"].SetStyle(Xn6C2, true);

            // Row 6 repeats the row 5 treatment for the "remaining" caption, the cap in V6 and the
            // remainder in W6.
            Xn6C2 = wsRekapitulace.Cells["S6"].GetStyle();
            Xn6C2.Pattern = BackgroundType.Solid;
            Xn6C2.ForegroundColor = brzaOranzova;
            wsRekapitulace.Cells["S6"].SetStyle(Xn6C2, true);
            Xn6C2 = wsRekapitulace.Cells["T6"].GetStyle();
            Xn6C2.ForegroundColor = brzaOranzova;
            wsRekapitulace.Cells["T6"].SetStyle(Xn6C2, true);
            Xn6C2 = wsRekapitulace.Cells["U6"].GetStyle();
            Xn6C2.ForegroundColor = brzaOranzova;
            Xn6C2.Borders[BorderType.RightBorder].LineStyle = CellBorderType.None;
            wsRekapitulace.Cells["U6"].SetStyle(Xn6C2, true);
            Xn6C2 = wsRekapitulace.Cells["V6"].GetStyle();
            Xn6C2.ForegroundColor = brzaOranzova;
            Xn6C2.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.None;
            wsRekapitulace.Cells["V6"].SetStyle(Xn6C2, true);
            Xn6C2 = wsRekapitulace.Cells["W6"].GetStyle();
            Xn6C2.ForegroundColor = brzaOranzova;
            wsRekapitulace.Cells["W6"].SetStyle(Xn6C2, true);
            Xn6C2 = wsRekapitulace.Cells["X6"].GetStyle();
            Xn6C2.ForegroundColor = brzaOranzova;
            wsRekapitulace.Cells["X6"].SetStyle(Xn6C2, true);

            //
            // Skupina 1 a 2
            //
            for (int i = 9; i <= 12; i++)
            {
                Xn6C2 = wsRekapitulace.Cells["G" + i].GetStyle();
                Xn6C2.ForegroundColor = brzaSedeSvetle;
                wsRekapitulace.Cells["G" + i].SetStyle(Xn6C2, true);
                Xn6C2 = wsRekapitulace.Cells["H" + i].GetStyle();
                Xn6C2.ForegroundColor = brzaSedeSvetle;
                wsRekapitulace.Cells["H" + i].SetStyle(Xn6C2, true);
                Xn6C2 = wsRekapitulace.Cells["I" + i].GetStyle();
                Xn6C2.ForegroundColor = brzaSedeSvetle;
                wsRekapitulace.Cells["I" + i].SetStyle(Xn6C2, true);
            }

            for (int i = 9; i <= 12; i++)
            {
                // The same tint for group 2's block J–L.
                Xn6C2 = wsRekapitulace.Cells["J" + i].GetStyle();
                Xn6C2.ForegroundColor = brzaSede;
                wsRekapitulace.Cells["J" + i].SetStyle(Xn6C2, true);
                Xn6C2 = wsRekapitulace.Cells["K" + i].GetStyle();
                Xn6C2.ForegroundColor = brzaSede;
                wsRekapitulace.Cells["K" + i].SetStyle(Xn6C2, true);
                Xn6C2 = wsRekapitulace.Cells["L" + i].GetStyle();
                Xn6C2.ForegroundColor = brzaSede;
                wsRekapitulace.Cells["L" + i].SetStyle(Xn6C2, true);
            }
            //
            // Skupina 3
            //
            for (int i = 9; i <= 12; i++)
            {
                // Group 3's four columns M–P, including the absolute-sum column P.
                Xn6C2 = wsRekapitulace.Cells["M" + i].GetStyle();
                Xn6C2.ForegroundColor = brzaModra;
                wsRekapitulace.Cells["M" + i].SetStyle(Xn6C2, true);
                Xn6C2 = wsRekapitulace.Cells["N" + i].GetStyle();
                Xn6C2.ForegroundColor = brzaModra;
                wsRekapitulace.Cells["N" + i].SetStyle(Xn6C2, true);
                Xn6C2 = wsRekapitulace.Cells["O" + i].GetStyle();
                Xn6C2.ForegroundColor = brzaModra;
                wsRekapitulace.Cells["O" + i].SetStyle(Xn6C2, true);
                Xn6C2 = wsRekapitulace.Cells["P" + i].GetStyle();
                Xn6C2.ForegroundColor = brzaModra;
                wsRekapitulace.Cells["P" + i].SetStyle(Xn6C2, true);
            }

            //
            // Skupina 4
            //
            for (int i = 9; i <= 12; i++)
            {
                // Group 4's four columns Q–T.
                Xn6C2 = wsRekapitulace.Cells["Q" + i].GetStyle();
                Xn6C2.ForegroundColor = brzaEtapa;
                wsRekapitulace.Cells["Q" + i].SetStyle(Xn6C2, true);
                Xn6C2 = wsRekapitulace.Cells["R" + i].GetStyle();
                Xn6C2.ForegroundColor = brzaEtapa;
                wsRekapitulace.Cells["R" + i].SetStyle(Xn6C2, true);
                Xn6C2 = wsRekapitulace.Cells["S" + i].GetStyle();
                Xn6C2.ForegroundColor = brzaEtapa;
                wsRekapitulace.Cells["S" + i].SetStyle(Xn6C2, true);
                Xn6C2 = wsRekapitulace.Cells["T" + i].GetStyle();
                Xn6C2.ForegroundColor = brzaEtapa;
                wsRekapitulace.Cells["T" + i].SetStyle(Xn6C2, true);
            }

            //
            // Skupina 5 a 6
            //
            for (int i = 9; i <= 12; i++)
            {
                // Group 5's block U–X is filled orange, the same as its detail and total cells.
                Xn6C2 = wsRekapitulace.Cells["U" + i].GetStyle();
                Xn6C2.ForegroundColor = brzaOranzova;
                wsRekapitulace.Cells["U" + i].SetStyle(Xn6C2, true);
                Xn6C2 = wsRekapitulace.Cells["V" + i].GetStyle();
                Xn6C2.ForegroundColor = brzaOranzova;
                wsRekapitulace.Cells["V" + i].SetStyle(Xn6C2, true);
                Xn6C2 = wsRekapitulace.Cells["W" + i].GetStyle();
                Xn6C2.ForegroundColor = brzaOranzova;
                wsRekapitulace.Cells["W" + i].SetStyle(Xn6C2, true);
                Xn6C2 = wsRekapitulace.Cells["X" + i].GetStyle();
                Xn6C2.ForegroundColor = brzaOranzova;
                wsRekapitulace.Cells["X" + i].SetStyle(Xn6C2, true);
                // Group 6's single column Y gets its own light blue, matching Y13.
                Xn6C2 = wsRekapitulace.Cells["Y" + i].GetStyle();
                Xn6C2.ForegroundColor = brzaModraSvetla;
                wsRekapitulace.Cells["Y" + i].SetStyle(Xn6C2, true);

            }
        }

    }
}
