/*
 * Builds an Aspose.Cells workbook that lists budget work by category. Each category gets its own
 * sheet with a gray header block, a column-header row, a category row, and a tree of structure
 * nodes and their items below it; the price cells in that tree are formulas summing the rows
 * beneath them. ExportToExcelZatrideniData317 writes each sheet's top-level objects and calls
 * ZapisObjekt317, which recurses through child nodes and calls ZapisPolozky317 to write each
 * node's item rows. The three methods share the class fields radek2 (last written row) and
 * kodKAteg (current category code), so one sheet is filled at a time in that order.
 * ExportObjectsToExcel separately builds one uniquely named sheet per object, saves it in the
 * format picked in a dialog and opens the file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using System.Diagnostics;

namespace AspeClient.TiskyExcel
{
    /// <summary>
    /// Knihovna pro tvorbu výstupních .XLS souborů
    /// </summary>
    public partial class ExportExcel
    {
        /// <summary>
        /// Fills the AsposeBook field with the category report and does not save it. Settings are
        /// read from row 0 of the Parametry, Zakazka and Utvar tables, so each must hold at least
        /// one row. Category sheets are written only when Typ_sestavy is 1. Rekapitulace317 is
        /// called when Rekapitulace is true or Typ_sestavy is 2, and listCount is then advanced by
        /// one.
        /// </summary>
        public void ExportToExcelZatrideniData317(DataSet dataSet)
        {
            #region formáty pro buňky
            // The Zakazka decimal count picks the price format. For example, 2 gives "### ### ###
            // ##0.00". Values outside 1–6, including 0 or anything larger, keep the whole-number
            // format.
            string formatCeny = "### ### ### ##0";
            int zaokrPocDesObCenProc = Convert.ToInt32(dataSet.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr"]);
            if (zaokrPocDesObCenProc == 1) { formatCeny = "### ### ### ##0.0"; }
            if (zaokrPocDesObCenProc == 2) { formatCeny = "### ### ### ##0.00"; }
            if (zaokrPocDesObCenProc == 3) { formatCeny = "### ### ### ##0.000"; }
            if (zaokrPocDesObCenProc == 4) { formatCeny = "### ### ### ##0.0000"; }
            if (zaokrPocDesObCenProc == 5) { formatCeny = "### ### ### ##0.00000"; }
            if (zaokrPocDesObCenProc == 6) { formatCeny = "### ### ### ##0.000000"; }
            // The next six styles are built once and reused on every category sheet: the gray
            // header, the large title, the stavba/kategorie lines, the object rows, the category
            // row and the orange column header.
            Aspose.Cells.Style styleHlavicka = new Aspose.Cells.Style();
            styleHlavicka.Font.Size = 9;
            styleHlavicka.Font.IsBold = true;
            styleHlavicka.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
            styleHlavicka.Font.Name = "Arial";
            styleHlavicka.Pattern = Aspose.Cells.BackgroundType.Solid;
            styleHlavicka.ForegroundColor = Color.FromArgb(217, 217, 217);
            styleHlavicka.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;

            Aspose.Cells.Style styleHlavicka2 = new Aspose.Cells.Style();
            styleHlavicka2.Font.Size = 16;
            styleHlavicka2.Font.IsBold = true;
            styleHlavicka2.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
            styleHlavicka2.Font.Name = "Arial";
            styleHlavicka2.Pattern = Aspose.Cells.BackgroundType.Solid;
            styleHlavicka2.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            styleHlavicka2.ForegroundColor = Color.FromArgb(217, 217, 217);

            Aspose.Cells.Style styleHlavickaStavba = new Aspose.Cells.Style();
            styleHlavickaStavba.Font.Size = 12;
            styleHlavickaStavba.Font.IsBold = true;
            styleHlavickaStavba.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
            styleHlavickaStavba.Font.Name = "Arial";
            styleHlavickaStavba.IsTextWrapped = true;
            styleHlavickaStavba.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            styleHlavickaStavba.Pattern = Aspose.Cells.BackgroundType.Solid;
            styleHlavickaStavba.ForegroundColor = Color.FromArgb(217, 217, 217);

            Aspose.Cells.Style ObjektyHlavicka317Kat = new Aspose.Cells.Style();
            ObjektyHlavicka317Kat.Font.Size = 9;
            ObjektyHlavicka317Kat.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
            ObjektyHlavicka317Kat.Font.Name = "Arial";
            ObjektyHlavicka317Kat.IsTextWrapped = true;
            ObjektyHlavicka317Kat.Font.IsBold = true;
            ObjektyHlavicka317Kat.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
            ObjektyHlavicka317Kat.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);


            Aspose.Cells.Style Polozky317Kat = new Aspose.Cells.Style();
            Polozky317Kat.Font.Size = 12;
            Polozky317Kat.Pattern = Aspose.Cells.BackgroundType.Solid;
            Polozky317Kat.ForegroundColor = Color.FromArgb(217, 217, 217);
            Polozky317Kat.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
            Polozky317Kat.Font.Name = "Arial";
            Polozky317Kat.IsTextWrapped = true;
            Polozky317Kat.Font.IsBold = true;
            Polozky317Kat.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
            Polozky317Kat.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);


            Aspose.Cells.Style PolozkyHlavicka317Kat = new Aspose.Cells.Style();
            PolozkyHlavicka317Kat.Font.Size = 10;
            PolozkyHlavicka317Kat.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
            PolozkyHlavicka317Kat.Font.Name = "Arial";
            PolozkyHlavicka317Kat.Font.IsBold = true;
            PolozkyHlavicka317Kat.Font.Color = Color.White;
            PolozkyHlavicka317Kat.IsTextWrapped = true;
            PolozkyHlavicka317Kat.Pattern = Aspose.Cells.BackgroundType.Solid;
            PolozkyHlavicka317Kat.ForegroundColor = Color.FromArgb(203, 68, 26);
            PolozkyHlavicka317Kat.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;

            // A fresh workbook replaces any previous AsposeBook. Clearing its default sheets means
            // the sheets added below are indexed from 0 and can be fetched through listCount.
            AsposeBook = new Aspose.Cells.Workbook();
            AsposeBook.Worksheets.Clear();
            // With All set, ApplyStyle copies every property of a style (font, fill, borders,
            // number format) instead of only selected ones.
            Aspose.Cells.StyleFlag stylFlag = new Aspose.Cells.StyleFlag();
            stylFlag.All = true;
            // listCount is the index used to fetch each newly added worksheet.
            int listCount = 0;
            if (Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["Rekapitulace"]) ||
                Convert.ToInt32(dataSet.Tables["Parametry"].Rows[0]["Typ_sestavy"]) == 2)
            {
                Rekapitulace317(dataSet);
                ++listCount;
            }
            #endregion
            // Type 1 writes one sheet per category. Any other type leaves the workbook with only
            // what was added before this point.
            if (Convert.ToInt32(dataSet.Tables["Parametry"].Rows[0]["Typ_sestavy"]) == 1)
            {
                int radek = 1;
                // radek2 is a class field that ZapisObjekt317 and ZapisPolozky317 advance as they
                // write rows. It is reset here and resynchronised with radek before each tree is
                // written.
                radek2 = 1;
                // Categories are taken in z_kat order. Rows whose k_kategorie is above -10
                // qualify, so values from -9 to 0 also produce a sheet, which is labelled
                // "Nezatříděno".
                foreach (DataRow rowK in dataSet.Tables["SUMKategorie"].Select("k_kategorie>-10", "z_kat ASC"))
                {
                    // The newly added sheet is fetched by listCount, which equals the number of
                    // sheets added so far.
                    AsposeBook.Worksheets.Add();
                    Aspose.Cells.Worksheet wsKategorie = AsposeBook.Worksheets[listCount];
                    // Only a positive k_kategorie is named from z_kat and n_kat. Any other code
                    // gets the fixed unclassified label, both here and in the header below.
                    if (Convert.ToInt32(rowK["k_kategorie"]) > 0)
                        wsKategorie.Name = rowK["z_kat"].ToString() + "-" + rowK["n_kat"].ToString();
                    else
                        wsKategorie.Name = "Nezatříděno";
                    // radek is a 1-based Excel row number, used in cell names such as "D" + radek.
                    // Indexes into Cells.Rows are 0-based, which is why they use radek - 1.
                    radek = 1;
                    ++listCount;
                    // B1:H3 is filled gray so the logo and title area form one block.
                    Aspose.Cells.Range stylBile = wsKategorie.Cells.CreateRange("B1", "H3");
                    Aspose.Cells.Style styleBile = new Aspose.Cells.Style();
                    styleBile.ForegroundColor = Color.FromArgb(217, 217, 217);
                    styleBile.Pattern = Aspose.Cells.BackgroundType.Solid;
                    stylBile.ApplyStyle(styleBile, stylFlag);
                    wsKategorie.Cells.Columns[1].Width = 15;
                    wsKategorie.Cells.Columns[2].Width = 4;
                    wsKategorie.Cells.Columns[3].Width = 60;
                    // Width 0 hides column A, so the visible table starts at column B.
                    wsKategorie.Cells.Columns[0].Width = 0;
                    wsKategorie.Cells.Rows[0].Height = 14;
                    wsKategorie.Cells.Rows[1].Height = 22;
                    wsKategorie.Cells.Rows[2].Height = 23;
                    Bitmap graph = AspeClient.Properties.Resources.logo_aspe_tisk;
                    // The logo bitmap is saved into a memory stream in its own format. The
                    // position is rewound to 0 so that Pictures.Add reads the image from the
                    // start.
                    MemoryStream gStream = new MemoryStream();
                    graph.Save(gStream, graph.RawFormat);
                    gStream.Position = 0;
                    // The picture is anchored at row index 0, column index 1 (cell B1) and is then
                    // nudged and sized in centimetres.
                    wsKategorie.Pictures.Add(0, 1, gStream);
                    Aspose.Cells.Drawing.Picture pic = wsKategorie.Pictures[0];
                    pic.Left = 3;
                    pic.Top = 3;
                    pic.HeightCM = 1.09;
                    pic.WidthCM = 2.83;
                    //Nastavení tisku
                    wsKategorie.PageSetup.Orientation = Aspose.Cells.PageOrientationType.Portrait;
                    // One page wide with FitToPagesTall 0 scales the sheet to the paper width
                    // while leaving the page count in height free.
                    wsKategorie.PageSetup.FitToPagesWide = 1;
                    wsKategorie.PageSetup.FitToPagesTall = 0;
                    //konec = nastavení tisku
                    wsKategorie.Cells["B" + radek.ToString()].SetStyle(styleHlavicka);
                    // Row 1 shows the organisation name from the first Utvar row.
                    wsKategorie.Cells["D" + radek].PutValue("Firma: " + dataSet.Tables["Utvar"].Rows[0]["nazev"]);
                    wsKategorie.Cells["D" + radek.ToString()].SetStyle(styleHlavicka, stylFlag);
                    radek++;
                    wsKategorie.Cells["D" + radek.ToString()].PutValue("Soupis kategorií prací");
                    // Row 2 holds the report title, merged across D:H.
                    Aspose.Cells.Range hlavicka = wsKategorie.Cells.CreateRange("D" + radek.ToString(), "H" + radek.ToString());
                    hlavicka.Merge();
                    hlavicka.ApplyStyle(styleHlavicka2, stylFlag);

                    radek++;
                    // Row 3 holds the construction label and "znacka - nazev" from Zakazka, merged
                    // across D:H.
                    wsKategorie.Cells["B" + radek.ToString()].PutValue("Stavba: ");
                    wsKategorie.Cells["D" + radek.ToString()].PutValue(dataSet.Tables["Zakazka"].Rows[0]["znacka"] +
                        " - " + dataSet.Tables["Zakazka"].Rows[0]["nazev"]);
                    wsKategorie.Cells.CreateRange("B" + radek.ToString(), "H" + radek.ToString()).
                        ApplyStyle(styleHlavickaStavba, stylFlag);
                    wsKategorie.Cells.CreateRange("D" + radek.ToString(), "H" + radek.ToString()).Merge();
                    radek++;
                    // Row 4 holds the category label and name.
                    wsKategorie.Cells["B" + radek.ToString()].PutValue("Kategorie: ");
                    if (Convert.ToInt32(rowK["k_kategorie"]) > 0)
                        wsKategorie.Cells["D" + radek.ToString()].PutValue(rowK["z_kat"] + " - " + rowK["n_kat"]);
                    else
                        wsKategorie.Cells["D" + radek.ToString()].PutValue("Nezatříděno");
                    wsKategorie.Cells.Rows[radek - 1].Height = 20;
                    Aspose.Cells.Range kat = wsKategorie.Cells.CreateRange("B" + radek.ToString(), "H" + radek.ToString());
                    // kodKAteg is stored in a field because ZapisObjekt317 and ZapisPolozky317
                    // filter their rows by it instead of taking it as a parameter.
                    kodKAteg = Convert.ToInt32(rowK["k_kategorie"]);
                    kat.ApplyStyle(styleHlavickaStavba, stylFlag);
                    wsKategorie.Cells.CreateRange("D" + radek.ToString(), "H" + radek.ToString()).Merge();


                    radek++;
                    // Row 5 is the column header: značka, variant, name, unit, quantity, then the
                    // two price columns NC (G) and OC (H). Every later formula refers to G and H.
                    wsKategorie.Cells["B" + radek.ToString()].PutValue("Značka");
                    Aspose.Cells.Range znacka = wsKategorie.Cells.CreateRange("B" + radek.ToString(), "B" + radek.ToString());
                    znacka.ApplyStyle(PolozkyHlavicka317Kat, stylFlag);
                    znacka.SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);

                    wsKategorie.Cells["C" + radek.ToString()].PutValue("Var.");
                    Aspose.Cells.Range varia = wsKategorie.Cells.CreateRange("C" + radek.ToString(), "C" + radek.ToString());
                    varia.ApplyStyle(PolozkyHlavicka317Kat, stylFlag);
                    varia.SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);

                    wsKategorie.Cells["D" + radek.ToString()].PutValue("Název");
                    Aspose.Cells.Range nazev = wsKategorie.Cells.CreateRange("D" + radek.ToString(), "D" + radek.ToString());
                    nazev.ApplyStyle(PolozkyHlavicka317Kat, stylFlag);
                    nazev.SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);

                    wsKategorie.Cells["E" + radek.ToString()].PutValue("MJ");
                    Aspose.Cells.Range mj = wsKategorie.Cells.CreateRange("E" + radek.ToString(), "E" + radek.ToString());
                    mj.ApplyStyle(PolozkyHlavicka317Kat, stylFlag);
                    mj.SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);

                    wsKategorie.Cells["F" + radek.ToString()].PutValue("Množství");
                    Aspose.Cells.Range mnoz = wsKategorie.Cells.CreateRange("F" + radek.ToString(), "F" + radek.ToString());
                    mnoz.ApplyStyle(PolozkyHlavicka317Kat, stylFlag);
                    mnoz.SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);

                    wsKategorie.Cells["G" + radek.ToString()].PutValue("NC");
                    Aspose.Cells.Range nc = wsKategorie.Cells.CreateRange("G" + radek.ToString(), "G" + radek.ToString());
                    nc.ApplyStyle(PolozkyHlavicka317Kat, stylFlag);
                    nc.SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);

                    wsKategorie.Cells["H" + radek.ToString()].PutValue("OC");
                    Aspose.Cells.Range oc = wsKategorie.Cells.CreateRange("H" + radek.ToString(), "H" + radek.ToString());
                    oc.Merge();
                    oc.ApplyStyle(PolozkyHlavicka317Kat, stylFlag);
                    oc.SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
                    wsKategorie.Cells.Rows[radek - 1].Height = 20;
                    // With SummaryRowBelow false, each outline group's summary row sits above its
                    // detail rows. This matches the layout, where every parent row holds the total
                    // of the rows under it.
                    wsKategorie.Outline.SummaryRowBelow = false;

                    radek++;
                    radek2++;
                    // Row 6 is the category row. Its G and H cells later receive the sum of the
                    // top-level object rows.
                    wsKategorie.Cells.CreateRange("B" + radek, "H" + radek).ApplyStyle(Polozky317Kat, stylFlag);

                    if (Convert.ToInt32(rowK["k_kategorie"]) > 0)
                    {
                        wsKategorie.Cells["B" + radek].Value = (rowK["z_kat"]);
                        wsKategorie.Cells.CreateRange("B" + radek, "C" + radek).Merge();
                        wsKategorie.Cells["D" + radek].Value = (rowK["n_kat"]);
                    }
                    else
                    {
                        wsKategorie.Cells["B" + radek].Value = ("Nezatříděno");
                        wsKategorie.Cells.CreateRange("B" + radek, "C" + radek).Merge();
                    }
                    wsKategorie.Cells.Rows[radek - 1].Height = 20;
                    // pocatecni remembers the category row so its totals and outermost group can
                    // be written after the object loop.
                    int pocatecni = radek;
                    // Top-level objects are Struktura rows of node type 12 in this category whose
                    // k_vety column equals their maxObjekt column, ordered by cesta_trid.
                    DataRow[] filterKategorie = dataSet.Tables["Struktura"].Select("k_vety = maxObjekt and k_typ_uzlu = 12 and k_kategorie = " + rowK["k_kategorie"].ToString(), "cesta_trid ASC");
                    // radek2 is aligned with radek so that the helper methods start writing
                    // directly below the current row.
                    radek2 = radek;
                    string vzorecSoucetOC = "=";
                    string vzorecSoucetNC = "=";
                    foreach (DataRow rowKP in filterKategorie)
                    {
                        radek++;
                        radek2++;
                        // Each top-level object takes the next row. Its značka spans the merged
                        // B:C cells and its name goes to D.
                        wsKategorie.Cells.CreateRange("B" + radek, "H" + radek).ApplyStyle(ObjektyHlavicka317Kat, stylFlag);
                        wsKategorie.Cells["B" + radek].PutValue(rowKP["znacka"].ToString());
                        wsKategorie.Cells.CreateRange("B" + radek, "C" + radek).Merge();
                        // vzorecSoucetOC and vzorecSoucetNC collect the top-level object rows, so the category row
                        // holds their total. With no objects they stay "=", which is written as
                        // is.
                        vzorecSoucetOC = vzorecSoucetOC + " + " + "H" + radek;
                        vzorecSoucetNC = vzorecSoucetNC + " + " + "G" + radek;
                        wsKategorie.Cells["D" + radek].Value = (rowKP["nazev"]);
                        // ZapisObjekt317 writes this object's subtree starting below row radek and
                        // advances radek2 to the last row written. It returns a fragment such as
                        // "+*8+*11" that references its direct child rows, with '*' in place of
                        // the column letter, or an empty string when there are no children.
                        string predchoziBunky = ZapisObjekt317(Convert.ToInt32(rowKP["kod"]), dataSet, wsKategorie, radek);

                        if (predchoziBunky != string.Empty)
                        {
                            // The '*' is replaced by G and by H to build the two formulas. For
                            // example, "+*8+*11" becomes " = +G8+G11" in G and " = +H8+H11" in H.
                            // The object row then shows the total of its direct children, and each
                            // child row holds its own subtotal.
                            wsKategorie.Cells["G" + radek].Formula = " = " + predchoziBunky.Replace('*', 'G');
                            Aspose.Cells.Style styleCislo = wsKategorie.Cells["G" + radek].GetStyle();
                            styleCislo.Custom = formatCeny;
                            styleCislo.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                            wsKategorie.Cells["G" + radek].SetStyle(styleCislo);

                            wsKategorie.Cells["H" + radek].Formula = " = " + predchoziBunky.Replace('*', 'H');
                            styleCislo = wsKategorie.Cells["H" + radek].GetStyle();
                            styleCislo.Custom = formatCeny;
                            styleCislo.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                            wsKategorie.Cells["H" + radek].SetStyle(styleCislo);
                            // GroupRows takes 0-based indexes. Passing the 1-based radek as the
                            // first index therefore starts the group on the sheet row just below
                            // the object, and radek2 - 1 ends it on the last row written. This
                            // collapses the object's subtree under it.
                            wsKategorie.Cells.GroupRows(radek, radek2 - 1, true);
                        }
                        // The next object goes directly after this object's subtree.
                        radek = radek2;
                    }

                    // Category totals are written after the loop, once every object row number is
                    // known. With two objects on rows 7 and 12, the OC formula is "= + H7 + H12".
                    wsKategorie.Cells["H" + pocatecni].Formula = vzorecSoucetOC;
                    wsKategorie.Cells["G" + pocatecni].Formula = vzorecSoucetNC;

                    Aspose.Cells.Style styleCislo2 = wsKategorie.Cells["G" + pocatecni].GetStyle();
                    styleCislo2.Custom = formatCeny;
                    styleCislo2.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                    wsKategorie.Cells["G" + pocatecni].SetStyle(styleCislo2);

                    styleCislo2 = wsKategorie.Cells["H" + pocatecni].GetStyle();
                    styleCislo2.Custom = formatCeny;
                    styleCislo2.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                    wsKategorie.Cells["H" + pocatecni].SetStyle(styleCislo2);
                    // Everything from the row below the category row down to the last written row
                    // is grouped under the category.
                    wsKategorie.Cells.GroupRows(pocatecni, radek2 - 1, true);
                    // A medium border frames the whole used block from B1 down to the last row.
                    wsKategorie.Cells.CreateRange("B1", "H" + radek2).SetOutlineBorders(Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);

                    wsKategorie.Cells.Columns[4].Width = 6;
                    wsKategorie.Cells.Columns[5].Width = 12;
                    wsKategorie.Cells.Columns[6].Width = 20;
                    wsKategorie.Cells.Columns[7].Width = 20;
                    // Row heights from index 6 (sheet row 7) to radek2 are autofitted using column
                    // index 3 (D), where the wrapped names are.
                    wsKategorie.AutoFitRow(6, radek2, 3, 3);
                    // FreezePanes is called with "H6" so the header rows stay in view while
                    // scrolling.
                    wsKategorie.FreezePanes("H6", 6, 11);
                }
            }
        }
        /// <summary>
        /// Zápis vyběru kategorií jednotlivých prací - 317 sazba
        /// </summary>
        /// <param name="kod">kod z větí rozpočtu</param>
        /// <param name="dsT">dataset všech tabulek</param>
        /// <param name="wsKategorie">worksheet každé rozpočtové kategorie</param>
        /// <param name="radek">pocet radku</param>
        /// <returns></returns>
        private string ZapisObjekt317(int kod, DataSet dsT, Aspose.Cells.Worksheet wsKategorie, int radek)
        {
            #region Formáty
            // The price format is chosen from the same Zakazka decimal count as in the caller: 1–6
            // adds that many decimals, and any other value stays whole.
            string formatCeny = "### ### ### ##0";
            int zaokrPocDesObCenProc = Convert.ToInt32(dsT.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr"]);
            if (zaokrPocDesObCenProc == 1) { formatCeny = "### ### ### ##0.0"; }
            if (zaokrPocDesObCenProc == 2) { formatCeny = "### ### ### ##0.00"; }
            if (zaokrPocDesObCenProc == 3) { formatCeny = "### ### ### ##0.000"; }
            if (zaokrPocDesObCenProc == 4) { formatCeny = "### ### ### ##0.0000"; }
            if (zaokrPocDesObCenProc == 5) { formatCeny = "### ### ### ##0.00000"; }
            if (zaokrPocDesObCenProc == 6) { formatCeny = "### ### ### ##0.000000"; }

            Aspose.Cells.StyleFlag stylFlag = new Aspose.Cells.StyleFlag();
            stylFlag.All = true;
            // Rows of node type 12 get a plain bold style. Any other node type gets this bold
            // style with a gray fill, so the two kinds can be told apart.
            Aspose.Cells.Style styleObjektHlavicka317Kat = new Aspose.Cells.Style();
            styleObjektHlavicka317Kat.Font.Size = 9;
            styleObjektHlavicka317Kat.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
            styleObjektHlavicka317Kat.Font.Name = "Arial";
            styleObjektHlavicka317Kat.IsTextWrapped = true;
            styleObjektHlavicka317Kat.Font.IsBold = true;
            styleObjektHlavicka317Kat.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
            styleObjektHlavicka317Kat.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);

            Aspose.Cells.Style Polozky317Kat = new Aspose.Cells.Style();
            Polozky317Kat.Font.Size = 9;
            Polozky317Kat.Pattern = Aspose.Cells.BackgroundType.Solid;
            Polozky317Kat.ForegroundColor = Color.FromArgb(217, 217, 217);
            Polozky317Kat.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
            Polozky317Kat.Font.Name = "Arial";
            Polozky317Kat.IsTextWrapped = true;
            Polozky317Kat.Font.IsBold = true;
            Polozky317Kat.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
            Polozky317Kat.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
            #endregion

            DataRow[] filterKategorie = dsT.Tables["Struktura"].Select("k_predch = " + kod + " and k_kategorie = " + kodKAteg.ToString(), "cesta_trid ASC");
            // Child rows start immediately under the parent row that radek points to.
            radek2 = radek;
            string predchoziBunky = string.Empty;
            foreach (DataRow rowKP in filterKategorie)
            {
                radek2++;
                // Only the direct child's row is added to the fragment. That row carries its own
                // subtotal, so deeper rows are not counted twice.
                predchoziBunky = predchoziBunky + "+*" + radek2;
                Aspose.Cells.Range range = wsKategorie.Cells.CreateRange("B" + radek2, "H" + radek2);
                if (Convert.ToInt32(rowKP["k_typ_uzlu"]) == 12)
                {
                    range.ApplyStyle(styleObjektHlavicka317Kat, stylFlag);
                }
                else
                {
                    range.ApplyStyle(Polozky317Kat, stylFlag);
                }
                wsKategorie.Cells["B" + radek2].PutValue(rowKP["znacka"].ToString());
                range = wsKategorie.Cells.CreateRange("B" + radek2, "C" + radek2);
                range.Merge();
                wsKategorie.Cells["D" + radek2].Value = (rowKP["nazev"]);
                // radek now marks this child's row. The recursive call writes below it, and the
                // formulas that follow are placed on it.
                radek = radek2;
                // After this call, radek2 points to the last row of the child's subtree, so the
                // next sibling or item row follows it.
                string predchoziBunky2 = ZapisObjekt317(Convert.ToInt32(rowKP["kod"]), dsT, wsKategorie, radek); // metoda sama sebe 
                if (predchoziBunky2 != string.Empty)
                {
                    wsKategorie.Cells["G" + radek].Formula = " = " + predchoziBunky2.Replace('*', 'G');
                    Aspose.Cells.Style styleCislo = wsKategorie.Cells["G" + radek].GetStyle();
                    styleCislo.Custom = formatCeny;
                    styleCislo.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                    wsKategorie.Cells["G" + radek].SetStyle(styleCislo);

                    wsKategorie.Cells["H" + radek].Formula = " = " + predchoziBunky2.Replace('*', 'H');
                    styleCislo = wsKategorie.Cells["H" + radek].GetStyle();
                    styleCislo.Custom = formatCeny;
                    styleCislo.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                    wsKategorie.Cells["H" + radek].SetStyle(styleCislo);
                    // The child's subtree rows (0-based index radek, which is the next sheet row,
                    // through radek2 - 1) are grouped under the child.
                    wsKategorie.Cells.GroupRows(radek, radek2 - 1, true);
                }
                // The subtree fragment is kept because the item fragment returned next replaces
                // predchoziBunky2, and the row total must include both.
                string predchoziObjekty = predchoziBunky2;
                // Item rows go after the subtree rows because radek2 already points past them; the
                // item SUM is added to the subtree total on the row of this node.
                predchoziBunky2 = ZapisPolozky317(Convert.ToInt32(rowKP["kod"]), dsT, wsKategorie);
                if (predchoziBunky2 != string.Empty)
                {
                    // When both parts exist, the formula combines them. For example, "+*8" and
                    // "SUM(*10:*12)" give "+*8+SUM(*10:*12)". Replace swaps every '*', so the G
                    // formula becomes " = +G8+SUMG10:G12)"... more precisely "+G8+SUM(G10:G12)",
                    // overwriting the subtree-only formula written above. With items only, the row
                    // holds just the SUM.
                    if (predchoziObjekty != string.Empty) predchoziBunky2 = predchoziObjekty + "+" + predchoziBunky2;
                    wsKategorie.Cells["G" + radek].Formula = " = " + predchoziBunky2.Replace('*', 'G');
                    Aspose.Cells.Style styleCislo = wsKategorie.Cells["G" + radek].GetStyle();
                    styleCislo.Custom = formatCeny;
                    styleCislo.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                    wsKategorie.Cells["G" + radek].SetStyle(styleCislo);

                    wsKategorie.Cells["H" + radek].Formula = " = " + predchoziBunky2.Replace('*', 'H');
                    styleCislo = wsKategorie.Cells["H" + radek].GetStyle();
                    styleCislo.Custom = formatCeny;
                    styleCislo.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                    wsKategorie.Cells["H" + radek].SetStyle(styleCislo);
                }
            }
            // The returned fragment covers this level's child rows, not the item rows, which the
            // child rows already total.
            return predchoziBunky;
        }
        /// <summary>
        /// Zápis vyběru kategorií jednotlivých prací - 317 sazba
        /// </summary>
        /// <param name="kod">kod z větí rozpočtu</param>
        /// <param name="dsT">dataset všech tabulek</param>
        /// <param name="wsKategorie">worksheet každé rozpočtové kategorie</param>
        /// <returns></returns>
        private string ZapisPolozky317(int kod, DataSet dsT, Aspose.Cells.Worksheet wsKategorie)
        {
            #region Formáty

            // cislo3 formats quantities from the pocet_des_mnoz_pr decimal count, and cislo4
            // formats prices from pocet_des_celk_oc_pr. In each case 1–6 adds decimals and other
            // values stay whole.
            string cislo3 = "### ### ### ##0";
            int zaokrPocMnozPrace = Convert.ToInt32(dsT.Tables["Zakazka"].Rows[0]["pocet_des_mnoz_pr"]);
            if (zaokrPocMnozPrace == 1) { cislo3 = "### ### ### ##0.0"; }
            if (zaokrPocMnozPrace == 2) { cislo3 = "### ### ### ##0.00"; }
            if (zaokrPocMnozPrace == 3) { cislo3 = "### ### ### ##0.000"; }
            if (zaokrPocMnozPrace == 4) { cislo3 = "### ### ### ##0.0000"; }
            if (zaokrPocMnozPrace == 5) { cislo3 = "### ### ### ##0.00000"; }
            if (zaokrPocMnozPrace == 6) { cislo3 = "### ### ### ##0.000000"; }

            string cislo4 = "### ### ### ##0";
            int zaokrPocDesObCenProc = Convert.ToInt32(dsT.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr"]);
            if (zaokrPocDesObCenProc == 1) { cislo4 = "### ### ### ##0.0"; }
            if (zaokrPocDesObCenProc == 2) { cislo4 = "### ### ### ##0.00"; }
            if (zaokrPocDesObCenProc == 3) { cislo4 = "### ### ### ##0.000"; }
            if (zaokrPocDesObCenProc == 4) { cislo4 = "### ### ### ##0.0000"; }
            if (zaokrPocDesObCenProc == 5) { cislo4 = "### ### ### ##0.00000"; }
            if (zaokrPocDesObCenProc == 6) { cislo4 = "### ### ### ##0.000000"; }
            Aspose.Cells.Style StylPolozky = new Aspose.Cells.Style();
            StylPolozky.Font.Size = 9;
            StylPolozky.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
            StylPolozky.Font.Name = "Arial";
            StylPolozky.IsTextWrapped = true;
            StylPolozky.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;
            StylPolozky.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
            StylPolozky.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);

            Aspose.Cells.Style StylPolozkyBezOhranyceni = new Aspose.Cells.Style();
            StylPolozkyBezOhranyceni.Font.Size = 9;
            StylPolozkyBezOhranyceni.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
            StylPolozkyBezOhranyceni.Font.Name = "Arial";
            StylPolozkyBezOhranyceni.IsTextWrapped = true;
            StylPolozkyBezOhranyceni.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;
            StylPolozkyBezOhranyceni.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
            StylPolozkyBezOhranyceni.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);

            Aspose.Cells.Style StylZnackaNazev = new Aspose.Cells.Style();
            StylZnackaNazev.Font.Size = 9;
            StylZnackaNazev.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
            StylZnackaNazev.Font.Name = "Arial";
            StylZnackaNazev.IsTextWrapped = true;
            StylZnackaNazev.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;
            StylZnackaNazev.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
            StylZnackaNazev.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);

            Aspose.Cells.Style StylPolozkyCisla = new Aspose.Cells.Style();
            StylPolozkyCisla.Font.Size = 9;
            StylPolozkyCisla.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
            StylPolozkyCisla.Font.Name = "Arial";
            StylPolozkyCisla.IsTextWrapped = true;
            StylPolozkyCisla.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;
            StylPolozkyCisla.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
            StylPolozkyCisla.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
            #endregion
            string touchedCells = string.Empty;
            Aspose.Cells.StyleFlag stylFlag = new Aspose.Cells.StyleFlag();
            stylFlag.All = true;
            DataRow[] filterPol = dsT.Tables["PolZatr"].Select("k_predch = " + kod + " and k_kategorie =" + kodKAteg, "znacka, varianta ASC");
            foreach (DataRow rowPol in filterPol)
            {
                radek2++;
                // The SUM and the group are built on the first item, using the item count, because
                // the items always occupy consecutive rows. With radek2 advanced to 10 and 3
                // items, this gives "SUM(*10:*12)".
                if (touchedCells == string.Empty)
                {
                    touchedCells = "SUM(*" + radek2 + ":*" + (radek2 + filterPol.Length - 1).ToString() + ")";
                    // With 0-based indexes, radek2 - 1 through radek2 + count - 2 are exactly the
                    // sheet rows radek2 through radek2 + count - 1 that the items fill. In the
                    // example, indexes 9–11 cover rows 10–12.
                    wsKategorie.Cells.GroupRows(radek2 - 1, radek2 + filterPol.Length - 2, true);
                }
                wsKategorie.Cells["B" + radek2.ToString()].PutValue(rowPol["znacka"].ToString());
                wsKategorie.Cells.CreateRange("B" + radek2.ToString(), "B" + radek2.ToString()).ApplyStyle(StylPolozkyBezOhranyceni, stylFlag);
                wsKategorie.Cells["C" + radek2.ToString()].PutValue(rowPol["varianta"].ToString());
                wsKategorie.Cells.CreateRange("C" + radek2.ToString(), "C" + radek2.ToString()).ApplyStyle(StylPolozky, stylFlag);
                wsKategorie.Cells["D" + radek2.ToString()].PutValue(rowPol["nazev"].ToString());
                wsKategorie.Cells.CreateRange("D" + radek2.ToString(), "D" + radek2.ToString()).ApplyStyle(StylPolozky, stylFlag);
                wsKategorie.Cells["E" + radek2.ToString()].PutValue(rowPol["mj"].ToString());
                wsKategorie.Cells.CreateRange("E" + radek2.ToString(), "E" + radek2.ToString()).ApplyStyle(StylZnackaNazev, stylFlag);
                // The quantity is written as text from ToString, whereas NC and OC go in as the
                // raw column values. A formula that sums G or H therefore adds the values stored
                // there.
                wsKategorie.Cells["F" + radek2.ToString()].PutValue(rowPol["mnozstvi"].ToString());
                Aspose.Cells.Range rangeCislaMnoz = wsKategorie.Cells.CreateRange("F" + radek2.ToString(), "F" + radek2.ToString());
                // The one numeric style is reused for all three columns. Its Custom format is set
                // right before each ApplyStyle, so quantity gets cislo3 and the prices get cislo4.
                StylPolozkyCisla.Custom = cislo3;
                rangeCislaMnoz.ApplyStyle(StylPolozkyCisla, stylFlag);
                wsKategorie.Cells["G" + radek2.ToString()].PutValue(rowPol["nc"]);
                Aspose.Cells.Range rangeCislaNC = wsKategorie.Cells.CreateRange("G" + radek2.ToString(), "G" + radek2.ToString());
                StylPolozkyCisla.Custom = cislo4;
                rangeCislaNC.ApplyStyle(StylPolozkyCisla, stylFlag);
                wsKategorie.Cells["H" + radek2.ToString()].PutValue(rowPol["oc"]);
                Aspose.Cells.Range rangeCislaOC = wsKategorie.Cells.CreateRange("H" + radek2.ToString(), "H" + radek2.ToString());
                StylPolozkyCisla.Custom = cislo4;
                rangeCislaOC.ApplyStyle(StylPolozkyCisla, stylFlag);
            }
            return touchedCells;
        }

        /// <summary>
        /// Excel 643 - 1 objekt na 1 list
        /// </summary>
        /// <param name="ds"></param>
        public void ExportObjectsToExcel(DataSet ds)
        {
            if (ds != null && ds.Tables.Count > 0 && ds.Tables["Objekty"].Rows.Count > 0)
            {
                string Nazevsouboru = "";
                frmTiskyExcel_ASPOSE dialog = new frmTiskyExcel_ASPOSE();
                // The dialog opens with filter 2 preselected. Whatever index is returned chooses
                // the save format below.
                dialog.FilterIndex = 2;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    Nazevsouboru = dialog.Path;
                    int format = dialog.FilterIndex;
                    //nastavit licenci
                    Nastav_licenci_ASPOSE();
                    AsposeBook = new Aspose.Cells.Workbook();
                    AsposeBook.Worksheets.Clear();
                    // JmenaListu collects the sheet names already used, so each new object gets a
                    // name not seen before.
                    ArrayList JmenaListu = new ArrayList();
                    DataView filterObjFullOutlaw = new DataView(ds.Tables["Objekty"], "kod>0", "cesta_trid ASC", DataViewRowState.CurrentRows);
                    int pocetListu = 0;
                    // duplicita is shared by all objects and only grows. If three objects are all
                    // named "A", they become "A", "A.1" and "A.2". A later duplicate "B" then
                    // becomes "B.3".
                    int duplicita = 1;
                    foreach (DataRowView rowObj in filterObjFullOutlaw)
                    {
                        string textObj = rowObj["znacka"].ToString();
                        // A blank značka falls back to "List 1", and KontrolaNazvuListu processes
                        // the name before the duplicate check.
                        if (textObj.Trim() == "") textObj = "List 1";
                        textObj = KontrolaNazvuListu(textObj);
                        bool konecKruhu = true;
                        string textObj2 = textObj;
                        // The loop keeps trying suffixes until a name is free. If "A.1" is already
                        // taken, the counter moves on to "A.2" and so on.
                        while (konecKruhu)
                        {
                            if (JmenaListu.Contains(textObj))
                            {
                                textObj = textObj2 + "." + duplicita;
                                duplicita++;
                            }
                            else
                            {
                                JmenaListu.Add(textObj);
                                konecKruhu = false;
                            }
                        }
                        // Each sheet is written at index pocetListu, which counts the sheets
                        // created so far, together with the object's k_vety.
                        ExportujNaStranku643(ds, textObj, pocetListu, (int)rowObj["k_vety"]);//objekty 
                        pocetListu++;
                    }

                    // The file is written only when the dialog returned a non-empty path.
                    if (Nazevsouboru != string.Empty)
                    {
                        try
                        {
                            // FilterIndex 1 saves as Excel 97–2003, 2 as xlsx and 3 as ODS. Any
                            // other value falls back to the Excel 97–2003 format.
                            switch (format)
                            {
                                case 1:
                                    AsposeBook.Save(Nazevsouboru, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
                                    break;
                                case 2:
                                    AsposeBook.Save(Nazevsouboru, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Xlsx));
                                    break;
                                case 3:
                                    AsposeBook.Save(Nazevsouboru, Aspose.Cells.SaveFormat.ODS);
                                    break;
                                default:
                                    AsposeBook.Save(Nazevsouboru, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
                                    break;
                            }
                        }
                        catch
                        {
                            // A failed save shows an error and returns before the file is opened.
                            MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        // The file is opened only after a successful save.
                        try
                        {
                            // Process.Start opens the saved file with the program associated with
                            // its type. A failure only shows a message.
                            Process.Start(Nazevsouboru);
                        }
                        catch
                        {
                            MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            else
            {
                // Shown when there is no dataset, the dataset holds no tables, or the Objekty
                // table has no rows.
                MessageBox.Show(StringResource.GetString("strNejsouDataProSestavu"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }
    }
}
