/*
 * Builds an Aspose.Cells workbook with one sheet that summarises how change orders are split
 * across the seven change groups numbered 0 to 6, with totals and limit checks. The only method
 * first reads the decimal-place setting and defines its styles. It then lays out fixed header
 * cells and writes one row per record of the third DataTable, starting at row 14. After that it
 * fills the totals row 13 and the summary formulas in rows 4 to 9, and colours each group's band
 * of columns. Nothing is saved here. The finished workbook stays in AsposeBook and its sheet in
 * wsRekapitulace.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using Aspose.Cells;

namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {
        /// <summary>
        /// Fills AsposeBook from the DataSet, which must contain a "Stavba" table with at least one
        /// row, a "Skupiny" table with a "znacka" column, and a third table (index 2) holding one
        /// row per change record. The method works in a fixed order. Styles come first, because the
        /// number-format string is copied into them when they are created. Cell values come next,
        /// then formulas, and last the read-modify-write colour passes, which keep the borders and
        /// formats set earlier.
        /// </summary>
        private void ExportToExcel320(DataSet dataSet)
        {
             //---INICIALIZACE PRO BARVY--------------------
            System.Drawing.Color colorZluta = System.Drawing.Color.FromArgb(255, 199, 0);
            System.Drawing.Color colorZluta2 = System.Drawing.Color.FromArgb(230, 184, 183);
            System.Drawing.Color colorZluta3 = System.Drawing.Color.FromArgb(255, 255, 204); 
            System.Drawing.Color colorZluta4 = System.Drawing.Color.FromArgb(255, 255, 0);
            System.Drawing.Color colorZluta5 = System.Drawing.Color.FromArgb(216, 228, 188);
            System.Drawing.Color colorZelena = System.Drawing.Color.FromArgb(146, 208, 80);
            System.Drawing.Color colorZelena2 = System.Drawing.Color.FromArgb(197, 217, 241);
            System.Drawing.Color colorZelena3 = System.Drawing.Color.FromArgb(252, 213, 180);
            System.Drawing.Color colorZelena4 = System.Drawing.Color.FromArgb(218, 238, 243);
            System.Drawing.Color colorOranzova = System.Drawing.Color.FromArgb(250, 141, 60);
            //---INICIALIZACE PRO DAJNOU FORMU------------------
            string strNumberCislo = "### ### ### ##0";
            // This reads the decimal-place count from the first "Stavba" row. An empty table makes
            // Rows[0] throw. A DBNull or non-numeric value makes Convert.ToInt32 throw before any
            // sheet is built.
            int pocDesMista = Convert.ToInt32(dataSet.Tables["Stavba"].Rows[0]["pocet_des_celk_oc_pr"]);
            // Only the values 1 to 6 change the format, each adding that many "0" places after the
            // point. For example, 2 gives "### ### ### ##0.00", so 1234.5 is shown with two
            // decimals. A value of 0, 7 or more, or a negative value, leaves the integer format in
            // place.
            if (pocDesMista == 1)
                strNumberCislo = "### ### ### ##0.0" ;
            if (pocDesMista == 2)
                strNumberCislo = "### ### ### ##0.00";
            if (pocDesMista == 3)
                strNumberCislo = "### ### ### ##0.000";
            if (pocDesMista == 4)
                strNumberCislo = "### ### ### ##0.0000";
            if (pocDesMista == 5)
                strNumberCislo = "### ### ### ##0.00000";
            if (pocDesMista == 6)
                strNumberCislo = "### ### ### ##0.000000";
            //------STYLY POUZITE VE VYPOCTU PRIJATE SMLUVNI CENY
            Style styleNadpisPrvni = new Style();
            styleNadpisPrvni.Font.Size = 16;
            styleNadpisPrvni.Font.IsBold = true;
            styleNadpisPrvni.HorizontalAlignment = TextAlignmentType.Center;
            styleNadpisPrvni.Font.Name = "Arial";
            styleNadpisPrvni.Pattern = BackgroundType.Solid;
            styleNadpisPrvni.ForegroundColor = colorZluta;
            styleNadpisPrvni.VerticalAlignment = TextAlignmentType.Center;
            styleNadpisPrvni.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);

            // This is the style for the project heading cells A3 and D3. It is bold 16 pt,
            // left-aligned and has no border.
            Style styleNadpisVpravo = new Style();
            styleNadpisVpravo.Font.Size = 16;
            styleNadpisVpravo.Font.IsBold = true;
            styleNadpisVpravo.HorizontalAlignment = TextAlignmentType.Left;
            styleNadpisVpravo.Font.Name = "Arial";
            styleNadpisVpravo.Pattern = BackgroundType.Solid;
            styleNadpisVpravo.VerticalAlignment = TextAlignmentType.Center;

            // This is a small, unbordered, right-aligned text style. It is used for the
            // formula-code labels in columns B, G, O and T of rows 4 to 6 (B also covers rows 7
            // and 8). Those labels describe how the neighbouring values are derived.
            Style styleRadek9 = new Style();
            styleRadek9.Font.Size = 9;
            styleRadek9.HorizontalAlignment = TextAlignmentType.Right;
            styleRadek9.Font.Name = "Arial";
            styleRadek9.Pattern = BackgroundType.Solid;
            styleRadek9.VerticalAlignment = TextAlignmentType.Center;

            // This is a bold, wrapped, left-aligned style with a medium border on all four sides.
            // It is used for the caption cells in column C, for the contract amount in D4, and for
            // the U4 to U6 captions.
            Style styleNadpisTabulkaVpravo11Border = new Style();
            styleNadpisTabulkaVpravo11Border.Font.Size = 11;
            styleNadpisTabulkaVpravo11Border.Font.IsBold = true;
            styleNadpisTabulkaVpravo11Border.HorizontalAlignment = TextAlignmentType.Left;
            styleNadpisTabulkaVpravo11Border.Font.Name = "Arial";
            styleNadpisTabulkaVpravo11Border.Pattern = BackgroundType.Solid;
            styleNadpisTabulkaVpravo11Border.IsTextWrapped = true;
            styleNadpisTabulkaVpravo11Border.VerticalAlignment = TextAlignmentType.Center;
            styleNadpisTabulkaVpravo11Border.Custom = strNumberCislo;
            styleNadpisTabulkaVpravo11Border.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            styleNadpisTabulkaVpravo11Border.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
            styleNadpisTabulkaVpravo11Border.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
            styleNadpisTabulkaVpravo11Border.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);

            // This has the same properties as the left-aligned bordered style but is centred. It
            // is applied to the merged captions H4:K6 and P4:Q6.
            Style styleNadpisTabulkaCentrovane11Border = new Style();
            styleNadpisTabulkaCentrovane11Border.Font.Size = 11;
            styleNadpisTabulkaCentrovane11Border.Font.IsBold = true;
            styleNadpisTabulkaCentrovane11Border.HorizontalAlignment = TextAlignmentType.Center;
            styleNadpisTabulkaCentrovane11Border.Font.Name = "Arial";
            styleNadpisTabulkaCentrovane11Border.Custom = strNumberCislo;
            styleNadpisTabulkaCentrovane11Border.Pattern = BackgroundType.Solid;
            styleNadpisTabulkaCentrovane11Border.IsTextWrapped = true;
            styleNadpisTabulkaCentrovane11Border.VerticalAlignment = TextAlignmentType.Center;
            styleNadpisTabulkaCentrovane11Border.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            styleNadpisTabulkaCentrovane11Border.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
            styleNadpisTabulkaCentrovane11Border.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
            styleNadpisTabulkaCentrovane11Border.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);

            // This is the bordered, bold, right-aligned variant for the calculated summary cells
            // (D5 to D9, L4 to L6, R4 to R6, W4 to W6). The ratio cells among them later get the
            // percentage format on top of this style.
            Style styleNadpisTabulkaVpravo11BorderCislo = new Style();
            styleNadpisTabulkaVpravo11BorderCislo.Font.Size = 11;
            styleNadpisTabulkaVpravo11BorderCislo.Font.IsBold = true;
            styleNadpisTabulkaVpravo11BorderCislo.HorizontalAlignment = TextAlignmentType.Right;
            styleNadpisTabulkaVpravo11BorderCislo.Font.Name = "Arial";
            styleNadpisTabulkaVpravo11BorderCislo.Custom = strNumberCislo;
            styleNadpisTabulkaVpravo11BorderCislo.Pattern = BackgroundType.Solid;
            styleNadpisTabulkaVpravo11BorderCislo.VerticalAlignment = TextAlignmentType.Center;
            styleNadpisTabulkaVpravo11BorderCislo.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            styleNadpisTabulkaVpravo11BorderCislo.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
            styleNadpisTabulkaVpravo11BorderCislo.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
            styleNadpisTabulkaVpravo11BorderCislo.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);

            // This is the 20 pt banner style for the merged "Skupiny změn" cell spanning G8:X8.
            Style styleNadpisTabulkaVycentrovaneNadSloupMerge = new Style();
            styleNadpisTabulkaVycentrovaneNadSloupMerge.Font.Size = 20;
            styleNadpisTabulkaVycentrovaneNadSloupMerge.Font.IsBold = true;
            styleNadpisTabulkaVycentrovaneNadSloupMerge.HorizontalAlignment = TextAlignmentType.Center;
            styleNadpisTabulkaVycentrovaneNadSloupMerge.Font.Name = "Arial";
            styleNadpisTabulkaVycentrovaneNadSloupMerge.Pattern = BackgroundType.Solid;
            styleNadpisTabulkaVycentrovaneNadSloupMerge.ForegroundColor = colorZluta3;
            styleNadpisTabulkaVycentrovaneNadSloupMerge.VerticalAlignment = TextAlignmentType.Center;
            styleNadpisTabulkaVycentrovaneNadSloupMerge.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            styleNadpisTabulkaVycentrovaneNadSloupMerge.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
            styleNadpisTabulkaVycentrovaneNadSloupMerge.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
            styleNadpisTabulkaVycentrovaneNadSloupMerge.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);

            // This is the 16 pt bordered style for the group-number headings "-0-" to "-6-" in row
            // 9.
            Style styleNadpisTabulkaVycentrovane11BorderBack = new Style();
            styleNadpisTabulkaVycentrovane11BorderBack.Font.Size = 16;
            styleNadpisTabulkaVycentrovane11BorderBack.Font.IsBold = true;
            styleNadpisTabulkaVycentrovane11BorderBack.HorizontalAlignment = TextAlignmentType.Center;
            styleNadpisTabulkaVycentrovane11BorderBack.Font.Name = "Arial";
            styleNadpisTabulkaVycentrovane11BorderBack.Pattern = BackgroundType.Solid;
            styleNadpisTabulkaVycentrovane11BorderBack.VerticalAlignment = TextAlignmentType.Center;
            styleNadpisTabulkaVycentrovane11BorderBack.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            styleNadpisTabulkaVycentrovane11BorderBack.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
            styleNadpisTabulkaVycentrovane11BorderBack.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
            styleNadpisTabulkaVycentrovane11BorderBack.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);

            // This 10 pt wrapped bordered style is used for the group names in row 10 and the
            // column numbers in row 12.
            Style styleNadpisTabulkaVycentrovane10Border = new Style();
            styleNadpisTabulkaVycentrovane10Border.Font.Size = 10;
            styleNadpisTabulkaVycentrovane10Border.Font.IsBold = true;
            styleNadpisTabulkaVycentrovane10Border.HorizontalAlignment = TextAlignmentType.Center;
            styleNadpisTabulkaVycentrovane10Border.Font.Name = "Arial";
            styleNadpisTabulkaVycentrovane10Border.Pattern = BackgroundType.Solid;
            styleNadpisTabulkaVycentrovane10Border.IsTextWrapped = true;
            styleNadpisTabulkaVycentrovane10Border.VerticalAlignment = TextAlignmentType.Center;
            styleNadpisTabulkaVycentrovane10Border.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            styleNadpisTabulkaVycentrovane10Border.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
            styleNadpisTabulkaVycentrovane10Border.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
            styleNadpisTabulkaVycentrovane10Border.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);

            // This 9 pt wrapped bordered style is used for the multi-line column headings in row
            // 11. The headings use "\n" line breaks, so IsTextWrapped is what keeps each one on
            // several lines inside the cell.
            Style styleNadpisTabulkaVycentrovane9Border = new Style();
            styleNadpisTabulkaVycentrovane9Border.Font.Size = 9;
            styleNadpisTabulkaVycentrovane9Border.Font.IsBold = true;
            styleNadpisTabulkaVycentrovane9Border.HorizontalAlignment = TextAlignmentType.Center;
            styleNadpisTabulkaVycentrovane9Border.Font.Name = "Arial";
            styleNadpisTabulkaVycentrovane9Border.Pattern = BackgroundType.Solid;
            styleNadpisTabulkaVycentrovane9Border.IsTextWrapped = true;
            styleNadpisTabulkaVycentrovane9Border.VerticalAlignment = TextAlignmentType.Center;
            styleNadpisTabulkaVycentrovane9Border.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            styleNadpisTabulkaVycentrovane9Border.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
            styleNadpisTabulkaVycentrovane9Border.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
            styleNadpisTabulkaVycentrovane9Border.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);

            // This is the left-aligned bordered style for the text columns A to C of each data row
            // and of the totals row. It also carries the number format, so a numeric value placed
            // there would follow the chosen decimals.
            Style styleRow9LeftBorder = new Style();
            styleRow9LeftBorder.Font.Size = 9;
            styleRow9LeftBorder.HorizontalAlignment = TextAlignmentType.Left;
            styleRow9LeftBorder.Font.Name = "Arial";
            styleRow9LeftBorder.Pattern = BackgroundType.Solid;
            styleRow9LeftBorder.Custom = strNumberCislo;
            styleRow9LeftBorder.VerticalAlignment = TextAlignmentType.Center;
            styleRow9LeftBorder.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            styleRow9LeftBorder.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
            styleRow9LeftBorder.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
            styleRow9LeftBorder.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);

            // This is the centred bordered style for the amount and formula cells of data rows and
            // row 13. Its Custom format is the decimal-aware money format chosen above.
            Style styleRow9 = new Style();
            styleRow9.Font.Size = 9;
            styleRow9.HorizontalAlignment = TextAlignmentType.Center;
            styleRow9.Font.Name = "Arial";
            styleRow9.Pattern = BackgroundType.Solid;
            styleRow9.Custom = strNumberCislo; ;
            styleRow9.VerticalAlignment = TextAlignmentType.Center;
            styleRow9.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            styleRow9.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
            styleRow9.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
            styleRow9.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);

            // This style is for cells holding a ratio to D4. Number 10 is the built-in percentage
            // format "0.00%", so a stored 0.05 displays as 5.00%. That is why the row-12 labels
            // write "*100" while the formulas only divide.
            Style styleRow9Number10 = new Style();
            styleRow9Number10.Font.Size = 9;
            styleRow9Number10.HorizontalAlignment = TextAlignmentType.Center;
            styleRow9Number10.Font.Name = "Arial";
            styleRow9Number10.Pattern = BackgroundType.Solid;
            styleRow9Number10.Custom = strNumberCislo;
            styleRow9Number10.Number = 10;
            styleRow9Number10.VerticalAlignment = TextAlignmentType.Center;
            styleRow9Number10.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            styleRow9Number10.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
            styleRow9Number10.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
            styleRow9Number10.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
            //------STYLY POUZITE VE VYPOCTU PRIJATE SMLUVNI CENY-------------------
            StyleFlag flagForAll = new StyleFlag { All = true };

            // Assigning a new Workbook replaces anything held earlier in AsposeBook. A new
            // Workbook starts with one default sheet. Clearing it first makes the named sheet
            // added next the only sheet, at index 0, which is what the next line relies on.
            AsposeBook = new Workbook();
            AsposeBook.Worksheets.Clear();
            AsposeBook.Worksheets.Add("Přehled zařazení změn do skupin");
            wsRekapitulace = AsposeBook.Worksheets[0];
            //--------------STAVBA-----------------------
            wsRekapitulace.Cells["U1"].PutValue("Příloha č. 10 dle SGŘ 18/2016");
            wsRekapitulace.Cells["A3"].PutValue("Název a evidenční číslo Stavby:");
            wsRekapitulace.Cells["A3"].SetStyle(styleNadpisVpravo);
            // The project heading joins "znacka" from the "Stavba" table with "nazev" from table
            // index 0, trimming trailing spaces from both and separating them with "-".
            wsRekapitulace.Cells["D3"].PutValue(dataSet.Tables["Stavba"].Rows[0]["znacka"].ToString().TrimEnd() + "-" + dataSet.Tables[0].Rows[0]["nazev"].ToString().TrimEnd());
            wsRekapitulace.Cells["D3"].SetStyle(styleNadpisVpravo);
            wsRekapitulace.Cells["A2"].PutValue("PŘEHLED ZAŘAZENÍ ZMĚN DO SKUPIN (údaje v Kč bez DPH)");
            // CreateRange(1, 0, 1, 24) means first row 1 (sheet row 2), first column 0 (A), one
            // row and 24 columns, so the title style covers A2:X2. The Merge call uses 23 columns,
            // so the merged title cell is A2:W2.
            wsRekapitulace.Cells.CreateRange(1, 0, 1, 24).ApplyStyle(styleNadpisPrvni, flagForAll);
            wsRekapitulace.Cells.Merge(1, 0, 1, 23);

            // Column B of rows 4 to 8 labels the values in D4 to D8 with code numbers. In these
            // codes "1" stands for D4, and numbers 16 to 39 name the columns captioned in row 12.
            // For example, "4=(25/1)*100" matches D7, which is J13/D4, and J is column 25. The
            // "*100" is carried out by the percentage display format, not by the formula.
            wsRekapitulace.Cells["B4"].PutValue("1");
            wsRekapitulace.Cells["B4"].SetStyle(styleRadek9);
            wsRekapitulace.Cells["B5"].PutValue("2=1+18+19");
            wsRekapitulace.Cells["B5"].SetStyle(styleRadek9);
            wsRekapitulace.Cells["B6"].PutValue("3=(2/1)*100");
            wsRekapitulace.Cells["B6"].SetStyle(styleRadek9);
            wsRekapitulace.Cells["B7"].PutValue("4=(25/1)*100");
            wsRekapitulace.Cells["B7"].SetStyle(styleRadek9);
            wsRekapitulace.Cells["B8"].PutValue("5=(28/1)*100");
            wsRekapitulace.Cells["B8"].SetStyle(styleRadek9);

            // These G-column labels describe L4 to L6. "6=32+36" matches L4 = Q13+U13, the group-3
            // and group-4 sums. "7" matches L5 = L4/D4, and "8" matches L6 = D4*0.3.
            wsRekapitulace.Cells["G4"].PutValue("6=32+36");
            wsRekapitulace.Cells["G4"].SetStyle(styleRadek9);
            wsRekapitulace.Cells["G5"].PutValue("7=(6/1)*100");
            wsRekapitulace.Cells["G5"].SetStyle(styleRadek9);
            wsRekapitulace.Cells["G6"].PutValue("8=1*0,3");
            wsRekapitulace.Cells["G6"].SetStyle(styleRadek9);

            // These O-column labels describe R4 to R6. R4 is the group-3 positive sum O13 (column
            // 30) divided by D4. R5 is the group-4 positive sum S13 (column 34) divided by D4. R6
            // is half of D4.
            wsRekapitulace.Cells["O4"].PutValue("9=(30/1)*100");
            wsRekapitulace.Cells["O4"].SetStyle(styleRadek9);
            wsRekapitulace.Cells["O5"].PutValue("10=(34/1)*100");
            wsRekapitulace.Cells["O5"].SetStyle(styleRadek9);
            wsRekapitulace.Cells["O6"].PutValue("11=1*0,5");
            wsRekapitulace.Cells["O6"].SetStyle(styleRadek9); 

            wsRekapitulace.Cells["T3"].PutValue("Sledování limitů pro Skupinu 5 - limit 15 % z Přijaté smluvní částky nebo max. 137 366 000 Kč");           
            // These T-column labels sit next to the group-5 checks in columns U to W. Code 37 is
            // column V, whose total is V13.
            wsRekapitulace.Cells["T4"].PutValue("12=(37/1)*100");
            wsRekapitulace.Cells["T4"].SetStyle(styleRadek9);
            wsRekapitulace.Cells["T5"].PutValue("13=37");
            wsRekapitulace.Cells["T5"].SetStyle(styleRadek9);
            wsRekapitulace.Cells["T6"].PutValue("14=137366000-37");
            wsRekapitulace.Cells["T6"].SetStyle(styleRadek9);

            wsRekapitulace.Cells["C4"].PutValue("Přijatá smluvní částka bez rezervy a DPH");
            wsRekapitulace.Cells["C4"].SetStyle(styleNadpisTabulkaVpravo11Border);
            // The contract amount is written as the raw object from the "Stavba" row, so the
            // cell's type follows the column's type. Every ratio formula on the sheet divides by
            // D4. A zero here is handled by the IF(D4=0, ...) guards, which return 0 instead of an
            // error.
            wsRekapitulace.Cells["D4"].PutValue(dataSet.Tables["Stavba"].Rows[0]["cena_puv"]);
            wsRekapitulace.Cells["D4"].SetStyle(styleNadpisTabulkaVpravo11Border);

            wsRekapitulace.Cells["C5"].PutValue("Aktuální smluvní částka (cena stavby)");
            wsRekapitulace.Cells["C5"].SetStyle(styleNadpisTabulkaVpravo11Border);
            wsRekapitulace.Cells["C6"].PutValue("Procento změny přijaté smluvní částky");
            wsRekapitulace.Cells["C6"].SetStyle(styleNadpisTabulkaVpravo11Border);

            // C7 and C8 caption the ratios D7 (group 1) and D8 (group 2). Later they get the group
            // 1 and group 2 band colours, so each caption matches its column band.
            wsRekapitulace.Cells["C7"].PutValue("Sledování vyhrazených změn (Skupina 1)");
            wsRekapitulace.Cells["C7"].SetStyle(styleNadpisTabulkaVpravo11Border);
            wsRekapitulace.Cells["C8"].PutValue("Sledování záměny položek (Skupina 2)");
            wsRekapitulace.Cells["C8"].SetStyle(styleNadpisTabulkaVpravo11Border);
            // C9 receives no style here. Its fill is set in the colouring pass further down, and
            // D9 next to it later receives the 15 % of D4 formula.
            wsRekapitulace.Cells["C9"].PutValue("15 % z Přijaté smluvní částky");
            
            // In CreateRange(3, 7, 1, 4), row 3 is sheet row 4 and column 7 is H, with four
            // columns, giving H4:K4. Each caption is styled before it is merged, so all four cells
            // carry the border and the merged cell shows it on every side. The same pattern
            // continues for H5:K5 and H6:K6, whose values sit in L4 to L6.
            wsRekapitulace.Cells["H4"].PutValue("Suma Změn záporných a Změn kladných Skupiny 3 a\nSkupiny 4 ");
            wsRekapitulace.Cells.CreateRange(3, 7, 1, 4).ApplyStyle(styleNadpisTabulkaCentrovane11Border, flagForAll);
            wsRekapitulace.Cells.Merge(3, 7, 1, 4);

            wsRekapitulace.Cells["H5"].PutValue("Sledování limitu 30 % - součet Skupiny 3 a Skupiny 4");
            wsRekapitulace.Cells.CreateRange(4, 7, 1, 4).ApplyStyle(styleNadpisTabulkaCentrovane11Border, flagForAll);
            wsRekapitulace.Cells.Merge(4, 7, 1, 4);

            wsRekapitulace.Cells["H6"].PutValue("Zákonný limit 30 % pro Skupinu 3 a Skupinu 4");
            wsRekapitulace.Cells.CreateRange(5,7,1,4).ApplyStyle(styleNadpisTabulkaCentrovane11Border, flagForAll);
            wsRekapitulace.Cells.Merge(5, 7, 1, 4);

            // Column 15 is P, so these merges cover P4:Q4, P5:Q5 and P6:Q6. They caption the
            // group-3 and group-4 percentages in R4 and R5 and the 50 % amount in R6.
            wsRekapitulace.Cells["P4"].PutValue("Sledování limitu 50 %\nSkupina 3");
            wsRekapitulace.Cells.CreateRange(3, 15, 1, 2).ApplyStyle(styleNadpisTabulkaCentrovane11Border, flagForAll);
            wsRekapitulace.Cells.Merge(3, 15, 1, 2);
            wsRekapitulace.Cells["P5"].PutValue("Sledování limitu 50 %\nSkupina 4");
            wsRekapitulace.Cells.CreateRange(4, 15, 1, 2).ApplyStyle(styleNadpisTabulkaCentrovane11Border, flagForAll);
            wsRekapitulace.Cells.Merge(4, 15, 1, 2);
            wsRekapitulace.Cells["P6"].PutValue("Zákonný limit 50 % pro\nSkupinu 3 a Skupinu 4");
            wsRekapitulace.Cells.CreateRange(5, 15, 1, 2).ApplyStyle(styleNadpisTabulkaCentrovane11Border, flagForAll);
            wsRekapitulace.Cells.Merge(5, 15, 1, 2);

            // Column 20 is U. U4:V4 is merged across two columns, while U5 and U6 are single cells
            // because V5 and V6 hold formulas of their own.
            wsRekapitulace.Cells["U4"].PutValue("Sledování čerpání limitu 15 % z Přijaté smluvní částky");
            wsRekapitulace.Cells.CreateRange(3, 20, 1, 2).ApplyStyle(styleNadpisTabulkaVpravo11Border, flagForAll);
            wsRekapitulace.Cells.Merge(3, 20, 1, 2);
            wsRekapitulace.Cells["U5"].PutValue("Sledování čerpání limitu");
            wsRekapitulace.Cells.CreateRange(4,20,1,1).ApplyStyle(styleNadpisTabulkaVpravo11Border,flagForAll);
            wsRekapitulace.Cells["U6"].PutValue("Zbývá do vyčerpání limitu");
            wsRekapitulace.Cells.CreateRange(5, 20, 1, 1).ApplyStyle(styleNadpisTabulkaVpravo11Border, flagForAll);


            // In CreateRange(7, 6, 1, 18), row 7 is sheet row 8 and column 6 is G, with 18
            // columns, giving the banner over G8:X8. That is exactly the block of group columns G
            // to X below it.
            wsRekapitulace.Cells["G8"].PutValue("Skupiny změn");
            wsRekapitulace.Cells.CreateRange(7, 6, 1, 18).ApplyStyle(styleNadpisTabulkaVycentrovaneNadSloupMerge, flagForAll);
            wsRekapitulace.Cells.Merge(7, 6, 1, 18);

            // Row 9 numbers the groups, one merged block per group. G9 is group 0, H9:J9 group 1,
            // K9:M9 group 2, N9:Q9 group 3, R9:U9 group 4, V9:W9 group 5 and X9 group 6. These
            // blocks set the column layout that the data rows and totals follow.
            wsRekapitulace.Cells["G9"].PutValue("-0-");
            wsRekapitulace.Cells.CreateRange(8, 6, 1, 1).ApplyStyle(styleNadpisTabulkaVycentrovane11BorderBack, flagForAll);

            wsRekapitulace.Cells["H9"].PutValue("-1-");
            wsRekapitulace.Cells.CreateRange(8, 7, 1, 3).ApplyStyle(styleNadpisTabulkaVycentrovane11BorderBack, flagForAll);
            wsRekapitulace.Cells.Merge(8, 7, 1, 3);

            wsRekapitulace.Cells["K9"].PutValue("-2-");
            wsRekapitulace.Cells.CreateRange(8, 10, 1, 3).ApplyStyle(styleNadpisTabulkaVycentrovane11BorderBack, flagForAll);
            wsRekapitulace.Cells.Merge(8, 10, 1, 3);

            wsRekapitulace.Cells["N9"].PutValue("-3-");
            wsRekapitulace.Cells.CreateRange(8, 13, 1, 4).ApplyStyle(styleNadpisTabulkaVycentrovane11BorderBack, flagForAll);
            wsRekapitulace.Cells.Merge(8, 13, 1, 4);

            wsRekapitulace.Cells["R9"].PutValue("-4-");
            wsRekapitulace.Cells.CreateRange(8, 17, 1, 4).ApplyStyle(styleNadpisTabulkaVycentrovane11BorderBack, flagForAll);
            wsRekapitulace.Cells.Merge(8, 17, 1, 4);

            wsRekapitulace.Cells["V9"].PutValue("-5-");
            wsRekapitulace.Cells.CreateRange(8, 21, 1, 2).ApplyStyle(styleNadpisTabulkaVycentrovane11BorderBack, flagForAll);
            wsRekapitulace.Cells.Merge(8, 21, 1, 2);

            wsRekapitulace.Cells["X9"].PutValue("-6-");
            wsRekapitulace.Cells.CreateRange(8, 23, 1, 1).ApplyStyle(styleNadpisTabulkaVycentrovane11BorderBack, flagForAll);

            // Each group name comes from the "Skupiny" rows whose znacka equals the group digit.
            // If several rows match, each one overwrites the same cell and the last one stays. If
            // none match, the cell is left empty but still gets its border and style below.
            foreach (DataRow dro in dataSet.Tables["Skupiny"].Select("znacka = '0'"))
            {
                wsRekapitulace.Cells["G10"].PutValue( dro["nazev"].ToString().TrimEnd());
            }
            // This styles G10:I10 but merges nothing. G10 stays a single cell, and H10:I10 are
            // styled again and merged into H10:J10 by the group 1 block that follows.
            wsRekapitulace.Cells.CreateRange(9, 6, 1, 3).ApplyStyle(styleNadpisTabulkaVycentrovane10Border, flagForAll);

            foreach (DataRow dro in dataSet.Tables["Skupiny"].Select("znacka = '1'"))
            {
                wsRekapitulace.Cells["H10"].PutValue( dro["nazev"].ToString().TrimEnd());
            }
            wsRekapitulace.Cells.CreateRange(9, 7, 1, 3).ApplyStyle(styleNadpisTabulkaVycentrovane10Border, flagForAll);
            wsRekapitulace.Cells.Merge(9, 7, 1, 3);

            foreach (DataRow dro in dataSet.Tables["Skupiny"].Select("znacka = '2'"))
            {
                wsRekapitulace.Cells["K10"].PutValue(dro["nazev"].ToString().TrimEnd());
            }
            wsRekapitulace.Cells.CreateRange(9, 10, 1, 3).ApplyStyle(styleNadpisTabulkaVycentrovane10Border, flagForAll);
            wsRekapitulace.Cells.Merge(9, 10, 1, 3);

            foreach (DataRow dro in dataSet.Tables["Skupiny"].Select("znacka = '3'"))
            {
                wsRekapitulace.Cells["N10"].PutValue(dro["nazev"].ToString().TrimEnd());
            }
            wsRekapitulace.Cells.CreateRange(9, 13, 1, 4).ApplyStyle(styleNadpisTabulkaVycentrovane10Border, flagForAll);
            wsRekapitulace.Cells.Merge(9, 13, 1, 4);

            foreach (DataRow dro in dataSet.Tables["Skupiny"].Select("znacka = '4'"))
            {
                wsRekapitulace.Cells["R10"].PutValue(dro["nazev"].ToString().TrimEnd());
            }
            wsRekapitulace.Cells.CreateRange(9, 17, 1, 4).ApplyStyle(styleNadpisTabulkaVycentrovane10Border, flagForAll);
            wsRekapitulace.Cells.Merge(9, 17, 1, 4);

            foreach (DataRow dro in dataSet.Tables["Skupiny"].Select("znacka = '5'"))
            {
                wsRekapitulace.Cells["V10"].PutValue(dro["nazev"].ToString().TrimEnd());
            }
            wsRekapitulace.Cells.CreateRange(9, 21, 1, 2).ApplyStyle(styleNadpisTabulkaVycentrovane10Border, flagForAll);
            wsRekapitulace.Cells.Merge(9, 21, 1, 2);

            foreach (DataRow dro in dataSet.Tables["Skupiny"].Select("znacka = '6'"))
            {
                wsRekapitulace.Cells["X10"].PutValue(dro["nazev"].ToString().TrimEnd());
            }
            wsRekapitulace.Cells.CreateRange(9, 23, 1, 1).ApplyStyle(styleNadpisTabulkaVycentrovane10Border, flagForAll);

            // Row 11 holds the column headings. The three columns D to F before the group block
            // hold each row's negative, positive and overall sums, and they are not tied to one
            // group.
            wsRekapitulace.Cells["A11"].PutValue("SO");
            wsRekapitulace.Cells["A11"].SetStyle(styleNadpisTabulkaVycentrovane9Border);
            wsRekapitulace.Cells["B11"].PutValue("ZBV č.");
            wsRekapitulace.Cells["B11"].SetStyle(styleNadpisTabulkaVycentrovane9Border);
            wsRekapitulace.Cells["C11"].PutValue("Název SO/PS / předmět Změny");
            wsRekapitulace.Cells["C11"].SetStyle(styleNadpisTabulkaVycentrovane9Border);
            wsRekapitulace.Cells["D11"].PutValue("Změny záporné\n(zadávat se\nznaménkem\nmínus)");
            wsRekapitulace.Cells["D11"].SetStyle(styleNadpisTabulkaVycentrovane9Border);
            wsRekapitulace.Cells["E11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["E11"].SetStyle(styleNadpisTabulkaVycentrovane9Border);
            wsRekapitulace.Cells["F11"].PutValue("Hodnota ZBV");
            wsRekapitulace.Cells["F11"].SetStyle(styleNadpisTabulkaVycentrovane9Border);
            wsRekapitulace.Cells["G11"].PutValue("Zadávat se\nznaménkem\nmínus)");
            wsRekapitulace.Cells["G11"].SetStyle(styleNadpisTabulkaVycentrovane9Border);
            wsRekapitulace.Cells["H11"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
            wsRekapitulace.Cells["H11"].SetStyle(styleNadpisTabulkaVycentrovane9Border);
            wsRekapitulace.Cells["I11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["I11"].SetStyle(styleNadpisTabulkaVycentrovane9Border);
            wsRekapitulace.Cells["J11"].PutValue("Suma Změn\nzáporných a\nZměn kladných");
            wsRekapitulace.Cells["J11"].SetStyle(styleNadpisTabulkaVycentrovane9Border);
            wsRekapitulace.Cells["K11"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
            wsRekapitulace.Cells["K11"].SetStyle(styleNadpisTabulkaVycentrovane9Border);
            wsRekapitulace.Cells["L11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["L11"].SetStyle(styleNadpisTabulkaVycentrovane9Border);
            wsRekapitulace.Cells["M11"].PutValue("Suma Změn\nzáporných a\nZměn kladných");
            wsRekapitulace.Cells["M11"].SetStyle(styleNadpisTabulkaVycentrovane9Border);
            wsRekapitulace.Cells["N11"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
            wsRekapitulace.Cells["N11"].SetStyle(styleNadpisTabulkaVycentrovane9Border);
            wsRekapitulace.Cells["O11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["O11"].SetStyle(styleNadpisTabulkaVycentrovane9Border);
            wsRekapitulace.Cells["P11"].PutValue("Procentní\nvyjádření\nZměn kladných");
            wsRekapitulace.Cells["P11"].SetStyle(styleNadpisTabulkaVycentrovane9Border);
            wsRekapitulace.Cells["Q11"].PutValue("Suma Změn\nzáporných a\nZměn kladných");
            wsRekapitulace.Cells["Q11"].SetStyle(styleNadpisTabulkaVycentrovane9Border);
            wsRekapitulace.Cells["R11"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
            wsRekapitulace.Cells["R11"].SetStyle(styleNadpisTabulkaVycentrovane9Border);
            wsRekapitulace.Cells["S11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["S11"].SetStyle(styleNadpisTabulkaVycentrovane9Border);
            wsRekapitulace.Cells["T11"].PutValue("Procentní\nvyjádření\nZměn kladných");
            wsRekapitulace.Cells["T11"].SetStyle(styleNadpisTabulkaVycentrovane9Border);
            wsRekapitulace.Cells["U11"].PutValue("Suma Změn\nzáporných a\nZměn kladných");
            wsRekapitulace.Cells["U11"].SetStyle(styleNadpisTabulkaVycentrovane9Border);
            wsRekapitulace.Cells["V11"].PutValue("Změny de\nminimis\n15%\n(limit 142 668 000\nKč)");
            wsRekapitulace.Cells["V11"].SetStyle(styleNadpisTabulkaVycentrovane9Border);
            wsRekapitulace.Cells["W11"].PutValue("limit 15 %");
            wsRekapitulace.Cells["W11"].SetStyle(styleNadpisTabulkaVycentrovane9Border);
            wsRekapitulace.Cells["X11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["X11"].SetStyle(styleNadpisTabulkaVycentrovane9Border);

            // Row 12 gives each column a code number from 16 to 39, and the labels state how
            // calculated columns relate. For example, D12 "19=22+23+26+29+33" matches the data-row
            // formula in column D: G+H+K+N+R. E12 "20=...+37+39" matches column E, which adds I,
            // L, O, S, V and X.
            wsRekapitulace.Cells["A12"].PutValue("16");
            wsRekapitulace.Cells["A12"].SetStyle(styleNadpisTabulkaVycentrovane10Border);
            wsRekapitulace.Cells["B12"].PutValue("17");
            wsRekapitulace.Cells["B12"].SetStyle(styleNadpisTabulkaVycentrovane10Border);
            wsRekapitulace.Cells["C12"].PutValue("18");
            wsRekapitulace.Cells["C12"].SetStyle(styleNadpisTabulkaVycentrovane10Border);
            wsRekapitulace.Cells["D12"].PutValue("19=22+23+26+29+33");
            wsRekapitulace.Cells["D12"].SetStyle(styleNadpisTabulkaVycentrovane10Border);
            wsRekapitulace.Cells["E12"].PutValue("20=24+27+30+34+37+39");
            wsRekapitulace.Cells["E12"].SetStyle(styleNadpisTabulkaVycentrovane10Border);
            wsRekapitulace.Cells["F12"].PutValue("21=19+20");
            wsRekapitulace.Cells["F12"].SetStyle(styleNadpisTabulkaVycentrovane10Border);
            wsRekapitulace.Cells["G12"].PutValue("22");
            wsRekapitulace.Cells["G12"].SetStyle(styleNadpisTabulkaVycentrovane10Border);
            wsRekapitulace.Cells["H12"].PutValue("23");
            wsRekapitulace.Cells["H12"].SetStyle(styleNadpisTabulkaVycentrovane10Border);
            wsRekapitulace.Cells["I12"].PutValue("24");
            wsRekapitulace.Cells["I12"].SetStyle(styleNadpisTabulkaVycentrovane10Border);
            wsRekapitulace.Cells["J12"].PutValue("25=23+24");
            wsRekapitulace.Cells["J12"].SetStyle(styleNadpisTabulkaVycentrovane10Border);
            wsRekapitulace.Cells["K12"].PutValue("26");
            wsRekapitulace.Cells["K12"].SetStyle(styleNadpisTabulkaVycentrovane10Border);
            wsRekapitulace.Cells["L12"].PutValue("27");
            wsRekapitulace.Cells["L12"].SetStyle(styleNadpisTabulkaVycentrovane10Border);
            wsRekapitulace.Cells["M12"].PutValue("28=26+27");
            wsRekapitulace.Cells["M12"].SetStyle(styleNadpisTabulkaVycentrovane10Border);
            wsRekapitulace.Cells["N12"].PutValue("29");
            wsRekapitulace.Cells["N12"].SetStyle(styleNadpisTabulkaVycentrovane10Border);
            wsRekapitulace.Cells["O12"].PutValue("30");
            wsRekapitulace.Cells["O12"].SetStyle(styleNadpisTabulkaVycentrovane10Border);
            wsRekapitulace.Cells["P12"].PutValue("31=(30/1)*100");
            wsRekapitulace.Cells["P12"].SetStyle(styleNadpisTabulkaVycentrovane10Border);
            wsRekapitulace.Cells["Q12"].PutValue("32=29+30");
            wsRekapitulace.Cells["Q12"].SetStyle(styleNadpisTabulkaVycentrovane10Border);
            wsRekapitulace.Cells["R12"].PutValue("33");
            wsRekapitulace.Cells["R12"].SetStyle(styleNadpisTabulkaVycentrovane10Border);
            wsRekapitulace.Cells["S12"].PutValue("34");
            wsRekapitulace.Cells["S12"].SetStyle(styleNadpisTabulkaVycentrovane10Border);
            wsRekapitulace.Cells["T12"].PutValue("35=(34/1)*100");
            wsRekapitulace.Cells["T12"].SetStyle(styleNadpisTabulkaVycentrovane10Border);
            wsRekapitulace.Cells["U12"].PutValue("36=33+34");
            wsRekapitulace.Cells["U12"].SetStyle(styleNadpisTabulkaVycentrovane10Border);
            wsRekapitulace.Cells["V12"].PutValue("37");
            wsRekapitulace.Cells["V12"].SetStyle(styleNadpisTabulkaVycentrovane10Border);
            wsRekapitulace.Cells["W12"].PutValue("38=(37/1)*100");
            wsRekapitulace.Cells["W12"].SetStyle(styleNadpisTabulkaVycentrovane10Border);
            wsRekapitulace.Cells["X12"].PutValue("39");
            wsRekapitulace.Cells["X12"].SetStyle(styleNadpisTabulkaVycentrovane10Border);

            // Columns[0] is A, so these widths run from A to X. That covers every column the sheet
            // writes to.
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

            // Rows[1] is sheet row 2. Rows 9 to 11 (sheet rows 10 and 11 are 64.25) are tall so
            // the wrapped multi-line headings fit.
            wsRekapitulace.Cells.Rows[1].Height = 40;
            wsRekapitulace.Cells.Rows[2].Height = 31.50;
            wsRekapitulace.Cells.Rows[3].Height = 29.25;
            wsRekapitulace.Cells.Rows[4].Height = 29.25;
            wsRekapitulace.Cells.Rows[5].Height = 29.25;
            wsRekapitulace.Cells.Rows[6].Height = 29.25;
            wsRekapitulace.Cells.Rows[7].Height = 29.25;
            wsRekapitulace.Cells.Rows[8].Height = 45.25;
            wsRekapitulace.Cells.Rows[9].Height = 64.25;
            wsRekapitulace.Cells.Rows[10].Height = 64.25;
            wsRekapitulace.Cells.Rows[11].Height = 25;
            wsRekapitulace.Cells.Rows[12].Height = 20;

            // Data rows start at sheet row 14, because row 13 is kept for the totals, which are
            // written after the loop once the last data row is known. i is also the row number
            // inside every formula string built below.
            int i = 14;
            Style zbvCellStyle;
            //PODLE ZVOLEN ´ZBV KONKRETNIHO SO
            foreach (System.Data.DataRow dro in dataSet.Tables[2].Rows)
            {
                wsRekapitulace.Cells["A" + i].PutValue(dro["cesta"].ToString());
                wsRekapitulace.Cells["A" + i].SetStyle(styleRow9LeftBorder);
                wsRekapitulace.Cells["B" + i].PutValue(dro["znacka"].ToString());
                wsRekapitulace.Cells["B" + i].SetStyle(styleRow9LeftBorder);
                // The description joins two text fields with " / " after trimming trailing spaces
                // from both. Two empty fields still leave " / ".
                wsRekapitulace.Cells["C" + i].PutValue(dro["nazev_et"].ToString().TrimEnd() + " / " + dro["nazev"].ToString().TrimEnd());
                wsRekapitulace.Cells["C" + i].SetStyle(styleRow9LeftBorder);
                // The formulas are built as strings with the current row number. For i = 14, D
                // becomes "=G14+H14+K14+N14+R14", the negative parts of groups 0 to 4. E adds the
                // positive parts from I, L, O, S, V and X, and F adds D and E.
                wsRekapitulace.Cells["D" + i].Formula = "=G" + i + "+H" + i + "+K" + i + "+N" + i + "+R" + i;
                wsRekapitulace.Cells["D" + i].SetStyle(styleRow9, flagForAll);
                wsRekapitulace.Cells["E" + i].Formula = "=I" + i + "+L" + i + "+O" + i + "+S" + i + "+V" + i + "+X" + i;
                wsRekapitulace.Cells["E" + i].SetStyle(styleRow9, flagForAll);
                wsRekapitulace.Cells["F" + i].Formula = "=D" + i + "+E" + i;
                wsRekapitulace.Cells["F" + i].SetStyle(styleRow9, flagForAll);
                // This is a read-modify-write step. It fetches the style just applied, changes
                // only the fill and bold setting, and writes it back, so the border and number
                // format from styleRow9 stay on the cell. The same pattern is used for the
                // highlighted cells P and W.
                zbvCellStyle = wsRekapitulace.Cells["F" +i].GetStyle();
                zbvCellStyle.ForegroundColor = colorZluta3;
                zbvCellStyle.Font.IsBold = true;
                wsRekapitulace.Cells["F" + i].SetStyle(zbvCellStyle, false);
                // Amounts are written as the raw DataRow objects, so each cell keeps the column's
                // numeric type and the sheet formulas can add them. A DBNull value goes to
                // PutValue unchanged.
                wsRekapitulace.Cells["G" + i].PutValue(dro["nula_zap"]);
                wsRekapitulace.Cells["G" + i].SetStyle(styleRow9, flagForAll);
                wsRekapitulace.Cells["H" + i].PutValue(dro["jedna_zap"]);
                wsRekapitulace.Cells["H" + i].SetStyle(styleRow9, flagForAll);
                wsRekapitulace.Cells["I" + i].PutValue(dro["jedna_kl"]);
                wsRekapitulace.Cells["I" + i].SetStyle(styleRow9, flagForAll);   
                // J is the group 1 net sum and M the group 2 net sum. Their column totals J13 and
                // M13 feed the ratios D7 and D8.
                wsRekapitulace.Cells["J" + i].Formula = "=I" + i + "+H" + i;
                wsRekapitulace.Cells["J" + i].SetStyle(styleRow9, flagForAll);
                wsRekapitulace.Cells["K" + i].PutValue(dro["dva_zap"]);
                wsRekapitulace.Cells["K" + i].SetStyle(styleRow9, flagForAll);
                wsRekapitulace.Cells["L" + i].PutValue(dro["dva_kl"]);
                wsRekapitulace.Cells["L" + i].SetStyle(styleRow9, flagForAll);
                wsRekapitulace.Cells["M" + i].Formula = "=L" + i + "+K" + i;
                wsRekapitulace.Cells["M" + i].SetStyle(styleRow9, flagForAll);
                wsRekapitulace.Cells["N" + i].PutValue( dro["tri_zap"]);
                wsRekapitulace.Cells["N" + i].SetStyle(styleRow9, flagForAll);                
                wsRekapitulace.Cells["O" + i].PutValue(dro["tri_kl"]);
                wsRekapitulace.Cells["O" + i].SetStyle(styleRow9, flagForAll);
                // Column P shows group 3's positive change as a share of D4. The IF guard returns
                // 0 when D4 is 0 instead of a division error. For example, O14 = 3,000,000 and D4
                // = 60,000,000 give 0.05, which the percentage style shows as 5.00%.
                wsRekapitulace.Cells["P" + i].Formula = "= IF(D4=0,0, (O" + i + "/D4))";
                wsRekapitulace.Cells["P" + i].SetStyle(styleRow9Number10, flagForAll);
                zbvCellStyle = wsRekapitulace.Cells["P" + i].GetStyle();
                zbvCellStyle.ForegroundColor = colorZelena2;
                zbvCellStyle.Font.IsBold = true;
                wsRekapitulace.Cells["P" + i].SetStyle(zbvCellStyle, false);
                wsRekapitulace.Cells["Q" + i].Formula = "=N" + i + "+O" + i;
                wsRekapitulace.Cells["Q" + i].SetStyle(styleRow9, flagForAll);
                wsRekapitulace.Cells["R" + i].PutValue(dro["ctyri_zap"]);
                wsRekapitulace.Cells["R" + i].SetStyle(styleRow9, flagForAll);
                wsRekapitulace.Cells["S" + i].PutValue(dro["ctyri_kl"]);
                wsRekapitulace.Cells["S" + i].SetStyle(styleRow9, flagForAll);
                // T is group 4's positive change over D4, with the same zero guard as column P,
                // and it uses the percentage style.
                wsRekapitulace.Cells["T" + i].Formula = "=IF(D4=0, 0, (S" + i + "/D4))";
                wsRekapitulace.Cells["T" + i].SetStyle(styleRow9Number10, flagForAll);
                zbvCellStyle = wsRekapitulace.Cells["U" + i].GetStyle();
                zbvCellStyle.ForegroundColor = colorZelena3;
                zbvCellStyle.Font.IsBold = true;
                wsRekapitulace.Cells["U" + i].SetStyle(zbvCellStyle, false);
                wsRekapitulace.Cells["U" + i].Formula = "=R" + i + "+S" + i;
                wsRekapitulace.Cells["U" + i].SetStyle(styleRow9, flagForAll);
                // Column V holds the group 5 amount. W shows it as a share of D4, and its total
                // V13 drives every group-5 limit check in V4 to W7.
                wsRekapitulace.Cells["V" + i].PutValue(dro["pet"]);
                wsRekapitulace.Cells["V" + i].SetStyle(styleRow9, flagForAll);
                wsRekapitulace.Cells["W" + i].Formula = "=IF(D4=0,0,  (V" + i + "/D4))";
                wsRekapitulace.Cells["W" + i].SetStyle(styleRow9Number10, flagForAll);
                zbvCellStyle = wsRekapitulace.Cells["W" + i].GetStyle();
                zbvCellStyle.ForegroundColor = colorZluta4;
                zbvCellStyle.Font.IsBold = true;
                wsRekapitulace.Cells["W" + i].SetStyle(zbvCellStyle, false);
                wsRekapitulace.Cells["X" + i].PutValue(dro["sest"]);
                wsRekapitulace.Cells["X" + i].SetStyle(styleRow9, flagForAll);
                // After the loop, i points one row past the last data row. With three records,
                // rows 14 to 16 are filled and i ends at 17. With no records, i stays 14.
                i++;
            }
            //SPOLECNE PRO VSECHNY SO
            wsRekapitulace.Cells["A" + (i +2)].PutValue("Poznámka:");
            Style styleA20;
            styleA20 = wsRekapitulace.Cells["A" + (i + 2)].GetStyle();
            styleA20.Font.IsBold = true;
            styleA20.Font.Size = 12;
            wsRekapitulace.Cells["A" +(i +2)].SetStyle(styleA20, false);
            wsRekapitulace.Cells["C" + (i + 2)].PutValue("Formulář má informativní charakter a zobrazuje stav k datu předložení Evidenčního listu vyhrazené změny, Evidenčního listu smluvních kompenzačních nároků či Změnového listu ke schválení.");
            Style styleC20;
            styleC20 = wsRekapitulace.Cells["C" + (i + 2)].GetStyle();
            styleC20.Font.IsBold = true;
            styleC20.Font.Size = 10;
            wsRekapitulace.Cells["C" + (i + 2)].SetStyle(styleC20, false);
            // Row 13 is the totals row. It is filled only now because its SUM ranges end at the
            // last data row, i - 1.
            wsRekapitulace.Cells["A13"].SetStyle(styleRow9LeftBorder);
            wsRekapitulace.Cells["B13"].SetStyle(styleRow9LeftBorder);
            wsRekapitulace.Cells["C13"].PutValue(".....................................................................................");
            wsRekapitulace.Cells["C13"].SetStyle(styleRow9LeftBorder);

            // With data in rows 14 to 16, this builds "=SUM(D14:D16)". The same range form is used
            // for every summed column (D, E, G, H, I, K, L, N, O, R, S, V, X).
            wsRekapitulace.Cells["D13"].Formula = "=SUM(D14:D" + (i - 1)+")";
            wsRekapitulace.Cells["D13"].SetStyle(styleRow9, flagForAll);
            wsRekapitulace.Cells["E13"].Formula = "=SUM(E14:E" + (i - 1)+")";
            wsRekapitulace.Cells["E13"].SetStyle(styleRow9, flagForAll);
            // F13, J13, M13, Q13 and U13 add their neighbouring totals in the same way as the
            // per-row formulas, instead of summing their own columns.
            wsRekapitulace.Cells["F13"].Formula = "=D13+E13";
            wsRekapitulace.Cells["F13"].SetStyle(styleRow9, flagForAll);
            wsRekapitulace.Cells["G13"].Formula = "=SUM(G14:G" + (i - 1)+")";
            wsRekapitulace.Cells["G13"].SetStyle(styleRow9, flagForAll);
            wsRekapitulace.Cells["H13"].Formula = "=SUM(H14:H" + (i - 1) + ")";
            wsRekapitulace.Cells["H13"].SetStyle(styleRow9, flagForAll);
            wsRekapitulace.Cells["I13"].Formula = "=SUM(I14:I" + (i - 1) + ")";
            wsRekapitulace.Cells["I13"].SetStyle(styleRow9, flagForAll);
            wsRekapitulace.Cells["J13"].Formula = "=H13+I13";
            wsRekapitulace.Cells["J13"].SetStyle(styleRow9, flagForAll);
            wsRekapitulace.Cells["K13"].Formula = "=SUM(K14:K" + (i - 1) + ")";
            wsRekapitulace.Cells["K13"].SetStyle(styleRow9, flagForAll);
            wsRekapitulace.Cells["L13"].Formula = "=SUM(L14:L" + (i - 1) + ")";
            wsRekapitulace.Cells["L13"].SetStyle(styleRow9, flagForAll);
            wsRekapitulace.Cells["M13"].Formula = "=K13+L13";
            wsRekapitulace.Cells["M13"].SetStyle(styleRow9, flagForAll);
            wsRekapitulace.Cells["N13"].Formula = "=SUM(N14:N" + (i - 1) + ")";
            wsRekapitulace.Cells["N13"].SetStyle(styleRow9, flagForAll);
            wsRekapitulace.Cells["O13"].Formula = "=SUM(O14:O" + (i - 1) + ")";
            wsRekapitulace.Cells["O13"].SetStyle(styleRow9, flagForAll);
            // The totals-row shares in P13, T13 and W13 divide the column totals by D4, with the
            // same zero guard as the data rows.
            wsRekapitulace.Cells["P13"].Formula = "=IF(D4=0,0,  (O13/D4))";
            wsRekapitulace.Cells["P13"].SetStyle(styleRow9Number10, flagForAll);
            wsRekapitulace.Cells["Q13"].Formula = "=N13+O13";
            wsRekapitulace.Cells["Q13"].SetStyle(styleRow9, flagForAll);
            wsRekapitulace.Cells["R13"].Formula = "=SUM(R14:R" + (i - 1) + ")";
            wsRekapitulace.Cells["R13"].SetStyle(styleRow9, flagForAll);
            wsRekapitulace.Cells["S13"].Formula = "=SUM(S14:S" + (i - 1) + ")";
            wsRekapitulace.Cells["S13"].SetStyle(styleRow9, flagForAll);
            wsRekapitulace.Cells["T13"].Formula = "= IF(D4=0,0, (S13/D4))";
            wsRekapitulace.Cells["T13"].SetStyle(styleRow9Number10, flagForAll);
            wsRekapitulace.Cells["U13"].Formula = "=R13+S13";
            wsRekapitulace.Cells["U13"].SetStyle(styleRow9, flagForAll);
            wsRekapitulace.Cells["V13"].Formula = "=SUM(V14:V" + (i - 1) + ")";
            wsRekapitulace.Cells["V13"].SetStyle(styleRow9, flagForAll);
            wsRekapitulace.Cells["W13"].Formula = "= IF(D4=0,0, (V13/D4))";
            wsRekapitulace.Cells["W13"].SetStyle(styleRow9Number10, flagForAll);
            wsRekapitulace.Cells["X13"].Formula = "=SUM(X14:X" + (i - 1) + ")";
            wsRekapitulace.Cells["X13"].SetStyle(styleRow9, flagForAll);
            // This colours the totals row group by group, using the same colours as the header
            // bands in rows 9 to 12. Each cell reads back the style just set, so its border and
            // number format stay. A to F use colorZluta3.
            zbvCellStyle = wsRekapitulace.Cells["A13"].GetStyle();
            zbvCellStyle.ForegroundColor = colorZluta3;
            zbvCellStyle.Font.IsBold = true;
            wsRekapitulace.Cells["A13"].SetStyle(zbvCellStyle, false);
            zbvCellStyle = wsRekapitulace.Cells["B13"].GetStyle();
            zbvCellStyle.ForegroundColor = colorZluta3;
            zbvCellStyle.Font.IsBold = true;
            wsRekapitulace.Cells["B13"].SetStyle(zbvCellStyle, false);
            zbvCellStyle = wsRekapitulace.Cells["C13"].GetStyle();
            zbvCellStyle.ForegroundColor = colorZluta3;
            zbvCellStyle.Font.IsBold = true;
            wsRekapitulace.Cells["C13"].SetStyle(zbvCellStyle, false);
            zbvCellStyle = wsRekapitulace.Cells["D13"].GetStyle();
            zbvCellStyle.Font.IsBold = true;
            zbvCellStyle.ForegroundColor = colorZluta3;
            wsRekapitulace.Cells["D13"].SetStyle(zbvCellStyle, false);
            zbvCellStyle = wsRekapitulace.Cells["E13"].GetStyle();
            zbvCellStyle.ForegroundColor = colorZluta3;
            zbvCellStyle.Font.IsBold = true;
            wsRekapitulace.Cells["E13"].SetStyle(zbvCellStyle, false);
            zbvCellStyle = wsRekapitulace.Cells["F13"].GetStyle();
            zbvCellStyle.ForegroundColor = colorZluta3;
            zbvCellStyle.Font.IsBold = true;
            wsRekapitulace.Cells["F13"].SetStyle(zbvCellStyle, false);
            zbvCellStyle = wsRekapitulace.Cells["G13"].GetStyle();
            zbvCellStyle.ForegroundColor = colorZelena;
            zbvCellStyle.Font.IsBold = true;
            wsRekapitulace.Cells["G13"].SetStyle(zbvCellStyle, false);
            wsRekapitulace.Cells.CreateRange("H9", "M9");
            zbvCellStyle = wsRekapitulace.Cells["H13"].GetStyle();
            zbvCellStyle.ForegroundColor = colorZluta2;
            zbvCellStyle.Font.IsBold = true;
            wsRekapitulace.Cells["H13"].SetStyle(zbvCellStyle, false);
            zbvCellStyle = wsRekapitulace.Cells["I13"].GetStyle();
            zbvCellStyle.ForegroundColor = colorZluta2;
            zbvCellStyle.Font.IsBold = true;
            wsRekapitulace.Cells["I13"].SetStyle(zbvCellStyle, false);
            zbvCellStyle = wsRekapitulace.Cells["J13"].GetStyle();
            zbvCellStyle.ForegroundColor = colorZluta2;
            zbvCellStyle.Font.IsBold = true;
            wsRekapitulace.Cells["J13"].SetStyle(zbvCellStyle, false);
            zbvCellStyle = wsRekapitulace.Cells["K13"].GetStyle();
            zbvCellStyle.ForegroundColor = colorZluta;
            zbvCellStyle.Font.IsBold = true;
            wsRekapitulace.Cells["K13"].SetStyle(zbvCellStyle, false);
            zbvCellStyle = wsRekapitulace.Cells["L13"].GetStyle();
            zbvCellStyle.ForegroundColor = colorZluta;
            zbvCellStyle.Font.IsBold = true;
            wsRekapitulace.Cells["L13"].SetStyle(zbvCellStyle, false);
            zbvCellStyle = wsRekapitulace.Cells["M13"].GetStyle();
            zbvCellStyle.ForegroundColor = colorZluta;
            zbvCellStyle.Font.IsBold = true;
            wsRekapitulace.Cells["M13"].SetStyle(zbvCellStyle, false);
            zbvCellStyle = wsRekapitulace.Cells["N13"].GetStyle();
            zbvCellStyle.ForegroundColor = colorZelena2;
            zbvCellStyle.Font.IsBold = true;
            wsRekapitulace.Cells["N13"].SetStyle(zbvCellStyle, false);
            zbvCellStyle = wsRekapitulace.Cells["O13"].GetStyle();
            zbvCellStyle.ForegroundColor = colorZelena2;
            zbvCellStyle.Font.IsBold = true;
            wsRekapitulace.Cells["O13"].SetStyle(zbvCellStyle, false);
            zbvCellStyle = wsRekapitulace.Cells["P13"].GetStyle();
            zbvCellStyle.ForegroundColor = colorZelena2;
            zbvCellStyle.Font.IsBold = true;
            wsRekapitulace.Cells["P13"].SetStyle(zbvCellStyle, false);
            zbvCellStyle = wsRekapitulace.Cells["Q13"].GetStyle();
            zbvCellStyle.ForegroundColor = colorZelena2;
            zbvCellStyle.Font.IsBold = true;
            wsRekapitulace.Cells["Q13"].SetStyle(zbvCellStyle, false);
            zbvCellStyle = wsRekapitulace.Cells["R13"].GetStyle();
            zbvCellStyle.ForegroundColor = colorZelena3;
            zbvCellStyle.Font.IsBold = true;
            wsRekapitulace.Cells["R13"].SetStyle(zbvCellStyle, false);
            zbvCellStyle = wsRekapitulace.Cells["S13"].GetStyle();
            zbvCellStyle.ForegroundColor = colorZelena3;
            zbvCellStyle.Font.IsBold = true;
            wsRekapitulace.Cells["S13"].SetStyle(zbvCellStyle, false);
            zbvCellStyle = wsRekapitulace.Cells["T13"].GetStyle();
            zbvCellStyle.ForegroundColor = colorZelena3;
            zbvCellStyle.Font.IsBold = true;
            wsRekapitulace.Cells["T13"].SetStyle(zbvCellStyle, false);
            zbvCellStyle = wsRekapitulace.Cells["U13"].GetStyle();
            zbvCellStyle.ForegroundColor = colorZelena3;
            zbvCellStyle.Font.IsBold = true;
            wsRekapitulace.Cells["U13"].SetStyle(zbvCellStyle, false);
            zbvCellStyle = wsRekapitulace.Cells["V13"].GetStyle();
            zbvCellStyle.ForegroundColor = colorZluta4;
            zbvCellStyle.Font.IsBold = true;
            wsRekapitulace.Cells["V13"].SetStyle(zbvCellStyle, false);
            zbvCellStyle = wsRekapitulace.Cells["W13"].GetStyle();
            zbvCellStyle.ForegroundColor = colorZluta4;
            zbvCellStyle.Font.IsBold = true;
            wsRekapitulace.Cells["W13"].SetStyle(zbvCellStyle, false);
            zbvCellStyle = wsRekapitulace.Cells["X13"].GetStyle();
            zbvCellStyle.ForegroundColor = colorZelena4;
            zbvCellStyle.Font.IsBold = true;
            wsRekapitulace.Cells["X13"].SetStyle(zbvCellStyle, false);
            // D5 is the current contract amount: D4 plus the negative total D13 and the positive
            // total E13. For example, D4 = 100,000,000, D13 = -2,000,000 and E13 = 5,000,000 give
            // 103,000,000. D6 then shows 1.03, which displays as 103.00%.
            wsRekapitulace.Cells["D5"].Formula = "= D4+D13+E13";
            wsRekapitulace.Cells["D6"].Formula = "= IF(D4=0,0,  D5/D4)";
            // D7 and D8 are the net sums of groups 1 and 2 (J13 and M13) as a share of D4. They
            // return 0 when D4 is 0.
            wsRekapitulace.Cells["D7"].Formula = "= IF(D4=0,0,  J13/D4)";
            wsRekapitulace.Cells["D8"].Formula = "= IF(D4=0,0,  M13/D4)";
            // D9 is 15 % of D4. The group-5 limit cells V5 and V6 read it.
            wsRekapitulace.Cells["D9"].Formula = " = D4*0.15";
            // L4 adds the net sums of groups 3 and 4, L5 gives that sum as a share of D4, and L6
            // is 30 % of D4. For example, Q13 = 12,000,000, U13 = 8,000,000 and D4 = 100,000,000
            // give L4 = 20,000,000, L5 = 20.00% and L6 = 30,000,000.
            wsRekapitulace.Cells["L4"].Formula = "= Q13+U13";
            wsRekapitulace.Cells["L5"].Formula = "= IF(D4=0,0,  L4/D4)";
            wsRekapitulace.Cells["L6"].Formula = "= D4*0.3";
            // R4 and R5 are the positive totals of groups 3 and 4 divided by D4. R6 is half of D4,
            // the amount the P6 caption sets against them.
            wsRekapitulace.Cells["R4"].Formula = "= IF(D4=0,0,  O13/D4)";
            wsRekapitulace.Cells["R5"].Formula = "= IF(D4=0,0,  S13/D4)";
            wsRekapitulace.Cells["R6"].Formula = "= D4*0.5";
            // W4 checks the share first. If V13/D4 is above 15 %, it shows text. Otherwise, if V13
            // is above V5, it shows text built from V5. Otherwise it shows the share itself. For
            // example, D4 = 100,000,000 and V13 = 10,000,000 give 0.10, shown as 10.00%. When V5
            // is capped, the second branch can fire first: V5 = 149,224,000 and V13 = 150,000,000
            // with D4 = 1,200,000,000 give 12.5 %, yet the limit text appears.
            wsRekapitulace.Cells["W4"].Formula = "=IF((V13/D4)>15%,\"limit 15 % překročen\",IF(V13>V5,CONCATENATE(\"limit \",TEXT(V5,\"0 000Kč\"),\" překročen\"),V13/D4))";
            // V5 is D9 capped at 149,224,000. For example, D4 = 100,000,000 gives D9 = 15,000,000
            // and V5 = 15,000,000. D4 = 1,200,000,000 gives D9 = 180,000,000, so V5 = 149,224,000.
            wsRekapitulace.Cells["V5"].Formula = "=IF(D9>=149224000,149224000,D9)";
            // Shows the group-5 total V13 while it is within V5, and a text message once it is
            // above V5. $V$5 is absolute, so copying the formula keeps pointing at V5.
            wsRekapitulace.Cells["W5"].Formula = "=IF(V13>V5,CONCATENATE(\"limit \",TEXT($V$5,\"0 000Kč\"),\" překročen\"),V13)";
            // V6 uses the same formula as V5. W6 and the message cascade in W7 read it for the
            // amount left.
            wsRekapitulace.Cells["V6"].Formula = "=IF(D9>=149224000,149224000,D9)";
            // W6 is the amount still available: 15,000,000 - 10,000,000 = 5,000,000. It turns
            // negative once V13 is above V6.
            wsRekapitulace.Cells["W6"].Formula = "= V6 - V13";
            // The message cascade is: both limits exceeded, then only the 15% share exceeded, then
            // the absolute cap reached or exceeded, otherwise "OK v limitu". The amounts in the
            // messages use ABS(V6 - V13), so they state the size of the gap whatever its sign. V13
            // equal to V5 already counts as exceeded in the third branch.
            wsRekapitulace.Cells["W7"].Formula = "=IF(AND((V13/D4)>15%,V13>V5),\"Překročeny všechny limity !!!\",IF((V13/D4)>15%,CONCATENATE(\" Překročen limit 15 % o \",TEXT(ABS(V6-V13),\"0 000Kč\")),IF(OR(W5=\"limit překročen\",V13>=V5),CONCATENATE(\" Překročen limit \",TEXT(V5,\"0 000Kč\"),\" o \",TEXT(ABS(V6-V13),\"0 000Kč\")),\"OK v limitu\")))";
             // The formula cells get the bordered right-aligned numeric style. The ratio cells D6
             // to D8, L5, R4, R5 and W4 then switch to the percentage format with a
             // read-modify-write, so a value such as 0.2 shows as 20.00%. D9 keeps the money
             // format instead.
             wsRekapitulace.Cells["D5"].SetStyle(styleNadpisTabulkaVpravo11BorderCislo);
            wsRekapitulace.Cells["D6"].SetStyle(styleNadpisTabulkaVpravo11BorderCislo);
            Style cislo10;
            cislo10 = wsRekapitulace.Cells["D6"].GetStyle();
            cislo10.Number = 10;
            wsRekapitulace.Cells["D6"].SetStyle(cislo10, true);
            wsRekapitulace.Cells["D7"].SetStyle(styleNadpisTabulkaVpravo11BorderCislo);
            cislo10 = wsRekapitulace.Cells["D7"].GetStyle();
            cislo10.Number = 10;
            wsRekapitulace.Cells["D7"].SetStyle(cislo10, true);
            wsRekapitulace.Cells["D8"].SetStyle(styleNadpisTabulkaVpravo11BorderCislo);
            cislo10 = wsRekapitulace.Cells["D8"].GetStyle();
            cislo10.Number = 10;
            wsRekapitulace.Cells["D8"].SetStyle(cislo10, true);
            wsRekapitulace.Cells["D9"].SetStyle(styleNadpisTabulkaVpravo11BorderCislo);
            // D9 is an amount, not a ratio, so it gets the decimal-aware money format again
            // instead of the percentage format.
            cislo10 = wsRekapitulace.Cells["D9"].GetStyle();
            cislo10.Custom = strNumberCislo;
            wsRekapitulace.Cells["D9"].SetStyle(cislo10, true);
            wsRekapitulace.Cells["L4"].SetStyle(styleNadpisTabulkaVpravo11BorderCislo);
            wsRekapitulace.Cells["L5"].SetStyle(styleNadpisTabulkaVpravo11BorderCislo);
            cislo10 = wsRekapitulace.Cells["L5"].GetStyle();
            cislo10.Number = 10;
            wsRekapitulace.Cells["L5"].SetStyle(cislo10, true);
            wsRekapitulace.Cells["L6"].SetStyle(styleNadpisTabulkaVpravo11BorderCislo);
            wsRekapitulace.Cells["R4"].SetStyle(styleNadpisTabulkaVpravo11BorderCislo);
            cislo10 = wsRekapitulace.Cells["R4"].GetStyle();
            cislo10.Number = 10;
            wsRekapitulace.Cells["R4"].SetStyle(cislo10, true);
            wsRekapitulace.Cells["R5"].SetStyle(styleNadpisTabulkaVpravo11BorderCislo);
            cislo10 = wsRekapitulace.Cells["R5"].GetStyle();
            cislo10.Number = 10;
            wsRekapitulace.Cells["R5"].SetStyle(cislo10, true);
            wsRekapitulace.Cells["R6"].SetStyle(styleNadpisTabulkaVpravo11BorderCislo);
            wsRekapitulace.Cells["W4"].SetStyle(styleNadpisTabulkaVpravo11BorderCislo);
            cislo10 = wsRekapitulace.Cells["W4"].GetStyle();
            cislo10.Number = 10;
            wsRekapitulace.Cells["W4"].SetStyle(cislo10, true);
            wsRekapitulace.Cells["W5"].SetStyle(styleNadpisTabulkaVpravo11BorderCislo);
            wsRekapitulace.Cells["W6"].SetStyle(styleNadpisTabulkaVpravo11BorderCislo);
            // A4 and B4 get only a top border, added to their current style. This closes the top
            // edge of the label block that sits next to the bordered captions in column C.
            Style styleA4;
            styleA4 = wsRekapitulace.Cells["A4"].GetStyle();
            styleA4.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
            wsRekapitulace.Cells["A4"].SetStyle(styleA4, true);
            Style styleB4;
            styleB4 = wsRekapitulace.Cells["B4"].GetStyle();
            styleB4.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
            wsRekapitulace.Cells["B4"].SetStyle(styleB4, true);
            // The summary cells take their group's band colour. C7 and D7 get group 1's
            // colorZluta2, C8 and D8 get group 2's colorZluta, and C9 and D9 get colorZelena.
            Style styleC7;
            styleC7 = wsRekapitulace.Cells["C7"].GetStyle();
            styleC7.ForegroundColor = colorZluta2;
            wsRekapitulace.Cells["C7"].SetStyle(styleC7, true);
            Style styleD7;
            styleD7 = wsRekapitulace.Cells["D7"].GetStyle();
            styleD7.ForegroundColor = colorZluta2;
            wsRekapitulace.Cells["D7"].SetStyle(styleD7, true);
            Style styleC8;
            styleC8 = wsRekapitulace.Cells["C8"].GetStyle();
            styleC8.ForegroundColor = colorZluta;
            wsRekapitulace.Cells["C8"].SetStyle(styleC8, true);
            Style styleC9;
            styleC9 = wsRekapitulace.Cells["C9"].GetStyle();
            styleC9.ForegroundColor = colorZelena;
            wsRekapitulace.Cells["C9"].SetStyle(styleC9, true);
            Style styleD8;
            styleD8 = wsRekapitulace.Cells["D8"].GetStyle();
            styleD8.ForegroundColor = colorZluta;
            wsRekapitulace.Cells["D8"].SetStyle(styleD8, true);
            Style styleD9;
            styleD9 = wsRekapitulace.Cells["D9"].GetStyle();
            styleD9.ForegroundColor = colorZelena;
            wsRekapitulace.Cells["D9"].SetStyle(styleD9, true);
            // G5 to L5, the row holding the 30 % share in L5, are filled orange. This includes the
            // merged caption H5:K5.
            Style styleG5;
            styleG5 = wsRekapitulace.Cells["G5"].GetStyle();
            styleG5.ForegroundColor = colorOranzova;
            wsRekapitulace.Cells["G5"].SetStyle(styleG5, true);
            Style styleH5;
            styleH5 = wsRekapitulace.Cells["H5"].GetStyle();
            styleH5.ForegroundColor = colorOranzova;
            wsRekapitulace.Cells["H5"].SetStyle(styleH5, true);
            Style styleI5;
            styleI5 = wsRekapitulace.Cells["I5"].GetStyle();
            styleI5.ForegroundColor = colorOranzova;
            wsRekapitulace.Cells["I5"].SetStyle(styleI5, true);
            Style styleJ5;
            styleJ5 = wsRekapitulace.Cells["J5"].GetStyle();
            styleJ5.ForegroundColor = colorOranzova;
            wsRekapitulace.Cells["J5"].SetStyle(styleJ5, true);
            Style styleK5;
            styleK5 = wsRekapitulace.Cells["K5"].GetStyle();
            styleK5.ForegroundColor = colorOranzova;
            wsRekapitulace.Cells["K5"].SetStyle(styleK5, true);
            Style styleL5;
            styleL5 = wsRekapitulace.Cells["L5"].GetStyle();
            styleL5.ForegroundColor = colorOranzova;
            wsRekapitulace.Cells["L5"].SetStyle(styleL5, true);  

            // This draws a medium outline on the top, left and bottom of the O4:O6 label column.
            // The second range then adds a bottom edge to O4:O5, which draws a line between O5 and
            // O6.
            Aspose.Cells.Range range = wsRekapitulace.Cells.CreateRange("O4", "O6");
            range.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
            range.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            range.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);

            range = wsRekapitulace.Cells.CreateRange("O4", "O5");
            range.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);

            // O4 to R4 take group 3's colour and O5 to R5 group 4's colour, matching the R4 and R5
            // ratios they hold and caption.
            Style styleO4;
            styleO4 = wsRekapitulace.Cells["O4"].GetStyle();
            styleO4.ForegroundColor = colorZelena2;
            wsRekapitulace.Cells["O4"].SetStyle(styleO4, true);
            Style styleP4;
            styleP4 = wsRekapitulace.Cells["P4"].GetStyle();
            styleP4.ForegroundColor = colorZelena2;
            wsRekapitulace.Cells["P4"].SetStyle(styleP4, true);
            Style styleQ4;
            styleQ4 = wsRekapitulace.Cells["Q4"].GetStyle();
            styleQ4.ForegroundColor = colorZelena2;
            wsRekapitulace.Cells["Q4"].SetStyle(styleQ4, true);
            Style styleR4;
            styleR4 = wsRekapitulace.Cells["R4"].GetStyle();
            styleR4.ForegroundColor = colorZelena2;
            wsRekapitulace.Cells["R4"].SetStyle(styleR4, true);
            Style styleO5;
            styleO5 = wsRekapitulace.Cells["O5"].GetStyle();
            styleO5.ForegroundColor = colorZelena3;
            wsRekapitulace.Cells["O5"].SetStyle(styleO5, true);
            Style styleP5;
            styleP5 = wsRekapitulace.Cells["P5"].GetStyle();
            styleP5.ForegroundColor = colorZelena3;
            wsRekapitulace.Cells["P5"].SetStyle(styleP5, true);
            Style styleQ5;
            styleQ5 = wsRekapitulace.Cells["Q5"].GetStyle();
            styleQ5.ForegroundColor = colorZelena3;
            wsRekapitulace.Cells["Q5"].SetStyle(styleQ5, true);
            Style styleR5;
            styleR5 = wsRekapitulace.Cells["R5"].GetStyle();
            styleR5.ForegroundColor = colorZelena3;
            wsRekapitulace.Cells["R5"].SetStyle(styleR5, true);
            // T4 to W4 take group 5's colour because W4 holds the group-5 share check.
            Style styleT4;
            styleT4 = wsRekapitulace.Cells["T4"].GetStyle();
            styleT4.ForegroundColor = colorZluta4;
            wsRekapitulace.Cells["T4"].SetStyle(styleT4, true);
            Style styleU4;
            styleU4 = wsRekapitulace.Cells["U4"].GetStyle();
            styleU4.ForegroundColor = colorZluta4;
            wsRekapitulace.Cells["U4"].SetStyle(styleU4, true);
            Style styleV4;
            styleV4 = wsRekapitulace.Cells["V4"].GetStyle();
            styleV4.ForegroundColor = colorZluta4;
            wsRekapitulace.Cells["V4"].SetStyle(styleV4, true);
            Style styleW4;
            styleW4 = wsRekapitulace.Cells["W4"].GetStyle();
            styleW4.ForegroundColor = colorZluta4;
            wsRekapitulace.Cells["W4"].SetStyle(styleW4, true);

            

            // S5 and S6 had no style applied earlier, so their fill pattern is set to solid here
            // along with the colour. The other cells in S5 to W6 only get the colour on top of
            // their current style.
            Style styleS5;
            styleS5 = wsRekapitulace.Cells["S5"].GetStyle();
            styleS5.Pattern = BackgroundType.Solid;
            styleS5.ForegroundColor = colorZluta5;
            wsRekapitulace.Cells["S5"].SetStyle(styleS5, true);
            Style styleT5;
            styleT5 = wsRekapitulace.Cells["T5"].GetStyle();
            styleT5.ForegroundColor = colorZluta5;
            wsRekapitulace.Cells["T5"].SetStyle(styleT5, true);
            Style styleU5;
            styleU5 = wsRekapitulace.Cells["U5"].GetStyle();
            styleU5.ForegroundColor = colorZluta5;
            wsRekapitulace.Cells["U5"].SetStyle(styleU5, true);
            Style styleV5;
            styleV5 = wsRekapitulace.Cells["V5"].GetStyle();
            styleV5.ForegroundColor = colorZluta5;
            wsRekapitulace.Cells["V5"].SetStyle(styleV5, true);
            Style styleW5;
            styleW5 = wsRekapitulace.Cells["W5"].GetStyle();
            styleW5.ForegroundColor = colorZluta5;
            wsRekapitulace.Cells["W5"].SetStyle(styleW5, true);
            Style styleS6;
            styleS6 = wsRekapitulace.Cells["S6"].GetStyle();
            styleS6.Pattern = BackgroundType.Solid;
            styleS6.ForegroundColor = colorZluta5;
            wsRekapitulace.Cells["S6"].SetStyle(styleS6, true);
            Style styleT6;
            styleT6 = wsRekapitulace.Cells["T6"].GetStyle();           
            styleT6.ForegroundColor = colorZluta5;
            wsRekapitulace.Cells["T6"].SetStyle(styleT6, true);
            Style styleU6;
            styleU6 = wsRekapitulace.Cells["U6"].GetStyle();
            styleU6.ForegroundColor = colorZluta5;
            wsRekapitulace.Cells["U6"].SetStyle(styleU6, true);
            Style styleV6;
            styleV6 = wsRekapitulace.Cells["V6"].GetStyle();
            styleV6.ForegroundColor = colorZluta5;
            wsRekapitulace.Cells["V6"].SetStyle(styleV6, true);
            Style styleW6;
            styleW6 = wsRekapitulace.Cells["W6"].GetStyle();
            styleW6.ForegroundColor = colorZluta5;
            wsRekapitulace.Cells["W6"].SetStyle(styleW6, true);
            // This pass colours the heading rows 9 to 12 of groups 0 and 1, cell by cell, so every
            // cell inside a merged block gets the fill. G is colorZelena and H to J are
            // colorZluta2, the same colours used in row 13.
            for (int j = 9; j <= 12; j++)
            {
                Style row13G;
                row13G = wsRekapitulace.Cells["G"+j].GetStyle();
                row13G.ForegroundColor = colorZelena;
                wsRekapitulace.Cells["G" + j].SetStyle(row13G, true);
                Style row13H;
                row13H = wsRekapitulace.Cells["H" + j].GetStyle();
                row13H.ForegroundColor = colorZluta2;
                wsRekapitulace.Cells["H" + j].SetStyle(row13H, true);
                Style row13I;
                row13I = wsRekapitulace.Cells["I" + j].GetStyle();
                row13I.ForegroundColor = colorZluta2;
                wsRekapitulace.Cells["I" + j].SetStyle(row13I, true);
                Style row13J;
                row13J = wsRekapitulace.Cells["J" + j].GetStyle();
                row13J.ForegroundColor = colorZluta2;
                wsRekapitulace.Cells["J" + j].SetStyle(row13J, true);
            }
            // Group 2's columns K to M in rows 9 to 12 get colorZluta, matching K13 to M13.
            for (int j = 9; j <= 12; j++)
            {
                Style row13K;
                row13K = wsRekapitulace.Cells["K" + j].GetStyle();
                row13K.ForegroundColor = colorZluta;
                wsRekapitulace.Cells["K" + j].SetStyle(row13K, true);
                Style row13L;
                row13L = wsRekapitulace.Cells["L" + j].GetStyle();
                row13L.ForegroundColor = colorZluta;
                wsRekapitulace.Cells["L" + j].SetStyle(row13L, true);
                Style row13M;
                row13M = wsRekapitulace.Cells["M" + j].GetStyle();
                row13M.ForegroundColor = colorZluta;
                wsRekapitulace.Cells["M" + j].SetStyle(row13M, true);
            }
            // Group 3's columns N to Q in rows 9 to 12 get colorZelena2, matching N13 to Q13 and
            // the R4 summary.
            for (int j = 9; j <= 12; j++)
            {
                Style row13N;
                row13N = wsRekapitulace.Cells["N" + j].GetStyle();
                row13N.ForegroundColor = colorZelena2;
                wsRekapitulace.Cells["N" + j].SetStyle(row13N, true);
                Style row13O;
                row13O = wsRekapitulace.Cells["O" + j].GetStyle();
                row13O.ForegroundColor = colorZelena2;
                wsRekapitulace.Cells["O" + j].SetStyle(row13O, true);
                Style row13P;
                row13P = wsRekapitulace.Cells["P" + j].GetStyle();
                row13P.ForegroundColor = colorZelena2;
                wsRekapitulace.Cells["P" + j].SetStyle(row13P, true);
                Style row13Q;
                row13Q = wsRekapitulace.Cells["Q" + j].GetStyle();
                row13Q.ForegroundColor = colorZelena2;
                wsRekapitulace.Cells["Q" + j].SetStyle(row13Q, true);
            }
            // Group 4's columns R to U in rows 9 to 12 get colorZelena3, matching R13 to U13 and
            // the R5 summary.
            for (int j = 9; j <= 12; j++)
            {
                Style row13R;
                row13R = wsRekapitulace.Cells["R" + j].GetStyle();
                row13R.ForegroundColor = colorZelena3;
                wsRekapitulace.Cells["R" + j].SetStyle(row13R, true);
                Style row13S;
                row13S = wsRekapitulace.Cells["S" + j].GetStyle();
                row13S.ForegroundColor = colorZelena3;
                wsRekapitulace.Cells["S" + j].SetStyle(row13S, true);
                Style row13T;
                row13T = wsRekapitulace.Cells["T" + j].GetStyle();
                row13T.ForegroundColor = colorZelena3;
                wsRekapitulace.Cells["T" + j].SetStyle(row13T, true);
                Style row13U;
                row13U = wsRekapitulace.Cells["U" + j].GetStyle();
                row13U.ForegroundColor = colorZelena3;
                wsRekapitulace.Cells["U" + j].SetStyle(row13U, true);
            }
            // Group 5's columns V and W get colorZluta4 and group 6's column X gets colorZelena4.
            // This is the last formatting step, and the method returns with the workbook unsaved.
            for (int j = 9; j <= 12; j++)
            {
                Style row13V;
                row13V = wsRekapitulace.Cells["V" + j].GetStyle();
                row13V.ForegroundColor = colorZluta4;
                wsRekapitulace.Cells["V" + j].SetStyle(row13V, true);
                Style row13W;
                row13W = wsRekapitulace.Cells["W" + j].GetStyle();
                row13W.ForegroundColor = colorZluta4;
                wsRekapitulace.Cells["W" + j].SetStyle(row13W, true);
                Style row13X;
                row13X = wsRekapitulace.Cells["X" + j].GetStyle();
                row13X.ForegroundColor = colorZelena4;
                wsRekapitulace.Cells["X" + j].SetStyle(row13X, true);
            }  
        }
    }
}
