/*
 * Builds a one-sheet spreadsheet with Aspose.Cells that sorts the change records of one
 * construction into six change groups and tracks them against percentage and money limits. The
 * single method reads the DataSet tables Stavba, Parametry and Skupiny, plus the table at index 2,
 * which supplies one sheet row per change record. It first defines colours and template styles. It
 * then creates the workbook in the class members AsposeBook and wsRekapitulace and writes the
 * fixed header, the legend keys, the column captions and the conditional formats. Next it writes
 * the data rows from row 14 down. Only after that does it add the sum row 13 and the header
 * formulas, because their ranges depend on the final row counter. Nearly every total, ratio and
 * limit check is a live sheet formula rather than a value computed in C#, so the sheet
 * recalculates when amounts are edited.
 */
using System;
using System.Data;
using System.Drawing;
using Aspose.Cells;

namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {
        /// <summary>
        /// Replaces whatever AsposeBook held with a new workbook, so each call starts from scratch.
        /// Preconditions: Stavba needs a row 0 with pocet_des_celk_oc_pr, znacka and cena_puv.
        /// Parametry needs a row 0 with the flags TiskDatumSchvaleni, TridDatumSchvaleni,
        /// JenSchvalene and TridDleZBV. Skupiny needs znacka and nazev. Table index 2 needs every
        /// column read in the row loops. A missing table or an empty table fails on the Rows[0]
        /// access. A DBNull in a flag or in the decimal count makes Convert throw
        /// InvalidCastException.
        /// </summary>
        private void ExportChangeSummary(System.Data.DataSet dataSet)
        {
                // Group colours stay the same across header rows 9 to 12, the sum row 13 and the
                // formula cells of each data row. barvaPs marks group 1 (G to I), barvaSo marks
                // group 2 (J to L) and the title bar, and barvaSchvalene marks group 3 (M to P).
                Color barvaSo = Color.FromArgb(255, 199, 0);
                Color barvaPs = Color.FromArgb(230, 184, 183);
                Color barvaProTriduZBV = Color.FromArgb(255, 255, 204);
                Color barvaStavbyAObjektu = Color.FromArgb(255, 255, 0);
                Color barvaSchvalene = Color.FromArgb(197, 217, 241);
                Color barvaUkolzadal = Color.FromArgb(252, 213, 180);
                Color barvaneschvalene = Color.FromArgb(218, 238, 243);
                // barvaVybrane is used only for the F5:J5 strip around the 30 % tracking caption
                // and its value in I5.
                Color barvaVybrane = Color.FromArgb(250, 141, 60);
                // barvaPrazdne fills data rows approved before the earlier cutoff date and the
                // matching legend swatch. In the sum formulas, these same rows are the ones summed
                // into the hidden cells AB13 and AC13.
                Color barvaPrazdne = Color.FromArgb(217, 217, 217);

                // Fill for data rows whose schvaleno value is not a DateTime, and for the legend
                // swatch at rowPoznam2 + 8.
                Color barvaVypocetKlic = Color.FromArgb(245, 220, 219); //Pink
                // Fill for data rows approved after the later cutoff, and for the legend swatch at
                // rowPoznam2 + 7. It shares its RGB value with barvaneschvalene, the group 6
                // colour.
                Color barvaPoLimituNovy = Color.FromArgb(218, 238, 243); //blue
                
                // Integer mask with spaces as literal separators. Every numeric template style
                // below copies it into Custom, so it must be final before those styles are built.
                string numFormat = "### ### ### ##0";
                // The number of decimals comes from the first Stavba row. Convert.ToInt32 throws
                // on DBNull, so the column must be filled.
                int pocDes = Convert.ToInt32(dataSet.Tables["Stavba"].Rows[0]["pocet_des_celk_oc_pr"]);
                // Only values 1 to 6 change the mask. Any other count, including 0, negative
                // numbers or 7 and above, keeps the integer mask. Example: pocDes = 2 gives "###
                // ### ### ##0.00", so 1234.5 is shown with two decimal places.
                if (pocDes == 1) { numFormat = "### ### ### ##0.0"; }
                if (pocDes == 2) { numFormat = "### ### ### ##0.00"; }
                if (pocDes == 3) { numFormat = "### ### ### ##0.000"; }
                if (pocDes == 4) { numFormat = "### ### ### ##0.0000"; }
                if (pocDes == 5) { numFormat = "### ### ### ##0.00000"; }
                if (pocDes == 6) { numFormat = "### ### ### ##0.000000"; }

                // Styly pro nadpis
                Style styleNadpisHlavniOranzovy = new Style();
                // Template used only for the title bar A2:Y2. Its bottom border is the one rule
                // line under the title.
                styleNadpisHlavniOranzovy.Font.Size = 16;
                styleNadpisHlavniOranzovy.Font.IsBold = true;
                styleNadpisHlavniOranzovy.HorizontalAlignment = TextAlignmentType.Center;
                styleNadpisHlavniOranzovy.Font.Name = "Arial";
                styleNadpisHlavniOranzovy.Pattern = BackgroundType.Solid;
                styleNadpisHlavniOranzovy.ForegroundColor = barvaSo;
                styleNadpisHlavniOranzovy.VerticalAlignment = TextAlignmentType.Center;
                styleNadpisHlavniOranzovy.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);

                // Template for the A3 caption and the D3 project name. It sets no border and no
                // explicit fill colour.
                Style styleNadpisLeveVetsi = new Style();
                styleNadpisLeveVetsi.Font.Size = 16;
                styleNadpisLeveVetsi.Font.IsBold = true;
                styleNadpisLeveVetsi.HorizontalAlignment = TextAlignmentType.Left;
                styleNadpisLeveVetsi.Font.Name = "Arial";
                styleNadpisLeveVetsi.Pattern = BackgroundType.Solid;
                styleNadpisLeveVetsi.VerticalAlignment = TextAlignmentType.Center;

                // Template for the short formula keys in B4:B8, F4:F6 and L4:L6. It sets no text
                // wrapping.
                Style styleNormalniMuzeBytWraped = new Style();
                styleNormalniMuzeBytWraped.Font.Size = 9;
                styleNormalniMuzeBytWraped.HorizontalAlignment = TextAlignmentType.Right;
                styleNormalniMuzeBytWraped.Font.Name = "Arial";
                styleNormalniMuzeBytWraped.Pattern = BackgroundType.Solid;
                styleNormalniMuzeBytWraped.VerticalAlignment = TextAlignmentType.Center;

                // Template for Q3 and the keys Q4:Q6. Wrapping is on because the Q5 key contains a
                // line break. It sets no vertical alignment of its own.
                Style styleNormalniBezWraped = new Style();
                styleNormalniBezWraped.Font.Size = 9;
                styleNormalniBezWraped.HorizontalAlignment = TextAlignmentType.Left;
                styleNormalniBezWraped.Font.Name = "Arial";
                styleNormalniBezWraped.IsTextWrapped = true;
                styleNormalniBezWraped.Pattern = BackgroundType.Solid;
                styleNormalniMuzeBytWraped.VerticalAlignment = TextAlignmentType.Center;

                // Boxed, bold, wrapped template for the C4:C8 row captions and the R4:V6 limit
                // captions. The numeric mask only matters if a number lands in one of these cells.
                Style xyzWraped = new Style();
                xyzWraped.Font.Size = 11;
                xyzWraped.Font.IsBold = true;
                xyzWraped.HorizontalAlignment = TextAlignmentType.Left;
                xyzWraped.Font.Name = "Arial";
                xyzWraped.Pattern = BackgroundType.Solid;
                xyzWraped.IsTextWrapped = true;
                xyzWraped.VerticalAlignment = TextAlignmentType.Center;
                // Copying numFormat here means the template must be built after the pocDes branch
                // above.
                xyzWraped.Custom = numFormat;
                xyzWraped.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
                xyzWraped.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
                xyzWraped.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
                xyzWraped.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);

                // Centred variant for the merged captions G4:H6 and M4:N6 and for the T3:Y3 period
                // and limit labels.
                Style xyzNeWraped = new Style();
                xyzNeWraped.Font.Size = 11;
                xyzNeWraped.Font.IsBold = true;
                xyzNeWraped.HorizontalAlignment = TextAlignmentType.Center;
                xyzNeWraped.Font.Name = "Arial";
                xyzNeWraped.Custom = numFormat;
                xyzNeWraped.Pattern = BackgroundType.Solid;
                xyzNeWraped.IsTextWrapped = true;
                xyzNeWraped.VerticalAlignment = TextAlignmentType.Center;
                xyzNeWraped.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
                xyzNeWraped.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
                xyzNeWraped.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
                xyzNeWraped.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);

                // Base template for every computed header value (D4:D9, I4:I6, O4:O6, T4:Y6). Most
                // of these cells are later re-read and given a built-in Number format or wrapping
                // on top.
                Style yzPrawa = new Style();
                yzPrawa.Font.Size = 11;
                yzPrawa.Font.IsBold = true;
                yzPrawa.HorizontalAlignment = TextAlignmentType.Right;
                yzPrawa.Font.Name = "Arial";
                yzPrawa.Custom = numFormat;
                yzPrawa.Pattern = BackgroundType.Solid;
                yzPrawa.VerticalAlignment = TextAlignmentType.Center;
                yzPrawa.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
                yzPrawa.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
                yzPrawa.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
                yzPrawa.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);

                // Styly pro hodnoty tabulky
                Style zsPol = new Style();
                // Template for all amount cells in data rows and in the sum row, from D to Z.
                // Because it carries numFormat, amounts follow the decimal count from Stavba.
                zsPol.Font.Size = 9;
                zsPol.HorizontalAlignment = TextAlignmentType.Center;
                zsPol.Font.Name = "Arial";
                zsPol.Pattern = BackgroundType.Solid;
                // The mask applies only to numeric cells. Text results, such as "limit překročen",
                // display unchanged.
                zsPol.Custom = numFormat;
                zsPol.VerticalAlignment = TextAlignmentType.Center;

                zsPol.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
                zsPol.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
                zsPol.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
                zsPol.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);

                // Template for the merged G8:Y8 band heading "Skupiny změn".
                Style styleNadpisHlavniZelenyVysoky = new Style();
                styleNadpisHlavniZelenyVysoky.Font.Size = 20;
                styleNadpisHlavniZelenyVysoky.Font.IsBold = true;
                styleNadpisHlavniZelenyVysoky.HorizontalAlignment = TextAlignmentType.Center;
                styleNadpisHlavniZelenyVysoky.Font.Name = "Arial";
                styleNadpisHlavniZelenyVysoky.Pattern = BackgroundType.Solid;
                styleNadpisHlavniZelenyVysoky.ForegroundColor = barvaProTriduZBV;
                styleNadpisHlavniZelenyVysoky.VerticalAlignment = TextAlignmentType.Center;
                styleNadpisHlavniZelenyVysoky.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
                styleNadpisHlavniZelenyVysoky.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
                styleNadpisHlavniZelenyVysoky.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
                styleNadpisHlavniZelenyVysoky.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);

                // Template for the group numbers in row 9. It has no fill of its own; the loops at
                // the end of the method add each group's colour.
                Style styleNadpisLimitZelenyNejvyssi1 = new Style();
                styleNadpisLimitZelenyNejvyssi1.Font.Size = 16;
                styleNadpisLimitZelenyNejvyssi1.Font.IsBold = true;
                styleNadpisLimitZelenyNejvyssi1.HorizontalAlignment = TextAlignmentType.Center;
                styleNadpisLimitZelenyNejvyssi1.Font.Name = "Arial";
                styleNadpisLimitZelenyNejvyssi1.Pattern = BackgroundType.Solid;
                styleNadpisLimitZelenyNejvyssi1.VerticalAlignment = TextAlignmentType.Center;
                styleNadpisLimitZelenyNejvyssi1.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
                styleNadpisLimitZelenyNejvyssi1.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
                styleNadpisLimitZelenyNejvyssi1.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
                styleNadpisLimitZelenyNejvyssi1.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);

                // Template for the captions in row 11. Wrapping is needed because most captions
                // are split with \n into three to five lines, and row 11 is set to 64.25 points
                // high to hold them.
                Style styleNadpisLimitZeleny = new Style();
                styleNadpisLimitZeleny.Font.Size = 9;
                styleNadpisLimitZeleny.Font.IsBold = true;
                styleNadpisLimitZeleny.HorizontalAlignment = TextAlignmentType.Center;
                styleNadpisLimitZeleny.Font.Name = "Arial";
                styleNadpisLimitZeleny.Pattern = BackgroundType.Solid;
                styleNadpisLimitZeleny.IsTextWrapped = true;
                styleNadpisLimitZeleny.VerticalAlignment = TextAlignmentType.Center;
                styleNadpisLimitZeleny.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
                styleNadpisLimitZeleny.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
                styleNadpisLimitZeleny.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
                styleNadpisLimitZeleny.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);

                // Template for the group names in row 10, the column numbers in row 12 and the
                // empty Z13 box.
                Style styleNadpisSklupniZmen = new Style();
                styleNadpisSklupniZmen.Font.Size = 10;
                styleNadpisSklupniZmen.Font.IsBold = true;
                styleNadpisSklupniZmen.HorizontalAlignment = TextAlignmentType.Center;
                styleNadpisSklupniZmen.Font.Name = "Arial";
                styleNadpisSklupniZmen.Pattern = BackgroundType.Solid;
                styleNadpisSklupniZmen.IsTextWrapped = true;
                styleNadpisSklupniZmen.VerticalAlignment = TextAlignmentType.Center;
                styleNadpisSklupniZmen.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
                styleNadpisSklupniZmen.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
                styleNadpisSklupniZmen.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
                styleNadpisSklupniZmen.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);

                // vlastní maska
                Style pokus = new Style();
                // Left-aligned boxed template for the text columns A to C in every data row and in
                // A13:C13.
                pokus.Font.Size = 9;
                pokus.HorizontalAlignment = TextAlignmentType.Left;
                pokus.Font.Name = "Arial";
                pokus.Pattern = BackgroundType.Solid;
                pokus.Custom = numFormat;
                pokus.VerticalAlignment = TextAlignmentType.Center;
                pokus.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
                pokus.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
                pokus.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
                pokus.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);

                // vlastní maska 3 centralni
                Style pokus3 = new Style();
                // Centred template for the W ratio cells in data rows and in W13.
                pokus3.Font.Size = 9;
                pokus3.HorizontalAlignment = TextAlignmentType.Center;
                pokus3.Font.Name = "Arial";
                pokus3.Pattern = BackgroundType.Solid;
                pokus3.Custom = numFormat;
                // Sets built-in Number format 10 in addition to the Custom mask.
                pokus3.Number = 10;
                pokus3.VerticalAlignment = TextAlignmentType.Center;
                pokus3.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
                pokus3.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
                pokus3.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
                pokus3.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);

                // With All = true, ApplyStyle and SetStyle(style, flag) copy every property of the
                // template (font, fill, borders, alignment and format), not only alignment.
                StyleFlag flagyZarovnani = new StyleFlag();
                flagyZarovnani.All = true;                

                // The sheet is held in class members rather than locals, so it outlives this call.
                AsposeBook = new Workbook() ;//Vytvaří nový sešit v aspose
                // Clear removes the sheet a new workbook starts with. The named sheet added next
                // therefore becomes index 0, which the next line relies on.
                AsposeBook.Worksheets.Clear();
                AsposeBook.Worksheets.Add("Skupina 1,2,3,4,5,6");
                // Every cell written below goes to this sheet through wsRekapitulace.
                wsRekapitulace =AsposeBook.Worksheets[0];              

                // A3 landscape paper suits the 26 visible columns A to Z.
                wsRekapitulace.PageSetup.Orientation = PageOrientationType.Landscape;
                wsRekapitulace.PageSetup.PaperSize = PaperSizeType.PaperA3;
                // One page wide. FitToPagesTall = 0 leaves the page count downwards unrestricted,
                // so long change lists run onto more pages.
                wsRekapitulace.PageSetup.FitToPagesWide = 1;
                wsRekapitulace.PageSetup.FitToPagesTall = 0;

                // Row 3 caption. The project name is placed in D3, next to the wide C column.
                wsRekapitulace.Cells["A3"].PutValue("Název a evidenční číslo Stavby:");
                wsRekapitulace.Cells["A3"].SetStyle(styleNadpisLeveVetsi);
                // The construction mark comes from the Stavba table by name, but nazev is read
                // from Tables[0] by position. TrimEnd drops trailing spaces from both before they
                // are joined with "-".
                wsRekapitulace.Cells["D3"].PutValue(dataSet.Tables["Stavba"].Rows[0]["znacka"].ToString().TrimEnd() + "-" + dataSet.Tables[0].Rows[0]["nazev"].ToString().TrimEnd());
                wsRekapitulace.Cells["D3"].SetStyle(styleNadpisLeveVetsi);

                // The title text sits in A2. The style is applied to the whole A2:Y2 band before
                // merging, so every cell in it carries the fill and bottom border.
                wsRekapitulace.Cells["A2"].PutValue("PŘEHLED ZAŘAZENÍ ZMĚN DO SKUPIN (údaje v Kč bez DPH)");
                wsRekapitulace.Cells.CreateRange("A2", "Y2").ApplyStyle(styleNadpisHlavniOranzovy, flagyZarovnani);
                // Merge takes zero-based row and column plus counts. (1, 0, 1, 23) is sheet row 2
                // starting at column A and spanning 23 columns, which is A2:W2.
                wsRekapitulace.Cells.Merge(1, 0, 1, 23);

                // Hodnoty pro stručné vysvetlení
                wsRekapitulace.Cells["B4"].PutValue("1");
                // The keys in columns B, F, L and Q refer to the column numbers printed in row 12,
                // where A is 16 and Z is 41. The number 1 stands for the accepted contract amount
                // in D4.
                wsRekapitulace.Cells["B4"].SetStyle(styleNormalniMuzeBytWraped);
                // "2=1+19+20" reads as D4 plus the D and E totals, matching D5 = D4 + D13 + E13.
                wsRekapitulace.Cells["B5"].PutValue("2=1+19+20");
                wsRekapitulace.Cells["B5"].SetStyle(styleNormalniMuzeBytWraped);
                // "3=(2/1)*100" reads as D5 divided by D4, which is the D6 formula.
                wsRekapitulace.Cells["B6"].PutValue("3=(2/1)*100");
                wsRekapitulace.Cells["B6"].SetStyle(styleNormalniMuzeBytWraped);
                // Column 24 is I, so this key matches D7 = I13 / D4, the group 1 share of the
                // contract amount.
                wsRekapitulace.Cells["B7"].PutValue("4=(24/1)*100");
                wsRekapitulace.Cells["B7"].SetStyle(styleNormalniMuzeBytWraped);
                // Column 27 is L, so this key matches D8 = L13 / D4, the group 2 share.
                wsRekapitulace.Cells["B8"].PutValue("5=(27/1)*100");
                wsRekapitulace.Cells["B8"].SetStyle(styleNormalniMuzeBytWraped);

                // Columns 30 and 34 are O and S, matching I4 = O13 + S13, the signed group 3 and
                // group 4 total.
                wsRekapitulace.Cells["F4"].PutValue("6=30+34");
                wsRekapitulace.Cells["F4"].SetStyle(styleNormalniMuzeBytWraped);
                // Key for I5, which shows I4 / D4, or a text when the ratio exceeds 30 %.
                wsRekapitulace.Cells["F5"].PutValue("7=(6/1)*100");
                wsRekapitulace.Cells["F5"].SetStyle(styleNormalniMuzeBytWraped);
                // Key for I6 = D4 * 0.3. The decimal comma appears only in this display text; the
                // formula itself uses 0.3.
                wsRekapitulace.Cells["F6"].PutValue("8=1*0,3");
                wsRekapitulace.Cells["F6"].SetStyle(styleNormalniMuzeBytWraped);

                // Column 31 is P, the absolute group 3 sum, matching O4 = P13 / D4.
                wsRekapitulace.Cells["L4"].PutValue("9=(31/1)*100");
                wsRekapitulace.Cells["L4"].SetStyle(styleNormalniMuzeBytWraped);
                // Column 35 is T, the absolute group 4 sum, matching O5 = T13 / D4.
                wsRekapitulace.Cells["L5"].PutValue("10=(35/1)*100");
                wsRekapitulace.Cells["L5"].SetStyle(styleNormalniMuzeBytWraped);
                // Key for O6 = D4 * 0.5.
                wsRekapitulace.Cells["L6"].PutValue("11=1*0,5");
                wsRekapitulace.Cells["L6"].SetStyle(styleNormalniMuzeBytWraped);

                // Caption of the group 5 limit block, which occupies Q3 to Y7.
                wsRekapitulace.Cells["Q3"].PutValue("Sledování limitů pro Skupinu 5 - limit 15 % z Přijaté smluvní částky");
                wsRekapitulace.Cells["Q3"].SetStyle(styleNormalniBezWraped);
                // GetStyle returns the cell's current style. Changing that style and passing it
                // back with SetStyle keeps the wrap and font settings already applied while adding
                // bold and the group 5 fill.
                Style sProPretazeniQ3 = wsRekapitulace.Cells["Q3"].GetStyle();
                sProPretazeniQ3.Font.IsBold = true;
                sProPretazeniQ3.Font.Size = 10;
                sProPretazeniQ3.ForegroundColor = barvaStavbyAObjektu;
                sProPretazeniQ3.VerticalAlignment = TextAlignmentType.Center;
                wsRekapitulace.Cells["Q3"].SetStyle(sProPretazeniQ3);
                // Q3:S3 is merged only after styling, so the merged cell shows Q3's style.
                wsRekapitulace.Cells.CreateRange("Q3", "S3").Merge();
                // Column 39 is X, the absolute group 5 sum. "12=39" describes row 4 of the limit
                // block (W4:Y4), which shows the relevant absolute total.
                wsRekapitulace.Cells["Q4"].PutValue("12=39");
                wsRekapitulace.Cells["Q4"].SetStyle(styleNormalniBezWraped);
                // Describes row 5 (W5:Y5): the capped money limit minus the absolute total, for
                // example T5 − AD13.
                wsRekapitulace.Cells["Q5"].PutValue("13=částka fin.\nlimitu-39");
                wsRekapitulace.Cells["Q5"].SetStyle(styleNormalniBezWraped);
                // Describes row 6 (W6:Y6): the absolute total divided by D4.
                wsRekapitulace.Cells["Q6"].PutValue("14=(39/1)*100");
                wsRekapitulace.Cells["Q6"].SetStyle(styleNormalniBezWraped);

                // Hodnoty ve sloupci C
                wsRekapitulace.Cells["C4"].PutValue("Přijatá smluvní částka bez rezervy a DPH");
                // Captions in C4:C8 sit left of their values in D4:D8. Only D4 is written
                // directly; D5 to D9 become formulas after the data rows are in place.
                wsRekapitulace.Cells["C4"].SetStyle(xyzWraped);
                // cena_puv is passed as an object, so a numeric database value stays numeric in
                // the cell. Every ratio and limit in the sheet divides or multiplies this cell.
                // Several formulas guard against D4 = 0, but I5, O4, O5 and the W6 to Y7 checks
                // divide by it directly.
                wsRekapitulace.Cells["D4"].PutValue(dataSet.Tables["Stavba"].Rows[0]["cena_puv"]);
                wsRekapitulace.Cells["D4"].SetStyle(yzPrawa);

                wsRekapitulace.Cells["C5"].PutValue("Aktuální smluvní částka (cena stavby)");
                wsRekapitulace.Cells["C5"].SetStyle(xyzWraped);
                wsRekapitulace.Cells["C6"].PutValue("Procento změny přijaté smluvní částky");
                wsRekapitulace.Cells["C6"].SetStyle(xyzWraped);
                wsRekapitulace.Cells["C7"].PutValue("Sledování vyhrazených změn (Skupina 1)");
                wsRekapitulace.Cells["C7"].SetStyle(xyzWraped);
                wsRekapitulace.Cells["C8"].PutValue("Sledování záměny položek (Skupina 2)");
                wsRekapitulace.Cells["C8"].SetStyle(xyzWraped);
                // C9 is written without a style here. It is made bold at the end of the method,
                // and D9 next to it holds D4 * 0.15.
                wsRekapitulace.Cells["C9"].PutValue("15 % z Přijaté smluvní částky ");

                // Hodnoty ve sloupci G-J, horní tabulka
                wsRekapitulace.Cells["G4"].PutValue("Suma Změn záporných a Změn kladných Skupiny 3 a 4 ");
                // Each caption pair is styled over both cells before merging, so the merged block
                // gets full borders. Merge(3, 6, 1, 2) is row 4, columns G and H.
                wsRekapitulace.Cells.CreateRange("G4", "H4").ApplyStyle(xyzNeWraped, flagyZarovnani);
                // The same zero-based pattern applies to the next merges: row index 4 is sheet row
                // 5 and row index 5 is sheet row 6.
                wsRekapitulace.Cells.Merge(3, 6, 1, 2);
                wsRekapitulace.Cells["G5"].PutValue("Sledování limitu 30 % - součet Skupiny 3 a Skupiny 4");
                wsRekapitulace.Cells.CreateRange("G5", "H5").ApplyStyle(xyzNeWraped, flagyZarovnani);
                wsRekapitulace.Cells.Merge(4, 6, 1, 2);
                wsRekapitulace.Cells["G6"].PutValue("Zákonný limit 30 % pro Skupinu 3 a Skupinu 4");
                wsRekapitulace.Cells.CreateRange("G6", "H6").ApplyStyle(xyzNeWraped, flagyZarovnani);
                wsRekapitulace.Cells.Merge(5, 6, 1, 2);

                // The \n breaks rely on the wrap setting in xyzNeWraped. Column 12 is M, so these
                // merges join M and N in rows 4 to 6.
                wsRekapitulace.Cells["M4"].PutValue("Sledování limitu 50 %\nSkupina 3");
                wsRekapitulace.Cells.CreateRange("M4", "N4").ApplyStyle(xyzNeWraped, flagyZarovnani);
                wsRekapitulace.Cells.Merge(3, 12, 1, 2);
                wsRekapitulace.Cells["M5"].PutValue("Sledování limitu 50 %\nSkupina 4");
                wsRekapitulace.Cells.CreateRange("M5", "N5").ApplyStyle(xyzNeWraped, flagyZarovnani);
                wsRekapitulace.Cells.Merge(4, 12, 1, 2);
                wsRekapitulace.Cells["M6"].PutValue("Zákonný limit 50 % pro\nSkupinu 3 a Skupinu 4");
                wsRekapitulace.Cells.CreateRange("M6", "N6").ApplyStyle(xyzNeWraped, flagyZarovnani);
                wsRekapitulace.Cells.Merge(5, 12, 1, 2);

                // (5, 17, 1, 5) joins R6 through V6. The T6, U6 and V6 styles set later therefore
                // fall inside this merged caption.
                wsRekapitulace.Cells["R6"].PutValue("Sledování čerpání limitu 15 % z Přijaté smluvní částky");
                wsRekapitulace.Cells.CreateRange("R6", "V6").ApplyStyle(xyzWraped, flagyZarovnani);
                // The merge is done after the styled range is in place, mirroring the caption
                // pairs above.
                wsRekapitulace.Cells.Merge(5, 17, 1, 5);
                // R4:S4 and R5:S5 label the limit rows 4 and 5, whose values are in W to Y.
                wsRekapitulace.Cells["R4"].PutValue("Sledování čerpání limitu");
                wsRekapitulace.Cells.CreateRange("R4", "S4").ApplyStyle(xyzWraped, flagyZarovnani);
                wsRekapitulace.Cells.Merge(3, 17, 1, 2);
                wsRekapitulace.Cells["R5"].PutValue("Zbývá do vyčerpání limitu");
                wsRekapitulace.Cells.CreateRange("R5", "S5").ApplyStyle(xyzWraped, flagyZarovnani);
                wsRekapitulace.Cells.Merge(4, 17, 1, 2);

                // Heading band over all group columns, G to Y; (7, 6, 1, 19) is row 8, G plus 19
                // columns.
                wsRekapitulace.Cells["G8"].PutValue("Skupiny změn");
                wsRekapitulace.Cells.CreateRange("G8", "Y8").ApplyStyle(styleNadpisHlavniZelenyVysoky, flagyZarovnani);
                // A merge only changes the layout. Values in G8:Y8 other than G8 are not written.
                wsRekapitulace.Cells.Merge(7, 6, 1, 19);

                // Row 9 numbers each group over its block of columns. Groups 1 and 2 have three
                // columns (negatives, positives, sum). Groups 3 and 4 have four, adding the
                // absolute sum.
                wsRekapitulace.Cells["G9"].PutValue("-1-");
                wsRekapitulace.Cells.CreateRange("G9", "I9").ApplyStyle(styleNadpisLimitZelenyNejvyssi1, flagyZarovnani);
                wsRekapitulace.Cells.Merge(8, 6, 1, 3);
                wsRekapitulace.Cells["J9"].PutValue("-2-");
                wsRekapitulace.Cells.CreateRange("J9", "L9").ApplyStyle(styleNadpisLimitZelenyNejvyssi1, flagyZarovnani);
                wsRekapitulace.Cells.Merge(8, 9, 1, 3);
                wsRekapitulace.Cells["M9"].PutValue("-3-");
                // Group 3 spans M to P, four columns, so the merge count is 4.
                wsRekapitulace.Cells.CreateRange("M9", "P9").ApplyStyle(styleNadpisLimitZelenyNejvyssi1, flagyZarovnani);
                wsRekapitulace.Cells.Merge(8, 12, 1, 4);
                wsRekapitulace.Cells["Q9"].PutValue("-4-");
                wsRekapitulace.Cells.CreateRange("Q9", "T9").ApplyStyle(styleNadpisLimitZelenyNejvyssi1, flagyZarovnani);
                wsRekapitulace.Cells.Merge(8, 16, 1, 4);
                wsRekapitulace.Cells["U9"].PutValue("-5-");
                // The range is kept in a variable so that the group 5 style can be applied to
                // U9:X9 both before and after the merge.
                Aspose.Cells.Range R9 =wsRekapitulace.Cells.CreateRange("U9", "X9");

                R9.ApplyStyle(styleNadpisLimitZelenyNejvyssi1, flagyZarovnani);
                // (8, 20, 1, 3) merges U9:W9 only, so X9 remains a separate cell next to the
                // merged group 5 heading.
                wsRekapitulace.Cells.Merge(8, 20, 1, 3);
                R9.ApplyStyle(styleNadpisLimitZelenyNejvyssi1, flagyZarovnani);
                // Group 6 has a single column, Y, so it needs no merge.
                wsRekapitulace.Cells["Y9"].PutValue("-6-");
                wsRekapitulace.Cells.CreateRange("Y9", "Y9").ApplyStyle(styleNadpisLimitZelenyNejvyssi1, flagyZarovnani);

                // hodnoty v tabulce, sloupce G-Y
                foreach (System.Data.DataRow row in dataSet.Tables["Skupiny"].Select("znacka = '1'"))
                {
                    // Select returns every Skupiny row with this znacka, compared as text. Each
                    // match overwrites the same cell, so the last match wins; with no match the
                    // cell stays empty. The other five loops follow the same rule for their
                    // columns.
                    wsRekapitulace.Cells["G10"].PutValue(row["nazev"].ToString().TrimEnd());
                }
                // The group name cell is styled and merged over the same columns as its number in
                // row 9.
                wsRekapitulace.Cells.CreateRange("G10", "I10").ApplyStyle(styleNadpisSklupniZmen, flagyZarovnani);
                wsRekapitulace.Cells.Merge(9, 6, 1, 3);
                // Group 2's name goes to J10, above J to L.
                foreach (System.Data.DataRow row in dataSet.Tables["Skupiny"].Select("znacka = '2'"))
                {
                    wsRekapitulace.Cells["J10"].PutValue(row["nazev"].ToString().TrimEnd());
                }
                wsRekapitulace.Cells.CreateRange("J10", "L10").ApplyStyle(styleNadpisSklupniZmen, flagyZarovnani);
                wsRekapitulace.Cells.Merge(9, 9, 1, 3);
                foreach (System.Data.DataRow row in dataSet.Tables["Skupiny"].Select("znacka = '3'"))
                {
                    wsRekapitulace.Cells["M10"].PutValue(row["nazev"].ToString().TrimEnd());
                }
                wsRekapitulace.Cells.CreateRange("M10", "P10").ApplyStyle(styleNadpisSklupniZmen, flagyZarovnani);
                wsRekapitulace.Cells.Merge(9, 12, 1, 4);
                foreach (System.Data.DataRow row in dataSet.Tables["Skupiny"].Select("znacka = '4'"))
                {
                    wsRekapitulace.Cells["Q10"].PutValue(row["nazev"].ToString().TrimEnd());
                }
                wsRekapitulace.Cells.CreateRange("Q10", "T10").ApplyStyle(styleNadpisSklupniZmen, flagyZarovnani);
                wsRekapitulace.Cells.Merge(9, 16, 1, 4);
                foreach (System.Data.DataRow row in dataSet.Tables["Skupiny"].Select("znacka = '5'"))
                {
                    wsRekapitulace.Cells["U10"].PutValue(row["nazev"].ToString().TrimEnd());
                }
               
                wsRekapitulace.Cells.CreateRange("U10", "X10").ApplyStyle(styleNadpisSklupniZmen, flagyZarovnani);
                wsRekapitulace.Cells.Merge(9, 20, 1, 3);

                // X9 and X10 lie outside the three-column merges in rows 9 and 10. The left border
                // is added so that a line separates them from the merged block.
                Style prohodnitbarvu = wsRekapitulace.Cells["X9"].GetStyle();
                prohodnitbarvu.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
                wsRekapitulace.Cells["X9"].SetStyle(prohodnitbarvu);
                prohodnitbarvu = wsRekapitulace.Cells["X10"].GetStyle();
                prohodnitbarvu.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
                wsRekapitulace.Cells["X10"].SetStyle(prohodnitbarvu);

                // Group 6's name goes to the single cell Y10.
                foreach (System.Data.DataRow row in dataSet.Tables["Skupiny"].Select("znacka = '6'"))
                {
                    wsRekapitulace.Cells["Y10"].PutValue(row["nazev"].ToString().TrimEnd());
                }
                wsRekapitulace.Cells.CreateRange("Y10", "Y10").ApplyStyle(styleNadpisSklupniZmen, flagyZarovnani);

                // Row 11 captions for every data column. A to C hold text, D to F hold totals
                // across groups, and G to Y hold per-group amounts.
                wsRekapitulace.Cells["A11"].PutValue("SO");
                wsRekapitulace.Cells["A11"].SetStyle(styleNadpisLimitZeleny);
                wsRekapitulace.Cells["B11"].PutValue("ZBV č.");
                wsRekapitulace.Cells["B11"].SetStyle(styleNadpisLimitZeleny);
                wsRekapitulace.Cells["C11"].PutValue("Název SO/PS / předmět Změny");
                wsRekapitulace.Cells["C11"].SetStyle(styleNadpisLimitZeleny);

                // Negative changes are expected already signed in the data. The D, G, J, M, Q and
                // U columns and their sums add values as they are, so a positive entry there
                // raises the total.
                wsRekapitulace.Cells["D11"].PutValue("Změny záporné\n(zadávat se\nznaménkem\nmínus)");
                wsRekapitulace.Cells["D11"].SetStyle(styleNadpisLimitZeleny);
                wsRekapitulace.Cells["E11"].PutValue("Změny kladné");
                wsRekapitulace.Cells["E11"].SetStyle(styleNadpisLimitZeleny);
                wsRekapitulace.Cells["F11"].PutValue("Hodnota ZBV");
                wsRekapitulace.Cells["F11"].SetStyle(styleNadpisLimitZeleny);

                wsRekapitulace.Cells["G11"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
                wsRekapitulace.Cells["G11"].SetStyle(styleNadpisLimitZeleny);
                wsRekapitulace.Cells["H11"].PutValue("Změny kladné");
                wsRekapitulace.Cells["H11"].SetStyle(styleNadpisLimitZeleny);
                wsRekapitulace.Cells["I11"].PutValue("Suma Změn\nzáporných a\nZměn kladných");
                wsRekapitulace.Cells["I11"].SetStyle(styleNadpisLimitZeleny);
                wsRekapitulace.Cells["J11"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
                wsRekapitulace.Cells["J11"].SetStyle(styleNadpisLimitZeleny);
                wsRekapitulace.Cells["K11"].PutValue("Změny kladné");
                wsRekapitulace.Cells["K11"].SetStyle(styleNadpisLimitZeleny);
                wsRekapitulace.Cells["L11"].PutValue("Suma Změn\nzáporných a\nZměn kladných");
                wsRekapitulace.Cells["L11"].SetStyle(styleNadpisLimitZeleny);
                wsRekapitulace.Cells["M11"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
                wsRekapitulace.Cells["M11"].SetStyle(styleNadpisLimitZeleny);
                wsRekapitulace.Cells["N11"].PutValue("Změny kladné");
                wsRekapitulace.Cells["N11"].SetStyle(styleNadpisLimitZeleny);
                // O is the signed group 3 sum, in which negatives offset positives.
                wsRekapitulace.Cells["O11"].PutValue("Suma \nZměn\nzáporných a\nZměn\nkladných");
                wsRekapitulace.Cells["O11"].SetStyle(styleNadpisLimitZeleny);
                // P is the absolute group 3 sum. It feeds the 50 % check in O4.
                wsRekapitulace.Cells["P11"].PutValue("Suma abs\nhodnot Změn\nzáporných a\nZměn kladných");
                wsRekapitulace.Cells["P11"].SetStyle(styleNadpisLimitZeleny);
                wsRekapitulace.Cells["Q11"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
                wsRekapitulace.Cells["Q11"].SetStyle(styleNadpisLimitZeleny);
                wsRekapitulace.Cells["R11"].PutValue("Změny kladné");
                wsRekapitulace.Cells["R11"].SetStyle(styleNadpisLimitZeleny);
                wsRekapitulace.Cells["S11"].PutValue("Suma Změn\nzáporných a\nZměn kladných");
                wsRekapitulace.Cells["S11"].SetStyle(styleNadpisLimitZeleny);
                wsRekapitulace.Cells["T11"].PutValue("Suma abs\nhodnot Změn\nzáporných a\nZměn kladných");
                wsRekapitulace.Cells["T11"].SetStyle(styleNadpisLimitZeleny);

                wsRekapitulace.Cells["U11"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
                wsRekapitulace.Cells["U11"].SetStyle(styleNadpisLimitZeleny);
                wsRekapitulace.Cells["V11"].PutValue("Změny kladné");
                wsRekapitulace.Cells["V11"].SetStyle(styleNadpisLimitZeleny);
                // W holds each row's absolute group 5 amount as a share of D4, not a money amount.
                wsRekapitulace.Cells["W11"].PutValue("limit 15 %");
                wsRekapitulace.Cells["W11"].SetStyle(styleNadpisLimitZeleny);
                wsRekapitulace.Cells["X11"].PutValue("Suma abs\nhodnot Změn\nzáporných a\nZměn kladných");
                wsRekapitulace.Cells["X11"].SetStyle(styleNadpisLimitZeleny);

                // Group 6 has only a positive column. That is why the E total adds Y while the D
                // total stops at U.
                wsRekapitulace.Cells["Y11"].PutValue("Změny kladné");
                wsRekapitulace.Cells["Y11"].SetStyle(styleNadpisLimitZeleny);
                // Column Z shows the approval date. Its width, set later, is 0 unless
                // TiskDatumSchvaleni is true.
                wsRekapitulace.Cells["Z11"].PutValue("Datum schválení");
                wsRekapitulace.Cells["Z11"].SetStyle(styleNadpisLimitZeleny);
                
                // Row 12 numbers the columns from 16 (A) to 41 (Z). Derived columns show their
                // formula in these numbers, and the keys in rows 4 to 8 refer to them.
                wsRekapitulace.Cells["A12"].PutValue("16");
                wsRekapitulace.Cells["A12"].SetStyle(styleNadpisSklupniZmen);
                wsRekapitulace.Cells["B12"].PutValue("17");
                wsRekapitulace.Cells["B12"].SetStyle(styleNadpisSklupniZmen);
                wsRekapitulace.Cells["C12"].PutValue("18");
                wsRekapitulace.Cells["C12"].SetStyle(styleNadpisSklupniZmen);

                // Matches the D formula written for each data row: G + J + M + Q + U. Columns 22,
                // 25, 28, 32 and 36 are G, J, M, Q and U.
                wsRekapitulace.Cells["D12"].PutValue("19=22+25+28+32+36");
                wsRekapitulace.Cells["D12"].SetStyle(styleNadpisSklupniZmen);
                // Matches the E formula for each row: H + K + N + R + V + Y, the positive column
                // of each group.
                wsRekapitulace.Cells["E12"].PutValue("20=23+26+29+33+37+40");
                wsRekapitulace.Cells["E12"].SetStyle(styleNadpisSklupniZmen);
                // F adds the signed negative and positive totals. Example: D = −200 000 and E =
                // 500 000 give F = 300 000.
                wsRekapitulace.Cells["F12"].PutValue("21=19+20");
                wsRekapitulace.Cells["F12"].SetStyle(styleNadpisSklupniZmen);
                
                wsRekapitulace.Cells["G12"].PutValue("22");
                wsRekapitulace.Cells["G12"].SetStyle(styleNadpisSklupniZmen);
                wsRekapitulace.Cells["H12"].PutValue("23");
                wsRekapitulace.Cells["H12"].SetStyle(styleNadpisSklupniZmen);
                wsRekapitulace.Cells["I12"].PutValue("24=22+23");
                wsRekapitulace.Cells["I12"].SetStyle(styleNadpisSklupniZmen);
                
                wsRekapitulace.Cells["J12"].PutValue("25");
                wsRekapitulace.Cells["J12"].SetStyle(styleNadpisSklupniZmen);
                wsRekapitulace.Cells["K12"].PutValue("26");
                wsRekapitulace.Cells["K12"].SetStyle(styleNadpisSklupniZmen);
                wsRekapitulace.Cells["L12"].PutValue("27=25+26");
                wsRekapitulace.Cells["L12"].SetStyle(styleNadpisSklupniZmen);
                
                wsRekapitulace.Cells["M12"].PutValue("28");
                wsRekapitulace.Cells["M12"].SetStyle(styleNadpisSklupniZmen);
                wsRekapitulace.Cells["N12"].PutValue("29");
                wsRekapitulace.Cells["N12"].SetStyle(styleNadpisSklupniZmen);
                wsRekapitulace.Cells["O12"].PutValue("30=28+29");
                wsRekapitulace.Cells["O12"].SetStyle(styleNadpisSklupniZmen);
                // Vertical bars mean absolute value. The row formula is =ABS(M)+N, so M = −300 000
                // and N = 500 000 give 800 000, while O gives 200 000.
                wsRekapitulace.Cells["P12"].PutValue("31=|28|+29");
                wsRekapitulace.Cells["P12"].SetStyle(styleNadpisSklupniZmen);
                
                wsRekapitulace.Cells["Q12"].PutValue("32");
                wsRekapitulace.Cells["Q12"].SetStyle(styleNadpisSklupniZmen);
                wsRekapitulace.Cells["R12"].PutValue("33");
                wsRekapitulace.Cells["R12"].SetStyle(styleNadpisSklupniZmen);
                wsRekapitulace.Cells["S12"].PutValue("34=32+33");
                wsRekapitulace.Cells["S12"].SetStyle(styleNadpisSklupniZmen);
                wsRekapitulace.Cells["T12"].PutValue("35=|32|+33");
                wsRekapitulace.Cells["T12"].SetStyle(styleNadpisSklupniZmen);
                
                wsRekapitulace.Cells["U12"].PutValue("36");
                wsRekapitulace.Cells["U12"].SetStyle(styleNadpisSklupniZmen);
                wsRekapitulace.Cells["V12"].PutValue("37");
                wsRekapitulace.Cells["V12"].SetStyle(styleNadpisSklupniZmen);
                // Column 38 (W) is column 39 (X) divided by D4. The code stores the plain ratio
                // and leaves the percentage look to the cell format.
                wsRekapitulace.Cells["W12"].PutValue("38=(39/1)*100");
                wsRekapitulace.Cells["W12"].SetStyle(styleNadpisSklupniZmen);
                // X is the absolute group 5 sum per row. X13 drives the third limit column, Y4 to
                // Y7.
                wsRekapitulace.Cells["X12"].PutValue("39=|36|+37");
                wsRekapitulace.Cells["X12"].SetStyle(styleNadpisSklupniZmen);

                // Y is copied from the sest field without a formula.
                wsRekapitulace.Cells["Y12"].PutValue("40");
                wsRekapitulace.Cells["Y12"].SetStyle(styleNadpisSklupniZmen);

                // Column 41 is Z, the approval date column.
                wsRekapitulace.Cells["Z12"].PutValue("41");
                wsRekapitulace.Cells["Z12"].SetStyle(styleNadpisSklupniZmen);
                // Z13 is only boxed; the sum row has no date total.
                wsRekapitulace.Cells["Z13"].SetStyle(styleNadpisSklupniZmen);

                // The "bez ABS" and "ABS" markers show which checks use signed sums (I4 to I6) and
                // which use absolute sums (O4:O5 and the limit block). Column AA is kept narrow
                // for them.
                wsRekapitulace.Cells["J4"].PutValue("bez ABS");
                Style jzasebnouk4bezabl = wsRekapitulace.Cells["J4"].GetStyle();

                jzasebnouk4bezabl.Font.IsBold = true;
                jzasebnouk4bezabl.Font.Size = 9;
                jzasebnouk4bezabl.VerticalAlignment = TextAlignmentType.Center;
                jzasebnouk4bezabl.HorizontalAlignment = TextAlignmentType.Center;
                
                wsRekapitulace.Cells["J4"].SetStyle(jzasebnouk4bezabl);
                // P4 and P5 sit right of O4 and O5, which divide absolute group 3 and group 4 sums
                // by D4.
                wsRekapitulace.Cells["P4"].PutValue("ABS");
                wsRekapitulace.Cells["P5"].PutValue("ABS");
                // AA4:AA6 sit right of Y4:Y6, which are built from the absolute group 5 total X13.
                wsRekapitulace.Cells["AA4"].PutValue("ABS");
                wsRekapitulace.Cells["AA5"].PutValue("ABS");
                
                wsRekapitulace.Cells["AA6"].PutValue("ABS");

                // Z4 to Z6 receive bold 10 pt formatting but no value from this method.
                Style zasebnouk4 = wsRekapitulace.Cells["Z4"].GetStyle();
                zasebnouk4.Font.IsBold = true;
                zasebnouk4.Font.Size = 10;
                zasebnouk4.VerticalAlignment = TextAlignmentType.Center;
                wsRekapitulace.Cells["Z4"].SetStyle(zasebnouk4);
                
                Style zasebnouk5 = wsRekapitulace.Cells["Z5"].GetStyle();
                zasebnouk5.Font.IsBold = true;
                zasebnouk5.Font.Size = 10;
                zasebnouk5.VerticalAlignment = TextAlignmentType.Center;
                wsRekapitulace.Cells["Z5"].SetStyle(zasebnouk5);

                Style zasebnouk6 = wsRekapitulace.Cells["Z6"].GetStyle();
                zasebnouk6.Font.IsBold = true;
                zasebnouk6.Font.Size = 10;
                zasebnouk6.VerticalAlignment = TextAlignmentType.Center;
                wsRekapitulace.Cells["Z6"].SetStyle(zasebnouk6);

                #region "Barevne schovani limitu "
                //Barevné schování limitů
                //W7 obsahuje informaci, jestli je v limitu 15 % přijaté smluvní částky
                int cislo_s_formatem = wsRekapitulace.ConditionalFormattings.Add();
                // ConditionalFormattings.Add returns the index of a new, empty collection. The
                // areas and conditions added to it form one rule set.
                FormatConditionCollection formatConditions = wsRekapitulace.ConditionalFormattings[cislo_s_formatem];
                CellArea area = new CellArea();
                // CellArea indexes are zero-based and inclusive, so row 6 with column 22 is the
                // single cell W7.
                area.StartRow = 6;
                area.EndRow = 6;
                area.StartColumn = 22; //rozsah W7
                area.EndColumn = 22;
                // The same area variable is reused for every later rule by overwriting its fields
                // before each AddArea.
                formatConditions.AddArea(area);

                // The two conditions are exact opposites on the text "OK v limitu". The W7 formula
                // always returns text, so exactly one applies: red for any excess message, green
                // otherwise.
                int Equal1 = formatConditions.AddCondition(FormatConditionType.CellValue, OperatorType.NotEqual, "OK v limitu", "");
                int Equal2 = formatConditions.AddCondition(FormatConditionType.CellValue, OperatorType.Equal, "OK v limitu", "");

                // AddCondition returns an index into this collection, and the condition's Style
                // holds the font changes applied when it matches.
                FormatCondition FC1 = formatConditions[Equal1];
                FC1.Style.Font.Color = System.Drawing.Color.Red;
                FC1.Style.Font.Size = 14;
                FC1.Style.Font.IsBold = true;
                FC1.Style.VerticalAlignment = TextAlignmentType.Center;
                FC1.Style.HorizontalAlignment = TextAlignmentType.Center;

                // The green style mirrors the red one, so only the colour shows whether the limit
                // holds.
                FormatCondition FC2 = formatConditions[Equal2];
                FC2.Style.Font.Color = System.Drawing.Color.Green;
                FC2.Style.Font.Size = 14;
                FC2.Style.Font.IsBold = true;
                FC2.Style.HorizontalAlignment = TextAlignmentType.Center;
                FC2.Style.VerticalAlignment = TextAlignmentType.Center;

                //Y7 obsahuje informaci, jestli je v limitu 15 % přijaté smluvní částky, z celkové sumy záporných a kladných
                cislo_s_formatem = wsRekapitulace.ConditionalFormattings.Add();
                // Second rule set: the same red and green pair for Y7, the status cell for the
                // latest limit.
                formatConditions = wsRekapitulace.ConditionalFormattings[cislo_s_formatem];
               
                // Column 24 is Y, so this area is the single cell Y7.
                area.StartRow = 6;
                area.EndRow = 6;
                area.StartColumn = 24; //rozsah Y7
                area.EndColumn = 24;
                formatConditions.AddArea(area);

                // Equal1 and Equal2 are reused as indexes into the new collection.
                Equal1 = formatConditions.AddCondition(FormatConditionType.CellValue, OperatorType.NotEqual, "OK v limitu", "");
                Equal2 = formatConditions.AddCondition(FormatConditionType.CellValue, OperatorType.Equal, "OK v limitu", "");

                FC1 = formatConditions[Equal1];
                FC1.Style.Font.Color = System.Drawing.Color.Red;
                FC1.Style.Font.Size = 14;
                FC1.Style.Font.IsBold = true;
                FC1.Style.VerticalAlignment = TextAlignmentType.Center;
                FC1.Style.HorizontalAlignment = TextAlignmentType.Center;

                FC2 = formatConditions[Equal2];
                FC2.Style.Font.Color = System.Drawing.Color.Green;
                FC2.Style.Font.Size = 14;
                FC2.Style.Font.IsBold = true;
                FC2.Style.HorizontalAlignment = TextAlignmentType.Center;
                FC2.Style.VerticalAlignment = TextAlignmentType.Center;

                //X7 obsahuje informaci, jestli je v limitu 15 % přijaté smluvní částky
                cislo_s_formatem = wsRekapitulace.ConditionalFormattings.Add();
                // Third rule set: X7 is coloured by formulas that also read Y7, instead of by its
                // own value alone.
                formatConditions = wsRekapitulace.ConditionalFormattings[cislo_s_formatem];

                area.StartRow = 6;
                area.EndRow = 6;
                area.StartColumn = 23; //rozsah X7
                area.EndColumn = 23;
                formatConditions.AddArea(area);
                // Red only when neither X7 nor Y7 reads "OK v limitu". If Y7 is OK, this condition
                // fails even when X7 reports an excess.
                Equal1 = formatConditions.AddCondition(FormatConditionType.Expression,
                    OperatorType.None, "=IF(AND(X7<>\"OK v limitu\",Y7<>\"OK v limitu\"),1,0)", "");
                
                // Green when X7 is OK, or when Y7 is OK and X7 shows something else. Example: X7
                // reads "Překročen limit …" and Y7 reads "OK v limitu", so this yields 1 and X7
                // turns green.
                Equal2 = formatConditions.AddCondition(FormatConditionType.Expression, 
                    OperatorType.None, "=IF(OR(X7=\"OK v limitu\", AND(X7<>Y7,Y7=\"OK v limitu\")),1,0) ", "");

                // The styles mirror those on W7 and Y7, so all three status cells look alike when
                // they agree.
                FC1 = formatConditions[Equal1];
                FC1.Style.Font.Color = System.Drawing.Color.Red;
                FC1.Style.Font.Size = 14;
                FC1.Style.Font.IsBold = true;
                FC1.Style.VerticalAlignment = TextAlignmentType.Center;
                FC1.Style.HorizontalAlignment = TextAlignmentType.Center;

                FC2 = formatConditions[Equal2];
                FC2.Style.Font.Color = System.Drawing.Color.Green;
                FC2.Style.Font.Size = 14;
                FC2.Style.Font.IsBold = true;
                FC2.Style.HorizontalAlignment = TextAlignmentType.Center;
                FC2.Style.VerticalAlignment = TextAlignmentType.Center;

                //X13 zvýraznit
                cislo_s_formatem = wsRekapitulace.ConditionalFormattings.Add();
                // X13, the absolute group 5 total, gets dark red text on light pink when it is
                // above a fixed amount.
                formatConditions = wsRekapitulace.ConditionalFormattings[cislo_s_formatem];
                // Row index 12 is sheet row 13 and column 23 is X.
                area.StartRow = 12;
                area.EndRow = 12;
                area.StartColumn = 23; //rozsah X
                area.EndColumn = 23;
                formatConditions.AddArea(area);
                // The threshold is a literal in the rule, not a reference to U4 or V4. Changing a
                // money cap in the formulas does not move this highlight.
                Equal1 = formatConditions.AddCondition(FormatConditionType.CellValue, OperatorType.GreaterThan, "137336000", "");
                FormatCondition FC = formatConditions[Equal1];
                FC.Style.Font.Color = System.Drawing.Color.DarkRed;
                FC.Style.Pattern = BackgroundType.Solid;
                FC.Style.BackgroundColor = System.Drawing.Color.LightPink;

                cislo_s_formatem = wsRekapitulace.ConditionalFormattings.Add();
                formatConditions = wsRekapitulace.ConditionalFormattings[cislo_s_formatem];
                area.StartRow = 12;
                area.EndRow = 12;
                // W13 holds X13 / D4 and gets the same highlight when it passes the threshold
                // given as a string.
                area.StartColumn = 22; //rozsah W
                area.EndColumn = 22;
                formatConditions.AddArea(area);
                // The threshold is passed as text to the condition; the cell holds the plain ratio
                // from its formula.
                Equal1 = formatConditions.AddCondition(FormatConditionType.CellValue, OperatorType.GreaterThan, "0,15", "");
                FC = formatConditions[Equal1];
                FC.Style.Font.Color = System.Drawing.Color.DarkRed;
                FC.Style.Pattern = BackgroundType.Solid;
                FC.Style.BackgroundColor = System.Drawing.Color.LightPink;

                //I5
                cislo_s_formatem = wsRekapitulace.ConditionalFormattings.Add();
                formatConditions = wsRekapitulace.ConditionalFormattings[cislo_s_formatem];
                // Row index 4 and column 8 is I5, which shows the group 3 and 4 ratio or the
                // "limit překročen" text.
                area.StartRow = 4;
                area.EndRow = 4;
                area.StartColumn = 8; //rozsah I5
                area.EndColumn = 8;
                formatConditions.AddArea(area);
                // Only the numeric ratio case can be compared against the 30 % threshold. The text
                // result is already the warning.
                Equal1 = formatConditions.AddCondition(FormatConditionType.CellValue, OperatorType.GreaterThan, "0,3", "");
                FC = formatConditions[Equal1];
                FC.Style.Font.Color = System.Drawing.Color.DarkRed;
                FC.Style.Pattern = BackgroundType.Solid;
                FC.Style.BackgroundColor = System.Drawing.Color.White;

                //O4
                cislo_s_formatem = wsRekapitulace.ConditionalFormattings.Add();
                formatConditions = wsRekapitulace.ConditionalFormattings[cislo_s_formatem];
                // O4: dark red text when the absolute group 3 share is above the 50 % threshold.
                area.StartRow = 3;
                area.EndRow = 3;
                area.StartColumn = 14; //rozsah O4
                area.EndColumn = 14;
                formatConditions.AddArea(area);
                Equal1 = formatConditions.AddCondition(FormatConditionType.CellValue, OperatorType.GreaterThan, "0,5", "");
                FC = formatConditions[Equal1];
                FC.Style.Font.Color = System.Drawing.Color.DarkRed;
                FC.Style.Pattern = BackgroundType.Solid;
                FC.Style.BackgroundColor = System.Drawing.Color.White;

                //O5
                cislo_s_formatem = wsRekapitulace.ConditionalFormattings.Add();
                formatConditions = wsRekapitulace.ConditionalFormattings[cislo_s_formatem];
                // O5 applies the same 50 % check to the absolute group 4 share.
                area.StartRow = 4;
                area.EndRow = 4;
                area.StartColumn = 14; //rozsah O5
                area.EndColumn = 14;
                formatConditions.AddArea(area);
                Equal1 = formatConditions.AddCondition(FormatConditionType.CellValue, OperatorType.GreaterThan, "0,5", "");
                FC = formatConditions[Equal1];
                FC.Style.Font.Color = System.Drawing.Color.DarkRed;
                FC.Style.Pattern = BackgroundType.Solid;
                FC.Style.BackgroundColor = System.Drawing.Color.White;

                //W4, X4, Y4 finanční limity
                cislo_s_formatem = wsRekapitulace.ConditionalFormattings.Add();
                formatConditions = wsRekapitulace.ConditionalFormattings[cislo_s_formatem];
                // W4 shows either AD13 as a number or an excess text. This highlight works on its
                // numeric value.
                area.StartRow = 3;
                area.EndRow = 3;
                area.StartColumn = 22; //rozsah W4
                area.EndColumn = 22;
                formatConditions.AddArea(area);
                // The literal matches the cap used in the T4 formula and the amount printed in the
                // W3 label.
                Equal1 = formatConditions.AddCondition(FormatConditionType.CellValue, OperatorType.GreaterThan, "149224000", "");
                FC = formatConditions[Equal1];
                FC.Style.Font.Color = System.Drawing.Color.DarkRed;
                FC.Style.Pattern = BackgroundType.Solid;
                FC.Style.BackgroundColor = System.Drawing.Color.White;
                FC.Style.IsTextWrapped = true;

                // A new collection for X4. The line after it sets wrapping on the previous W4
                // condition's style again, since FC still points there.
                cislo_s_formatem = wsRekapitulace.ConditionalFormattings.Add();
                formatConditions = wsRekapitulace.ConditionalFormattings[cislo_s_formatem];
                FC.Style.IsTextWrapped = true;
                area.StartRow = 3;
                area.EndRow = 3;
                area.StartColumn = 23; //rozsah X4
                area.EndColumn = 23;
                formatConditions.AddArea(area);
                // Threshold for X4, the same literal as the D9 highlight below.
                Equal1 = formatConditions.AddCondition(FormatConditionType.CellValue, OperatorType.GreaterThan, "137366000", "");
                FC = formatConditions[Equal1];
                FC.Style.Font.Color = System.Drawing.Color.DarkRed;
                FC.Style.Pattern = BackgroundType.Solid;
                FC.Style.BackgroundColor = System.Drawing.Color.White;
                FC.Style.IsTextWrapped = true;

                // Y4's area is added to the same collection as X4, and so is its condition. This
                // one collection therefore holds two areas and two conditions, and each condition
                // covers both X4 and Y4.
                area.StartRow = 3;
                area.EndRow = 3;
                area.StartColumn = 24; //rozsah Y4
                area.EndColumn = 24;
                // Together with the previous AddArea, the condition added next applies to X4 as
                // well as Y4.
                formatConditions.AddArea(area);
                Equal1 = formatConditions.AddCondition(FormatConditionType.CellValue, OperatorType.GreaterThan, "140448000", "");
                FC = formatConditions[Equal1];
                FC.Style.Font.Color = System.Drawing.Color.DarkRed;
                FC.Style.Pattern = BackgroundType.Solid;
                FC.Style.BackgroundColor = System.Drawing.Color.White;
                FC.Style.IsTextWrapped = true;

                //W6, X6, Y6
                cislo_s_formatem = wsRekapitulace.ConditionalFormattings.Add();
                formatConditions = wsRekapitulace.ConditionalFormattings[cislo_s_formatem];
                // W6, X6 and Y6 each get their own rule set comparing the shown ratio with the 15
                // % threshold. The text results produced by their formulas already state an
                // excess.
                area.StartRow = 5;
                area.EndRow = 5;
                area.StartColumn = 22; //rozsah W6
                area.EndColumn = 22;
                formatConditions.AddArea(area);
                Equal1 = formatConditions.AddCondition(FormatConditionType.CellValue, OperatorType.GreaterThan, "0,15", "");
                FC = formatConditions[Equal1];
                FC.Style.Font.Color = System.Drawing.Color.DarkRed;
                FC.Style.Pattern = BackgroundType.Solid;
                FC.Style.BackgroundColor = System.Drawing.Color.White;
                FC.Style.IsTextWrapped = true;

                cislo_s_formatem = wsRekapitulace.ConditionalFormattings.Add();
                formatConditions = wsRekapitulace.ConditionalFormattings[cislo_s_formatem];
                area.StartRow = 5;
                area.EndRow = 5;
                area.StartColumn = 23; //rozsah X6
                area.EndColumn = 23;
                formatConditions.AddArea(area);
                Equal1 = formatConditions.AddCondition(FormatConditionType.CellValue, OperatorType.GreaterThan, "0,15", "");
                FC = formatConditions[Equal1];
                FC.Style.Font.Color = System.Drawing.Color.DarkRed;
                FC.Style.Pattern = BackgroundType.Solid;
                FC.Style.BackgroundColor = System.Drawing.Color.White;
                FC.Style.IsTextWrapped = true;

                cislo_s_formatem = wsRekapitulace.ConditionalFormattings.Add();
                formatConditions = wsRekapitulace.ConditionalFormattings[cislo_s_formatem];
                area.StartRow = 5;
                area.EndRow = 5;
                area.StartColumn = 24; //rozsah Y6
                area.EndColumn = 24;
                formatConditions.AddArea(area);
                Equal1 = formatConditions.AddCondition(FormatConditionType.CellValue, OperatorType.GreaterThan, "0,15", "");
                FC = formatConditions[Equal1];
                FC.Style.Font.Color = System.Drawing.Color.DarkRed;
                FC.Style.Pattern = BackgroundType.Solid;
                FC.Style.BackgroundColor = System.Drawing.Color.White;
                FC.Style.IsTextWrapped = true;

                //D9 obsahuje 15 % z přijaté smluvní částky
                cislo_s_formatem = wsRekapitulace.ConditionalFormattings.Add();
                formatConditions = wsRekapitulace.ConditionalFormattings[cislo_s_formatem];
                // D9 is the 15 % amount, D4 * 0.15. It turns red when above this literal, which is
                // the same figure as the X4 threshold.
                area.StartRow = 8;
                area.EndRow = 8;
                area.StartColumn = 3; //rozsah D9
                area.EndColumn = 3;
                formatConditions.AddArea(area);
                Equal1 = formatConditions.AddCondition(FormatConditionType.CellValue, OperatorType.GreaterThan, "137366000", "");
                FC = formatConditions[Equal1];
                FC.Style.Font.Color = System.Drawing.Color.Red;
                FC.Style.Pattern = BackgroundType.Solid;
                FC.Style.BackgroundColor = System.Drawing.Color.White;

                // Widths are in characters. Column C is widest because it holds "nazev_et / nazev"
                // for each data row.
                wsRekapitulace.Cells.Columns[0].Width = 13; //A
                wsRekapitulace.Cells.Columns[1].Width = 7.71; //B
                // The comments name the column for some indexes only. The index is zero-based, so
                // 3 is D and 23 is X.
                wsRekapitulace.Cells.Columns[2].Width = 42.71; //C
                wsRekapitulace.Cells.Columns[3].Width = 19; //D
                wsRekapitulace.Cells.Columns[4].Width = 16.4;
                wsRekapitulace.Cells.Columns[5].Width = 14;
                wsRekapitulace.Cells.Columns[6].Width = 14.29;
                wsRekapitulace.Cells.Columns[7].Width = 14.86;
                wsRekapitulace.Cells.Columns[8].Width = 22;
                wsRekapitulace.Cells.Columns[9].Width = 19.14;
                wsRekapitulace.Cells.Columns[10].Width = 19.14;
                wsRekapitulace.Cells.Columns[11].Width = 19.14;
                wsRekapitulace.Cells.Columns[12].Width = 14.71;
                wsRekapitulace.Cells.Columns[13].Width = 14.86;
                wsRekapitulace.Cells.Columns[14].Width = 22; //O
                wsRekapitulace.Cells.Columns[15].Width = 13.71;
                wsRekapitulace.Cells.Columns[16].Width =13.71;
                wsRekapitulace.Cells.Columns[17].Width = 14.57;
                wsRekapitulace.Cells.Columns[18].Width = 13.14;
                wsRekapitulace.Cells.Columns[19].Width = 22;
                wsRekapitulace.Cells.Columns[20].Width = 22;
                wsRekapitulace.Cells.Columns[21].Width = 22;
                wsRekapitulace.Cells.Columns[22].Width =22;               
                wsRekapitulace.Cells.Columns[23].Width = 23; //X
                wsRekapitulace.Cells.Columns[24].Width = 23;
                
                // Z, the approval date column, is shown only when TiskDatumSchvaleni is true.
                // Dates are still written and still feed the hidden SUMIF and COUNTIF cells either
                // way.
                if (Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["TiskDatumSchvaleni"]))
                {
                    wsRekapitulace.Cells.Columns[25].Width = 23;
                }
                else
                {
                    // Width 0 hides the column without deleting its contents or formulas.
                    wsRekapitulace.Cells.Columns[25].Width = 0;
                }

                // AA is narrow for the ABS markers. AB, AC and AD are hidden below, but their
                // formulas still compute and feed W4:Y7.
                wsRekapitulace.Cells.Columns[26].Width = 6;
                // AB to AD (indexes 27 to 29) hold the period sums AB13:AD13, AB14:AD14 and the
                // count AD15.
                wsRekapitulace.Cells.Columns[27].Width = 0;
                wsRekapitulace.Cells.Columns[28].Width = 0;
                wsRekapitulace.Cells.Columns[29].Width = 0;

                // Rows are zero-based, so Rows[1] is sheet row 2, the title bar.
                wsRekapitulace.Cells.Rows[1].Height = 40;
                wsRekapitulace.Cells.Rows[2].Height = 31.5 ;
                wsRekapitulace.Cells.Rows[3].Height = 29.25;
                wsRekapitulace.Cells.Rows[4].Height = 29.25;
                wsRekapitulace.Cells.Rows[5].Height = 29.25;
                // Sheet row 7 is 60 points high so that the wrapped status texts in W7:Y7 fit.
                wsRekapitulace.Cells.Rows[6].Height = 60  ;
                wsRekapitulace.Cells.Rows[7].Height = 29.25  ;
                wsRekapitulace.Cells.Rows[8].Height = 29.25 ;
                // Sheet rows 10 and 11 hold group names and the multi-line column captions, so
                // both are tall.
                wsRekapitulace.Cells.Rows[9].Height = 64.25 ;
                wsRekapitulace.Cells.Rows[10].Height = 64.25;
                wsRekapitulace.Cells.Rows[11].Height = 25;
                wsRekapitulace.Cells.Rows[12].Height = 20; 

                //Řádky se změnami
                        int rowPoznam = 14;
                        // rowPoznam is the sheet row number. It starts at 14, just below the sum
                        // row, and rises by one per record, so it ends one past the last data row.
                        // Both branches write identical cells and differ only in their sort keys:
                        // with TridDatumSchvaleni true, rows are ordered by poradi and approval
                        // date first.
                        if (Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["TridDatumSchvaleni"]))
                        {
                            DataView dateView;
                            // With JenSchvalene true, only rows with poradi 'A' are listed;
                            // otherwise every row with kod > 0 is listed. CurrentRows excludes
                            // deleted rows.
                            if (Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["JenSchvalene"]))
                            { dateView = new DataView(dataSet.Tables[2], "poradi = 'A'", "poradi, schvaleno, cesta_trid, znacka", DataViewRowState.CurrentRows); }
                            else
                            { dateView = new DataView(dataSet.Tables[2], "kod>0", "poradi, schvaleno, cesta_trid, znacka", DataViewRowState.CurrentRows); }
                            // When TridDleZBV is also true, this replaces the view just built. The
                            // filter stays the same, but znacka now sorts before cesta_trid.
                            if (Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["TridDleZBV"]))
                            {
                            if (Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["JenSchvalene"]))
                            { dateView = new DataView(dataSet.Tables[2], "poradi = 'A'", "poradi,schvaleno, znacka, cesta_trid", DataViewRowState.CurrentRows); }
                            else {dateView = new DataView(dataSet.Tables[2], "kod>0", "poradi,schvaleno, znacka, cesta_trid", DataViewRowState.CurrentRows); }
                           }

                            // Each DataRowView becomes one sheet row. An empty view writes no
                            // rows, and rowPoznam stays 14.
                            foreach (DataRowView row in dateView)
                            {
                                // Columns A to C are plain text. TrimEnd in C removes trailing
                                // spaces from both name parts before they are joined with " / ".
                                wsRekapitulace.Cells["A" + rowPoznam.ToString()].PutValue(row["cesta"].ToString());
                                wsRekapitulace.Cells["A" + rowPoznam.ToString()].SetStyle(pokus);

                                wsRekapitulace.Cells["B" + rowPoznam.ToString()].PutValue(row["znacka"].ToString());
                                wsRekapitulace.Cells["B" + rowPoznam.ToString()].SetStyle(pokus);
                                // If either field is DBNull, ToString gives an empty string, so C
                                // shows only the separator and the other part.
                                wsRekapitulace.Cells["C" + rowPoznam.ToString()].PutValue(row["nazev_et"].ToString().TrimEnd() + " / " + row["nazev"].ToString().TrimEnd());
                                wsRekapitulace.Cells["C" + rowPoznam.ToString()].SetStyle(pokus);
                               
                                // The totals are formulas on the same row, so editing a group
                                // amount in the sheet updates D, E and F. Example for row 14: D14
                                // = G14+J14+M14+Q14+U14.
                                wsRekapitulace.Cells["D" + rowPoznam.ToString()].Formula = "=G" + rowPoznam.ToString() + "+J" + rowPoznam.ToString() + "+M" + rowPoznam.ToString() + "+Q"
                                    + rowPoznam.ToString() + "+U" + rowPoznam.ToString();
                                wsRekapitulace.Cells["D" + rowPoznam.ToString()].SetStyle(zsPol,flagyZarovnani);
                                // E adds the positive column of every group, including Y for group
                                // 6.
                                wsRekapitulace.Cells["E" + rowPoznam.ToString()].Formula = "=H" + rowPoznam.ToString() + "+K" + rowPoznam.ToString() + "+N" + rowPoznam.ToString() + "+R"
                                    + rowPoznam.ToString() + "+V" + rowPoznam.ToString() + "+Y" + rowPoznam.ToString();
                                wsRekapitulace.Cells["E" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);
                                // F is D + E. For example, D14 = −150 000 and E14 = 400 000 give
                                // F14 = 250 000.
                                wsRekapitulace.Cells["F" + rowPoznam.ToString()].Formula = "=D" + rowPoznam.ToString() + "+E" + rowPoznam.ToString();
                                wsRekapitulace.Cells["F" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);
                                  
                                // F is restyled from zsPol: the current style is read back, then
                                // bold and the total fill are added, so the borders and mask are
                                // kept.
                                Style sProPretazenifj = wsRekapitulace.Cells["F" + rowPoznam.ToString()].GetStyle();
                                sProPretazenifj.ForegroundColor = barvaProTriduZBV;
                                sProPretazenifj.Font.IsBold = true;

                                // SetStyle(style, false) applies the modified copy. The same
                                // read-modify-write pattern repeats for O, P, S, T, W and X.
                                wsRekapitulace.Cells["F" + rowPoznam.ToString()].SetStyle(sProPretazenifj, false);

                                // The raw amounts are copied as objects, with no sign check. A
                                // positive value in a negatives column raises the sums.
                                wsRekapitulace.Cells["G" + rowPoznam.ToString()].PutValue(row["jedna_zap"]);
                                wsRekapitulace.Cells["G" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);
                                wsRekapitulace.Cells["H" + rowPoznam.ToString()].PutValue(row["jedna_kl"]);
                                wsRekapitulace.Cells["H" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);
                                wsRekapitulace.Cells["I" + rowPoznam.ToString()].Formula = "=G" + rowPoznam.ToString() + "+H" + rowPoznam.ToString();
                                wsRekapitulace.Cells["I" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);
                               
                                wsRekapitulace.Cells["J" + rowPoznam.ToString()].PutValue(row["dva_zap"]);
                                wsRekapitulace.Cells["J" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);
                                wsRekapitulace.Cells["K" + rowPoznam.ToString()].PutValue(row["dva_kl"]);
                                wsRekapitulace.Cells["K" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);
                                wsRekapitulace.Cells["L" + rowPoznam.ToString()].Formula = "=J" + rowPoznam.ToString() + "+K" + rowPoznam.ToString();
                                wsRekapitulace.Cells["L" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);
                              
                                // For groups 3 and 4, the signed sums (O, S) feed the 30 % check
                                // and the absolute sums (P, T) feed the 50 % checks. Example: M =
                                // −300 000 and N = 500 000 give O = 200 000 and P = 800 000.
                                wsRekapitulace.Cells["M" + rowPoznam.ToString()].PutValue(row["tri_zap"]);
                                wsRekapitulace.Cells["M" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);
                                wsRekapitulace.Cells["N" + rowPoznam.ToString()].PutValue(row["tri_kl"]);
                                wsRekapitulace.Cells["N" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);
                                // O gets the group 3 colour and bold, so the sums stand out from
                                // the entered amounts.
                                wsRekapitulace.Cells["O" + rowPoznam.ToString()].Formula = "=M" + rowPoznam.ToString() + "+N" + rowPoznam.ToString();
                                wsRekapitulace.Cells["O" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);
                                   
                                // The fill colour is set without setting Pattern, so it relies on
                                // the solid pattern that zsPol already carries.
                                Style sProPretazenijv = wsRekapitulace.Cells["O" + rowPoznam.ToString()].GetStyle();
                                sProPretazenijv.ForegroundColor = barvaSchvalene;
                                sProPretazenijv.Font.IsBold = true;

                                wsRekapitulace.Cells["O" + rowPoznam.ToString()].SetStyle(sProPretazenijv, false);

                                // ABS is applied per row, so negative and positive changes both
                                // count toward the group 3 limit.
                                wsRekapitulace.Cells["P" + rowPoznam.ToString()].Formula = "=ABS(M" + rowPoznam.ToString() + ")+N" + rowPoznam.ToString();
                                wsRekapitulace.Cells["P" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);

                                Style sProPretazeni = wsRekapitulace.Cells["P" + rowPoznam.ToString()].GetStyle();
                                sProPretazeni.ForegroundColor = barvaSchvalene;
                                sProPretazeni.Font.IsBold = true;

                                wsRekapitulace.Cells["P" + rowPoznam.ToString()].SetStyle(sProPretazeni, false);

                                // Group 4 follows the group 3 layout: raw Q and R, then the signed
                                // S and the absolute T.
                                wsRekapitulace.Cells["Q" + rowPoznam.ToString()].PutValue(row["ctyri_zap"]);
                                wsRekapitulace.Cells["Q" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);
                                wsRekapitulace.Cells["R" + rowPoznam.ToString()].PutValue(row["ctyri_kl"]);
                                wsRekapitulace.Cells["R" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);
                                wsRekapitulace.Cells["S" + rowPoznam.ToString()].Formula = "=Q" + rowPoznam.ToString() + "+R" + rowPoznam.ToString();
                                wsRekapitulace.Cells["S" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);

                                Style sProPretazeniPoLim = wsRekapitulace.Cells["S" + rowPoznam.ToString()].GetStyle();
                                sProPretazeniPoLim.ForegroundColor = barvaUkolzadal;
                                sProPretazeniPoLim.Font.IsBold = true;

                                wsRekapitulace.Cells["S" + rowPoznam.ToString()].SetStyle(sProPretazeniPoLim, false);

                                // T is the absolute group 4 sum. T13 feeds O5.
                                wsRekapitulace.Cells["T" + rowPoznam.ToString()].Formula = "=ABS(Q" + rowPoznam.ToString() + ")+R" + rowPoznam.ToString();
                                wsRekapitulace.Cells["T" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);

                                Style sProPretazeniPoLim1 = wsRekapitulace.Cells["T" + rowPoznam.ToString()].GetStyle();
                                sProPretazeniPoLim1.ForegroundColor = barvaUkolzadal;
                                sProPretazeniPoLim1.Font.IsBold = true;

                                wsRekapitulace.Cells["T" + rowPoznam.ToString()].SetStyle(sProPretazeniPoLim1, false);
                          
                                // Group 5 has no signed sum column. Its row ends in W (share of
                                // D4) and X (absolute sum).
                                wsRekapitulace.Cells["U" + rowPoznam.ToString()].PutValue(row["pet_zap"]);
                                wsRekapitulace.Cells["U" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);
                               
                                wsRekapitulace.Cells["V" + rowPoznam.ToString()].PutValue(row["pet_kl"]);
                                wsRekapitulace.Cells["V" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);

                                // The D4 = 0 guard returns 0 instead of a division error. Example:
                                // X = 1 500 000 and D4 = 100 000 000 give W = 0.015. W refers to
                                // X, which is written on the next lines; the order of writing does
                                // not matter to the formula.
                                wsRekapitulace.Cells["W" + rowPoznam.ToString()].Formula = "=IF(D4=0,0,  (X" + rowPoznam.ToString() + "/D4))";
                                wsRekapitulace.Cells["W" + rowPoznam.ToString()].SetStyle(pokus3, flagyZarovnani);

                                // X adds the absolute value of the negatives to the positives. The
                                // sum row's X13 feeds the Y limit column.
                                wsRekapitulace.Cells["X" + rowPoznam.ToString()].Formula = "=ABS(U" + rowPoznam.ToString() + ")+V" + rowPoznam.ToString();
                                wsRekapitulace.Cells["X" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);

                                // X and W both get the group 5 fill and bold, matching the header
                                // band above them.
                                Style sProPretazeniLimit = wsRekapitulace.Cells["X" + rowPoznam.ToString()].GetStyle();
                                sProPretazeniLimit.ForegroundColor = barvaStavbyAObjektu;
                                sProPretazeniLimit.Font.IsBold = true;
                                wsRekapitulace.Cells["X" + rowPoznam.ToString()].SetStyle(sProPretazeniLimit, false);
                                Style sProPretazeniLimit1 = wsRekapitulace.Cells["W" + rowPoznam.ToString()].GetStyle();
                                sProPretazeniLimit1.ForegroundColor = barvaStavbyAObjektu;
                                sProPretazeniLimit1.Font.IsBold = true;
                                wsRekapitulace.Cells["W" + rowPoznam.ToString()].SetStyle(sProPretazeniLimit1, false);

                                // Group 6 has only this positive amount, and it is added into E.
                                wsRekapitulace.Cells["Y" + rowPoznam.ToString()].PutValue(row["sest"]);
                                wsRekapitulace.Cells["Y" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);

                                // Only a DateTime value is written, with .Date dropping any time
                                // of day. DBNull leaves Z empty, which the hidden COUNTIF in AD15
                                // counts as undated.
                                if (row["schvaleno"] is DateTime)
                                { wsRekapitulace.Cells["Z" + rowPoznam.ToString()].PutValue(Convert.ToDateTime(row["schvaleno"]).Date);
                                wsRekapitulace.Cells["Z" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);
                                    }
                                // Z is styled on every row, dated or not, so the column keeps its
                                // borders and the date mask.
                                wsRekapitulace.Cells["Z" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);
                                  Style dopr = wsRekapitulace.Cells["Z" + rowPoznam.ToString()].GetStyle();
                                  // The custom mask shows day, month and year with dots in every Z
                                  // cell.
                                  dopr.Custom = "dd.mm.yyyy";
                                  wsRekapitulace.Cells["Z" + rowPoznam.ToString()].SetStyle(dopr,flagyZarovnani);

                            // Indexes 1 to 26 are passed to vratPismeno to build cell names for
                            // the row. The seven indexes skipped in the test keep the fills set
                            // above.
                            int pocet_sloupcu = 26;

                            // The approval date chooses the row fill. Before the earlier cutoff it
                            // is barvaPrazdne, after the later cutoff it is barvaPoLimituNovy, and
                            // no date gives barvaVypocetKlic. Rows dated from the earlier cutoff
                            // through the later cutoff, both included, keep the fills already set.
                            if (row["schvaleno"] is DateTime)
                            {
                                // Rows that pass this test are exactly those the hidden AB13 and
                                // AC13 sums pick up with their "<" DATE criterion.
                                if (Convert.ToDateTime(row["schvaleno"]).Date < new DateTime(2020, 1, 1))
                                {
                                    for (int pb = 1; pb <= pocet_sloupcu; pb++)
                                    {
                                        // Each cell's style is read, given a solid fill and
                                        // written back with flagyZarovnani, so borders and masks
                                        // remain.
                                        if (pb != 24 && pb != 23 && pb != 20 && pb != 19 && pb != 16 && pb != 15&& pb != 6)
                                        {
                                            // Each use of vratPismeno(pb) plus the row number
                                            // forms one cell name in this row.
                                            Style sProPretazeni1 = wsRekapitulace.Cells[vratPismeno(pb) + rowPoznam.ToString()].GetStyle();
                                            sProPretazeni1.ForegroundColor = barvaPrazdne;
                                            sProPretazeni1.Pattern = BackgroundType.Solid;
                                            wsRekapitulace.Cells[vratPismeno(pb) + rowPoznam.ToString()].SetStyle(sProPretazeni1, flagyZarovnani);
                                        }
                                    }
                                }
                                else if (Convert.ToDateTime(row["schvaleno"]).Date > new DateTime(2021, 12, 31))
                                {
                                    // Rows after the later cutoff match the first COUNTIF in AD15,
                                    // which counts dates on or after the day that follows.
                                    for (int pb = 1; pb <= pocet_sloupcu; pb++)
                                    {
                                        if (pb != 24 && pb != 23 && pb != 20 && pb != 19 && pb != 16 && pb != 15&& pb != 6)
                                        {
                                            Style sProPretazeni1 = wsRekapitulace.Cells[vratPismeno(pb) + rowPoznam.ToString()].GetStyle();
                                            sProPretazeni1.ForegroundColor = barvaPoLimituNovy;
                                            sProPretazeni1.Pattern = BackgroundType.Solid;
                                            wsRekapitulace.Cells[vratPismeno(pb) + rowPoznam.ToString()].SetStyle(sProPretazeni1, flagyZarovnani);
                                        }
                                    }
                                }

                            }
                            else
                            {
                                // A missing approval date falls here. These rows are also counted
                                // by the blank-cell COUNTIF in AD15.
                                for (int pb = 1; pb <= pocet_sloupcu; pb++)
                                {
                                    if (pb != 24 && pb != 23 && pb != 20 && pb != 19 && pb != 16 && pb != 15&& pb != 6)
                                    {
                                        Style sProPretazeni1 = wsRekapitulace.Cells[vratPismeno(pb) + rowPoznam.ToString()].GetStyle();
                                        sProPretazeni1.ForegroundColor = barvaVypocetKlic;
                                        sProPretazeni1.Pattern = BackgroundType.Solid;
                                        wsRekapitulace.Cells[vratPismeno(pb) + rowPoznam.ToString()].SetStyle(sProPretazeni1, flagyZarovnani);
                                    }
                                }
                            }

                            // The increment is inside the foreach, so rowPoznam ends at the first
                            // sheet row below the last record.
                            rowPoznam++;
                            }

                        } else
                        { 
                            // Branch without date sorting: the same filter choice by JenSchvalene,
                            // with the order only by cesta_trid and znacka.
                            DataView dateView;
                            // poradi = 'A' keeps only those records; otherwise every row with kod
                            // > 0 is listed.
                            if (Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["JenSchvalene"]))
                            { dateView = new DataView(dataSet.Tables[2], "poradi = 'A'", "cesta_trid, znacka", DataViewRowState.CurrentRows); }
                            else
                            { dateView = new DataView(dataSet.Tables[2], "kod>0", "cesta_trid, znacka", DataViewRowState.CurrentRows); }
                            // As in the dated branch, TridDleZBV overrides the view and puts
                            // znacka first.
                            if (Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["TridDleZBV"]))
                            {
                                if (Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["JenSchvalene"]))
                                { dateView = new DataView(dataSet.Tables[2], "poradi = 'A'", "znacka, cesta_trid", DataViewRowState.CurrentRows); }
                                else
                                { dateView = new DataView(dataSet.Tables[2], "kod>0", "znacka, cesta_trid", DataViewRowState.CurrentRows); }
                            }

                            // Writes the same 26 columns as the dated branch. Any column change
                            // must be made in both loops to keep the two orderings identical.
                            foreach (DataRowView row in dateView)
                            {
                            // A, B and C carry path, mark and combined name as text in the
                            // left-aligned boxed style.
                            wsRekapitulace.Cells["A" + rowPoznam.ToString()].PutValue(row["cesta"].ToString());
                                wsRekapitulace.Cells["A" + rowPoznam.ToString()].SetStyle(pokus);

                                wsRekapitulace.Cells["B" + rowPoznam.ToString()].PutValue(row["znacka"].ToString());
                                wsRekapitulace.Cells["B" + rowPoznam.ToString()].SetStyle(pokus);
                                // A record with empty nazev_et shows " / " followed by the name.
                                wsRekapitulace.Cells["C" + rowPoznam.ToString()].PutValue(row["nazev_et"].ToString().TrimEnd() + " / " + row["nazev"].ToString().TrimEnd());
                                wsRekapitulace.Cells["C" + rowPoznam.ToString()].SetStyle(pokus);
                                // Cross-group totals for this row: signed negatives in D,
                                // positives in E (including Y) and their sum in F.
                                wsRekapitulace.Cells["D" + rowPoznam.ToString()].Formula = "=G" + rowPoznam.ToString() + "+J" + rowPoznam.ToString() + "+M" + rowPoznam.ToString() + "+Q"
                                    + rowPoznam.ToString() + "+U" + rowPoznam.ToString();
                                wsRekapitulace.Cells["D" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);
                                wsRekapitulace.Cells["E" + rowPoznam.ToString()].Formula = "=H" + rowPoznam.ToString() + "+K" + rowPoznam.ToString() + "+N" + rowPoznam.ToString() + "+R"
                                    + rowPoznam.ToString() + "+V" + rowPoznam.ToString() + "+Y" + rowPoznam.ToString();
                                wsRekapitulace.Cells["E" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);
                                wsRekapitulace.Cells["F" + rowPoznam.ToString()].Formula = "=D" + rowPoznam.ToString() + "+E" + rowPoznam.ToString();
                                wsRekapitulace.Cells["F" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);

                                // F is given bold and the total fill on top of its zsPol borders.
                                Style sProPretazenifg = wsRekapitulace.Cells["F" + rowPoznam.ToString()].GetStyle();
                                sProPretazenifg.ForegroundColor = barvaProTriduZBV;
                                sProPretazenifg.Font.IsBold = true;

                                wsRekapitulace.Cells["F" + rowPoznam.ToString()].SetStyle(sProPretazenifg, false);

                                wsRekapitulace.Cells["G" + rowPoznam.ToString()].PutValue(row["jedna_zap"]);
                                wsRekapitulace.Cells["G" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);
                                wsRekapitulace.Cells["H" + rowPoznam.ToString()].PutValue(row["jedna_kl"]);
                                wsRekapitulace.Cells["H" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);
                                wsRekapitulace.Cells["I" + rowPoznam.ToString()].Formula = "=G" + rowPoznam.ToString() + "+H" + rowPoznam.ToString();
                                wsRekapitulace.Cells["I" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);

                                wsRekapitulace.Cells["J" + rowPoznam.ToString()].PutValue(row["dva_zap"]);
                                wsRekapitulace.Cells["J" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);
                                wsRekapitulace.Cells["K" + rowPoznam.ToString()].PutValue(row["dva_kl"]);
                                wsRekapitulace.Cells["K" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);
                                wsRekapitulace.Cells["L" + rowPoznam.ToString()].Formula = "=J" + rowPoznam.ToString() + "+K" + rowPoznam.ToString();
                                wsRekapitulace.Cells["L" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);

                                // Group 3: raw M and N, signed sum O and absolute sum P, both
                                // coloured with the group 3 fill.
                                wsRekapitulace.Cells["M" + rowPoznam.ToString()].PutValue(row["tri_zap"]);
                                wsRekapitulace.Cells["M" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);
                                wsRekapitulace.Cells["N" + rowPoznam.ToString()].PutValue(row["tri_kl"]);
                                wsRekapitulace.Cells["N" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);
                                wsRekapitulace.Cells["O" + rowPoznam.ToString()].Formula = "=M" + rowPoznam.ToString() + "+N" + rowPoznam.ToString();
                                wsRekapitulace.Cells["O" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);

                                Style sProPretazeniab = wsRekapitulace.Cells["O" + rowPoznam.ToString()].GetStyle();
                                sProPretazeniab.ForegroundColor = barvaSchvalene;
                                sProPretazeniab.Font.IsBold = true;

                                wsRekapitulace.Cells["O" + rowPoznam.ToString()].SetStyle(sProPretazeniab, false);

                                // P uses ABS only on the negatives column M. N is expected to hold
                                // positive values already.
                                wsRekapitulace.Cells["P" + rowPoznam.ToString()].Formula = "=ABS(M" + rowPoznam.ToString() + ")+N" + rowPoznam.ToString();
                                wsRekapitulace.Cells["P" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);

                                Style sProPretazeniCD = wsRekapitulace.Cells["P" + rowPoznam.ToString()].GetStyle();
                                sProPretazeniCD.ForegroundColor = barvaSchvalene;
                                sProPretazeniCD.Font.IsBold = true;

                                wsRekapitulace.Cells["P" + rowPoznam.ToString()].SetStyle(sProPretazeniCD, false);

                                // Group 4 mirrors group 3 in Q to T.
                                wsRekapitulace.Cells["Q" + rowPoznam.ToString()].PutValue(row["ctyri_zap"]);
                                wsRekapitulace.Cells["Q" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);
                                wsRekapitulace.Cells["R" + rowPoznam.ToString()].PutValue(row["ctyri_kl"]);
                                wsRekapitulace.Cells["R" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);
                                wsRekapitulace.Cells["S" + rowPoznam.ToString()].Formula = "=Q" + rowPoznam.ToString() + "+R" + rowPoznam.ToString();
                                wsRekapitulace.Cells["S" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);

                                Style sProPretazeniEF = wsRekapitulace.Cells["S" + rowPoznam.ToString()].GetStyle();
                                sProPretazeniEF.ForegroundColor = barvaUkolzadal;
                                sProPretazeniEF.Font.IsBold = true;

                                wsRekapitulace.Cells["S" + rowPoznam.ToString()].SetStyle(sProPretazeniEF, false);

                                // T adds |Q| and R. For example, Q = −50 000 and R = 20 000 give
                                // 70 000.
                                wsRekapitulace.Cells["T" + rowPoznam.ToString()].Formula = "=ABS(Q" + rowPoznam.ToString() + ")+R" + rowPoznam.ToString();
                                wsRekapitulace.Cells["T" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);

                                Style sProPretazeniEF1 = wsRekapitulace.Cells["T" + rowPoznam.ToString()].GetStyle();
                                sProPretazeniEF1.ForegroundColor = barvaUkolzadal;
                                sProPretazeniEF1.Font.IsBold = true;
                                wsRekapitulace.Cells["T" + rowPoznam.ToString()].SetStyle(sProPretazeniEF1, false);

                                // Group 5 raw amounts: U for negatives and V for positives.
                                wsRekapitulace.Cells["U" + rowPoznam.ToString()].PutValue(row["pet_zap"]);
                                wsRekapitulace.Cells["U" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);

                                wsRekapitulace.Cells["V" + rowPoznam.ToString()].PutValue(row["pet_kl"]);
                                wsRekapitulace.Cells["V" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);

                                // The same guarded ratio as in the dated branch. D4 = 0 yields 0.
                                wsRekapitulace.Cells["W" + rowPoznam.ToString()].Formula = "=IF(D4=0,0,  (X" + rowPoznam.ToString() + "/D4))";
                                wsRekapitulace.Cells["W" + rowPoznam.ToString()].SetStyle(pokus3, flagyZarovnani);

                                // X feeds the X13 total and thereby the Y4 to Y7 limit checks.
                                wsRekapitulace.Cells["X" + rowPoznam.ToString()].Formula = "=ABS(U" + rowPoznam.ToString() + ")+V" + rowPoznam.ToString();
                                wsRekapitulace.Cells["X" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);

                                Style sProPretazeniLimitGH = wsRekapitulace.Cells["X" + rowPoznam.ToString()].GetStyle();
                                sProPretazeniLimitGH.ForegroundColor = barvaStavbyAObjektu;
                                sProPretazeniLimitGH.Font.IsBold = true;
                                wsRekapitulace.Cells["X" + rowPoznam.ToString()].SetStyle(sProPretazeniLimitGH, false);

                                Style sProPretazeniLimitGH1 = wsRekapitulace.Cells["W" + rowPoznam.ToString()].GetStyle();
                                sProPretazeniLimitGH1.ForegroundColor = barvaStavbyAObjektu;
                                sProPretazeniLimitGH1.Font.IsBold = true;
                                wsRekapitulace.Cells["W" + rowPoznam.ToString()].SetStyle(sProPretazeniLimitGH1, false);

                                // The group 6 amount comes straight from sest.
                                wsRekapitulace.Cells["Y" + rowPoznam.ToString()].PutValue(row["sest"]);
                                wsRekapitulace.Cells["Y" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);

                                // Only true DateTime values are written, so undated rows leave Z
                                // blank for the AD15 count.
                                if (row["schvaleno"] is DateTime)
                                {
                                    wsRekapitulace.Cells["Z" + rowPoznam.ToString()].PutValue(Convert.ToDateTime(row["schvaleno"]).Date);
                                    wsRekapitulace.Cells["Z" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);
                                }
                                // Z gets the box and date mask whether or not a date was written.
                                wsRekapitulace.Cells["Z" + rowPoznam.ToString()].SetStyle(zsPol, flagyZarovnani);
                                Style dopr1 = wsRekapitulace.Cells["Z" + rowPoznam.ToString()].GetStyle();
                                dopr1.Custom = "dd.mm.yyyy";
                                wsRekapitulace.Cells["Z" + rowPoznam.ToString()].SetStyle(dopr1, flagyZarovnani);
                              
                            // Same 26-index colouring pass as in the dated branch, with the same
                            // seven skipped indexes.
                            int pocet_sloupcu = 26;

                            // The band rules match the dated branch, so the legend below applies
                            // whichever sort was chosen.
                            if (row["schvaleno"] is DateTime)
                            {
                                // Dates before the earlier cutoff turn the row gray
                                // (barvaPrazdne).
                                if (Convert.ToDateTime(row["schvaleno"]).Date < new DateTime(2020, 1, 1))
                                {
                                    for (int pb = 1; pb <= pocet_sloupcu; pb++)
                                    {
                                        if (pb != 24 && pb != 23 && pb != 20 && pb != 19 && pb != 16 && pb != 15 && pb != 6)
                                        {
                                            Style sProPretazeni1 = wsRekapitulace.Cells[vratPismeno(pb) + rowPoznam.ToString()].GetStyle();
                                            sProPretazeni1.ForegroundColor = barvaPrazdne;
                                            sProPretazeni1.Pattern = BackgroundType.Solid;
                                            wsRekapitulace.Cells[vratPismeno(pb) + rowPoznam.ToString()].SetStyle(sProPretazeni1, flagyZarovnani);
                                        }
                                    }
                                }
                                else if (Convert.ToDateTime(row["schvaleno"]).Date > new DateTime(2021, 12, 31))
                                {
                                    // Dates after the later cutoff get barvaPoLimituNovy.
                                    for (int pb = 1; pb <= pocet_sloupcu; pb++)
                                    {
                                        if (pb != 24 && pb != 23 && pb != 20 && pb != 19 && pb != 16 && pb != 15 && pb != 6)
                                        {
                                            Style sProPretazeni1 = wsRekapitulace.Cells[vratPismeno(pb) + rowPoznam.ToString()].GetStyle();
                                            sProPretazeni1.ForegroundColor = barvaPoLimituNovy;
                                            sProPretazeni1.Pattern = BackgroundType.Solid;
                                            wsRekapitulace.Cells[vratPismeno(pb) + rowPoznam.ToString()].SetStyle(sProPretazeni1, flagyZarovnani);
                                        }
                                    }
                                }

                            }
                            else
                            {
                                // Rows with no DateTime in schvaleno get barvaVypocetKlic.
                                for (int pb = 1; pb <= pocet_sloupcu; pb++)
                                {
                                    if (pb != 24 && pb != 23 && pb != 20 && pb != 19 && pb != 16 && pb != 15 && pb != 6)
                                    {
                                        Style sProPretazeni1 = wsRekapitulace.Cells[vratPismeno(pb) + rowPoznam.ToString()].GetStyle();
                                        sProPretazeni1.ForegroundColor = barvaVypocetKlic;
                                        sProPretazeni1.Pattern = BackgroundType.Solid;
                                        wsRekapitulace.Cells[vratPismeno(pb) + rowPoznam.ToString()].SetStyle(sProPretazeni1, flagyZarovnani);
                                    }
                                }
                            }

                            // The increment is shared by both branches' loops, so the sum and note
                            // rows below find the row after the last record.
                            rowPoznam++;
                        }

                    }

                //Text pod tabulkou
                int rowPoznam2 = rowPoznam + 2;

                {
                // The notes start two rows below the last data row. Example: records in rows 14 to
                // 16 leave rowPoznam = 17, so "Poznámka:" goes to A19.
                wsRekapitulace.Cells["A" + rowPoznam2.ToString()].PutValue("Poznámka:");

                // Read-modify-write keeps the cell's default style and only adds bold at 12 pt.
                Style Poznámka = wsRekapitulace.Cells["A" + rowPoznam2.ToString()].GetStyle();
                Poznámka.Font.IsBold = true;
                Poznámka.Font.Size = 12;
                wsRekapitulace.Cells["A" + rowPoznam2.ToString()].SetStyle(Poznámka, false);

                // The long note is written into C without wrapping, so it spills over the empty
                // cells to its right.
                wsRekapitulace.Cells["C" + rowPoznam2.ToString()].PutValue("Formulář má informativní charakter a zobrazuje stav k datu předložení Evidenčního listu vyhrazené změny, Evidenčního listu smluvních kompenzačních nároků či Změnového listu ke schválení.");
                Style Poznámka2 = wsRekapitulace.Cells["C" + rowPoznam2.ToString()].GetStyle();

                Poznámka2.Font.Size = 10;
                wsRekapitulace.Cells["C" + rowPoznam2.ToString()].SetStyle(Poznámka2, false);

                // The second note goes on the next row, rowPoznam2 + 1.
                wsRekapitulace.Cells["C" + (rowPoznam2+1).ToString()].PutValue("Vyhodnocení limitů pro Skupinu 5 - limit 15 % z Přijaté smluvní částky v řádku 7 sloupce W, X, Y jsou orientační. Pro sledování limitů je vždy rozhodující datum schválení daného ZBV a limity platné v roce, kdy bylo ZBV schváleno oprávněnou osobou Objednatele.");
                Style Poznámka3 = wsRekapitulace.Cells["C" + (rowPoznam2 + 1).ToString()].GetStyle();

                Poznámka3.Font.Size = 10;
                wsRekapitulace.Cells["C" + (rowPoznam2 + 1).ToString()].SetStyle(Poznámka3, false);

                // "Legenda:" sits three rows below the first note. With rowPoznam2 = 19 it goes to
                // A22.
                wsRekapitulace.Cells["A" + (rowPoznam2 + 3).ToString()].PutValue("Legenda:");
                Style Poznámka4 = wsRekapitulace.Cells["A" + (rowPoznam2 + 3).ToString()].GetStyle();

                Poznámka4.Font.IsBold = true;
                Poznámka4.Font.Size = 12;
                wsRekapitulace.Cells["A" + (rowPoznam2 + 3).ToString()].SetStyle(Poznámka4, false);

                //obarví legendu
                Style Poznámka5 = wsRekapitulace.Cells["A" + (rowPoznam2 + 5).ToString()].GetStyle();

                // The A-column swatches use the same fills as the row bands. Row +5 is gray for
                // the earliest period, row +6 has no swatch because middle-period rows keep their
                // fills, row +7 uses the latest-period colour and row +8 marks undated rows.
                Poznámka5.ForegroundColor = barvaPrazdne;
                Poznámka5.Pattern = BackgroundType.Solid;
               
                wsRekapitulace.Cells["A" + (rowPoznam2 + 5).ToString()].SetStyle(Poznámka5, flagyZarovnani);

                // Captions in C sit beside the swatches. With rowPoznam2 = 19, they run from C24
                // to C27.
                wsRekapitulace.Cells["C" + (rowPoznam2 + 5).ToString()].PutValue("ZBV s datumem schválení do 31.12.2019");

                // This row gets no swatch in A, matching the middle-period data rows, which
                // receive no band fill.
                wsRekapitulace.Cells["C" + (rowPoznam2 + 6).ToString()].PutValue("ZBV s datumem schválení do 31.12.2021");
                wsRekapitulace.Cells["C" + (rowPoznam2 + 7).ToString()].PutValue("ZBV s datumem schválení od 1.1.2022");                
                // Describes the rows coloured with barvaVypocetKlic, whose swatch is set two
                // statements below.
                wsRekapitulace.Cells["C" + (rowPoznam2 + 8).ToString()].PutValue("ZBV bez datumu schválení:");

                Style Poznámka9 = wsRekapitulace.Cells["A" + (rowPoznam2 + 8).ToString()].GetStyle();

                // Swatch for undated rows at rowPoznam2 + 8.
                Poznámka9.ForegroundColor = barvaVypocetKlic;
                Poznámka9.Pattern = BackgroundType.Solid;
            
                wsRekapitulace.Cells["A" + (rowPoznam2 + 8).ToString()].SetStyle(Poznámka9, flagyZarovnani);

                Style Poznámka10 = wsRekapitulace.Cells["A" + (rowPoznam2 + 7).ToString()].GetStyle();

                // Swatch for the latest period at rowPoznam2 + 7.
                Poznámka10.ForegroundColor = barvaPoLimituNovy;
                Poznámka10.Pattern = BackgroundType.Solid;
                
                wsRekapitulace.Cells["A" + (rowPoznam2 + 7).ToString()].SetStyle(Poznámka10, flagyZarovnani);

                // Re-reads the "Poznámka:" cell and applies bold 12 pt again.
                Style Poznámka1 = wsRekapitulace.Cells["A" + rowPoznam2.ToString()].GetStyle();
                Poznámka1.Font.IsBold = true;
                Poznámka1.Font.Size = 12;                
                wsRekapitulace.Cells["A" + rowPoznam2.ToString()].SetStyle(Poznámka1, false);

                // Součtový řádek
                wsRekapitulace.Cells["A13"].SetStyle(pokus);
                // The sum row is written only now because every SUM range ends at rowPoznam − 1.
                // Example: rows 14 to 16 give rowPoznam = 17 and D13 = SUM(D14:D16).
                wsRekapitulace.Cells["B13"].SetStyle(pokus);
                // C13 gets a dotted filler instead of a caption.
                wsRekapitulace.Cells["C13"].PutValue(".....................................................................................");
                wsRekapitulace.Cells["C13"].SetStyle(pokus);
                // Column totals of the data rows. D13 and E13 also feed D5, the current contract
                // amount.
                wsRekapitulace.Cells["D13"].Formula = "=SUM(D14:D" + (rowPoznam-1).ToString() + ")";
                wsRekapitulace.Cells["D13"].SetStyle(zsPol, flagyZarovnani);
                wsRekapitulace.Cells["E13"].Formula = "=SUM(E14:E" + (rowPoznam - 1).ToString() + ")";
                wsRekapitulace.Cells["E13"].SetStyle(zsPol, flagyZarovnani);

                // F13, I13, L13, O13 and S13 add row-13 totals instead of summing their row
                // columns. The result is the same because those row formulas are plain sums.
                wsRekapitulace.Cells["F13"].Formula = "=D13+E13";
                wsRekapitulace.Cells["F13"].SetStyle(zsPol, flagyZarovnani);
                wsRekapitulace.Cells["G13"].Formula = "=SUM(G14:G" + (rowPoznam - 1).ToString() + ")";
                wsRekapitulace.Cells["G13"].SetStyle(zsPol, flagyZarovnani);
                wsRekapitulace.Cells["H13"].Formula = "=SUM(H14:H" + (rowPoznam - 1).ToString() + ")";
                wsRekapitulace.Cells["H13"].SetStyle(zsPol, flagyZarovnani);
                // I13, the signed group 1 total, is the numerator of D7.
                wsRekapitulace.Cells["I13"].Formula = "=H13+G13";
                wsRekapitulace.Cells["I13"].SetStyle(zsPol, flagyZarovnani);
                wsRekapitulace.Cells["J13"].Formula = "=SUM(J14:J" + ( rowPoznam -1).ToString() + ")";
                wsRekapitulace.Cells["J13"].SetStyle(zsPol, flagyZarovnani);
                wsRekapitulace.Cells["K13"].Formula = "=SUM(K14:K" + ( rowPoznam -1).ToString() + ")";
                wsRekapitulace.Cells["K13"].SetStyle(zsPol, flagyZarovnani);
                wsRekapitulace.Cells["L13"].Formula = "=J13+K13";
                wsRekapitulace.Cells["L13"].SetStyle(zsPol, flagyZarovnani);
                wsRekapitulace.Cells["M13"].Formula = "=SUM(M14:M" + (rowPoznam - 1).ToString() + ")";
                wsRekapitulace.Cells["M13"].SetStyle(zsPol, flagyZarovnani);
                wsRekapitulace.Cells["N13"].Formula = "=SUM(N14:N" + (rowPoznam - 1).ToString() + ")";
                wsRekapitulace.Cells["N13"].SetStyle(zsPol, flagyZarovnani);
                // O13 is the signed group 3 total. O13 + S13 forms I4 for the 30 % check.
                wsRekapitulace.Cells["O13"].Formula = "=M13+N13";
                wsRekapitulace.Cells["O13"].SetStyle(zsPol, flagyZarovnani);
                // P13 applies ABS to the netted total M13, not to each row separately, and feeds
                // O4.
                wsRekapitulace.Cells["P13"].Formula = "=ABS(M13)+N13";
                wsRekapitulace.Cells["P13"].SetStyle(zsPol, flagyZarovnani);
                // Q13 and R13 total group 4. T13 = ABS(Q13) + R13 follows and feeds O5.
                wsRekapitulace.Cells["Q13"].Formula = "=SUM(Q14:Q" + (rowPoznam - 1).ToString() + ")";
                wsRekapitulace.Cells["Q13"].SetStyle(zsPol, flagyZarovnani);
                wsRekapitulace.Cells["R13"].Formula = "=SUM(R14:R" + (rowPoznam - 1).ToString() + ")";
                wsRekapitulace.Cells["R13"].SetStyle(zsPol, flagyZarovnani);
                wsRekapitulace.Cells["S13"].Formula = "=Q13+R13";
                wsRekapitulace.Cells["S13"].SetStyle(zsPol, flagyZarovnani);
                // T13 uses the same total-level ABS as P13.
                wsRekapitulace.Cells["T13"].Formula = "=ABS(Q13)+R13";
                wsRekapitulace.Cells["T13"].SetStyle(zsPol, flagyZarovnani);
                // U13 and V13 total group 5. The style calls for U13 and V13 sit next to the other
                // cell's formula, and each cell still gets zsPol.
                wsRekapitulace.Cells["U13"].Formula = "=SUM(U14:U" + (rowPoznam - 1).ToString() + ")";
                wsRekapitulace.Cells["V13"].SetStyle(zsPol, flagyZarovnani);
                wsRekapitulace.Cells["V13"].Formula = "=SUM(V14:V" + (rowPoznam - 1).ToString() + ")";
                wsRekapitulace.Cells["U13"].SetStyle(zsPol, flagyZarovnani);

                // Overall group 5 share, X13 / D4, guarded against D4 = 0.
                wsRekapitulace.Cells["W13"].Formula = "= IF(D4=0,0, (X13/D4))";
                wsRekapitulace.Cells["W13"].SetStyle(pokus3, flagyZarovnani);

                // X13 is the absolute group 5 total over every data row regardless of date. It
                // drives the whole Y column of the limit block.
                wsRekapitulace.Cells["X13"].Formula = "=ABS(U13)+V13";
                wsRekapitulace.Cells["X13"].SetStyle(zsPol, flagyZarovnani);
                // Y13 totals group 6 and has no limit check of its own.
                wsRekapitulace.Cells["Y13"].Formula = "=SUM(Y14:Y" + (rowPoznam - 1).ToString() + ")";
                wsRekapitulace.Cells["Y13"].SetStyle(zsPol, flagyZarovnani);

                // Hidden helper AB13 sums the group 5 negatives (U) of rows whose Z date is before
                // the earlier DATE cutoff. Blank Z cells never meet the "<" criterion, so undated
                // rows are left out.
                wsRekapitulace.Cells["AB13"].Formula = "=SUMIF(Z14:Z" + (rowPoznam - 1).ToString() + ",\"<\"" 
                    + " & DATE(2020,1,1)  , U14:U" + (rowPoznam - 1).ToString() + ")";

                wsRekapitulace.Cells["AC13"].Formula = "=SUMIF(Z14:Z" + ( rowPoznam -1).ToString() + ",\"<\"" 
                    + " & DATE(2020,1,1)  ,V14:V" + (rowPoznam - 1).ToString() + ")";
                // AD13 = |AB13| + AC13 is the absolute group 5 total for the earliest period. It
                // feeds W4 to W7.
                wsRekapitulace.Cells["AD13"].Formula = "=ABS(AB13) + AC13";

                // AB14 and AC14 use the later DATE cutoff. They are cumulative, so earliest-period
                // rows count here too.
                wsRekapitulace.Cells["AB14"].Formula = "=SUMIF(Z14:Z" + (rowPoznam -1).ToString() + ",\"<\"" + " & DATE(2022,1,1)  , U14:U" + (rowPoznam -1).ToString() + ")";
                wsRekapitulace.Cells["AC14"].Formula = "=SUMIF(Z14:Z" + (rowPoznam -1).ToString() + ",\"<\"" + " & DATE(2022,1,1)  ,V14:V" + (rowPoznam -1).ToString() + ")";
                // AD14 is the absolute group 5 total up to the later cutoff and feeds X4 to X7.
                wsRekapitulace.Cells["AD14"].Formula = "=ABS(AB14) + AC14";

                // AD15 counts rows dated on or after the later cutoff plus rows with an empty Z.
                // Example: two recent rows and one undated row give 3. Y7 uses AD15 > 0 to decide
                // whether the latest money limit is checked.
                wsRekapitulace.Cells["AD15"].Formula = "=COUNTIF(Z14:Z" + (rowPoznam -1).ToString() + ",\">=\"" 
                    + " & DATE(2022,1,1) ) + COUNTIF(Z14:Z" + (rowPoznam - 1).ToString() + ",\"\")";

                // The sum row is coloured band by band: A to F get the total fill, then each
                // group's columns get the same fill as its header rows 9 to 12, all in bold.
                Style sProPretazeniSk = wsRekapitulace.Cells["A13"].GetStyle();
                sProPretazeniSk.ForegroundColor = barvaProTriduZBV;
                sProPretazeniSk.Font.IsBold = true;

                wsRekapitulace.Cells["A13"].SetStyle(sProPretazeniSk, false); Style sProPretazeniSk1 = wsRekapitulace.Cells["B13"].GetStyle();
                sProPretazeniSk1.ForegroundColor = barvaProTriduZBV;
                sProPretazeniSk1.Font.IsBold = true;

                wsRekapitulace.Cells["B13"].SetStyle(sProPretazeniSk1, false); Style sProPretazeniSk2 = wsRekapitulace.Cells["C13"].GetStyle();
                sProPretazeniSk2.ForegroundColor = barvaProTriduZBV;
                sProPretazeniSk2.Font.IsBold = true;

                wsRekapitulace.Cells["C13"].SetStyle(sProPretazeniSk2, false);Style sProPretazenibc = wsRekapitulace.Cells["D13"].GetStyle();
                sProPretazenibc.Font.IsBold = true;

                sProPretazenibc.ForegroundColor = barvaProTriduZBV;
                wsRekapitulace.Cells["D13"].SetStyle(sProPretazenibc, false); Style sProPretazenibc1 = wsRekapitulace.Cells["E13"].GetStyle();
                sProPretazenibc1.ForegroundColor = barvaProTriduZBV;
                sProPretazenibc1.Font.IsBold = true;

                wsRekapitulace.Cells["E13"].SetStyle(sProPretazenibc1, false);Style sProPretazeniSko = wsRekapitulace.Cells["F13"].GetStyle();
                sProPretazeniSko.Font.IsBold = true;

                sProPretazeniSko.ForegroundColor = barvaProTriduZBV;
                wsRekapitulace.Cells["F13"].SetStyle(sProPretazeniSko, false);

                // Group 1 totals G13:I13 use barvaPs.
                Style sProPretazeniG13 = wsRekapitulace.Cells["G13"].GetStyle();
                sProPretazeniG13.ForegroundColor = barvaPs;
                sProPretazeniG13.Font.IsBold = true;
                wsRekapitulace.Cells["G13"].SetStyle(sProPretazeniG13, false);
                Style sProPretazeniH13 = wsRekapitulace.Cells["H13"].GetStyle();
                sProPretazeniH13.ForegroundColor = barvaPs;
                sProPretazeniH13.Font.IsBold = true;
                wsRekapitulace.Cells["H13"].SetStyle(sProPretazeniH13, false);

                Style sProPretazenide = wsRekapitulace.Cells["I13"].GetStyle();
                sProPretazenide.ForegroundColor = barvaPs;
                sProPretazenide.Font.IsBold = true;

                wsRekapitulace.Cells["I13"].SetStyle(sProPretazenide, false);

                // Group 2 totals J13:L13 use barvaSo.
                Style sProPretazeniJ13 = wsRekapitulace.Cells["J13"].GetStyle();
                sProPretazeniJ13.ForegroundColor = barvaSo;
                sProPretazeniJ13.Font.IsBold = true;
                wsRekapitulace.Cells["J13"].SetStyle(sProPretazeniJ13, false);
                Style sProPretazeniK13 = wsRekapitulace.Cells["K13"].GetStyle();
                sProPretazeniK13.ForegroundColor = barvaSo;
                sProPretazeniK13.Font.IsBold = true;
                wsRekapitulace.Cells["K13"].SetStyle(sProPretazeniK13, false);

                Style sProPretazeniSkupinazmen = wsRekapitulace.Cells["L13"].GetStyle();
                sProPretazeniSkupinazmen.ForegroundColor = barvaSo;
                sProPretazeniSkupinazmen.Font.IsBold = true;

                wsRekapitulace.Cells["L13"].SetStyle(sProPretazeniSkupinazmen, false);

                // Group 3 totals M13:P13 use barvaSchvalene.
                Style sProPretazeniM13 = wsRekapitulace.Cells["M13"].GetStyle();
                sProPretazeniM13.ForegroundColor = barvaSchvalene;
                sProPretazeniM13.Font.IsBold = true;
                wsRekapitulace.Cells["M13"].SetStyle(sProPretazeniM13, false);
                Style sProPretazeniN13 = wsRekapitulace.Cells["N13"].GetStyle();
                sProPretazeniN13.ForegroundColor = barvaSchvalene;
                sProPretazeniN13.Font.IsBold = true;
                wsRekapitulace.Cells["N13"].SetStyle(sProPretazeniN13, false);
                Style sProPretazeniO13 = wsRekapitulace.Cells["O13"].GetStyle();
                sProPretazeniO13.ForegroundColor = barvaSchvalene;
                sProPretazeniO13.Font.IsBold = true;
                wsRekapitulace.Cells["O13"].SetStyle(sProPretazeniO13, false);

                Style sProPretazenigg = wsRekapitulace.Cells["P13"].GetStyle();
                sProPretazenigg.ForegroundColor = barvaSchvalene;
                sProPretazenigg.Font.IsBold = true;

                wsRekapitulace.Cells["P13"].SetStyle(sProPretazenigg, false);

                // Group 4 totals Q13:T13 use barvaUkolzadal.
                Style sProPretazeniQ13 = wsRekapitulace.Cells["Q13"].GetStyle();
                sProPretazeniQ13.ForegroundColor = barvaUkolzadal;
                sProPretazeniQ13.Font.IsBold = true;
                wsRekapitulace.Cells["Q13"].SetStyle(sProPretazeniQ13, false);
                Style sProPretazeniR13 = wsRekapitulace.Cells["R13"].GetStyle();
                sProPretazeniR13.ForegroundColor = barvaUkolzadal;
                sProPretazeniR13.Font.IsBold = true;
                wsRekapitulace.Cells["R13"].SetStyle(sProPretazeniR13, false);
                Style sProPretazeniS13 = wsRekapitulace.Cells["S13"].GetStyle();
                sProPretazeniS13.ForegroundColor = barvaUkolzadal;
                sProPretazeniS13.Font.IsBold = true;
                wsRekapitulace.Cells["S13"].SetStyle(sProPretazeniS13, false);

                Style sProPretazeniSkupinazmenstarou = wsRekapitulace.Cells["T13"].GetStyle();
                sProPretazeniSkupinazmenstarou.ForegroundColor = barvaUkolzadal;
                sProPretazeniSkupinazmenstarou.Font.IsBold = true;

                wsRekapitulace.Cells["T13"].SetStyle(sProPretazeniSkupinazmenstarou, false);

                // Group 5 totals U13:X13 use barvaStavbyAObjektu, as does the limit block in rows
                // 3 to 7.
                Style sProPretazeniU13 = wsRekapitulace.Cells["U13"].GetStyle();
                sProPretazeniU13.ForegroundColor = barvaStavbyAObjektu;
                sProPretazeniU13.Font.IsBold = true;
                wsRekapitulace.Cells["U13"].SetStyle(sProPretazeniU13, false);
                Style sProPretazeniV13 = wsRekapitulace.Cells["V13"].GetStyle();
                sProPretazeniV13.ForegroundColor = barvaStavbyAObjektu;
                sProPretazeniV13.Font.IsBold = true;
                wsRekapitulace.Cells["V13"].SetStyle(sProPretazeniV13, false);

                Style sProPretazeniSkupinazmeszdna1 = wsRekapitulace.Cells["W13"].GetStyle();
                sProPretazeniSkupinazmeszdna1.ForegroundColor = barvaStavbyAObjektu;
                sProPretazeniSkupinazmeszdna1.Font.IsBold = true;

                wsRekapitulace.Cells["W13"].SetStyle(sProPretazeniSkupinazmeszdna1, false);Style sProPretazeniSkupinazmeszdna = wsRekapitulace.Cells["X13"].GetStyle();
                 
                sProPretazeniSkupinazmeszdna.ForegroundColor = barvaStavbyAObjektu;
                sProPretazeniSkupinazmeszdna.Font.IsBold = true;

                wsRekapitulace.Cells["X13"].SetStyle(sProPretazeniSkupinazmeszdna, false);

                // Group 6 total Y13 uses barvaneschvalene.
                Style sProPretazeniY13 = wsRekapitulace.Cells["Y13"].GetStyle();
                sProPretazeniY13.ForegroundColor = barvaneschvalene;
                sProPretazeniY13.Font.IsBold = true;
                wsRekapitulace.Cells["Y13"].SetStyle(sProPretazeniY13, false);

                // T3:V3 name the three periods, and W3:Y3 repeat the money caps used in the T4:V5
                // formulas. A new period or cap needs changes to these labels, those formulas, the
                // hidden SUMIF and COUNTIF cells and the conditional-format literals.
                wsRekapitulace.Cells["T3"].Value = "do 31.12.2019";
                wsRekapitulace.Cells["U3"].Value = "do 31.12.2021";
                wsRekapitulace.Cells["V3"].Value = "od 1.1.2022";
                // The amount written in this label is the same figure as the cap in the T4 and T5
                // formulas.
                wsRekapitulace.Cells["W3"].Value = "a max. 149 224 000 Kč\ndo 31.12.2019";
                wsRekapitulace.Cells["X3"].Value = "a max. 137 366 000 Kč\ndo 31.12.2021";
                wsRekapitulace.Cells["Y3"].Value = "a max. 140 448 000 Kč\nod 1.1.2022";

                //Hodnoty ve sloupci D a I, vedlejší tabulka

                // Aktuální smluvní částka, výpočet
                wsRekapitulace.Cells["D5"].Formula = "= D4+D13+E13";                 
                // procento změny
                wsRekapitulace.Cells["D6"].Formula = "= IF(D4=0,0,  D5/D4)";
                // vyhrazené změny
                wsRekapitulace.Cells["D7"].Formula = "= IF(D4=0,0,  I13/D4)";
                // záměna položek
                wsRekapitulace.Cells["D8"].Formula = "= IF(D4=0,0,  L13/D4)";
                // 15% limit 
                wsRekapitulace.Cells["D9"].Formula = "= D4*0.15";

                // Částka zápor kladná 30 %
                wsRekapitulace.Cells["I4"].Formula = "= O13+S13";
                // I5 shows the ratio I4 / D4, or the text "limit překročen" above 30 %. I4 is
                // signed, so negatives offset positives. Example: D4 = 100 000 000 and I4 = 35 000
                // 000 give 0.35, which shows the text; I4 = 20 000 000 shows 0.2.
                wsRekapitulace.Cells["I5"].Formula = "=IF((I4 /D4) > 30 %, \"limit překročen\", I4 /D4)";
                // I6 is the 30 % amount. With D4 = 100 000 000 it is 30 000 000.
                wsRekapitulace.Cells["I6"].Formula = "= D4*0.3 ";
                // 50 %                
                wsRekapitulace.Cells["O4"].Formula = "=IF((P13/D4)>50%,\"limit překročen\",P13/D4)";
                // O4 divides the absolute group 3 total P13 by D4, and O5 divides the absolute
                // group 4 total T13. Either shows "limit překročen" above 50 %. Example: T13 = 60
                // 000 000 and D4 = 100 000 000 give 0.6, which shows the text.
                wsRekapitulace.Cells["O5"].Formula = "=IF((T13/D4)>50%,\"limit překročen\",T13/D4)";
                // O6 is the 50 % amount.
                wsRekapitulace.Cells["O6"].Formula = "= D4*0.5";

                //Sloupec W
                wsRekapitulace.Cells["W6"].Formula = "=IF((AD13/D4)>15%,\"limit 15 % překročen\",IF(AD13>T4,CONCATENATE(\"limit \",TEXT(T4,\"0 000 Kč\"),\"\npřekročen\"),AD13/D4))";
                //Sloupec X
                wsRekapitulace.Cells["X6"].Formula = "=IF((AD14/D4)>15%,\"limit 15 % překročen\",IF(AD14>U4,CONCATENATE(\"limit \",TEXT(U4,\"0 000 Kč\"),\"\npřekročen\"),AD14/D4))";
                //Sloupec Y
                wsRekapitulace.Cells["Y6"].Formula = "=IF((X13/D4)>15%,\"limit 15 % překročen\",IF(X13>V4,CONCATENATE(\"limit \",TEXT(V4,\"0 000 Kč\"),\"\npřekročen\"),X13/D4))";

                // Částky podmínka/výpočet - pro dosazení do W4
                // Sloupec T
                wsRekapitulace.Cells["T4"].Formula = "=IF(D9>=149224000,149224000,D9)";
                // Sloupec U
                wsRekapitulace.Cells["U4"].Formula = "=IF(D9>=137366000,137366000,D9)";
                // Sloupec V
                wsRekapitulace.Cells["V4"].Formula = "=IF(D9>=140448000,140448000,D9)";

                // finanční limit 1
                wsRekapitulace.Cells["W4"].Formula = "=IF(AD13>T4,CONCATENATE(\"limit \",TEXT($T$4,\"0 000 Kč\"),\" překročen\"),AD13)";
                // finanční limit 2
                wsRekapitulace.Cells["X4"].Formula = "=IF(AD14>U4,CONCATENATE(\"limit \",TEXT($U$4,\"0 000 Kč\"),\" překročen\"),AD14)";
                // finanční limit 3
                wsRekapitulace.Cells["Y4"].Formula = "=IF(X13>V4,CONCATENATE(\"limit \",TEXT($V$4,\"0 000 Kč\"),\" překročen\"),X13)";

                // Sloupec T
                wsRekapitulace.Cells["T5"].Formula = "=IF(D9>=149224000,149224000,D9)";
                // Sloupec U
                wsRekapitulace.Cells["U5"].Formula = "=IF(D9>=137366000,137366000,D9)";
                // Sloupec V
                wsRekapitulace.Cells["V5"].Formula = "=IF(D9>=140448000,140448000,D9)";
                // zbývá do vyčerpání 
                wsRekapitulace.Cells["W5"].Formula = "= T5 - AD13";
                // T4:V4 and T5:V5 cap D9, which is 15 % of D4, at each period's money limit. Row 5
                // subtracts the period total from that cap. Example: D4 = 1 000 000 000 makes D9 =
                // 150 000 000 and U5 = 137 366 000; with AD14 = 100 000 000, X5 = 37 366 000. With
                // D4 = 100 000 000 every cap stays at D9 = 15 000 000.
                wsRekapitulace.Cells["X5"].Formula = "= U5 - AD14";
                // Y5 subtracts X13, the total over every data row, not a date-limited helper. A
                // negative result means the cap is exceeded.
                wsRekapitulace.Cells["Y5"].Formula = "= V5 - X13";

                //Sloupec W
                wsRekapitulace.Cells["W7"].Formula = "=IF(AND((AD13/D4)>15%,AD13>T4),\"Překročeny všechny limity !!!\",IF((AD13/D4)>15%,CONCATENATE(\"Překročen limit 15 % o \",TEXT(ABS(T5-AD13),\"0 000 Kč\")),IF(OR(W4=\"limit překročen\",AD13>=T4),CONCATENATE(\"Překročen limit \",TEXT(T4,\"0 000 Kč\"),\" o \",TEXT(ABS(T5-AD13),\"0 000 Kč\")),\"OK v limitu\")))";
                //Sloupec X
                wsRekapitulace.Cells["X7"].Formula = "=IF(AND((AD14/D4)>15%,AD14>U4),\"Překročeny všechny limity !!!\",IF((AD14/D4)>15%,CONCATENATE(\"Překročen limit 15 % o \",TEXT(ABS(U5-AD14),\"0 000 Kč\")),IF(OR(X4=\"limit překročen\",AD14>=U4),CONCATENATE(\"Překročen limit \",TEXT(U4,\"0 000 Kč\"),\" o \",TEXT(ABS(U5-AD14),\"0 000 Kč\")),\"OK v limitu\")))";
                //Sloupec Y
                wsRekapitulace.Cells["Y7"].Formula = "=IF(AND((X13/D4)>15%,X13>V4),\"Překročeny všechny limity !!!\",IF((X13/D4)>15%,CONCATENATE(\"Překročen limit 15 % o \",TEXT(ABS(V5-X13),\"0 000 Kč\")),IF(OR(W13>=V4, AND (AD15>0, OR(Y4=\"limit překročen\",X13>=V4))),CONCATENATE(\"Překročen limit \",TEXT(V4,\"0 000 Kč\"),\" o \",TEXT(ABS(V5-X13),\"0 000 Kč\")),\"OK v limitu\")))";

                // W7 checks several conditions in order. Share of D4 above 15 % and AD13 above T4
                // gives "Překročeny všechny limity !!!". The share alone above 15 % gives the 15 %
                // message with |T5 − AD13|. AD13 at or above T4 gives the money-limit message.
                // Anything else gives "OK v limitu". Example: D4 = 1 000 000 000 and AD13 = 149
                // 500 000 give a share of 0.1495, but the total exceeds T4 = 149 224 000, so the
                // money-limit message appears.
                Style vysvetlivka_formatove = wsRekapitulace.Cells["W7"].GetStyle();
                vysvetlivka_formatove.VerticalAlignment = TextAlignmentType.Center;
                vysvetlivka_formatove.IsTextWrapped = true;
                wsRekapitulace.Cells["W7"].SetStyle(vysvetlivka_formatove, flagyZarovnani);

                // X7 applies the same sequence to AD14 and the U caps. Its colour also depends on
                // Y7 through the expression rules set earlier.
                Style vysvetlivka_formatove1 = wsRekapitulace.Cells["X7"].GetStyle();
                vysvetlivka_formatove1.VerticalAlignment = TextAlignmentType.Center;
                vysvetlivka_formatove1.IsTextWrapped = true;
                wsRekapitulace.Cells["X7"].SetStyle(vysvetlivka_formatove1, flagyZarovnani);

                // Y7 uses X13 and the V caps. Its money-limit branch fires when W13 >= V4, or when
                // AD15 > 0 together with Y4's text or X13 >= V4. Example: X13 = 145 000 000, D4 =
                // 1 000 000 000, V4 = 140 448 000 and AD15 = 0 give "OK v limitu"; with AD15 = 1
                // the excess message appears instead.
                Style vysvetlivka_formatove2 = wsRekapitulace.Cells["Y7"].GetStyle();
                vysvetlivka_formatove2.VerticalAlignment = TextAlignmentType.Center;
                vysvetlivka_formatove2.IsTextWrapped = true;
                wsRekapitulace.Cells["Y7"].SetStyle(vysvetlivka_formatove2, flagyZarovnani);

                StyleFlag flagwrap = new StyleFlag();
                flagwrap.WrapText = false;
                flagwrap.Font = false;

                // W6 to Y6 can show a ratio or a long excess text. Each is reset to yzPrawa, then
                // given wrapping and built-in Number format 10 through read-modify-write.
                wsRekapitulace.Cells["W6"].SetStyle(yzPrawa);
                Style Poznámkawt6 = wsRekapitulace.Cells["W6"].GetStyle();
                Poznámkawt6.IsTextWrapped = true;
                Poznámkawt6.Number = 10;
                wsRekapitulace.Cells["W6"].SetStyle(Poznámkawt6, true);

                // X6 gets the same treatment as W6.
                wsRekapitulace.Cells["X6"].SetStyle(yzPrawa);
                Style Poznámkax6 = wsRekapitulace.Cells["X6"].GetStyle();
                Poznámkax6.IsTextWrapped = true;
                Poznámkax6.Number = 10;
                wsRekapitulace.Cells["X6"].SetStyle(Poznámkax6, true);

                wsRekapitulace.Cells["Y6"].SetStyle(yzPrawa);
                Style Poznámkay6 = wsRekapitulace.Cells["Y6"].GetStyle();
                Poznámkay6.IsTextWrapped = true;
                Poznámkay6.Number = 10;
                wsRekapitulace.Cells["Y6"].SetStyle(Poznámkay6, true);

                // D5 = D4 + D13 + E13 is the current contract amount. D6 = D5 / D4, D7 = I13 / D4,
                // D8 = L13 / D4 and D9 = D4 * 0.15. Example: D4 = 100 000 000, D13 = −2 000 000
                // and E13 = 5 000 000 give D5 = 103 000 000, D6 = 1.03 and D9 = 15 000 000.
                wsRekapitulace.Cells["D5"].SetStyle(yzPrawa);
                wsRekapitulace.Cells["D6"].SetStyle(yzPrawa);
                Style Poznámkaz6 = wsRekapitulace.Cells["D6"].GetStyle();
                
                // The ratio cells D6 to D8 get built-in Number format 10 on top of yzPrawa.
                Poznámkaz6.Number = 10;
                wsRekapitulace.Cells["D6"].SetStyle(Poznámkaz6, true);
                wsRekapitulace.Cells["D7"].SetStyle(yzPrawa);
                Style Poznámkazz6 = wsRekapitulace.Cells["D7"].GetStyle();
                Poznámkazz6.Number = 10;
                wsRekapitulace.Cells["D7"].SetStyle(Poznámkazz6, true);
                wsRekapitulace.Cells["D8"].SetStyle(yzPrawa);
                Style Poznámkazo6 = wsRekapitulace.Cells["D8"].GetStyle();
                Poznámkazo6.Number = 10;
                wsRekapitulace.Cells["D8"].SetStyle(Poznámkazo6, true);
                Style Poznámkazp6 = wsRekapitulace.Cells["D9"].GetStyle();
                // D9 is an amount and gets built-in Number format 7 instead. It keeps the style it
                // already had, since yzPrawa is not applied to it first.
                Poznámkazp6.Number = 7;
                wsRekapitulace.Cells["D9"].SetStyle(Poznámkazp6, true);
                // I4 is the signed group 3 and 4 amount; I5 is a ratio and I6 an amount, each with
                // its own built-in format.
                wsRekapitulace.Cells["I4"].SetStyle(yzPrawa);

                // I5 may hold the text "limit překročen"; Number format 10 only affects its
                // numeric case.
                wsRekapitulace.Cells["I5"].SetStyle(yzPrawa);
                Style Poznámkaz5 = wsRekapitulace.Cells["I5"].GetStyle();
                Poznámkaz5.Number = 10;
                wsRekapitulace.Cells["I5"].SetStyle(Poznámkaz5, true);
                wsRekapitulace.Cells["I6"].SetStyle(yzPrawa);
                Style Poznámkaz7 = wsRekapitulace.Cells["I6"].GetStyle();
                // I6, the 30 % amount, uses built-in format 7 like D9.
                Poznámkaz7.Number = 7;
                wsRekapitulace.Cells["I6"].SetStyle(Poznámkaz7, true);
                // O4 and O5 are ratios with format 10; O6, the 50 % amount, uses format 7.
                wsRekapitulace.Cells["O4"].SetStyle(yzPrawa);

                Style Poznámkaz8 = wsRekapitulace.Cells["O4"].GetStyle();
                Poznámkaz8.Number = 10;
                wsRekapitulace.Cells["O4"].SetStyle(Poznámkaz8,true);
                wsRekapitulace.Cells["O5"].SetStyle(yzPrawa);
                Style Poznámkaz9 = wsRekapitulace.Cells["O5"].GetStyle();
                Poznámkaz9.Number = 10;
                wsRekapitulace.Cells["O5"].SetStyle(Poznámkaz9,true);
                wsRekapitulace.Cells["O6"].SetStyle(yzPrawa);
                Style Poznámkaz10 = wsRekapitulace.Cells["O6"].GetStyle();
                Poznámkaz10.Number = 7;
                wsRekapitulace.Cells["O6"].SetStyle(Poznámkaz10, true);               

                // U6 and V6 lie inside the merged R6:V6 caption. They get the group 5 fill and 10
                // pt so the merged block looks uniform.
                wsRekapitulace.Cells["U6"].SetStyle(yzPrawa);
                wsRekapitulace.Cells["U3"].SetStyle(xyzNeWraped);
                wsRekapitulace.Cells["T3"].SetStyle(xyzNeWraped);
                wsRekapitulace.Cells["V6"].SetStyle(yzPrawa);
                wsRekapitulace.Cells["V3"].SetStyle(xyzNeWraped);
                Style Poznámkaz11 = wsRekapitulace.Cells["U6"].GetStyle();
                Poznámkaz11.Font.Size = 10;
                Poznámkaz11.ForegroundColor = barvaStavbyAObjektu;

                wsRekapitulace.Cells["U6"].SetStyle(Poznámkaz11, true);
                Style Poznámkaz12 = wsRekapitulace.Cells["V6"].GetStyle();
                Poznámkaz12.Font.Size = 10;
                Poznámkaz12.ForegroundColor = barvaStavbyAObjektu;

                wsRekapitulace.Cells["V6"].SetStyle(Poznámkaz12, true);
                // The W3:Y3 cap labels contain \n breaks. Their styles take the group 5 fill and a
                // 10 pt font.
                wsRekapitulace.Cells["W3"].SetStyle(xyzNeWraped);
                Style Poznámkaz13 = wsRekapitulace.Cells["W3"].GetStyle();
                Poznámkaz13.Font.Size = 10;
                Poznámkaz13.ForegroundColor = barvaStavbyAObjektu;

                wsRekapitulace.Cells["W3"].SetStyle(Poznámkaz13, true);
                wsRekapitulace.Cells["X3"].SetStyle(xyzNeWraped);
                Style Poznámkaz14 = wsRekapitulace.Cells["X3"].GetStyle();
                Poznámkaz14.Font.Size = 10;
                Poznámkaz14.ForegroundColor = barvaStavbyAObjektu;

                wsRekapitulace.Cells["X3"].SetStyle(Poznámkaz14, true);
                wsRekapitulace.Cells["Y3"].SetStyle(xyzNeWraped);
                Style Poznámkaz15 = wsRekapitulace.Cells["Y3"].GetStyle();
                Poznámkaz15.Font.Size = 10;
                Poznámkaz15.ForegroundColor = barvaStavbyAObjektu;

                wsRekapitulace.Cells["Y3"].SetStyle(Poznámkaz15, true);
                // T4:V4 are the capped limits, and W4:Y4 the totals or excess texts. All of them
                // use built-in Number format 5 with wrapping, because an excess text can be long.
                wsRekapitulace.Cells["U4"].SetStyle(yzPrawa);
                Style Poznámkaz16 = wsRekapitulace.Cells["U4"].GetStyle();
                Poznámkaz16.Number = 5;
                Poznámkaz16.IsTextWrapped = true;
                wsRekapitulace.Cells["U4"].SetStyle(Poznámkaz16, true);
                wsRekapitulace.Cells["V4"].SetStyle(yzPrawa);
                Style Poznámkaz17 = wsRekapitulace.Cells["V4"].GetStyle();
                Poznámkaz17.Number = 5;
                Poznámkaz17.IsTextWrapped = true;
                wsRekapitulace.Cells["V4"].SetStyle(Poznámkaz17, true);
                wsRekapitulace.Cells["T4"].SetStyle(yzPrawa);
                Style Poznámkaz18 = wsRekapitulace.Cells["T4"].GetStyle();
                Poznámkaz18.Number = 5;
                Poznámkaz18.IsTextWrapped = true;
                wsRekapitulace.Cells["T4"].SetStyle(Poznámkaz18, true);
                wsRekapitulace.Cells["T5"].SetStyle(yzPrawa);
                Style Poznámkaz19 = wsRekapitulace.Cells["T5"].GetStyle();
                Poznámkaz19.Number = 5;
                Poznámkaz19.IsTextWrapped = true;
                wsRekapitulace.Cells["T5"].SetStyle(Poznámkaz19, true);

                // W4 to Y4 switch between a number and a "limit … překročen" text, so wrapping is
                // set on each.
                wsRekapitulace.Cells["W4"].SetStyle(yzPrawa);
                Style Poznámkaz20 = wsRekapitulace.Cells["W4"].GetStyle();
                Poznámkaz20.Number = 5;
                Poznámkaz20.IsTextWrapped = true;
                wsRekapitulace.Cells["W4"].SetStyle(Poznámkaz20, true);
                wsRekapitulace.Cells["X4"].SetStyle(yzPrawa);
                Style Poznámkaz21 = wsRekapitulace.Cells["X4"].GetStyle();
                Poznámkaz21.Number = 5;
                Poznámkaz21.IsTextWrapped = true;
                wsRekapitulace.Cells["X4"].SetStyle(Poznámkaz21, true);
                wsRekapitulace.Cells["Y4"].SetStyle(yzPrawa);
                Style Poznámkaz22 = wsRekapitulace.Cells["Y4"].GetStyle();
                Poznámkaz22.Number = 5;
                Poznámkaz22.IsTextWrapped = true;
                wsRekapitulace.Cells["Y4"].SetStyle(Poznámkaz22, true);

                // Row 5 holds remaining amounts, T5 to Y5, all in format 5. T5 is styled twice,
                // and the second pass drops the wrapping added earlier.
                wsRekapitulace.Cells["U5"].SetStyle(yzPrawa);
                Style Poznámkaz23 = wsRekapitulace.Cells["U5"].GetStyle();
                Poznámkaz23.Number = 5;
                wsRekapitulace.Cells["U5"].SetStyle(Poznámkaz23, true);
                wsRekapitulace.Cells["V5"].SetStyle(yzPrawa);
                Style Poznámkaz24 = wsRekapitulace.Cells["V5"].GetStyle();
                Poznámkaz24.Number = 5;
                wsRekapitulace.Cells["V5"].SetStyle(Poznámkaz24, true);
                wsRekapitulace.Cells["T5"].SetStyle(yzPrawa);
                Style Poznámkaz25 = wsRekapitulace.Cells["T5"].GetStyle();
                Poznámkaz25.Number = 5;
                wsRekapitulace.Cells["T5"].SetStyle(Poznámkaz25, true);
                wsRekapitulace.Cells["X5"].SetStyle(yzPrawa);
                Style Poznámkaz26 = wsRekapitulace.Cells["X5"].GetStyle();
                Poznámkaz26.Number = 5;
                wsRekapitulace.Cells["X5"].SetStyle(Poznámkaz26, true);
                wsRekapitulace.Cells["Y5"].SetStyle(yzPrawa);
                Style Poznámkaz27 = wsRekapitulace.Cells["Y5"].GetStyle();
                Poznámkaz27.Number = 5;
                wsRekapitulace.Cells["Y5"].SetStyle(Poznámkaz27, true);
                wsRekapitulace.Cells["W5"].SetStyle(yzPrawa);
                Style Poznámkaz28 = wsRekapitulace.Cells["W5"].GetStyle();
                Poznámkaz28.Number = 5;
                wsRekapitulace.Cells["W5"].SetStyle(Poznámkaz28,true);

                //Barvy 
                
                Style formMerhonrany = wsRekapitulace.Cells["A4"].GetStyle();
                // Adds top borders to A4 and B4 so the key area starts with a line under row 3.
                formMerhonrany.SetBorder(BorderType.TopBorder, CellBorderType.Medium, System.Drawing.Color.Black);
                wsRekapitulace.Cells["A4"].SetStyle(formMerhonrany, true);
                Style formMerdonrany = wsRekapitulace.Cells["B4"].GetStyle();
                formMerdonrany.SetBorder(BorderType.TopBorder, CellBorderType.Medium, System.Drawing.Color.Black);
                wsRekapitulace.Cells["B4"].SetStyle(formMerdonrany, true);
                // Row captions and values take their group's colour: C7:D7 (group 1 share) get
                // barvaPs and C8:D8 (group 2 share) get barvaSo, the same fills as the group 1 and
                // 2 bands.
                Style Skup1 = wsRekapitulace.Cells["C7"].GetStyle();
                Skup1.ForegroundColor = barvaPs;
                wsRekapitulace.Cells["C7"].SetStyle(Skup1, true);
                Style Skup12 = wsRekapitulace.Cells["D7"].GetStyle();
                Skup12.ForegroundColor = barvaPs;
                wsRekapitulace.Cells["D7"].SetStyle(Skup12, true);
                // C8 is the group 2 caption, so it takes barvaSo.
                Style vysvetlivka = wsRekapitulace.Cells["C8"].GetStyle();
                vysvetlivka.ForegroundColor = barvaSo;
                wsRekapitulace.Cells["C8"].SetStyle(vysvetlivka, true);
                // C9 and D9 (the 15 % amount) are made bold and centred vertically. C9 had no
                // style before this.
                Style nadpisSkupin = wsRekapitulace.Cells["C9"].GetStyle();
                nadpisSkupin.Font.IsBold = true;
                nadpisSkupin.VerticalAlignment = TextAlignmentType.Center;
                wsRekapitulace.Cells["C9"].SetStyle(nadpisSkupin, true);
                Style vysvetlivka2 = wsRekapitulace.Cells["D8"].GetStyle();
                vysvetlivka2.ForegroundColor = barvaSo;
                wsRekapitulace.Cells["D8"].SetStyle(vysvetlivka2, true);
                Style nadpisSkupin2 = wsRekapitulace.Cells["D9"].GetStyle();
                nadpisSkupin2.Font.IsBold = true;
                nadpisSkupin2.VerticalAlignment = TextAlignmentType.Center;
                wsRekapitulace.Cells["D9"].SetStyle(nadpisSkupin2, true);
                // F5 to J5 are highlighted as the row of the 30 % check shown in I5.
                Style Skup6 = wsRekapitulace.Cells["F5"].GetStyle();
                Skup6.ForegroundColor = barvaVybrane;
                wsRekapitulace.Cells["F5"].SetStyle(Skup6, true);
                Style Skup7 = wsRekapitulace.Cells["G5"].GetStyle();
                Skup7.ForegroundColor = barvaVybrane;
                wsRekapitulace.Cells["G5"].SetStyle(Skup7, true);
                Style Skup8 = wsRekapitulace.Cells["H5"].GetStyle();
                Skup8.ForegroundColor = barvaVybrane;
                wsRekapitulace.Cells["H5"].SetStyle(Skup8, true);
                Style Skup9 = wsRekapitulace.Cells["I5"].GetStyle();
                Skup9.ForegroundColor = barvaVybrane;
                wsRekapitulace.Cells["I5"].SetStyle(Skup9, true);
                Style Skup10 = wsRekapitulace.Cells["J5"].GetStyle();
                Skup10.ForegroundColor = barvaVybrane;
                wsRekapitulace.Cells["J5"].SetStyle(Skup10, true);
                Style Skup11 = wsRekapitulace.Cells["I5"].GetStyle();
                Skup11.ForegroundColor = barvaVybrane;
                wsRekapitulace.Cells["I5"].SetStyle(Skup11, true);

                #region rozliseni rohu
                // Outline borders on M4:M6 and a bottom border on M4:M5 separate the left edge of
                // the 50 % caption cells.
                Aspose.Cells.Range Roh1 = wsRekapitulace.Cells.CreateRange("M4", "M6");

                Roh1.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
                Roh1.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
                Roh1.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);

                // A bottom outline on M4:M5 draws the line under M5 inside the block.
                wsRekapitulace.Cells.CreateRange("M4", "M5").SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);

                #endregion          

                // L4:O4 take the group 3 fill because O4 checks group 3. L5:O5 take the group 4
                // fill for O5.
                Style Skup13 = wsRekapitulace.Cells["L4"].GetStyle();
                Skup13.ForegroundColor = barvaSchvalene;
                wsRekapitulace.Cells["L4"].SetStyle(Skup13, true);
                Style Skup14 = wsRekapitulace.Cells["M4"].GetStyle();
                Skup14.ForegroundColor = barvaSchvalene;
                wsRekapitulace.Cells["M4"].SetStyle(Skup14, true);
                Style Skup15 = wsRekapitulace.Cells["N4"].GetStyle();
                Skup15.ForegroundColor = barvaSchvalene;
                wsRekapitulace.Cells["N4"].SetStyle(Skup15, true);
                Style Skup16 = wsRekapitulace.Cells["O4"].GetStyle();
                Skup16.ForegroundColor = barvaSchvalene;
                wsRekapitulace.Cells["O4"].SetStyle(Skup16, true);

                // Group 4 colour for L5:O5, matching the O5 check.
                Style Skup17 = wsRekapitulace.Cells["L5"].GetStyle();
                Skup17.ForegroundColor = barvaUkolzadal;
                wsRekapitulace.Cells["L5"].SetStyle(Skup17, true);
                Style Skup18 = wsRekapitulace.Cells["M5"].GetStyle();
                Skup18.ForegroundColor = barvaUkolzadal;
                wsRekapitulace.Cells["M5"].SetStyle(Skup18, true);
                Style Skup19 = wsRekapitulace.Cells["N5"].GetStyle();
                Skup19.ForegroundColor = barvaUkolzadal;
                wsRekapitulace.Cells["N5"].SetStyle(Skup19, true);
                Style Skup20 = wsRekapitulace.Cells["O5"].GetStyle();
                Skup20.ForegroundColor = barvaUkolzadal;
                wsRekapitulace.Cells["O5"].SetStyle(Skup20, true);

                // Q4:S4 and the whole T3:Y6 limit block take the group 5 fill, since every value
                // there derives from group 5 totals.
                Style Skup21 = wsRekapitulace.Cells["Q4"].GetStyle();
                Skup21.ForegroundColor = barvaStavbyAObjektu;
                wsRekapitulace.Cells["Q4"].SetStyle(Skup21, true);
                Style Skup22 = wsRekapitulace.Cells["R4"].GetStyle();
                Skup22.ForegroundColor = barvaStavbyAObjektu;
                wsRekapitulace.Cells["R4"].SetStyle(Skup22, true);
                Style Skup23 = wsRekapitulace.Cells["S4"].GetStyle();
                Skup23.ForegroundColor = barvaStavbyAObjektu;
                wsRekapitulace.Cells["S4"].SetStyle(Skup23, true);

                // The cap cells T4 and T5 and the period labels R3, T3, U3 and V3 get the group 5
                // fill.
                Style Skup217 = wsRekapitulace.Cells["T4"].GetStyle();
                Skup217.ForegroundColor = barvaStavbyAObjektu;
                wsRekapitulace.Cells["T4"].SetStyle(Skup217, true);
                Style Skup2177 = wsRekapitulace.Cells["T5"].GetStyle();
                Skup2177.ForegroundColor = barvaStavbyAObjektu;
                wsRekapitulace.Cells["T5"].SetStyle(Skup2177, true);
                Style Skup21777 = wsRekapitulace.Cells["R3"].GetStyle();
                Skup21777.ForegroundColor = barvaStavbyAObjektu;
                wsRekapitulace.Cells["R3"].SetStyle(Skup21777, true);
                Style Skup21771 = wsRekapitulace.Cells["T3"].GetStyle();
                Skup21771.ForegroundColor = barvaStavbyAObjektu;
                wsRekapitulace.Cells["T3"].SetStyle(Skup21771, true);
                Style Skup21772 = wsRekapitulace.Cells["U3"].GetStyle();
                Skup21772.ForegroundColor = barvaStavbyAObjektu;
                wsRekapitulace.Cells["U3"].SetStyle(Skup21772, true);
                Style Skup21773 = wsRekapitulace.Cells["V3"].GetStyle();
                Skup21773.ForegroundColor = barvaStavbyAObjektu;
                wsRekapitulace.Cells["V3"].SetStyle(Skup21773, true);

                // W4:Y4, the totals or excess texts, get the group 5 fill on top of their formats.
                Style Skup216546 = wsRekapitulace.Cells["W4"].GetStyle();
                Skup216546.ForegroundColor = barvaStavbyAObjektu;
                wsRekapitulace.Cells["W4"].SetStyle(Skup216546, true);
                Style Skup216546a= wsRekapitulace.Cells["X4"].GetStyle();
                Skup216546a.ForegroundColor = barvaStavbyAObjektu;
                wsRekapitulace.Cells["X4"].SetStyle(Skup216546a,true);
                Style Skup216546aa = wsRekapitulace.Cells["Y4"].GetStyle();
                Skup216546aa.ForegroundColor = barvaStavbyAObjektu;
                wsRekapitulace.Cells["Y4"].SetStyle(Skup216546aa, true);

                // W5:Y5, the remaining amounts, get the group 5 fill.
                Style Skup217654 = wsRekapitulace.Cells["W5"].GetStyle();
                Skup217654.ForegroundColor = barvaStavbyAObjektu;
                wsRekapitulace.Cells["W5"].SetStyle(Skup217654, true);
                Style Skup2177654 = wsRekapitulace.Cells["X5"].GetStyle();
                Skup2177654.ForegroundColor = barvaStavbyAObjektu;
                wsRekapitulace.Cells["X5"].SetStyle(Skup2177654, true);
                Style Skup217765443 = wsRekapitulace.Cells["Y5"].GetStyle();
                Skup217765443.ForegroundColor = barvaStavbyAObjektu;
                wsRekapitulace.Cells["Y5"].SetStyle(Skup217765443, true);

                // W6:Y6, the share cells, get the group 5 fill.
                Style Skup217765 = wsRekapitulace.Cells["W6"].GetStyle();
                Skup217765.ForegroundColor = barvaStavbyAObjektu;
                wsRekapitulace.Cells["W6"].SetStyle(Skup217765, true);
                Style Skup2177656 = wsRekapitulace.Cells["X6"].GetStyle();
                Skup2177656.ForegroundColor = barvaStavbyAObjektu;
                wsRekapitulace.Cells["X6"].SetStyle(Skup2177656, true);
                Style Skup217765431216 = wsRekapitulace.Cells["Y6"].GetStyle();
                Skup217765431216.ForegroundColor = barvaStavbyAObjektu;
                wsRekapitulace.Cells["Y6"].SetStyle(Skup217765431216, true);

                Style Skup1314 = wsRekapitulace.Cells["U4"].GetStyle();
                Skup1314.ForegroundColor = barvaStavbyAObjektu;
                wsRekapitulace.Cells["U4"].SetStyle(Skup1314, true);
                Style Skup1316 = wsRekapitulace.Cells["V4"].GetStyle();
                Skup1316.ForegroundColor = barvaStavbyAObjektu;
                wsRekapitulace.Cells["V4"].SetStyle(Skup1316,true);

                // W4 is also made bold and centred vertically.
                Style Seskupinydk = wsRekapitulace.Cells["W4"].GetStyle();
                Seskupinydk.Font.IsBold = true;
                Seskupinydk.VerticalAlignment = TextAlignmentType.Center;
                wsRekapitulace.Cells["W4"].SetStyle(Seskupinydk, true);

                // Q5 and Q6 set the solid pattern explicitly together with the fill. The other
                // cells rely on the pattern from their earlier style.
                Style Skup12161 = wsRekapitulace.Cells["Q5"].GetStyle();
                Skup12161.Pattern = BackgroundType.Solid;
                Skup12161.ForegroundColor = barvaStavbyAObjektu;
                wsRekapitulace.Cells["Q5"].SetStyle(Skup12161, true);
                Style Skup121 = wsRekapitulace.Cells["R5"].GetStyle();
                Skup121.ForegroundColor = barvaStavbyAObjektu;
                wsRekapitulace.Cells["R5"].SetStyle(Skup121,true);

                Style Skup12162 = wsRekapitulace.Cells["S5"].GetStyle();
                Skup12162.ForegroundColor = barvaStavbyAObjektu;
                wsRekapitulace.Cells["S5"].SetStyle(Skup12162, true);

                Style Skup17gb = wsRekapitulace.Cells["U5"].GetStyle();
                Skup17gb.ForegroundColor = barvaStavbyAObjektu;
                wsRekapitulace.Cells["U5"].SetStyle(Skup17gb, true);
                Style Skup18ew = wsRekapitulace.Cells["V5"].GetStyle();
                Skup18ew.ForegroundColor = barvaStavbyAObjektu;
                wsRekapitulace.Cells["V5"].SetStyle(Skup18ew, true);

                Style Skup19st = wsRekapitulace.Cells["W5"].GetStyle();
                Skup19st.Font.IsBold = true;
                Skup19st.VerticalAlignment = TextAlignmentType.Center;
                wsRekapitulace.Cells["W5"].SetStyle(Skup19st, true);

                Style Skup12yx = wsRekapitulace.Cells["P4"].GetStyle();
                Skup12yx.VerticalAlignment = TextAlignmentType.Center;
                wsRekapitulace.Cells["P4"].SetStyle(Skup12yx, true);
                Style Skup13yx = wsRekapitulace.Cells["P5"].GetStyle();
                Skup13yx.VerticalAlignment = TextAlignmentType.Center;
                wsRekapitulace.Cells["P5"].SetStyle(Skup13yx, true);

                Style Skup123161 = wsRekapitulace.Cells["Q6"].GetStyle();
                Skup123161.Pattern = BackgroundType.Solid;
                Skup123161.ForegroundColor = barvaStavbyAObjektu;
                wsRekapitulace.Cells["Q6"].SetStyle(Skup123161, true);

                Style Skup1221 = wsRekapitulace.Cells["R6"].GetStyle();
                Skup1221.ForegroundColor = barvaStavbyAObjektu;
                wsRekapitulace.Cells["R6"].SetStyle(Skup1221, true);

                // Clearing the S6 right border and the T6 left border removes the line between the
                // two cells of the merged R6:V6 caption.
                Style Skup120123 = wsRekapitulace.Cells["S6"].GetStyle();
                Skup120123.ForegroundColor = barvaStavbyAObjektu;
                Skup120123.Borders[BorderType.RightBorder].LineStyle = CellBorderType.None;
                wsRekapitulace.Cells["S6"].SetStyle(Skup120123, true);

                // T6's left border goes to match S6's cleared right border.
                Style Skup1201 = wsRekapitulace.Cells["T6"].GetStyle();
                Skup1201.ForegroundColor = barvaStavbyAObjektu;
                Skup1201.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.None;
                wsRekapitulace.Cells["T6"].SetStyle(Skup1201, true);

                Style Skup17yy = wsRekapitulace.Cells["U6"].GetStyle();
                Skup17yy.ForegroundColor = barvaStavbyAObjektu;
                wsRekapitulace.Cells["U6"].SetStyle(Skup17yy, true);

                Style Skup18kj = wsRekapitulace.Cells["V6"].GetStyle();
                Skup18kj.ForegroundColor = barvaStavbyAObjektu;
                wsRekapitulace.Cells["V6"].SetStyle(Skup18kj, true);

                Style Skup19cs = wsRekapitulace.Cells["W6"].GetStyle();
                Skup19cs.ForegroundColor = barvaStavbyAObjektu;
                wsRekapitulace.Cells["W6"].SetStyle(Skup19cs, true);

                // Header rows 9 to 12 of each group band get the group colour cell by cell,
                // including cells inside merged ranges. This runs last so it only changes fills
                // and leaves borders and fonts as set.
                for (int se = 9; se <= 12; se++)
                { 
                Style Skup1s = wsRekapitulace.Cells["G"+ se.ToString()].GetStyle();
                Skup1s.ForegroundColor = barvaPs;
                wsRekapitulace.Cells["G"+ se.ToString()].SetStyle(Skup1s, true);
                Style Skup2s = wsRekapitulace.Cells["H" + se.ToString()].GetStyle();
                Skup2s.ForegroundColor = barvaPs;
                wsRekapitulace.Cells["H" + se.ToString()].SetStyle(Skup2s, true);
                Style Skups = wsRekapitulace.Cells["I" + se.ToString()].GetStyle();
                Skups.ForegroundColor = barvaPs;
                wsRekapitulace.Cells["I" + se.ToString()].SetStyle(Skups, true);
                }

                // Group 2 band J to L in barvaSo.
                for (int se = 9; se <= 12; se++)
                {
                    Style Skup1sg = wsRekapitulace.Cells["J" + se.ToString()].GetStyle();
                    Skup1sg.ForegroundColor = barvaSo;
                    wsRekapitulace.Cells["J" + se.ToString()].SetStyle(Skup1sg, true);
                    Style Skup2sf = wsRekapitulace.Cells["K" + se.ToString()].GetStyle();
                    Skup2sf.ForegroundColor = barvaSo;
                    wsRekapitulace.Cells["K" + se.ToString()].SetStyle(Skup2sf, true);
                    Style Skupss = wsRekapitulace.Cells["L" + se.ToString()].GetStyle();
                    Skupss.ForegroundColor = barvaSo;
                    wsRekapitulace.Cells["L" + se.ToString()].SetStyle(Skupss, true);
                }
                // Group 3 band M to P in barvaSchvalene, including the absolute-sum column P.
                for (int se = 9; se <= 12; se++)
                {
                    Style Skup1sg = wsRekapitulace.Cells["M" + se.ToString()].GetStyle();
                    Skup1sg.ForegroundColor = barvaSchvalene;
                    wsRekapitulace.Cells["M" + se.ToString()].SetStyle(Skup1sg, true);
                    Style Skup2sf = wsRekapitulace.Cells["N" + se.ToString()].GetStyle();
                    Skup2sf.ForegroundColor = barvaSchvalene;
                    wsRekapitulace.Cells["N" + se.ToString()].SetStyle(Skup2sf, true);
                    Style Skupss = wsRekapitulace.Cells["O" + se.ToString()].GetStyle();
                    Skupss.ForegroundColor = barvaSchvalene;
                    wsRekapitulace.Cells["O" + se.ToString()].SetStyle(Skupss, true);
                    Style Skup1sg2 = wsRekapitulace.Cells["P" + se.ToString()].GetStyle();
                    Skup1sg2.ForegroundColor = barvaSchvalene;
                    wsRekapitulace.Cells["P" + se.ToString()].SetStyle(Skup1sg2, true);
                }

                // Group 4 band Q to T in barvaUkolzadal.
                for (int se = 9; se <= 12; se++)
                {
                    Style Skup1sga = wsRekapitulace.Cells["Q" + se.ToString()].GetStyle();
                    Skup1sga.ForegroundColor = barvaUkolzadal;
                    wsRekapitulace.Cells["Q" + se.ToString()].SetStyle(Skup1sga, true);
                    Style Skup2sff = wsRekapitulace.Cells["R" + se.ToString()].GetStyle();
                    Skup2sff.ForegroundColor = barvaUkolzadal;
                    wsRekapitulace.Cells["R" + se.ToString()].SetStyle(Skup2sff, true);
                    Style Skupsss = wsRekapitulace.Cells["S" + se.ToString()].GetStyle();
                    Skupsss.ForegroundColor = barvaUkolzadal;
                    wsRekapitulace.Cells["S" + se.ToString()].SetStyle(Skupsss, true);
                    Style Skup1sg5 = wsRekapitulace.Cells["T" + se.ToString()].GetStyle();
                    Skup1sg5.ForegroundColor = barvaUkolzadal;
                    wsRekapitulace.Cells["T" + se.ToString()].SetStyle(Skup1sg5, true);
                }

                // Group 5 band U to X in barvaStavbyAObjektu, matching the limit block above.
                for (int se = 9; se <= 12; se++)
                {
                    Style Skup1sgfv = wsRekapitulace.Cells["U" + se.ToString()].GetStyle();
                    Skup1sgfv.ForegroundColor = barvaStavbyAObjektu;
                    wsRekapitulace.Cells["U" + se.ToString()].SetStyle(Skup1sgfv, true);
                    Style Skup2sfes = wsRekapitulace.Cells["V" + se.ToString()].GetStyle();
                    Skup2sfes.ForegroundColor = barvaStavbyAObjektu;
                    wsRekapitulace.Cells["V" + se.ToString()].SetStyle(Skup2sfes, true);
                    Style Skupssv = wsRekapitulace.Cells["W" + se.ToString()].GetStyle();
                    Skupssv.ForegroundColor = barvaStavbyAObjektu;
                    wsRekapitulace.Cells["W" + se.ToString()].SetStyle(Skupssv, true);
                    Style Skup1sg5dr = wsRekapitulace.Cells["X" + se.ToString()].GetStyle();
                    Skup1sg5dr.ForegroundColor = barvaStavbyAObjektu;
                    wsRekapitulace.Cells["X" + se.ToString()].SetStyle(Skup1sg5dr, true);
                    // Y, the single group 6 column, takes barvaneschvalene in the same pass.
                    Style Skup1sg5dr1ra = wsRekapitulace.Cells["Y" + se.ToString()].GetStyle();
                    Skup1sg5dr1ra.ForegroundColor = barvaneschvalene;
                    wsRekapitulace.Cells["Y" + se.ToString()].SetStyle(Skup1sg5dr1ra, true);

                }              

                #endregion

            }
        }
        
    }
}
