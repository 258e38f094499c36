/*
 * Builds a one-sheet Aspose.Cells workbook that lists activities from the "Cinnosti" table as a
 * tree, with their items from "Polozky" grouped beneath them, and offers a save-and-open dialog
 * for a related export. ExportToExcelTMZatrideniData writes the page header and table header, then
 * walks each top-level activity. ZapisCinnosti (recursively, for sub-activities) and ZapisPolozky
 * (for items) write rows below it. All three share the fields wsRekapitulace and radek2; radek2 is
 * the last written sheet row, and each writer advances it before writing. Each writer returns a
 * formula fragment with '*' in place of the column letter, and the caller turns it into I/J totals
 * on the parent row.
 */
namespace AspeClient.TiskyExcel
{
    using System;
    using Aspose.Cells;
    using Aspose.Cells.Drawing;
    using System.Drawing;
    using System.Data;
    using System.IO;
    using AspeSdilene;

    public partial class ExportExcel
    {
        /// <summary>
        /// Rebuilds AsposeBook from scratch, so any earlier workbook in the field is dropped. The
        /// method only fills the sheet and does not save it. It needs a "Zakazka" table with at
        /// least one row and a "Utvar" table with at least one row, or the Rows[0] lookups throw.
        /// </summary>
        public void ExportToExcelTMZatrideniData(DataSet dataSet)
        {
            string strCislo = "### ### ### ##0";
            // Convert.ToInt32 throws on a DBNull value, so this column must be filled.
            int iPocDesCisla = Convert.ToInt32(dataSet.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr"]);
            if (iPocDesCisla == 1)
                strCislo = "### ### ### ##0.0";
            if (iPocDesCisla == 2)
                strCislo = "### ### ### ##0.00";
            if (iPocDesCisla == 3)
                strCislo = "### ### ### ##0.000";
            if (iPocDesCisla == 4)
                strCislo = "### ### ### ##0.0000";
            if (iPocDesCisla == 5)
                strCislo = "### ### ### ##0.00000";
            if (iPocDesCisla == 6)
                strCislo = "### ### ### ##0.000000";

            #region Styly a formaty
            // Cell styles for the page header, the column header and the top-level activity rows.
            // They are built once here and applied with ApplyStyle or SetStyle below.
            Style Firma = new Style();
            Firma.Font.Size = 9;
            Firma.Font.IsBold = true;
            Firma.HorizontalAlignment = TextAlignmentType.Left;
            Firma.Font.Name = "Arial";
            Firma.Pattern = BackgroundType.Solid;
            Firma.ForegroundColor = Color.FromArgb(217, 217, 217);
            Firma.VerticalAlignment = TextAlignmentType.Center;

            Style Nadpis = new Style();
            Nadpis.Font.Size = 16;
            Nadpis.Font.IsBold = true;
            Nadpis.HorizontalAlignment = TextAlignmentType.Left;
            Nadpis.Font.Name = "Arial";
            Nadpis.Pattern = BackgroundType.Solid;

            Nadpis.VerticalAlignment = TextAlignmentType.Center;

            Nadpis.ForegroundColor = Color.FromArgb(217, 217, 217);

            Style Stavba = new Style();
            Stavba.Font.Size = 12;
            Stavba.Font.IsBold = true;
            Stavba.HorizontalAlignment = TextAlignmentType.Left;

            Stavba.Font.Name = "Arial";
            Stavba.IsTextWrapped = true;
            Stavba.VerticalAlignment = TextAlignmentType.Center;
            Stavba.Pattern = BackgroundType.Solid;
            Stavba.ForegroundColor = Color.FromArgb(217, 217, 217);

            // Grey bold style with left and bottom borders for each top-level activity row.
            // ZapisCinnosti builds a matching style for its sub-activity rows.
            Style zahlavi = new Style();
            zahlavi.Font.Size = 9;
            zahlavi.Pattern = BackgroundType.Solid;
            zahlavi.ForegroundColor = Color.FromArgb(217, 217, 217);
            zahlavi.HorizontalAlignment = TextAlignmentType.Left;
            zahlavi.Font.Name = "Arial";
            zahlavi.IsTextWrapped = true;
            zahlavi.Font.IsBold = true;
            zahlavi.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
            zahlavi.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);

            // White bold text on a solid reddish fill, used for every column header cell of the
            // table.
            Style hlavni = new Style();
            hlavni.Font.Size = 10;
            hlavni.HorizontalAlignment = TextAlignmentType.Center;
            hlavni.Font.Name = "Arial";
            hlavni.Font.IsBold = true;
            hlavni.Font.Color = Color.White;
            hlavni.IsTextWrapped = true;
            hlavni.Pattern = BackgroundType.Solid;
            hlavni.ForegroundColor = Color.FromArgb(203, 68, 26);
            hlavni.VerticalAlignment = TextAlignmentType.Center;
            #endregion
            #region projekt
            // Clearing the worksheets leaves an empty workbook, so the Add below makes index 0 the
            // only sheet.
            AsposeBook = new Workbook();
            AsposeBook.Worksheets.Clear();
            // StyleFlag.All makes ApplyStyle copy every style property, not just a subset. This
            // includes the fill, so header cells pick up the grey background.
            StyleFlag styleFlagzatrideni = new StyleFlag();
            styleFlagzatrideni.All = true;


            int iRadek = 1;
            radek2 = 1;
            AsposeBook.Worksheets.Add();
            wsRekapitulace = AsposeBook.Worksheets[0];
            wsRekapitulace.Name = "Zatřídění položek k činnostem";
            #region Hlavička
            iRadek = 1;
            // B1:J3 is the grey page-header band that holds the logo, the company name, the title
            // and the project.
            Range rngHead = wsRekapitulace.Cells.CreateRange("B1", "J3");
            Style styleHead = new Style();
            styleHead.ForegroundColor = Color.FromArgb(217, 217, 217);
            styleHead.Pattern = BackgroundType.Solid;
            rngHead.ApplyStyle(styleHead, styleFlagzatrideni);
            // Column widths are set on zero-based indexes, so index 1 is column B and index 3 is
            // column D.
            wsRekapitulace.Cells.Columns[1].Width = 15;
            wsRekapitulace.Cells.Columns[2].Width = 4;
            wsRekapitulace.Cells.Columns[3].Width = 60;
            // A width of 0 hides column A, so the printed table starts at column B.
            wsRekapitulace.Cells.Columns[0].Width = 0;
            wsRekapitulace.Cells.Rows[0].Height = 14;
            wsRekapitulace.Cells.Rows[1].Height = 22;
            wsRekapitulace.Cells.Rows[2].Height = 23;
            // The logo bitmap is written into a memory stream because Pictures.Add takes a stream
            // here, not a Bitmap.
            Bitmap logo = Properties.Resources.logo_aspe_tisk;
            MemoryStream ms = new MemoryStream();
            logo.Save(ms, logo.RawFormat);
            // Save leaves the stream position at the end, so it is rewound to 0 before Aspose
            // reads the image from it.
            ms.Position = 0;
            // Row 0 and column 1 place the picture's upper-left corner at B1. On a fresh sheet it
            // becomes Pictures[0], which the next lines resize.
            wsRekapitulace.Pictures.Add(0, 1, ms);
            Picture picture_logo = wsRekapitulace.Pictures[0];
            picture_logo.Left = 3;
            picture_logo.Top = 3;
            picture_logo.HeightCM = 1.09;
            picture_logo.WidthCM = 2.83;
            wsRekapitulace.PageSetup.Orientation = PageOrientationType.Landscape;
            #endregion
            // FitToPagesWide = 1 with FitToPagesTall = 0 prints all columns on one page width and
            // lets the row count decide the number of pages.
            wsRekapitulace.PageSetup.FitToPagesWide = 1;
            wsRekapitulace.PageSetup.FitToPagesTall = 0;

            //Row 1
            wsRekapitulace.Cells["B" + iRadek.ToString()].SetStyle(Firma);
            // Row 1 shows the company name from the first row of "Utvar", prefixed by a label.
            wsRekapitulace.Cells["D" + iRadek].PutValue("Firma: " + dataSet.Tables["Utvar"].Rows[0]["nazev"]);
            wsRekapitulace.Cells["D" + iRadek.ToString()].SetStyle(Firma, styleFlagzatrideni);
            //Row 2
            iRadek++;
            wsRekapitulace.Cells["D" + iRadek.ToString()].PutValue("Zatřídění položek k činnostem");
            // The title is merged across D2:J2 so it can run past the width of column D.
            Range rangeExc = wsRekapitulace.Cells.CreateRange("D" + iRadek.ToString(), "J" + iRadek.ToString());
            rangeExc.Merge();
            rangeExc.ApplyStyle(Nadpis, styleFlagzatrideni);
            //Row 3
            iRadek++;
            wsRekapitulace.Cells["B" + iRadek.ToString()].PutValue("Stavba: ");
            wsRekapitulace.Cells["D" + iRadek].PutValue(dataSet.Tables["Zakazka"].Rows[0]["zn_zak"] + " - " + dataSet.Tables["Zakazka"].Rows[0]["naz_zak"]);
            
            // The whole B3:J3 row gets the project style, and D3:J3 is merged next so the long
            // project code and name text wraps across the table width.
            wsRekapitulace.Cells.CreateRange("B" + iRadek.ToString(), "J" + iRadek.ToString()).ApplyStyle(Stavba, styleFlagzatrideni);

            wsRekapitulace.Cells.CreateRange("D" + iRadek.ToString(), "J" + iRadek.ToString()).Merge();
            //Row 5
            iRadek++;
            #region Hlavicka tabulky
            // iRadek is now 5. Each header label sits in row 5 and is merged with row 4 above it,
            // giving two-row-tall header cells over columns B to J.
            iRadek++;
            wsRekapitulace.Cells["B" + iRadek.ToString()].PutValue("Značka");
            Range rangehl = wsRekapitulace.Cells.CreateRange("B" + (iRadek - 1).ToString(), "B" + iRadek.ToString());
            rangehl.Merge();
            rangehl.ApplyStyle(hlavni, styleFlagzatrideni);
            rangehl.SetOutlineBorders(CellBorderType.Thin, Color.Black);

            wsRekapitulace.Cells["C" + iRadek.ToString()].PutValue("Var.");
            Range rangehl1 = wsRekapitulace.Cells.CreateRange("C" + (iRadek - 1).ToString(), "C" + iRadek.ToString());
            rangehl1.Merge();
            rangehl1.ApplyStyle(hlavni, styleFlagzatrideni);
            rangehl1.SetOutlineBorders(CellBorderType.Thin, Color.Black);

            wsRekapitulace.Cells["D" + iRadek.ToString()].PutValue("Název");
            Range rangehl2 = wsRekapitulace.Cells.CreateRange("D" + (iRadek - 1).ToString(), "D" + iRadek.ToString());
            rangehl2.Merge();
            rangehl2.ApplyStyle(hlavni, styleFlagzatrideni);
            rangehl2.SetOutlineBorders(CellBorderType.Thin, Color.Black);

            wsRekapitulace.Cells["E" + iRadek.ToString()].PutValue("MJ");
            Range rangehl3 = wsRekapitulace.Cells.CreateRange("E" + (iRadek - 1).ToString(), "E" + iRadek.ToString());
            rangehl3.Merge();
            rangehl3.ApplyStyle(hlavni, styleFlagzatrideni);
            rangehl3.SetOutlineBorders(CellBorderType.Thin, Color.Black);
            wsRekapitulace.Cells["F" + iRadek.ToString()].PutValue("Množství");

            Range rangehl4 = wsRekapitulace.Cells.CreateRange("F" + (iRadek - 1).ToString(), "F" + iRadek.ToString());
            rangehl4.Merge();
            rangehl4.ApplyStyle(hlavni, styleFlagzatrideni);
            rangehl4.SetOutlineBorders(CellBorderType.Thin, Color.Black);
            // The embedded newline, together with the wrapping in the header style, puts this
            // label on two lines.
            wsRekapitulace.Cells["G" + iRadek.ToString()].PutValue("Přiřazené\nmnožství");
            Range rangehl11 = wsRekapitulace.Cells.CreateRange("G" + (iRadek - 1).ToString(), "G" + iRadek.ToString());
            rangehl11.Merge();
            rangehl11.ApplyStyle(hlavni, styleFlagzatrideni);
            rangehl11.SetOutlineBorders(CellBorderType.Thin, Color.Black);

            wsRekapitulace.Cells["H" + iRadek.ToString()].PutValue("%");
            Range rangehl5 = wsRekapitulace.Cells.CreateRange("H" + (iRadek - 1).ToString(), "H" + iRadek.ToString());
            rangehl5.Merge();
            rangehl5.ApplyStyle(hlavni, styleFlagzatrideni);

            rangehl5.SetOutlineBorders(CellBorderType.Thin, Color.Black);

            wsRekapitulace.Cells["I" + iRadek.ToString()].PutValue("NC");
            Range rangehl8 = wsRekapitulace.Cells.CreateRange("I" + (iRadek - 1).ToString(), "I" + iRadek.ToString());
            rangehl8.Merge();
            rangehl8.ApplyStyle(hlavni, styleFlagzatrideni);
            rangehl8.SetOutlineBorders(CellBorderType.Thin, Color.Black);

            wsRekapitulace.Cells["J" + iRadek.ToString()].PutValue("OC");
            Range rangehl9 = wsRekapitulace.Cells.CreateRange("J" + (iRadek - 1).ToString(), "J" + iRadek.ToString());
            rangehl9.Merge();
            rangehl9.ApplyStyle(hlavni, styleFlagzatrideni);
            rangehl9.SetOutlineBorders(CellBorderType.Thin, Color.Black);
            
            // Outline summary rows are placed above their detail rows. This matches the layout,
            // where each activity row sits above the grouped rows that its I/J formulas total.
            wsRekapitulace.Outline.SummaryRowBelow = false;
            #endregion
            #endregion
            // Only activities without a parent start the tree; their descendants are reached
            // through ZapisCinnosti by k_predch.
            DataRow[] dtrprvni = dataSet.Tables["Cinnosti"].Select("k_predch is null");
            // radek2 starts at the last header row (5). The first top-level activity therefore
            // lands on row 6.
            radek2 = iRadek;
            foreach (DataRow dtrCinnost in dtrprvni)
            {
                // iRadek keeps this activity's row fixed while the recursive calls move radek2
                // further down.
                iRadek++;
                ////'výchozí radek v hlavní tabulce
                radek2++;
                //'vyplň hlavní řádek, který je v tabulce nejvýš
                wsRekapitulace.Cells.CreateRange("B" + iRadek, "J" + iRadek).ApplyStyle(zahlavi, styleFlagzatrideni);
                
                wsRekapitulace.Cells["B" + iRadek].Value= dtrCinnost["znacka"];
                wsRekapitulace.Cells["D" + iRadek].Value= dtrCinnost["nazev"];
                // ZapisCinnosti writes all sub-activities directly under this row. It returns
                // references to their rows, for example "+*7+*12", or an empty string when there
                // are none.
                string radek = ZapisCinnosti(Convert.ToInt32(dtrCinnost["kod"]), dataSet);
                if (radek != String.Empty)
                {
                    // Replacing '*' with the column letter turns "+*7+*12" into " = +I7+I12". The
                    // activity's NC total is then the sum of its direct sub-activity rows, which
                    // hold their own totals.
                    wsRekapitulace.Cells["I" + iRadek].Formula = " = " + radek.Replace('*', 'I');

                    // The cell's current style still carries the activity row's fill, font and
                    // borders. Only the number format and alignment change before it is written
                    // back.
                    Style stl = wsRekapitulace.Cells["I" + iRadek].GetStyle();
                    stl.Custom = strCislo;
                    stl.HorizontalAlignment = TextAlignmentType.Right;
                    wsRekapitulace.Cells["I" + iRadek].SetStyle(stl);

                    
                    wsRekapitulace.Cells["J" + iRadek].Formula = " = " + radek.Replace('*', 'J');
                    stl = wsRekapitulace.Cells["J" + iRadek].GetStyle();
                    
                    stl.Custom = strCislo;
                    stl.HorizontalAlignment = TextAlignmentType.Right;
                    wsRekapitulace.Cells["J" + iRadek].SetStyle(stl);

                    // GroupRows takes zero-based indexes. Passing the activity row number iRadek
                    // and radek2 - 1 therefore groups, collapsed, the sheet rows from just below
                    // the activity through the last row written so far. For example, activity row
                    // 6 with rows 7–9 under it calls GroupRows(6, 8), which hides rows 7–9.
                    wsRekapitulace.Cells.GroupRows(iRadek, radek2 - 1, true);
                }

                // The sub-activity references are kept because the item formula below overwrites
                // the I/J cells and must include them again.
                string radekCinnosti = radek;
                // Items are written after every sub-activity row, so their block starts at
                // whatever row radek2 reached inside ZapisCinnosti.
                radek = ZapisPolozky(Convert.ToInt32(dtrCinnost["kod"]), dataSet);
                if (radek != String.Empty)
                {
                    // Example: a sub-activity at row 7 whose items fill rows 8–9, and this
                    // activity's own items at rows 10–11, give "SUM(*10:*11)+*7". That becomes " =
                    // SUM(I10:I11)+I7", and row 7 itself holds SUM(I8:I9).
                    radek += radekCinnosti;
                 
                    wsRekapitulace.Cells["I" + iRadek.ToString()].Formula = " = " + radek.Replace('*', 'I');
                    Style stl = wsRekapitulace.Cells["I" + iRadek].GetStyle();
                    stl.Custom = strCislo;
                    stl.HorizontalAlignment = TextAlignmentType.Right;
                    wsRekapitulace.Cells["I" + iRadek].SetStyle(stl);

                    wsRekapitulace.Cells["J" + iRadek.ToString()].Formula = " = " + radek.Replace('*', 'J');
                    stl = wsRekapitulace.Cells["J" + iRadek].GetStyle();
                    stl.Custom = strCislo;
                    stl.HorizontalAlignment = TextAlignmentType.Right;
                    wsRekapitulace.Cells["J" + iRadek].SetStyle(stl);
                }
                // The next top-level activity starts one row after the last row written for this
                // one, because the loop increments iRadek first.
                iRadek = radek2;
            }
            // A thin outer frame on the right, top and left encloses the whole sheet, from B1 down
            // to the last written row.
            Range borderHead = wsRekapitulace.Cells.CreateRange("B1", "J" + radek2);
            borderHead.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
            borderHead.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
            borderHead.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
            wsRekapitulace.Cells.Columns[4].Width = 6;
            wsRekapitulace.Cells.Columns[5].Width = 12;
            wsRekapitulace.Cells.Columns[6].Width = 12;
            wsRekapitulace.Cells.Columns[7].Width = 7;
            wsRekapitulace.Cells.Columns[8].Width = 14;
            wsRekapitulace.Cells.Columns[9].Width = 14;
            // AutoFitRow uses zero-based arguments. This fits the heights of row indexes 6 through
            // radek2 to the content of column D (index 3), where the long names wrap.
            wsRekapitulace.AutoFitRow(6, radek2, 3, 3);
            // Freezing at K6 keeps the header rows above row 6 and the columns left of K in view
            // while scrolling.
            wsRekapitulace.FreezePanes("K6", 6, 11);
        }

        /// <summary>
        /// Recursively writes every child activity of the activity with code kod. Each child gets
        /// its own row, followed by its descendants and its items, all through the shared radek2
        /// cursor. It returns one "+*row" reference per direct child, for example "+*7+*12", or an
        /// empty string when kod has no children.
        /// </summary>
        private string ZapisCinnosti(int kod, DataSet dsT)
        {

            string strCislo = "### ### ### ##0";
            // Uses the same price decimal rule as the top-level method, because it formats the
            // same I/J total cells for sub-activity rows.
            int iPocDesCisla = Convert.ToInt32(dsT.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr"]);
            if (iPocDesCisla == 1)
                strCislo = "### ### ### ##0.0";
            if (iPocDesCisla == 2)
                strCislo = "### ### ### ##0.00";
            if (iPocDesCisla == 3)
                strCislo = "### ### ### ##0.000";
            if (iPocDesCisla == 4)
                strCislo = "### ### ### ##0.0000";
            if (iPocDesCisla == 5)
                strCislo = "### ### ### ##0.00000";
            if (iPocDesCisla == 6)
                strCislo = "### ### ### ##0.000000";

            // Same look as the top-level activity style. Sub-activity rows therefore differ from
            // top-level ones only by their place in the outline.
            StyleFlag styleFlagzatrideni = new StyleFlag();
            styleFlagzatrideni.All = true;
            Style vrchRadek = new Style();
            vrchRadek.Font.Size = 9;
            vrchRadek.Pattern = BackgroundType.Solid;
            vrchRadek.ForegroundColor = Color.FromArgb(217, 217, 217);
            vrchRadek.HorizontalAlignment = TextAlignmentType.Left;
            vrchRadek.Font.Name = "Arial";
            vrchRadek.IsTextWrapped = true;
            vrchRadek.Font.IsBold = true;
            vrchRadek.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
            vrchRadek.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);

            // Children are found by their parent code in k_predch; kod is an int, so the filter
            // text is a plain number comparison.
            DataRow[] dsrznacky = dsT.Tables["Cinnosti"].Select("k_predch = " + kod);
            string sucRadek = String.Empty;
            int iRadekP = 0;

            foreach (DataRow dtrCinn in dsrznacky)
            {
                // The child's row is reserved before recursing, so the reference added to sucRadek
                // points at the child itself and not at its descendants.
                radek2++;
                sucRadek += "+*" + radek2;
                wsRekapitulace.Cells.CreateRange("B" + radek2, "J" + radek2).ApplyStyle(vrchRadek, styleFlagzatrideni);
                wsRekapitulace.Cells["B" + radek2].Value = dtrCinn["znacka"];
                wsRekapitulace.Cells["D" + radek2].Value = dtrCinn["nazev"];
                // iRadekP pins the child's row, because the recursive call and the item writer
                // both move radek2 past it.
                iRadekP = radek2;
                // The recursion returns the grandchildren's row references, which become this
                // child's I/J formula just as in the top-level loop.
                string Radek = ZapisCinnosti(Convert.ToInt32(dtrCinn["kod"]), dsT);
                if (Radek != String.Empty)
                {
                    wsRekapitulace.Cells["I" + iRadekP].Formula = " = " + Radek.Replace('*', 'I');
                    Style stl = wsRekapitulace.Cells["I" + iRadekP].GetStyle();
                    stl.Custom = strCislo;
                    stl.HorizontalAlignment = TextAlignmentType.Right;
                    wsRekapitulace.Cells["I" + iRadekP].SetStyle(stl);

                    wsRekapitulace.Cells["J" + iRadekP].Formula = " = " + Radek.Replace('*', 'J');
                    stl = wsRekapitulace.Cells["J" + iRadekP].GetStyle();
                    stl.Custom = strCislo;
                    stl.HorizontalAlignment = TextAlignmentType.Right;
                    wsRekapitulace.Cells["J" + iRadekP].SetStyle(stl);
                    // This uses the same zero-based trick as the top-level loop: it groups and
                    // hides the rows between the child row and the last descendant row.
                    wsRekapitulace.Cells.GroupRows(iRadekP, radek2 - 1, true);
                }
                // Item rows follow the subactivities, since ZapisPolozky continues from the
                // shared cursor.
                string RadekC = Radek;
                Radek = ZapisPolozky(Convert.ToInt32(dtrCinn["kod"]), dsT);
                if (Radek != String.Empty)
                {
                    // The items' SUM comes first and the sub-activity references follow. When the
                    // child has items, this combined formula replaces the one set above.
                    Radek += RadekC;
                    wsRekapitulace.Cells["I" + iRadekP].Formula = " = " + Radek.Replace('*', 'I');
                    Style stl = wsRekapitulace.Cells["I" + iRadekP].GetStyle();
                    stl.Custom = strCislo;
                    stl.HorizontalAlignment = TextAlignmentType.Right;
                    wsRekapitulace.Cells["I" + iRadekP].SetStyle(stl);

                    wsRekapitulace.Cells["J" + iRadekP].Formula = " = " + Radek.Replace('*', 'J');
                    stl = wsRekapitulace.Cells["J" + iRadekP].GetStyle();
                    stl.Custom = strCislo;
                    stl.HorizontalAlignment = TextAlignmentType.Right;
                    wsRekapitulace.Cells["J" + iRadekP].SetStyle(stl);
                }
            }
            // Only direct children are referenced. Deeper levels are counted through the
            // children's own formulas, so no row is added twice.
            return sucRadek;
        }
        /// <summary>
        /// Writes one row per item assigned to activity kod, in columns B to J, directly after
        /// radek2. It returns a "SUM(*first:*last)" fragment over those rows, or an empty string
        /// when the activity has no items. It also groups the item rows under the row above them.
        /// </summary>
        private string ZapisPolozky(int kod, DataSet dsT)
        {
            string strCislo = "### ### ### ##0";
            // Quantity columns F and G use their own decimal count (pocet_des_mnoz_pr), following
            // the same 1-to-6 rule as the price format.
            int iPocDesCisla = Convert.ToInt32(dsT.Tables["Zakazka"].Rows[0]["pocet_des_mnoz_pr"]);
            if (iPocDesCisla == 1)
                strCislo = "### ### ### ##0.0";
            if (iPocDesCisla == 2)
                strCislo = "### ### ### ##0.00";
            if (iPocDesCisla == 3)
                strCislo = "### ### ### ##0.000";
            if (iPocDesCisla == 4)
                strCislo = "### ### ### ##0.0000";
            if (iPocDesCisla == 5)
                strCislo = "### ### ### ##0.00000";
            if (iPocDesCisla == 6)
                strCislo = "### ### ### ##0.000000";

            string peniz = "### ### ### ##0";
            int pocDesPenize = Convert.ToInt32(dsT.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr"]);
            if (pocDesPenize == 1)
                peniz = "### ### ### ##0.0";
            if (pocDesPenize == 2)
                peniz = "### ### ### ##0.00";
            if (pocDesPenize == 3)
                peniz = "### ### ### ##0.000";
            if (pocDesPenize == 4)
                peniz = "### ### ### ##0.0000";
            if (pocDesPenize == 5)
                peniz = "### ### ### ##0.00000";
            if (pocDesPenize == 6)
                peniz = "### ### ### ##0.000000";

            // Four column styles differ only in alignment: left for mark, variant and name,
            // centred for the unit, and right for numbers.
            Style nazev = new Style();
            nazev.Font.Size = 9;
            nazev.HorizontalAlignment = TextAlignmentType.Left;
            nazev.Font.Name = "Arial";
            nazev.IsTextWrapped = true;
            nazev.VerticalAlignment = TextAlignmentType.Top;
            nazev.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
            nazev.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
            Style styleznacka = new Style();
            styleznacka.Font.Size = 9;
            styleznacka.HorizontalAlignment = TextAlignmentType.Left;
            styleznacka.Font.Name = "Arial";
            styleznacka.IsTextWrapped = true;
            styleznacka.VerticalAlignment = TextAlignmentType.Top;
            styleznacka.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
            styleznacka.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);

            Style stylety = new Style();
            stylety.Font.Size = 9;
            stylety.HorizontalAlignment = TextAlignmentType.Center;
            stylety.Font.Name = "Arial";
            stylety.IsTextWrapped = true;
            stylety.VerticalAlignment = TextAlignmentType.Top;
            stylety.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
            stylety.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);

            Style cislo = new Style();
            cislo.Font.Size = 9;
            cislo.HorizontalAlignment = TextAlignmentType.Right;
            cislo.Font.Name = "Arial";
            cislo.IsTextWrapped = true;
            cislo.VerticalAlignment = TextAlignmentType.Top;
            cislo.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
            cislo.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);

            // sucRadek doubles as a first-iteration flag. The range and group are built once, when
            // it is still empty.
            string sucRadek = String.Empty;
            StyleFlag styleFlag = new StyleFlag();
            styleFlag.All = true;


            // Items are tied to an activity through k_tm_cinnost. Every matching row is written,
            // in the order Select returns them.
            DataRow[] dsrPolozky = dsT.Tables["Polozky"].Select("k_tm_cinnost = " + kod);
            foreach (DataRow dtrPolozka in dsrPolozky)
            {
                radek2++;
                if (sucRadek == String.Empty)
                {
                    // The rows are written back to back, so the whole range is known up front.
                    // Three items starting at row 7 give "SUM(*7:*9)".
                    sucRadek = "SUM(*" + radek2 + ":*" + (radek2 + dsrPolozky.Length - 1).ToString() + ")";
                    // In zero-based indexes, radek2 - 1 through radek2 + Length - 2 are exactly
                    // the item rows. With three items from row 7, the call is GroupRows(6, 8),
                    // which hides rows 7–9 under the activity row.
                    wsRekapitulace.Cells.GroupRows(radek2 - 1, radek2 + dsrPolozky.Length - 2, true);
                }

                wsRekapitulace.Cells["B" + radek2.ToString()].PutValue(dtrPolozka["znacka"].ToString());
                wsRekapitulace.Cells.CreateRange("B" + radek2.ToString(), "B" + radek2.ToString()).ApplyStyle(styleznacka, styleFlag);
                wsRekapitulace.Cells["C" + radek2.ToString()].PutValue(dtrPolozka["varianta"].ToString());
                wsRekapitulace.Cells.CreateRange("C" + radek2.ToString(), "C" + radek2.ToString()).ApplyStyle(nazev, styleFlag);
                wsRekapitulace.Cells["D" + radek2.ToString()].PutValue(dtrPolozka["nazev"].ToString());
                wsRekapitulace.Cells.CreateRange("D" + radek2.ToString(), "D" + radek2.ToString()).ApplyStyle(nazev, styleFlag);
                wsRekapitulace.Cells["E" + radek2.ToString()].PutValue(dtrPolozka["mj"].ToString());
                wsRekapitulace.Cells.CreateRange("E" + radek2.ToString(), "E" + radek2.ToString()).ApplyStyle(stylety, styleFlag);

                wsRekapitulace.Cells["F" + radek2.ToString()].PutValue(dtrPolozka["mnozstvi"]);
                Range f = wsRekapitulace.Cells.CreateRange("F" + radek2.ToString(), "F" + radek2.ToString());
                // One style instance serves all numeric columns. Its Custom format is therefore
                // set again right before each ApplyStyle, because the next column needs a
                // different format.
                cislo.Custom = strCislo;
                f.ApplyStyle(cislo, styleFlag);

                wsRekapitulace.Cells["G" + radek2.ToString()].PutValue(dtrPolozka["mn_prir"]);
                Range g = wsRekapitulace.Cells.CreateRange("G" + radek2 , "G" + radek2 );
                cislo.Custom = strCislo;
                g.ApplyStyle(cislo, styleFlag);
                wsRekapitulace.Cells["H" + radek2.ToString()].PutValue(dtrPolozka["procento"]);
                Range h = wsRekapitulace.Cells.CreateRange("H" + radek2.ToString(), "H" + radek2.ToString());
                // The percentage always shows two decimals, whatever the project's decimal
                // settings.
                cislo.Custom = "### ### ### ##0.00";
                h.ApplyStyle(cislo, styleFlag);
                wsRekapitulace.Cells["I" + radek2.ToString()].PutValue(dtrPolozka["NC_plan"]);
                Range i = wsRekapitulace.Cells.CreateRange("I" + radek2.ToString(), "I" + radek2.ToString());
                cislo.Custom = peniz;
                i.ApplyStyle(cislo, styleFlag);
                wsRekapitulace.Cells["J" + radek2.ToString()].PutValue(dtrPolozka["OC"]);
                Range j = wsRekapitulace.Cells.CreateRange("J" + radek2.ToString(), "J" + radek2.ToString());
                cislo.Custom = peniz;
                j.ApplyStyle(cislo, styleFlag);
            }
            return sucRadek;
        }
        /// <summary>
        /// Funkce pro zpracování dat z DataSetu do požadovaného xls.
        /// </summary>
        /// <param name="dataSet">DataSet, který má být zpracován.</param>
        public void ExportToExcel317(DataSet dataSet)
        {
            // Asks for a file, fills AsposeBook through ExportToExcelZatrideniData317, saves it in
            // the chosen format and opens the result.
            DataSet dsZ = dataSet;
            // The export runs only when the "SUMKategorie" table has at least one row with
            // k_kategorie above zero. Otherwise the else branch tells the user that nothing in the
            // selection is assigned to a category.
            if (dsZ != null && dsZ.Tables.Count > 0 && dsZ.Tables["SUMKAtegorie"] != null && dsZ.Tables["SUMKategorie"].Select("k_kategorie>0").Length != 0)
            {
                string path = "";
                // NastavFiltrExcel10 prepares the dialog before it is shown; the chosen path and
                // filter index are read from the form only after OK.
                frmTiskyExcel_ASPOSE frmS = new frmTiskyExcel_ASPOSE();
                frmS.NastavFiltrExcel10();
                if (frmS.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    path = frmS.Path;
                    int iFilter = frmS.FilterIndex;

                    // The licence setup runs before the workbook is built and saved.
                    Nastav_licenci_ASPOSE();
                    string strPath2 = path;

                    // The builder is expected to leave its result in AsposeBook; the check below
                    // skips saving if no worksheet was created.
                    ExportToExcelZatrideniData317(dataSet);
                    if (strPath2 != String.Empty && AsposeBook.Worksheets.Count > 0)
                    {
                        try
                        {
                            // Filter index 1 saves XLSX, 2 saves the Excel 97–2003 format and 3
                            // saves ODS. Any other index falls back to XLSX.
                            if (iFilter == 1) AsposeBook.Save(strPath2, new XlsSaveOptions(SaveFormat.Xlsx));
                            else if (iFilter == 2) AsposeBook.Save(strPath2, new XlsSaveOptions(SaveFormat.Excel97To2003));
                            else if (iFilter == 3) AsposeBook.Save(strPath2, SaveFormat.ODS);
                            else AsposeBook.Save(strPath2, new XlsSaveOptions(SaveFormat.Xlsx));
                        }
                        catch
                        {
                            // Any save exception shows a localized error and returns, so no
                            // attempt is made to open a file that was not written.
                            System.Windows.Forms.MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info",
                                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            return;
                        }
                        // Process.Start with a file path opens it in the application registered
                        // for its extension. A failure only shows a message, since the file is
                        // already saved.
                        try { System.Diagnostics.Process.Start(strPath2); }
                        catch
                        {
                            System.Windows.Forms.MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), StringResource.GetString("Info"),
                                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        }
                    }
                }
            }
            else
            {
                // This message is fixed Czech text and is not taken from StringResource as the
                // other messages are.
                System.Windows.Forms.MessageBox.Show("Ve výběru nejsou žádné položky zatříděné do kategorií.", "Aspe", System.Windows.Forms.MessageBoxButtons.OK);
            }



        }
    }
}
