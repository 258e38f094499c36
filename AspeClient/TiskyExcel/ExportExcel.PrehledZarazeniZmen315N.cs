/*
 * Builds a one-sheet Aspose.Cells workbook that summarises construction changes by group, with
 * labels and formulas laid out at fixed cell addresses. The "Stavba" table supplies the decimal
 * places, the construction label and the base amount in D4. The "Skupiny" table supplies the six
 * group titles in row 10, and the rows of the third table (Tables[2]) become one detail line each,
 * starting at row 14. Row 13 holds totals and rows 4 to 9 hold ratios and limits, and both are
 * written after the detail loop because their SUM ranges depend on the final row counter. The
 * finished sheet is left in the AsposeBook and wsRekapitulace fields; the method does not save it
 * or return it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Aspose.Cells;
using AspeClient.modulAspe;
using AspeClient.modulCiselniky;
using AspeClient.Properties;

namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {

        //EL Rekapitulace
        private void ExportToExcel315N(DataSet dataSet)
        {

            // These fills mark the groups consistently. Detail, header and total cells of group 1
            // (G–I) use cred, group 2 (J–L) cyellow, group 3 (M–P) cgreen2, group 4 (Q–T) corange,
            // group 5 (U–X) cyellow2 and group 6 (Y) cblue2. The name of each colour variable does
            // not always match the colour it holds.
            var cyellow = Color.FromArgb(255, 199, 0);
            var cred = Color.FromArgb(230, 184, 183);
            var cblue = Color.FromArgb(255, 255, 204);
            var cyellow2 = Color.FromArgb(255, 255, 0);
            var cblue3 = Color.FromArgb(216, 228, 188);
            var cgreen = Color.FromArgb(146, 208, 80);
            var cgreen2 = Color.FromArgb(197, 217, 241);
            var corange = Color.FromArgb(252, 213, 180);
            var cblue2 = Color.FromArgb(218, 238, 243);
            var corangered = Color.FromArgb(250, 141, 60);

            // The default format shows whole numbers with space-separated thousands. A decimal
            // setting of 1 to 6 adds that many zeros after the point, so a value of 2 gives "###
            // ### ### ##0.00". Any other value, including 0, negative or above 6, keeps the
            // whole-number format.
            String decpl2 = "### ### ### ##0";
            // This requires the "Stavba" table to exist and to have at least one row.
            // Convert.ToInt32 throws if the column holds DBNull or text that is not a number, and
            // the export then stops before any workbook is created.
            var decpl = Convert.ToInt32(dataSet.Tables["Stavba"].Rows[0]["pocet_des_celk_oc_pr"]);
            if (decpl == 1) decpl2 = "### ### ### ##0.0";
            if (decpl == 2) decpl2 = "### ### ### ##0.00";
            if (decpl == 3) decpl2 = "### ### ### ##0.000";
            if (decpl == 4) decpl2 = "### ### ### ##0.0000";
            if (decpl == 5) decpl2 = "### ### ### ##0.00000";
            if (decpl == 6) decpl2 = "### ### ### ##0.000000";

            // This style is for the title band across row 2: large bold centred text on the
            // cyellow fill with a medium bottom border.
            Style style1 = new Style();
            style1.Font.Size = 16;
            style1.Font.IsBold = true;
            style1.HorizontalAlignment = TextAlignmentType.Center;
            style1.Font.Name = "Arial";
            style1.Pattern = Aspose.Cells.BackgroundType.Solid;
            style1.ForegroundColor = cyellow;
            style1.VerticalAlignment = TextAlignmentType.Center;
            style1.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);

            Style style2 = new Style();
            style2.Font.Size = 16;
            style2.Font.IsBold = true;
            style2.HorizontalAlignment = TextAlignmentType.Left;
            style2.Font.Name = "Arial";
            style2.Pattern = Aspose.Cells.BackgroundType.Solid;
            style2.VerticalAlignment = TextAlignmentType.Center;

            // Small right-aligned text, used for the legend strings in columns B, F, N and S that
            // explain how each summary value is derived from the numbered columns.
            Style style3 = new Style();
            style3.Font.Size = 9;
            style3.HorizontalAlignment = TextAlignmentType.Right;
            style3.Font.Name = "Arial";
            style3.Pattern = Aspose.Cells.BackgroundType.Solid;
            style3.VerticalAlignment = TextAlignmentType.Center;

            // Bold, wrapped, left-aligned and boxed. It is used for the row labels in C4 to C9 and
            // also for the base amount in D4, so D4 gets the decimal format from decpl2 through
            // Custom.
            Style style4 = new Style();
            style4.Font.Size = 11;
            style4.Font.IsBold = true;
            style4.HorizontalAlignment = TextAlignmentType.Left;
            style4.Font.Name = "Arial";
            style4.Pattern = Aspose.Cells.BackgroundType.Solid;
            style4.IsTextWrapped = true;
            style4.VerticalAlignment = TextAlignmentType.Center;
            style4.Custom = decpl2;
            style4.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
            style4.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            style4.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
            style4.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);


            // Centred, wrapped and boxed, with the decimal format. It is applied across the merged
            // caption ranges G4:J6 and O4:P6.
            Style style5 = new Style();
            style5.Font.Size = 11;
            style5.Font.IsBold = true;
            style5.HorizontalAlignment = TextAlignmentType.Center;
            style5.Font.Name = "Arial";
            style5.Custom = decpl2;
            style5.Pattern = Aspose.Cells.BackgroundType.Solid;
            style5.IsTextWrapped = true;
            style5.VerticalAlignment = TextAlignmentType.Center;
            style5.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
            style5.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            style5.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
            style5.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);

            // Right-aligned, boxed, with the decimal format. It is used for the merged captions
            // T4:V6 and for every computed summary value in D5:D9, K4:K6, Q4:Q6 and W4:W6. The
            // ratio cells among those later get number format 10 on top of it.
            Style style6 = new Style();
            style6.Font.Size = 11;
            style6.Font.IsBold = true;
            style6.HorizontalAlignment = TextAlignmentType.Right;
            style6.Font.Name = "Arial";
            style6.Custom = decpl2;
            style6.Pattern = Aspose.Cells.BackgroundType.Solid;
            style6.VerticalAlignment = TextAlignmentType.Center;
            style6.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
            style6.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            style6.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
            style6.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);

            // The largest style, on a light fill. It is used only for the merged "group changes"
            // banner G8:Y8.
            Style style7 = new Style();
            style7.Font.Size = 20;
            style7.Font.IsBold = true;
            style7.HorizontalAlignment = TextAlignmentType.Center;
            style7.Font.Name = "Arial";
            style7.Pattern = Aspose.Cells.BackgroundType.Solid;
            style7.ForegroundColor = cblue;
            style7.VerticalAlignment = TextAlignmentType.Center;
            style7.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
            style7.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            style7.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
            style7.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);

            // Bold 16-point boxed text. It is used for the construction caption in A3 and D3 and
            // for the group numbers "-1-" to "-6-" in row 9.
            Style style8 = new Style();
            style8.Font.Size = 16;
            style8.Font.IsBold = true;
            style8.HorizontalAlignment = TextAlignmentType.Center;
            style8.Font.Name = "Arial";
            style8.Pattern = Aspose.Cells.BackgroundType.Solid;
            style8.VerticalAlignment = TextAlignmentType.Center;
            style8.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
            style8.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            style8.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
            style8.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);

            // Bold wrapped boxed text, used for the group titles in row 10 and for the column
            // numbering in row 12.
            Style style9 = new Style();
            style9.Font.Size = 10;
            style9.Font.IsBold = true;
            style9.HorizontalAlignment = TextAlignmentType.Center;
            style9.Font.Name = "Arial";
            style9.Pattern = Aspose.Cells.BackgroundType.Solid;
            style9.IsTextWrapped = true;
            style9.VerticalAlignment = TextAlignmentType.Center;
            style9.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
            style9.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            style9.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
            style9.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);

            // Bold 9-point wrapped boxed text, used for the column captions in row 11, many of
            // which contain embedded line breaks.
            Style style10 = new Style();
            style10.Font.Size = 9;
            style10.Font.IsBold = true;
            style10.HorizontalAlignment = TextAlignmentType.Center;
            style10.Font.Name = "Arial";
            style10.Pattern = Aspose.Cells.BackgroundType.Solid;
            style10.IsTextWrapped = true;
            style10.VerticalAlignment = TextAlignmentType.Center;
            style10.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
            style10.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            style10.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
            style10.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);

            // Left-aligned boxed text for the first three columns of the detail rows and the
            // totals row (the cesta, znacka and nazev_et text).
            Style style11 = new Style();
            style11.Font.Size = 9;
            style11.HorizontalAlignment = TextAlignmentType.Left;
            style11.Font.Name = "Arial";
            style11.Custom = decpl2;
            style11.Pattern = Aspose.Cells.BackgroundType.Solid;
            style11.VerticalAlignment = TextAlignmentType.Center;
            style11.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
            style11.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            style11.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
            style11.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);

            // Centred, boxed and with the decimal format. It is used for every numeric detail cell
            // and total except the W column.
            Style style12 = new Style();
            style12.Font.Size = 9;
            style12.HorizontalAlignment = TextAlignmentType.Center;
            style12.Font.Name = "Arial";
            style12.Pattern = Aspose.Cells.BackgroundType.Solid;
            style12.Custom = decpl2;
            style12.VerticalAlignment = TextAlignmentType.Center;
            style12.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
            style12.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            style12.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
            style12.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);

            // Like style12, but it also sets number format 10. It is used for the W cells, whose
            // formula returns a plain ratio of column X to D4 without multiplying by 100.
            Style style13 = new Style();
            style13.Font.Size = 9;
            style13.HorizontalAlignment = TextAlignmentType.Center;
            style13.Font.Name = "Arial";
            style13.Pattern = Aspose.Cells.BackgroundType.Solid;
            style13.Custom = decpl2;
            style13.Number = 10;
            style13.VerticalAlignment = TextAlignmentType.Center;
            style13.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
            style13.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            style13.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
            style13.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);

            // The range ApplyStyle calls and the SetStyle calls that take a flag pass this
            // StyleFlag with All set, so every property of the given style is applied.
            StyleFlag flag = new StyleFlag();
            flag.All = true;

            // A new Workbook comes with a default sheet. Clearing it first makes the sheet added
            // next the only one, which is why index 0 below refers to it. Each call replaces any
            // workbook previously held in AsposeBook.
            AsposeBook = new Workbook();
            AsposeBook.Worksheets.Clear();

            //Rekapitulace
            AsposeBook.Worksheets.Add("Přehled zařazení změn do skupin");

            wsRekapitulace = AsposeBook.Worksheets[0];

            // This annex caption is placed alone in U1 with no style.
            wsRekapitulace.Cells["U1"].PutValue("Příloha č. 10");

            wsRekapitulace.Cells["A3"].PutValue("Název a evidenční číslo Stavby:");
            wsRekapitulace.Cells["A3"].SetStyle(style8);

            // The mark comes from the "Stavba" table, but the name is read from Tables[0] by
            // index. Both need a first row, and trailing spaces are trimmed from each before they
            // are joined with a hyphen.
            wsRekapitulace.Cells["D3"].PutValue(dataSet.Tables["Stavba"].Rows[0]["znacka"].ToString().TrimEnd()
                + "-" + dataSet.Tables[0].Rows[0]["nazev"].ToString().TrimEnd());
            wsRekapitulace.Cells["D3"].SetStyle(style8);

            // The style covers A2:Y2, but Merge(1, 0, 1, 23) uses zero-based row 1 and column 0
            // and spans 23 columns, so the merged title cell runs from A2 to W2.
            wsRekapitulace.Cells["A2"].PutValue("PŘEHLED ZAŘAZENÍ ZMĚN DO SKUPIN (údaje v Kč bez DPH)");
            wsRekapitulace.Cells.CreateRange("A2", "Y2").ApplyStyle(style1, flag);
            wsRekapitulace.Cells.Merge(1, 0, 1, 23);

            // This legend block relies on the numbering in row 12. Each column gets a number (16
            // to 40), "1" stands for the base amount in D4, and strings such as "2=1+19+20" spell
            // out the formula placed in the matching D, K, Q or W cell further down. They are
            // shown as text only and take part in no calculation.
            wsRekapitulace.Cells["B4"].PutValue("1");
            wsRekapitulace.Cells["B4"].SetStyle(style3);

            // This matches D5 = D4 + D13 + E13. Column 19 is the negative-change total in D13 and
            // column 20 is the positive-change total in E13.
            wsRekapitulace.Cells["B5"].PutValue("2=1+19+20");
            wsRekapitulace.Cells["B5"].SetStyle(style3);

            wsRekapitulace.Cells["B6"].PutValue("3=(2/1)*100");
            wsRekapitulace.Cells["B6"].SetStyle(style3);

            wsRekapitulace.Cells["B7"].PutValue("4=(24/1)*100");
            wsRekapitulace.Cells["B7"].SetStyle(style3);

            wsRekapitulace.Cells["B8"].PutValue("5=(27/1)*100");
            wsRekapitulace.Cells["B8"].SetStyle(style3);

            wsRekapitulace.Cells["B9"].PutValue("40=(19/1)*100");
            wsRekapitulace.Cells["B9"].SetStyle(style3);

            wsRekapitulace.Cells["F4"].PutValue("6=30+34");
            wsRekapitulace.Cells["F4"].SetStyle(style3);

            wsRekapitulace.Cells["F5"].PutValue("7=(6/1)*100");
            wsRekapitulace.Cells["F5"].SetStyle(style3);

            // The label writes the factor with a decimal comma as plain text, while the formula in
            // K6 uses 0.3, because formula text always needs a decimal point.
            wsRekapitulace.Cells["F6"].PutValue("8=1*0,3");
            wsRekapitulace.Cells["F6"].SetStyle(style3);

            wsRekapitulace.Cells["N4"].PutValue("9=(31/1)*100");
            wsRekapitulace.Cells["N4"].SetStyle(style3);

            wsRekapitulace.Cells["N5"].PutValue("10=(35/1)*100");
            wsRekapitulace.Cells["N5"].SetStyle(style3);

            wsRekapitulace.Cells["N6"].PutValue("11=1*0,5");
            wsRekapitulace.Cells["N6"].SetStyle(style3);

            wsRekapitulace.Cells["S4"].PutValue("12=(39/1)*100");
            wsRekapitulace.Cells["S4"].SetStyle(style3);

            wsRekapitulace.Cells["S5"].PutValue("13=39");
            wsRekapitulace.Cells["S5"].SetStyle(style3);

            // The fixed amount in this legend is the same literal used by the W6 formula and the
            // T5 caption. If it is changed, all three places need to change together.
            wsRekapitulace.Cells["S6"].PutValue("14=149224000-39");
            wsRekapitulace.Cells["S6"].SetStyle(style3);

            // Rows 4 to 9 pair a caption in column C with a value in column D. Only D4 is a raw
            // value; D5 to D9 are formulas written after the totals row exists.
            wsRekapitulace.Cells["C4"].PutValue("Přijatá smluvní částka bez rezervy a DPH");
            wsRekapitulace.Cells["C4"].SetStyle(style4);

            // The base amount is written as the raw field value, not as text, so the D formulas
            // can divide by it. Every ratio formula checks D4=0 first to avoid a division error.
            wsRekapitulace.Cells["D4"].PutValue(dataSet.Tables["Stavba"].Rows[0]["cena_puv"]);
            wsRekapitulace.Cells["D4"].SetStyle(style4);

            wsRekapitulace.Cells["C5"].PutValue("Aktuální smluvní částka (cena stavby)");
            wsRekapitulace.Cells["C5"].SetStyle(style4);

            wsRekapitulace.Cells["C6"].PutValue("Procento změny přijaté smluvní částky");
            wsRekapitulace.Cells["C6"].SetStyle(style4);

            wsRekapitulace.Cells["C7"].PutValue("Sledování vyhrazených změn (Skupina 1)");
            wsRekapitulace.Cells["C7"].SetStyle(style4);

            wsRekapitulace.Cells["C8"].PutValue("Sledování záměny položek (Skupina 2)");
            wsRekapitulace.Cells["C8"].SetStyle(style4);

            // The \n inside the text gives an explicit line break, and it only appears as one
            // because style4 enables text wrapping.
            wsRekapitulace.Cells["C9"].PutValue("Sledování limitu 15 % pro podstatnou změnu pro\nZměny záporné dle § 16, odst. (5), písm. b)");
            wsRekapitulace.Cells["C9"].SetStyle(style4);

            // Each caption is written into the first cell of a four-column block G:J, the whole
            // block is styled, and then Merge(3, 6, 1, 4) joins G4:J4. The merge arguments are
            // zero-based row, zero-based column, row count and column count.
            wsRekapitulace.Cells["G4"].PutValue("Suma Změn záporných a Změn kladných Skupiny 3 a\nSkupiny 4 ");
            wsRekapitulace.Cells.CreateRange("G4", "J4").ApplyStyle(style5, flag);
            wsRekapitulace.Cells.Merge(3, 6, 1, 4);

            wsRekapitulace.Cells["G5"].PutValue("Sledování limitu 30 % - součet Skupiny 3 a Skupiny 4");
            wsRekapitulace.Cells.CreateRange("G5", "J5").ApplyStyle(style5, flag);
            wsRekapitulace.Cells.Merge(4, 6, 1, 4);

            wsRekapitulace.Cells["G6"].PutValue("Zákonný limit 30 % pro Skupinu 3 a Skupinu 4");
            wsRekapitulace.Cells.CreateRange("G6", "J6").ApplyStyle(style5, flag);
            wsRekapitulace.Cells.Merge(5, 6, 1, 4);

            // The group 3 and group 4 captions use the two-column block O:P. Merge(3, 14, 1, 2)
            // maps to O4:P4.
            wsRekapitulace.Cells["O4"].PutValue("Sledování limitu 50 %\nSkupina 3");
            wsRekapitulace.Cells.CreateRange("O4", "P4").ApplyStyle(style5, flag);
            wsRekapitulace.Cells.Merge(3, 14, 1, 2);

            wsRekapitulace.Cells["O5"].PutValue("Sledování limitu 50 %\nSkupina 4");
            wsRekapitulace.Cells.CreateRange("O5", "P5").ApplyStyle(style5, flag);
            wsRekapitulace.Cells.Merge(4, 14, 1, 2);

            wsRekapitulace.Cells["O6"].PutValue("Zákonný limit 50 % pro\nSkupinu 3 a Skupinu 4");
            wsRekapitulace.Cells.CreateRange("O6", "P6").ApplyStyle(style5, flag);
            wsRekapitulace.Cells.Merge(5, 14, 1, 2);

            // The captions on the right use the three-column block T:V. Their values are placed in
            // W4 to W6, just after the merged block.
            wsRekapitulace.Cells["T4"].PutValue("Sledování limitu 15 %");
            wsRekapitulace.Cells.CreateRange("T4", "V4").ApplyStyle(style6, flag);
            wsRekapitulace.Cells.Merge(3, 19, 1, 3);

            wsRekapitulace.Cells["T5"].PutValue("Sledování limitu 149 224 000 Kč");
            wsRekapitulace.Cells.CreateRange("T5", "V5").ApplyStyle(style6, flag);
            wsRekapitulace.Cells.Merge(4, 19, 1, 3);

            wsRekapitulace.Cells["T6"].PutValue("Zbývá do limitu");
            wsRekapitulace.Cells.CreateRange("T6", "V6").ApplyStyle(style6, flag);
            wsRekapitulace.Cells.Merge(5, 19, 1, 3);

            // Merge(7, 6, 1, 19) starts at G8 and spans 19 columns, G to Y, which covers all six
            // group blocks.
            wsRekapitulace.Cells["G8"].PutValue("Skupiny změn");
            wsRekapitulace.Cells.CreateRange("G8", "Y8").ApplyStyle(style7, flag);
            wsRekapitulace.Cells.Merge(7, 6, 1, 19);

            // The widths of the group blocks differ. Groups 1 and 2 span three columns, groups 3,
            // 4 and 5 span four, and group 6 is only column Y. These widths match the detail
            // columns each group fills further down.
            wsRekapitulace.Cells["G9"].PutValue("-1-");
            wsRekapitulace.Cells.CreateRange("G9", "I9").ApplyStyle(style8, flag);
            wsRekapitulace.Cells.Merge(8, 6, 1, 3);

            wsRekapitulace.Cells["J9"].PutValue("-2-");
            wsRekapitulace.Cells.CreateRange("J9", "L9").ApplyStyle(style8, flag);
            wsRekapitulace.Cells.Merge(8, 9, 1, 3);

            wsRekapitulace.Cells["M9"].PutValue("-3-");
            wsRekapitulace.Cells.CreateRange("M9", "P9").ApplyStyle(style8, flag);
            wsRekapitulace.Cells.Merge(8, 12, 1, 4);

            wsRekapitulace.Cells["Q9"].PutValue("-4-");
            wsRekapitulace.Cells.CreateRange("Q9", "T9").ApplyStyle(style8, flag);
            wsRekapitulace.Cells.Merge(8, 16, 1, 4);

            wsRekapitulace.Cells["U9"].PutValue("-5-");
            // The range is kept in a variable so the same style can be applied again after the
            // merge of U9:X9.
            Range range = wsRekapitulace.Cells.CreateRange("U9", "X9");
            range.ApplyStyle(style8, flag);
            wsRekapitulace.Cells.Merge(8, 20, 1, 4);
            range.ApplyStyle(style8, flag);


            // Group 6 has a single column, so it is styled without a merge.
            wsRekapitulace.Cells["Y9"].PutValue("-6-");
            wsRekapitulace.Cells.CreateRange("Y9", "Y9").ApplyStyle(style8, flag);

            // Select filters "Skupiny" by the text mark. If several rows share a mark, each one
            // overwrites the same cell and the last one wins. If none match, the cell stays empty
            // but is still styled and merged.
            foreach (DataRow dr in dataSet.Tables["Skupiny"].Select("znacka = '1'"))
            {
                wsRekapitulace.Cells["G10"].PutValue(dr["nazev"].ToString().TrimEnd());
            }
            wsRekapitulace.Cells.CreateRange("G10", "I10").ApplyStyle(style9, flag);
            wsRekapitulace.Cells.Merge(9, 6, 1, 3);

            foreach (DataRow dr in dataSet.Tables["Skupiny"].Select("znacka = '2'"))
            {
                wsRekapitulace.Cells["J10"].PutValue(dr["nazev"].ToString().TrimEnd());
            }
            wsRekapitulace.Cells.CreateRange("J10", "L10").ApplyStyle(style9, flag);
            wsRekapitulace.Cells.Merge(9, 9, 1, 3);

            foreach (DataRow dr in dataSet.Tables["Skupiny"].Select("znacka = '3'"))
            {
                wsRekapitulace.Cells["M10"].PutValue(dr["nazev"].ToString().TrimEnd());
            }
            wsRekapitulace.Cells.CreateRange("M10", "P10").ApplyStyle(style9, flag);
            wsRekapitulace.Cells.Merge(9, 12, 1, 4);

            foreach (DataRow dr in dataSet.Tables["Skupiny"].Select("znacka = '4'"))
            {
                wsRekapitulace.Cells["Q10"].PutValue(dr["nazev"].ToString().TrimEnd());
            }
            wsRekapitulace.Cells.CreateRange("Q10", "T10").ApplyStyle(style9, flag);
            wsRekapitulace.Cells.Merge(9, 16, 1, 4);

            foreach (DataRow dr in dataSet.Tables["Skupiny"].Select("znacka = '5'"))
            {
                wsRekapitulace.Cells["U10"].PutValue(dr["nazev"].ToString().TrimEnd());
            }
            wsRekapitulace.Cells.CreateRange("U10", "X10").ApplyStyle(style9, flag);
            wsRekapitulace.Cells.Merge(9, 20, 1, 4);

            foreach (DataRow dr in dataSet.Tables["Skupiny"].Select("znacka = '6'"))
            {
                wsRekapitulace.Cells["Y10"].PutValue(dr["nazev"].ToString().TrimEnd());
            }
            wsRekapitulace.Cells.CreateRange("Y10", "Y10").ApplyStyle(style9, flag);

            // Row 11 holds the column captions. D to F are the overall negative, positive and
            // combined change values, and each group block repeats the negative and positive
            // captions followed by its sums. Captions containing "abs" mark columns that add the
            // absolute value of the negative changes.
            wsRekapitulace.Cells["A11"].PutValue("SO");
            wsRekapitulace.Cells["A11"].SetStyle(style10);
            wsRekapitulace.Cells["B11"].PutValue("ZBV č.");
            wsRekapitulace.Cells["B11"].SetStyle(style10);
            wsRekapitulace.Cells["C11"].PutValue("Název SO/PS / předmět Změny");
            wsRekapitulace.Cells["C11"].SetStyle(style10);
            wsRekapitulace.Cells["D11"].PutValue("Změny záporné\n(zadávat se\nznaménkem\nmínus)");
            wsRekapitulace.Cells["D11"].SetStyle(style10);
            wsRekapitulace.Cells["E11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["E11"].SetStyle(style10);
            wsRekapitulace.Cells["F11"].PutValue("Hodnota ZBV");
            wsRekapitulace.Cells["F11"].SetStyle(style10);
            wsRekapitulace.Cells["G11"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
            wsRekapitulace.Cells["G11"].SetStyle(style10);
            wsRekapitulace.Cells["H11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["H11"].SetStyle(style10);
            wsRekapitulace.Cells["I11"].PutValue("Suma Změn\nzáporných a\nZměn kladných");
            wsRekapitulace.Cells["I11"].SetStyle(style10);
            wsRekapitulace.Cells["J11"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
            wsRekapitulace.Cells["J11"].SetStyle(style10);
            wsRekapitulace.Cells["K11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["K11"].SetStyle(style10);
            wsRekapitulace.Cells["L11"].PutValue("Suma Změn\nzáporných a\nZměn kladných");
            wsRekapitulace.Cells["L11"].SetStyle(style10);
            wsRekapitulace.Cells["M11"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
            wsRekapitulace.Cells["M11"].SetStyle(style10);
            wsRekapitulace.Cells["N11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["N11"].SetStyle(style10);
            wsRekapitulace.Cells["O11"].PutValue("Suma \nZměn\nzáporných a\nZměn\nkladných");
            wsRekapitulace.Cells["O11"].SetStyle(style10);
            wsRekapitulace.Cells["P11"].PutValue("Suma abs\nhodnot Změn\nzáporných a\nZměn kladných");
            wsRekapitulace.Cells["P11"].SetStyle(style10);
            wsRekapitulace.Cells["Q11"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
            wsRekapitulace.Cells["Q11"].SetStyle(style10);
            wsRekapitulace.Cells["R11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["R11"].SetStyle(style10);
            wsRekapitulace.Cells["S11"].PutValue("Suma Změn\nzáporných a\nZměn kladných");
            wsRekapitulace.Cells["S11"].SetStyle(style10);
            wsRekapitulace.Cells["T11"].PutValue("Suma abs\nhodnot Změn\nzáporných a\nZměn kladných");
            wsRekapitulace.Cells["T11"].SetStyle(style10);
            wsRekapitulace.Cells["U11"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
            wsRekapitulace.Cells["U11"].SetStyle(style10);
            wsRekapitulace.Cells["V11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["V11"].SetStyle(style10);
            wsRekapitulace.Cells["W11"].PutValue("limit 15 %");
            wsRekapitulace.Cells["W11"].SetStyle(style10);
            wsRekapitulace.Cells["X11"].PutValue("Suma abs\nhodnot Změn\nzáporných a\nZměn kladných");
            wsRekapitulace.Cells["X11"].SetStyle(style10);
            wsRekapitulace.Cells["Y11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["Y11"].SetStyle(style10);


            // Row 12 numbers every column from 16 to 40. Derived columns show their formula, for
            // example "31=|28|+29" for P = ABS(M) + N. The legend block in rows 4 to 9 refers back
            // to these numbers.
            wsRekapitulace.Cells["A12"].PutValue("16");
            wsRekapitulace.Cells["A12"].SetStyle(style9);
            wsRekapitulace.Cells["B12"].PutValue("17");
            wsRekapitulace.Cells["B12"].SetStyle(style9);
            wsRekapitulace.Cells["C12"].PutValue("18");
            wsRekapitulace.Cells["C12"].SetStyle(style9);
            // This matches the detail formula in column D: the negative changes of groups 1 to 5
            // (G, J, M, Q, U). Group 6 has no negative column.
            wsRekapitulace.Cells["D12"].PutValue("19=22+25+28+32+36");
            wsRekapitulace.Cells["D12"].SetStyle(style9);
            // Column E adds the positive changes of all six groups (H, K, N, R, V, Y), so it has
            // one more term than column D.
            wsRekapitulace.Cells["E12"].PutValue("20=23+26+29+33+37+40");
            wsRekapitulace.Cells["E12"].SetStyle(style9);
            wsRekapitulace.Cells["F12"].PutValue("21=19+20");
            wsRekapitulace.Cells["F12"].SetStyle(style9);
            wsRekapitulace.Cells["G12"].PutValue("22");
            wsRekapitulace.Cells["G12"].SetStyle(style9);
            wsRekapitulace.Cells["H12"].PutValue("23");
            wsRekapitulace.Cells["H12"].SetStyle(style9);
            wsRekapitulace.Cells["I12"].PutValue("24=22+23");
            wsRekapitulace.Cells["I12"].SetStyle(style9);
            wsRekapitulace.Cells["J12"].PutValue("25");
            wsRekapitulace.Cells["J12"].SetStyle(style9);
            wsRekapitulace.Cells["K12"].PutValue("26");
            wsRekapitulace.Cells["K12"].SetStyle(style9);
            wsRekapitulace.Cells["L12"].PutValue("27=25+26");
            wsRekapitulace.Cells["L12"].SetStyle(style9);
            wsRekapitulace.Cells["M12"].PutValue("28");
            wsRekapitulace.Cells["M12"].SetStyle(style9);
            wsRekapitulace.Cells["N12"].PutValue("29");
            wsRekapitulace.Cells["N12"].SetStyle(style9);
            wsRekapitulace.Cells["O12"].PutValue("30=28+29");
            wsRekapitulace.Cells["O12"].SetStyle(style9);
            wsRekapitulace.Cells["P12"].PutValue("31=|28|+29");
            wsRekapitulace.Cells["P12"].SetStyle(style9);
            wsRekapitulace.Cells["Q12"].PutValue("32");
            wsRekapitulace.Cells["Q12"].SetStyle(style9);
            wsRekapitulace.Cells["R12"].PutValue("33");
            wsRekapitulace.Cells["R12"].SetStyle(style9);
            wsRekapitulace.Cells["S12"].PutValue("34=32+33");
            wsRekapitulace.Cells["S12"].SetStyle(style9);
            wsRekapitulace.Cells["T12"].PutValue("35=|32|+33");
            wsRekapitulace.Cells["T12"].SetStyle(style9);
            wsRekapitulace.Cells["U12"].PutValue("36");
            wsRekapitulace.Cells["U12"].SetStyle(style9);
            wsRekapitulace.Cells["V12"].PutValue("37");
            wsRekapitulace.Cells["V12"].SetStyle(style9);
            wsRekapitulace.Cells["W12"].PutValue("38=(39/1)*100");
            wsRekapitulace.Cells["W12"].SetStyle(style9);
            wsRekapitulace.Cells["X12"].PutValue("39=|36|+37");
            wsRekapitulace.Cells["X12"].SetStyle(style9);
            wsRekapitulace.Cells["Y12"].PutValue("40");
            wsRekapitulace.Cells["Y12"].SetStyle(style9);

            // These are short unstyled notes placed beside the summary values. They mark which
            // sums use absolute values ("ABS") and which do not ("bez ABS").
            wsRekapitulace.Cells["E9"].PutValue("ABS");
            wsRekapitulace.Cells["L4"].PutValue("bez ABS");
            wsRekapitulace.Cells["R4"].PutValue("ABS");
            wsRekapitulace.Cells["R5"].PutValue("ABS");
            wsRekapitulace.Cells["X4"].PutValue("ABS");
            wsRekapitulace.Cells["X5"].PutValue("ABS");

            // Column indices are zero-based, so index 0 is A and index 24 is Y. Widths are given
            // in character units.
            wsRekapitulace.Cells.Columns[0].Width = 13;
            wsRekapitulace.Cells.Columns[1].Width = 7.71;
            wsRekapitulace.Cells.Columns[2].Width = 42.71;
            wsRekapitulace.Cells.Columns[3].Width = 19;
            wsRekapitulace.Cells.Columns[4].Width = 16.40;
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
            wsRekapitulace.Cells.Columns[21].Width = 15;
            wsRekapitulace.Cells.Columns[22].Width = 16.00;
            wsRekapitulace.Cells.Columns[23].Width = 13.00;
            wsRekapitulace.Cells.Columns[24].Width = 16.00;

            // Row indices are zero-based as well, so Rows[1] is sheet row 2 (the title band) and
            // Rows[12] is row 13 (the totals row).
            wsRekapitulace.Cells.Rows[1].Height = 40;
            wsRekapitulace.Cells.Rows[2].Height = 31.5;
            wsRekapitulace.Cells.Rows[3].Height = 29.25;
            wsRekapitulace.Cells.Rows[4].Height = 29.25;
            wsRekapitulace.Cells.Rows[5].Height = 29.25;
            wsRekapitulace.Cells.Rows[6].Height = 29.25;
            wsRekapitulace.Cells.Rows[7].Height = 29.25;
            wsRekapitulace.Cells.Rows[8].Height = 50;
            wsRekapitulace.Cells.Rows[9].Height = 64.25;
            wsRekapitulace.Cells.Rows[10].Height = 64.25;
            wsRekapitulace.Cells.Rows[11].Height = 25;
            wsRekapitulace.Cells.Rows[12].Height = 20;

            // Detail lines start at row 14. Row 13 is kept free for totals that are filled in only
            // after this loop, when the last row is known.
            int nRow = 14;
            Style style14;

            // Each row of Tables[2] becomes one sheet row. Group amounts are written as raw
            // values, and every sum is left to a cell formula so the sheet recalculates when a
            // value is edited in the workbook.
            foreach (DataRow dr in dataSet.Tables[2].Rows)
            {
                wsRekapitulace.Cells["A" + nRow].PutValue(dr["cesta"].ToString());
                wsRekapitulace.Cells["A" + nRow].SetStyle(style11);
                wsRekapitulace.Cells["B" + nRow].PutValue(dr["znacka"].ToString());
                wsRekapitulace.Cells["B" + nRow].SetStyle(style11);
                wsRekapitulace.Cells["C" + nRow].PutValue(dr["nazev_et"].ToString());
                wsRekapitulace.Cells["C" + nRow].SetStyle(style11);
                // For nRow = 14 this produces "=G14+J14+M14+Q14+U14": the row's negative changes
                // across groups 1 to 5.
                wsRekapitulace.Cells["D" + nRow].Formula = "=G" + nRow + "+J" + nRow + "+M" + nRow + "+Q" + nRow + "+U" + nRow;
                wsRekapitulace.Cells["D" + nRow].SetStyle(style12, flag);
                // For row 14 this gives "=H14+K14+N14+R14+V14+Y14". It includes Y, the group 6
                // positive amount, which has no negative counterpart.
                wsRekapitulace.Cells["E" + nRow].Formula = "=H" + nRow + "+K" + nRow + "+N" + nRow + "+R" + nRow + "+V" + nRow + "+Y" + nRow;
                wsRekapitulace.Cells["E" + nRow].SetStyle(style12, flag);
                // F is the net change of the row, D + E. For example, D = -20 000 and E = 50 000
                // give F = 30 000.
                wsRekapitulace.Cells["F" + nRow].Formula = "=D" + nRow + "+E" + nRow;
                wsRekapitulace.Cells["F" + nRow].SetStyle(style12, flag);
                // The cell's current style is read back, changed and written again. This adds the
                // fill and bold font while keeping the borders and the number format that style12
                // has just set. The same read-modify-write pattern is used for every highlighted
                // cell below.
                style14 = wsRekapitulace.Cells["F" + nRow].GetStyle();
                style14.ForegroundColor = cblue;
                style14.Font.IsBold = true;
                wsRekapitulace.Cells["F" + nRow].SetStyle(style14, false);
                // The group amounts are passed as the raw field values. A DBNull field leaves the
                // cell without a number, which the formulas then treat as zero.
                wsRekapitulace.Cells["G" + nRow].PutValue(dr["jedna_zap"]);
                wsRekapitulace.Cells["G" + nRow].SetStyle(style12, flag);
                wsRekapitulace.Cells["H" + nRow].PutValue(dr["jedna_kl"]);
                wsRekapitulace.Cells["H" + nRow].SetStyle(style12, flag);
                // Groups 1 and 2 have only a signed sum. Groups 3 and 4 also get an absolute-value
                // sum in P and T.
                wsRekapitulace.Cells["I" + nRow].Formula = "=G" + nRow + "+H" + nRow + "";
                wsRekapitulace.Cells["I" + nRow].SetStyle(style12, flag);
                wsRekapitulace.Cells["J" + nRow].PutValue(dr["dva_zap"]);
                wsRekapitulace.Cells["J" + nRow].SetStyle(style12, flag);
                wsRekapitulace.Cells["K" + nRow].PutValue(dr["dva_kl"]);
                wsRekapitulace.Cells["K" + nRow].SetStyle(style12, flag);
                wsRekapitulace.Cells["L" + nRow].Formula = "=J" + nRow + "+K" + nRow + "";
                wsRekapitulace.Cells["L" + nRow].SetStyle(style12, flag);
                wsRekapitulace.Cells["M" + nRow].PutValue(dr["tri_zap"]);
                wsRekapitulace.Cells["M" + nRow].SetStyle(style12, flag);
                wsRekapitulace.Cells["N" + nRow].PutValue(dr["tri_kl"]);
                wsRekapitulace.Cells["N" + nRow].SetStyle(style12, flag);
                wsRekapitulace.Cells["O" + nRow].Formula = "=M" + nRow + "+N" + nRow + "";
                wsRekapitulace.Cells["O" + nRow].SetStyle(style12, flag);
                style14 = wsRekapitulace.Cells["O" + nRow].GetStyle();
                style14.ForegroundColor = cgreen2;
                style14.Font.IsBold = true;
                wsRekapitulace.Cells["O" + nRow].SetStyle(style14, false);
                // P adds the size of the negative change instead of its signed value. For example,
                // M = -10 000 and N = 4 000 give O = -6 000 but P = 14 000.
                wsRekapitulace.Cells["P" + nRow].Formula = "=ABS(M" + nRow + ")+N" + nRow + "";
                wsRekapitulace.Cells["P" + nRow].SetStyle(style12, flag);
                style14 = wsRekapitulace.Cells["P" + nRow].GetStyle();
                style14.ForegroundColor = cgreen2;
                style14.Font.IsBold = true;
                wsRekapitulace.Cells["P" + nRow].SetStyle(style14, false);
                wsRekapitulace.Cells["Q" + nRow].PutValue(dr["ctyri_zap"]);
                wsRekapitulace.Cells["Q" + nRow].SetStyle(style12, flag);
                wsRekapitulace.Cells["R" + nRow].PutValue(dr["ctyri_kl"]);
                wsRekapitulace.Cells["R" + nRow].SetStyle(style12, flag);
                wsRekapitulace.Cells["S" + nRow].Formula = "=Q" + nRow + "+R" + nRow + "";
                wsRekapitulace.Cells["S" + nRow].SetStyle(style12, flag);
                style14 = wsRekapitulace.Cells["S" + nRow].GetStyle();
                style14.ForegroundColor = corange;
                style14.Font.IsBold = true;
                wsRekapitulace.Cells["S" + nRow].SetStyle(style14, false);
                wsRekapitulace.Cells["T" + nRow].Formula = "=ABS(Q" + nRow + ")+R" + nRow + "";
                wsRekapitulace.Cells["T" + nRow].SetStyle(style12, flag);
                style14 = wsRekapitulace.Cells["T" + nRow].GetStyle();
                style14.ForegroundColor = corange;
                style14.Font.IsBold = true;
                wsRekapitulace.Cells["T" + nRow].SetStyle(style14, false);
                wsRekapitulace.Cells["U" + nRow].PutValue(dr["pet_zap"]);
                wsRekapitulace.Cells["U" + nRow].SetStyle(style12, flag);
                wsRekapitulace.Cells["V" + nRow].PutValue(dr["pet_kl"]);
                wsRekapitulace.Cells["V" + nRow].SetStyle(style12, flag);
                // W is group 5's absolute-value sum in X divided by the base amount in D4. The IF
                // returns 0 when D4 is zero instead of a division error. For example, X = 30 000
                // and D4 = 1 000 000 give 0.03.
                wsRekapitulace.Cells["W" + nRow].Formula = "=IF(D4=0,0,  (X" + nRow + "/D4))";
                wsRekapitulace.Cells["W" + nRow].SetStyle(style13, flag);
                // X is written after W in code, but W's formula only references it by address, so
                // the order of these writes does not change the computed value.
                wsRekapitulace.Cells["X" + nRow].Formula = "=ABS(U" + nRow + ")+V" + nRow + "";
                wsRekapitulace.Cells["X" + nRow].SetStyle(style12, flag);
                style14 = wsRekapitulace.Cells["W" + nRow].GetStyle();
                style14.ForegroundColor = cyellow2;
                style14.Font.IsBold = true;
                wsRekapitulace.Cells["W" + nRow].SetStyle(style14, false);
                // The group 6 amount fills only column Y, which is also the last term in column
                // E's formula.
                wsRekapitulace.Cells["Y" + nRow].PutValue(dr["sest"]);
                wsRekapitulace.Cells["Y" + nRow].SetStyle(style12, flag);
                // After the loop, nRow is one past the last detail row. With three detail rows it
                // ends at 17.
                nRow = nRow + 1;
            }

            // The note is placed two rows below the counter. With three detail rows, nRow is 17,
            // so rows 17 and 18 stay blank and the note starts in row 19.
            string nextletter = "A";
            int numberextraRows = nRow + 2;
            wsRekapitulace.Cells[nextletter + numberextraRows].PutValue("Poznámka:");
            // The bold font and size are added to whatever style the cell already has, which on a
            // fresh row is the default one.
            style14 = wsRekapitulace.Cells["A" + (nRow + 2)].GetStyle();
            style14.Font.IsBold = true;
            style14.Font.Size = 12;
            wsRekapitulace.Cells["A" + (nRow + 2)].SetStyle(style14, false);
            wsRekapitulace.Cells["C" + (nRow + 2)].PutValue("Formulář má informativní charakter a zobrazuje stav k datu předložení Evidenčního listu Změny stavby ke schválení");
            style14 = wsRekapitulace.Cells["C" + (nRow + 2)].GetStyle();
            style14.Font.IsBold = true;
            style14.Font.Size = 10;
            wsRekapitulace.Cells["C" + (nRow + 2)].SetStyle(style14, false);

            // The totals row sums each raw group column from row 14 to nRow - 1. Derived totals
            // are rebuilt from the row 13 sums rather than summed down, for example I13 = G13 +
            // H13.
            wsRekapitulace.Cells["A13"].SetStyle(style11);
            wsRekapitulace.Cells["B13"].SetStyle(style11);
            wsRekapitulace.Cells["C13"].PutValue(".....................................................................................");
            wsRekapitulace.Cells["C13"].SetStyle(style11);
            // With three detail rows, nRow is 17 and this gives "=SUM(D14:D16)".
            wsRekapitulace.Cells["D13"].Formula = "=SUM(D14:D" + (nRow - 1) + ")";
            wsRekapitulace.Cells["D13"].SetStyle(style12, flag);
            wsRekapitulace.Cells["E13"].Formula = "=SUM(E14:E" + (nRow - 1) + ")";
            wsRekapitulace.Cells["E13"].SetStyle(style12, flag);
            wsRekapitulace.Cells["F13"].Formula = "=D13+E13";
            wsRekapitulace.Cells["F13"].SetStyle(style12, flag);
            wsRekapitulace.Cells["G13"].Formula = "=SUM(G14:G" + (nRow - 1) + ")";
            wsRekapitulace.Cells["G13"].SetStyle(style12, flag);
            wsRekapitulace.Cells["H13"].Formula = "=SUM(H14:H" + (nRow - 1) + ")";
            wsRekapitulace.Cells["H13"].SetStyle(style12, flag);
            wsRekapitulace.Cells["I13"].Formula = "=H13+G13";
            wsRekapitulace.Cells["I13"].SetStyle(style12, flag);
            wsRekapitulace.Cells["J13"].Formula = "=SUM(J14:J" + (nRow - 1) + ")";
            wsRekapitulace.Cells["J13"].SetStyle(style12, flag);
            wsRekapitulace.Cells["K13"].Formula = "=SUM(K14:K" + (nRow - 1) + ")";
            wsRekapitulace.Cells["K13"].SetStyle(style12, flag);
            wsRekapitulace.Cells["L13"].Formula = "=J13+K13";
            wsRekapitulace.Cells["L13"].SetStyle(style12, flag);
            wsRekapitulace.Cells["M13"].Formula = "=SUM(M14:M" + (nRow - 1) + ")";
            wsRekapitulace.Cells["M13"].SetStyle(style12, flag);
            wsRekapitulace.Cells["N13"].Formula = "=SUM(N14:N" + (nRow - 1) + ")";
            wsRekapitulace.Cells["N13"].SetStyle(style12, flag);
            wsRekapitulace.Cells["O13"].Formula = "=M13+N13";
            wsRekapitulace.Cells["O13"].SetStyle(style12, flag);
            // The absolute-value totals apply ABS to the summed negative column rather than adding
            // the row-level P values. Since every negative entry is expected to carry a minus
            // sign, both approaches give the same figure.
            wsRekapitulace.Cells["P13"].Formula = "=ABS(M13)+N13";
            wsRekapitulace.Cells["P13"].SetStyle(style12, flag);
            wsRekapitulace.Cells["Q13"].Formula = "=SUM(Q14:Q" + (nRow - 1) + ")";
            wsRekapitulace.Cells["Q13"].SetStyle(style12, flag);
            wsRekapitulace.Cells["R13"].Formula = "=SUM(R14:R" + (nRow - 1) + ")";
            wsRekapitulace.Cells["R13"].SetStyle(style12, flag);
            wsRekapitulace.Cells["S13"].Formula = "=Q13+R13";
            wsRekapitulace.Cells["S13"].SetStyle(style12, flag);
            wsRekapitulace.Cells["T13"].Formula = "=ABS(Q13)+R13";
            wsRekapitulace.Cells["T13"].SetStyle(style12, flag);
            wsRekapitulace.Cells["U13"].Formula = "=SUM(U14:U" + (nRow - 1) + ")";
            wsRekapitulace.Cells["U13"].SetStyle(style12, flag);
            wsRekapitulace.Cells["V13"].Formula = "=SUM(V14:V" + (nRow - 1) + ")";
            wsRekapitulace.Cells["V13"].SetStyle(style12, flag);
            // This is the same guarded ratio as the detail rows, applied to the total X13.
            wsRekapitulace.Cells["W13"].Formula = "= IF(D4=0,0, (X13/D4))";
            wsRekapitulace.Cells["W13"].SetStyle(style13, flag);
            wsRekapitulace.Cells["X13"].Formula = "=ABS(U13)+V13";
            wsRekapitulace.Cells["X13"].SetStyle(style12, flag);
            // Group 6 has only the single Y column, so its total is a plain SUM with no derived
            // partner.
            wsRekapitulace.Cells["Y13"].Formula = "=SUM(Y14:Y" + (nRow - 1) + ")";
            wsRekapitulace.Cells["Y13"].SetStyle(style12, flag);

            // The A to F totals all get the light cblue fill and a bold font, on top of the boxed
            // style they already carry.
            style14 = wsRekapitulace.Cells["A13"].GetStyle();
            style14.ForegroundColor = cblue;
            style14.Font.IsBold = true;
            wsRekapitulace.Cells["A13"].SetStyle(style14, false);

            style14 = wsRekapitulace.Cells["B13"].GetStyle();
            style14.ForegroundColor = cblue;
            style14.Font.IsBold = true;
            wsRekapitulace.Cells["B13"].SetStyle(style14, false);

            style14 = wsRekapitulace.Cells["C13"].GetStyle();
            style14.ForegroundColor = cblue;
            style14.Font.IsBold = true;
            wsRekapitulace.Cells["C13"].SetStyle(style14, false);

            style14 = wsRekapitulace.Cells["D13"].GetStyle();
            style14.Font.IsBold = true;
            style14.ForegroundColor = cblue;
            wsRekapitulace.Cells["D13"].SetStyle(style14, false);

            style14 = wsRekapitulace.Cells["E13"].GetStyle();
            style14.ForegroundColor = cblue;
            style14.Font.IsBold = true;
            wsRekapitulace.Cells["E13"].SetStyle(style14, false);

            style14 = wsRekapitulace.Cells["F13"].GetStyle();
            style14.ForegroundColor = cblue;
            style14.Font.IsBold = true;
            wsRekapitulace.Cells["F13"].SetStyle(style14, false);

            style14 = wsRekapitulace.Cells["G13"].GetStyle();
            style14.ForegroundColor = cred;
            style14.Font.IsBold = true;
            wsRekapitulace.Cells["G13"].SetStyle(style14, false);

            style14 = wsRekapitulace.Cells["H13"].GetStyle();
            style14.ForegroundColor = cred;
            style14.Font.IsBold = true;
            wsRekapitulace.Cells["H13"].SetStyle(style14, false);

            style14 = wsRekapitulace.Cells["I13"].GetStyle();
            style14.ForegroundColor = cred;
            style14.Font.IsBold = true;
            wsRekapitulace.Cells["I13"].SetStyle(style14, false);

            style14 = wsRekapitulace.Cells["J13"].GetStyle();
            style14.ForegroundColor = cyellow;
            style14.Font.IsBold = true;
            wsRekapitulace.Cells["J13"].SetStyle(style14, false);

            style14 = wsRekapitulace.Cells["K13"].GetStyle();
            style14.ForegroundColor = cyellow;
            style14.Font.IsBold = true;
            wsRekapitulace.Cells["K13"].SetStyle(style14, false);


            style14 = wsRekapitulace.Cells["L13"].GetStyle();
            style14.ForegroundColor = cyellow;
            style14.Font.IsBold = true;
            wsRekapitulace.Cells["L13"].SetStyle(style14, false);

            style14 = wsRekapitulace.Cells["M13"].GetStyle();
            style14.ForegroundColor = cgreen2;
            style14.Font.IsBold = true;
            wsRekapitulace.Cells["M13"].SetStyle(style14, false);

            style14 = wsRekapitulace.Cells["N13"].GetStyle();
            style14.ForegroundColor = cgreen2;
            style14.Font.IsBold = true;
            wsRekapitulace.Cells["N13"].SetStyle(style14, false);

            style14 = wsRekapitulace.Cells["O13"].GetStyle();
            style14.ForegroundColor = cgreen2;
            style14.Font.IsBold = true;
            wsRekapitulace.Cells["O13"].SetStyle(style14, false);

            style14 = wsRekapitulace.Cells["P13"].GetStyle();
            style14.ForegroundColor = cgreen2;
            style14.Font.IsBold = true;
            wsRekapitulace.Cells["P13"].SetStyle(style14, false);

            style14 = wsRekapitulace.Cells["Q13"].GetStyle();
            style14.ForegroundColor = corange;
            style14.Font.IsBold = true;
            wsRekapitulace.Cells["Q13"].SetStyle(style14, false);

            style14 = wsRekapitulace.Cells["R13"].GetStyle();
            style14.ForegroundColor = corange;
            style14.Font.IsBold = true;
            wsRekapitulace.Cells["R13"].SetStyle(style14, false);

            style14 = wsRekapitulace.Cells["S13"].GetStyle();
            style14.ForegroundColor = corange;
            style14.Font.IsBold = true;
            wsRekapitulace.Cells["S13"].SetStyle(style14, false);

            style14 = wsRekapitulace.Cells["T13"].GetStyle();
            style14.ForegroundColor = corange;
            style14.Font.IsBold = true;
            wsRekapitulace.Cells["T13"].SetStyle(style14, false);

            style14 = wsRekapitulace.Cells["U13"].GetStyle();
            style14.ForegroundColor = cyellow2;
            style14.Font.IsBold = true;
            wsRekapitulace.Cells["U13"].SetStyle(style14, false);

            style14 = wsRekapitulace.Cells["V13"].GetStyle();
            style14.ForegroundColor = cyellow2;
            style14.Font.IsBold = true;
            wsRekapitulace.Cells["V13"].SetStyle(style14, false);

            style14 = wsRekapitulace.Cells["W13"].GetStyle();
            style14.ForegroundColor = cyellow2;
            style14.Font.IsBold = true;
            wsRekapitulace.Cells["W13"].SetStyle(style14, false);

            style14 = wsRekapitulace.Cells["X13"].GetStyle();
            style14.ForegroundColor = cyellow2;
            style14.Font.IsBold = true;
            wsRekapitulace.Cells["X13"].SetStyle(style14, false);

            style14 = wsRekapitulace.Cells["Y13"].GetStyle();
            style14.ForegroundColor = cblue2;
            style14.Font.IsBold = true;
            wsRekapitulace.Cells["Y13"].SetStyle(style14, false);

            // The current amount is the base plus all negative and all positive changes. For
            // example, D4 = 1 000 000, D13 = -50 000 and E13 = 120 000 give D5 = 1 070 000.
            wsRekapitulace.Cells["D5"].Formula = "= D4+D13+E13";
            // The ratio cells are plain fractions. With the numbers above, D6 = 1 070 000 / 1 000
            // 000 = 1.07. The "*100" in the legends is not part of these formulas.
            wsRekapitulace.Cells["D6"].Formula = "= IF(D4=0,0,  D5/D4)";
            wsRekapitulace.Cells["D7"].Formula = "= IF(D4=0,0,  I13/D4)";
            wsRekapitulace.Cells["D8"].Formula = "= IF(D4=0,0,  L13/D4)";
            // This compares the size of all negative changes with the base amount. D13 = -50 000
            // on a base of 1 000 000 gives 0.05.
            wsRekapitulace.Cells["D9"].Formula = "= IF(D4=0,0,  (ABS(D13))/D4)";
            // K4 is the signed sum of groups 3 and 4 (O13 + S13). K5 divides it by the base
            // amount, and K6 is the 30 % cap of that base.
            wsRekapitulace.Cells["K4"].Formula = "= O13+S13";
            wsRekapitulace.Cells["K5"].Formula = "= IF(D4=0,0,  K4/D4)";
            // The cap values are absolute amounts, not ratios. A base of 1 000 000 gives K6 = 300
            // 000 and Q6 = 500 000.
            wsRekapitulace.Cells["K6"].Formula = "= D4*0.3";
            // Q4 and Q5 use the absolute-value totals of group 3 (P13) and group 4 (T13), so
            // reductions in those groups add to the tracked share instead of offsetting increases.
            wsRekapitulace.Cells["Q4"].Formula = "= IF(D4=0,0,  P13/D4)";
            wsRekapitulace.Cells["Q5"].Formula = "= IF(D4=0,0,  T13/D4)";
            wsRekapitulace.Cells["Q6"].Formula = "= D4*0.5";
            // W4 repeats the group 5 ratio from W13. W5 shows the absolute total X13 itself, and
            // W6 the remainder of the fixed amount after subtracting X13, which goes negative once
            // X13 exceeds it.
            wsRekapitulace.Cells["W4"].Formula = "= IF(D4=0,0,  X13/D4)";
            wsRekapitulace.Cells["W5"].Formula = "= X13";
            wsRekapitulace.Cells["W6"].Formula = "= 149224000 - X13";

            // Every computed summary cell first gets style6. The ratio cells then also get number
            // format 10 through the read-modify-write pattern, while amount cells such as D5, K4,
            // K6, Q6, W5 and W6 keep only the decimal format.
            wsRekapitulace.Cells["D5"].SetStyle(style6);
            wsRekapitulace.Cells["D6"].SetStyle(style6);
            style14 = wsRekapitulace.Cells["D6"].GetStyle();
            style14.Number = 10;
            wsRekapitulace.Cells["D6"].SetStyle(style14, true);
            wsRekapitulace.Cells["D7"].SetStyle(style6);
            style14 = wsRekapitulace.Cells["D7"].GetStyle();
            style14.Number = 10;
            wsRekapitulace.Cells["D7"].SetStyle(style14, true);
            wsRekapitulace.Cells["D8"].SetStyle(style6);
            style14 = wsRekapitulace.Cells["D8"].GetStyle();
            style14.Number = 10;
            wsRekapitulace.Cells["D8"].SetStyle(style14, true);
            wsRekapitulace.Cells["D9"].SetStyle(style6);
            style14 = wsRekapitulace.Cells["D9"].GetStyle();
            style14.Number = 10;
            wsRekapitulace.Cells["D9"].SetStyle(style14, true);

            wsRekapitulace.Cells["K4"].SetStyle(style6);
            wsRekapitulace.Cells["K5"].SetStyle(style6);
            style14 = wsRekapitulace.Cells["K5"].GetStyle();
            style14.Number = 10;
            wsRekapitulace.Cells["K5"].SetStyle(style14, true);
            wsRekapitulace.Cells["K6"].SetStyle(style6);

            wsRekapitulace.Cells["Q4"].SetStyle(style6);
            style14 = wsRekapitulace.Cells["Q4"].GetStyle();
            style14.Number = 10;
            wsRekapitulace.Cells["Q4"].SetStyle(style14, true);
            wsRekapitulace.Cells["Q5"].SetStyle(style6);
            style14 = wsRekapitulace.Cells["Q5"].GetStyle();
            style14.Number = 10;
            wsRekapitulace.Cells["Q5"].SetStyle(style14, true);
            wsRekapitulace.Cells["Q6"].SetStyle(style6);

            wsRekapitulace.Cells["W4"].SetStyle(style6);
            style14 = wsRekapitulace.Cells["W4"].GetStyle();
            style14.Number = 10;
            wsRekapitulace.Cells["W4"].SetStyle(style14, true);
            wsRekapitulace.Cells["W5"].SetStyle(style6);
            wsRekapitulace.Cells["W6"].SetStyle(style6);

            //ohraničení
            style14 = wsRekapitulace.Cells["A4"].GetStyle();
            // A and B of row 4 have no value cell of their own, so only a top border is added to
            // close the frame above the legend column.
            style14.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
            wsRekapitulace.Cells["A4"].SetStyle(style14, true);
            style14 = wsRekapitulace.Cells["B4"].GetStyle();
            style14.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
            wsRekapitulace.Cells["B4"].SetStyle(style14, true);

            // These fills tie each caption to the group it tracks: row 7 to group 1 (cred), row 8
            // to group 2, and row 9 to the negative-change limit.
            style14 = wsRekapitulace.Cells["C7"].GetStyle();
            style14.ForegroundColor = cred;
            wsRekapitulace.Cells["C7"].SetStyle(style14, true);
            style14 = wsRekapitulace.Cells["D7"].GetStyle();
            style14.ForegroundColor = cred;
            wsRekapitulace.Cells["D7"].SetStyle(style14, true);

            style14 = wsRekapitulace.Cells["C8"].GetStyle();
            style14.ForegroundColor = cblue;
            wsRekapitulace.Cells["C8"].SetStyle(style14, true);

            style14 = wsRekapitulace.Cells["C9"].GetStyle();
            style14.ForegroundColor = cgreen;
            wsRekapitulace.Cells["C9"].SetStyle(style14, true);
            // D8 gets the group 2 fill cyellow, while its caption C8 gets cblue, so the caption
            // and value in this row differ in colour.
            style14 = wsRekapitulace.Cells["D8"].GetStyle();
            style14.ForegroundColor = cyellow;
            wsRekapitulace.Cells["D8"].SetStyle(style14, true);
            style14 = wsRekapitulace.Cells["D9"].GetStyle();
            style14.ForegroundColor = cgreen;
            wsRekapitulace.Cells["D9"].SetStyle(style14, true);

            // The legend cell and the merged caption of row 5 (the 30 % tracking line) are filled
            // with corangered, through K5 where its value sits.
            style14 = wsRekapitulace.Cells["F5"].GetStyle();
            style14.ForegroundColor = corangered;
            wsRekapitulace.Cells["F5"].SetStyle(style14, true);

            style14 = wsRekapitulace.Cells["G5"].GetStyle();
            style14.ForegroundColor = corangered;
            wsRekapitulace.Cells["G5"].SetStyle(style14, true);

            style14 = wsRekapitulace.Cells["H5"].GetStyle();
            style14.ForegroundColor = corangered;
            wsRekapitulace.Cells["H5"].SetStyle(style14, true);

            style14 = wsRekapitulace.Cells["I5"].GetStyle();
            style14.ForegroundColor = corangered;
            wsRekapitulace.Cells["I5"].SetStyle(style14, true);

            style14 = wsRekapitulace.Cells["J5"].GetStyle();
            style14.ForegroundColor = corangered;
            wsRekapitulace.Cells["J5"].SetStyle(style14, true);

            style14 = wsRekapitulace.Cells["K5"].GetStyle();
            style14.ForegroundColor = corangered;
            wsRekapitulace.Cells["K5"].SetStyle(style14, true);

            // This frames the O4:O6 column with medium top, left and bottom outline borders. The
            // next line adds a border below O5 inside that frame.
            Range range2;
            range2 = wsRekapitulace.Cells.CreateRange("O4", "O6");
            range2.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
            range2.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            range2.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);

            wsRekapitulace.Cells.CreateRange("O4", "O5").SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);

            // Row 4 from N to Q is filled with the group 3 colour and row 5 with the group 4
            // colour, matching the captions in O4 and O5.
            style14 = wsRekapitulace.Cells["N4"].GetStyle();
            style14.ForegroundColor = cgreen2;
            wsRekapitulace.Cells["N4"].SetStyle(style14, true);
            style14 = wsRekapitulace.Cells["O4"].GetStyle();
            style14.ForegroundColor = cgreen2;
            wsRekapitulace.Cells["O4"].SetStyle(style14, true);
            style14 = wsRekapitulace.Cells["P4"].GetStyle();
            style14.ForegroundColor = cgreen2;
            wsRekapitulace.Cells["P4"].SetStyle(style14, true);
            style14 = wsRekapitulace.Cells["Q4"].GetStyle();
            style14.ForegroundColor = cgreen2;
            wsRekapitulace.Cells["Q4"].SetStyle(style14, true);

            style14 = wsRekapitulace.Cells["N5"].GetStyle();
            style14.ForegroundColor = corange;
            wsRekapitulace.Cells["N5"].SetStyle(style14, true);
            style14 = wsRekapitulace.Cells["O5"].GetStyle();
            style14.ForegroundColor = corange;
            wsRekapitulace.Cells["O5"].SetStyle(style14, true);
            style14 = wsRekapitulace.Cells["P5"].GetStyle();
            style14.ForegroundColor = corange;
            wsRekapitulace.Cells["P5"].SetStyle(style14, true);
            style14 = wsRekapitulace.Cells["Q5"].GetStyle();
            style14.ForegroundColor = corange;
            wsRekapitulace.Cells["Q5"].SetStyle(style14, true);

            // The 15 % line from S4 to X4 gets the group 5 fill. This includes the value cell W4
            // and the "ABS" note in X4.
            style14 = wsRekapitulace.Cells["S4"].GetStyle();
            style14.ForegroundColor = cyellow2;
            wsRekapitulace.Cells["S4"].SetStyle(style14, true);
            style14 = wsRekapitulace.Cells["T4"].GetStyle();
            style14.ForegroundColor = cyellow2;
            wsRekapitulace.Cells["T4"].SetStyle(style14, true);
            style14 = wsRekapitulace.Cells["U4"].GetStyle();
            style14.ForegroundColor = cyellow2;
            wsRekapitulace.Cells["U4"].SetStyle(style14, true);
            style14 = wsRekapitulace.Cells["V4"].GetStyle();
            style14.ForegroundColor = cyellow2;
            wsRekapitulace.Cells["V4"].SetStyle(style14, true);
            style14 = wsRekapitulace.Cells["W4"].GetStyle();
            style14.ForegroundColor = cyellow2;
            wsRekapitulace.Cells["W4"].SetStyle(style14, true);
            style14 = wsRekapitulace.Cells["X4"].GetStyle();
            style14.ForegroundColor = cyellow2;
            wsRekapitulace.Cells["X4"].SetStyle(style14, true);

            // Pattern is set to solid explicitly here because S5 only carries style3's properties.
            // The T to X cells that follow already have a solid pattern from their earlier styles.
            style14 = wsRekapitulace.Cells["S5"].GetStyle();
            style14.Pattern = BackgroundType.Solid;
            style14.ForegroundColor = cblue3;
            wsRekapitulace.Cells["S5"].SetStyle(style14, true);
            style14 = wsRekapitulace.Cells["T5"].GetStyle();
            style14.ForegroundColor = cblue3;
            wsRekapitulace.Cells["T5"].SetStyle(style14, true);
            style14 = wsRekapitulace.Cells["U5"].GetStyle();
            style14.ForegroundColor = cblue3;
            wsRekapitulace.Cells["U5"].SetStyle(style14, true);
            style14 = wsRekapitulace.Cells["V5"].GetStyle();
            style14.ForegroundColor = cblue3;
            wsRekapitulace.Cells["V5"].SetStyle(style14, true);
            style14 = wsRekapitulace.Cells["W5"].GetStyle();
            style14.ForegroundColor = cblue3;
            wsRekapitulace.Cells["W5"].SetStyle(style14, true);
            style14 = wsRekapitulace.Cells["X5"].GetStyle();
            style14.ForegroundColor = cblue3;
            wsRekapitulace.Cells["X5"].SetStyle(style14, true);

            // Row 6 repeats the same cblue3 fill as row 5, covering the remaining-amount line up
            // to the note cell X6.
            style14 = wsRekapitulace.Cells["S6"].GetStyle();
            style14.Pattern = BackgroundType.Solid;
            style14.ForegroundColor = cblue3;
            wsRekapitulace.Cells["S6"].SetStyle(style14, true);
            style14 = wsRekapitulace.Cells["T6"].GetStyle();
            style14.ForegroundColor = cblue3;
            wsRekapitulace.Cells["T6"].SetStyle(style14, true);
            style14 = wsRekapitulace.Cells["U6"].GetStyle();
            style14.ForegroundColor = cblue3;
            wsRekapitulace.Cells["U6"].SetStyle(style14, true);
            style14 = wsRekapitulace.Cells["V6"].GetStyle();
            style14.ForegroundColor = cblue3;
            wsRekapitulace.Cells["V6"].SetStyle(style14, true);
            style14 = wsRekapitulace.Cells["W6"].GetStyle();
            style14.ForegroundColor = cblue3;
            wsRekapitulace.Cells["W6"].SetStyle(style14, true);
            style14 = wsRekapitulace.Cells["X6"].GetStyle();
            style14.ForegroundColor = cblue3;
            wsRekapitulace.Cells["X6"].SetStyle(style14, true);

            // Rows 9 to 12 of each group block (number, title, captions and column numbering) are
            // recoloured to the group fill. The read-modify-write pattern keeps the borders and
            // fonts those cells already have.
            for (int i = 9; i <= 12; i++)
            {
                style14 = wsRekapitulace.Cells["G" + i].GetStyle();
                style14.ForegroundColor = cred;
                wsRekapitulace.Cells["G" + i].SetStyle(style14, true);
                style14 = wsRekapitulace.Cells["H" + i].GetStyle();
                style14.ForegroundColor = cred;
                wsRekapitulace.Cells["H" + i].SetStyle(style14, true);
                style14 = wsRekapitulace.Cells["I" + i].GetStyle();
                style14.ForegroundColor = cred;
                wsRekapitulace.Cells["I" + i].SetStyle(style14, true);
            }
            for (int i = 9; i <= 12; i++)
            {
                style14 = wsRekapitulace.Cells["J" + i].GetStyle();
                style14.ForegroundColor = cyellow;
                wsRekapitulace.Cells["J" + i].SetStyle(style14, true);
                style14 = wsRekapitulace.Cells["K" + i].GetStyle();
                style14.ForegroundColor = cyellow;
                wsRekapitulace.Cells["K" + i].SetStyle(style14, true);
                style14 = wsRekapitulace.Cells["L" + i].GetStyle();
                style14.ForegroundColor = cyellow;
                wsRekapitulace.Cells["L" + i].SetStyle(style14, true);
            }
            // Group 3 spans four columns, M to P, because it includes the absolute-value sum
            // column P.
            for (int i = 9; i <= 12; i++)
            {
                style14 = wsRekapitulace.Cells["M" + i].GetStyle();
                style14.ForegroundColor = cgreen2;
                wsRekapitulace.Cells["M" + i].SetStyle(style14, true);
                style14 = wsRekapitulace.Cells["N" + i].GetStyle();
                style14.ForegroundColor = cgreen2;
                wsRekapitulace.Cells["N" + i].SetStyle(style14, true);
                style14 = wsRekapitulace.Cells["O" + i].GetStyle();
                style14.ForegroundColor = cgreen2;
                wsRekapitulace.Cells["O" + i].SetStyle(style14, true);
                style14 = wsRekapitulace.Cells["P" + i].GetStyle();
                style14.ForegroundColor = cgreen2;
                wsRekapitulace.Cells["P" + i].SetStyle(style14, true);
            }
            // Group 4 spans Q to T for the same reason, with T as its absolute-value sum.
            for (int i = 9; i <= 12; i++)
            {
                style14 = wsRekapitulace.Cells["Q" + i].GetStyle();
                style14.ForegroundColor = corange;
                wsRekapitulace.Cells["Q" + i].SetStyle(style14, true);
                style14 = wsRekapitulace.Cells["R" + i].GetStyle();
                style14.ForegroundColor = corange;
                wsRekapitulace.Cells["R" + i].SetStyle(style14, true);
                style14 = wsRekapitulace.Cells["S" + i].GetStyle();
                style14.ForegroundColor = corange;
                wsRekapitulace.Cells["S" + i].SetStyle(style14, true);
                style14 = wsRekapitulace.Cells["T" + i].GetStyle();
                style14.ForegroundColor = corange;
                wsRekapitulace.Cells["T" + i].SetStyle(style14, true);
            }
            // Group 5 spans U to X, including the ratio column W. Column Y gets cblue2 in the same
            // loop because group 6 has only that one column.
            for (int i = 9; i <= 12; i++)
            {
                style14 = wsRekapitulace.Cells["U" + i].GetStyle();
                style14.ForegroundColor = cyellow2;
                wsRekapitulace.Cells["U" + i].SetStyle(style14, true);
                style14 = wsRekapitulace.Cells["V" + i].GetStyle();
                style14.ForegroundColor = cyellow2;
                wsRekapitulace.Cells["V" + i].SetStyle(style14, true);
                style14 = wsRekapitulace.Cells["W" + i].GetStyle();
                style14.ForegroundColor = cyellow2;
                wsRekapitulace.Cells["W" + i].SetStyle(style14, true);
                style14 = wsRekapitulace.Cells["X" + i].GetStyle();
                style14.ForegroundColor = cyellow2;
                wsRekapitulace.Cells["X" + i].SetStyle(style14, true);
                style14 = wsRekapitulace.Cells["Y" + i].GetStyle();
                style14.ForegroundColor = cblue2;
                wsRekapitulace.Cells["Y" + i].SetStyle(style14, true);
            }
        }
    }
}
