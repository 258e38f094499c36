/*
 * Builds a one-sheet Aspose.Cells workbook that sorts construction changes into groups 0 to 6,
 * storing it in AsposeBook and the sheet in wsRekapitulace. ExportToExcel315 takes the decimal
 * count, code and accepted price from the first "Stavba" row, a name from the first row of table
 * 0, group titles from "Skupiny" and one sheet row per row of table 2. It writes a fixed header
 * block in rows 1 to 12, item rows from row 14, then SUM totals in row 13 whose range depends on
 * the item count. Summary formulas in rows 4 to 9 read row 13 and D4, and colour passes run last.
 */
#region Using directives
using System;
using System.Data;
using Excel = Microsoft.Office.Interop.Excel;

#endregion

namespace AspeClient.TiskyExcel
{
    #region ExportExcel

    /// <summary>
    /// Generate tiskove sestavy to excel
    /// </summary>
    public partial class ExportExcel
    {
        #region Rekapitulace

        /// <summary>
        /// Generate prehled zarazeni zmen do skupin
        /// </summary>
        private void ExportToExcel315(DataSet dataSet)
        {

            // Fill colours for the sheet, built from RGB components. Each block of group columns
            // gets one of them, and the same colour recurs in that block's header rows 9 to 12,
            // its totals cell in row 13 and the matching summary cells in rows 4 to 9. Changing
            // one colour here therefore recolours a whole group consistently.
            System.Drawing.Color ZLUTA = System.Drawing.Color.FromArgb(255, 199, 0);
            System.Drawing.Color SVETLE_CERVENA = System.Drawing.Color.FromArgb(230, 184, 183);
            System.Drawing.Color SVETLE_ZLUTA = System.Drawing.Color.FromArgb(255, 255, 204);
            System.Drawing.Color ZLUTA_AKCENT = System.Drawing.Color.FromArgb(255, 255, 0);
            System.Drawing.Color SVETLE_ZELENA = System.Drawing.Color.FromArgb(216, 228, 188);
            System.Drawing.Color ZELENA_AKCENT = System.Drawing.Color.FromArgb(146, 208, 80);
            System.Drawing.Color SVETLE_MODRA = System.Drawing.Color.FromArgb(197, 217, 241);
            System.Drawing.Color SVETLE_ORANZOVA = System.Drawing.Color.FromArgb(252, 213, 180);
            System.Drawing.Color TYRKOSOVA = System.Drawing.Color.FromArgb(218, 238, 243);
            System.Drawing.Color ORANZOVA_AKCENT = System.Drawing.Color.FromArgb(250, 141, 60);

            // Number format shared by every amount style below. It uses digit placeholders broken
            // by literal spaces, so large amounts are shown grouped by thousands with spaces. It
            // has no decimals unless one of the branches that follow replaces it.
            string pocetMist = "### ### ### ##0";
            // Reads the decimal count from the first row of the "Stavba" table. An empty table
            // makes Rows[0] throw, and a DBNull value makes Convert.ToInt32 throw, so the export
            // needs that row and value to be present.
            int pocDesetinnachMist = Convert.ToInt32(dataSet.Tables["Stavba"].Rows[0]["pocet_des_celk_oc_pr"]);
            // At most one branch can match because each tests a distinct value. Each adds that
            // many zeros after the decimal point, so 2 yields "### ### ### ##0.00". Any value
            // outside 1 to 6, including 0 or a negative number, keeps the whole-number format.
            if (pocDesetinnachMist == 1)
            {
                pocetMist = "### ### ### ##0.0";
            }
            if (pocDesetinnachMist == 2)
            {
                pocetMist = "### ### ### ##0.00";
            }
            if (pocDesetinnachMist == 3)
            {
                pocetMist = "### ### ### ##0.000";
            }
            if (pocDesetinnachMist == 4)
            {
                pocetMist = "### ### ### ##0.0000";
            }
            if (pocDesetinnachMist == 5)
            {
                pocetMist = "### ### ### ##0.00000";
            }
            if (pocDesetinnachMist == 6)
            {
                pocetMist = "### ### ### ##0.000000";
            }

            // Banner style for the merged title in row 2: large bold centred text on the ZLUTA
            // fill with a medium bottom border.
            Aspose.Cells.Style a_title = new Aspose.Cells.Style();
            a_title.Font.Size = 16;
            a_title.Font.IsBold = true;
            a_title.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
            a_title.Font.Name = "Arial";
            a_title.Pattern = Aspose.Cells.BackgroundType.Solid;
            a_title.ForegroundColor = ZLUTA;
            a_title.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            a_title.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);

            // Style for the project caption in A3 and D3. It sets a solid pattern but no fill
            // colour of its own.
            Aspose.Cells.Style titul_tabulky = new Aspose.Cells.Style();
            titul_tabulky.Font.Size = 16;
            titul_tabulky.Font.IsBold = true;
            titul_tabulky.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
            titul_tabulky.Font.Name = "Arial";
            titul_tabulky.Pattern = Aspose.Cells.BackgroundType.Solid;
            titul_tabulky.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;

            // Small right-aligned style for the legend strings in columns B, G, O and T of rows 4
            // to 9. Those strings show how each summary value is composed from numbered columns.
            Aspose.Cells.Style a_text1 = new Aspose.Cells.Style();
            a_text1.Font.Size = 9;
            a_text1.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
            a_text1.Font.Name = "Arial";
            a_text1.Pattern = Aspose.Cells.BackgroundType.Solid;
            a_text1.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;

            // Style for the labels in C4 to C9 and the accepted price in D4. Because Custom
            // carries pocetMist, the numeric D4 shows the configured decimals, while text cells
            // are unaffected by the number format. Wrapping is on, so the embedded line break in
            // the C9 label takes effect.
            Aspose.Cells.Style cisla_vstupy = new Aspose.Cells.Style();
            cisla_vstupy.Font.Size = 11;
            cisla_vstupy.Font.IsBold = true;
            cisla_vstupy.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
            cisla_vstupy.Font.Name = "Arial";
            cisla_vstupy.Pattern = Aspose.Cells.BackgroundType.Solid;
            cisla_vstupy.IsTextWrapped = true;
            cisla_vstupy.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            cisla_vstupy.Custom = pocetMist;
            cisla_vstupy.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            cisla_vstupy.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            cisla_vstupy.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            cisla_vstupy.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);

            // Centred, wrapped variant used for the merged label blocks H4:K6 and P4:Q6.
            Aspose.Cells.Style cisla_vstupy_text = new Aspose.Cells.Style();
            cisla_vstupy_text.Font.Size = 11;
            cisla_vstupy_text.Font.IsBold = true;
            cisla_vstupy_text.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
            cisla_vstupy_text.Font.Name = "Arial";
            cisla_vstupy_text.Custom = pocetMist;
            cisla_vstupy_text.Pattern = Aspose.Cells.BackgroundType.Solid;
            cisla_vstupy_text.IsTextWrapped = true;
            cisla_vstupy_text.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            cisla_vstupy_text.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            cisla_vstupy_text.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            cisla_vstupy_text.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            cisla_vstupy_text.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);

            // Right-aligned variant used for the labels U4:V6 and for every summary formula cell
            // in D5:D9, L4:L6, R4:R6 and W4:W6. The ratio cells among them later get a percentage
            // format layered on top.
            Aspose.Cells.Style cisla_vstupy_prava = new Aspose.Cells.Style();
            cisla_vstupy_prava.Font.Size = 11;
            cisla_vstupy_prava.Font.IsBold = true;
            cisla_vstupy_prava.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
            cisla_vstupy_prava.Font.Name = "Arial";
            cisla_vstupy_prava.Custom = pocetMist;
            cisla_vstupy_prava.Pattern = Aspose.Cells.BackgroundType.Solid;
            cisla_vstupy_prava.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            cisla_vstupy_prava.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            cisla_vstupy_prava.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            cisla_vstupy_prava.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            cisla_vstupy_prava.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);

            // Style for the "Skupiny změn" banner across G8:X8, filled SVETLE_ZLUTA.
            Aspose.Cells.Style data_tabulky = new Aspose.Cells.Style();
            data_tabulky.Font.Size = 20;
            data_tabulky.Font.IsBold = true;
            data_tabulky.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
            data_tabulky.Font.Name = "Arial";
            data_tabulky.Pattern = Aspose.Cells.BackgroundType.Solid;
            data_tabulky.ForegroundColor = SVETLE_ZLUTA;
            data_tabulky.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            data_tabulky.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            data_tabulky.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            data_tabulky.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            data_tabulky.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);

            // Style for the group numbers "-0-" to "-6-" in row 9. Their fill colours come later
            // from the colour loops at the end.
            Aspose.Cells.Style cislice_skupin = new Aspose.Cells.Style();
            cislice_skupin.Font.Size = 16;
            cislice_skupin.Font.IsBold = true;
            cislice_skupin.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
            cislice_skupin.Font.Name = "Arial";
            cislice_skupin.Pattern = Aspose.Cells.BackgroundType.Solid;
            cislice_skupin.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            cislice_skupin.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            cislice_skupin.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            cislice_skupin.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            cislice_skupin.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);

            // Bold, wrapped, centred style shared by the group titles in row 10 and the
            // column-number strings in row 12. Wrapping lets those longer strings fit within the
            // fixed column widths.
            Aspose.Cells.Style popis_cislic = new Aspose.Cells.Style();
            popis_cislic.Font.Size = 10;
            popis_cislic.Font.IsBold = true;
            popis_cislic.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
            popis_cislic.Font.Name = "Arial";
            popis_cislic.Pattern = Aspose.Cells.BackgroundType.Solid;
            popis_cislic.IsTextWrapped = true;
            popis_cislic.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            popis_cislic.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            popis_cislic.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            popis_cislic.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            popis_cislic.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);

            // Style for the column titles in row 11. Their texts contain embedded line breaks that
            // only display because wrapping is enabled here.
            Aspose.Cells.Style header = new Aspose.Cells.Style();
            header.Font.Size = 9;
            header.Font.IsBold = true;
            header.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
            header.Font.Name = "Arial";
            header.Pattern = Aspose.Cells.BackgroundType.Solid;
            header.IsTextWrapped = true;
            header.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            header.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            header.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            header.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            header.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);

            // Default style for every amount cell in the item rows and the totals row: regular
            // weight, centred, with the pocetMist number format.
            Aspose.Cells.Style header_cner = new Aspose.Cells.Style();
            header_cner.Font.Size = 9;
            header_cner.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
            header_cner.Font.Name = "Arial";
            header_cner.Pattern = Aspose.Cells.BackgroundType.Solid;
            header_cner.Custom = pocetMist;
            header_cner.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            header_cner.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            header_cner.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            header_cner.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            header_cner.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);

            // Left-aligned style for the text columns A to C of item rows and for A13:C13. It also
            // carries pocetMist, which only matters if one of those values is numeric.
            Aspose.Cells.Style cell_regular = new Aspose.Cells.Style();
            cell_regular.Font.Size = 9;
            cell_regular.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
            cell_regular.Font.Name = "Arial";
            cell_regular.Pattern = Aspose.Cells.BackgroundType.Solid;
            cell_regular.Custom = pocetMist;
            cell_regular.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            cell_regular.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            cell_regular.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            cell_regular.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            cell_regular.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);

            // Style for ratio cells in columns P, T and W. Besides pocetMist it sets built-in
            // number format index 10, which in Excel is the two-decimal percentage format. The
            // formulas placed in these cells return fractions such as 0.05.
            Aspose.Cells.Style cell_procenta_zero = new Aspose.Cells.Style();
            cell_procenta_zero.Font.Size = 9;
            cell_procenta_zero.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
            cell_procenta_zero.Font.Name = "Arial";
            cell_procenta_zero.Pattern = Aspose.Cells.BackgroundType.Solid;
            cell_procenta_zero.Custom = pocetMist;
            cell_procenta_zero.Number = 10;
            cell_procenta_zero.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            cell_procenta_zero.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            cell_procenta_zero.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            cell_procenta_zero.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            cell_procenta_zero.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);

            // With All set, this flag makes ApplyStyle copy every attribute of the given style
            // onto the range, not only borders, despite the variable's name.
            Aspose.Cells.StyleFlag allBorders = new Aspose.Cells.StyleFlag();
            allBorders.All = true;
            // A fresh workbook replaces whatever AsposeBook held. Clearing the default sheet
            // before adding the named one leaves exactly one sheet, so index 0 is the report
            // sheet.
            AsposeBook = new Aspose.Cells.Workbook();
            AsposeBook.Worksheets.Clear();
            // The sheet name is exactly 31 characters long, which is Excel's limit for sheet
            // names, so no text can be added to it.
            AsposeBook.Worksheets.Add("Přehled zařazení změn do skupin");
            wsRekapitulace = AsposeBook.Worksheets[0];
            
            // U1 carries a fixed reference text above the table. It gets no style, so it uses the
            // sheet defaults.
            wsRekapitulace.Cells["U1"].PutValue("Příloha č. 10 dle SGŘ 18/2016");
            wsRekapitulace.Cells["A3"].PutValue("Název a evidenční číslo Stavby:");
            wsRekapitulace.Cells["A3"].SetStyle(titul_tabulky);
            // Joins the code from the "Stavba" table and the name from the first row of table 0
            // with a hyphen, trimming trailing blanks from each first. For example, a padded code
            // "AB12  " and the name "Bridge" give "AB12-Bridge".
            wsRekapitulace.Cells["D3"].PutValue(dataSet.Tables["Stavba"].Rows[0]["znacka"].ToString().TrimEnd()+"-"+dataSet.Tables[0].Rows[0]["nazev"].ToString().TrimEnd());
            wsRekapitulace.Cells["D3"].SetStyle(titul_tabulky);
            // The title text goes into A2 before the range style and merge are applied, so it sits
            // in the top-left cell that a merge keeps.
            wsRekapitulace.Cells["A2"].PutValue("PŘEHLED ZAŘAZENÍ ZMĚN DO SKUPIN (údaje v Kč bez DPH)");
            wsRekapitulace.Cells.CreateRange("A2", "X2").ApplyStyle(a_title, allBorders);
            wsRekapitulace.Cells.Merge(1, 0, 1, 23);

            // The legend entries in B4:B9, G4:G6, O4:O6 and T4:T6 are plain strings, not Excel
            // formulas. They refer to the column numbers written in row 12 and to each other's
            // numbers. They will not follow any change to the real formulas set further down, so
            // both must be edited together.
            wsRekapitulace.Cells["B4"].PutValue("1");
            wsRekapitulace.Cells["B4"].SetStyle(a_text1);
            // Each legend in column B describes the value on its own row in column D, down to B9
            // for D9, next to the label in column C.
            wsRekapitulace.Cells["B5"].PutValue("2=1+18+19");
            wsRekapitulace.Cells["B5"].SetStyle(a_text1);
            wsRekapitulace.Cells["B6"].PutValue("3=(2/1)*100");
            wsRekapitulace.Cells["B6"].SetStyle(a_text1);
            wsRekapitulace.Cells["B7"].PutValue("4=(25/1)*100");
            wsRekapitulace.Cells["B7"].SetStyle(a_text1);
            wsRekapitulace.Cells["B8"].PutValue("5=(28/1)*100");
            wsRekapitulace.Cells["B8"].SetStyle(a_text1);
            wsRekapitulace.Cells["B9"].PutValue("40=(19/1)*100");
            wsRekapitulace.Cells["B9"].SetStyle(a_text1);

            // The legends in column G describe the values in L4 to L6, the ones in O describe R4
            // to R6, and the ones in T describe W4 to W6. Each legend sits left of its label
            // block.
            wsRekapitulace.Cells["G4"].PutValue("6=32+36");
            wsRekapitulace.Cells["G4"].SetStyle(a_text1);
            wsRekapitulace.Cells["G5"].PutValue("7=(6/1)*100");
            wsRekapitulace.Cells["G5"].SetStyle(a_text1);
            // The decimal comma in this legend text is only displayed. The real 30 % formula in L6
            // is written with a decimal point because Cell.Formula takes English formula syntax.
            wsRekapitulace.Cells["G6"].PutValue("8=1*0,3");
            wsRekapitulace.Cells["G6"].SetStyle(a_text1);

            wsRekapitulace.Cells["O4"].PutValue("9=(30/1)*100");
            wsRekapitulace.Cells["O4"].SetStyle(a_text1);
            wsRekapitulace.Cells["O5"].PutValue("10=(34/1)*100");
            wsRekapitulace.Cells["O5"].SetStyle(a_text1);
            wsRekapitulace.Cells["O6"].PutValue("11=1*0,5");
            wsRekapitulace.Cells["O6"].SetStyle(a_text1);

            wsRekapitulace.Cells["T4"].PutValue("12=(37/1)*100");
            wsRekapitulace.Cells["T4"].SetStyle(a_text1);
            wsRekapitulace.Cells["T5"].PutValue("13=37");
            wsRekapitulace.Cells["T5"].SetStyle(a_text1);
            // The amount 142668000 also appears in the U5 label, the V11 header and the W6
            // formula. All four must be changed together, or the sheet will contradict itself.
            wsRekapitulace.Cells["T6"].PutValue("14=142668000-37");
            wsRekapitulace.Cells["T6"].SetStyle(a_text1);

            // Labels in C4:C9 pair row by row with the values in D4:D9. Only D4 comes from the
            // data; D5 to D9 are formulas set later.
            wsRekapitulace.Cells["C4"].PutValue("Přijatá smluvní částka bez rezervy a DPH");
            wsRekapitulace.Cells["C4"].SetStyle(cisla_vstupy);
            // The accepted price is written as the raw column value, so a numeric value stays a
            // number. D4 is the divisor for every ratio formula on the sheet, which is why each of
            // those formulas checks D4=0 and returns 0 instead of a division error.
            wsRekapitulace.Cells["D4"].PutValue(dataSet.Tables["Stavba"].Rows[0]["cena_puv"]);
            wsRekapitulace.Cells["D4"].SetStyle(cisla_vstupy);
            wsRekapitulace.Cells["C5"].PutValue("Aktuální smluvní částka (cena stavby)");
            wsRekapitulace.Cells["C5"].SetStyle(cisla_vstupy);
            wsRekapitulace.Cells["C6"].PutValue("Procento změny přijaté smluvní částky");
            wsRekapitulace.Cells["C6"].SetStyle(cisla_vstupy);
            wsRekapitulace.Cells["C7"].PutValue("Sledování vyhrazených změn (Skupina 1)");
            wsRekapitulace.Cells["C7"].SetStyle(cisla_vstupy);
            wsRekapitulace.Cells["C8"].PutValue("Sledování záměny položek (Skupina 2)");
            wsRekapitulace.Cells["C8"].SetStyle(cisla_vstupy);
            // The \n splits the label onto two lines inside the cell. It displays because
            // cisla_vstupy enables wrapping.
            wsRekapitulace.Cells["C9"].PutValue("Sledování limitu 15 % pro podstatnou změnu pro\nZměny záporné dle § 16, odst. (5), písm. b)");
            wsRekapitulace.Cells["C9"].SetStyle(cisla_vstupy);

            // Labels H4:K6 describe L4:L6, which hold the net sum of groups 3 and 4, its share of
            // D4, and the 30 % amount.
            wsRekapitulace.Cells["H4"].PutValue("Suma Změn záporných a Změn kladných Skupiny 3 a\nSkupiny 4 ");
            wsRekapitulace.Cells.CreateRange("H4", "K4").ApplyStyle(cisla_vstupy_text, allBorders);
            // Merge takes a zero-based first row, first column, row count and column count. So (3,
            // 7, 1, 4) covers sheet row 4 from column H across four columns, H4:K4, the same block
            // the style was just applied to.
            wsRekapitulace.Cells.Merge(3, 7, 1, 4);
            wsRekapitulace.Cells["H5"].PutValue("Sledování limitu 30 % - součet Skupiny 3 a Skupiny 4");
            wsRekapitulace.Cells.CreateRange("H5", "K5").ApplyStyle(cisla_vstupy_text, allBorders);
            wsRekapitulace.Cells.Merge(4, 7, 1, 4);
            wsRekapitulace.Cells["H6"].PutValue("Zákonný limit 30 % pro Skupinu 3 a Skupinu 4");
            wsRekapitulace.Cells.CreateRange("H6", "K6").ApplyStyle(cisla_vstupy_text, allBorders);
            wsRekapitulace.Cells.Merge(5, 7, 1, 4);

            // Each P:Q label pair is styled first and then merged, so every cell of the merged
            // area shares the borders and fill.
            wsRekapitulace.Cells["P4"].PutValue("Sledování limitu 50 %\nSkupina 3");
            wsRekapitulace.Cells.CreateRange("P4", "Q4").ApplyStyle(cisla_vstupy_text, allBorders);
            wsRekapitulace.Cells.Merge(3, 15, 1, 2);
            wsRekapitulace.Cells["P5"].PutValue("Sledování limitu 50 %\nSkupina 4");
            wsRekapitulace.Cells.CreateRange("P5", "Q5").ApplyStyle(cisla_vstupy_text, allBorders);
            wsRekapitulace.Cells.Merge(4, 15, 1, 2);
            wsRekapitulace.Cells["P6"].PutValue("Zákonný limit 50 % pro\nSkupinu 3 a Skupinu 4");
            wsRekapitulace.Cells.CreateRange("P6", "Q6").ApplyStyle(cisla_vstupy_text, allBorders);
            wsRekapitulace.Cells.Merge(5, 15, 1, 2);

            // Right-aligned labels U4:V6 sit directly left of the values computed in W4:W6.
            wsRekapitulace.Cells["U4"].PutValue("Sledování limitu 15 %");
            wsRekapitulace.Cells.CreateRange("U4", "V4").ApplyStyle(cisla_vstupy_prava, allBorders);
            wsRekapitulace.Cells.Merge(3, 20, 1, 2);
            // U5 names the fixed limit amount that W5 and W6 are measured against.
            wsRekapitulace.Cells["U5"].PutValue("Sledování limitu 142 668 000 Kč");
            wsRekapitulace.Cells.CreateRange("U5", "V5").ApplyStyle(cisla_vstupy_prava, allBorders);
            wsRekapitulace.Cells.Merge(4, 20, 1, 2);
            wsRekapitulace.Cells["U6"].PutValue("Zbývá do limitu");
            wsRekapitulace.Cells.CreateRange("U6", "V6").ApplyStyle(cisla_vstupy_prava, allBorders);
            wsRekapitulace.Cells.Merge(5, 20, 1, 2);

            wsRekapitulace.Cells["G8"].PutValue("Skupiny změn");
            wsRekapitulace.Cells.CreateRange("G8", "X8").ApplyStyle(data_tabulky, allBorders);
            // The arguments (7, 6, 1, 18) span sheet row 8 from G through X, the full width of the
            // group columns.
            wsRekapitulace.Cells.Merge(7, 6, 1, 18);

            // Each group number heads the block of data columns that belongs to it: group 0 is G
            // alone, 1 is H:J, 2 is K:M, 3 is N:Q, 4 is R:U, 5 is V:W, and 6 is X alone. The same
            // spans are merged again for the titles in row 10.
            wsRekapitulace.Cells["G9"].PutValue("-0-");
            wsRekapitulace.Cells.CreateRange("G9", "G9").ApplyStyle(cislice_skupin, allBorders);
            wsRekapitulace.Cells["H9"].PutValue("-1-");
            wsRekapitulace.Cells.CreateRange("H9", "J9").ApplyStyle(cislice_skupin, allBorders);
            wsRekapitulace.Cells.Merge(8, 7, 1, 3);
            wsRekapitulace.Cells["K9"].PutValue("-2-");
            wsRekapitulace.Cells.CreateRange("K9", "M9").ApplyStyle(cislice_skupin, allBorders);
            wsRekapitulace.Cells.Merge(8, 10, 1, 3);

            wsRekapitulace.Cells["N9"].PutValue("-3-");
            wsRekapitulace.Cells.CreateRange("N9", "Q9").ApplyStyle(cislice_skupin, allBorders);
            wsRekapitulace.Cells.Merge(8, 13, 1, 4);
            wsRekapitulace.Cells["R9"].PutValue("-4-");
            wsRekapitulace.Cells.CreateRange("R9", "U9").ApplyStyle(cislice_skupin, allBorders);
            wsRekapitulace.Cells.Merge(8, 17, 1, 4);

            wsRekapitulace.Cells["V9"].PutValue("-5-");
            wsRekapitulace.Cells.CreateRange("V9", "W9").ApplyStyle(cislice_skupin, allBorders);
            wsRekapitulace.Cells.Merge(8, 21, 1, 2);
            wsRekapitulace.Cells["X9"].PutValue("-6-");
            wsRekapitulace.Cells.CreateRange("X9", "X9").ApplyStyle(cislice_skupin, allBorders);
            // Looks up each group's title by its code with a DataTable filter expression. If
            // several rows share a code, each overwrites the cell and the last one wins; if none
            // match, the title cell stays empty.
            foreach (DataRow dr in dataSet.Tables["Skupiny"].Select("znacka = '0'"))
            {
                wsRekapitulace.Cells["G10"].PutValue(dr["nazev"].ToString().TrimEnd());
            }
            wsRekapitulace.Cells.CreateRange("G10", "I10").ApplyStyle(popis_cislic, allBorders);
            // The remaining lookups repeat the pattern for codes 1 to 6. Each writes into the
            // first cell of its block, and that block is then merged over the group's columns.
            foreach (DataRow dr in dataSet.Tables["Skupiny"].Select("znacka = '1'"))
            {
                wsRekapitulace.Cells["H10"].PutValue(dr["nazev"].ToString().TrimEnd());
            }
            wsRekapitulace.Cells.CreateRange("H10", "J10").ApplyStyle(popis_cislic, allBorders);
            wsRekapitulace.Cells.Merge(9, 7, 1, 3);
            foreach (DataRow dr in dataSet.Tables["Skupiny"].Select("znacka = '2'"))
            {
                wsRekapitulace.Cells["K10"].PutValue(dr["nazev"].ToString().TrimEnd());
            }
            wsRekapitulace.Cells.CreateRange("K10", "M10").ApplyStyle(popis_cislic, allBorders);
            wsRekapitulace.Cells.Merge(9, 10, 1, 3);

            foreach (DataRow dr in dataSet.Tables["Skupiny"].Select("znacka = '3'"))
            {
                wsRekapitulace.Cells["N10"].PutValue(dr["nazev"].ToString().TrimEnd());
            }
            wsRekapitulace.Cells.CreateRange("N10", "Q10").ApplyStyle(popis_cislic, allBorders);
            wsRekapitulace.Cells.Merge(9, 13, 1, 4);

            foreach (DataRow dr in dataSet.Tables["Skupiny"].Select("znacka = '4'"))
            {
                wsRekapitulace.Cells["R10"].PutValue(dr["nazev"].ToString().TrimEnd());
            }
            wsRekapitulace.Cells.CreateRange("R10", "U10").ApplyStyle(popis_cislic, allBorders);
            wsRekapitulace.Cells.Merge(9, 17, 1, 4);

            foreach (DataRow dr in dataSet.Tables["Skupiny"].Select("znacka = '5'"))
            {
                wsRekapitulace.Cells["V10"].PutValue(dr["nazev"].ToString().TrimEnd());
            }
            wsRekapitulace.Cells.CreateRange("V10", "W10").ApplyStyle(popis_cislic, allBorders);
            wsRekapitulace.Cells.Merge(9, 21, 1, 2);

            foreach (DataRow dr in dataSet.Tables["Skupiny"].Select("znacka = '6'"))
            {
                wsRekapitulace.Cells["X10"].PutValue(dr["nazev"].ToString().TrimEnd());
            }
            wsRekapitulace.Cells.CreateRange("X10", "X10").ApplyStyle(popis_cislic, allBorders);

            // Column titles for row 11. The negative-change columns expect values entered with a
            // minus sign, and the summary in D9 relies on that by flipping the sign of the total.
            wsRekapitulace.Cells["A11"].PutValue("SO");
            wsRekapitulace.Cells["A11"].SetStyle(header);
            wsRekapitulace.Cells["B11"].PutValue("ZBV č.");
            wsRekapitulace.Cells["B11"].SetStyle(header);
            wsRekapitulace.Cells["C11"].PutValue("Název SO/PS / předmět Změny");
            wsRekapitulace.Cells["C11"].SetStyle(header);
            // Line breaks inside the header texts rely on wrapping in the header style. Row 11 is
            // later given a height of 64.25 points to fit them.
            wsRekapitulace.Cells["D11"].PutValue("Změny záporné\n(zadávat se\nznaménkem\nmínus)");
            wsRekapitulace.Cells["D11"].SetStyle(header);
            wsRekapitulace.Cells["E11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["E11"].SetStyle(header);
            wsRekapitulace.Cells["F11"].PutValue("Hodnota ZBV");
            wsRekapitulace.Cells["F11"].SetStyle(header);
          
            wsRekapitulace.Cells["G11"].PutValue("Zadávat se\nznaménkem\nmínus)");
            wsRekapitulace.Cells["G11"].SetStyle(header);
            wsRekapitulace.Cells["H11"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
            wsRekapitulace.Cells["H11"].SetStyle(header);
            wsRekapitulace.Cells["I11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["I11"].SetStyle(header);
            wsRekapitulace.Cells["J11"].PutValue("Suma Změn\nzáporných a\nZměn kladných");
            wsRekapitulace.Cells["J11"].SetStyle(header);
            wsRekapitulace.Cells["K11"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
            wsRekapitulace.Cells["K11"].SetStyle(header);
            wsRekapitulace.Cells["L11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["L11"].SetStyle(header);
            wsRekapitulace.Cells["M11"].PutValue("Suma Změn\nzáporných a\nZměn kladných");
            wsRekapitulace.Cells["M11"].SetStyle(header);
            wsRekapitulace.Cells["N11"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
            wsRekapitulace.Cells["N11"].SetStyle(header);
            wsRekapitulace.Cells["O11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["O11"].SetStyle(header);
            wsRekapitulace.Cells["P11"].PutValue("Procentní\nvyjádření\nZměn kladných");
            wsRekapitulace.Cells["P11"].SetStyle(header);
            wsRekapitulace.Cells["Q11"].PutValue("Suma Změn\nzáporných a\nZměn kladných");
            wsRekapitulace.Cells["Q11"].SetStyle(header);
            wsRekapitulace.Cells["R11"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
            wsRekapitulace.Cells["R11"].SetStyle(header);
            wsRekapitulace.Cells["S11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["S11"].SetStyle(header);
            wsRekapitulace.Cells["T11"].PutValue("Procentní\nvyjádření\nZměn kladných");
            wsRekapitulace.Cells["T11"].SetStyle(header);
            wsRekapitulace.Cells["U11"].PutValue("Suma Změn\nzáporných a\nZměn kladných");
            wsRekapitulace.Cells["U11"].SetStyle(header);
            // V11 repeats the fixed limit amount, so keep it in step with U5 and W6.
            wsRekapitulace.Cells["V11"].PutValue("Změny de\nminimis\n15%\n(limit 142 668 000\nKč)");
            wsRekapitulace.Cells["V11"].SetStyle(header);
            wsRekapitulace.Cells["W11"].PutValue("limit 15 %");
            wsRekapitulace.Cells["W11"].SetStyle(header);
            wsRekapitulace.Cells["X11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["X11"].SetStyle(header);

            // Row 12 numbers every column from 16 to 39 so the legend strings can refer to them.
            // The compound entries describe the formulas used in item rows: "19=22+23+26+29+33"
            // matches D = G+H+K+N+R, because G, H, K, N and R carry the numbers 22, 23, 26, 29 and
            // 33.
            wsRekapitulace.Cells["A12"].PutValue("16");
            wsRekapitulace.Cells["A12"].SetStyle(popis_cislic);
            wsRekapitulace.Cells["B12"].PutValue("17");
            wsRekapitulace.Cells["B12"].SetStyle(popis_cislic);
            wsRekapitulace.Cells["C12"].PutValue("18");
            wsRekapitulace.Cells["C12"].SetStyle(popis_cislic);
            wsRekapitulace.Cells["D12"].PutValue("19=22+23+26+29+33");
            wsRekapitulace.Cells["D12"].SetStyle(popis_cislic);
            // Likewise, "20=24+27+30+34+37+39" matches E = I+L+O+S+V+X, the positive-change
            // columns of groups 1 to 6.
            wsRekapitulace.Cells["E12"].PutValue("20=24+27+30+34+37+39");
            wsRekapitulace.Cells["E12"].SetStyle(popis_cislic);
            wsRekapitulace.Cells["F12"].PutValue("21=19+20");
            wsRekapitulace.Cells["F12"].SetStyle(popis_cislic);
            
            wsRekapitulace.Cells["G12"].PutValue("22");
            wsRekapitulace.Cells["G12"].SetStyle(popis_cislic);
            wsRekapitulace.Cells["H12"].PutValue("23");
            wsRekapitulace.Cells["H12"].SetStyle(popis_cislic);
            wsRekapitulace.Cells["I12"].PutValue("24");
            wsRekapitulace.Cells["I12"].SetStyle(popis_cislic);
            wsRekapitulace.Cells["J12"].PutValue("25=23+24");
            wsRekapitulace.Cells["J12"].SetStyle(popis_cislic);
            wsRekapitulace.Cells["K12"].PutValue("26");
            wsRekapitulace.Cells["K12"].SetStyle(popis_cislic);
            wsRekapitulace.Cells["L12"].PutValue("27");
            wsRekapitulace.Cells["L12"].SetStyle(popis_cislic);
            wsRekapitulace.Cells["M12"].PutValue("28=26+27");
            wsRekapitulace.Cells["M12"].SetStyle(popis_cislic);
            wsRekapitulace.Cells["N12"].PutValue("29");
            wsRekapitulace.Cells["N12"].SetStyle(popis_cislic);
            wsRekapitulace.Cells["O12"].PutValue("30");
            wsRekapitulace.Cells["O12"].SetStyle(popis_cislic);
            wsRekapitulace.Cells["P12"].PutValue("31=(30/1)*100");
            wsRekapitulace.Cells["P12"].SetStyle(popis_cislic);

            wsRekapitulace.Cells["Q12"].PutValue("32=29+30");
            wsRekapitulace.Cells["Q12"].SetStyle(popis_cislic);
            wsRekapitulace.Cells["R12"].PutValue("33");
            wsRekapitulace.Cells["R12"].SetStyle(popis_cislic);
            wsRekapitulace.Cells["S12"].PutValue("34");
            wsRekapitulace.Cells["S12"].SetStyle(popis_cislic);
            wsRekapitulace.Cells["T12"].PutValue("35=(34/1)*100");
            wsRekapitulace.Cells["T12"].SetStyle(popis_cislic);
            wsRekapitulace.Cells["U12"].PutValue("36=33+34");
            wsRekapitulace.Cells["U12"].SetStyle(popis_cislic);
            wsRekapitulace.Cells["V12"].PutValue("37");
            wsRekapitulace.Cells["V12"].SetStyle(popis_cislic);
            wsRekapitulace.Cells["W12"].PutValue("38=(37/1)*100");
            wsRekapitulace.Cells["W12"].SetStyle(popis_cislic);
            wsRekapitulace.Cells["X12"].PutValue("39");
            wsRekapitulace.Cells["X12"].SetStyle(popis_cislic);

            // Columns are addressed by zero-based index, so 0 is A and 23 is X. Widths are given
            // in character units.
            wsRekapitulace.Cells.Columns[0].Width = 13;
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
            wsRekapitulace.Cells.Columns[21].Width = 15;
            wsRekapitulace.Cells.Columns[22].Width = 16;
            wsRekapitulace.Cells.Columns[23].Width = 13;

            // Rows are zero-based too: Rows[1] is sheet row 2 (the title) and Rows[12] is row 13
            // (the totals row). Sheet row 1 keeps its default height.
            wsRekapitulace.Cells.Rows[1].Height = 40;
            wsRekapitulace.Cells.Rows[2].Height = 31.5;
            wsRekapitulace.Cells.Rows[3].Height = 29.25;
            wsRekapitulace.Cells.Rows[4].Height = 29.25;
            wsRekapitulace.Cells.Rows[5].Height = 29.25;
            wsRekapitulace.Cells.Rows[6].Height = 29.25;
            wsRekapitulace.Cells.Rows[7].Height = 29.25;
            wsRekapitulace.Cells.Rows[8].Height = 45.25;
            // Rows[9] and Rows[10] are sheet rows 10 and 11, which hold the group titles and the
            // multi-line column headers. Both are 64.25 points tall to fit the wrapped text.
            wsRekapitulace.Cells.Rows[9].Height = 64.25;
            wsRekapitulace.Cells.Rows[10].Height = 64.25;
            wsRekapitulace.Cells.Rows[11].Height = 25;
            wsRekapitulace.Cells.Rows[12].Height = 20;

            // Item rows start at sheet row 14 because row 13 is reserved for the totals. Those
            // totals are written after the loop, once the last item row is known. Unlike the
            // Columns and Rows indexes above, the A1-style addresses built from this value are
            // one-based.
            int row_index = 14;

            //Polozky
            foreach (DataRow dr in dataSet.Tables[2].Rows)
            {
                // Writes one sheet row per row of table 2. Input amounts go straight from the data
                // into G, H, I, K, L, N, O, R, S, V and X. Columns D, E, F, J, M, P, Q, T, U and W
                // get formulas instead, so the sheet recalculates if a user edits an amount.
                wsRekapitulace.Cells["A" + row_index.ToString()].PutValue(dr["cesta"].ToString());
                wsRekapitulace.Cells["A" + row_index.ToString()].SetStyle(cell_regular);
                // The text columns use ToString, so a DBNull field becomes an empty cell rather
                // than an error.
                wsRekapitulace.Cells["B" + row_index.ToString()].PutValue(dr["znacka"].ToString());
                wsRekapitulace.Cells["B" + row_index.ToString()].SetStyle(cell_regular);
                wsRekapitulace.Cells["C" + row_index.ToString()].PutValue(dr["nazev_et"].ToString());
                wsRekapitulace.Cells["C" + row_index.ToString()].SetStyle(cell_regular);
                // D sums the negative-change columns of groups 0 to 4. With G=-100, H=-50, K=0,
                // N=-20 and R=0, the cell gives -170. Group 0 has only this one column and feeds D
                // alone.
                wsRekapitulace.Cells["D" + row_index.ToString()].Formula = "=G" + row_index.ToString() + "+H" + row_index.ToString() + "+K" + row_index.ToString() + "+N" + row_index.ToString() + "+R" + row_index.ToString();
                wsRekapitulace.Cells["D" + row_index.ToString()].SetStyle(header_cner, allBorders);
                // E sums the positive-change columns. Groups 5 and 6 (V and X) have no negative
                // column, so they appear only here.
                wsRekapitulace.Cells["E" + row_index.ToString()].Formula = "=I" + row_index.ToString() + "+L" + row_index.ToString() + "+O" + row_index.ToString() + "+S" + row_index.ToString() + "+V" + row_index.ToString() + "+X" + row_index.ToString();
                wsRekapitulace.Cells["E" + row_index.ToString()].SetStyle(header_cner, allBorders);
                // F is the net value of the change: D plus E.
                wsRekapitulace.Cells["F" + row_index.ToString()].Formula = "=D" + row_index.ToString() + "+E" + row_index.ToString();
                wsRekapitulace.Cells["F" + row_index.ToString()].SetStyle(header_cner, allBorders);
                // GetStyle reads the header_cner style just applied, so the fill and bold are
                // added on top of it. This must come after the SetStyle above; otherwise
                // header_cner would overwrite them.
                Aspose.Cells.Style style_cell_clor_change = wsRekapitulace.Cells["F" + row_index.ToString()].GetStyle();
                style_cell_clor_change.ForegroundColor = SVETLE_ZLUTA;
                style_cell_clor_change.Font.IsBold = true;
                wsRekapitulace.Cells["F" + row_index.ToString()].SetStyle(style_cell_clor_change, false);

                // Amounts are written as the raw column values, keeping their numeric type so the
                // formulas in this row and the SUMs in row 13 can add them.
                wsRekapitulace.Cells["G" + row_index.ToString()].PutValue(dr["nula_zap"]);
                wsRekapitulace.Cells["G" + row_index.ToString()].SetStyle(header_cner, allBorders);
                wsRekapitulace.Cells["H" + row_index.ToString()].PutValue(dr["jedna_zap"]);
                wsRekapitulace.Cells["H" + row_index.ToString()].SetStyle(header_cner, allBorders);
                wsRekapitulace.Cells["I" + row_index.ToString()].PutValue(dr["jedna_kl"]);
                wsRekapitulace.Cells["I" + row_index.ToString()].SetStyle(header_cner, allBorders);
                wsRekapitulace.Cells["J" + row_index.ToString()].Formula = "=I" + row_index.ToString() + "+H" + row_index.ToString();
                wsRekapitulace.Cells["J" + row_index.ToString()].SetStyle(header_cner, allBorders);
                wsRekapitulace.Cells["K" + row_index.ToString()].PutValue(dr["dva_zap"]);
                wsRekapitulace.Cells["K" + row_index.ToString()].SetStyle(header_cner, allBorders);
                wsRekapitulace.Cells["L" + row_index.ToString()].PutValue(dr["dva_kl"]);
                wsRekapitulace.Cells["L" + row_index.ToString()].SetStyle(header_cner, allBorders);
                wsRekapitulace.Cells["M" + row_index.ToString()].Formula = "=L" + row_index.ToString() + "+K" + row_index.ToString();
                wsRekapitulace.Cells["M" + row_index.ToString()].SetStyle(header_cner, allBorders);

                // Group 3's inputs go into N and O. O also feeds the ratio in P.
                wsRekapitulace.Cells["N" + row_index.ToString()].PutValue(dr["tri_zap"]);
                wsRekapitulace.Cells["N" + row_index.ToString()].SetStyle(header_cner, allBorders);
                wsRekapitulace.Cells["O" + row_index.ToString()].PutValue(dr["tri_kl"]);
                wsRekapitulace.Cells["O" + row_index.ToString()].SetStyle(header_cner, allBorders);

                // P is group 3's positive change as a fraction of the accepted price in D4: with O
                // = 500000 and D4 = 10000000, it gives 0.05. When D4 is 0, the IF returns 0
                // instead of a division error.
                wsRekapitulace.Cells["P" + row_index.ToString()].Formula = "= IF(D4=0,0, (O" + row_index.ToString() + "/D4))";
                wsRekapitulace.Cells["P" + row_index.ToString()].SetStyle(cell_procenta_zero, allBorders);
                style_cell_clor_change = wsRekapitulace.Cells["P" + row_index.ToString()].GetStyle();
                style_cell_clor_change.ForegroundColor = SVETLE_MODRA;
                style_cell_clor_change.Font.IsBold = true;
                // P's percentage style is written first, and group 3's light blue fill and bold
                // are then added on top of it.
                wsRekapitulace.Cells["P" + row_index.ToString()].SetStyle(style_cell_clor_change, false);
                wsRekapitulace.Cells["Q" + row_index.ToString()].Formula = "=N" + row_index.ToString() + "+O" + row_index.ToString();
                wsRekapitulace.Cells["Q" + row_index.ToString()].SetStyle(header_cner, allBorders);


                // Group 4's inputs go into R and S. S feeds the ratio in T, which works the same
                // way as P.
                wsRekapitulace.Cells["R" + row_index.ToString()].PutValue(dr["ctyri_zap"]);
                wsRekapitulace.Cells["R" + row_index.ToString()].SetStyle(header_cner, allBorders);
                wsRekapitulace.Cells["S" + row_index.ToString()].PutValue(dr["ctyri_kl"]);
                wsRekapitulace.Cells["S" + row_index.ToString()].SetStyle(header_cner, allBorders);
                wsRekapitulace.Cells["T" + row_index.ToString()].Formula = "=IF(D4=0, 0, (S" + row_index.ToString() + "/D4))";
                wsRekapitulace.Cells["T" + row_index.ToString()].SetStyle(cell_procenta_zero, allBorders);
                style_cell_clor_change = wsRekapitulace.Cells["U" + row_index.ToString()].GetStyle();
                style_cell_clor_change.ForegroundColor = SVETLE_ORANZOVA;
                style_cell_clor_change.Font.IsBold = true;
                wsRekapitulace.Cells["U" + row_index.ToString()].SetStyle(style_cell_clor_change, false);
                wsRekapitulace.Cells["U" + row_index.ToString()].Formula = "=R" + row_index.ToString() + "+S" + row_index.ToString();
                wsRekapitulace.Cells["U" + row_index.ToString()].SetStyle(header_cner, allBorders);
                // V holds group 5's amount, which has no negative counterpart. W expresses it as a
                // fraction of D4 in the same way as P and T, and then gets the yellow accent fill.
                wsRekapitulace.Cells["V" + row_index.ToString()].PutValue(dr["pet"]);
                wsRekapitulace.Cells["V" + row_index.ToString()].SetStyle(header_cner, allBorders);
                wsRekapitulace.Cells["W" + row_index.ToString()].Formula = "=IF(D4=0,0,  (V" + row_index.ToString() + "/D4))";
                wsRekapitulace.Cells["W" + row_index.ToString()].SetStyle(cell_procenta_zero, allBorders);
                style_cell_clor_change = wsRekapitulace.Cells["W" + row_index.ToString()].GetStyle();
                style_cell_clor_change.ForegroundColor = ZLUTA_AKCENT;
                style_cell_clor_change.Font.IsBold = true;
                wsRekapitulace.Cells["W" + row_index.ToString()].SetStyle(style_cell_clor_change, false);
                // X holds group 6's amount. It only enters E and the X13 total.
                wsRekapitulace.Cells["X" + row_index.ToString()].PutValue(dr["sest"]);
                wsRekapitulace.Cells["X" + row_index.ToString()].SetStyle(header_cner, allBorders);



                // After the loop, row_index is one past the last item row. With three items, rows
                // 14 to 16 are used and row_index is 17.
                row_index++;
            }

            //Poznamka
            int poznamka_row = row_index + 2;
            // The note goes two rows past row_index, leaving two empty rows after the items. With
            // row_index at 17, it lands in row 19.
            wsRekapitulace.Cells["A" + poznamka_row.ToString()].PutValue("Poznámka:");
            // Starting from the cell's current style and changing only the font keeps everything
            // else the cell already has. The note text in column C is treated the same way.
            Aspose.Cells.Style style_title = wsRekapitulace.Cells["A" + poznamka_row.ToString()].GetStyle();
            style_title.Font.IsBold = true;
            style_title.Font.Size = 12;
            wsRekapitulace.Cells["A" + poznamka_row.ToString()].SetStyle(style_title, false);
            // The note is one long unwrapped string in C, so it runs on across the empty cells to
            // its right.
            wsRekapitulace.Cells["C" + poznamka_row.ToString()].PutValue("Formulář má informativní charakter a zobrazuje stav k datu předložení Evidenčního listu Změny stavby ke schválení");
            Aspose.Cells.Style style_title2 = wsRekapitulace.Cells["C" + poznamka_row.ToString()].GetStyle();
            style_title2.Font.IsBold = true;
            style_title2.Font.Size = 10;
            wsRekapitulace.Cells["C" + poznamka_row.ToString()].SetStyle(style_title2, false);

            // Row 13 is the totals row above the items. A13 and B13 get the base style only so
            // their borders and later fill match the rest of the row, and C13 gets a dotted
            // filler.
            wsRekapitulace.Cells["A13"].SetStyle(cell_regular);
            wsRekapitulace.Cells["B13"].SetStyle(cell_regular);
            wsRekapitulace.Cells["C13"].PutValue(".....................................................................................");
            wsRekapitulace.Cells["C13"].SetStyle(cell_regular);

            // Each input column is totalled from row 14 to the last item row, row_index - 1. With
            // three items the formula is "=SUM(D14:D16)".
            wsRekapitulace.Cells["D13"].Formula = "=SUM(D14:D" + (row_index - 1).ToString() + ")";
            wsRekapitulace.Cells["D13"].SetStyle(header_cner, allBorders);
            wsRekapitulace.Cells["E13"].Formula = "=SUM(E14:E" + (row_index - 1).ToString() + ")";
            wsRekapitulace.Cells["E13"].SetStyle(header_cner, allBorders);
            // Derived columns in the totals row are computed from the row 13 totals beside them
            // rather than summed again; for example, F13 = D13 + E13.
            wsRekapitulace.Cells["F13"].Formula = "=D13+E13";
            wsRekapitulace.Cells["F13"].SetStyle(header_cner, allBorders);

            // Group columns G to X follow the same rule. Plain input columns are summed over the
            // item rows, while J13, M13, Q13 and U13 add the two totals beside them.
            wsRekapitulace.Cells["G13"].Formula = "=SUM(G14:G" + (row_index - 1).ToString() + ")";
            wsRekapitulace.Cells["G13"].SetStyle(header_cner, allBorders);
            wsRekapitulace.Cells["H13"].Formula = "=SUM(H14:H" + (row_index - 1).ToString() + ")";
            wsRekapitulace.Cells["H13"].SetStyle(header_cner, allBorders);
            wsRekapitulace.Cells["I13"].Formula = "=SUM(I14:I" + (row_index - 1).ToString() + ")";
            wsRekapitulace.Cells["I13"].SetStyle(header_cner, allBorders);
            wsRekapitulace.Cells["J13"].Formula = "=H13+I13";
            wsRekapitulace.Cells["J13"].SetStyle(header_cner, allBorders);
            wsRekapitulace.Cells["K13"].Formula = "=SUM(K14:K" + (row_index - 1).ToString() + ")";
            wsRekapitulace.Cells["K13"].SetStyle(header_cner, allBorders);
            wsRekapitulace.Cells["L13"].Formula = "=SUM(L14:L" + (row_index - 1).ToString() + ")";
            wsRekapitulace.Cells["L13"].SetStyle(header_cner, allBorders);
            wsRekapitulace.Cells["M13"].Formula = "=K13+L13";
            wsRekapitulace.Cells["M13"].SetStyle(header_cner, allBorders);

            wsRekapitulace.Cells["N13"].Formula = "=SUM(N14:N" + (row_index - 1).ToString() + ")";
            wsRekapitulace.Cells["N13"].SetStyle(header_cner, allBorders);
            wsRekapitulace.Cells["O13"].Formula = "=SUM(O14:O" + (row_index - 1).ToString() + ")";
            wsRekapitulace.Cells["O13"].SetStyle(header_cner, allBorders);
            // Total ratios divide the column total by D4, with the same zero guard as the item
            // rows.
            wsRekapitulace.Cells["P13"].Formula = "=IF(D4=0,0,  (O13/D4))";
            wsRekapitulace.Cells["P13"].SetStyle(cell_procenta_zero, allBorders);
            wsRekapitulace.Cells["Q13"].Formula = "=N13+O13";
            wsRekapitulace.Cells["Q13"].SetStyle(header_cner, allBorders);
            wsRekapitulace.Cells["R13"].Formula = "=SUM(R14:R" + (row_index - 1).ToString() + ")";
            wsRekapitulace.Cells["R13"].SetStyle(header_cner, allBorders);
            wsRekapitulace.Cells["S13"].Formula = "=SUM(S14:S" + (row_index - 1).ToString() + ")";
            wsRekapitulace.Cells["S13"].SetStyle(header_cner, allBorders);
            wsRekapitulace.Cells["T13"].Formula = "= IF(D4=0,0, (S13/D4))";
            wsRekapitulace.Cells["T13"].SetStyle(cell_procenta_zero, allBorders);
            wsRekapitulace.Cells["U13"].Formula = "=R13+S13";
            wsRekapitulace.Cells["U13"].SetStyle(header_cner, allBorders);
            wsRekapitulace.Cells["V13"].Formula = "=SUM(V14:V" + (row_index - 1).ToString() + ")";
            wsRekapitulace.Cells["V13"].SetStyle(header_cner, allBorders);
            wsRekapitulace.Cells["W13"].Formula = "= IF(D4=0,0, (V13/D4))";
            wsRekapitulace.Cells["W13"].SetStyle(cell_procenta_zero, allBorders);
            wsRekapitulace.Cells["X13"].Formula = "=SUM(X14:X" + (row_index - 1).ToString() + ")";
            wsRekapitulace.Cells["X13"].SetStyle(header_cner, allBorders);

            //zvyraznit sloupec A az F v radku sum
            Aspose.Cells.Style style_cell_clor_change2 = wsRekapitulace.Cells["A13"].GetStyle();
            // Row 13 fills follow the group colours from rows 9 to 12, so each total sits under
            // its group's colour. A to F are light yellow, G green, H to J light red, K to M
            // ZLUTA, N to Q light blue, R to U light orange, V and W yellow accent, and X
            // TYRKOSOVA. Each cell's existing style is read first, so borders and number formats
            // stay.
            style_cell_clor_change2.ForegroundColor =SVETLE_ZLUTA;
            style_cell_clor_change2.Font.IsBold = true;
            wsRekapitulace.Cells["A13"].SetStyle(style_cell_clor_change2, false);

            style_cell_clor_change2 = wsRekapitulace.Cells["B13"].GetStyle();
            style_cell_clor_change2.ForegroundColor = SVETLE_ZLUTA;
            style_cell_clor_change2.Font.IsBold = true;
            wsRekapitulace.Cells["B13"].SetStyle(style_cell_clor_change2, false);

            style_cell_clor_change2 = wsRekapitulace.Cells["C13"].GetStyle();
            style_cell_clor_change2.ForegroundColor = SVETLE_ZLUTA;
            style_cell_clor_change2.Font.IsBold = true;
            wsRekapitulace.Cells["C13"].SetStyle(style_cell_clor_change2, false);

            style_cell_clor_change2 = wsRekapitulace.Cells["D13"].GetStyle();
            style_cell_clor_change2.Font.IsBold = true;
            style_cell_clor_change2.ForegroundColor = SVETLE_ZLUTA;
            wsRekapitulace.Cells["D13"].SetStyle(style_cell_clor_change2, false);

            style_cell_clor_change2 = wsRekapitulace.Cells["E13"].GetStyle();
            style_cell_clor_change2.ForegroundColor = SVETLE_ZLUTA;
            style_cell_clor_change2.Font.IsBold = true;
            wsRekapitulace.Cells["E13"].SetStyle(style_cell_clor_change2, false);

            style_cell_clor_change2 = wsRekapitulace.Cells["F13"].GetStyle();
            style_cell_clor_change2.ForegroundColor = SVETLE_ZLUTA;
            style_cell_clor_change2.Font.IsBold = true;
            wsRekapitulace.Cells["F13"].SetStyle(style_cell_clor_change2, false);


            //zvyraznit sloupec G v radku sum
            style_cell_clor_change2 = wsRekapitulace.Cells["G13"].GetStyle();
            // The group 0 total in G13 takes the green accent used for column G.
            style_cell_clor_change2.ForegroundColor = ZELENA_AKCENT;
            style_cell_clor_change2.Font.IsBold = true;
            wsRekapitulace.Cells["G13"].SetStyle(style_cell_clor_change2, false);

            //zvyraznit sloupec H, I, J v radku sum
            wsRekapitulace.Cells.CreateRange("H9", "M9");
            // Group 1 totals, H13 to J13, take group 1's light red.
            style_cell_clor_change2 = wsRekapitulace.Cells["H13"].GetStyle();
            style_cell_clor_change2.ForegroundColor = SVETLE_CERVENA;
            style_cell_clor_change2.Font.IsBold = true;
            wsRekapitulace.Cells["H13"].SetStyle(style_cell_clor_change2, false);

            style_cell_clor_change2 = wsRekapitulace.Cells["I13"].GetStyle();
            style_cell_clor_change2.ForegroundColor = SVETLE_CERVENA;
            style_cell_clor_change2.Font.IsBold = true;
            wsRekapitulace.Cells["I13"].SetStyle(style_cell_clor_change2, false);

            style_cell_clor_change2 = wsRekapitulace.Cells["J13"].GetStyle();
            style_cell_clor_change2.ForegroundColor = SVETLE_CERVENA;
            style_cell_clor_change2.Font.IsBold = true;
            wsRekapitulace.Cells["J13"].SetStyle(style_cell_clor_change2, false);

            style_cell_clor_change2 = wsRekapitulace.Cells["K13"].GetStyle();
            // Group 2 totals, K13 to M13, take ZLUTA, the colour of the group 2 header blocks.
            style_cell_clor_change2.ForegroundColor = ZLUTA;
            style_cell_clor_change2.Font.IsBold = true;
            wsRekapitulace.Cells["K13"].SetStyle(style_cell_clor_change2, false);

            style_cell_clor_change2 = wsRekapitulace.Cells["L13"].GetStyle();
            style_cell_clor_change2.ForegroundColor = ZLUTA;
            style_cell_clor_change2.Font.IsBold = true;
            wsRekapitulace.Cells["L13"].SetStyle(style_cell_clor_change2, false);

            style_cell_clor_change2 = wsRekapitulace.Cells["M13"].GetStyle();
            style_cell_clor_change2.ForegroundColor = ZLUTA;
            style_cell_clor_change2.Font.IsBold = true;
            wsRekapitulace.Cells["M13"].SetStyle(style_cell_clor_change2, false);

            style_cell_clor_change2 = wsRekapitulace.Cells["N13"].GetStyle();
            // Group 3 totals, N13 to Q13, take light blue, the same fill as the item cells in P.
            style_cell_clor_change2.ForegroundColor = SVETLE_MODRA;
            style_cell_clor_change2.Font.IsBold = true;
            wsRekapitulace.Cells["N13"].SetStyle(style_cell_clor_change2, false);

            style_cell_clor_change2 = wsRekapitulace.Cells["O13"].GetStyle();
            style_cell_clor_change2.ForegroundColor = SVETLE_MODRA;
            style_cell_clor_change2.Font.IsBold = true;
            wsRekapitulace.Cells["O13"].SetStyle(style_cell_clor_change2, false);

            style_cell_clor_change2 = wsRekapitulace.Cells["P13"].GetStyle();
            style_cell_clor_change2.ForegroundColor = SVETLE_MODRA;
            style_cell_clor_change2.Font.IsBold = true;
            wsRekapitulace.Cells["P13"].SetStyle(style_cell_clor_change2, false);

            style_cell_clor_change2 = wsRekapitulace.Cells["Q13"].GetStyle();
            style_cell_clor_change2.ForegroundColor = SVETLE_MODRA;
            style_cell_clor_change2.Font.IsBold = true;
            wsRekapitulace.Cells["Q13"].SetStyle(style_cell_clor_change2, false);

            style_cell_clor_change2 = wsRekapitulace.Cells["R13"].GetStyle();
            // Group 4 totals, R13 to U13, take light orange.
            style_cell_clor_change2.ForegroundColor = SVETLE_ORANZOVA;
            style_cell_clor_change2.Font.IsBold = true;
            wsRekapitulace.Cells["R13"].SetStyle(style_cell_clor_change2, false);

            style_cell_clor_change2 = wsRekapitulace.Cells["S13"].GetStyle();
            style_cell_clor_change2.ForegroundColor = SVETLE_ORANZOVA;
            style_cell_clor_change2.Font.IsBold = true;
            wsRekapitulace.Cells["S13"].SetStyle(style_cell_clor_change2, false);

            style_cell_clor_change2 = wsRekapitulace.Cells["T13"].GetStyle();
            style_cell_clor_change2.ForegroundColor = SVETLE_ORANZOVA;
            style_cell_clor_change2.Font.IsBold = true;
            wsRekapitulace.Cells["T13"].SetStyle(style_cell_clor_change2, false);

            style_cell_clor_change2 = wsRekapitulace.Cells["U13"].GetStyle();
            style_cell_clor_change2.ForegroundColor = SVETLE_ORANZOVA;
            style_cell_clor_change2.Font.IsBold = true;
            wsRekapitulace.Cells["U13"].SetStyle(style_cell_clor_change2, false);

            style_cell_clor_change2 = wsRekapitulace.Cells["V13"].GetStyle();
            // Group 5 totals, V13 and W13, take the yellow accent also used for the item cells in
            // W.
            style_cell_clor_change2.ForegroundColor = ZLUTA_AKCENT;
            style_cell_clor_change2.Font.IsBold = true;
            wsRekapitulace.Cells["V13"].SetStyle(style_cell_clor_change2, false);

            style_cell_clor_change2 = wsRekapitulace.Cells["W13"].GetStyle();
            style_cell_clor_change2.ForegroundColor = ZLUTA_AKCENT;
            style_cell_clor_change2.Font.IsBold = true;
            wsRekapitulace.Cells["W13"].SetStyle(style_cell_clor_change2, false);

            style_cell_clor_change2 = wsRekapitulace.Cells["X13"].GetStyle();
            // The group 6 total in X13 takes TYRKOSOVA.
            style_cell_clor_change2.ForegroundColor = TYRKOSOVA;
            style_cell_clor_change2.Font.IsBold = true;
            wsRekapitulace.Cells["X13"].SetStyle(style_cell_clor_change2, false);

            //Formula
            wsRekapitulace.Cells["D5"].Formula = "= D4+D13+E13";
            // The summary formulas read the totals row, so they come after row 13 is filled. D6
            // divides the current price in D5 (D4 plus D13 plus E13) by D4: with D4 = 1000000, D13
            // = -50000 and E13 = 120000, D5 is 1070000 and D6 is 1.07.
            wsRekapitulace.Cells["D6"].Formula = "= IF(D4=0,0,  D5/D4)";
            // D7 and D8 are the shares of groups 1 and 2, taken from their net sums in J13 and
            // M13.
            wsRekapitulace.Cells["D7"].Formula = "= IF(D4=0,0,  J13/D4)";
            wsRekapitulace.Cells["D8"].Formula = "= IF(D4=0,0,  M13/D4)";
            // Negative changes are entered with a minus sign, so D13 is normally negative, and
            // multiplying by -1 gives a positive share. D13 = -50000 over D4 = 1000000 yields
            // 0.05.
            wsRekapitulace.Cells["D9"].Formula = "= IF(D4=0,0,  (-1*D13)/D4)";
            // L4 adds the net sums of groups 3 and 4, and L5 is that sum as a share of D4. L6 is
            // 30 % of D4 as an amount, so L4 can be compared directly with L6.
            wsRekapitulace.Cells["L4"].Formula = "= Q13+U13";
            wsRekapitulace.Cells["L5"].Formula = "= IF(D4=0,0,  L4/D4)";
            // The 0.3 and 0.5 factors give the limits as amounts, not shares. With D4 = 1000000,
            // L6 is 300000 and R6 is 500000.
            wsRekapitulace.Cells["L6"].Formula = "= D4*0.3";
            // R4 and R5 are the positive changes of groups 3 and 4 as shares of D4. R6 is half of
            // D4 as an amount.
            wsRekapitulace.Cells["R4"].Formula = "= IF(D4=0,0,  O13/D4)";
            wsRekapitulace.Cells["R5"].Formula = "= IF(D4=0,0,  S13/D4)";
            wsRekapitulace.Cells["R6"].Formula = "= D4*0.5";
            // W4 is group 5's total as a share of D4, and W5 repeats the total itself. W6
            // subtracts that total from the fixed amount 142668000, so a V13 of 100000000 leaves
            // 42668000.
            wsRekapitulace.Cells["W4"].Formula = "= IF(D4=0,0,  V13/D4)";
            wsRekapitulace.Cells["W5"].Formula = "= V13";
            wsRekapitulace.Cells["W6"].Formula = "= 142668000 - V13";
            // All result cells first get cisla_vstupy_prava. The ratio cells (D6 to D9, L5, R4, R5
            // and W4) then get built-in format 10 on their own copy of that style, while amount
            // cells keep the pocetMist format.
            wsRekapitulace.Cells["D5"].SetStyle(cisla_vstupy_prava);
            wsRekapitulace.Cells["D6"].SetStyle(cisla_vstupy_prava);
            Aspose.Cells.Style style_cell_clor_change2_prava = wsRekapitulace.Cells["D6"].GetStyle();
            style_cell_clor_change2_prava.Number = 10;
            // Writing the edited copy back changes only the number format relative to
            // cisla_vstupy_prava. Font, borders and alignment stay as that style set them.
            wsRekapitulace.Cells["D6"].SetStyle(style_cell_clor_change2_prava, true);
            wsRekapitulace.Cells["D7"].SetStyle(cisla_vstupy_prava);
            style_cell_clor_change2_prava = wsRekapitulace.Cells["D7"].GetStyle();
            style_cell_clor_change2_prava.Number = 10;
            wsRekapitulace.Cells["D7"].SetStyle(style_cell_clor_change2_prava, true);
            wsRekapitulace.Cells["D8"].SetStyle(cisla_vstupy_prava);
            style_cell_clor_change2_prava = wsRekapitulace.Cells["D8"].GetStyle();
            style_cell_clor_change2_prava.Number = 10;
            wsRekapitulace.Cells["D8"].SetStyle(style_cell_clor_change2_prava, true);
            wsRekapitulace.Cells["D9"].SetStyle(cisla_vstupy_prava);
            style_cell_clor_change2_prava = wsRekapitulace.Cells["D9"].GetStyle();
            style_cell_clor_change2_prava.Number = 10;
            wsRekapitulace.Cells["D9"].SetStyle(style_cell_clor_change2_prava, true);

            // L4 and L6 are amounts and keep pocetMist. Only L5, between them, is a share and gets
            // the percentage format.
            wsRekapitulace.Cells["L4"].SetStyle(cisla_vstupy_prava);
            wsRekapitulace.Cells["L5"].SetStyle(cisla_vstupy_prava);
            style_cell_clor_change2_prava = wsRekapitulace.Cells["L5"].GetStyle();
            style_cell_clor_change2_prava.Number = 10;
            wsRekapitulace.Cells["L5"].SetStyle(style_cell_clor_change2_prava, true);
            wsRekapitulace.Cells["L6"].SetStyle(cisla_vstupy_prava);
            wsRekapitulace.Cells["R4"].SetStyle(cisla_vstupy_prava);
            style_cell_clor_change2_prava = wsRekapitulace.Cells["R4"].GetStyle();
            style_cell_clor_change2_prava.Number = 10;
            wsRekapitulace.Cells["R4"].SetStyle(style_cell_clor_change2_prava, true);

            wsRekapitulace.Cells["R5"].SetStyle(cisla_vstupy_prava);
            style_cell_clor_change2_prava = wsRekapitulace.Cells["R5"].GetStyle();
            style_cell_clor_change2_prava.Number = 10;
            wsRekapitulace.Cells["R5"].SetStyle(style_cell_clor_change2_prava, true);
            wsRekapitulace.Cells["R6"].SetStyle(cisla_vstupy_prava);
            // W4 is a share and gets the percentage format. W5 and W6 are amounts and keep
            // pocetMist.
            wsRekapitulace.Cells["W4"].SetStyle(cisla_vstupy_prava);
            style_cell_clor_change2_prava = wsRekapitulace.Cells["W4"].GetStyle();
            style_cell_clor_change2_prava.Number = 10;
            wsRekapitulace.Cells["W4"].SetStyle(style_cell_clor_change2_prava, true);
            wsRekapitulace.Cells["W5"].SetStyle(cisla_vstupy_prava);
            wsRekapitulace.Cells["W6"].SetStyle(cisla_vstupy_prava);

            //zalomit radky
            Aspose.Cells.Style styleZalom1 = wsRekapitulace.Cells["A4"].GetStyle();
            // A4 and B4 receive a medium top border added to their existing style, closing the top
            // edge of the summary block.
            styleZalom1.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            wsRekapitulace.Cells["A4"].SetStyle(styleZalom1, true);
            styleZalom1 = wsRekapitulace.Cells["B4"].GetStyle();
            styleZalom1.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            wsRekapitulace.Cells["B4"].SetStyle(styleZalom1, true);

            //vysvetlivky
            style_cell_clor_change2 = wsRekapitulace.Cells["C7"].GetStyle();
            // The label and value cells of the summary rows are tinted with the colours of the
            // matching columns. D7 gets the light red of H:J and D8 the ZLUTA of K:M, while C9 and
            // D9 use the green accent of column G.
            style_cell_clor_change2.ForegroundColor = SVETLE_CERVENA;
            wsRekapitulace.Cells["C7"].SetStyle(style_cell_clor_change2, true);
            style_cell_clor_change2 = wsRekapitulace.Cells["D7"].GetStyle();
            style_cell_clor_change2.ForegroundColor = SVETLE_CERVENA;
            wsRekapitulace.Cells["D7"].SetStyle(style_cell_clor_change2, true);
            style_cell_clor_change2 = wsRekapitulace.Cells["C8"].GetStyle();
            style_cell_clor_change2.ForegroundColor = SVETLE_ZLUTA;
            wsRekapitulace.Cells["C8"].SetStyle(style_cell_clor_change2, true);
            style_cell_clor_change2 = wsRekapitulace.Cells["C9"].GetStyle();
            style_cell_clor_change2.ForegroundColor = ZELENA_AKCENT;
            wsRekapitulace.Cells["C9"].SetStyle(style_cell_clor_change2, true);
            style_cell_clor_change2 = wsRekapitulace.Cells["D8"].GetStyle();
            style_cell_clor_change2.ForegroundColor = ZLUTA;
            wsRekapitulace.Cells["D8"].SetStyle(style_cell_clor_change2, true);
            style_cell_clor_change2 = wsRekapitulace.Cells["D9"].GetStyle();
            style_cell_clor_change2.ForegroundColor = ZELENA_AKCENT;
            wsRekapitulace.Cells["D9"].SetStyle(style_cell_clor_change2, true);

            //Meze
            style_cell_clor_change2 = wsRekapitulace.Cells["G5"].GetStyle();
            // G5 through L5 get the orange accent, covering the legend, the merged H5:K5 label and
            // the 30 % share in L5.
            style_cell_clor_change2.ForegroundColor = ORANZOVA_AKCENT;
            wsRekapitulace.Cells["G5"].SetStyle(style_cell_clor_change2, true);
            style_cell_clor_change2 = wsRekapitulace.Cells["H5"].GetStyle();
            style_cell_clor_change2.ForegroundColor = ORANZOVA_AKCENT;
            wsRekapitulace.Cells["H5"].SetStyle(style_cell_clor_change2, true);
            style_cell_clor_change2 = wsRekapitulace.Cells["I5"].GetStyle();
            style_cell_clor_change2.ForegroundColor = ORANZOVA_AKCENT;
            wsRekapitulace.Cells["I5"].SetStyle(style_cell_clor_change2, true);
            style_cell_clor_change2 = wsRekapitulace.Cells["J5"].GetStyle();
            style_cell_clor_change2.ForegroundColor = ORANZOVA_AKCENT;
            wsRekapitulace.Cells["J5"].SetStyle(style_cell_clor_change2, true);
            style_cell_clor_change2 = wsRekapitulace.Cells["K5"].GetStyle();
            style_cell_clor_change2.ForegroundColor = ORANZOVA_AKCENT;
            wsRekapitulace.Cells["K5"].SetStyle(style_cell_clor_change2, true);
            style_cell_clor_change2 = wsRekapitulace.Cells["L5"].GetStyle();
            style_cell_clor_change2.ForegroundColor = ORANZOVA_AKCENT;
            wsRekapitulace.Cells["L5"].SetStyle(style_cell_clor_change2, true);
            //O4:R6
            Aspose.Cells.Range range_O4_R6 = wsRekapitulace.Cells.CreateRange("O4", "O6");
            range_O4_R6.SetOutlineBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            range_O4_R6.SetOutlineBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            range_O4_R6.SetOutlineBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            Aspose.Cells.Range range_O4_O5 = wsRekapitulace.Cells.CreateRange("O4", "O5");
            range_O4_O5.SetOutlineBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            style_cell_clor_change2 = wsRekapitulace.Cells["O4"].GetStyle();
            // Row 4 of this block reports group 3 (R4 = O13/D4), so O4:R4 take group 3's light
            // blue. Row 5 reports group 4 and takes its light orange.
            style_cell_clor_change2.ForegroundColor = SVETLE_MODRA;
            wsRekapitulace.Cells["O4"].SetStyle(style_cell_clor_change2, true);
            style_cell_clor_change2 = wsRekapitulace.Cells["P4"].GetStyle();
            style_cell_clor_change2.ForegroundColor = SVETLE_MODRA;
            wsRekapitulace.Cells["P4"].SetStyle(style_cell_clor_change2, true);
            style_cell_clor_change2 = wsRekapitulace.Cells["Q4"].GetStyle();
            style_cell_clor_change2.ForegroundColor = SVETLE_MODRA;
            wsRekapitulace.Cells["Q4"].SetStyle(style_cell_clor_change2, true);
            style_cell_clor_change2 = wsRekapitulace.Cells["R4"].GetStyle();
            style_cell_clor_change2.ForegroundColor = SVETLE_MODRA;
            wsRekapitulace.Cells["R4"].SetStyle(style_cell_clor_change2, true);
            style_cell_clor_change2 = wsRekapitulace.Cells["O5"].GetStyle();
            style_cell_clor_change2.ForegroundColor = SVETLE_ORANZOVA;
            wsRekapitulace.Cells["O5"].SetStyle(style_cell_clor_change2, true);
            style_cell_clor_change2 = wsRekapitulace.Cells["P5"].GetStyle();
            style_cell_clor_change2.ForegroundColor = SVETLE_ORANZOVA;
            wsRekapitulace.Cells["P5"].SetStyle(style_cell_clor_change2, true);
            style_cell_clor_change2 = wsRekapitulace.Cells["Q5"].GetStyle();
            style_cell_clor_change2.ForegroundColor = SVETLE_ORANZOVA;
            wsRekapitulace.Cells["Q5"].SetStyle(style_cell_clor_change2, true);
            style_cell_clor_change2 = wsRekapitulace.Cells["R5"].GetStyle();
            style_cell_clor_change2.ForegroundColor = SVETLE_ORANZOVA;
            wsRekapitulace.Cells["R5"].SetStyle(style_cell_clor_change2, true);


            //T4:W6
            style_cell_clor_change2 = wsRekapitulace.Cells["T4"].GetStyle();
            // T4:W4 show the group 5 share in W4 and take the yellow accent of columns V and W.
            style_cell_clor_change2.ForegroundColor = ZLUTA_AKCENT;
            wsRekapitulace.Cells["T4"].SetStyle(style_cell_clor_change2, true);
            style_cell_clor_change2 = wsRekapitulace.Cells["U4"].GetStyle();
            style_cell_clor_change2.ForegroundColor = ZLUTA_AKCENT;
            wsRekapitulace.Cells["U4"].SetStyle(style_cell_clor_change2, true);
            style_cell_clor_change2 = wsRekapitulace.Cells["V4"].GetStyle();
            style_cell_clor_change2.ForegroundColor = ZLUTA_AKCENT;
            wsRekapitulace.Cells["V4"].SetStyle(style_cell_clor_change2, true);
            style_cell_clor_change2 = wsRekapitulace.Cells["W4"].GetStyle();
            style_cell_clor_change2.ForegroundColor = ZLUTA_AKCENT;
            wsRekapitulace.Cells["W4"].SetStyle(style_cell_clor_change2, true);
            style_cell_clor_change2 = wsRekapitulace.Cells["S5"].GetStyle();
            // S5 and S6 received no style earlier, so their pattern is set to Solid here for the
            // fill to show. The other cells in S5:W6 already have a solid pattern from the styles
            // applied above.
            style_cell_clor_change2.Pattern = Aspose.Cells.BackgroundType.Solid;
            style_cell_clor_change2.ForegroundColor = SVETLE_ZELENA;
            wsRekapitulace.Cells["S5"].SetStyle(style_cell_clor_change2, true);
            style_cell_clor_change2 = wsRekapitulace.Cells["T5"].GetStyle();
            // T5:W6 get the light green fill, marking the rows about the fixed limit amount.
            style_cell_clor_change2.ForegroundColor = SVETLE_ZELENA;
            wsRekapitulace.Cells["T5"].SetStyle(style_cell_clor_change2, true);
            style_cell_clor_change2 = wsRekapitulace.Cells["U5"].GetStyle();
            style_cell_clor_change2.ForegroundColor = SVETLE_ZELENA;
            wsRekapitulace.Cells["U5"].SetStyle(style_cell_clor_change2, true);
            style_cell_clor_change2 = wsRekapitulace.Cells["V5"].GetStyle();
            style_cell_clor_change2.ForegroundColor = SVETLE_ZELENA;
            wsRekapitulace.Cells["V5"].SetStyle(style_cell_clor_change2, true);
            style_cell_clor_change2 = wsRekapitulace.Cells["W5"].GetStyle();
            style_cell_clor_change2.ForegroundColor = SVETLE_ZELENA;
            wsRekapitulace.Cells["W5"].SetStyle(style_cell_clor_change2, true);
            style_cell_clor_change2 = wsRekapitulace.Cells["S6"].GetStyle();
            style_cell_clor_change2.Pattern = Aspose.Cells.BackgroundType.Solid;
            style_cell_clor_change2.ForegroundColor = SVETLE_ZELENA;
            wsRekapitulace.Cells["S6"].SetStyle(style_cell_clor_change2, true);
            style_cell_clor_change2 = wsRekapitulace.Cells["T6"].GetStyle();
            style_cell_clor_change2.ForegroundColor = SVETLE_ZELENA;
            wsRekapitulace.Cells["T6"].SetStyle(style_cell_clor_change2, true);
            style_cell_clor_change2 = wsRekapitulace.Cells["U6"].GetStyle();
            style_cell_clor_change2.ForegroundColor = SVETLE_ZELENA;
            wsRekapitulace.Cells["U6"].SetStyle(style_cell_clor_change2, true);
            style_cell_clor_change2 = wsRekapitulace.Cells["V6"].GetStyle();
            style_cell_clor_change2.ForegroundColor = SVETLE_ZELENA;
            wsRekapitulace.Cells["V6"].SetStyle(style_cell_clor_change2, true);
            style_cell_clor_change2 = wsRekapitulace.Cells["W6"].GetStyle();
            style_cell_clor_change2.ForegroundColor = SVETLE_ZELENA;
            wsRekapitulace.Cells["W6"].SetStyle(style_cell_clor_change2, true);

            // Colours the header rows 9 to 12 (group number, title, column title and column
            // number) of each group block. Calling GetStyle first keeps the borders, fonts and
            // wrapping set earlier, so only the fill changes. These loops are the last writes, so
            // no later SetStyle overwrites them.
            for (int i = 9; i <= 12; i++)
            {
                style_cell_clor_change2 = wsRekapitulace.Cells["G" + i.ToString()].GetStyle();
                style_cell_clor_change2.ForegroundColor = ZELENA_AKCENT;
                wsRekapitulace.Cells["G" + i.ToString()].SetStyle(style_cell_clor_change2, true);
                style_cell_clor_change2 = wsRekapitulace.Cells["H" + i.ToString()].GetStyle();
                style_cell_clor_change2.ForegroundColor = SVETLE_CERVENA;
                wsRekapitulace.Cells["H" + i.ToString()].SetStyle(style_cell_clor_change2, true);
                style_cell_clor_change2 = wsRekapitulace.Cells["I" + i.ToString()].GetStyle();
                style_cell_clor_change2.ForegroundColor = SVETLE_CERVENA;
                wsRekapitulace.Cells["I" + i.ToString()].SetStyle(style_cell_clor_change2, true);
                style_cell_clor_change2 = wsRekapitulace.Cells["J" + i.ToString()].GetStyle();
                style_cell_clor_change2.ForegroundColor = SVETLE_CERVENA;
                wsRekapitulace.Cells["J" + i.ToString()].SetStyle(style_cell_clor_change2, true);
            }

            // Group 2 columns K:M get ZLUTA in rows 9 to 12.
            for (int i = 9; i <= 12; i++)
            {

                style_cell_clor_change2 = wsRekapitulace.Cells["K" + i.ToString()].GetStyle();
                style_cell_clor_change2.ForegroundColor = ZLUTA;
                wsRekapitulace.Cells["K" + i.ToString()].SetStyle(style_cell_clor_change2, true);
                style_cell_clor_change2 = wsRekapitulace.Cells["L" + i.ToString()].GetStyle();
                style_cell_clor_change2.ForegroundColor = ZLUTA;
                wsRekapitulace.Cells["L" + i.ToString()].SetStyle(style_cell_clor_change2, true);
                style_cell_clor_change2 = wsRekapitulace.Cells["M" + i.ToString()].GetStyle();
                style_cell_clor_change2.ForegroundColor = ZLUTA;
                wsRekapitulace.Cells["M" + i.ToString()].SetStyle(style_cell_clor_change2, true);
            }

            // Group 3 columns N:Q get light blue in rows 9 to 12.
            for (int i = 9; i <= 12; i++)
            {
                style_cell_clor_change2 = wsRekapitulace.Cells["N" + i.ToString()].GetStyle();
                style_cell_clor_change2.ForegroundColor = SVETLE_MODRA;
                wsRekapitulace.Cells["N" + i.ToString()].SetStyle(style_cell_clor_change2, true);
                style_cell_clor_change2 = wsRekapitulace.Cells["O" + i.ToString()].GetStyle();
                style_cell_clor_change2.ForegroundColor = SVETLE_MODRA;
                wsRekapitulace.Cells["O" + i.ToString()].SetStyle(style_cell_clor_change2, true);
                style_cell_clor_change2 = wsRekapitulace.Cells["P" + i.ToString()].GetStyle();
                style_cell_clor_change2.ForegroundColor = SVETLE_MODRA;
                wsRekapitulace.Cells["P" + i.ToString()].SetStyle(style_cell_clor_change2, true);
                style_cell_clor_change2 = wsRekapitulace.Cells["Q" + i.ToString()].GetStyle();
                style_cell_clor_change2.ForegroundColor = SVETLE_MODRA;
                wsRekapitulace.Cells["Q" + i.ToString()].SetStyle(style_cell_clor_change2, true);
            }

            // Group 4 columns R:U get light orange in rows 9 to 12.
            for (int i = 9; i <= 12; i++)
            {
                style_cell_clor_change2 = wsRekapitulace.Cells["R" + i.ToString()].GetStyle();
                style_cell_clor_change2.ForegroundColor = SVETLE_ORANZOVA;
                wsRekapitulace.Cells["R" + i.ToString()].SetStyle(style_cell_clor_change2, true);
                style_cell_clor_change2 = wsRekapitulace.Cells["S" + i.ToString()].GetStyle();
                style_cell_clor_change2.ForegroundColor = SVETLE_ORANZOVA;
                wsRekapitulace.Cells["S" + i.ToString()].SetStyle(style_cell_clor_change2, true);
                style_cell_clor_change2 = wsRekapitulace.Cells["T" + i.ToString()].GetStyle();
                style_cell_clor_change2.ForegroundColor = SVETLE_ORANZOVA;
                wsRekapitulace.Cells["T" + i.ToString()].SetStyle(style_cell_clor_change2, true);
                style_cell_clor_change2 = wsRekapitulace.Cells["U" + i.ToString()].GetStyle();
                style_cell_clor_change2.ForegroundColor = SVETLE_ORANZOVA;
                wsRekapitulace.Cells["U" + i.ToString()].SetStyle(style_cell_clor_change2, true);
            }

            // Group 5 columns V:W get the yellow accent and group 6 column X gets TYRKOSOVA in
            // rows 9 to 12, matching their row 13 totals.
            for (int i = 9; i <= 12; i++)
            {
                style_cell_clor_change2 = wsRekapitulace.Cells["V" + i.ToString()].GetStyle();
                style_cell_clor_change2.ForegroundColor = ZLUTA_AKCENT;
                wsRekapitulace.Cells["V" + i.ToString()].SetStyle(style_cell_clor_change2, true);
                style_cell_clor_change2 = wsRekapitulace.Cells["W" + i.ToString()].GetStyle();
                style_cell_clor_change2.ForegroundColor = ZLUTA_AKCENT;
                wsRekapitulace.Cells["W" + i.ToString()].SetStyle(style_cell_clor_change2, true);
                style_cell_clor_change2 = wsRekapitulace.Cells["X" + i.ToString()].GetStyle();
                style_cell_clor_change2.ForegroundColor = TYRKOSOVA;
                wsRekapitulace.Cells["X" + i.ToString()].SetStyle(style_cell_clor_change2, true);
            }
        }
        #endregion
    }
    #endregion
}
