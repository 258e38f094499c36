/*
 * Builds two fixed-layout calculation worksheets, "IK X1" and "IK X2", in the workbook held in
 * AsposeBook, for one order held in a DataSet. Each method adds its sheet and defines local
 * styles. It then stamps the logo and a heading row, draws merged title bands, bordered input
 * blocks and a signature footer, and finally sets column widths and one-page portrait printing.
 * Both methods read the order name from row 0 of the "Zakazka" table and a currency text from row
 * 0 of the "Parametry" table. Both also change the font of the shared Stavba style. IK X2 writes
 * formulas, so its line totals, block subtotals and grand total recalculate when a user types
 * quantities and unit prices.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using excel = Microsoft.Office.Interop.Excel;
using GemBox.Spreadsheet;
using Aspose.Cells;
namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {
        /// <summary>
        /// přidání listu IK X1
        /// </summary>
        /// <param name="dsZakazka">Data k sestavě</param>
        private void PridejIKX1(DataSet dsZakazka)
        {
            // Palette for the sheet: dark blue for title bands, pale orange for the separator
            // band, grey-blue for section headers, and a stronger orange for the signature footer.
            Color colorModra = Color.FromArgb(0, 43, 89);
            Color colorOranzova = Color.FromArgb(255, 221, 204);
            Color colorHlavni = Color.FromArgb(172, 185, 202);
            Color color4 = Color.FromArgb(255, 152, 102);
            // The new sheet is fetched back by name right after it is added, and every later write
            // goes through this reference.
            AsposeBook.Worksheets.Add("IK X1");
            Worksheet worksheetSlozek= AsposeBook.Worksheets["IK X1"];
            String font = "Verdana";

            // Title style: bold white text centred on dark blue and wrapped, so a long order name
            // stays inside its merged band.
            Aspose.Cells.Style style1 = new Aspose.Cells.Style();
            style1.Font.Size = 10;
            style1.Pattern = BackgroundType.Solid;
            style1.Font.IsBold = true;
            style1.Font.Color = System.Drawing.Color.White;
            style1.ForegroundColor = colorModra;
            style1.Font.Name = font;
            style1.IsTextWrapped = true;
            style1.VerticalAlignment = TextAlignmentType.Center;
            style1.HorizontalAlignment = TextAlignmentType.Center;

            // Section header style: bold white text on grey-blue, left aligned and not wrapped.
            Aspose.Cells.Style style2 = new Aspose.Cells.Style();
            style2.Font.Size = 10;
            style2.Pattern = BackgroundType.Solid;
            style2.Font.IsBold = true;
            style2.Font.Color = System.Drawing.Color.White;
            style2.ForegroundColor = colorHlavni;
            style2.Font.Name = font;
            style2.VerticalAlignment = TextAlignmentType.Center;
            style2.HorizontalAlignment = TextAlignmentType.Left;

            // Body style for the input grids: hair borders on every cell edge, with the diagonals
            // switched off.
            Aspose.Cells.Style style3 = new Aspose.Cells.Style();
            style3.Font.Size = 11;
            style3.Pattern = BackgroundType.Solid;
            style3.Font.Color = System.Drawing.Color.Black;
            style3.Font.Name = font;
            style3.IsTextWrapped = true;
            style3.Borders.SetStyle(CellBorderType.Hair);
            style3.Borders.DiagonalStyle = CellBorderType.None;
            style3.VerticalAlignment = TextAlignmentType.Center;
            style3.HorizontalAlignment = TextAlignmentType.Center;
            // The format puts the currency text in front of a whole number with thousands
            // separators, and shows negatives in parentheses. For example, with currency X,
            // 1234567 shows as X1,234,567 and -500 shows as (X500). The "_)" pads positives so
            // they line up with negatives. Tables["Parametry"] is null if the table is missing,
            // and Rows[0] throws on an empty table.
            style3.Custom = dsZakazka.Tables["Parametry"].Rows[0]["ASPEmena"].ToString() + "#,##0_);(" + dsZakazka.Tables["Parametry"].Rows[0]["ASPEmena"].ToString() + "#,##0)";

            // Footer style for the signature area, using the same currency format as style3.
            Aspose.Cells.Style style4 = new Aspose.Cells.Style();
            style4.Font.Size = 10;
            style4.Pattern = BackgroundType.Solid;
            style4.Font.Color = System.Drawing.Color.Black;
            style4.ForegroundColor = color4;
            style4.Font.Name = font;
            style4.VerticalAlignment = TextAlignmentType.Center;
            style4.HorizontalAlignment = TextAlignmentType.Left;
            style4.Custom = dsZakazka.Tables["Parametry"].Rows[0]["ASPEmena"].ToString() + "#,##0_);(" + dsZakazka.Tables["Parametry"].Rows[0]["ASPEmena"].ToString() + "#,##0)";

            // With All set, ApplyStyle copies every property of the style, borders included, so
            // each block below applies its style before it draws its medium outline.
            Aspose.Cells.StyleFlag flags = new Aspose.Cells.StyleFlag();
            flags.All = true;
            worksheetSlozek.IsGridlinesVisible = false;

            // Column A is a narrow margin and row 1 is sized for the logo and heading text.
            worksheetSlozek.Cells.Columns[0].Width = 2.5;
            worksheetSlozek.Cells.Rows[0].Height = 16;
            // A freshly added sheet has no pictures, so the picture added here is Pictures[0],
            // which the next two lines resize to 20 by 20.
            worksheetSlozek.Pictures.Add(0, 0, logoASPE);
            ((Aspose.Cells.Drawing.Shape)(worksheetSlozek.Pictures[0])).Height = 20;
            ((Aspose.Cells.Drawing.Shape)(worksheetSlozek.Pictures[0])).Width = 20;
            worksheetSlozek.Cells[0, 1].PutValue("Aspe");
            // This sets the font on the shared Stavba style object itself, so the change stays on
            // it after this method returns.
            Stavba.Font.Name = font;
            worksheetSlozek.Cells[0, 1].SetStyle(Stavba, flags);
            // A medium line under A1:E1 separates the heading row from the body.
            worksheetSlozek.Cells.CreateRange("A1", "E1").SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
            worksheetSlozek.Cells[1, 0].Value = "3.21.3";
            worksheetSlozek.Cells[1, 0].SetStyle(Stavba, flags);

            // The order name goes into B3. Merging keeps the top-left cell's value, so it shows
            // across B3:E3. Zakazka must exist and have at least one row, or this line throws.
            worksheetSlozek.Cells["B3"].Value = dsZakazka.Tables["Zakazka"].Rows[0]["nazev"];
            Aspose.Cells.Range rangeMean = worksheetSlozek.Cells.CreateRange("B3", "E3");
            rangeMean.Merge();
            rangeMean.ApplyStyle(style1, flags);
            rangeMean.SetOutlineBorders(CellBorderType.Medium, Color.Black);
            // Empty dark band below the title. The four side calls give the same outline as the
            // SetOutlineBorders call used on the other bands.
            Aspose.Cells.Range rangeMean2 = worksheetSlozek.Cells.CreateRange("B4", "E4");
            rangeMean2.Merge();
            rangeMean2.ApplyStyle(style1, flags);
            rangeMean2.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
            rangeMean2.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
            rangeMean2.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            rangeMean2.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);

            // The item label row is made 32 high so the wrapped bold text fits.
            worksheetSlozek.Cells["B5"].Value = "Individuální kalkulace položky č.";
            Aspose.Cells.Range rangeMean3 = worksheetSlozek.Cells.CreateRange("B5", "E5");
            rangeMean3.Merge();
            rangeMean3.ApplyStyle(style1, flags);
            rangeMean3.SetOutlineBorders(CellBorderType.Medium, Color.Black);
            rangeMean3.RowHeight = 32;
            Aspose.Cells.Range rangeMean4 = worksheetSlozek.Cells.CreateRange("B6", "E6");
            rangeMean4.Merge();
            // Style is a class, so styleMean is the same object as style1. Setting the orange fill
            // here also changes style1, and later code uses that orange through either name.
            Aspose.Cells.Style styleMean = style1;
            styleMean.ForegroundColor = colorOranzova;
            rangeMean4.ApplyStyle(styleMean, flags);
            rangeMean4.SetOutlineBorders(CellBorderType.Medium, Color.Black);

            // First section: header in row 7, column headings in row 8, and four empty entry rows
            // 9 to 12.
            worksheetSlozek.Cells["B7"].Value = "Cena položky dle";
            Aspose.Cells.Range rangeMean5 = worksheetSlozek.Cells.CreateRange("B7", "E7");
            rangeMean5.Merge();
            rangeMean5.ApplyStyle(style2, flags);
            rangeMean5.SetOutlineBorders(CellBorderType.Medium, Color.Black);
            worksheetSlozek.Cells["B8"].Value = "č.p.";
            worksheetSlozek.Cells["C8"].Value = "název";
            worksheetSlozek.Cells["D8"].Value = "měrná jednotka";
            worksheetSlozek.Cells["E8"].Value = "jednotková cena (Kč)";
            // style3 also covers the heading row. Those cells hold text, so the currency format
            // has no effect there.
            Aspose.Cells.Range rangeMean6 = worksheetSlozek.Cells.CreateRange("B8", "E12");
            rangeMean6.ApplyStyle(style3, flags);
            rangeMean6.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
            rangeMean6.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
            rangeMean6.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            rangeMean6.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
            rangeMean6.SetOutlineBorder(BorderType.Horizontal, CellBorderType.Hair, Color.Black);
            rangeMean6.SetOutlineBorder(BorderType.LeftBorder | BorderType.RightBorder | BorderType.TopBorder | BorderType.BottomBorder | BorderType.DiagonalDown | BorderType.DiagonalUp, CellBorderType.Hair, Color.Black);
            // Second section: a blank grey-blue header in row 13 over the eight-row grid B14:E21.
            worksheetSlozek.Cells["B13"].Value = "";
            Aspose.Cells.Range rangeMean7 = worksheetSlozek.Cells.CreateRange("B13", "E13");
            rangeMean7.Merge();
            rangeMean7.ApplyStyle(style2, flags);
            rangeMean7.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
            rangeMean7.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
            rangeMean7.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            Aspose.Cells.Range rangeMean8 = worksheetSlozek.Cells.CreateRange("B14", "E21");
            rangeMean8.ApplyStyle(style3, flags);
            rangeMean8.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
            rangeMean8.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
            rangeMean8.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            rangeMean8.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
            worksheetSlozek.Cells["B13"].Value = "";
            // Third section: a header in row 22 over the six-row grid B23:E28.
            Aspose.Cells.Range rangeMean9 = worksheetSlozek.Cells.CreateRange("B22", "E22");
            rangeMean9.Merge();
            rangeMean9.ApplyStyle(style2, flags);
            rangeMean9.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
            rangeMean9.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
            rangeMean9.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            Aspose.Cells.Range rangeMean10 = worksheetSlozek.Cells.CreateRange("B23", "E28");
            rangeMean10.ApplyStyle(style3, flags);
            rangeMean10.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
            rangeMean10.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
            rangeMean10.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            rangeMean10.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
            worksheetSlozek.Cells["B30"].Value = "";
            // Fourth section: a header in row 29 over the four-row grid B30:E33.
            Aspose.Cells.Range rangeMean11 = worksheetSlozek.Cells.CreateRange("B29", "E29");
            rangeMean11.Merge();
            rangeMean11.ApplyStyle(style2, flags);
            rangeMean11.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
            rangeMean11.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
            rangeMean11.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            Aspose.Cells.Range rangeMean12 = worksheetSlozek.Cells.CreateRange("B30", "E33");
            rangeMean12.ApplyStyle(style3, flags);
            rangeMean12.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
            rangeMean12.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
            rangeMean12.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            rangeMean12.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
            // The signature footer B34:E39 holds the date label in B35 and the prepared-by label
            // in B37.
            worksheetSlozek.Cells["B35"].Value = "Dne";
            worksheetSlozek.Cells["B37"].Value = "Vypracoval:";
            Aspose.Cells.Range rangeMean13 = worksheetSlozek.Cells.CreateRange("B34", "E39");
            rangeMean13.ApplyStyle(style4, flags);
            rangeMean13.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
            rangeMean13.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
            rangeMean13.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            // The column indices 1 to 4 are B to E. Column C, the name column, is the widest.
            worksheetSlozek.Cells.Columns[1].Width = 11;
            worksheetSlozek.Cells.Columns[2].Width = 42;
            worksheetSlozek.Cells.Columns[3].Width = 16;
            worksheetSlozek.Cells.Columns[4].Width = 27;
            // Portrait, scaled so the whole sheet prints on a single page.
            worksheetSlozek.PageSetup.Orientation = PageOrientationType.Portrait;
            worksheetSlozek.PageSetup.FitToPagesTall = 1;
            worksheetSlozek.PageSetup.FitToPagesWide = 1;
    }
        

    /// <summary>
    /// přidání listu IK X2
    /// </summary>
    /// <param name="dsZakazka">Data k sestavě</param>
        private void PridejIKX2(DataSet dsZakazka)
        {
            // A shared number format: the text returned by nastavDesMistaInt for
            // ZaokrouhliOCCelkovu, then a space, then the currency text from Parametry. style3,
            // style7, style4 and style6 all use it.
            String style33 = this.nastavDesMistaInt(ZaokrouhliOCCelkovu) + " " + dsZakazka.Tables["Parametry"].Rows[0]["ASPEmena"];
            // There are eight section labels. Each one becomes a six-row block, so this count
            // fixes where the grand total row falls.
            System.Collections.ArrayList unmean = new System.Collections.ArrayList();
            unmean.Add("Materiál:");
            unmean.Add("Doprava:");
            unmean.Add("Montáž:");
            unmean.Add("Stroje:");
            unmean.Add("OPN:");
            unmean.Add("VÝROBNÍ REŽIE:");
            unmean.Add("SPRÁVNÍ REŽIE:");
            unmean.Add("ZISK:");
            Color colorModra = Color.FromArgb(0, 43, 89);
            Color colorOranzova = Color.FromArgb(255, 221, 204);
            Color colorHlavni = Color.FromArgb(172, 185, 202);
            Color color4 = Color.FromArgb(255, 152, 102);
            AsposeBook.Worksheets.Add("IK X2");
            Worksheet worksheetSlozek= AsposeBook.Worksheets["IK X2"];
            String font = "Verdana";

            Aspose.Cells.Style style1 = new Aspose.Cells.Style();
            style1.Font.Size = 10;
            style1.Pattern = BackgroundType.Solid;
            style1.Font.IsBold = true;
            style1.Font.Color = System.Drawing.Color.White;
            style1.ForegroundColor =colorModra;
            style1.Font.Name = font;
            style1.IsTextWrapped = true;
            style1.VerticalAlignment =TextAlignmentType.Center;
            style1.HorizontalAlignment =TextAlignmentType.Center;

            Aspose.Cells.Style style2 = new Aspose.Cells.Style();
            style2.Font.Size = 10;
            style2.Pattern = BackgroundType.Solid;
            style2.Font.IsBold = true;
            style2.Font.Color = System.Drawing.Color.White;
            style2.ForegroundColor =colorHlavni;
            style2.Font.Name = font;
            style2.VerticalAlignment =TextAlignmentType.Center;
            style2.HorizontalAlignment =TextAlignmentType.Left;

            Aspose.Cells.Style style3 = new Aspose.Cells.Style();
            style3.Font.Size = 11;
            style3.Pattern = BackgroundType.Solid;
            style3.Font.Color = System.Drawing.Color.Black;
            style3.Font.Name = font;
            style3.IsTextWrapped = true;
            style3.Borders.SetStyle(CellBorderType.Hair);
            style3.Borders.DiagonalStyle = CellBorderType.None;
            style3.VerticalAlignment = TextAlignmentType.Center;
            style3.HorizontalAlignment = TextAlignmentType.Center;
            style3.Custom = style33;

            // A bold copy of style3, used for the column headings and for the line-total column G.
            Aspose.Cells.Style style7 = new Aspose.Cells.Style();
            style7.Font.Size = 11;
            style7.Pattern = BackgroundType.Solid;
            style7.Font.IsBold = true;
            style7.Font.Color = System.Drawing.Color.Black;
            style7.Font.Name = font;
            style7.IsTextWrapped = true;
            style7.Borders.SetStyle(CellBorderType.Hair);
            style7.Borders.DiagonalStyle = CellBorderType.None;
            style7.VerticalAlignment = TextAlignmentType.Center;
            style7.HorizontalAlignment = TextAlignmentType.Center;
            style7.Custom = style33;

            // Subtotal row style: bold text on light orange, with the shared number format.
            Aspose.Cells.Style style4 = new Aspose.Cells.Style();
            style4.Font.Size = 11;
            style4.Pattern = BackgroundType.Solid;
            style4.Font.IsBold = true;
            style4.Font.Color = System.Drawing.Color.Black;
            style4.ForegroundColor = System.Drawing.Color.FromArgb(255, 186, 153);
            style4.Font.Name = font;
            style4.IsTextWrapped = true;
            style4.Borders.SetStyle(CellBorderType.Hair);
            style4.Borders.DiagonalStyle = CellBorderType.None;
            style4.VerticalAlignment = TextAlignmentType.Center;
            style4.HorizontalAlignment =TextAlignmentType.Center;
            style4.Custom = style33;

            // Section label style: bold white text on bright orange, applied to the label cell
            // merged down the header and item rows.
            Aspose.Cells.Style style5 = new Aspose.Cells.Style();
            style5.Font.Size = 10;
            style5.Pattern = BackgroundType.Solid;
            style5.Font.IsBold = true;
            style5.Font.Color = System.Drawing.Color.White;  
            style5.Font.Name =font;
            style5.IsTextWrapped = true;
            style5.ForegroundColor = System.Drawing.Color.FromArgb(255, 82, 0);
            style5.Borders.SetStyle(CellBorderType.Hair);
            style5.Borders.DiagonalStyle = CellBorderType.None;
            style5.VerticalAlignment = TextAlignmentType.Center;
            style5.HorizontalAlignment =TextAlignmentType.Top;

            // Footer style. It is later switched to right alignment for the grand total cell.
            Aspose.Cells.Style style6 = new Aspose.Cells.Style();
            style6.Font.Size = 10;
            style6.Pattern = BackgroundType.Solid;
            style6.Font.Color = System.Drawing.Color.Black;
            style6.ForegroundColor = color4;
            style6.Font.Name = font;
            style6.VerticalAlignment = TextAlignmentType.Center;
            style6.HorizontalAlignment =TextAlignmentType.Left;
            style6.Custom = style33;

            Aspose.Cells.StyleFlag flags = new Aspose.Cells.StyleFlag();
            flags.All = true;

            worksheetSlozek.IsGridlinesVisible = false;
            worksheetSlozek.Cells.Columns[0].Width = 2.5;
            worksheetSlozek.Cells.Rows[0].Height = 16;
            worksheetSlozek.Pictures.Add(0, 0, logoASPE);
            ((Aspose.Cells.Drawing.Shape)(worksheetSlozek.Pictures[0])).Height = 20;
            ((Aspose.Cells.Drawing.Shape)(worksheetSlozek.Pictures[0])).Width = 20;
            worksheetSlozek.Cells[0, 1].PutValue("Aspe");
            Stavba.Font.Name = font;
            worksheetSlozek.Cells[0, 1].SetStyle(Stavba, flags);
            // On this sheet the heading line and the bands span B to G, because there are six data
            // columns.
            Aspose.Cells.Range rangeMean = worksheetSlozek.Cells.CreateRange("A1", "G1");
            rangeMean.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
            worksheetSlozek.Cells[1, 0].Value = "3.21.3";
            worksheetSlozek.Cells[1, 0].SetStyle(Stavba, flags);
            worksheetSlozek.Cells["B3"].Value =dsZakazka.Tables["Zakazka"].Rows[0]["nazev"];
            rangeMean = worksheetSlozek.Cells.CreateRange("B3", "G3");
            rangeMean.Merge();
            rangeMean.ApplyStyle(style1, flags);
            rangeMean.SetOutlineBorders(CellBorderType.Medium, Color.Black);
            rangeMean = worksheetSlozek.Cells.CreateRange("B4", "G4");
            rangeMean.Merge();
            rangeMean.ApplyStyle(style1, flags);
            rangeMean.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
            rangeMean.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
            rangeMean.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            rangeMean.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
            worksheetSlozek.Cells["B5"].Value = "Individuální kalkulace položky č.";
            rangeMean = worksheetSlozek.Cells.CreateRange("B5", "G5");
            rangeMean.Merge();
            rangeMean.ApplyStyle(style1, flags);
            rangeMean.SetOutlineBorders(CellBorderType.Medium, Color.Black);
            rangeMean.RowHeight = 32;
            rangeMean = worksheetSlozek.Cells.CreateRange("B6", "G6");
            rangeMean.Merge();
            Aspose.Cells.Style styleMean = style1;
            styleMean.ForegroundColor = colorOranzova;
            rangeMean.ApplyStyle(styleMean, flags);
            rangeMean.SetOutlineBorders(CellBorderType.Medium, Color.Black);
            // cislo is the first row of the current block. Each pass uses rows cislo to cislo+5:
            // heading, three item rows, subtotal, then orange band. The first pass fills rows 7, 8
            // to 10, 11 and 12, and the next pass starts at 13. system1 builds the grand total
            // formula.
            int cislo = 7;
            String system1 = "=";
            foreach (Object riadek in unmean)
            {
                // "" + riadek turns the list entry into a string. Column C of the heading row gets
                // a style but no text.
                worksheetSlozek.Cells["B" + cislo].PutValue("" + riadek);
                worksheetSlozek.Cells["C" + cislo].SetStyle(style7);
                worksheetSlozek.Cells["D" + cislo].PutValue("měrná jednotka");
                worksheetSlozek.Cells["D" + cislo].SetStyle(style7);
                worksheetSlozek.Cells["E" + cislo].PutValue("množství");
                worksheetSlozek.Cells["E" + cislo].SetStyle(style7);
                worksheetSlozek.Cells["F" + cislo].PutValue("cena m.j.");
                worksheetSlozek.Cells["F" + cislo].SetStyle(style7);
                worksheetSlozek.Cells["G" + cislo].PutValue("cena celkem");
                worksheetSlozek.Cells["G" + cislo].SetStyle(style7);
                // Three styles cover the four rows from the heading down to the last item row. The
                // merged B column shows the section label beside the whole block.
                rangeMean = worksheetSlozek.Cells.CreateRange("C" + cislo, "F" + (cislo + 3));
                rangeMean.ApplyStyle(style3, flags);
                rangeMean = worksheetSlozek.Cells.CreateRange("G" + cislo, "G" + (cislo + 3));
                rangeMean.ApplyStyle(style7, flags);
                rangeMean = worksheetSlozek.Cells.CreateRange("B" + cislo, "B" + (cislo + 3));
                rangeMean.Merge();
                rangeMean.ApplyStyle(style5, flags);
                rangeMean.SetOutlineBorders(CellBorderType.Medium, Color.Black);
                // numberMean is the first item row, one below the heading.
                int numberMean = cislo + 1;
                // cislo now points at the subtotal row.
                cislo = cislo + 4;
                rangeMean = worksheetSlozek.Cells.CreateRange("C" + cislo, "G" + cislo);
                rangeMean.ApplyStyle(style4, flags);
                worksheetSlozek.Cells["C" + cislo].PutValue("celkem");
                // The SUM spans G(cislo-5) to G(cislo-1). For the first subtotal, in row 11, that
                // is G6:G10.
                worksheetSlozek.Cells["G" + cislo].Formula = " = SUM(G" + (cislo - 5) + ":G" + (cislo - 1) + ")";
                // The first subtotal is appended with no plus sign, giving "=G11". Later ones add
                // "+G17", "+G23" and so on.
                if (system1.Equals("="))
                {
                    system1 = system1 + "G" + cislo;
                }
                else
                {
                    system1 = system1 + "+G" + cislo;
                }
                // Each of the three item rows gets line total = quantity times unit price, for
                // example G8 = E8*F8. The E cell's existing style is read back, so only its number
                // format is replaced, with the one returned by nastavDesMistaInt(2).
                for (int i = 0; i < 3; i++)
                {
                    worksheetSlozek.Cells["G" + (numberMean + i)].Formula = "=E" + (numberMean + i) + "*F" + (numberMean + i);
                    Aspose.Cells.Style E = worksheetSlozek.Cells["E" + (numberMean + i)].GetStyle();
                    E.Custom = nastavDesMistaInt(2);
                    worksheetSlozek.Cells["E" + (numberMean + i)].SetStyle(E, flags);
                }
                // The row after the subtotal becomes a merged orange separator band.
                cislo++;
                rangeMean = worksheetSlozek.Cells.CreateRange("B" + cislo, "G" + cislo);
                rangeMean.Merge();
                rangeMean.ApplyStyle(styleMean, flags);
                rangeMean.SetOutlineBorders(CellBorderType.Medium, Color.Black);
                // The outline wraps the whole six-row block, B7:G12 on the first pass.
                rangeMean = worksheetSlozek.Cells.CreateRange("B" + (cislo - 5), "G" + cislo);
                rangeMean.SetOutlineBorders(CellBorderType.Medium, Color.Black);
                // Move cislo to the first row of the next block.
                cislo++;
            }
            // After eight blocks, cislo is 7 + 8 × 6 = 55, so the grand total G55 =
            // G11+G17+G23+G29+G35+G41+G47+G53. The footer addresses B55 to B61 below are fixed and
            // match only while the list has eight entries.
            worksheetSlozek.Cells["B" + cislo].PutValue("cena celkem:");
            worksheetSlozek.Cells["G" + cislo].Formula =  system1;
            // The signature footer sits in B56:G61, with the date label in B57 and the prepared-by
            // label in B59.
            worksheetSlozek.Cells["B57"].Value = "Dne";
            worksheetSlozek.Cells["B59"].Value = "Vypracoval:";
            rangeMean = worksheetSlozek.Cells.CreateRange("B56", "G61");
            rangeMean.ApplyStyle(style6, flags);
            rangeMean.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
            rangeMean.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
            rangeMean.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            
            rangeMean = worksheetSlozek.Cells.CreateRange("B56", "G61");
            rangeMean.ApplyStyle(style6, flags);
            rangeMean.SetOutlineBorders(CellBorderType.Medium, Color.Black);
            // The grand total row B55:G55 gets the footer colours and the shared number format.
            rangeMean = worksheetSlozek.Cells.CreateRange("B55", "G55");
            rangeMean.ApplyStyle(style6, flags);
            // style6 changes after the range above has been styled, so only G55, set through
            // SetStyle, is right aligned. The label in B55 stays left aligned.
            style6.HorizontalAlignment =TextAlignmentType.Right;
            worksheetSlozek.Cells["G" + cislo].SetStyle(style6);
            rangeMean.SetOutlineBorders(CellBorderType.Medium, Color.Black);
            // Column B holds the section labels. Columns C to G are the item name, unit, quantity,
            // unit price and line total.
            worksheetSlozek.Cells.Columns[1].Width = 14;
            worksheetSlozek.Cells.Columns[2].Width = 22;
            worksheetSlozek.Cells.Columns[3].Width = 20;
            worksheetSlozek.Cells.Columns[4].Width = 20;
            worksheetSlozek.Cells.Columns[5].Width = 20;
            worksheetSlozek.Cells.Columns[6].Width = 20;
            // Portrait, scaled so all eight blocks and the footer print on one page.
            worksheetSlozek.PageSetup.Orientation = PageOrientationType.Portrait;
            worksheetSlozek.PageSetup.FitToPagesTall = 1;
            worksheetSlozek.PageSetup.FitToPagesWide = 1;
        }
    }
}
