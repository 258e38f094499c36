/*
 * Builds an Aspose.Cells workbook with one landscape sheet that summarises contract changes by
 * group. The sheet has a header block of limit checks, one row per record from table index 2 of
 * the DataSet, a totals row and a legend. ExportSummaryToExcel2 reads the Stavba, Parametry and
 * Skupiny tables by name and writes values, styles and Excel formulas. It stores the result in the
 * class members AsposeBook and wsRekapitulace and does not return it. The limit figures are
 * written as formulas and are not computed here. Styles are built before any cell is written
 * because several of them embed the decimal pattern derived from Stavba.
 */
using Aspose.Cells;
using System;
using System.Data;
using System.Drawing;

namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {
        // DataSet
        //Stavba:Parametry:Skupiny:PrehledZMenDS}

        private void ExportSummaryToExcel2(DataSet dataSet)
        {
            // Fill colours for the sheet. Below, zlutaSyta marks the title and group 2, and
            // cervena marks group 1. modra marks group 3, zlutaSvetla group 4, zlutaProVyjimky
            // group 5 and the limit area, and sedoBílá group 6. zluta fills the per-row F column
            // and the first totals cells, and oranz fills the 30 % ratio row.
            System.Drawing.Color zlutaSyta = System.Drawing.Color.FromArgb(255, 199, 0);
            System.Drawing.Color cervena = System.Drawing.Color.FromArgb(230, 184, 183);
            System.Drawing.Color zluta = System.Drawing.Color.FromArgb(255, 255, 204);
            System.Drawing.Color zlutaProVyjimky = System.Drawing.Color.FromArgb(255, 255, 0);
            System.Drawing.Color zelena = System.Drawing.Color.FromArgb(216, 228, 188);
            System.Drawing.Color zelenaTemna = System.Drawing.Color.FromArgb(146, 208, 80);

            System.Drawing.Color modra = System.Drawing.Color.FromArgb(197, 217, 241);
            System.Drawing.Color zlutaSvetla = System.Drawing.Color.FromArgb(252, 213, 180);
            System.Drawing.Color sedoBílá = System.Drawing.Color.FromArgb(218, 238, 243);

            System.Drawing.Color oranz = System.Drawing.Color.FromArgb(250, 141, 60); //oranžová

            // These two fills colour data rows by approval date. They are reused for the legend
            // swatches under the table, so changing one here keeps the rows and the legend in
            // step.
            System.Drawing.Color SedaZBVSDataSchvaleni = System.Drawing.Color.FromArgb(217, 217, 217);
            System.Drawing.Color RuzovaZBVBezDataSchvaleni = System.Drawing.Color.FromArgb(245, 220, 219);
            //Nastaveni Formatu

            String formatColDESlib = "### ### ### ##0";

            // Reads the number of decimals from the first Stavba row, so that row must exist, and
            // a DBNull value makes Convert.ToInt32 throw. The chain below picks a pattern for 1 to
            // 6; any other value, such as 0, 7 or a negative one, keeps the integer pattern. The
            // spaces are literal separators between digit groups. So 1234567.891 shows as 1 234
            // 568 with pocDes 0 and as 1 234 567.89 with pocDes 2.
            var pocDes = System.Convert.ToInt32(dataSet.Tables["Stavba"].Rows[0]["pocet_des_celk_oc_pr"]);

            if (pocDes == 1)
            { formatColDESlib = "### ### ### ##0.0"; }

            if (pocDes == 2)
            { formatColDESlib = "### ### ### ##0.00"; }

            if (pocDes == 3)
            { formatColDESlib = "### ### ### ##0.000"; }

            if (pocDes == 4)
            { formatColDESlib = "### ### ### ##0.0000"; }

            if (pocDes == 5)
            { formatColDESlib = "### ### ### ##0.00000"; }

            if (pocDes == 6)
            { formatColDESlib = "### ### ### ##0.000000"; }


            //Instantiate a new Style object.
            Style styleMergeRange = new Style();
            // Title style for the row 2 banner: 16 pt bold Arial, centred, with a solid zlutaSyta
            // fill and a medium black bottom border. It is applied with ApplyStyle and the
            // all-properties flag, so every cell of A2:Y2 gets the fill, not only A2.
            styleMergeRange.Font.Size = 16;
            styleMergeRange.Font.IsBold = true;
            styleMergeRange.HorizontalAlignment =
                TextAlignmentType.Center;
            styleMergeRange.Font.Name = "Arial";
            styleMergeRange.Pattern = BackgroundType.Solid;
            styleMergeRange.ForegroundColor = zlutaSyta;
            styleMergeRange.VerticalAlignment =
                TextAlignmentType.Center;
            styleMergeRange.SetBorder(BorderType.BottomBorder,
                CellBorderType.Medium, System.Drawing.Color.Black);

            //Instantiate a new Style object.
            Style stylePoVed = new Style();
            // Large left-aligned text without borders, used for the caption in A3 and the building
            // identifier in D3.
            stylePoVed.Font.Size = 16;
            stylePoVed.Font.IsBold = true;
            stylePoVed.HorizontalAlignment = TextAlignmentType.Left;
            stylePoVed.Font.Name = "Arial";
            stylePoVed.Pattern = BackgroundType.Solid;
            stylePoVed.VerticalAlignment = TextAlignmentType.Center;

            //Instantiate a new Style object.
            Style styleSO = new Style();
            // Small right-aligned text without borders or number pattern. It is used for the
            // numbered keys in columns B, F and N of rows 4 to 8, which are text such as
            // 2=1+19+20.
            styleSO.Font.Size = 9;
            styleSO.HorizontalAlignment = TextAlignmentType.Right;
            styleSO.Font.Name = "Arial";
            styleSO.Pattern = BackgroundType.Solid;
            styleSO.VerticalAlignment = TextAlignmentType.Center;

            //Instantiate a new Style object.
            Style styleSO_NazevSO = new Style();
            // Left-aligned wrapping variant for column S. There the key 13=částka fin.\nlimitu-39
            // must break onto two lines. The S3 caption also starts from this style before its own
            // copy is enlarged and filled.
            styleSO_NazevSO.Font.Size = 9;
            styleSO_NazevSO.HorizontalAlignment = TextAlignmentType.Left;
            styleSO_NazevSO.Font.Name = "Arial";
            styleSO_NazevSO.IsTextWrapped = true;
            styleSO_NazevSO.Pattern = BackgroundType.Solid;
            styleSO.VerticalAlignment = TextAlignmentType.Center;


            //Instantiate a new Style object.
            Style styleSumaSk1 = new Style();
            // Bold left-aligned boxed style for the row captions in C4:C8 and the merged captions
            // T4:U5 and T6:W6. It carries formatColDESlib, so it must be created after the pocDes
            // chain. Moving it above that chain would always bake in the integer pattern.
            styleSumaSk1.Font.Size = 11;
            styleSumaSk1.Font.IsBold = true;
            styleSumaSk1.HorizontalAlignment = TextAlignmentType.Left;
            styleSumaSk1.Font.Name = "Arial";
            styleSumaSk1.Pattern = BackgroundType.Solid;
            styleSumaSk1.IsTextWrapped = true;
            styleSumaSk1.VerticalAlignment = TextAlignmentType.Center;
            styleSumaSk1.Custom = formatColDESlib;
            styleSumaSk1.SetBorder(BorderType.BottomBorder,
               CellBorderType.Medium, System.Drawing.Color.Black);
            styleSumaSk1.SetBorder(BorderType.LeftBorder,
                CellBorderType.Medium, System.Drawing.Color.Black);
            styleSumaSk1.SetBorder(BorderType.RightBorder,
                CellBorderType.Medium, System.Drawing.Color.Black);
            styleSumaSk1.SetBorder(BorderType.TopBorder,
                CellBorderType.Medium, System.Drawing.Color.Black);

            //Instantiate a new Style object.
            Style styleSumaSk2 = new Style();
            // Centred variant for the merged captions G4:J6 and O4:P6 and for the V3 to Y3
            // headings. Wrapping lets the \n inside those captions start new lines.
            styleSumaSk2.Font.Size = 11;
            styleSumaSk2.Font.IsBold = true;
            styleSumaSk2.HorizontalAlignment = TextAlignmentType.Center;
            styleSumaSk2.Font.Name = "Arial";
            styleSumaSk2.Custom = formatColDESlib;
            styleSumaSk2.Pattern = BackgroundType.Solid;
            styleSumaSk2.IsTextWrapped = true;
            styleSumaSk2.VerticalAlignment = TextAlignmentType.Center;
            styleSumaSk2.SetBorder(BorderType.BottomBorder,
                CellBorderType.Medium, System.Drawing.Color.Black);
            styleSumaSk2.SetBorder(BorderType.LeftBorder,
                CellBorderType.Medium, System.Drawing.Color.Black);
            styleSumaSk2.SetBorder(BorderType.RightBorder,
                CellBorderType.Medium, System.Drawing.Color.Black);
            styleSumaSk2.SetBorder(BorderType.TopBorder,
                CellBorderType.Medium, System.Drawing.Color.Black);

            //Instantiate a new Style object.
            Style styleSumaSk3 = new Style();
            // Right-aligned bold boxed style for the computed limit cells: D4 to D8, K4 to K6, Q4
            // to Q6 and V4 to Y6. Many of those cells then get a built-in Number index set on
            // their own copy of this style, which gives percentages and amounts their display.
            styleSumaSk3.Font.Size = 11;
            styleSumaSk3.Font.IsBold = true;
            styleSumaSk3.HorizontalAlignment = TextAlignmentType.Right;
            styleSumaSk3.Font.Name = "Arial";
            styleSumaSk3.Custom = formatColDESlib;
            styleSumaSk3.Pattern = BackgroundType.Solid;
            styleSumaSk3.VerticalAlignment = TextAlignmentType.Center;
            styleSumaSk3.SetBorder(BorderType.BottomBorder,
                CellBorderType.Medium, System.Drawing.Color.Black);
            styleSumaSk3.SetBorder(BorderType.LeftBorder,
                CellBorderType.Medium, System.Drawing.Color.Black);
            styleSumaSk3.SetBorder(BorderType.RightBorder,
                CellBorderType.Medium, System.Drawing.Color.Black);
            styleSumaSk3.SetBorder(BorderType.TopBorder,
                CellBorderType.Medium, System.Drawing.Color.Black);

            //Instantiate a new Style object.
            Style styleTiskSE = new Style();
            // 20 pt boxed banner with the zluta fill for the merged G8:Y8 heading over all six
            // groups.
            styleTiskSE.Font.Size = 20;
            styleTiskSE.Font.IsBold = true;
            styleTiskSE.HorizontalAlignment = TextAlignmentType.Center;
            styleTiskSE.Font.Name = "Arial";
            styleTiskSE.Pattern = BackgroundType.Solid;
            styleTiskSE.ForegroundColor = zluta;
            styleTiskSE.VerticalAlignment = TextAlignmentType.Center;
            styleTiskSE.SetBorder(BorderType.BottomBorder,
               CellBorderType.Medium, System.Drawing.Color.Black);
            styleTiskSE.SetBorder(BorderType.LeftBorder,
                CellBorderType.Medium, System.Drawing.Color.Black);
            styleTiskSE.SetBorder(BorderType.RightBorder,
                CellBorderType.Medium, System.Drawing.Color.Black);
            styleTiskSE.SetBorder(BorderType.TopBorder,
                CellBorderType.Medium, System.Drawing.Color.Black);

            //Instantiate a new Style object.
            Style styleMergeRangeSumySO = new Style();
            // Bold 16 pt boxed style for the group numbers -1- to -6- in row 9. It sets a solid
            // pattern but no colour. The group colours are added by the loops at the end of the
            // method, which must run after this style is applied with the all-properties flag,
            // because that flag also copies the fill.
            styleMergeRangeSumySO.Font.Size = 16;
            styleMergeRangeSumySO.Font.IsBold = true;
            styleMergeRangeSumySO.HorizontalAlignment =
                TextAlignmentType.Center;
            styleMergeRangeSumySO.Font.Name = "Arial";
            styleMergeRangeSumySO.Pattern = BackgroundType.Solid;
            styleMergeRangeSumySO.VerticalAlignment =
                TextAlignmentType.Center;
            styleMergeRangeSumySO.SetBorder(BorderType.BottomBorder,
               CellBorderType.Medium, System.Drawing.Color.Black);
            styleMergeRangeSumySO.SetBorder(BorderType.LeftBorder,
                CellBorderType.Medium, System.Drawing.Color.Black);
            styleMergeRangeSumySO.SetBorder(BorderType.RightBorder,
                CellBorderType.Medium, System.Drawing.Color.Black);
            styleMergeRangeSumySO.SetBorder(BorderType.TopBorder,
                CellBorderType.Medium, System.Drawing.Color.Black);


            //Instantiate a new Style object.
            Style styleTisklabelSE = new Style();
            // Bold 10 pt wrapping boxed style for the group names in row 10 and the column numbers
            // in row 12. Row 10 is later made 64.25 points high so that long names can wrap inside
            // it.
            styleTisklabelSE.Font.Size = 10;
            styleTisklabelSE.Font.IsBold = true;
            styleTisklabelSE.HorizontalAlignment = TextAlignmentType.Center;
            styleTisklabelSE.Font.Name = "Arial";
            styleTisklabelSE.Pattern = BackgroundType.Solid;
            styleTisklabelSE.IsTextWrapped = true;
            styleTisklabelSE.VerticalAlignment = TextAlignmentType.Center;
            styleTisklabelSE.SetBorder(BorderType.BottomBorder,
               CellBorderType.Medium, System.Drawing.Color.Black);
            styleTisklabelSE.SetBorder(BorderType.LeftBorder,
                CellBorderType.Medium, System.Drawing.Color.Black);
            styleTisklabelSE.SetBorder(BorderType.RightBorder,
                CellBorderType.Medium, System.Drawing.Color.Black);
            styleTisklabelSE.SetBorder(BorderType.TopBorder,
                CellBorderType.Medium, System.Drawing.Color.Black);

            // Style for the column headings in row 11. Wrapping turns each \n in texts such as the
            // negative-change heading into a separate line, and row 11 is given 64.25 points to
            // fit up to five lines.
            Style styleSkupinyZmen = new Style();
            styleSkupinyZmen.Font.Size = 9;
            styleSkupinyZmen.Font.IsBold = true;
            styleSkupinyZmen.HorizontalAlignment = TextAlignmentType.Center;
            styleSkupinyZmen.Font.Name = "Arial";
            styleSkupinyZmen.Pattern = BackgroundType.Solid;
            styleSkupinyZmen.IsTextWrapped = true;
            styleSkupinyZmen.VerticalAlignment = TextAlignmentType.Center;
            styleSkupinyZmen.SetBorder(BorderType.BottomBorder,
               CellBorderType.Medium, System.Drawing.Color.Black);
            styleSkupinyZmen.SetBorder(BorderType.LeftBorder,
                CellBorderType.Medium, System.Drawing.Color.Black);
            styleSkupinyZmen.SetBorder(BorderType.RightBorder,
                CellBorderType.Medium, System.Drawing.Color.Black);
            styleSkupinyZmen.SetBorder(BorderType.TopBorder,
                CellBorderType.Medium, System.Drawing.Color.Black);

            //Instantiate a new Style object.
            Style styleNazevSk = new Style();
            // Left-aligned boxed style for the text columns A to C of each data row and of totals
            // row 13. It also carries the decimal pattern, which only affects numeric values,
            // while these cells receive text.
            styleNazevSk.Font.Size = 9;
            styleNazevSk.HorizontalAlignment = TextAlignmentType.Left;
            styleNazevSk.Font.Name = "Arial";
            styleNazevSk.Pattern = BackgroundType.Solid;
            styleNazevSk.Custom = formatColDESlib;
            styleNazevSk.VerticalAlignment = TextAlignmentType.Center;
            styleNazevSk.SetBorder(BorderType.BottomBorder,
               CellBorderType.Medium, System.Drawing.Color.Black);
            styleNazevSk.SetBorder(BorderType.LeftBorder,
                CellBorderType.Medium, System.Drawing.Color.Black);
            styleNazevSk.SetBorder(BorderType.RightBorder,
                CellBorderType.Medium, System.Drawing.Color.Black);
            styleNazevSk.SetBorder(BorderType.TopBorder,
                CellBorderType.Medium, System.Drawing.Color.Black);

            //Instantiate a new Style object.
            Style styleSumaSk = new Style();
            // Centred boxed style with the decimal pattern. It is used for every money cell of the
            // data rows and of row 13, and first for the approval dates in column Z, whose copy
            // then gets a date pattern.
            styleSumaSk.Font.Size = 9;
            styleSumaSk.HorizontalAlignment = TextAlignmentType.Center;
            styleSumaSk.Font.Name = "Arial";
            styleSumaSk.Pattern = BackgroundType.Solid;
            styleSumaSk.Custom = formatColDESlib;
            styleSumaSk.VerticalAlignment = TextAlignmentType.Center;
            styleSumaSk.SetBorder(BorderType.BottomBorder,
               CellBorderType.Medium, System.Drawing.Color.Black);
            styleSumaSk.SetBorder(BorderType.LeftBorder,
                CellBorderType.Medium, System.Drawing.Color.Black);
            styleSumaSk.SetBorder(BorderType.RightBorder,
                CellBorderType.Medium, System.Drawing.Color.Black);
            styleSumaSk.SetBorder(BorderType.TopBorder,
                CellBorderType.Medium, System.Drawing.Color.Black);

            // Style for the per-row and total ratios in column W. It sets the decimal pattern and
            // the built-in Number index 10. The conditional rule on W13 compares the value of that
            // cell with 0,15.
            Style styleOkrajeNumber = new Style();
            //Instantiate a new Style object.
            styleOkrajeNumber.Font.Size = 9;
            styleOkrajeNumber.HorizontalAlignment = TextAlignmentType.Center;
            styleOkrajeNumber.Font.Name = "Arial";
            styleOkrajeNumber.Pattern = BackgroundType.Solid;
            styleOkrajeNumber.Custom = formatColDESlib;
            styleOkrajeNumber.Number = 10;
            styleOkrajeNumber.VerticalAlignment = TextAlignmentType.Center;
            styleOkrajeNumber.SetBorder(BorderType.BottomBorder,
                CellBorderType.Medium, System.Drawing.Color.Black);
            styleOkrajeNumber.SetBorder(BorderType.LeftBorder,
                CellBorderType.Medium, System.Drawing.Color.Black);
            styleOkrajeNumber.SetBorder(BorderType.RightBorder,
                CellBorderType.Medium, System.Drawing.Color.Black);
            styleOkrajeNumber.SetBorder(BorderType.TopBorder,
                CellBorderType.Medium, System.Drawing.Color.Black);

            // With All set, this flag makes ApplyStyle and SetStyle copy every property of the
            // given style, including fill, borders, font and number format. Any colour set on a
            // cell before such a call is therefore replaced. For that reason the per-cell fills in
            // this method are set after the full-flag calls.
            StyleFlag stylePriUkladaniZmen = new StyleFlag();
            stylePriUkladaniZmen.All = true;

            //Instantiate a new Workbook object.
            AsposeBook = new Workbook();

            //Clear the sheets in the Workbook.
            AsposeBook.Worksheets.Clear();

            //Add a new worksheet to the Workbook object
            AsposeBook.Worksheets.Add("Skupina 1,2,3,4,5,6");

            //Get the first worksheet.
            wsRekapitulace = AsposeBook.Worksheets[0];
            // The workbook is built anew on each call with a single sheet. Landscape A4 with
            // FitToPagesWide 1 and FitToPagesTall 0 scales the wide table to one page across while
            // leaving the number of pages down open.
            wsRekapitulace.PageSetup.Orientation =
                        PageOrientationType.Landscape;
            wsRekapitulace.PageSetup.PaperSize =
                PaperSizeType.PaperA4;
            wsRekapitulace.PageSetup.FitToPagesWide = 1;
            wsRekapitulace.PageSetup.FitToPagesTall = 0;


            // Row 3 holds the caption and the building identifier, which is znacka and nazev
            // joined by a hyphen with trailing spaces trimmed. For znacka S12 and nazev Most, D3
            // shows S12-Most. znacka is read from the Stavba table by name and nazev from table
            // index 0.
            wsRekapitulace.Cells["A3"].PutValue("Název a evidenční číslo Stavby:");
            wsRekapitulace.Cells["A3"].SetStyle(stylePoVed);

            wsRekapitulace.Cells["D3"].PutValue(dataSet.Tables["Stavba"].Rows[0]["znacka"].ToString().TrimEnd() + "-" + dataSet.Tables[0].Rows[0]["nazev"].ToString().TrimEnd());
            wsRekapitulace.Cells["D3"].SetStyle(stylePoVed);

            // Row 2 title. Merge takes zero-based first row and first column, then a row count and
            // a column count. So Merge(1, 0, 1, 23) merges row 2 from A across 23 columns, ending
            // at W2.
            wsRekapitulace.Cells["A2"].PutValue("PŘEHLED ZAŘAZENÍ ZMĚN DO SKUPIN (údaje v Kč bez DPH)");
            wsRekapitulace.Cells.CreateRange("A2", "Y2").ApplyStyle(styleMergeRange, stylePriUkladaniZmen);
            wsRekapitulace.Cells.Merge(1, 0, 1, 23);




            // These keys give each top-block figure a number and its derivation; numbers 16 to 41
            // are the column numbers printed in row 12. For example, 2=1+19+20 says item 2 is item
            // 1 (D4, the accepted price) plus the totals of column 19 (D, negative changes) and
            // column 20 (E, positive changes). This matches the formula later written into D5.
            wsRekapitulace.Cells["B4"].PutValue("1");
            wsRekapitulace.Cells["B4"].SetStyle(styleSO);
            wsRekapitulace.Cells["B5"].PutValue("2=1+19+20");
            wsRekapitulace.Cells["B5"].SetStyle(styleSO);
            wsRekapitulace.Cells["B6"].PutValue("3=(2/1)*100");
            wsRekapitulace.Cells["B6"].SetStyle(styleSO);
            wsRekapitulace.Cells["B7"].PutValue("4=(24/1)*100");
            wsRekapitulace.Cells["B7"].SetStyle(styleSO);
            wsRekapitulace.Cells["B8"].PutValue("5=(27/1)*100");
            wsRekapitulace.Cells["B8"].SetStyle(styleSO);


            // Keys for the 30 % block. Item 6 is columns 30 plus 34, the signed sums of groups 3
            // and 4 (O13 and S13), which the K4 formula adds. Item 8 is item 1 times 0,3, the same
            // as the D4*0.3 written into K6.
            wsRekapitulace.Cells["F4"].PutValue("6=30+34");
            wsRekapitulace.Cells["F4"].SetStyle(styleSO);
            wsRekapitulace.Cells["F5"].PutValue("7=(6/1)*100");
            wsRekapitulace.Cells["F5"].SetStyle(styleSO);
            wsRekapitulace.Cells["F6"].PutValue("8=1*0,3");
            wsRekapitulace.Cells["F6"].SetStyle(styleSO);

            // Keys for the 50 % block. Items 9 and 10 are columns 31 (P13) and 35 (T13) as shares
            // of item 1, as computed in Q4 and Q5. Item 11 is half of item 1, the Q6 formula.
            wsRekapitulace.Cells["N4"].PutValue("9=(31/1)*100");
            wsRekapitulace.Cells["N4"].SetStyle(styleSO);
            wsRekapitulace.Cells["N5"].PutValue("10=(35/1)*100");
            wsRekapitulace.Cells["N5"].SetStyle(styleSO);
            wsRekapitulace.Cells["N6"].PutValue("11=1*0,5");
            wsRekapitulace.Cells["N6"].SetStyle(styleSO);

            // S3 captions the group 5 limit block. Its style is read back, made bold, centred and
            // filled with zlutaProVyjimky, and written again. S3:U3 is then merged so the caption
            // spans three columns.
            wsRekapitulace.Cells["S3"].PutValue("Sledování limitů pro Skupinu 5 - limit 15 % z Přijaté smluvní částky");
            wsRekapitulace.Cells["S3"].SetStyle(styleSO_NazevSO);

            Style style = wsRekapitulace.Cells["S3"].GetStyle();
            style.Font.IsBold = true;
            style.Font.Size = 10;
            style.ForegroundColor = zlutaProVyjimky;
            style.VerticalAlignment = TextAlignmentType.Center;
            wsRekapitulace.Cells["S3"].SetStyle(style);
            wsRekapitulace.Cells.CreateRange("S3", "U3").Merge();


            // Keys for the group 5 block. Item 12 is column 39 (X13, the sum of absolute values),
            // item 13 is the financial limit amount minus column 39, and item 14 is column 39 as a
            // share of item 1.
            wsRekapitulace.Cells["S4"].PutValue("12=39");
            wsRekapitulace.Cells["S4"].SetStyle(styleSO_NazevSO);
            wsRekapitulace.Cells["S5"].PutValue("13=částka fin.\nlimitu-39");
            wsRekapitulace.Cells["S5"].SetStyle(styleSO_NazevSO);
            wsRekapitulace.Cells["S6"].PutValue("14=(39/1)*100");
            wsRekapitulace.Cells["S6"].SetStyle(styleSO_NazevSO);

            // Captions for rows 4 to 8. D4 is the only top-block value copied from data, cena_puv
            // of the first Stavba row. D5 to D9 get formulas near the end of the method. Every
            // ratio on the sheet divides by D4, so D4 is the base of all the percentage checks.
            wsRekapitulace.Cells["C4"].PutValue("Přijatá smluvní částka bez rezervy a DPH");
            wsRekapitulace.Cells["C4"].SetStyle(styleSumaSk1);



            wsRekapitulace.Cells["D4"].PutValue(dataSet.Tables["Stavba"].Rows[0]["cena_puv"]);
            wsRekapitulace.Cells["D4"].SetStyle(styleSumaSk3);


            wsRekapitulace.Cells["C5"].PutValue("Aktuální smluvní částka (cena stavby)");
            wsRekapitulace.Cells["C5"].SetStyle(styleSumaSk1);

            wsRekapitulace.Cells["C6"].PutValue("Procento změny přijaté smluvní částky");
            wsRekapitulace.Cells["C6"].SetStyle(styleSumaSk1);

            wsRekapitulace.Cells["C7"].PutValue("Sledování vyhrazených změn (Skupina 1)");
            wsRekapitulace.Cells["C7"].SetStyle(styleSumaSk1);

            wsRekapitulace.Cells["C8"].PutValue("Sledování záměny položek (Skupina 2)");
            wsRekapitulace.Cells["C8"].SetStyle(styleSumaSk1);



            // C9 only gets its text here; bold and vertical centring are added later. D9 beside it
            // receives D4*0.15, the base for the caps in V4 to W5.
            wsRekapitulace.Cells["C9"].PutValue("15 % z Přijaté smluvní částky ");


            // Captions for the 30 % block, one per row from 4 to 6, each merged across G to J.
            // With zero-based indexes, Merge(3, 6, 1, 4) is row 4 starting at column G for four
            // columns.
            wsRekapitulace.Cells["G4"].PutValue("Suma Změn záporných a Změn kladných Skupiny 3 a\nSkupiny 4 ");
            wsRekapitulace.Cells.CreateRange("G4", "J4").ApplyStyle(styleSumaSk2, stylePriUkladaniZmen);
            wsRekapitulace.Cells.Merge(3, 6, 1, 4);

            wsRekapitulace.Cells["G5"].PutValue("Sledování limitu 30 % - součet Skupiny 3 a Skupiny 4");
            wsRekapitulace.Cells.CreateRange("G5", "J5").ApplyStyle(styleSumaSk2, stylePriUkladaniZmen);
            wsRekapitulace.Cells.Merge(4, 6, 1, 4);

            wsRekapitulace.Cells["G6"].PutValue("Zákonný limit 30 % pro Skupinu 3 a Skupinu 4");
            wsRekapitulace.Cells.CreateRange("G6", "J6").ApplyStyle(styleSumaSk2, stylePriUkladaniZmen);
            wsRekapitulace.Cells.Merge(5, 6, 1, 4);

            // Captions for the 50 % checks of groups 3 and 4 and for the 50 % amount, each merged
            // across O and P. Merge(3, 14, 1, 2) is row 4 from column O over two columns.
            wsRekapitulace.Cells["O4"].PutValue("Sledování limitu 50 %\nSkupina 3");


            wsRekapitulace.Cells.CreateRange("O4", "P4").ApplyStyle(styleSumaSk2, stylePriUkladaniZmen);
            wsRekapitulace.Cells.Merge(3, 14, 1, 2);

            wsRekapitulace.Cells["O5"].PutValue("Sledování limitu 50 %\nSkupina 4");
            wsRekapitulace.Cells.CreateRange("O5", "P5").ApplyStyle(styleSumaSk2, stylePriUkladaniZmen);
            wsRekapitulace.Cells.Merge(4, 14, 1, 2);

            wsRekapitulace.Cells["O6"].PutValue("Zákonný limit 50 % pro\nSkupinu 3 a Skupinu 4");
            wsRekapitulace.Cells.CreateRange("O6", "P6").ApplyStyle(styleSumaSk2, stylePriUkladaniZmen);
            wsRekapitulace.Cells.Merge(5, 14, 1, 2);


            // Captions of the group 5 block. T6 spans T to W, and T4 and T5 span T and U. Later,
            // U6 loses its right border and V6 its left border inside the T6:W6 merge.
            wsRekapitulace.Cells["T6"].PutValue("Sledování čerpání limitu 15 % z Přijaté smluvní částky");
            wsRekapitulace.Cells.CreateRange("T6", "W6").ApplyStyle(styleSumaSk1, stylePriUkladaniZmen);
            wsRekapitulace.Cells.Merge(5, 19, 1, 4);

            wsRekapitulace.Cells["T4"].PutValue("Sledování čerpání limitu");
            wsRekapitulace.Cells.CreateRange("T4", "U4").ApplyStyle(styleSumaSk1, stylePriUkladaniZmen);
            wsRekapitulace.Cells.Merge(3, 19, 1, 2);

            wsRekapitulace.Cells["T5"].PutValue("Zbývá do vyčerpání limitu");
            wsRekapitulace.Cells.CreateRange("T5", "U5").ApplyStyle(styleSumaSk1, stylePriUkladaniZmen);
            wsRekapitulace.Cells.Merge(4, 19, 1, 2);


            // Row 8 banner over the group columns, merged from G (index 6) across 19 columns
            // through Y.
            wsRekapitulace.Cells["G8"].PutValue("Skupiny změn");
            wsRekapitulace.Cells.CreateRange("G8", "Y8").ApplyStyle(styleTiskSE, stylePriUkladaniZmen);
            wsRekapitulace.Cells.Merge(7, 6, 1, 19);


            // Row 9 numbers the six groups over the columns each group uses: G to I, J to L, M to
            // P, Q to T, U onward for group 5, and the single column Y for group 6. The group 5
            // range U9:X9 is styled both before and after its Merge call, and that merge covers
            // three columns from U.
            wsRekapitulace.Cells["G9"].PutValue("-1-");
            wsRekapitulace.Cells.CreateRange("G9", "I9").ApplyStyle(styleMergeRangeSumySO, stylePriUkladaniZmen);
            wsRekapitulace.Cells.Merge(8, 6, 1, 3);

            wsRekapitulace.Cells["J9"].PutValue("-2-");
            wsRekapitulace.Cells.CreateRange("J9", "L9").ApplyStyle(styleMergeRangeSumySO, stylePriUkladaniZmen);
            wsRekapitulace.Cells.Merge(8, 9, 1, 3);

            wsRekapitulace.Cells["M9"].PutValue("-3-");
            wsRekapitulace.Cells.CreateRange("M9", "P9").ApplyStyle(styleMergeRangeSumySO, stylePriUkladaniZmen);
            wsRekapitulace.Cells.Merge(8, 12, 1, 4);

            wsRekapitulace.Cells["Q9"].PutValue("-4-");
            wsRekapitulace.Cells.CreateRange("Q9", "T9").ApplyStyle(styleMergeRangeSumySO, stylePriUkladaniZmen);
            wsRekapitulace.Cells.Merge(8, 16, 1, 4);

            wsRekapitulace.Cells["U9"].PutValue("-5-");
            Aspose.Cells.Range RozsahMerge = wsRekapitulace.Cells.CreateRange("U9", "X9");
            RozsahMerge.ApplyStyle(styleMergeRangeSumySO, stylePriUkladaniZmen);
            wsRekapitulace.Cells.Merge(8, 20, 1, 3);
            RozsahMerge.ApplyStyle(styleMergeRangeSumySO, stylePriUkladaniZmen);

            wsRekapitulace.Cells["Y9"].PutValue("-6-");
            wsRekapitulace.Cells.CreateRange("Y9", "Y9").ApplyStyle(styleMergeRangeSumySO, stylePriUkladaniZmen);


            // Row 10 shows each group name from the Skupiny table, matched by znacka '1' to '6'.
            // Select returns every matching row and each one overwrites the same cell, so with
            // duplicates the last row wins. With no match the cell stays empty but is still styled
            // and merged.
            foreach (System.Data.DataRow drS in dataSet.Tables["Skupiny"].Select("znacka = \'1\'"))
            {
                wsRekapitulace.Cells["G10"].PutValue(drS["nazev"].ToString().TrimEnd());
            }
            wsRekapitulace.Cells.CreateRange("G10", "I10").ApplyStyle(styleTisklabelSE, stylePriUkladaniZmen);
            wsRekapitulace.Cells.Merge(9, 6, 1, 3);

            foreach (System.Data.DataRow drS in dataSet.Tables["Skupiny"].Select("znacka = \'2\'"))
            {
                wsRekapitulace.Cells["J10"].PutValue(drS["nazev"].ToString().TrimEnd());
            }
            wsRekapitulace.Cells.CreateRange("J10", "L10").ApplyStyle(styleTisklabelSE, stylePriUkladaniZmen);
            wsRekapitulace.Cells.Merge(9, 9, 1, 3);

            foreach (System.Data.DataRow drS in dataSet.Tables["Skupiny"].Select("znacka = \'3\'"))
            {
                wsRekapitulace.Cells["M10"].PutValue(drS["nazev"].ToString().TrimEnd());
            }
            wsRekapitulace.Cells.CreateRange("M10", "P10").ApplyStyle(styleTisklabelSE, stylePriUkladaniZmen);
            wsRekapitulace.Cells.Merge(9, 12, 1, 4);

            foreach (System.Data.DataRow drS in dataSet.Tables["Skupiny"].Select("znacka = \'4\'"))
            {
                wsRekapitulace.Cells["Q10"].PutValue(drS["nazev"].ToString().TrimEnd());
            }
            wsRekapitulace.Cells.CreateRange("Q10", "T10").ApplyStyle(styleTisklabelSE, stylePriUkladaniZmen);
            wsRekapitulace.Cells.Merge(9, 16, 1, 4);

            foreach (System.Data.DataRow drS in dataSet.Tables["Skupiny"].Select("znacka = \'5\'"))
            {
                wsRekapitulace.Cells["U10"].PutValue(drS["nazev"].ToString().TrimEnd());
            }
            wsRekapitulace.Cells.CreateRange("U10", "X10").ApplyStyle(styleTisklabelSE, stylePriUkladaniZmen);
            wsRekapitulace.Cells.Merge(9, 20, 1, 3);
            // X9 and X10 lie just right of the three-column merges that start at U. Each gets a
            // medium left border on its own style after the group 5 styling and merges.
            style = wsRekapitulace.Cells["X9"].GetStyle();
            style.SetBorder(BorderType.LeftBorder,
                CellBorderType.Medium, System.Drawing.Color.Black);
            wsRekapitulace.Cells["X9"].SetStyle(style);
            style = wsRekapitulace.Cells["X10"].GetStyle();
            style.SetBorder(BorderType.LeftBorder,
                CellBorderType.Medium, System.Drawing.Color.Black);
            wsRekapitulace.Cells["X10"].SetStyle(style);

            foreach (System.Data.DataRow drS in dataSet.Tables["Skupiny"].Select("znacka = \'6\'"))
            {
                wsRekapitulace.Cells["Y10"].PutValue(drS["nazev"].ToString().TrimEnd());
            }
            wsRekapitulace.Cells.CreateRange("Y10", "Y10").ApplyStyle(styleTisklabelSE, stylePriUkladaniZmen);



            // Row 11 headings. Columns D to F total all groups. Each group then has negative and
            // positive columns followed by its sums: groups 1 and 2 have a signed sum, and groups
            // 3 and 4 have a signed and an absolute sum. Group 5 has a ratio to the 15 % limit and
            // an absolute sum, group 6 has positives only, and Z holds the approval date.
            wsRekapitulace.Cells["A11"].PutValue("SO");
            wsRekapitulace.Cells["A11"].SetStyle(styleSkupinyZmen);
            wsRekapitulace.Cells["B11"].PutValue("ZBV č.");
            wsRekapitulace.Cells["B11"].SetStyle(styleSkupinyZmen);
            wsRekapitulace.Cells["C11"].PutValue("Název SO/PS / předmět Změny");
            wsRekapitulace.Cells["C11"].SetStyle(styleSkupinyZmen);
            // The heading tells users that negative changes are entered with a minus sign. The row
            // and total formulas rely on that sign convention, for example when ABS of a column
            // total is used as the sum of absolute values.
            wsRekapitulace.Cells["D11"].PutValue("Změny záporné\n(zadávat se\nznaménkem\nmínus)");

            wsRekapitulace.Cells["D11"].SetStyle(styleSkupinyZmen);
            wsRekapitulace.Cells["E11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["E11"].SetStyle(styleSkupinyZmen);
            wsRekapitulace.Cells["F11"].PutValue("Hodnota ZBV");
            wsRekapitulace.Cells["F11"].SetStyle(styleSkupinyZmen);
            wsRekapitulace.Cells["G11"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
            wsRekapitulace.Cells["G11"].SetStyle(styleSkupinyZmen);
            wsRekapitulace.Cells["H11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["H11"].SetStyle(styleSkupinyZmen);
            wsRekapitulace.Cells["I11"].PutValue("Suma Změn\nzáporných a\nZměn kladných");
            wsRekapitulace.Cells["I11"].SetStyle(styleSkupinyZmen);
            wsRekapitulace.Cells["J11"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
            wsRekapitulace.Cells["J11"].SetStyle(styleSkupinyZmen);
            wsRekapitulace.Cells["K11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["K11"].SetStyle(styleSkupinyZmen);
            wsRekapitulace.Cells["L11"].PutValue("Suma Změn\nzáporných a\nZměn kladných");
            wsRekapitulace.Cells["L11"].SetStyle(styleSkupinyZmen);
            wsRekapitulace.Cells["M11"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
            wsRekapitulace.Cells["M11"].SetStyle(styleSkupinyZmen);
            wsRekapitulace.Cells["N11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["N11"].SetStyle(styleSkupinyZmen);
            wsRekapitulace.Cells["O11"].PutValue("Suma \nZměn\nzáporných a\nZměn\nkladných");
            wsRekapitulace.Cells["O11"].SetStyle(styleSkupinyZmen);
            wsRekapitulace.Cells["P11"].PutValue("Suma abs\nhodnot Změn\nzáporných a\nZměn kladných");
            wsRekapitulace.Cells["P11"].SetStyle(styleSkupinyZmen);

            wsRekapitulace.Cells["Q11"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
            wsRekapitulace.Cells["Q11"].SetStyle(styleSkupinyZmen);
            wsRekapitulace.Cells["R11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["R11"].SetStyle(styleSkupinyZmen);
            wsRekapitulace.Cells["S11"].PutValue("Suma Změn\nzáporných a\nZměn kladných");
            wsRekapitulace.Cells["S11"].SetStyle(styleSkupinyZmen);
            wsRekapitulace.Cells["T11"].PutValue("Suma abs\nhodnot Změn\nzáporných a\nZměn kladných");
            wsRekapitulace.Cells["T11"].SetStyle(styleSkupinyZmen);

            wsRekapitulace.Cells["U11"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
            wsRekapitulace.Cells["U11"].SetStyle(styleSkupinyZmen);
            wsRekapitulace.Cells["V11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["V11"].SetStyle(styleSkupinyZmen);
            wsRekapitulace.Cells["W11"].PutValue("limit 15 %");
            wsRekapitulace.Cells["W11"].SetStyle(styleSkupinyZmen);
            wsRekapitulace.Cells["X11"].PutValue("Suma abs\nhodnot Změn\nzáporných a\nZměn kladných");
            wsRekapitulace.Cells["X11"].SetStyle(styleSkupinyZmen);

            wsRekapitulace.Cells["Y11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["Y11"].SetStyle(styleSkupinyZmen);

            wsRekapitulace.Cells["Z11"].PutValue("Datum schválení");
            wsRekapitulace.Cells["Z11"].SetStyle(styleSkupinyZmen);



            // Row 12 numbers the columns 16 to 41, and some numbers carry their formula in terms
            // of other column numbers to mirror the row formulas below. 21=19+20 matches F=D+E,
            // 31=|28|+29 matches P=ABS(M)+N, and 38=(39/1)*100 matches W=X/D4.
            wsRekapitulace.Cells["A12"].PutValue("16");
            wsRekapitulace.Cells["A12"].SetStyle(styleTisklabelSE);
            wsRekapitulace.Cells["B12"].PutValue("17");
            wsRekapitulace.Cells["B12"].SetStyle(styleTisklabelSE);
            wsRekapitulace.Cells["C12"].PutValue("18");
            wsRekapitulace.Cells["C12"].SetStyle(styleTisklabelSE);
            wsRekapitulace.Cells["D12"].PutValue("19=22+25+28+32+36");
            wsRekapitulace.Cells["D12"].SetStyle(styleTisklabelSE);
            wsRekapitulace.Cells["E12"].PutValue("20=23+26+29+33+37+40");
            wsRekapitulace.Cells["E12"].SetStyle(styleTisklabelSE);
            wsRekapitulace.Cells["F12"].PutValue("21=19+20");
            wsRekapitulace.Cells["F12"].SetStyle(styleTisklabelSE);
            wsRekapitulace.Cells["G12"].PutValue("22");
            wsRekapitulace.Cells["G12"].SetStyle(styleTisklabelSE);
            wsRekapitulace.Cells["H12"].PutValue("23");
            wsRekapitulace.Cells["H12"].SetStyle(styleTisklabelSE);
            wsRekapitulace.Cells["I12"].PutValue("24=22+23");
            wsRekapitulace.Cells["I12"].SetStyle(styleTisklabelSE);
            wsRekapitulace.Cells["J12"].PutValue("25");
            wsRekapitulace.Cells["J12"].SetStyle(styleTisklabelSE);
            wsRekapitulace.Cells["K12"].PutValue("26");
            wsRekapitulace.Cells["K12"].SetStyle(styleTisklabelSE);
            wsRekapitulace.Cells["L12"].PutValue("27=25+26");
            wsRekapitulace.Cells["L12"].SetStyle(styleTisklabelSE);
            wsRekapitulace.Cells["M12"].PutValue("28");
            wsRekapitulace.Cells["M12"].SetStyle(styleTisklabelSE);
            wsRekapitulace.Cells["N12"].PutValue("29");
            wsRekapitulace.Cells["N12"].SetStyle(styleTisklabelSE);
            wsRekapitulace.Cells["O12"].PutValue("30=28+29");
            wsRekapitulace.Cells["O12"].SetStyle(styleTisklabelSE);
            wsRekapitulace.Cells["P12"].PutValue("31=|28|+29");
            wsRekapitulace.Cells["P12"].SetStyle(styleTisklabelSE);
            wsRekapitulace.Cells["Q12"].PutValue("32");
            wsRekapitulace.Cells["Q12"].SetStyle(styleTisklabelSE);
            wsRekapitulace.Cells["R12"].PutValue("33");
            wsRekapitulace.Cells["R12"].SetStyle(styleTisklabelSE);
            wsRekapitulace.Cells["S12"].PutValue("34=32+33");
            wsRekapitulace.Cells["S12"].SetStyle(styleTisklabelSE);
            wsRekapitulace.Cells["T12"].PutValue("35=|32|+33");
            wsRekapitulace.Cells["T12"].SetStyle(styleTisklabelSE);
            wsRekapitulace.Cells["U12"].PutValue("36");
            wsRekapitulace.Cells["U12"].SetStyle(styleTisklabelSE);
            wsRekapitulace.Cells["V12"].PutValue("37");
            wsRekapitulace.Cells["V12"].SetStyle(styleTisklabelSE);
            wsRekapitulace.Cells["W12"].PutValue("38=(39/1)*100");
            wsRekapitulace.Cells["W12"].SetStyle(styleTisklabelSE);
            wsRekapitulace.Cells["X12"].PutValue("39=|36|+37");
            wsRekapitulace.Cells["X12"].SetStyle(styleTisklabelSE);
            wsRekapitulace.Cells["Y12"].PutValue("40");
            wsRekapitulace.Cells["Y12"].SetStyle(styleTisklabelSE);
            wsRekapitulace.Cells["Z12"].PutValue("41");
            wsRekapitulace.Cells["Z12"].SetStyle(styleTisklabelSE);


            // Z13 gets only the boxed label style; the approval-date column has no total.
            wsRekapitulace.Cells["Z13"].SetStyle(styleTisklabelSE);
            // Text markers beside the limit blocks. L4 says bez ABS (without ABS) next to the
            // signed 30 % sum. R4, R5 and AA4 to AA6 say ABS next to checks that use absolute
            // sums. Z4 to Z6 only get bold 10 pt vertically centred styles and no value.
            wsRekapitulace.Cells["L4"].PutValue("bez ABS");
            style = wsRekapitulace.Cells["L4"].GetStyle();
            style.Font.IsBold = true;
            style.Font.Size = 9;
            style.VerticalAlignment = TextAlignmentType.Center;
            style.HorizontalAlignment = TextAlignmentType.Center;
            wsRekapitulace.Cells["L4"].SetStyle(style);
            wsRekapitulace.Cells["R4"].PutValue("ABS");
            wsRekapitulace.Cells["R5"].PutValue("ABS");
            wsRekapitulace.Cells["AA4"].PutValue("ABS");
            wsRekapitulace.Cells["AA5"].PutValue("ABS");
            wsRekapitulace.Cells["AA6"].PutValue("ABS");

            style = wsRekapitulace.Cells["Z4"].GetStyle();
            style.Font.IsBold = true;
            style.Font.Size = 10;
            style.VerticalAlignment = TextAlignmentType.Center;
            wsRekapitulace.Cells["Z4"].SetStyle(style);
            style = wsRekapitulace.Cells["Z5"].GetStyle();
            style.Font.IsBold = true;
            style.Font.Size = 10;
            style.VerticalAlignment = TextAlignmentType.Center;
            wsRekapitulace.Cells["Z5"].SetStyle(style);
            style = wsRekapitulace.Cells["Z6"].GetStyle();
            style.Font.IsBold = true;
            style.Font.Size = 10;
            style.VerticalAlignment = TextAlignmentType.Center;
            wsRekapitulace.Cells["Z6"].SetStyle(style);

            // Conditional formats. CellArea indexes are zero-based, so row 6, columns 23 to 24 is
            // X7:Y7, the two status cells. One rule paints the text red when it differs from OK v
            // limitu and the other green when it equals it. The match is on the exact string, so
            // the literal in the X7 and Y7 formulas and these rules must change together.
            int inx = wsRekapitulace.ConditionalFormattings.Add();
            Aspose.Cells.FormatConditionCollection rowsEval = wsRekapitulace.ConditionalFormattings[inx];
            CellArea area = new CellArea
            {
                StartRow = 6,
                EndRow = 6,
                StartColumn = 23,
                EndColumn = 24
            };

            rowsEval.AddArea(area);
            int idx = rowsEval.AddCondition(Aspose.Cells.FormatConditionType.CellValue, Aspose.Cells.OperatorType.NotEqual, "OK v limitu", "");
            int ids = rowsEval.AddCondition(Aspose.Cells.FormatConditionType.CellValue, Aspose.Cells.OperatorType.Equal, "OK v limitu", "");
            Aspose.Cells.FormatCondition fc = rowsEval[idx];
            fc.Style.Font.Color = System.Drawing.Color.Red;
            fc.Style.Font.Size = 14;
            fc.Style.Font.IsBold = true;
            fc.Style.VerticalAlignment = TextAlignmentType.Center;
            fc.Style.HorizontalAlignment = TextAlignmentType.Center;
            Aspose.Cells.FormatCondition fs = rowsEval[ids];
            fs.Style.Font.Color = System.Drawing.Color.Green;
            fs.Style.Font.Size = 14;
            fs.Style.Font.IsBold = true;
            fs.Style.HorizontalAlignment = TextAlignmentType.Center;
            fs.Style.VerticalAlignment = TextAlignmentType.Center;

            // Highlights X13 (row 12, column 23), the absolute sum of group 5, in dark red on
            // light pink when it exceeds the fixed amount given as text.
            inx = wsRekapitulace.ConditionalFormattings.Add();
            rowsEval = wsRekapitulace.ConditionalFormattings[inx];
            area = new CellArea
            {
                StartRow = 12,
                EndRow = 12,
                StartColumn = 23,
                EndColumn = 23
            };

            rowsEval.AddArea(area);
            idx = rowsEval.AddCondition(Aspose.Cells.FormatConditionType.CellValue, Aspose.Cells.OperatorType.GreaterThan, "137336000", "");
            fc = rowsEval[idx];
            fc.Style.Font.Color = System.Drawing.Color.DarkRed;
            fc.Style.Pattern = BackgroundType.Solid;
            fc.Style.BackgroundColor = System.Drawing.Color.LightPink;


            // Highlights W13 (row 12, column 22), the group 5 share of D4, when it exceeds the
            // value given as the string 0,15, which is written with a decimal comma.
            inx = wsRekapitulace.ConditionalFormattings.Add();
            rowsEval = wsRekapitulace.ConditionalFormattings[inx];
            area = new CellArea
            {
                StartRow = 12,
                EndRow = 12,
                StartColumn = 22,
                EndColumn = 22
            };

            rowsEval.AddArea(area);
            idx = rowsEval.AddCondition(Aspose.Cells.FormatConditionType.CellValue, Aspose.Cells.OperatorType.GreaterThan, "0,15", "");
            fc = rowsEval[idx];
            fc.Style.Font.Color = System.Drawing.Color.DarkRed;
            fc.Style.Pattern = BackgroundType.Solid;
            fc.Style.BackgroundColor = System.Drawing.Color.LightPink;

            // Highlights K5 (row 4, column 10), the 30 % check, in dark red on white when it
            // exceeds the value given as 0,3.
            inx = wsRekapitulace.ConditionalFormattings.Add();
            rowsEval = wsRekapitulace.ConditionalFormattings[inx];
            area = new CellArea
            {
                StartRow = 4,
                EndRow = 4,
                StartColumn = 10,
                EndColumn = 10
            };

            rowsEval.AddArea(area);
            idx = rowsEval.AddCondition(Aspose.Cells.FormatConditionType.CellValue, Aspose.Cells.OperatorType.GreaterThan, "0,3", "");
            fc = rowsEval[idx];
            fc.Style.Font.Color = System.Drawing.Color.DarkRed;
            fc.Style.Pattern = BackgroundType.Solid;
            fc.Style.BackgroundColor = System.Drawing.Color.White;

            // Highlights Q4 and Q5 (rows 3 and 4, column 16), the shares of groups 3 and 4 in D4,
            // in dark red when above 0,5. Each cell uses its own formatting entry.
            inx = wsRekapitulace.ConditionalFormattings.Add();
            rowsEval = wsRekapitulace.ConditionalFormattings[inx];
            area = new CellArea
            {
                StartRow = 3,
                EndRow = 3,
                StartColumn = 16,
                EndColumn = 16
            };

            rowsEval.AddArea(area);
            idx = rowsEval.AddCondition(Aspose.Cells.FormatConditionType.CellValue, Aspose.Cells.OperatorType.GreaterThan, "0,5", "");
            fc = rowsEval[idx];
            fc.Style.Font.Color = System.Drawing.Color.DarkRed;
            fc.Style.Pattern = BackgroundType.Solid;
            fc.Style.BackgroundColor = System.Drawing.Color.White;

            inx = wsRekapitulace.ConditionalFormattings.Add();
            rowsEval = wsRekapitulace.ConditionalFormattings[inx];
            area = new CellArea
            {
                StartRow = 4,
                EndRow = 4,
                StartColumn = 16,
                EndColumn = 16
            };

            rowsEval.AddArea(area);
            idx = rowsEval.AddCondition(Aspose.Cells.FormatConditionType.CellValue, Aspose.Cells.OperatorType.GreaterThan, "0,5", "");
            fc = rowsEval[idx];
            fc.Style.Font.Color = System.Drawing.Color.DarkRed;
            fc.Style.Pattern = BackgroundType.Solid;
            fc.Style.BackgroundColor = System.Drawing.Color.White;

            // X4 and Y4 (row 3, columns 23 and 24) turn dark red when their value exceeds the
            // fixed amounts written as text. Wrapping lets the longer exceedance message fit.
            inx = wsRekapitulace.ConditionalFormattings.Add();
            rowsEval = wsRekapitulace.ConditionalFormattings[inx];
            area = new CellArea
            {
                StartRow = 3,
                EndRow = 3,
                StartColumn = 23,
                EndColumn = 23
            };

            rowsEval.AddArea(area);
            idx = rowsEval.AddCondition(Aspose.Cells.FormatConditionType.CellValue, Aspose.Cells.OperatorType.GreaterThan, "149224000", "");
            fc = rowsEval[idx];
            fc.Style.Font.Color = System.Drawing.Color.DarkRed;
            fc.Style.Pattern = BackgroundType.Solid;
            fc.Style.BackgroundColor = System.Drawing.Color.White;
            fc.Style.IsTextWrapped = true;

            inx = wsRekapitulace.ConditionalFormattings.Add();
            rowsEval = wsRekapitulace.ConditionalFormattings[inx];
            fc.Style.IsTextWrapped = true;
            area = new CellArea
            {
                StartRow = 3,
                EndRow = 3,
                StartColumn = 24,
                EndColumn = 24
            };

            rowsEval.AddArea(area);
            idx = rowsEval.AddCondition(Aspose.Cells.FormatConditionType.CellValue, Aspose.Cells.OperatorType.GreaterThan, "137366000", "");
            fc = rowsEval[idx];
            fc.Style.Font.Color = System.Drawing.Color.DarkRed;
            fc.Style.Pattern = BackgroundType.Solid;
            fc.Style.BackgroundColor = System.Drawing.Color.White;
            fc.Style.IsTextWrapped = true;

            // X6 and Y6 (row 5, columns 23 and 24), the group 5 share cells, turn dark red on
            // white above 0,15.
            inx = wsRekapitulace.ConditionalFormattings.Add();
            rowsEval = wsRekapitulace.ConditionalFormattings[inx];
            area = new CellArea
            {
                StartRow = 5,
                EndRow = 5,
                StartColumn = 23,
                EndColumn = 23
            };

            rowsEval.AddArea(area);
            idx = rowsEval.AddCondition(Aspose.Cells.FormatConditionType.CellValue, Aspose.Cells.OperatorType.GreaterThan, "0,15", "");
            fc = rowsEval[idx];
            fc.Style.Font.Color = System.Drawing.Color.DarkRed;
            fc.Style.Pattern = BackgroundType.Solid;
            fc.Style.BackgroundColor = System.Drawing.Color.White;
            fc.Style.IsTextWrapped = true;

            inx = wsRekapitulace.ConditionalFormattings.Add();
            rowsEval = wsRekapitulace.ConditionalFormattings[inx];
            area = new CellArea
            {
                StartRow = 5,
                EndRow = 5,
                StartColumn = 24,
                EndColumn = 24
            };

            rowsEval.AddArea(area);
            idx = rowsEval.AddCondition(Aspose.Cells.FormatConditionType.CellValue, Aspose.Cells.OperatorType.GreaterThan, "0,15", "");
            fc = rowsEval[idx];
            fc.Style.Font.Color = System.Drawing.Color.DarkRed;
            fc.Style.Pattern = BackgroundType.Solid;
            fc.Style.BackgroundColor = System.Drawing.Color.White;
            fc.Style.IsTextWrapped = true;

            // D9 (row 8, column 3), 15 % of the contract price, is shown in red when it exceeds
            // the fixed amount given as text.
            inx = wsRekapitulace.ConditionalFormattings.Add();
            rowsEval = wsRekapitulace.ConditionalFormattings[inx];
            area = new CellArea
            {
                StartRow = 8,
                EndRow = 8,
                StartColumn = 3,
                EndColumn = 3
            };

            rowsEval.AddArea(area);
            idx = rowsEval.AddCondition(Aspose.Cells.FormatConditionType.CellValue, Aspose.Cells.OperatorType.GreaterThan, "137366000", "");
            fc = rowsEval[idx];
            fc.Style.Font.Color = System.Drawing.Color.Red;
            fc.Style.Pattern = BackgroundType.Solid;
            fc.Style.BackgroundColor = System.Drawing.Color.White;


            // Widths use zero-based column indexes, so Columns[2] is C, the widest column, which
            // holds the SO and change names. Columns V to Y (21 to 24) are widened for the limit
            // texts.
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
            wsRekapitulace.Cells.Columns[21].Width = 22;
            wsRekapitulace.Cells.Columns[22].Width = 22;
            wsRekapitulace.Cells.Columns[23].Width = 23;
            wsRekapitulace.Cells.Columns[24].Width = 23;

            // Column Z (index 25), the approval date, stays visible only when TiskDatumSchvaleni
            // in the first Parametry row is true. Otherwise width 0 hides it while its dates still
            // feed the hidden helper formulas.
            if (System.Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["TiskDatumSchvaleni"]))
            {
                wsRekapitulace.Cells.Columns[25].Width = 23;
            }
            else
            {
                wsRekapitulace.Cells.Columns[25].Width = 0;
            }


            // AA (26) is kept visible for the ABS markers. AB to AD (27 to 29) get zero width to
            // hide the helper sums that the group 5 limit formulas read.
            wsRekapitulace.Cells.Columns[26].Width = 23;
            wsRekapitulace.Cells.Columns[27].Width = 0;
            wsRekapitulace.Cells.Columns[28].Width = 0;
            wsRekapitulace.Cells.Columns[29].Width = 0;



            // Row heights use zero-based indexes. Rows[6] is row 7, made 60 points for the wrapped
            // status messages in X7 and Y7, and rows 10 and 11 get 64.25 points for the group
            // names and multi-line headings.
            wsRekapitulace.Cells.Rows[1].Height = 40;
            wsRekapitulace.Cells.Rows[2].Height = 31.50;

            wsRekapitulace.Cells.Rows[3].Height = 29.25;
            wsRekapitulace.Cells.Rows[4].Height = 29.25;
            wsRekapitulace.Cells.Rows[5].Height = 29.25;
            wsRekapitulace.Cells.Rows[6].Height = 60;
            wsRekapitulace.Cells.Rows[7].Height = 29.25;
            wsRekapitulace.Cells.Rows[8].Height = 29.25;
            wsRekapitulace.Cells.Rows[9].Height = 64.25;
            wsRekapitulace.Cells.Rows[10].Height = 64.25;

            wsRekapitulace.Cells.Rows[11].Height = 25;
            wsRekapitulace.Cells.Rows[12].Height = 20;


            // Data rows start at row 14, directly below totals row 13. After the loop, I_R is one
            // past the last written row, and both the totals ranges and the legend are positioned
            // from it.
            Int32 I_R = 14;
            DataView Dw;

            // The view over table index 2 depends on three flags in the first Parametry row.
            // JenSchvalene keeps rows whose poradi is 'A'; without it, rows with kod > 0 are kept.
            // TridDatumSchvaleni puts poradi and schvaleno first in the sort order. Both flags are
            // read with Convert.ToBoolean, so a DBNull value throws.
            if (System.Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["TridDatumSchvaleni"])) //TridDatumSchvaleni -- podle data schválení
            {
                if (System.Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["JenSchvalene"]))
                {
                    Dw = new DataView(dataSet.Tables[2], "poradi = 'A'", "poradi, schvaleno, cesta_trid, znacka", DataViewRowState.CurrentRows);
                }
                else
                {
                    Dw = new DataView(dataSet.Tables[2], "kod>0", "poradi, schvaleno, cesta_trid, znacka", DataViewRowState.CurrentRows);
                }
                // When TridDleZBV is set, this replaces the view just built: the filter is the
                // same, but znacka sorts before cesta_trid. With both sort flags on, the order is
                // poradi, schvaleno, znacka, cesta_trid.
                if (System.Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["TridDleZBV"])) // tridit podle znacky
                {
                    if (System.Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["JenSchvalene"]))
                    {
                        Dw = new DataView(dataSet.Tables[2], "poradi = 'A'", "poradi,schvaleno, znacka, cesta_trid", DataViewRowState.CurrentRows);
                    }
                    else
                    {
                        Dw = new DataView(dataSet.Tables[2], "kod>0", "poradi,schvaleno, znacka, cesta_trid", DataViewRowState.CurrentRows);
                    }
                }


            }
            else
            {
                // Without TridDatumSchvaleni the approval date plays no part in the order. Rows
                // sort by cesta_trid then znacka, or by znacka then cesta_trid when TridDleZBV is
                // set.
                if (System.Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["JenSchvalene"]))
                {
                    Dw = new DataView(dataSet.Tables[2], "poradi = 'A'", "cesta_trid, znacka", DataViewRowState.CurrentRows);
                }
                else
                {
                    Dw = new DataView(dataSet.Tables[2], "kod>0", "cesta_trid, znacka", DataViewRowState.CurrentRows);
                }
                if (System.Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["TridDleZBV"])) // tridit podle znacky
                {
                    if (System.Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["JenSchvalene"]))
                    {
                        Dw = new DataView(dataSet.Tables[2], "poradi = 'A'", "znacka, cesta_trid", DataViewRowState.CurrentRows);
                    }
                    else
                    {
                        Dw = new DataView(dataSet.Tables[2], "kod>0", "znacka, cesta_trid", DataViewRowState.CurrentRows);
                    }


                }
            }

            // Each row of the view fills one sheet row: the SO path in A, the change mark in B,
            // and nazev_et / nazev in C. Raw negative and positive amounts go into the group
            // columns, and every sum is an Excel formula, so the sheet recalculates if a user
            // edits an amount.
            foreach (System.Data.DataRowView drRow in Dw)
            {

                wsRekapitulace.Cells["A" + I_R.ToString()].PutValue(drRow["cesta"].ToString());
                wsRekapitulace.Cells["A" + I_R.ToString()].SetStyle(styleNazevSk);

                wsRekapitulace.Cells["B" + I_R.ToString()].PutValue(drRow["znacka"].ToString());
                wsRekapitulace.Cells["B" + I_R.ToString()].SetStyle(styleNazevSk);

                wsRekapitulace.Cells["C" + I_R.ToString()].PutValue(drRow["nazev_et"].ToString().TrimEnd() + " / " + drRow["nazev"].ToString().TrimEnd());
                wsRekapitulace.Cells["C" + I_R.ToString()].SetStyle(styleNazevSk);

                // D adds the negative columns of groups 1 to 5, and E adds the positive columns of
                // groups 1 to 6, since group 6 has no negative column. With G=-100, H=300, J=0,
                // K=50, M=-20, N=0, Q=R=0, U=-10, V=40 and Y=5, D is -130, E is 395 and F is 265.
                wsRekapitulace.Cells["D" + I_R.ToString()].Formula = "=G" + I_R.ToString() + "+J" + I_R.ToString() + "+M" + I_R.ToString()
                                                            + "+Q" + I_R.ToString() + "+U" + I_R.ToString();
                wsRekapitulace.Cells["D" + I_R.ToString()].SetStyle(styleSumaSk, stylePriUkladaniZmen);
                wsRekapitulace.Cells["E" + I_R.ToString()].Formula = "=H" + I_R.ToString() + "+K" + I_R.ToString() + "+N" + I_R.ToString()
                                                            + "+R" + I_R.ToString() + "+V" + I_R.ToString() + "+Y" + I_R.ToString();
                wsRekapitulace.Cells["E" + I_R.ToString()].SetStyle(styleSumaSk, stylePriUkladaniZmen);
                wsRekapitulace.Cells["F" + I_R.ToString()].Formula = "=D" + I_R.ToString() + "+E" + I_R.ToString();
                wsRekapitulace.Cells["F" + I_R.ToString()].SetStyle(styleSumaSk, stylePriUkladaniZmen);
                // The zluta fill and bold for F are set after the full-flag SetStyle, which would
                // otherwise replace them. O, P, S, T, W and X follow the same read, change and
                // write order.
                style = wsRekapitulace.Cells["F" + I_R.ToString()].GetStyle();
                style.ForegroundColor = zluta;
                style.Font.IsBold = true;
                wsRekapitulace.Cells["F" + I_R.ToString()].SetStyle(style, false);

                wsRekapitulace.Cells["G" + I_R.ToString()].PutValue(drRow["jedna_zap"]);
                wsRekapitulace.Cells["G" + I_R.ToString()].SetStyle(styleSumaSk, stylePriUkladaniZmen);
                wsRekapitulace.Cells["H" + I_R.ToString()].PutValue(drRow["jedna_kl"]);
                wsRekapitulace.Cells["H" + I_R.ToString()].SetStyle(styleSumaSk, stylePriUkladaniZmen);
                wsRekapitulace.Cells["I" + I_R.ToString()].Formula = "=G" + I_R.ToString() + "+H" + I_R.ToString();
                wsRekapitulace.Cells["I" + I_R.ToString()].SetStyle(styleSumaSk, stylePriUkladaniZmen);
                wsRekapitulace.Cells["J" + I_R.ToString()].PutValue(drRow["dva_zap"]);
                wsRekapitulace.Cells["J" + I_R.ToString()].SetStyle(styleSumaSk, stylePriUkladaniZmen);
                wsRekapitulace.Cells["K" + I_R.ToString()].PutValue(drRow["dva_kl"]);
                wsRekapitulace.Cells["K" + I_R.ToString()].SetStyle(styleSumaSk, stylePriUkladaniZmen);
                wsRekapitulace.Cells["L" + I_R.ToString()].Formula = "=J" + I_R.ToString() + "+K" + I_R.ToString();
                wsRekapitulace.Cells["L" + I_R.ToString()].SetStyle(styleSumaSk, stylePriUkladaniZmen);
                // Group 3 adds P, the sum of absolute values. With M=-20 and N=30, O is 10 but P
                // is 50, and P is the figure that the 50 % check in Q4 uses through P13.
                wsRekapitulace.Cells["M" + I_R.ToString()].PutValue(drRow["tri_zap"]);
                wsRekapitulace.Cells["M" + I_R.ToString()].SetStyle(styleSumaSk, stylePriUkladaniZmen);
                wsRekapitulace.Cells["N" + I_R.ToString()].PutValue(drRow["tri_kl"]);
                wsRekapitulace.Cells["N" + I_R.ToString()].SetStyle(styleSumaSk, stylePriUkladaniZmen);
                wsRekapitulace.Cells["O" + I_R.ToString()].Formula = "=M" + I_R.ToString() + "+N" + I_R.ToString();
                wsRekapitulace.Cells["O" + I_R.ToString()].SetStyle(styleSumaSk, stylePriUkladaniZmen);
                style = wsRekapitulace.Cells["O" + I_R.ToString()].GetStyle();
                style.ForegroundColor = modra;
                style.Font.IsBold = true;
                wsRekapitulace.Cells["O" + I_R.ToString()].SetStyle(style, false);

                wsRekapitulace.Cells["P" + I_R.ToString()].Formula = "=ABS(M" + I_R.ToString() + ")+N" + I_R.ToString();
                wsRekapitulace.Cells["P" + I_R.ToString()].SetStyle(styleSumaSk, stylePriUkladaniZmen);
                style = wsRekapitulace.Cells["P" + I_R.ToString()].GetStyle();
                style.ForegroundColor = modra;
                style.Font.IsBold = true;
                wsRekapitulace.Cells["P" + I_R.ToString()].SetStyle(style, false);

                // Group 4 mirrors group 3. S is the signed sum and T=ABS(Q)+R, which feeds the Q5
                // check through T13.
                wsRekapitulace.Cells["Q" + I_R.ToString()].PutValue(drRow["ctyri_zap"]);
                wsRekapitulace.Cells["Q" + I_R.ToString()].SetStyle(styleSumaSk, stylePriUkladaniZmen);
                wsRekapitulace.Cells["R" + I_R.ToString()].PutValue(drRow["ctyri_kl"]);
                wsRekapitulace.Cells["R" + I_R.ToString()].SetStyle(styleSumaSk, stylePriUkladaniZmen);
                wsRekapitulace.Cells["S" + I_R.ToString()].Formula = "=Q" + I_R.ToString() + "+R" + I_R.ToString();
                wsRekapitulace.Cells["S" + I_R.ToString()].SetStyle(styleSumaSk, stylePriUkladaniZmen);
                style = wsRekapitulace.Cells["S" + I_R.ToString()].GetStyle();
                style.ForegroundColor = zlutaSvetla;
                style.Font.IsBold = true;
                wsRekapitulace.Cells["S" + I_R.ToString()].SetStyle(style, false);

                wsRekapitulace.Cells["T" + I_R.ToString()].Formula = "=ABS(Q" + I_R.ToString() + ")+R" + I_R.ToString();
                wsRekapitulace.Cells["T" + I_R.ToString()].SetStyle(styleSumaSk, stylePriUkladaniZmen);
                style = wsRekapitulace.Cells["T" + I_R.ToString()].GetStyle();
                style.ForegroundColor = zlutaSvetla;
                style.Font.IsBold = true;
                wsRekapitulace.Cells["T" + I_R.ToString()].SetStyle(style, false);

                // Group 5 has X=ABS(U)+V and W=X/D4, with an IF that returns 0 instead of a
                // division error when D4 is 0. With U=-10, V=40 and D4=1000, X is 50 and W is
                // 0.05.
                wsRekapitulace.Cells["U" + I_R.ToString()].PutValue(drRow["pet_zap"]);
                wsRekapitulace.Cells["U" + I_R.ToString()].SetStyle(styleSumaSk, stylePriUkladaniZmen);
                wsRekapitulace.Cells["V" + I_R.ToString()].PutValue(drRow["pet_kl"]);
                wsRekapitulace.Cells["V" + I_R.ToString()].SetStyle(styleSumaSk, stylePriUkladaniZmen);
                wsRekapitulace.Cells["W" + I_R.ToString()].Formula = "=IF(D4=0,0,  (X" + I_R.ToString() + "/D4))";
                wsRekapitulace.Cells["W" + I_R.ToString()].SetStyle(styleOkrajeNumber, stylePriUkladaniZmen);
                wsRekapitulace.Cells["X" + I_R.ToString()].Formula = "=ABS(U" + I_R.ToString() + ")+V" + I_R.ToString();
                wsRekapitulace.Cells["X" + I_R.ToString()].SetStyle(styleSumaSk, stylePriUkladaniZmen);
                style = wsRekapitulace.Cells["X" + I_R.ToString()].GetStyle();
                style.ForegroundColor = zlutaProVyjimky;
                style.Font.IsBold = true;
                wsRekapitulace.Cells["X" + I_R.ToString()].SetStyle(style, false);
                style = wsRekapitulace.Cells["W" + I_R.ToString()].GetStyle();
                style.ForegroundColor = zlutaProVyjimky;
                style.Font.IsBold = true;
                wsRekapitulace.Cells["W" + I_R.ToString()].SetStyle(style, false);

                // Group 6 has only a positive column. Its value enters E but no limit check.
                wsRekapitulace.Cells["Y" + I_R.ToString()].PutValue(drRow["sest"]);
                wsRekapitulace.Cells["Y" + I_R.ToString()].SetStyle(styleSumaSk, stylePriUkladaniZmen);

                // Only a DateTime value is written to Z, cut to its date part; DBNull or any other
                // type leaves Z empty. Z gets the boxed style in both cases and then the
                // dd.mm.yyyy pattern, so an empty Z keeps the table borders.
                if (drRow["schvaleno"] is DateTime)
                {
                    wsRekapitulace.Cells["Z" + I_R.ToString()].PutValue(System.Convert.ToDateTime(drRow["schvaleno"]).Date);
                    wsRekapitulace.Cells["Z" + I_R.ToString()].SetStyle(styleSumaSk, stylePriUkladaniZmen);
                }
                wsRekapitulace.Cells["Z" + I_R.ToString()].SetStyle(styleSumaSk, stylePriUkladaniZmen);

                Style datumStyle = wsRekapitulace.Cells["Z" + I_R.ToString()].GetStyle();
                datumStyle.Custom = "dd.mm.yyyy";
                wsRekapitulace.Cells["Z" + I_R.ToString()].SetStyle(datumStyle, stylePriUkladaniZmen);

                // Row fill by approval date. A DateTime before the fixed cutoff gets
                // SedaZBVSDataSchvaleni, a DateTime on or after it keeps its fills, and a
                // non-DateTime value gets RuzovaZBVBezDataSchvaleni. The loop builds cell names
                // from vratPismeno(i) for i from 1 to 26, skipping 6, 15, 16, 19, 20, 23 and 24,
                // so those cells keep their current fill.
                var dw = 26;
                if (drRow["schvaleno"] is DateTime)
                {
                    if (System.Convert.ToDateTime(drRow["schvaleno"]).Date < new DateTime(2020, 1, 1)) //nasteveni barev pro ZBV s datem schvaleni do 31.12.2019
                    {
                        for (int i = 1; i <= dw; i++)
                        {
                            if ((i != 24) && (i != 23) && (i != 20) && (i != 19) && (i != 16) && (i != 15) && (i != 6))
                            {
                                style = wsRekapitulace.Cells[vratPismeno(i) + I_R.ToString()].GetStyle();
                                style.ForegroundColor = SedaZBVSDataSchvaleni;
                                style.Pattern = BackgroundType.Solid;
                                wsRekapitulace.Cells[vratPismeno(i) + I_R.ToString()].SetStyle(style, stylePriUkladaniZmen);
                            }
                        }
                    }
                }
                else
                {
                    for (int i = 1; i <= dw; i++)
                    {
                        if ((i != 24) && (i != 23) && (i != 20) && (i != 19) && (i != 16) && (i != 15) && (i != 6)) //nasteveni barev pro ZBV bez datumu schvaleni
                        {
                            style = wsRekapitulace.Cells[vratPismeno(i) + I_R.ToString()].GetStyle();
                            style.ForegroundColor = RuzovaZBVBezDataSchvaleni;
                            style.Pattern = BackgroundType.Solid;
                            wsRekapitulace.Cells[vratPismeno(i) + I_R.ToString()].SetStyle(style, stylePriUkladaniZmen);
                        }

                    }
                }

                // I_R advances only after every cell of the record is written, so all cells of one
                // record share a row.
                I_R += 1;
            }



            // The note and the legend are placed relative to I_R. With ten records in rows 14 to
            // 23, I_R is 24, so Poznámka is in row 26, Legenda in row 28, and the three legend
            // lines in rows 30 to 32.
            Aspose.Cells.Cells cs = wsRekapitulace.Cells;
            string sloupecPoznamky = "A";

            cs[sloupecPoznamky + (I_R + 2).ToString()].PutValue("Poznámka:");
            style = wsRekapitulace.Cells["A" + (I_R + 2).ToString()].GetStyle();
            style.Font.IsBold = true;
            style.Font.Size = 12;
            wsRekapitulace.Cells["A" + (I_R + 2).ToString()].SetStyle(style, false);
            // The note row's C cell holds the disclaimer in 10 pt. It is neither wrapped nor
            // merged, so the text runs over the empty cells to its right.
            wsRekapitulace.Cells["C" + (I_R + 2).ToString()].PutValue("Formulář má informativní charakter a zobrazuje stav k datu předložení Evidenčního listu vyhrazené změny, Evidenčního listu smluvních kompenzačních nároků či Změnového listu ke schválení.");
            style = wsRekapitulace.Cells["C" + (I_R + 2).ToString()].GetStyle();
            style.Font.Size = 10;
            wsRekapitulace.Cells["C" + (I_R + 2).ToString()].SetStyle(style, false);

            wsRekapitulace.Cells["A" + (I_R + 4).ToString()].PutValue("Legenda:");
            style = wsRekapitulace.Cells["A" + (I_R + 4).ToString()].GetStyle();
            style.Font.IsBold = true;
            style.Font.Size = 12;
            wsRekapitulace.Cells["A" + (I_R + 4).ToString()].SetStyle(style, false);

            // Legend swatches: A at I_R+6 gets the grey fill and A at I_R+8 the pink one, matching
            // the data row fills. The middle line at I_R+7 gets no swatch, matching rows dated on
            // or after the cutoff, which keep their normal fill.
            style = wsRekapitulace.Cells["A" + (I_R + 6).ToString()].GetStyle();
            style.ForegroundColor = SedaZBVSDataSchvaleni;
            style.Pattern = BackgroundType.Solid;
            wsRekapitulace.Cells["A" + (I_R + 6).ToString()].SetStyle(style, stylePriUkladaniZmen);
            wsRekapitulace.Cells["C" + (I_R + 6).ToString()].PutValue("ZBV s datumem schválení do 31.12.2019");
            wsRekapitulace.Cells["C" + (I_R + 7).ToString()].PutValue("ZBV s datumem schválení od 1.1.2020");
            wsRekapitulace.Cells["C" + (I_R + 8).ToString()].PutValue("ZBV bez datumu schválení:");
            style = wsRekapitulace.Cells["A" + (I_R + 8).ToString()].GetStyle();
            style.ForegroundColor = RuzovaZBVBezDataSchvaleni;
            style.Pattern = BackgroundType.Solid;
            wsRekapitulace.Cells["A" + (I_R + 8).ToString()].SetStyle(style, stylePriUkladaniZmen);

            style = wsRekapitulace.Cells["A" + (I_R + 2).ToString()].GetStyle();
            style.Font.IsBold = true;
            style.Font.Size = 12;
            wsRekapitulace.Cells["A" + (I_R + 2).ToString()].SetStyle(style, false);


            // Row 13 is the totals row. It is written after the loop because its SUM ranges end at
            // I_R-1, the last data row. With records in rows 14 to 23 the range is D14:D23; with
            // an empty view I_R stays 14 and the range written is D14:D13.
            wsRekapitulace.Cells["A13"].SetStyle(styleNazevSk);
            wsRekapitulace.Cells["B13"].SetStyle(styleNazevSk);

            wsRekapitulace.Cells["C13"].PutValue(".....................................................................................");
            wsRekapitulace.Cells["C13"].SetStyle(styleNazevSk);

            wsRekapitulace.Cells["D13"].Formula = "=SUM(D14:D" + (I_R - 1).ToString() + ")";
            wsRekapitulace.Cells["D13"].SetStyle(styleSumaSk, stylePriUkladaniZmen);
            wsRekapitulace.Cells["E13"].Formula = "=SUM(E14:E" + (I_R - 1).ToString() + ")";
            wsRekapitulace.Cells["E13"].SetStyle(styleSumaSk, stylePriUkladaniZmen);
            // The derived totals repeat the per-row formulas on the column totals rather than
            // summing the per-row results. For example, with M14=-20 and M15=-30, M13 is -50 and
            // P13 is 50+N13. This equals the sum of column P only while every M value is zero or
            // negative, as the row 11 heading requires.
            wsRekapitulace.Cells["F13"].Formula = "=D13+E13";
            wsRekapitulace.Cells["F13"].SetStyle(styleSumaSk, stylePriUkladaniZmen);
            wsRekapitulace.Cells["G13"].Formula = "=SUM(G14:G" + (I_R - 1).ToString() + ")";
            wsRekapitulace.Cells["G13"].SetStyle(styleSumaSk, stylePriUkladaniZmen);
            wsRekapitulace.Cells["H13"].Formula = "=SUM(H14:H" + (I_R - 1).ToString() + ")";
            wsRekapitulace.Cells["H13"].SetStyle(styleSumaSk, stylePriUkladaniZmen);
            wsRekapitulace.Cells["I13"].Formula = "=H13+G13";
            wsRekapitulace.Cells["I13"].SetStyle(styleSumaSk, stylePriUkladaniZmen);
            wsRekapitulace.Cells["J13"].Formula = "=SUM(J14:J" + (I_R - 1).ToString() + ")";
            wsRekapitulace.Cells["J13"].SetStyle(styleSumaSk, stylePriUkladaniZmen);
            wsRekapitulace.Cells["K13"].Formula = "=SUM(K14:K" + (I_R - 1).ToString() + ")";
            wsRekapitulace.Cells["K13"].SetStyle(styleSumaSk, stylePriUkladaniZmen);
            wsRekapitulace.Cells["L13"].Formula = "=J13+K13";
            wsRekapitulace.Cells["L13"].SetStyle(styleSumaSk, stylePriUkladaniZmen);
            wsRekapitulace.Cells["M13"].Formula = "=SUM(M14:M" + (I_R - 1).ToString() + ")";
            wsRekapitulace.Cells["M13"].SetStyle(styleSumaSk, stylePriUkladaniZmen);
            wsRekapitulace.Cells["N13"].Formula = "=SUM(N14:N" + (I_R - 1).ToString() + ")";
            wsRekapitulace.Cells["N13"].SetStyle(styleSumaSk, stylePriUkladaniZmen);
            wsRekapitulace.Cells["O13"].Formula = "=M13+N13";
            wsRekapitulace.Cells["O13"].SetStyle(styleSumaSk, stylePriUkladaniZmen);
            wsRekapitulace.Cells["P13"].Formula = "=ABS(M13)+N13";
            wsRekapitulace.Cells["P13"].SetStyle(styleSumaSk, stylePriUkladaniZmen);
            wsRekapitulace.Cells["Q13"].Formula = "=SUM(Q14:Q" + (I_R - 1).ToString() + ")";
            wsRekapitulace.Cells["Q13"].SetStyle(styleSumaSk, stylePriUkladaniZmen);
            wsRekapitulace.Cells["R13"].Formula = "=SUM(R14:R" + (I_R - 1).ToString() + ")";
            wsRekapitulace.Cells["R13"].SetStyle(styleSumaSk, stylePriUkladaniZmen);
            wsRekapitulace.Cells["S13"].Formula = "=Q13+R13";
            wsRekapitulace.Cells["S13"].SetStyle(styleSumaSk, stylePriUkladaniZmen);
            wsRekapitulace.Cells["T13"].Formula = "=ABS(Q13)+R13";
            wsRekapitulace.Cells["T13"].SetStyle(styleSumaSk, stylePriUkladaniZmen);
            wsRekapitulace.Cells["U13"].Formula = "=SUM(U14:U" + (I_R - 1).ToString() + ")";
            wsRekapitulace.Cells["V13"].SetStyle(styleSumaSk, stylePriUkladaniZmen);
            wsRekapitulace.Cells["V13"].Formula = "=SUM(V14:V" + (I_R - 1).ToString() + ")";
            wsRekapitulace.Cells["U13"].SetStyle(styleSumaSk, stylePriUkladaniZmen);
            // W13 is X13 as a share of D4, guarded to 0 when D4 is 0. It is the value the W13
            // conditional rule compares with 0,15.
            wsRekapitulace.Cells["W13"].Formula = "= IF(D4=0,0, (X13/D4))";
            wsRekapitulace.Cells["W13"].SetStyle(styleOkrajeNumber, stylePriUkladaniZmen);
            wsRekapitulace.Cells["X13"].Formula = "=ABS(U13)+V13";
            wsRekapitulace.Cells["X13"].SetStyle(styleSumaSk, stylePriUkladaniZmen);
            wsRekapitulace.Cells["Y13"].Formula = "=SUM(Y14:Y" + (I_R - 1).ToString() + ")";
            wsRekapitulace.Cells["Y13"].SetStyle(styleSumaSk, stylePriUkladaniZmen);

            // Hidden helpers. AB13 and AC13 sum the group 5 negative and positive amounts of rows
            // whose Z date is before the fixed cutoff, and AD13 combines them as ABS(AB13)+AC13.
            // Empty Z cells do not match the less-than criterion, so undated rows are left out.
            // AD14 counts rows dated on or after the cutoff plus empty Z cells, and Y7 reads it.
            wsRekapitulace.Cells["AB13"].Formula = "=SUMIF(Z14:Z" + (I_R - 1).ToString() + ",\"<\"" + " & DATE(2020,1,1)  , U14:U" + (I_R - 1).ToString() + ")";
            wsRekapitulace.Cells["AC13"].Formula = "=SUMIF(Z14:Z" + (I_R - 1).ToString() + ",\"<\"" + " & DATE(2020,1,1)  ,V14:V" + (I_R - 1).ToString() + ")";
            wsRekapitulace.Cells["AD13"].Formula = "=ABS(AB13) + AC13";
            wsRekapitulace.Cells["AD14"].Formula = "=COUNTIF(Z14:Z" + (I_R - 1).ToString() + ",\">=\"" + " & DATE(2020,1,1) ) + COUNTIF(Z14:Z" + (I_R - 1).ToString() + ",\"\")";




            // Row 13 fills follow the group colours of rows 9 to 12: zluta for A to F, then
            // cervena, zlutaSyta, modra, zlutaSvetla, zlutaProVyjimky and sedoBílá for groups 1 to
            // 6. Each is applied on a read-back copy after the full-flag styling.
            style = wsRekapitulace.Cells["A13"].GetStyle();
            style.ForegroundColor = zluta;
            style.Font.IsBold = true;
            wsRekapitulace.Cells["A13"].SetStyle(style, false);
            style = wsRekapitulace.Cells["B13"].GetStyle();
            style.ForegroundColor = zluta;
            style.Font.IsBold = true;
            wsRekapitulace.Cells["B13"].SetStyle(style, false);
            style = wsRekapitulace.Cells["C13"].GetStyle();
            style.ForegroundColor = zluta;
            style.Font.IsBold = true;
            wsRekapitulace.Cells["C13"].SetStyle(style, false);
            style = wsRekapitulace.Cells["D13"].GetStyle();
            style.Font.IsBold = true;
            style.ForegroundColor = zluta;
            wsRekapitulace.Cells["D13"].SetStyle(style, false);
            style = wsRekapitulace.Cells["E13"].GetStyle();
            style.ForegroundColor = zluta;
            style.Font.IsBold = true;
            wsRekapitulace.Cells["E13"].SetStyle(style, false);
            style = wsRekapitulace.Cells["F13"].GetStyle();
            style.ForegroundColor = zluta;
            style.Font.IsBold = true;
            wsRekapitulace.Cells["F13"].SetStyle(style, false);
            style = wsRekapitulace.Cells["G13"].GetStyle();
            style.ForegroundColor = cervena;
            style.Font.IsBold = true;
            wsRekapitulace.Cells["G13"].SetStyle(style, false);
            style = wsRekapitulace.Cells["H13"].GetStyle();
            style.ForegroundColor = cervena;
            style.Font.IsBold = true;
            wsRekapitulace.Cells["H13"].SetStyle(style, false);
            style = wsRekapitulace.Cells["I13"].GetStyle();
            style.ForegroundColor = cervena;
            style.Font.IsBold = true;
            wsRekapitulace.Cells["I13"].SetStyle(style, false);
            style = wsRekapitulace.Cells["J13"].GetStyle();
            style.ForegroundColor = zlutaSyta;
            style.Font.IsBold = true;
            wsRekapitulace.Cells["J13"].SetStyle(style, false);
            style = wsRekapitulace.Cells["K13"].GetStyle();
            style.ForegroundColor = zlutaSyta;
            style.Font.IsBold = true;
            wsRekapitulace.Cells["K13"].SetStyle(style, false);
            style = wsRekapitulace.Cells["L13"].GetStyle();
            style.ForegroundColor = zlutaSyta;
            style.Font.IsBold = true;
            wsRekapitulace.Cells["L13"].SetStyle(style, false);
            style = wsRekapitulace.Cells["M13"].GetStyle();
            style.ForegroundColor = modra;
            style.Font.IsBold = true;
            wsRekapitulace.Cells["M13"].SetStyle(style, false);
            style = wsRekapitulace.Cells["N13"].GetStyle();
            style.ForegroundColor = modra;
            style.Font.IsBold = true;
            wsRekapitulace.Cells["N13"].SetStyle(style, false);
            style = wsRekapitulace.Cells["O13"].GetStyle();
            style.ForegroundColor = modra;
            style.Font.IsBold = true;
            wsRekapitulace.Cells["O13"].SetStyle(style, false);
            style = wsRekapitulace.Cells["P13"].GetStyle();
            style.ForegroundColor = modra;
            style.Font.IsBold = true;
            wsRekapitulace.Cells["P13"].SetStyle(style, false);
            style = wsRekapitulace.Cells["Q13"].GetStyle();
            style.ForegroundColor = zlutaSvetla;
            style.Font.IsBold = true;
            wsRekapitulace.Cells["Q13"].SetStyle(style, false);
            style = wsRekapitulace.Cells["R13"].GetStyle();
            style.ForegroundColor = zlutaSvetla;
            style.Font.IsBold = true;
            wsRekapitulace.Cells["R13"].SetStyle(style, false);
            style = wsRekapitulace.Cells["S13"].GetStyle();
            style.ForegroundColor = zlutaSvetla;
            style.Font.IsBold = true;
            wsRekapitulace.Cells["S13"].SetStyle(style, false);
            style = wsRekapitulace.Cells["T13"].GetStyle();
            style.ForegroundColor = zlutaSvetla;
            style.Font.IsBold = true;
            wsRekapitulace.Cells["T13"].SetStyle(style, false);
            style = wsRekapitulace.Cells["U13"].GetStyle();
            style.ForegroundColor = zlutaProVyjimky;
            style.Font.IsBold = true;
            wsRekapitulace.Cells["U13"].SetStyle(style, false);
            style = wsRekapitulace.Cells["V13"].GetStyle();
            style.ForegroundColor = zlutaProVyjimky;
            style.Font.IsBold = true;
            wsRekapitulace.Cells["V13"].SetStyle(style, false);
            style = wsRekapitulace.Cells["W13"].GetStyle();
            style.ForegroundColor = zlutaProVyjimky;
            style.Font.IsBold = true;
            wsRekapitulace.Cells["W13"].SetStyle(style, false);
            style = wsRekapitulace.Cells["X13"].GetStyle();
            style.ForegroundColor = zlutaProVyjimky;
            style.Font.IsBold = true;
            wsRekapitulace.Cells["X13"].SetStyle(style, false);
            style = wsRekapitulace.Cells["Y13"].GetStyle();
            style.ForegroundColor = sedoBílá;
            style.Font.IsBold = true;
            wsRekapitulace.Cells["Y13"].SetStyle(style, false);
            //nastavení hlaviček
            wsRekapitulace.Cells["W3"].Value = "od 1.1.2020";
            // Headings V3 to Y3 pair each group 5 check with a period. V and X use AD13, which
            // covers only rows before the cutoff. W and Y use X13, the total of all rows in the
            // table.
            wsRekapitulace.Cells["V3"].Value = "do 31.12.2019";
            wsRekapitulace.Cells["X3"].Value = "a max. 149 224 000 Kč" + "\n" + "do 31.12.2019";
            wsRekapitulace.Cells["Y3"].Value = "a max. 137 366 000 Kč" + "\n" + "od 1.1.2020";

            // Top-block formulas. D5 is the current price: D4 plus the totals of negative and
            // positive changes. D6 to D8 divide the current price and the group 1 and group 2
            // totals by D4, returning 0 when D4 is 0. With D4=1 000 000, D13=-50 000 and E13=120
            // 000, D5 is 1 070 000 and D6 is 1.07.
            wsRekapitulace.Cells["D5"].Formula = "= D4+D13+E13";
            wsRekapitulace.Cells["D6"].Formula = "= IF(D4=0,0,  D5/D4)";
            wsRekapitulace.Cells["D7"].Formula = "= IF(D4=0,0,  I13/D4)";
            wsRekapitulace.Cells["D8"].Formula = "= IF(D4=0,0,  L13/D4)";
            // D9 is 15 % of D4 and is the base for the caps computed in V4 to W5.
            wsRekapitulace.Cells["D9"].Formula = "= D4*0.15";

            // K4 is the signed sum of groups 3 and 4 (O13+S13). K5 shows limit překročen (limit
            // exceeded) when K4/D4 is above 30 %, and the ratio otherwise. With D4=1 000 000 and
            // K4=250 000, K5 shows 0.25. With K4=-400 000 it shows -0.4, because the test is on
            // the signed ratio.
            wsRekapitulace.Cells["K4"].Formula = "= O13+S13";
            wsRekapitulace.Cells["K5"].Formula = "=IF((K4 /D4) > 30 %, " + '"' + "limit překročen" + '"' + ", K4 /D4)";
            wsRekapitulace.Cells["K6"].Formula = "= D4*0.3 ";

            // The 50 % checks use the absolute sums P13 for group 3 and T13 for group 4, so both
            // negative and positive changes count. With P13=600 000 and D4=1 000 000 the ratio is
            // 0.6, above 50 %, and Q4 shows limit překročen. Q6 shows half of D4 as an amount.
            wsRekapitulace.Cells["Q4"].Formula = "=IF((P13/D4)>50%," + '"' + "limit překročen" + '"' + ",P13/D4)";
            wsRekapitulace.Cells["Q5"].Formula = "=IF((T13/D4)>50%," + '"' + "limit překročen" + '"' + ",T13/D4)";
            wsRekapitulace.Cells["Q6"].Formula = "= D4*0.5";

            // X6 shows the share of AD13 in D4. If that share is above 15 % it shows a fixed text
            // instead, and if AD13 exceeds V4 it shows limit, the formatted V4 and překročen on
            // two lines. With D4=1 000 000, V4=150 000 and AD13=120 000, X6 shows 0.12.
            wsRekapitulace.Cells["X6"].Formula = "=IF((AD13/D4)>15%,"
                + '"' + "limit 15 % překročen" + '"'
                + ",IF(AD13>V4,CONCATENATE(" + '"' + "limit " +
                '"' + ",TEXT(V4," + '"' + "0 000 Kč" + '"' + ")," + '"' + "\n" + "překročen" + '"' + "),AD13/D4))";
            // Y6 applies the same tests to X13, the total of all group 5 rows, against W4.
            wsRekapitulace.Cells["Y6"].Formula = "=IF((X13/D4)>15%,"
                + '"' + "limit 15 % překročen" + '"'
                + ",IF(X13>W4,CONCATENATE(" + '"' + "limit " +
                '"' + ",TEXT(W4," + '"' + "0 000 Kč" + '"' + ")," + '"' + "\n" + "překročen" + '"' + "),X13/D4))";

            // V4 and W4 cap D9 at the two fixed amounts that the X3 and Y3 headings also show. A
            // D9 below a cap is kept as is, for example D9=150 000 stays 150 000, and a D9 at or
            // above the cap shows the cap. V5 and W5 repeat the same formulas.
            wsRekapitulace.Cells["V4"].Formula = "=IF(D9>=149224000,149224000,D9)";
            wsRekapitulace.Cells["W4"].Formula = "=IF(D9>=137366000,137366000,D9)";

            // X4 shows AD13 itself, or a text naming V4 when AD13 exceeds it. The $ anchors keep
            // V4 fixed if the formula is copied elsewhere. Y4 does the same with X13 against W4.
            wsRekapitulace.Cells["X4"].Formula = "=IF(AD13>V4,CONCATENATE(" + '"' + "limit " +
                '"' + ",TEXT($V$4," + '"' + "0 000 Kč" + '"' +
                ')' + "," + '"' + " překročen" + '"' + "),AD13)";
            wsRekapitulace.Cells["Y4"].Formula = "=IF(X13>W4,CONCATENATE(" + '"' + "limit " +
                '"' + ",TEXT($W$4," + '"' + "0 000 Kč" + '"' +
                ')' + "," + '"' + " překročen" + '"' + "),X13)";

            wsRekapitulace.Cells["V5"].Formula = "=IF(D9>=149224000,149224000,D9)";
            wsRekapitulace.Cells["W5"].Formula = "=IF(D9>=137366000,137366000,D9)";
            // Remaining room under each cap: X5 is V5-AD13 and Y5 is W5-X13. They go negative once
            // the total passes the cap. With V5=150 000 and AD13=120 000, X5 is 30 000.
            wsRekapitulace.Cells["X5"].Formula = "= V5 - AD13";
            wsRekapitulace.Cells["Y5"].Formula = "= W5 - X13";

            // X7 status, tested in order. Above 15 % of D4 and above V4 gives the all-limits text.
            // Only above 15 % gives the 15 % text with the gap ABS(V5-AD13). Reaching V4 gives the
            // text naming V4 and the same gap. Otherwise it shows OK v limitu. With AD13=120 000,
            // D4=1 000 000 and V4=150 000, no branch fires and X7 shows OK v limitu.
            wsRekapitulace.Cells["X7"].Formula = "=IF(AND((AD13/D4)>15%,AD13>V4),"
                + '"' + "Překročeny všechny limity !!!" + '"'
                + ",IF((AD13/D4)>15%,CONCATENATE(" + '"' + "Překročen limit 15 % o " +
                '"' + ",TEXT(ABS(V5-AD13)," + '"' + "0 000 Kč" + '"' + "))"
                +
            ",IF(OR(X4=" + '"' + "limit překročen" + '"' + ",AD13>=V4),CONCATENATE(" + '"' + "Překročen limit " + '"' + ",TEXT(V4," + '"' + "0 000 Kč" + '"' +
                ")," + '"' + " o " + '"' + ",TEXT(ABS(V5-AD13)," + '"' + "0 000 Kč" + '"' +
                "))," + '"' + "OK v limitu" + '"' + ")))";

            // Y7 follows the same order for X13 against W4. Its third branch also fires when X13
            // reaches V4, or when AD14 reports a later-dated or undated row and either Y4 equals
            // limit překročen or X13 reaches W4.
            wsRekapitulace.Cells["Y7"].Formula = "=IF(AND((X13/D4)>15%,X13>W4),"
                + '"' + "Překročeny všechny limity !!!" + '"'
                + ",IF((X13/D4)>15%,CONCATENATE(" + '"' + "Překročen limit 15 % o " +
                '"' + ",TEXT(ABS(W5-X13)," + '"' + "0 000 Kč" + '"' + "))"
                +
            ",IF(OR(X13>=V4, AND (AD14>0, OR(Y4=" + '"' + "limit překročen" + '"' + ",X13>=W4))),CONCATENATE(" + '"' + "Překročen limit " + '"' + ",TEXT(W4," +
            '"' + "0 000 Kč" + '"' + ")," + '"' + " o " + '"' + ",TEXT(ABS(W5-X13)," + '"' + "0 000 Kč" + '"' + "))," + '"' + "OK v limitu" + '"' + ")))";

            // X7 and Y7 wrap and centre vertically; row 7 was given 60 points so the longer status
            // texts fit.
            style = wsRekapitulace.Cells["X7"].GetStyle();
            style.VerticalAlignment = TextAlignmentType.Center;
            style.IsTextWrapped = true;
            wsRekapitulace.Cells["X7"].SetStyle(style, stylePriUkladaniZmen);
            style = wsRekapitulace.Cells["Y7"].GetStyle();
            style.VerticalAlignment = TextAlignmentType.Center; ;
            style.IsTextWrapped = true;
            wsRekapitulace.Cells["Y7"].SetStyle(style, stylePriUkladaniZmen);


            StyleFlag priznakyBezZalomeni = new StyleFlag();
            priznakyBezZalomeni.WrapText = false;
            priznakyBezZalomeni.Font = false;

            // X6 and Y6 take the boxed number style, then a wrapped copy with built-in Number 10.
            // The ratio branch then displays as a percentage, and the text branches wrap.
            wsRekapitulace.Cells["X6"].SetStyle(styleSumaSk3);
            style = wsRekapitulace.Cells["X6"].GetStyle();
            style.IsTextWrapped = true;
            style.Number = 10;
            wsRekapitulace.Cells["X6"].SetStyle(style, true);


            wsRekapitulace.Cells["Y6"].SetStyle(styleSumaSk3);
            style = wsRekapitulace.Cells["Y6"].GetStyle();
            style.IsTextWrapped = true;
            style.Number = 10;
            wsRekapitulace.Cells["Y6"].SetStyle(style, true);


            // D5 to D8 take the boxed number style. D6 to D8 then use built-in format 10 because
            // they are ratios, so D6=1.07 displays as 107.00%. D9 is given built-in format 7 on
            // its existing style.
            wsRekapitulace.Cells["D5"].SetStyle(styleSumaSk3);
            wsRekapitulace.Cells["D6"].SetStyle(styleSumaSk3);
            style = wsRekapitulace.Cells["D6"].GetStyle();
            style.Number = 10;
            wsRekapitulace.Cells["D6"].SetStyle(style, true);
            wsRekapitulace.Cells["D7"].SetStyle(styleSumaSk3);
            style = wsRekapitulace.Cells["D7"].GetStyle();
            style.Number = 10;
            wsRekapitulace.Cells["D7"].SetStyle(style, true);
            wsRekapitulace.Cells["D8"].SetStyle(styleSumaSk3);
            style = wsRekapitulace.Cells["D8"].GetStyle();
            style.Number = 10;
            wsRekapitulace.Cells["D8"].SetStyle(style, true);
            style = wsRekapitulace.Cells["D9"].GetStyle();
            style.Number = 7;
            wsRekapitulace.Cells["D9"].SetStyle(style, true);

            // K4 and K6 are amounts and K5 is a ratio, so K5 gets built-in format 10 and K6 format
            // 7, as in column D.
            wsRekapitulace.Cells["K4"].SetStyle(styleSumaSk3);
            wsRekapitulace.Cells["K5"].SetStyle(styleSumaSk3);
            style = wsRekapitulace.Cells["K5"].GetStyle();
            style.Number = 10;
            wsRekapitulace.Cells["K5"].SetStyle(style, true);
            wsRekapitulace.Cells["K6"].SetStyle(styleSumaSk3);
            style = wsRekapitulace.Cells["K6"].GetStyle();
            style.Number = 7;
            wsRekapitulace.Cells["K6"].SetStyle(style, true);

            // Q4 and Q5 are ratios and get built-in format 10. Q6 is an amount and gets format 7.
            wsRekapitulace.Cells["Q4"].SetStyle(styleSumaSk3);
            style = wsRekapitulace.Cells["Q4"].GetStyle();
            style.Number = 10;
            wsRekapitulace.Cells["Q4"].SetStyle(style, true);
            wsRekapitulace.Cells["Q5"].SetStyle(styleSumaSk3);
            style = wsRekapitulace.Cells["Q5"].GetStyle();
            style.Number = 10;
            wsRekapitulace.Cells["Q5"].SetStyle(style, true);
            wsRekapitulace.Cells["Q6"].SetStyle(styleSumaSk3);
            style = wsRekapitulace.Cells["Q6"].GetStyle();
            style.Number = 7;
            wsRekapitulace.Cells["Q6"].SetStyle(style, true);

            // W6 gets the boxed number style, 10 pt and the group 5 fill. The V3 to Y3 headings
            // get the centred caption style, with X3 and Y3 also set to 10 pt and the same fill.
            wsRekapitulace.Cells["W6"].SetStyle(styleSumaSk3);
            wsRekapitulace.Cells["W3"].SetStyle(styleSumaSk2);
            wsRekapitulace.Cells["V3"].SetStyle(styleSumaSk2);

            style = wsRekapitulace.Cells["W6"].GetStyle();
            style.Font.Size = 10;
            style.ForegroundColor = zlutaProVyjimky;
            wsRekapitulace.Cells["W6"].SetStyle(style, true);

            wsRekapitulace.Cells["X3"].SetStyle(styleSumaSk2);
            style = wsRekapitulace.Cells["X3"].GetStyle();
            style.Font.Size = 10;
            style.ForegroundColor = zlutaProVyjimky;
            wsRekapitulace.Cells["X3"].SetStyle(style, true);
            wsRekapitulace.Cells["Y3"].SetStyle(styleSumaSk2);
            style = wsRekapitulace.Cells["Y3"].GetStyle();
            style.Font.Size = 10;
            style.ForegroundColor = zlutaProVyjimky;
            wsRekapitulace.Cells["Y3"].SetStyle(style, true);

            // The cap and remaining-room cells V4 to Y5 use built-in Number 5 on top of the boxed
            // style. The row 4 cells, which can show the long limit text, also wrap.
            wsRekapitulace.Cells["W4"].SetStyle(styleSumaSk3);
            style = wsRekapitulace.Cells["W4"].GetStyle();
            style.Number = 5;
            style.IsTextWrapped = true;
            wsRekapitulace.Cells["W4"].SetStyle(style, true);
            wsRekapitulace.Cells["V4"].SetStyle(styleSumaSk3);
            style = wsRekapitulace.Cells["V4"].GetStyle();
            style.Number = 5;
            style.IsTextWrapped = true;
            wsRekapitulace.Cells["V4"].SetStyle(style, true);
            wsRekapitulace.Cells["V5"].SetStyle(styleSumaSk3);
            style = wsRekapitulace.Cells["V5"].GetStyle();
            style.Number = 5;
            style.IsTextWrapped = true;
            wsRekapitulace.Cells["V5"].SetStyle(style, true);

            wsRekapitulace.Cells["X4"].SetStyle(styleSumaSk3);
            style = wsRekapitulace.Cells["X4"].GetStyle();
            style.Number = 5;
            style.IsTextWrapped = true;
            wsRekapitulace.Cells["X4"].SetStyle(style, true);
            wsRekapitulace.Cells["Y4"].SetStyle(styleSumaSk3);
            style = wsRekapitulace.Cells["Y4"].GetStyle();
            style.Number = 5;
            style.IsTextWrapped = true;
            wsRekapitulace.Cells["Y4"].SetStyle(style, true);

            wsRekapitulace.Cells["W5"].SetStyle(styleSumaSk3);
            style = wsRekapitulace.Cells["W5"].GetStyle();
            style.Number = 5;
            wsRekapitulace.Cells["W5"].SetStyle(style, true);

            wsRekapitulace.Cells["V5"].SetStyle(styleSumaSk3);
            style = wsRekapitulace.Cells["V5"].GetStyle();
            style.Number = 5;
            wsRekapitulace.Cells["V5"].SetStyle(style, true);

            wsRekapitulace.Cells["Y5"].SetStyle(styleSumaSk3);
            style = wsRekapitulace.Cells["Y5"].GetStyle();
            style.Number = 5;
            wsRekapitulace.Cells["Y5"].SetStyle(style, true);

            wsRekapitulace.Cells["X5"].SetStyle(styleSumaSk3);
            style = wsRekapitulace.Cells["X5"].GetStyle();
            style.Number = 5;
            wsRekapitulace.Cells["X5"].SetStyle(style, true);

            // A4 and B4 get only a medium top border, closing the top edge of the key columns
            // beside the boxed captions.
            style = wsRekapitulace.Cells["A4"].GetStyle();
            style.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
            wsRekapitulace.Cells["A4"].SetStyle(style, true);

            style = wsRekapitulace.Cells["B4"].GetStyle();
            style.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
            wsRekapitulace.Cells["B4"].SetStyle(style, true);

            // C7 and D7 take group 1's cervena, and C8 and D8 group 2's zlutaSyta, tying those
            // ratio rows to their group colours. C9 and D9 are made bold and vertically centred.
            style = wsRekapitulace.Cells["C7"].GetStyle();
            style.ForegroundColor = cervena;
            wsRekapitulace.Cells["C7"].SetStyle(style, true);

            style = wsRekapitulace.Cells["D7"].GetStyle();
            style.ForegroundColor = cervena;
            wsRekapitulace.Cells["D7"].SetStyle(style, true);

            style = wsRekapitulace.Cells["C8"].GetStyle();
            style.ForegroundColor = zlutaSyta;
            wsRekapitulace.Cells["C8"].SetStyle(style, true);

            style = wsRekapitulace.Cells["C9"].GetStyle();
            style.Font.IsBold = true;
            style.VerticalAlignment = TextAlignmentType.Center;
            wsRekapitulace.Cells["C9"].SetStyle(style, true);

            style = wsRekapitulace.Cells["D8"].GetStyle();
            style.ForegroundColor = zlutaSyta;
            wsRekapitulace.Cells["D8"].SetStyle(style, true);

            style = wsRekapitulace.Cells["D9"].GetStyle();
            style.Font.IsBold = true;
            style.VerticalAlignment = TextAlignmentType.Center;
            wsRekapitulace.Cells["D9"].SetStyle(style, true);

            // F5 to K5, the row of the 30 % ratio check, are filled with oranz.
            style = wsRekapitulace.Cells["F5"].GetStyle();
            style.ForegroundColor = oranz;
            wsRekapitulace.Cells["F5"].SetStyle(style, true);

            style = wsRekapitulace.Cells["G5"].GetStyle();
            style.ForegroundColor = oranz;
            wsRekapitulace.Cells["G5"].SetStyle(style, true);
            style = wsRekapitulace.Cells["H5"].GetStyle();
            style.ForegroundColor = oranz;
            wsRekapitulace.Cells["H5"].SetStyle(style, true);
            style = wsRekapitulace.Cells["I5"].GetStyle();
            style.ForegroundColor = oranz;
            wsRekapitulace.Cells["I5"].SetStyle(style, true);
            style = wsRekapitulace.Cells["J5"].GetStyle();
            style.ForegroundColor = oranz;
            wsRekapitulace.Cells["J5"].SetStyle(style, true);
            style = wsRekapitulace.Cells["K5"].GetStyle();
            style.ForegroundColor = oranz;
            wsRekapitulace.Cells["K5"].SetStyle(style, true);

            //Set the outline borders
            Range rangeOutline = wsRekapitulace.Cells.CreateRange("O4", "O6");
            // O4:O6 is outlined on the top, left and bottom. O4:O5 gets an extra bottom border,
            // which draws a line under row 5 inside the 50 % caption block.
            rangeOutline.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            rangeOutline.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            rangeOutline.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            wsRekapitulace.Cells.CreateRange("O4", "O5").SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, System.Drawing.Color.Black);

            // The 50 % rows take their group colours: row 4 from N to Q gets modra like group 3,
            // and row 5 gets zlutaSvetla like group 4.
            style = wsRekapitulace.Cells["N4"].GetStyle();
            style.ForegroundColor = modra;
            wsRekapitulace.Cells["N4"].SetStyle(style, true);
            style = wsRekapitulace.Cells["O4"].GetStyle();
            style.ForegroundColor = modra;
            wsRekapitulace.Cells["O4"].SetStyle(style, true);
            style = wsRekapitulace.Cells["P4"].GetStyle();
            style.ForegroundColor = modra;
            wsRekapitulace.Cells["P4"].SetStyle(style, true);
            style = wsRekapitulace.Cells["Q4"].GetStyle();
            style.ForegroundColor = modra;
            wsRekapitulace.Cells["Q4"].SetStyle(style, true);

            style = wsRekapitulace.Cells["N5"].GetStyle();
            style.ForegroundColor = zlutaSvetla;
            wsRekapitulace.Cells["N5"].SetStyle(style, true);
            style = wsRekapitulace.Cells["O5"].GetStyle();
            style.ForegroundColor = zlutaSvetla;
            wsRekapitulace.Cells["O5"].SetStyle(style, true);
            style = wsRekapitulace.Cells["P5"].GetStyle();
            style.ForegroundColor = zlutaSvetla;
            wsRekapitulace.Cells["P5"].SetStyle(style, true);
            style = wsRekapitulace.Cells["Q5"].GetStyle();
            style.ForegroundColor = zlutaSvetla;
            wsRekapitulace.Cells["Q5"].SetStyle(style, true);

            // Together with the settings further down, every cell of S4 to Y6 and the headings V3
            // to Y3 get the zlutaProVyjimky fill. The whole group 5 limit area therefore shares
            // group 5's colour.
            style = wsRekapitulace.Cells["S4"].GetStyle();
            style.ForegroundColor = zlutaProVyjimky;
            wsRekapitulace.Cells["S4"].SetStyle(style, true);
            style = wsRekapitulace.Cells["T4"].GetStyle();
            style.ForegroundColor = zlutaProVyjimky;
            wsRekapitulace.Cells["T4"].SetStyle(style, true);
            style = wsRekapitulace.Cells["U4"].GetStyle();
            style.ForegroundColor = zlutaProVyjimky;
            wsRekapitulace.Cells["U4"].SetStyle(style, true);
            style = wsRekapitulace.Cells["V4"].GetStyle();
            style.ForegroundColor = zlutaProVyjimky;
            wsRekapitulace.Cells["V4"].SetStyle(style, true);

            style = wsRekapitulace.Cells["V5"].GetStyle();
            style.ForegroundColor = zlutaProVyjimky;
            wsRekapitulace.Cells["V5"].SetStyle(style, true);

            style = wsRekapitulace.Cells["W3"].GetStyle();
            style.ForegroundColor = zlutaProVyjimky;
            wsRekapitulace.Cells["W3"].SetStyle(style, true);
            style = wsRekapitulace.Cells["V3"].GetStyle();
            style.ForegroundColor = zlutaProVyjimky;
            wsRekapitulace.Cells["V3"].SetStyle(style, true);


            style = wsRekapitulace.Cells["X4"].GetStyle();
            style.ForegroundColor = zlutaProVyjimky;
            wsRekapitulace.Cells["X4"].SetStyle(style, true);
            style = wsRekapitulace.Cells["Y4"].GetStyle();
            style.ForegroundColor = zlutaProVyjimky;
            wsRekapitulace.Cells["Y4"].SetStyle(style, true);

            style = wsRekapitulace.Cells["X5"].GetStyle();
            style.ForegroundColor = zlutaProVyjimky;
            wsRekapitulace.Cells["X5"].SetStyle(style, true);
            style = wsRekapitulace.Cells["Y5"].GetStyle();
            style.ForegroundColor = zlutaProVyjimky;
            wsRekapitulace.Cells["Y5"].SetStyle(style, true);
            style = wsRekapitulace.Cells["X6"].GetStyle();
            style.ForegroundColor = zlutaProVyjimky;
            wsRekapitulace.Cells["X6"].SetStyle(style, true);
            style = wsRekapitulace.Cells["Y6"].GetStyle();
            style.ForegroundColor = zlutaProVyjimky;
            wsRekapitulace.Cells["Y6"].SetStyle(style, true);

            style = wsRekapitulace.Cells["W4"].GetStyle();
            style.ForegroundColor = zlutaProVyjimky;
            wsRekapitulace.Cells["W4"].SetStyle(style, true);

            // X4 and X5 are made bold and vertically centred. R4 and R5, which hold the ABS
            // markers, are vertically centred.
            style = wsRekapitulace.Cells["X4"].GetStyle();
            style.Font.IsBold = true;
            style.VerticalAlignment = TextAlignmentType.Center;
            wsRekapitulace.Cells["X4"].SetStyle(style, true);
            style = wsRekapitulace.Cells["R4"].GetStyle();
            style.VerticalAlignment = TextAlignmentType.Center;
            wsRekapitulace.Cells["R4"].SetStyle(style, true);
            style = wsRekapitulace.Cells["R5"].GetStyle();
            style.VerticalAlignment = TextAlignmentType.Center;
            wsRekapitulace.Cells["R5"].SetStyle(style, true);

            style = wsRekapitulace.Cells["S5"].GetStyle();
            style.Pattern = BackgroundType.Solid;
            style.ForegroundColor = zlutaProVyjimky;
            wsRekapitulace.Cells["S5"].SetStyle(style, true);
            style = wsRekapitulace.Cells["T5"].GetStyle();
            style.ForegroundColor = zlutaProVyjimky;
            wsRekapitulace.Cells["T5"].SetStyle(style, true);
            style = wsRekapitulace.Cells["U5"].GetStyle();
            style.ForegroundColor = zlutaProVyjimky;
            wsRekapitulace.Cells["U5"].SetStyle(style, true);

            style = wsRekapitulace.Cells["W5"].GetStyle();
            style.ForegroundColor = zlutaProVyjimky;
            wsRekapitulace.Cells["W5"].SetStyle(style, true);
            style = wsRekapitulace.Cells["X5"].GetStyle();
            style.Font.IsBold = true;
            style.VerticalAlignment = TextAlignmentType.Center;
            wsRekapitulace.Cells["X5"].SetStyle(style, true);

            style = wsRekapitulace.Cells["S6"].GetStyle();
            style.Pattern = BackgroundType.Solid;
            style.ForegroundColor = zlutaProVyjimky;
            wsRekapitulace.Cells["S6"].SetStyle(style, true);
            style = wsRekapitulace.Cells["T6"].GetStyle();
            style.ForegroundColor = zlutaProVyjimky;
            wsRekapitulace.Cells["T6"].SetStyle(style, true);
            // U6 loses its right border and V6 its left border inside the merged T6:W6 caption.
            style = wsRekapitulace.Cells["U6"].GetStyle();
            style.ForegroundColor = zlutaProVyjimky;
            style.Borders[BorderType.RightBorder].LineStyle = CellBorderType.None;
            wsRekapitulace.Cells["U6"].SetStyle(style, true);
            style = wsRekapitulace.Cells["V6"].GetStyle();
            style.ForegroundColor = zlutaProVyjimky;
            style.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.None;
            wsRekapitulace.Cells["V6"].SetStyle(style, true);
            style = wsRekapitulace.Cells["W6"].GetStyle();
            style.ForegroundColor = zlutaProVyjimky;
            wsRekapitulace.Cells["W6"].SetStyle(style, true);
            style = wsRekapitulace.Cells["X6"].GetStyle();
            style.ForegroundColor = zlutaProVyjimky;
            wsRekapitulace.Cells["X6"].SetStyle(style, true);


            for (Int32 i = 9; i <= 12; i++)
            {
                style = wsRekapitulace.Cells["G" + i.ToString()].GetStyle();
                style.ForegroundColor = cervena;
                wsRekapitulace.Cells["G" + i.ToString()].SetStyle(style, true);
                style = wsRekapitulace.Cells["H" + i.ToString()].GetStyle();
                style.ForegroundColor = cervena;
                wsRekapitulace.Cells["H" + i.ToString()].SetStyle(style, true);
                style = wsRekapitulace.Cells["I" + i.ToString()].GetStyle();
                style.ForegroundColor = cervena;
                wsRekapitulace.Cells["I" + i.ToString()].SetStyle(style, true);
            }

            for (Int32 i = 9; i <= 12; i++)
            {
                style = wsRekapitulace.Cells["J" + i.ToString()].GetStyle();
                style.ForegroundColor = zlutaSyta;
                wsRekapitulace.Cells["J" + i.ToString()].SetStyle(style, true);
                style = wsRekapitulace.Cells["K" + i.ToString()].GetStyle();
                style.ForegroundColor = zlutaSyta;
                wsRekapitulace.Cells["K" + i.ToString()].SetStyle(style, true);
                style = wsRekapitulace.Cells["L" + i.ToString()].GetStyle();
                style.ForegroundColor = zlutaSyta;
                wsRekapitulace.Cells["L" + i.ToString()].SetStyle(style, true);
            }

            // M to P get modra for group 3, Q to T zlutaSvetla for group 4, U to X zlutaProVyjimky
            // for group 5 and Y sedoBílá for group 6. These are the same colours used in row 13
            // and in the formula columns of the data rows.
            for (Int32 i = 9; i <= 12; i++)
            {
                style = wsRekapitulace.Cells["M" + i.ToString()].GetStyle();
                style.ForegroundColor = modra;
                wsRekapitulace.Cells["M" + i.ToString()].SetStyle(style, true);
                style = wsRekapitulace.Cells["N" + i.ToString()].GetStyle();
                style.ForegroundColor = modra;
                wsRekapitulace.Cells["N" + i.ToString()].SetStyle(style, true);
                style = wsRekapitulace.Cells["O" + i.ToString()].GetStyle();
                style.ForegroundColor = modra;
                wsRekapitulace.Cells["O" + i.ToString()].SetStyle(style, true);
                style = wsRekapitulace.Cells["P" + i.ToString()].GetStyle();
                style.ForegroundColor = modra;
                wsRekapitulace.Cells["P" + i.ToString()].SetStyle(style, true);
            }
            for (Int32 i = 9; i <= 12; i++)
            {
                style = wsRekapitulace.Cells["Q" + i.ToString()].GetStyle();
                style.ForegroundColor = zlutaSvetla;
                wsRekapitulace.Cells["Q" + i.ToString()].SetStyle(style, true);
                style = wsRekapitulace.Cells["R" + i.ToString()].GetStyle();
                style.ForegroundColor = zlutaSvetla;
                wsRekapitulace.Cells["R" + i.ToString()].SetStyle(style, true);
                style = wsRekapitulace.Cells["S" + i.ToString()].GetStyle();
                style.ForegroundColor = zlutaSvetla;
                wsRekapitulace.Cells["S" + i.ToString()].SetStyle(style, true);
                style = wsRekapitulace.Cells["T" + i.ToString()].GetStyle();
                style.ForegroundColor = zlutaSvetla;
                wsRekapitulace.Cells["T" + i.ToString()].SetStyle(style, true);
            }
            for (Int32 i = 9; i <= 12; i++)
            {
                style = wsRekapitulace.Cells["U" + i.ToString()].GetStyle();
                style.ForegroundColor = zlutaProVyjimky;
                wsRekapitulace.Cells["U" + i.ToString()].SetStyle(style, true);
                style = wsRekapitulace.Cells["V" + i.ToString()].GetStyle();
                style.ForegroundColor = zlutaProVyjimky;
                wsRekapitulace.Cells["V" + i.ToString()].SetStyle(style, true);
                style = wsRekapitulace.Cells["W" + i.ToString()].GetStyle();
                style.ForegroundColor = zlutaProVyjimky;
                wsRekapitulace.Cells["W" + i.ToString()].SetStyle(style, true);
                style = wsRekapitulace.Cells["X" + i.ToString()].GetStyle();
                style.ForegroundColor = zlutaProVyjimky;
                wsRekapitulace.Cells["X" + i.ToString()].SetStyle(style, true);
                style = wsRekapitulace.Cells["Y" + i.ToString()].GetStyle();
                style.ForegroundColor = sedoBílá;
                wsRekapitulace.Cells["Y" + i.ToString()].SetStyle(style, true);
            }
        }
    }
}
