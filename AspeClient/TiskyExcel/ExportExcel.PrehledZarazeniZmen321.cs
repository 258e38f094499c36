/*
 * Builds an Aspose.Cells workbook with one sheet that sorts construction changes into groups 0 to
 * 6 and tracks them against limits derived from the original contract price. ExportToExcel321
 * reads the first row of the "Stavba" table and of the table at index 0 for the project, the
 * "Skupiny" table for group captions, and the table at index 2 for one sheet row per data row. It
 * first builds the Style objects. It then writes the fixed header and legend area in rows 1 to 12,
 * the data rows from row 14 down, the totals in row 13, and the summary formulas in rows 4 to 9
 * that read those totals. Last it overlays fill colours so that each group's columns share one
 * colour band. Derived figures are written as Excel formulas, so the sheet recalculates when a
 * user edits the entered amounts.
 */
using System;
using System.Linq;
using System.Data;
using Aspose.Cells;
using System.Drawing;

namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {
        /// <summary>
        /// Fills AsposeBook and wsRekapitulace with the overview sheet; it returns nothing and
        /// saves nothing itself. A missing or empty "Stavba" table throws at the first read, before
        /// the workbook is created. A missing "Skupiny" table or table index 2 throws later, after
        /// the sheet already exists. The table at index 2 must supply the columns cesta, znacka,
        /// nazev_et, nazev, nula_zap, jedna_zap, jedna_kl, dva_zap, dva_kl, tri_zap, tri_kl,
        /// ctyri_zap, ctyri_kl, pet and sest.
        /// </summary>
        private void ExportToExcel321(DataSet dataSet)
        {
            // Fill colours as RGB values. Each change group gets one colour for its caption rows,
            // data ratios and totals: barvaZelena for group 0, barvaHneda for 1, barvaZluta for 2,
            // barvaSvetleSedobilla for 3, barvaBilaOranz for 4, barvaZovaZluta for 5 and
            // barvaBledeModra for 6. The remaining colours mark summary cells in rows 4 to 6.
            Color barvaZluta = Color.FromArgb(255, 199, 0);
            Color barvaHneda = Color.FromArgb(230, 184, 183);
            Color barvaSvetleZluta = Color.FromArgb(255, 255, 204);
            Color barvaZovaZluta = Color.FromArgb(255, 255, 0);
            Color barvaSvetleZelena = Color.FromArgb(216, 228, 188);
            Color barvaZelena = Color.FromArgb(146, 208, 80);
            Color barvaSvetleSedobilla = Color.FromArgb(197, 217, 241);
            Color barvaBilaOranz = Color.FromArgb(252, 213, 180);
            Color barvaBledeModra = Color.FromArgb(218, 238, 243);
            Color barvaOranz = Color.FromArgb(250, 141, 60);

            // Default amount format with no decimals. The spaces are literal characters between
            // digit placeholders, so the digits appear in groups of three separated by spaces.
            // This string is later placed on every amount style, so changing it here changes the
            // look of the whole sheet.
            String format = "### ### ### ##0";
            // Number of decimals to show, taken from the first "Stavba" row. Convert.ToInt32
            // throws on DBNull or on text that is not an integer. Any value other than 1 to 6,
            // including 0 and negatives, leaves the integer format above.
            int pocet_des_celk_oc_pr = Convert.ToInt32(dataSet.Tables["Stavba"].Rows[0]["pocet_des_celk_oc_pr"]);
            // These ifs compare against six different constants, so at most one of them fires. For
            // example, a value of 2 selects "### ### ### ##0.00", and 1234567.891 then shows as 1
            // 234 567.89, with the unused leading positions left blank.
            if (pocet_des_celk_oc_pr == 1)
            {
                format = "### ### ### ##0.0";
            }
            if (pocet_des_celk_oc_pr == 2)
            {
                format = "### ### ### ##0.00";
            }
            if (pocet_des_celk_oc_pr == 3)
            {
                format = "### ### ### ##0.000";
            }
            if (pocet_des_celk_oc_pr == 4)
            {
                format = "### ### ### ##0.0000";
            }
            if (pocet_des_celk_oc_pr == 5)
            {
                format = "### ### ### ##0.00000";
            }
            if (pocet_des_celk_oc_pr == 6)
            {
                format = "### ### ### ##0.000000";
            }

            // Title style for row 2. It is applied to every cell of A2:X2 before the merge, so
            // that the fill and the bottom border reach across the whole merged area.
            Style stRadek1 = new Style();
            stRadek1.Font.Size = 16;
            stRadek1.Font.IsBold = true;
            stRadek1.HorizontalAlignment = TextAlignmentType.Center;
            stRadek1.Font.Name = "Arial";
            stRadek1.Pattern = BackgroundType.Solid;
            stRadek1.ForegroundColor = barvaZluta;
            stRadek1.VerticalAlignment = TextAlignmentType.Center;
            stRadek1.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, System.Drawing.Color.Black);

            // Bold, left-aligned and borderless style for the project line in A3 and D3.
            Style stRadek3 = new Style();
            stRadek3.Font.Size = 16;
            stRadek3.Font.IsBold = true;
            stRadek3.HorizontalAlignment = TextAlignmentType.Left;
            stRadek3.Font.Name = "Arial";
            stRadek3.Pattern = BackgroundType.Solid;
            stRadek3.VerticalAlignment = TextAlignmentType.Center;

            // Small right-aligned style for the numbered captions in columns B, G, O and T of rows
            // 4 to 8. These captions give, as plain text, how each summary value is built.
            Style stRadek8 = new Style();
            stRadek8.Font.Size = 9;
            stRadek8.HorizontalAlignment = TextAlignmentType.Right;
            stRadek8.Font.Name = "Arial";
            stRadek8.Pattern = BackgroundType.Solid;
            stRadek8.VerticalAlignment = TextAlignmentType.Center;

            // Boxed, wrapped style with the amount format. It is used for the labels in C4 to C8,
            // the price in D4, and the limit captions in U4 to U6.
            Style stRadek11 = new Style();
            stRadek11.Font.Size = 11;
            stRadek11.Font.IsBold = true;
            stRadek11.HorizontalAlignment = TextAlignmentType.Left;
            stRadek11.Font.Name = "Arial";
            stRadek11.Pattern = BackgroundType.Solid;
            stRadek11.IsTextWrapped = true;
            stRadek11.VerticalAlignment = TextAlignmentType.Center;
            stRadek11.Custom = format;
            stRadek11.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            stRadek11.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            stRadek11.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            stRadek11.SetBorder(BorderType.TopBorder, CellBorderType.Medium, System.Drawing.Color.Black);

            // Centred, wrapped, boxed style for the merged limit captions in H4:K6 and P4:Q6. The
            // \n breaks in their texts only show because IsTextWrapped is set.
            Style stZeleneCislaPrekroceni = new Style();
            stZeleneCislaPrekroceni.Font.Size = 11;
            stZeleneCislaPrekroceni.Font.IsBold = true;
            stZeleneCislaPrekroceni.HorizontalAlignment = TextAlignmentType.Center;
            stZeleneCislaPrekroceni.Font.Name = "Arial";
            stZeleneCislaPrekroceni.Custom = format;
            stZeleneCislaPrekroceni.Pattern = BackgroundType.Solid;
            stZeleneCislaPrekroceni.IsTextWrapped = true;
            stZeleneCislaPrekroceni.VerticalAlignment = TextAlignmentType.Center;
            stZeleneCislaPrekroceni.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            stZeleneCislaPrekroceni.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            stZeleneCislaPrekroceni.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            stZeleneCislaPrekroceni.SetBorder(BorderType.TopBorder, CellBorderType.Medium, System.Drawing.Color.Black);

            // Style for the computed summary cells D5 to D9, L4 to L6, R4 to R6 and W4 to W6. It
            // carries the amount format. The cells that hold ratios get a percentage number format
            // on top of it after the formulas are written.
            Style stSkupiny = new Style();
            stSkupiny.Font.Size = 11;
            stSkupiny.Font.IsBold = true;
            stSkupiny.HorizontalAlignment = TextAlignmentType.Right;
            stSkupiny.Font.Name = "Arial";
            stSkupiny.Custom = format;
            stSkupiny.Pattern = BackgroundType.Solid;
            stSkupiny.VerticalAlignment = TextAlignmentType.Center;
            stSkupiny.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            stSkupiny.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            stSkupiny.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            stSkupiny.SetBorder(BorderType.TopBorder, CellBorderType.Medium, System.Drawing.Color.Black);

            // Large caption style for the merged "Skupiny změn" band across G8:X8.
            Style stRadekNejake22 = new Style();
            stRadekNejake22.Font.Size = 20;
            stRadekNejake22.Font.IsBold = true;
            stRadekNejake22.HorizontalAlignment = TextAlignmentType.Center;
            stRadekNejake22.Font.Name = "Arial";
            stRadekNejake22.Pattern = BackgroundType.Solid;
            stRadekNejake22.ForegroundColor = barvaSvetleZluta;
            stRadekNejake22.VerticalAlignment = TextAlignmentType.Center;
            stRadekNejake22.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            stRadekNejake22.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            stRadekNejake22.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            stRadekNejake22.SetBorder(BorderType.TopBorder, CellBorderType.Medium, System.Drawing.Color.Black);

            // Style for the group numbers "-0-" to "-6-" in row 9. The solid pattern lets the
            // later band loops show their colour here.
            Style stRadekNejake18 = new Style();
            stRadekNejake18.Font.Size = 16;
            stRadekNejake18.Font.IsBold = true;
            stRadekNejake18.HorizontalAlignment = TextAlignmentType.Center;
            stRadekNejake18.Font.Name = "Arial";
            stRadekNejake18.Pattern = BackgroundType.Solid;
            stRadekNejake18.VerticalAlignment = TextAlignmentType.Center;
            stRadekNejake18.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            stRadekNejake18.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            stRadekNejake18.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            stRadekNejake18.SetBorder(BorderType.TopBorder, CellBorderType.Medium, System.Drawing.Color.Black);

            // Wrapped style for the group names in row 10 and for the column numbering in row 12.
            // Rows 10 and 11 are set to 64.25 points later so that longer wrapped names fit.
            Style stRadekSkipiny17 = new Style();
            stRadekSkipiny17.Font.Size = 10;
            stRadekSkipiny17.Font.IsBold = true;
            stRadekSkipiny17.HorizontalAlignment = TextAlignmentType.Center;
            stRadekSkipiny17.Font.Name = "Arial";
            stRadekSkipiny17.Pattern = BackgroundType.Solid;
            stRadekSkipiny17.IsTextWrapped = true;
            stRadekSkipiny17.VerticalAlignment = TextAlignmentType.Center;
            stRadekSkipiny17.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            stRadekSkipiny17.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            stRadekSkipiny17.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            stRadekSkipiny17.SetBorder(BorderType.TopBorder, CellBorderType.Medium, System.Drawing.Color.Black);

            // Header style for row 11. Its captions contain several \n breaks, and without
            // wrapping they would show on one line.
            Style stRadek18 = new Style();
            stRadek18.Font.Size = 9;
            stRadek18.Font.IsBold = true;
            stRadek18.HorizontalAlignment = TextAlignmentType.Center;
            stRadek18.Font.Name = "Arial";
            stRadek18.Pattern = BackgroundType.Solid;
            stRadek18.IsTextWrapped = true;
            stRadek18.VerticalAlignment = TextAlignmentType.Center;
            stRadek18.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            stRadek18.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            stRadek18.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            stRadek18.SetBorder(BorderType.TopBorder, CellBorderType.Medium, System.Drawing.Color.Black);

            // Left-aligned text style for columns A to C of the data rows and of the totals row
            // 13.
            Style stRadek21 = new Style();
            stRadek21.Font.Size = 9;
            stRadek21.HorizontalAlignment = TextAlignmentType.Left;
            stRadek21.Font.Name = "Arial";
            stRadek21.Pattern = BackgroundType.Solid;
            stRadek21.Custom = format;
            stRadek21.VerticalAlignment = TextAlignmentType.Center;
            stRadek21.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            stRadek21.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            stRadek21.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            stRadek21.SetBorder(BorderType.TopBorder, CellBorderType.Medium, System.Drawing.Color.Black);

            // Centred number style with the amount format, for the entered and summed amounts in
            // data rows and totals.
            Style stRadek25 = new Style();
            stRadek25.Font.Size = 9;
            stRadek25.HorizontalAlignment = TextAlignmentType.Center;
            stRadek25.Font.Name = "Arial";
            stRadek25.Pattern = BackgroundType.Solid;
            stRadek25.Custom = format;
            stRadek25.VerticalAlignment = TextAlignmentType.Center;
            stRadek25.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            stRadek25.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            stRadek25.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            stRadek25.SetBorder(BorderType.TopBorder, CellBorderType.Medium, System.Drawing.Color.Black);

            // Style for the ratio cells in columns P, T and W. Number 10 is Excel's built-in
            // percentage format with two decimals.
            Style stRadek26 = new Style();
            stRadek26.Font.Size = 9;
            stRadek26.HorizontalAlignment = TextAlignmentType.Center;
            stRadek26.Font.Name = "Arial";
            stRadek26.Pattern = BackgroundType.Solid;
            stRadek26.Custom = format;
            stRadek26.Number = 10;
            stRadek26.VerticalAlignment = TextAlignmentType.Center;
            stRadek26.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            stRadek26.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            stRadek26.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            stRadek26.SetBorder(BorderType.TopBorder, CellBorderType.Medium, System.Drawing.Color.Black);

            // With All set, every ApplyStyle or SetStyle call that passes this flag applies all
            // properties of the style, not only selected ones.
            StyleFlag flagOpacity = new StyleFlag();
            flagOpacity.All = true;
            // A new workbook comes with a default sheet. Clearing it first makes the added sheet
            // the only one, at index 0, which is why the next lines can fetch it by index.
            AsposeBook = new Workbook();
            AsposeBook.Worksheets.Clear();

            AsposeBook.Worksheets.Add("Přehled zařazení změn do skupin");
            // AsposeBook and wsRekapitulace are assigned here, not declared, so the built workbook
            // and sheet stay available on the instance after the method returns.
            wsRekapitulace = AsposeBook.Worksheets[0];
            wsRekapitulace.Cells["U1"].PutValue("Příloha č. 10 dle SGŘ 18/2016");

            //Název a evidenční číslo Stavby:
            wsRekapitulace.Cells["A3"].PutValue("Název a evidenční číslo Stavby:");
            wsRekapitulace.Cells["A3"].SetStyle(stRadek3);
            // Joins the trimmed znacka of "Stavba" and the trimmed nazev from the first row of
            // table 0 with a hyphen. For example, "123 " and "Most " give "123-Most".
            wsRekapitulace.Cells["D3"].PutValue(dataSet.Tables["Stavba"].Rows[0]["znacka"].ToString().TrimEnd() + "-" + dataSet.Tables[0].Rows[0]["nazev"].ToString().TrimEnd());
            wsRekapitulace.Cells["D3"].SetStyle(stRadek3);

            //PŘEHLED ZAŘAZENÍ ZMĚN DO SKUPIN(údaje v Kč bez DPH)
            wsRekapitulace.Cells["A2"].PutValue("PŘEHLED ZAŘAZENÍ ZMĚN DO SKUPIN (údaje v Kč bez DPH)");
            // The title is styled cell by cell over A2:X2 and then merged from row index 1, column
            // 0, across 23 columns. Merge takes zero-based row and column indices followed by
            // counts.
            wsRekapitulace.Cells.CreateRange("A2", "X2").ApplyStyle(stRadek1, flagOpacity);
            wsRekapitulace.Cells.Merge(1, 0, 1, 23);

            // These legend entries are strings, so Excel shows them as text and never evaluates
            // them. They describe the summary cells in words, using numbered references.
            wsRekapitulace.Cells["B4"].PutValue("1");
            wsRekapitulace.Cells["B4"].SetStyle(stRadek8);
            wsRekapitulace.Cells["B5"].PutValue("2=1+18+19");
            wsRekapitulace.Cells["B5"].SetStyle(stRadek8);
            wsRekapitulace.Cells["B6"].PutValue("3=(2/1)*100");
            wsRekapitulace.Cells["B6"].SetStyle(stRadek8);
            wsRekapitulace.Cells["B7"].PutValue("4=(25/1)*100");
            wsRekapitulace.Cells["B7"].SetStyle(stRadek8);
            wsRekapitulace.Cells["B8"].PutValue("5=(28/1)*100");
            wsRekapitulace.Cells["B8"].SetStyle(stRadek8);

            wsRekapitulace.Cells["G4"].PutValue("6=32+36");
            wsRekapitulace.Cells["G4"].SetStyle(stRadek8);
            wsRekapitulace.Cells["G5"].PutValue("7=(6/1)*100");
            wsRekapitulace.Cells["G5"].SetStyle(stRadek8);
            wsRekapitulace.Cells["G6"].PutValue("8=1*0,3");
            wsRekapitulace.Cells["G6"].SetStyle(stRadek8);

            wsRekapitulace.Cells["O4"].PutValue("9=(30/1)*100");
            wsRekapitulace.Cells["O4"].SetStyle(stRadek8);
            wsRekapitulace.Cells["O5"].PutValue("10=(34/1)*100");
            wsRekapitulace.Cells["O5"].SetStyle(stRadek8);
            wsRekapitulace.Cells["O6"].PutValue("11=1*0,5");
            wsRekapitulace.Cells["O6"].SetStyle(stRadek8);

            // Caption for the group 5 limit block in T3 to W7. It has no style of its own here; T4
            // to W6 get their fills further down.
            wsRekapitulace.Cells["T3"].PutValue("Sledování limitů pro Skupinu 5 - limit 15 % z Přijaté smluvní částky nebo max. 137 366 000 Kč");
            wsRekapitulace.Cells["T4"].PutValue("12=(37/1)*100");
            wsRekapitulace.Cells["T4"].SetStyle(stRadek8);
            wsRekapitulace.Cells["T5"].PutValue("13=37");
            wsRekapitulace.Cells["T5"].SetStyle(stRadek8);
            wsRekapitulace.Cells["T6"].PutValue("14=137366000-37");
            wsRekapitulace.Cells["T6"].SetStyle(stRadek8);

            wsRekapitulace.Cells["C4"].PutValue("Přijatá smluvní částka bez rezervy a DPH");
            wsRekapitulace.Cells["C4"].SetStyle(stRadek11);
            // Original contract price. It is written as the raw database value, and every ratio
            // and limit below divides or multiplies D4.
            wsRekapitulace.Cells["D4"].PutValue(dataSet.Tables["Stavba"].Rows[0]["cena_puv"]);
            wsRekapitulace.Cells["D4"].SetStyle(stRadek11);
            wsRekapitulace.Cells["C5"].PutValue("Aktuální smluvní částka (cena stavby)");
            wsRekapitulace.Cells["C5"].SetStyle(stRadek11);
            wsRekapitulace.Cells["C6"].PutValue("Procento změny přijaté smluvní částky");
            wsRekapitulace.Cells["C6"].SetStyle(stRadek11);
            wsRekapitulace.Cells["C7"].PutValue("Sledování vyhrazených změn (Skupina 1)");
            wsRekapitulace.Cells["C7"].SetStyle(stRadek11);
            wsRekapitulace.Cells["C8"].PutValue("Sledování záměny položek (Skupina 2)");
            wsRekapitulace.Cells["C8"].SetStyle(stRadek11);
            // C9 labels the D9 value, 15 % of D4. It gets only a fill colour later, not one of the
            // boxed styles.
            wsRekapitulace.Cells["C9"].PutValue("15 % z Přijaté smluvní částky");

            // Merge(3, 7, 1, 4) covers zero-based row 3 and columns 7 to 10, which is H4:K4. The
            // style is applied to all four cells first, because each cell of a merged area keeps
            // its own borders.
            wsRekapitulace.Cells["H4"].PutValue("Suma Změn záporných a Změn kladných Skupiny 3 a\nSkupiny 4 ");
            wsRekapitulace.Cells.CreateRange("H4", "K4").ApplyStyle(stZeleneCislaPrekroceni, flagOpacity);
            wsRekapitulace.Cells.Merge(3, 7, 1, 4);
            wsRekapitulace.Cells["H5"].PutValue("Sledování limitu 30 % - součet Skupiny 3 a Skupiny 4");
            wsRekapitulace.Cells.CreateRange("H5", "K5").ApplyStyle(stZeleneCislaPrekroceni, flagOpacity);
            wsRekapitulace.Cells.Merge(4, 7, 1, 4);
            wsRekapitulace.Cells["H6"].PutValue("Zákonný limit 30 % pro Skupinu 3 a Skupinu 4");
            wsRekapitulace.Cells.CreateRange("H6", "K6").ApplyStyle(stZeleneCislaPrekroceni, flagOpacity);
            wsRekapitulace.Cells.Merge(5, 7, 1, 4);

            // Caption blocks P4:Q4 to P6:Q6 sit next to the group 3 and group 4 ratios in R4 and
            // R5 and the 50 % amount in R6.
            wsRekapitulace.Cells["P4"].PutValue("Sledování limitu 50 %\nSkupina 3");
            wsRekapitulace.Cells.CreateRange("P4", "Q4").ApplyStyle(stZeleneCislaPrekroceni, flagOpacity);
            wsRekapitulace.Cells.Merge(3, 15, 1, 2);
            wsRekapitulace.Cells["P5"].PutValue("Sledování limitu 50 %\nSkupina 4");
            wsRekapitulace.Cells.CreateRange("P5", "Q5").ApplyStyle(stZeleneCislaPrekroceni, flagOpacity);
            wsRekapitulace.Cells.Merge(4, 15, 1, 2);
            wsRekapitulace.Cells["P6"].PutValue("Zákonný limit 50 % pro\nSkupinu 3 a Skupinu 4");
            wsRekapitulace.Cells.CreateRange("P6", "Q6").ApplyStyle(stZeleneCislaPrekroceni, flagOpacity);
            wsRekapitulace.Cells.Merge(5, 15, 1, 2);

            // Captions for the group 5 limit tracking. Only U4 is merged with V4; U5 and U6 stay
            // single cells beside the V5/W5 and V6/W6 values.
            wsRekapitulace.Cells["U4"].PutValue("Sledování čerpání limitu 15 % z Přijaté smluvní částky");
            wsRekapitulace.Cells.CreateRange("U4", "V4").ApplyStyle(stRadek11, flagOpacity);
            wsRekapitulace.Cells.Merge(3, 20, 1, 2);
            wsRekapitulace.Cells["U5"].PutValue("Sledování čerpání limitu");
            wsRekapitulace.Cells.CreateRange("U5", "U5").ApplyStyle(stRadek11, flagOpacity);
            wsRekapitulace.Cells["U6"].PutValue("Zbývá do vyčerpání limitu");
            wsRekapitulace.Cells.CreateRange("U6", "U6").ApplyStyle(stRadek11, flagOpacity);

            //Skupiny změn
            wsRekapitulace.Cells["G8"].PutValue("Skupiny změn");
            // Merge(7, 6, 1, 18) spans G8 to X8, the full width of the group columns G to X.
            wsRekapitulace.Cells.CreateRange("G8", "X8").ApplyStyle(stRadekNejake22, flagOpacity);
            wsRekapitulace.Cells.Merge(7, 6, 1, 18);
            // Group 0 has a single column (G), so its number cell is not merged. Group 6 in X is
            // handled the same way.
            wsRekapitulace.Cells["G9"].PutValue("-0-");
            wsRekapitulace.Cells.CreateRange("G9", "G9").ApplyStyle(stRadekNejake18, flagOpacity);

            // Group number spans match the data columns used in the row loop: group 1 is H to J,
            // group 2 K to M, group 3 N to Q, group 4 R to U, group 5 V to W and group 6 X.
            wsRekapitulace.Cells["H9"].PutValue("-1-");
            wsRekapitulace.Cells.CreateRange("H9", "J9").ApplyStyle(stRadekNejake18, flagOpacity);
            wsRekapitulace.Cells.Merge(8, 7, 1, 3);
            wsRekapitulace.Cells["K9"].PutValue("-2-");
            wsRekapitulace.Cells.CreateRange("K9", "M9").ApplyStyle(stRadekNejake18, flagOpacity);
            wsRekapitulace.Cells.Merge(8, 10, 1, 3);
            wsRekapitulace.Cells["N9"].PutValue("-3-");
            wsRekapitulace.Cells.CreateRange("N9", "Q9").ApplyStyle(stRadekNejake18, flagOpacity);
            wsRekapitulace.Cells.Merge(8, 13, 1, 4);
            wsRekapitulace.Cells["R9"].PutValue("-4-");
            wsRekapitulace.Cells.CreateRange("R9", "U9").ApplyStyle(stRadekNejake18, flagOpacity);
            wsRekapitulace.Cells.Merge(8, 17, 1, 4);
            wsRekapitulace.Cells["V9"].PutValue("-5-");
            wsRekapitulace.Cells.CreateRange("V9", "W9").ApplyStyle(stRadekNejake18, flagOpacity);
            wsRekapitulace.Cells.Merge(8, 21, 1, 2);
            wsRekapitulace.Cells["X9"].PutValue("-6-");
            wsRekapitulace.Cells.CreateRange("X9", "X9").ApplyStyle(stRadekNejake18, flagOpacity);

            // DataTable.Select filters "Skupiny" on znacka as text. Each match writes its name
            // into the same cell, so if several rows match, the last one written remains. If none
            // match, G10 stays empty but still gets the style below.
            foreach (DataRow dr in dataSet.Tables["Skupiny"].Select("znacka = '0'"))
            {
                wsRekapitulace.Cells["G10"].PutValue(dr["nazev"].ToString().TrimEnd());
            }
            // G10:I10 gets the caption style here, but only G10 belongs to group 0. H10:J10 is
            // styled again and merged right after for group 1.
            wsRekapitulace.Cells.CreateRange("G10", "I10").ApplyStyle(stRadekSkipiny17, flagOpacity);

            foreach (DataRow dr in dataSet.Tables["Skupiny"].Select("znacka = '1'"))
            {
                wsRekapitulace.Cells["H10"].PutValue(dr["nazev"].ToString().TrimEnd());
            }

            wsRekapitulace.Cells.CreateRange("H10", "J10").ApplyStyle(stRadekSkipiny17, flagOpacity);
            wsRekapitulace.Cells.Merge(9, 7, 1, 3);

            foreach (DataRow dr in dataSet.Tables["Skupiny"].Select("znacka = '2'"))
            {
                wsRekapitulace.Cells["K10"].PutValue(dr["nazev"].ToString().TrimEnd());
            }
            wsRekapitulace.Cells.CreateRange("K10", "M10").ApplyStyle(stRadekSkipiny17, flagOpacity);
            wsRekapitulace.Cells.Merge(9, 10, 1, 3);

            foreach (DataRow dr in dataSet.Tables["Skupiny"].Select("znacka = '3'"))
            {
                wsRekapitulace.Cells["N10"].PutValue(dr["nazev"].ToString().TrimEnd());
            }
            wsRekapitulace.Cells.CreateRange("N10", "Q10").ApplyStyle(stRadekSkipiny17, flagOpacity);
            wsRekapitulace.Cells.Merge(9, 13, 1, 4);

            foreach (DataRow dr in dataSet.Tables["Skupiny"].Select("znacka = '4'"))
            {
                wsRekapitulace.Cells["R10"].PutValue(dr["nazev"].ToString().TrimEnd());
            }
            wsRekapitulace.Cells.CreateRange("R10", "U10").ApplyStyle(stRadekSkipiny17, flagOpacity);
            wsRekapitulace.Cells.Merge(9, 17, 1, 4);

            foreach (DataRow dr in dataSet.Tables["Skupiny"].Select("znacka = '5'"))
            {
                wsRekapitulace.Cells["V10"].PutValue(dr["nazev"].ToString().TrimEnd());
            }
            wsRekapitulace.Cells.CreateRange("V10", "W10").ApplyStyle(stRadekSkipiny17, flagOpacity);
            wsRekapitulace.Cells.Merge(9, 21, 1, 2);

            foreach (DataRow dr in dataSet.Tables["Skupiny"].Select("znacka = '6'"))
            {
                wsRekapitulace.Cells["X10"].PutValue(dr["nazev"].ToString().TrimEnd());
            }
            wsRekapitulace.Cells.CreateRange("X10", "X10").ApplyStyle(stRadekSkipiny17, flagOpacity);

            // Column headers for row 11. Columns D to F hold the per-row totals across all groups,
            // and G to X hold the entries and derived values of each group.
            wsRekapitulace.Cells["A11"].PutValue("SO");
            wsRekapitulace.Cells["A11"].SetStyle(stRadek18);
            wsRekapitulace.Cells["B11"].PutValue("ZBV č.");
            wsRekapitulace.Cells["B11"].SetStyle(stRadek18);
            wsRekapitulace.Cells["C11"].PutValue("Název SO/PS / předmět Změny");
            wsRekapitulace.Cells["C11"].SetStyle(stRadek18);
            wsRekapitulace.Cells["D11"].PutValue("Změny záporné\n(zadávat se\nznaménkem\nmínus)");
            wsRekapitulace.Cells["D11"].SetStyle(stRadek18);
            wsRekapitulace.Cells["E11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["E11"].SetStyle(stRadek18);
            wsRekapitulace.Cells["F11"].PutValue("Hodnota ZBV");
            wsRekapitulace.Cells["F11"].SetStyle(stRadek18);
            wsRekapitulace.Cells["G11"].PutValue("Zadávat se\nznaménkem\nmínus)");
            wsRekapitulace.Cells["G11"].SetStyle(stRadek18);
            wsRekapitulace.Cells["H11"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
            wsRekapitulace.Cells["H11"].SetStyle(stRadek18);
            wsRekapitulace.Cells["I11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["I11"].SetStyle(stRadek18);
            wsRekapitulace.Cells["J11"].PutValue("Suma Změn\nzáporných a\nZměn kladných");
            wsRekapitulace.Cells["J11"].SetStyle(stRadek18);
            wsRekapitulace.Cells["K11"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
            wsRekapitulace.Cells["K11"].SetStyle(stRadek18);
            wsRekapitulace.Cells["L11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["L11"].SetStyle(stRadek18);
            wsRekapitulace.Cells["M11"].PutValue("Suma Změn\nzáporných a\nZměn kladných");
            wsRekapitulace.Cells["M11"].SetStyle(stRadek18);
            wsRekapitulace.Cells["N11"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
            wsRekapitulace.Cells["N11"].SetStyle(stRadek18);
            wsRekapitulace.Cells["O11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["O11"].SetStyle(stRadek18);
            wsRekapitulace.Cells["P11"].PutValue("Procentní\nvyjádření\nZměn kladných");
            wsRekapitulace.Cells["P11"].SetStyle(stRadek18);
            wsRekapitulace.Cells["Q11"].PutValue("Suma Změn\nzáporných a\nZměn kladných");
            wsRekapitulace.Cells["Q11"].SetStyle(stRadek18);
            wsRekapitulace.Cells["R11"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
            wsRekapitulace.Cells["R11"].SetStyle(stRadek18);
            wsRekapitulace.Cells["S11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["S11"].SetStyle(stRadek18);
            wsRekapitulace.Cells["T11"].PutValue("Procentní\nvyjádření\nZměn kladných");
            wsRekapitulace.Cells["T11"].SetStyle(stRadek18);
            wsRekapitulace.Cells["U11"].PutValue("Suma Změn\nzáporných a\nZměn kladných");
            wsRekapitulace.Cells["U11"].SetStyle(stRadek18);
            // The texts in V11 and W11 are fixed captions. The cap actually used by the formulas
            // is computed in V5 and V6.
            wsRekapitulace.Cells["V11"].PutValue("Změny de\nminimis\n15%\n(limit 142 668 000\nKč)");
            wsRekapitulace.Cells["V11"].SetStyle(stRadek18);
            wsRekapitulace.Cells["W11"].PutValue("limit 15 %");
            wsRekapitulace.Cells["W11"].SetStyle(stRadek18);
            wsRekapitulace.Cells["X11"].PutValue("Změny kladné");
            wsRekapitulace.Cells["X11"].SetStyle(stRadek18);


            // Row 12 numbers the columns A to X as 16 to 39. Formulas in later captions refer to
            // columns by these numbers; for example "19=22+23+26+29+33" states the D = G+H+K+N+R
            // formula the row loop writes.
            wsRekapitulace.Cells["A12"].PutValue("16");
            wsRekapitulace.Cells["A12"].SetStyle(stRadekSkipiny17);
            wsRekapitulace.Cells["B12"].PutValue("17");
            wsRekapitulace.Cells["B12"].SetStyle(stRadekSkipiny17);
            wsRekapitulace.Cells["C12"].PutValue("18");
            wsRekapitulace.Cells["C12"].SetStyle(stRadekSkipiny17);
            wsRekapitulace.Cells["D12"].PutValue("19=22+23+26+29+33");
            wsRekapitulace.Cells["D12"].SetStyle(stRadekSkipiny17);
            wsRekapitulace.Cells["E12"].PutValue("20=24+27+30+34+37+39");
            wsRekapitulace.Cells["E12"].SetStyle(stRadekSkipiny17);
            wsRekapitulace.Cells["F12"].PutValue("21=19+20");
            wsRekapitulace.Cells["F12"].SetStyle(stRadekSkipiny17);
            wsRekapitulace.Cells["G12"].PutValue("22");
            wsRekapitulace.Cells["G12"].SetStyle(stRadekSkipiny17);
            wsRekapitulace.Cells["H12"].PutValue("23");
            wsRekapitulace.Cells["H12"].SetStyle(stRadekSkipiny17);
            wsRekapitulace.Cells["I12"].PutValue("24");
            wsRekapitulace.Cells["I12"].SetStyle(stRadekSkipiny17);
            wsRekapitulace.Cells["J12"].PutValue("25=23+24");
            wsRekapitulace.Cells["J12"].SetStyle(stRadekSkipiny17);
            wsRekapitulace.Cells["K12"].PutValue("26");
            wsRekapitulace.Cells["K12"].SetStyle(stRadekSkipiny17);
            wsRekapitulace.Cells["L12"].PutValue("27");
            wsRekapitulace.Cells["L12"].SetStyle(stRadekSkipiny17);
            wsRekapitulace.Cells["M12"].PutValue("28=26+27");
            wsRekapitulace.Cells["M12"].SetStyle(stRadekSkipiny17);
            wsRekapitulace.Cells["N12"].PutValue("29");
            wsRekapitulace.Cells["N12"].SetStyle(stRadekSkipiny17);
            wsRekapitulace.Cells["O12"].PutValue("30");
            wsRekapitulace.Cells["O12"].SetStyle(stRadekSkipiny17);
            wsRekapitulace.Cells["P12"].PutValue("31=(30/1)*100");
            wsRekapitulace.Cells["P12"].SetStyle(stRadekSkipiny17);
            wsRekapitulace.Cells["Q12"].PutValue("32=29+30");
            wsRekapitulace.Cells["Q12"].SetStyle(stRadekSkipiny17);
            wsRekapitulace.Cells["R12"].PutValue("33");
            wsRekapitulace.Cells["R12"].SetStyle(stRadekSkipiny17);
            wsRekapitulace.Cells["S12"].PutValue("34");
            wsRekapitulace.Cells["S12"].SetStyle(stRadekSkipiny17);
            wsRekapitulace.Cells["T12"].PutValue("35=(34/1)*100");
            wsRekapitulace.Cells["T12"].SetStyle(stRadekSkipiny17);
            wsRekapitulace.Cells["U12"].PutValue("36=33+34");
            wsRekapitulace.Cells["U12"].SetStyle(stRadekSkipiny17);
            wsRekapitulace.Cells["V12"].PutValue("37");
            wsRekapitulace.Cells["V12"].SetStyle(stRadekSkipiny17);
            wsRekapitulace.Cells["W12"].PutValue("38=(37/1)*100");
            wsRekapitulace.Cells["W12"].SetStyle(stRadekSkipiny17);
            wsRekapitulace.Cells["X12"].PutValue("39");
            wsRekapitulace.Cells["X12"].SetStyle(stRadekSkipiny17);

            // Column widths in character units for zero-based columns 0 to 23, that is A to X.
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

            // Row indices are zero-based, so Rows[1] is the title row 2 and Rows[12] is the totals
            // row 13. Rows 10 and 11 are the tallest because they hold wrapped group names and
            // multi-line headers.
            wsRekapitulace.Cells.Rows[1].Height = 40;
            wsRekapitulace.Cells.Rows[2].Height = 31.5;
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

            // kopie is a reusable handle for the read-modify-write steps that add a fill or bold
            // to a cell that already has a base style.
            Style kopie;
            // Data starts at row 14 because row 13 holds the totals. The totals can only be
            // written after the loop, once iRadek shows where the data ends.
            int iRadek = 14;
            // Each row of the table at index 2 becomes one sheet row. The raw values go into
            // columns A to C, G to I, K, L, N, O, R, S, V and X, and the other columns get
            // formulas that refer to cells of the same row.
            foreach (DataRow dr in dataSet.Tables[2].Rows)
            {
                wsRekapitulace.Cells["A" + iRadek.ToString()].PutValue(dr["cesta"].ToString());
                wsRekapitulace.Cells["A" + iRadek.ToString()].SetStyle(stRadek21);
                wsRekapitulace.Cells["B" + iRadek.ToString()].PutValue(dr["znacka"].ToString());
                wsRekapitulace.Cells["B" + iRadek.ToString()].SetStyle(stRadek21);
                // Column C joins the trimmed nazev_et and nazev with " / ". For example, "SO 101"
                // and "Most" give "SO 101 / Most".
                wsRekapitulace.Cells["C" + iRadek.ToString()].PutValue(dr["nazev_et"].ToString().TrimEnd() + " / " + dr["nazev"].ToString().TrimEnd());
                wsRekapitulace.Cells["C" + iRadek.ToString()].SetStyle(stRadek21);
                // D is the sum of the negative-change columns of groups 0 to 4 (G, H, K, N, R) on
                // this row. For example, on row 14 with G14 = -100, H14 = -200 and the others 0,
                // D14 shows -300.
                wsRekapitulace.Cells["D" + iRadek.ToString()].Formula = "=G" + iRadek.ToString() + "+H" + iRadek.ToString() + "+K" + iRadek.ToString() + "+N" + iRadek.ToString() + "+R" + iRadek.ToString();
                wsRekapitulace.Cells["D" + iRadek.ToString()].SetStyle(stRadek25, flagOpacity);
                // E is the sum of the positive-change columns I, L, O, S, V and X, so it covers
                // groups 1 to 6. Group 0 has no positive column.
                wsRekapitulace.Cells["E" + iRadek.ToString()].Formula = "=I" + iRadek.ToString() + "+L" + iRadek.ToString() + "+O" + iRadek.ToString() + "+S" + iRadek.ToString() + "+V" + iRadek.ToString() + "+X" + iRadek.ToString();
                wsRekapitulace.Cells["E" + iRadek.ToString()].SetStyle(stRadek25, flagOpacity);

                // F is the row's net value, D plus E. For example, D = -300 and E = 500 give 200.
                wsRekapitulace.Cells["F" + iRadek.ToString()].Formula = "=D" + iRadek.ToString() + "+E" + iRadek.ToString();
                wsRekapitulace.Cells["F" + iRadek.ToString()].SetStyle(stRadek25, flagOpacity);
                // The base style is applied first and then read back, so the cell keeps
                // stRadek25's borders and amount format while getting a light yellow fill and bold
                // text.
                kopie = wsRekapitulace.Cells["F" + iRadek.ToString()].GetStyle();
                kopie.ForegroundColor = barvaSvetleZluta;
                kopie.Font.IsBold = true;
                wsRekapitulace.Cells["F" + iRadek.ToString()].SetStyle(kopie, false);

                // Group 0 contributes only this negative column. Values are written as received,
                // and the header asks for negative changes to be entered with a minus sign.
                wsRekapitulace.Cells["G" + iRadek.ToString()].PutValue(dr["nula_zap"]);
                wsRekapitulace.Cells["G" + iRadek.ToString()].SetStyle(stRadek25, flagOpacity);
                wsRekapitulace.Cells["H" + iRadek.ToString()].PutValue(dr["jedna_zap"]);
                wsRekapitulace.Cells["H" + iRadek.ToString()].SetStyle(stRadek25, flagOpacity);
                wsRekapitulace.Cells["I" + iRadek.ToString()].PutValue(dr["jedna_kl"]);
                wsRekapitulace.Cells["I" + iRadek.ToString()].SetStyle(stRadek25, flagOpacity);
                // J is group 1's sum of its negative (H) and positive (I) changes. J13 later
                // totals it and D7 divides that total by D4.
                wsRekapitulace.Cells["J" + iRadek.ToString()].Formula = "=I" + iRadek.ToString() + "+H" + iRadek.ToString();
                wsRekapitulace.Cells["J" + iRadek.ToString()].SetStyle(stRadek25, flagOpacity);
                wsRekapitulace.Cells["K" + iRadek.ToString()].PutValue(dr["dva_zap"]);
                wsRekapitulace.Cells["K" + iRadek.ToString()].SetStyle(stRadek25, flagOpacity);
                wsRekapitulace.Cells["L" + iRadek.ToString()].PutValue(dr["dva_kl"]);
                wsRekapitulace.Cells["L" + iRadek.ToString()].SetStyle(stRadek25, flagOpacity);
                // M is group 2's sum of K and L. Its total M13 feeds the D8 ratio.
                wsRekapitulace.Cells["M" + iRadek.ToString()].Formula = "=L" + iRadek.ToString() + "+K" + iRadek.ToString();
                wsRekapitulace.Cells["M" + iRadek.ToString()].SetStyle(stRadek25, flagOpacity);
                wsRekapitulace.Cells["N" + iRadek.ToString()].PutValue(dr["tri_zap"]);
                wsRekapitulace.Cells["N" + iRadek.ToString()].SetStyle(stRadek25, flagOpacity);
                wsRekapitulace.Cells["O" + iRadek.ToString()].PutValue(dr["tri_kl"]);
                wsRekapitulace.Cells["O" + iRadek.ToString()].SetStyle(stRadek25, flagOpacity);

                // P is this row's group 3 positive change as a share of the original price D4. The
                // IF returns 0 when D4 is 0, which avoids #DIV/0!. For example, O = 60 000 and D4
                // = 1 000 000 give 0.06.
                wsRekapitulace.Cells["P" + iRadek.ToString()].Formula = "= IF(D4=0,0, (O" + iRadek.ToString() + "/D4))";
                wsRekapitulace.Cells["P" + iRadek.ToString()].SetStyle(stRadek26, flagOpacity);
                kopie = wsRekapitulace.Cells["P" + iRadek.ToString()].GetStyle();
                kopie.ForegroundColor = barvaSvetleSedobilla;
                kopie.Font.IsBold = true;
                wsRekapitulace.Cells["P" + iRadek.ToString()].SetStyle(kopie, false);

                // Q sums group 3's negative and positive changes. Q13 is one of the two terms of
                // L4.
                wsRekapitulace.Cells["Q" + iRadek.ToString()].Formula = "=N" + iRadek.ToString() + "+O" + iRadek.ToString();
                wsRekapitulace.Cells["Q" + iRadek.ToString()].SetStyle(stRadek25, flagOpacity);
                wsRekapitulace.Cells["R" + iRadek.ToString()].PutValue(dr["ctyri_zap"]);
                wsRekapitulace.Cells["R" + iRadek.ToString()].SetStyle(stRadek25, flagOpacity);
                wsRekapitulace.Cells["S" + iRadek.ToString()].PutValue(dr["ctyri_kl"]);
                wsRekapitulace.Cells["S" + iRadek.ToString()].SetStyle(stRadek25, flagOpacity);
                // T is the same share for group 4's positive change (S), with the same guard for
                // D4 = 0.
                wsRekapitulace.Cells["T" + iRadek.ToString()].Formula = "=IF(D4=0, 0, (S" + iRadek.ToString() + "/D4))";
                wsRekapitulace.Cells["T" + iRadek.ToString()].SetStyle(stRadek26, flagOpacity);
                kopie = wsRekapitulace.Cells["U" + iRadek.ToString()].GetStyle();
                kopie.ForegroundColor = barvaBilaOranz;
                kopie.Font.IsBold = true;
                wsRekapitulace.Cells["U" + iRadek.ToString()].SetStyle(kopie, false);

                // U sums group 4's R and S. U13 is the other term of L4.
                wsRekapitulace.Cells["U" + iRadek.ToString()].Formula = "=R" + iRadek.ToString() + "+S" + iRadek.ToString();
                wsRekapitulace.Cells["U" + iRadek.ToString()].SetStyle(stRadek25, flagOpacity);
                // Group 5 has only one entered column. It is summed in V13 and checked against the
                // 15 % limits in W4 to W7.
                wsRekapitulace.Cells["V" + iRadek.ToString()].PutValue(dr["pet"]);
                wsRekapitulace.Cells["V" + iRadek.ToString()].SetStyle(stRadek25, flagOpacity);

                // W is this row's group 5 amount as a share of D4, again returning 0 when D4 is 0.
                wsRekapitulace.Cells["W" + iRadek.ToString()].Formula = "=IF(D4=0,0,  (V" + iRadek.ToString() + "/D4))";
                wsRekapitulace.Cells["W" + iRadek.ToString()].SetStyle(stRadek26, flagOpacity);
                kopie = wsRekapitulace.Cells["W" + iRadek.ToString()].GetStyle();
                kopie.ForegroundColor = barvaZovaZluta;
                kopie.Font.IsBold = true;
                wsRekapitulace.Cells["W" + iRadek.ToString()].SetStyle(kopie, false);

                // Group 6 has one entered column. It is counted only in E and in the X13 total,
                // and no limit formula reads it.
                wsRekapitulace.Cells["X" + iRadek.ToString()].PutValue(dr["sest"]);
                wsRekapitulace.Cells["X" + iRadek.ToString()].SetStyle(stRadek25, flagOpacity);

                // After the loop, iRadek is one past the last data row. With three data rows, rows
                // 14 to 16 are filled and iRadek is 17.
                iRadek++;
            }

            // The note goes two rows below iRadek, which leaves two empty rows after the data.
            // With three data rows it lands in row 19.
            wsRekapitulace.Cells["A" + (iRadek + 2).ToString()].PutValue("Poznámka:");
            kopie = wsRekapitulace.Cells["A" + (iRadek + 2).ToString()].GetStyle();
            kopie.Font.IsBold = true;
            kopie.Font.Size = 12;
            wsRekapitulace.Cells["A" + (iRadek + 2).ToString()].SetStyle(kopie, false);
            wsRekapitulace.Cells["C" + (iRadek + 2).ToString()].PutValue("Formulář má informativní charakter a zobrazuje stav k datu předložení Evidenčního listu vyhrazené změny, Evidenčního listu smluvních kompenzačních nároků či Změnového listu ke schválení.");
            kopie = wsRekapitulace.Cells["C" + (iRadek + 2).ToString()].GetStyle();
            kopie.Font.IsBold = true;
            kopie.Font.Size = 10;
            wsRekapitulace.Cells["C" + (iRadek + 2).ToString()].SetStyle(kopie, false);

            // A13 to C13 are the label part of the totals row. They take the text style and the
            // same light yellow fill and bold as the F column.
            wsRekapitulace.Cells["A13"].SetStyle(stRadek21);
            kopie = wsRekapitulace.Cells["A13"].GetStyle();
            kopie.ForegroundColor = barvaSvetleZluta;
            kopie.Font.IsBold = true;
            wsRekapitulace.Cells["A13"].SetStyle(kopie, false);
            wsRekapitulace.Cells["B13"].SetStyle(stRadek21);
            kopie = wsRekapitulace.Cells["B13"].GetStyle();
            kopie.ForegroundColor = barvaSvetleZluta;
            kopie.Font.IsBold = true;
            wsRekapitulace.Cells["B13"].SetStyle(kopie, false);

            wsRekapitulace.Cells["C13"].PutValue(".....................................................................................");
            wsRekapitulace.Cells["C13"].SetStyle(stRadek21);
            kopie = wsRekapitulace.Cells["C13"].GetStyle();
            kopie.ForegroundColor = barvaSvetleZluta;
            kopie.Font.IsBold = true;
            wsRekapitulace.Cells["C13"].SetStyle(kopie, false);

            // Totals sum from row 14 to the last data row, iRadek - 1. With three data rows this
            // gives =SUM(D14:D16).
            wsRekapitulace.Cells["D13"].Formula = "=SUM(D14:D" + (iRadek - 1) + ")";
            wsRekapitulace.Cells["D13"].SetStyle(stRadek25, flagOpacity);
            kopie = wsRekapitulace.Cells["D13"].GetStyle();
            kopie.ForegroundColor = barvaSvetleZluta;
            kopie.Font.IsBold = true;
            wsRekapitulace.Cells["D13"].SetStyle(kopie, false);

            wsRekapitulace.Cells["E13"].Formula = "=SUM(E14:E" + (iRadek - 1) + ")";
            wsRekapitulace.Cells["E13"].SetStyle(stRadek25, flagOpacity);
            kopie = wsRekapitulace.Cells["E13"].GetStyle();
            kopie.ForegroundColor = barvaSvetleZluta;
            kopie.Font.IsBold = true;
            wsRekapitulace.Cells["E13"].SetStyle(kopie, false);

            // F13 adds the two column totals instead of summing F. Since every F cell is D+E of
            // its row, both give the same number.
            wsRekapitulace.Cells["F13"].Formula = "=D13+E13";
            wsRekapitulace.Cells["F13"].SetStyle(stRadek25, flagOpacity);
            kopie = wsRekapitulace.Cells["F13"].GetStyle();
            kopie.ForegroundColor = barvaSvetleZluta;
            kopie.Font.IsBold = true;
            wsRekapitulace.Cells["F13"].SetStyle(kopie, false);

            // From here each total cell takes its group's band colour, so the totals row matches
            // the caption rows 9 to 12 above it.
            wsRekapitulace.Cells["G13"].Formula = "=SUM(G14:G" + (iRadek - 1) + ")";
            wsRekapitulace.Cells["G13"].SetStyle(stRadek25, flagOpacity);
            kopie = wsRekapitulace.Cells["G13"].GetStyle();
            kopie.ForegroundColor = barvaZelena;
            kopie.Font.IsBold = true;
            wsRekapitulace.Cells["G13"].SetStyle(kopie, false);

            wsRekapitulace.Cells.CreateRange("H9", "M9");
            wsRekapitulace.Cells["H13"].Formula = "=SUM(H14:H" + (iRadek - 1) + ")";
            wsRekapitulace.Cells["H13"].SetStyle(stRadek25, flagOpacity);
            kopie = wsRekapitulace.Cells["H13"].GetStyle();
            kopie.ForegroundColor = barvaHneda;
            kopie.Font.IsBold = true;
            wsRekapitulace.Cells["H13"].SetStyle(kopie, false);

            wsRekapitulace.Cells["I13"].Formula = "=SUM(I14:I" + (iRadek - 1) + ")";
            wsRekapitulace.Cells["I13"].SetStyle(stRadek25, flagOpacity);
            kopie = wsRekapitulace.Cells["I13"].GetStyle();
            kopie.ForegroundColor = barvaHneda;
            kopie.Font.IsBold = true;
            wsRekapitulace.Cells["I13"].SetStyle(kopie, false);

            // J13, M13, Q13 and U13 add their group's two totals, just as the per-row J, M, Q and
            // U formulas do.
            wsRekapitulace.Cells["J13"].Formula = "=H13+I13";
            wsRekapitulace.Cells["J13"].SetStyle(stRadek25, flagOpacity);
            kopie = wsRekapitulace.Cells["J13"].GetStyle();
            kopie.ForegroundColor = barvaHneda;
            kopie.Font.IsBold = true;
            wsRekapitulace.Cells["J13"].SetStyle(kopie, false);

            wsRekapitulace.Cells["K13"].Formula = "=SUM(K14:K" + (iRadek - 1) + ")";
            wsRekapitulace.Cells["K13"].SetStyle(stRadek25, flagOpacity);
            kopie = wsRekapitulace.Cells["K13"].GetStyle();
            kopie.ForegroundColor = barvaZluta;
            kopie.Font.IsBold = true;
            wsRekapitulace.Cells["K13"].SetStyle(kopie, false);

            wsRekapitulace.Cells["L13"].Formula = "=SUM(L14:L" + (iRadek - 1) + ")";
            wsRekapitulace.Cells["L13"].SetStyle(stRadek25, flagOpacity);
            kopie = wsRekapitulace.Cells["L13"].GetStyle();
            kopie.ForegroundColor = barvaZluta;
            kopie.Font.IsBold = true;
            wsRekapitulace.Cells["L13"].SetStyle(kopie, false);

            wsRekapitulace.Cells["M13"].Formula = "=K13+L13";
            wsRekapitulace.Cells["M13"].SetStyle(stRadek25, flagOpacity);
            kopie = wsRekapitulace.Cells["M13"].GetStyle();
            kopie.ForegroundColor = barvaZluta;
            kopie.Font.IsBold = true;
            wsRekapitulace.Cells["M13"].SetStyle(kopie, false);

            wsRekapitulace.Cells["N13"].Formula = "=SUM(N14:N" + (iRadek - 1) + ")";
            wsRekapitulace.Cells["N13"].SetStyle(stRadek25, flagOpacity);
            kopie = wsRekapitulace.Cells["N13"].GetStyle();
            kopie.ForegroundColor = barvaSvetleSedobilla;
            kopie.Font.IsBold = true;
            wsRekapitulace.Cells["N13"].SetStyle(kopie, false);

            wsRekapitulace.Cells["O13"].Formula = "=SUM(O14:O" + (iRadek - 1) + ")";
            wsRekapitulace.Cells["O13"].SetStyle(stRadek25, flagOpacity);
            kopie = wsRekapitulace.Cells["O13"].GetStyle();
            kopie.ForegroundColor = barvaSvetleSedobilla;
            kopie.Font.IsBold = true;
            wsRekapitulace.Cells["O13"].SetStyle(kopie, false);

            // The totals-row ratios P13, T13 and W13 divide the group totals by D4 with the same
            // zero guard as the per-row ratios.
            wsRekapitulace.Cells["P13"].Formula = "=IF(D4=0,0,  (O13/D4))";
            wsRekapitulace.Cells["P13"].SetStyle(stRadek26, flagOpacity);
            kopie = wsRekapitulace.Cells["P13"].GetStyle();
            kopie.ForegroundColor = barvaSvetleSedobilla;
            kopie.Font.IsBold = true;
            wsRekapitulace.Cells["P13"].SetStyle(kopie, false);

            wsRekapitulace.Cells["Q13"].Formula = "=N13+O13";
            wsRekapitulace.Cells["Q13"].SetStyle(stRadek25, flagOpacity);
            kopie = wsRekapitulace.Cells["Q13"].GetStyle();
            kopie.ForegroundColor = barvaSvetleSedobilla;
            kopie.Font.IsBold = true;
            wsRekapitulace.Cells["Q13"].SetStyle(kopie, false);

            wsRekapitulace.Cells["R13"].Formula = "=SUM(R14:R" + (iRadek - 1) + ")";
            wsRekapitulace.Cells["R13"].SetStyle(stRadek25, flagOpacity);
            kopie = wsRekapitulace.Cells["R13"].GetStyle();
            kopie.ForegroundColor = barvaBilaOranz;
            kopie.Font.IsBold = true;
            wsRekapitulace.Cells["R13"].SetStyle(kopie, false);

            wsRekapitulace.Cells["S13"].Formula = "=SUM(S14:S" + (iRadek - 1) + ")";
            wsRekapitulace.Cells["S13"].SetStyle(stRadek25, flagOpacity);
            kopie = wsRekapitulace.Cells["S13"].GetStyle();
            kopie.ForegroundColor = barvaBilaOranz;
            kopie.Font.IsBold = true;
            wsRekapitulace.Cells["S13"].SetStyle(kopie, false);

            wsRekapitulace.Cells["T13"].Formula = "= IF(D4=0,0, (S13/D4))";
            wsRekapitulace.Cells["T13"].SetStyle(stRadek26, flagOpacity);
            kopie = wsRekapitulace.Cells["T13"].GetStyle();
            kopie.ForegroundColor = barvaBilaOranz;
            kopie.Font.IsBold = true;
            wsRekapitulace.Cells["T13"].SetStyle(kopie, false);

            wsRekapitulace.Cells["U13"].Formula = "=R13+S13";
            wsRekapitulace.Cells["U13"].SetStyle(stRadek25, flagOpacity);
            kopie = wsRekapitulace.Cells["U13"].GetStyle();
            kopie.ForegroundColor = barvaBilaOranz;
            kopie.Font.IsBold = true;
            wsRekapitulace.Cells["U13"].SetStyle(kopie, false);

            wsRekapitulace.Cells["V13"].Formula = "=SUM(V14:V" + (iRadek - 1) + ")";
            wsRekapitulace.Cells["V13"].SetStyle(stRadek25, flagOpacity);
            kopie = wsRekapitulace.Cells["V13"].GetStyle();
            kopie.ForegroundColor = barvaZovaZluta;
            kopie.Font.IsBold = true;
            wsRekapitulace.Cells["V13"].SetStyle(kopie, false);

            wsRekapitulace.Cells["W13"].Formula = "= IF(D4=0,0, (V13/D4))";
            wsRekapitulace.Cells["W13"].SetStyle(stRadek26, flagOpacity);
            kopie = wsRekapitulace.Cells["W13"].GetStyle();
            kopie.ForegroundColor = barvaZovaZluta;
            kopie.Font.IsBold = true;
            wsRekapitulace.Cells["W13"].SetStyle(kopie, false);

            wsRekapitulace.Cells["X13"].Formula = "=SUM(X14:X" + (iRadek - 1) + ")";
            wsRekapitulace.Cells["X13"].SetStyle(stRadek25, flagOpacity);
            kopie = wsRekapitulace.Cells["X13"].GetStyle();
            kopie.ForegroundColor = barvaBledeModra;
            kopie.Font.IsBold = true;
            wsRekapitulace.Cells["X13"].SetStyle(kopie, false);

            // D5 is the current contract value: the original price plus all negative and positive
            // changes. For example, D4 = 1 000 000, D13 = -50 000 and E13 = 120 000 give 1 070
            // 000.
            wsRekapitulace.Cells["D5"].Formula = "= D4+D13+E13";
            // D6 is D5 relative to D4. With the figures above it is 1.07, and it is 0 when D4 is
            // 0.
            wsRekapitulace.Cells["D6"].Formula = "= IF(D4=0,0,  D5/D4)";
            // D7 and D8 are the group 1 and group 2 totals (J13 and M13) as shares of D4.
            wsRekapitulace.Cells["D7"].Formula = "= IF(D4=0,0,  J13/D4)";
            wsRekapitulace.Cells["D8"].Formula = "= IF(D4=0,0,  M13/D4)";
            // D9 is 15 % of D4. It is the base of the group 5 cap in V5 and V6, and C9 labels it.
            wsRekapitulace.Cells["D9"].Formula = " = D4*0.15";
            // L4 is the combined total of groups 3 and 4, Q13 plus U13. L5 is that total as a
            // share of D4, and L6 is 30 % of D4 as an amount to compare L4 with.
            wsRekapitulace.Cells["L4"].Formula = "= Q13+U13";
            wsRekapitulace.Cells["L5"].Formula = "= IF(D4=0,0,  L4/D4)";
            wsRekapitulace.Cells["L6"].Formula = "= D4*0.3";
            // R4 and R5 are the group 3 and group 4 increases over the original price. R6 is 50 %
            // of D4 as an amount.
            wsRekapitulace.Cells["R4"].Formula = "= IF(D4=0,0,  O13/D4)";
            wsRekapitulace.Cells["R5"].Formula = "= IF(D4=0,0,  S13/D4)";
            wsRekapitulace.Cells["R6"].Formula = "= D4*0.5";
            // W4 checks the ratio first and then the absolute cap. It returns a text when a limit
            // is exceeded and otherwise the ratio V13/D4. Because the result can be text, the cell
            // mixes text and a percentage.
            wsRekapitulace.Cells["W4"].Formula = "=IF((V13/D4)>15%,\"limit 15 % překročen\",IF(V13>V5,CONCATENATE(\"limit \",TEXT(V5,\"0 000Kč\"),\" překročen\"),V13/D4))";
            // V5 is the group 5 cap: the smaller of D9 and 149 224 000. For example, D4 = 2 000
            // 000 000 gives D9 = 300 000 000, so V5 = 149 224 000. D4 = 500 000 000 gives V5 = 75
            // 000 000.
            wsRekapitulace.Cells["V5"].Formula = "=IF(D9>=149224000,149224000,D9)";
            // W5 shows V13 as an amount while it stays within V5, and otherwise a text naming the
            // cap. $V$5 is absolute, so copying this formula keeps pointing at the cap.
            wsRekapitulace.Cells["W5"].Formula = "=IF(V13>V5,CONCATENATE(\"limit \",TEXT($V$5,\"0 000Kč\"),\" překročen\"),V13)";
            // V6 repeats V5's formula, so W6 and W7 can take the cap from V6.
            wsRekapitulace.Cells["V6"].Formula = "=IF(D9>=149224000,149224000,D9)";
            // W6 is what remains under the cap. For example, V6 = 75 000 000 and V13 = 20 000 000
            // give 55 000 000; the value turns negative once V13 exceeds the cap.
            wsRekapitulace.Cells["W6"].Formula = "= V6 - V13";
            // W7 picks one message in this order: both limits exceeded, then only the 15 % ratio
            // exceeded, then only the absolute cap reached, otherwise "OK v limitu". The excess is
            // reported as ABS(V6 - V13), so it is always a positive amount.
            wsRekapitulace.Cells["W7"].Formula = "=IF(AND((V13/D4)>15%,V13>V5),\"Překročeny všechny limity !!!\",IF((V13/D4)>15%,CONCATENATE(\" Překročen limit 15 % o \",TEXT(ABS(V6-V13),\"0 000Kč\")),IF(OR(W5=\"limit překročen\",V13>=V5),CONCATENATE(\" Překročen limit \",TEXT(V5,\"0 000Kč\"),\" o \",TEXT(ABS(V6-V13),\"0 000Kč\")),\"OK v limitu\")))";

            // The summary cells are styled after their formulas are set; setting a style does not
            // change a cell's formula.
            wsRekapitulace.Cells["D5"].SetStyle(stSkupiny);
            wsRekapitulace.Cells["D6"].SetStyle(stSkupiny);
            // The ratio cells D6, D7, D8, L5, R4, R5 and W4 take stSkupiny and then built-in
            // number format 10, the percentage format.
            kopie = wsRekapitulace.Cells["D6"].GetStyle();
            kopie.Number = 10;
            wsRekapitulace.Cells["D6"].SetStyle(kopie, true);
            wsRekapitulace.Cells["D7"].SetStyle(stSkupiny);
            kopie = wsRekapitulace.Cells["D7"].GetStyle();
            kopie.Number = 10;
            wsRekapitulace.Cells["D7"].SetStyle(kopie, true);
            wsRekapitulace.Cells["D8"].SetStyle(stSkupiny);
            kopie = wsRekapitulace.Cells["D8"].GetStyle();
            kopie.Number = 10;
            wsRekapitulace.Cells["D8"].SetStyle(kopie, true);
            wsRekapitulace.Cells["D9"].SetStyle(stSkupiny);
            // D9 holds an amount rather than a ratio, so it gets the amount format string instead
            // of the percentage number.
            kopie = wsRekapitulace.Cells["D9"].GetStyle();
            kopie.Custom = format;
            wsRekapitulace.Cells["D9"].SetStyle(kopie, true);
            wsRekapitulace.Cells["L4"].SetStyle(stSkupiny);
            wsRekapitulace.Cells["L5"].SetStyle(stSkupiny);
            kopie = wsRekapitulace.Cells["L5"].GetStyle();
            kopie.Number = 10;
            wsRekapitulace.Cells["L5"].SetStyle(kopie, true);
            wsRekapitulace.Cells["L6"].SetStyle(stSkupiny);
            wsRekapitulace.Cells["R4"].SetStyle(stSkupiny);
            kopie = wsRekapitulace.Cells["R4"].GetStyle();
            kopie.Number = 10;
            wsRekapitulace.Cells["R4"].SetStyle(kopie, true);
            wsRekapitulace.Cells["R5"].SetStyle(stSkupiny);
            kopie = wsRekapitulace.Cells["R5"].GetStyle();
            kopie.Number = 10;
            wsRekapitulace.Cells["R5"].SetStyle(kopie, true);
            wsRekapitulace.Cells["R6"].SetStyle(stSkupiny);
            // W4's percentage format only affects its numeric result. When the formula returns one
            // of its texts, the text is shown as it is.
            wsRekapitulace.Cells["W4"].SetStyle(stSkupiny);
            kopie = wsRekapitulace.Cells["W4"].GetStyle();
            kopie.Number = 10;
            wsRekapitulace.Cells["W4"].SetStyle(kopie, true);
            wsRekapitulace.Cells["W5"].SetStyle(stSkupiny);
            wsRekapitulace.Cells["W6"].SetStyle(stSkupiny);

            // A4 and B4 get a medium top border, which closes the top of the legend area left of
            // the price block.
            kopie = wsRekapitulace.Cells["A4"].GetStyle();
            kopie.SetBorder(BorderType.TopBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            wsRekapitulace.Cells["A4"].SetStyle(kopie, true);
            kopie = wsRekapitulace.Cells["B4"].GetStyle();
            kopie.SetBorder(BorderType.TopBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            wsRekapitulace.Cells["B4"].SetStyle(kopie, true);

            // C7/D7 take group 1's colour and C8/D8 group 2's colour, matching the group columns
            // their ratios are based on. C9/D9 take barvaZelena.
            kopie = wsRekapitulace.Cells["C7"].GetStyle();
            kopie.ForegroundColor = barvaHneda;
            wsRekapitulace.Cells["C7"].SetStyle(kopie, true);
            kopie = wsRekapitulace.Cells["D7"].GetStyle();
            kopie.ForegroundColor = barvaHneda;
            wsRekapitulace.Cells["D7"].SetStyle(kopie, true);
            kopie = wsRekapitulace.Cells["C8"].GetStyle();
            kopie.ForegroundColor = barvaZluta;
            wsRekapitulace.Cells["C8"].SetStyle(kopie, true);
            kopie = wsRekapitulace.Cells["C9"].GetStyle();
            kopie.ForegroundColor = barvaZelena;
            wsRekapitulace.Cells["C9"].SetStyle(kopie, true);
            kopie = wsRekapitulace.Cells["D8"].GetStyle();
            kopie.ForegroundColor = barvaZluta;
            wsRekapitulace.Cells["D8"].SetStyle(kopie, true);
            kopie = wsRekapitulace.Cells["D9"].GetStyle();
            kopie.ForegroundColor = barvaZelena;
            wsRekapitulace.Cells["D9"].SetStyle(kopie, true);

            // G5 to L5 are coloured orange to mark the row of the 30 % check, whose ratio is in
            // L5.
            kopie = wsRekapitulace.Cells["G5"].GetStyle();
            kopie.ForegroundColor = barvaOranz;
            wsRekapitulace.Cells["G5"].SetStyle(kopie, true);
            kopie = wsRekapitulace.Cells["H5"].GetStyle();
            kopie.ForegroundColor = barvaOranz;
            wsRekapitulace.Cells["H5"].SetStyle(kopie, true);
            kopie = wsRekapitulace.Cells["I5"].GetStyle();
            kopie.ForegroundColor = barvaOranz;
            wsRekapitulace.Cells["I5"].SetStyle(kopie, true);
            kopie = wsRekapitulace.Cells["J5"].GetStyle();
            kopie.ForegroundColor = barvaOranz;
            wsRekapitulace.Cells["J5"].SetStyle(kopie, true);
            kopie = wsRekapitulace.Cells["K5"].GetStyle();
            kopie.ForegroundColor = barvaOranz;
            wsRekapitulace.Cells["K5"].SetStyle(kopie, true);
            kopie = wsRekapitulace.Cells["L5"].GetStyle();
            kopie.ForegroundColor = barvaOranz;
            wsRekapitulace.Cells["L5"].SetStyle(kopie, true);

            // Draws a medium frame on the top, left and bottom of O4:O6. The second range then
            // adds a bottom line under O5, separating O6 from the rows above.
            Range r = wsRekapitulace.Cells.CreateRange("O4", "O6");
            r.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            r.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            r.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, System.Drawing.Color.Black);

            r = wsRekapitulace.Cells.CreateRange("O4", "O5");
            r.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, System.Drawing.Color.Black);

            // Row 4 from O to R takes group 3's colour and row 5 takes group 4's, matching the R4
            // and R5 ratios. T4 to W4 take group 5's colour.
            kopie = wsRekapitulace.Cells["O4"].GetStyle();
            kopie.ForegroundColor = barvaSvetleSedobilla;
            wsRekapitulace.Cells["O4"].SetStyle(kopie, true);
            kopie = wsRekapitulace.Cells["P4"].GetStyle();
            kopie.ForegroundColor = barvaSvetleSedobilla;
            wsRekapitulace.Cells["P4"].SetStyle(kopie, true);
            kopie = wsRekapitulace.Cells["Q4"].GetStyle();
            kopie.ForegroundColor = barvaSvetleSedobilla;
            wsRekapitulace.Cells["Q4"].SetStyle(kopie, true);
            kopie = wsRekapitulace.Cells["R4"].GetStyle();
            kopie.ForegroundColor = barvaSvetleSedobilla;
            wsRekapitulace.Cells["R4"].SetStyle(kopie, true);
            kopie = wsRekapitulace.Cells["O5"].GetStyle();
            kopie.ForegroundColor = barvaBilaOranz;
            wsRekapitulace.Cells["O5"].SetStyle(kopie, true);
            kopie = wsRekapitulace.Cells["P5"].GetStyle();
            kopie.ForegroundColor = barvaBilaOranz;
            wsRekapitulace.Cells["P5"].SetStyle(kopie, true);
            kopie = wsRekapitulace.Cells["Q5"].GetStyle();
            kopie.ForegroundColor = barvaBilaOranz;
            wsRekapitulace.Cells["Q5"].SetStyle(kopie, true);
            kopie = wsRekapitulace.Cells["R5"].GetStyle();
            kopie.ForegroundColor = barvaBilaOranz;
            wsRekapitulace.Cells["R5"].SetStyle(kopie, true);
            kopie = wsRekapitulace.Cells["T4"].GetStyle();
            kopie.ForegroundColor = barvaZovaZluta;
            wsRekapitulace.Cells["T4"].SetStyle(kopie, true);
            kopie = wsRekapitulace.Cells["U4"].GetStyle();
            kopie.ForegroundColor = barvaZovaZluta;
            wsRekapitulace.Cells["U4"].SetStyle(kopie, true);
            kopie = wsRekapitulace.Cells["V4"].GetStyle();
            kopie.ForegroundColor = barvaZovaZluta;
            wsRekapitulace.Cells["V4"].SetStyle(kopie, true);
            kopie = wsRekapitulace.Cells["W4"].GetStyle();
            kopie.ForegroundColor = barvaZovaZluta;
            wsRekapitulace.Cells["W4"].SetStyle(kopie, true);
            // S5 and S6 get no style earlier in this method, so the solid pattern is set here; a
            // fill colour only shows with a solid pattern.
            kopie = wsRekapitulace.Cells["S5"].GetStyle();
            kopie.Pattern = BackgroundType.Solid;
            kopie.ForegroundColor = barvaSvetleZelena;
            wsRekapitulace.Cells["S5"].SetStyle(kopie, true);
            kopie = wsRekapitulace.Cells["T5"].GetStyle();
            kopie.ForegroundColor = barvaSvetleZelena;
            wsRekapitulace.Cells["T5"].SetStyle(kopie, true);
            kopie = wsRekapitulace.Cells["U5"].GetStyle();
            kopie.ForegroundColor = barvaSvetleZelena;
            wsRekapitulace.Cells["U5"].SetStyle(kopie, true);
            kopie = wsRekapitulace.Cells["V5"].GetStyle();
            kopie.ForegroundColor = barvaSvetleZelena;
            wsRekapitulace.Cells["V5"].SetStyle(kopie, true);
            kopie = wsRekapitulace.Cells["W5"].GetStyle();
            kopie.ForegroundColor = barvaSvetleZelena;
            wsRekapitulace.Cells["W5"].SetStyle(kopie, true);
            kopie = wsRekapitulace.Cells["S6"].GetStyle();
            kopie.Pattern = BackgroundType.Solid;
            kopie.ForegroundColor = barvaSvetleZelena;
            wsRekapitulace.Cells["S6"].SetStyle(kopie, true);
            kopie = wsRekapitulace.Cells["T6"].GetStyle();
            kopie.ForegroundColor = barvaSvetleZelena;
            wsRekapitulace.Cells["T6"].SetStyle(kopie, true);
            kopie = wsRekapitulace.Cells["U6"].GetStyle();
            kopie.ForegroundColor = barvaSvetleZelena;
            wsRekapitulace.Cells["U6"].SetStyle(kopie, true);
            kopie = wsRekapitulace.Cells["V6"].GetStyle();
            kopie.ForegroundColor = barvaSvetleZelena;
            wsRekapitulace.Cells["V6"].SetStyle(kopie, true);
            kopie = wsRekapitulace.Cells["W6"].GetStyle();
            kopie.ForegroundColor = barvaSvetleZelena;
            wsRekapitulace.Cells["W6"].SetStyle(kopie, true);

            // Colours the group bands in rows 9 to 12 for groups 0 and 1. These loops run last, so
            // their fills replace those from the caption styles, while borders, fonts and formats
            // stay.
            for (int i = 9; i <= 12; i++)
            {
                kopie = wsRekapitulace.Cells["G" + i.ToString()].GetStyle();
                kopie.ForegroundColor = barvaZelena;
                wsRekapitulace.Cells["G" + i.ToString()].SetStyle(kopie, true);
                kopie = wsRekapitulace.Cells["H" + i.ToString()].GetStyle();
                kopie.ForegroundColor = barvaHneda;
                wsRekapitulace.Cells["H" + i.ToString()].SetStyle(kopie, true);
                kopie = wsRekapitulace.Cells["I" + i.ToString()].GetStyle();
                kopie.ForegroundColor = barvaHneda;
                wsRekapitulace.Cells["I" + i.ToString()].SetStyle(kopie, true);
                kopie = wsRekapitulace.Cells["J" + i.ToString()].GetStyle();
                kopie.ForegroundColor = barvaHneda;
                wsRekapitulace.Cells["J" + i.ToString()].SetStyle(kopie, true);
            }
            // Group 2's band, columns K to M.
            for (int i = 9; i <= 12; i++)
            {
                kopie = wsRekapitulace.Cells["K" + i.ToString()].GetStyle();
                kopie.ForegroundColor = barvaZluta;
                wsRekapitulace.Cells["K" + i.ToString()].SetStyle(kopie, true);
                kopie = wsRekapitulace.Cells["L" + i.ToString()].GetStyle();
                kopie.ForegroundColor = barvaZluta;
                wsRekapitulace.Cells["L" + i.ToString()].SetStyle(kopie, true);
                kopie = wsRekapitulace.Cells["M" + i.ToString()].GetStyle();
                kopie.ForegroundColor = barvaZluta;
                wsRekapitulace.Cells["M" + i.ToString()].SetStyle(kopie, true);
            }
            // Group 3's band, columns N to Q, the same colour as its P ratios and totals.
            for (int i = 9; i <= 12; i++)
            {
                kopie = wsRekapitulace.Cells["N" + i.ToString()].GetStyle();
                kopie.ForegroundColor = barvaSvetleSedobilla;
                wsRekapitulace.Cells["N" + i.ToString()].SetStyle(kopie, true);
                kopie = wsRekapitulace.Cells["O" + i.ToString()].GetStyle();
                kopie.ForegroundColor = barvaSvetleSedobilla;
                wsRekapitulace.Cells["O" + i.ToString()].SetStyle(kopie, true);
                kopie = wsRekapitulace.Cells["P" + i.ToString()].GetStyle();
                kopie.ForegroundColor = barvaSvetleSedobilla;
                wsRekapitulace.Cells["P" + i.ToString()].SetStyle(kopie, true);
                kopie = wsRekapitulace.Cells["Q" + i.ToString()].GetStyle();
                kopie.ForegroundColor = barvaSvetleSedobilla;
                wsRekapitulace.Cells["Q" + i.ToString()].SetStyle(kopie, true);
            }
            // Group 4's band, columns R to U.
            for (int i = 9; i <= 12; i++)
            {
                kopie = wsRekapitulace.Cells["R" + i.ToString()].GetStyle();
                kopie.ForegroundColor = barvaBilaOranz;
                wsRekapitulace.Cells["R" + i.ToString()].SetStyle(kopie, true);
                kopie = wsRekapitulace.Cells["S" + i.ToString()].GetStyle();
                kopie.ForegroundColor = barvaBilaOranz;
                wsRekapitulace.Cells["S" + i.ToString()].SetStyle(kopie, true);
                kopie = wsRekapitulace.Cells["T" + i.ToString()].GetStyle();
                kopie.ForegroundColor = barvaBilaOranz;
                wsRekapitulace.Cells["T" + i.ToString()].SetStyle(kopie, true);
                kopie = wsRekapitulace.Cells["U" + i.ToString()].GetStyle();
                kopie.ForegroundColor = barvaBilaOranz;
                wsRekapitulace.Cells["U" + i.ToString()].SetStyle(kopie, true);
            }
            // Group 5's band covers V and W. Column X is group 6 and takes barvaBledeModra, the
            // same colour as X13.
            for (int i = 9; i <= 12; i++)
            {
                kopie = wsRekapitulace.Cells["V" + i.ToString()].GetStyle();
                kopie.ForegroundColor = barvaZovaZluta;
                wsRekapitulace.Cells["V" + i.ToString()].SetStyle(kopie, true);
                kopie = wsRekapitulace.Cells["W" + i.ToString()].GetStyle();
                kopie.ForegroundColor = barvaZovaZluta;
                wsRekapitulace.Cells["W" + i.ToString()].SetStyle(kopie, true);
                kopie = wsRekapitulace.Cells["X" + i.ToString()].GetStyle();
                kopie.ForegroundColor = barvaBledeModra;
                wsRekapitulace.Cells["X" + i.ToString()].SetStyle(kopie, true);
            }
        }
    }
}
