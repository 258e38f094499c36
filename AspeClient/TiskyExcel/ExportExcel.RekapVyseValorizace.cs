/*
 * Builds a valorization recap spreadsheet from a DataSet and saves it to a file the user picks.
 * ExportValorizationWorkbook acts only when the Parametry table names the expected report class.
 * It then asks frmTiskyExcel_ASPOSE for a path and format and writes a header from the Parametry,
 * Firma, Zakazka and Varianta tables. It adds one block of thirteen columns per Roky row (twelve
 * months plus a year column) and one row group per distinct cesta in Vypocet. Each group's shaded
 * heading row sums the valorization of its detail rows, and each detail row puts its percentage in
 * its year-and-month column; the file is then saved and passed to Process.Start.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Data;
using Aspose.Cells;
using Aspose.Cells.Drawing;
using System.Drawing;
using System.Linq;
using AspeClient;

namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {
        #region Výkaz výměr

        #region VYKAZ_VYMER

        /// <summary>
        /// Does nothing when ds is null, has no tables, or its Parametry row names another report
        /// class. Parametry, Zakazka and Varianta need at least one row each, because row 0 is read
        /// without a check.
        /// </summary>
        public void ExportValorizationWorkbook(DataSet ds)
        {
            if (ds != null)
                if (ds.Tables.Count > 0)
                {
                    // Only this exact report class string is handled; any other value falls
                    // through and the method returns without showing anything.
                    if (ds.Tables["Parametry"].Rows[0]["Trida_sestavy"].ToString() == "AspeClient.BuildingSummaryByObjectsReportSetup")
                    {
                        String path = "";
                        frmTiskyExcel_ASPOSE form = new frmTiskyExcel_ASPOSE();
                        bool vystup = false;
                        // The dialog supplies both the target path and the filter index that later
                        // picks the save format, so nothing is built unless it returns OK.
                        vystup = (form.ShowDialog() == DialogResult.OK);
                        if (vystup)
                        {
                            path = form.Path;
                            Int32 filterIndex = form.FilterIndex;
                            Workbook workBook = new Workbook();
                            Worksheet sheet = workBook.Worksheets[0];
                            sheet.Name = "Rekapitulace výše valorizace";

                            // Called before any cell or style is created, so the whole workbook is
                            // built after this setup step.
                            Nastav_licenci_ASPOSE();

                            // Decimal places for the number formats made by nastavDesMista below;
                            // a DBNull here makes Convert.ToInt32 throw.
                            int des_cels_mist = Convert.ToInt32(ds.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr_cerp"]);

                            #region Styly
                            Aspose.Cells.Style stNazevSestavy = new Aspose.Cells.Style();
                            stNazevSestavy.Font.Size = 12;
                            stNazevSestavy.Pattern = BackgroundType.Solid;
                            stNazevSestavy.Font.IsBold = true;
                            stNazevSestavy.Font.Name = "Times New Roman";
                            stNazevSestavy.VerticalAlignment = TextAlignmentType.Center;
                            stNazevSestavy.HorizontalAlignment = TextAlignmentType.Center;

                            Aspose.Cells.Style stNazevListu = new Aspose.Cells.Style();
                            stNazevListu.Font.Size = 10;
                            stNazevListu.Pattern = BackgroundType.Solid;
                            stNazevListu.Font.IsBold = true;
                            stNazevListu.Font.Name = "Times New Roman";
                            stNazevListu.VerticalAlignment = TextAlignmentType.Center;
                            stNazevListu.HorizontalAlignment = TextAlignmentType.Center;

                            Aspose.Cells.Style stStavbaPopisek = new Aspose.Cells.Style();
                            stStavbaPopisek.Font.Size = 9;
                            stStavbaPopisek.Pattern = BackgroundType.Solid;
                            stStavbaPopisek.IsTextWrapped = true;
                            stStavbaPopisek.Font.IsBold = true;
                            stStavbaPopisek.Font.Name = "Times New Roman";
                            stStavbaPopisek.VerticalAlignment = TextAlignmentType.Top;
                            stStavbaPopisek.HorizontalAlignment = TextAlignmentType.Left;

                            Aspose.Cells.Style stStavba = new Aspose.Cells.Style();
                            stStavba.Font.Size = 9;
                            stStavba.Pattern = BackgroundType.Solid;
                            stStavba.IsTextWrapped = true;
                            stStavba.Font.IsBold = true;
                            stStavba.Font.Name = "Times New Roman";
                            stStavba.VerticalAlignment = TextAlignmentType.Top;
                            stStavba.HorizontalAlignment = TextAlignmentType.Center;
                            stStavba.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
                            stStavba.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
                            stStavba.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
                            stStavba.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);

                            // Style for each group heading row: light gray solid fill, thin black
                            // borders and the decimal-place number format.
                            Aspose.Cells.Style unitOC = new Aspose.Cells.Style();
                            unitOC.Font.Size = 9;
                            unitOC.Font.IsBold = false;
                            unitOC.Font.Name = "Times New Roman";
                            unitOC.Pattern = BackgroundType.Solid;
                            unitOC.ForegroundColor = Color.LightGray;
                            unitOC.IsTextWrapped = false;
                            unitOC.Custom = nastavDesMista((byte)des_cels_mist);
                            unitOC.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
                            unitOC.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
                            unitOC.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
                            unitOC.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
                            
                            Aspose.Cells.Style stZahlavi = new Aspose.Cells.Style();
                            stZahlavi.Font.Size = 9;
                            stZahlavi.Font.IsBold = true;
                            stZahlavi.HorizontalAlignment = TextAlignmentType.Left;
                            stZahlavi.Font.Name = "Times New Roman";
                            stZahlavi.Pattern = BackgroundType.Solid;
                            stZahlavi.IsTextWrapped = true;
                            stZahlavi.VerticalAlignment = TextAlignmentType.Top;

                            Aspose.Cells.Style stZahlaviC = new Aspose.Cells.Style();
                            stZahlaviC.Font.Size = 9;
                            stZahlaviC.Font.IsBold = true;
                            stZahlaviC.HorizontalAlignment = TextAlignmentType.Left;
                            stZahlaviC.Font.Name = "Times New Roman";
                            stZahlaviC.Pattern = BackgroundType.Solid;
                            stZahlaviC.VerticalAlignment = TextAlignmentType.Top;

                            // Style for detail rows: right aligned, thin borders, same number
                            // format as the heading rows.
                            Aspose.Cells.Style unitBuh = new Aspose.Cells.Style();
                            unitBuh.Font.Size = 9;
                            unitBuh.Font.IsBold = false;
                            unitBuh.Font.Name = "Times New Roman";
                            unitBuh.Pattern = BackgroundType.Solid;
                            unitBuh.IsTextWrapped = false;
                            unitBuh.VerticalAlignment = TextAlignmentType.Center;
                            unitBuh.HorizontalAlignment = TextAlignmentType.Right;
                            unitBuh.Custom = nastavDesMista((byte)des_cels_mist);
                            unitBuh.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
                            unitBuh.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
                            unitBuh.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
                            unitBuh.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);

                            Aspose.Cells.Style unitBuh_autofit = new Aspose.Cells.Style();
                            unitBuh_autofit.Font.Size = 9;
                            unitBuh_autofit.Font.IsBold = false;
                            unitBuh_autofit.HorizontalAlignment = TextAlignmentType.Right;
                            unitBuh_autofit.Font.Name = "Times New Roman";
                            unitBuh_autofit.Pattern = BackgroundType.Solid;
                            unitBuh_autofit.IsTextWrapped = false;
                            unitBuh_autofit.VerticalAlignment = TextAlignmentType.Center;

                            Aspose.Cells.Style style_text = new Aspose.Cells.Style();
                            style_text.Font.Name = "Times New Roman";
                            style_text.Font.Size = 10;            
                            style_text.IsTextWrapped = true;
                            style_text.Custom = nastavDesMista((byte)des_cels_mist);

                            StyleFlag flag = new StyleFlag();
                            flag.All = true;

                            // With flag.All set, this base font, wrapping and number format go to
                            // every cell of the sheet; the range styles applied later replace it
                            // only where they are used.
                            sheet.Cells.ApplyStyle(style_text, flag);
                            #endregion
                            int i_ox = 7;

                            // Called before logoASPE is placed at the top-left cell below.
                            Nastav_logo_ASPE(nazevLogo_mini);

                            sheet.IsGridlinesVisible = false;

                            #region Logo Aspe
                            sheet.Pictures.Add(0, 0, logoASPE);
                            ((Aspose.Cells.Drawing.Shape)sheet.Pictures[0]).Height = 16;
                            ((Aspose.Cells.Drawing.Shape)sheet.Pictures[0]).Width = 60;
                            #endregion

                            #region Zahlaví
                            //A
                            sheet.Cells.Columns[0].Width = 2.0;
                            //1
                            sheet.Cells.Rows[0].Height = 15.0;
                            // The leading space is part of the value written to B1.
                            sheet.Cells[0, 1].PutValue(" Aspe");
                            sheet.Cells["B1"].SetStyle(stZahlaviC);

                            // ZhotovitelVZahlavi chooses the C1 text: 0 gives an empty cell, 1 the
                            // name from the Firma table, and any other value the naz_provadi of
                            // the Zakazka table.
                            if(Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["ZhotovitelVZahlavi"]) == 0)
                                sheet.Cells[0, 2].PutValue("");
                            else if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["ZhotovitelVZahlavi"]) == 1)
                                sheet.Cells[0, 2].PutValue("Firma: " + ds.Tables["Firma"].Rows[0]["nazev"]);
                            else 
                                sheet.Cells[0, 2].PutValue("Firma: " + ds.Tables["Zakazka"].Rows[0]["naz_provadi"]);                            
                            sheet.Cells[1, 1].PutValue("6.8.2");

                            //2
                            if (ds.Tables["Parametry"].Rows[0]["datum"].ToString() == "true")
                            {
                                // This block runs only when the datum parameter's text equals
                                // "true", comparing case-sensitively.
                                sheet.Cells["C2"].PutValue("Datum:");
                                sheet.Cells["C2"].SetStyle(unitBuh_autofit);
                                // Merges two cells in row 2 starting at zero-based column 4, so
                                // E2:F2, while the date itself goes into D2 next to the C2 label.
                                sheet.Cells.Merge(1, 4, 1, 2);
                                // ToShortDateString formats the current date with the current
                                // culture's short date pattern.
                                sheet.Cells["D2"].PutValue(System.DateTime.Now.ToShortDateString());

                            }
                            
                            String rn="";
                            String calc = "Rekapitulace valorizace";
                            rn = calc;
                            sheet.Cells["C3"].PutValue(rn);
                            sheet.Cells["C3"].SetStyle(stNazevSestavy);
                            calc = "Firma";
                            // For nonzero ZhotovitelVZahlavi this writes C1 again, replacing the
                            // earlier text, so the final value has two spaces after the colon.
                            if ((Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["ZhotovitelVZahlavi"]) != 0))
                            {
                                if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["ZhotovitelVZahlavi"]) == 1)
                                    sheet.Cells["C1"].PutValue(calc + ":  " + ds.Tables["Firma"].Rows[0]["nazev"].ToString());
                                else
                                    sheet.Cells["C1"].PutValue(calc + ":  " + ds.Tables["Zakazka"].Rows[0]["naz_provadi"].ToString());
                            }
                            
                            // The right end of the border is column number 4 + 13 per year, the
                            // same number as the last year-total column in the loop below. With
                            // two years it is 4 + 26 = 30.
                            sheet.Cells.CreateRange("A1", vratPismeno(4 + ds.Tables["Roky"].Rows.Count * 13) + "1").SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);

                            // A lone apostrophe marks "nothing added yet"; the checks below
                            // compare against it to decide whether a separating space is needed.
                            String txt_st = "'";
                            if ((ds.Tables["Zakazka"].Rows[0]["znacka"] != null) && (ds.Tables["Zakazka"].Rows[0]["znacka"] != System.DBNull.Value) && (ds.Tables["Zakazka"].Rows[0]["znacka"].ToString().Length != 0))
                            {
                                // Example: znacka "S01" and nazev "Most" give "'S01 Most"; with
                                // only nazev the result is "'Most", and with neither it stays "'".
                                txt_st = "'" + ds.Tables["Zakazka"].Rows[0]["znacka"].ToString();
                            }

                            if ((ds.Tables["Zakazka"].Rows[0]["nazev"] != null) && (ds.Tables["Zakazka"].Rows[0]["nazev"] != System.DBNull.Value) && (ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Length != 0))
                            {
                                if (txt_st == "'")
                                    txt_st += ds.Tables["Zakazka"].Rows[0]["nazev"].ToString();
                                else
                                    txt_st += " " + ds.Tables["Zakazka"].Rows[0]["nazev"].ToString();
                            }
                            //popisek stavba

                            sheet.Cells["B4"].PutValue("Stavba:");
                            sheet.Cells["B4"].SetStyle(stStavbaPopisek);
                            // The construction label goes to B4 and its combined code-and-name
                            // text to C4, both with the top-aligned wrapping style.
                            sheet.Cells["C4"].PutValue(txt_st);
                            sheet.Cells["C4"].SetStyle(stStavbaPopisek);

                            #region VARIANTA
                            // Same code-plus-name build as for the construction, using the
                            // VAR_znacka and VAR_nazev columns of the Varianta table.
                            txt_st = "'";
                            if ((ds.Tables["Varianta"].Rows[0]["VAR_znacka"] != null) && (ds.Tables["Varianta"].Rows[0]["VAR_znacka"] != System.DBNull.Value) && (ds.Tables["Varianta"].Rows[0]["VAR_znacka"].ToString().Length != 0))
                            {
                                txt_st = "'" + ds.Tables["Varianta"].Rows[0]["VAR_znacka"].ToString();
                            }
                            if ((ds.Tables["Varianta"].Rows[0]["VAR_nazev"] != null) && (ds.Tables["Varianta"].Rows[0]["VAR_nazev"] != System.DBNull.Value) && (ds.Tables["Varianta"].Rows[0]["VAR_nazev"].ToString().Length != 0))
                            {
                                if (txt_st == "'")
                                    txt_st += ds.Tables["Varianta"].Rows[0]["VAR_nazev"].ToString();
                                else
                                    txt_st += " " + ds.Tables["Varianta"].Rows[0]["VAR_nazev"].ToString();
                            }
                            //popisek varianta
                            sheet.Cells["B5"].PutValue("Varianta:");
                            sheet.Cells["B5"].SetStyle(stStavbaPopisek);
                            sheet.Cells["C5"].PutValue(txt_st);
                            sheet.Cells["C5"].SetStyle(stStavbaPopisek);
                            #endregion
                            #endregion

                            //hlavicka tabulky
                            sheet.Cells["B8"].PutValue("Objekty/Zjišťovací protokoly");
                            sheet.Cells["C8"].PutValue("Popis");
                            sheet.Cells["D8"].PutValue("Valorizace");

                            // Columns numbered up to 4 are B to D with labels and totals; each
                            // year's block starts after this offset, and every block is 13 columns
                            // wide.
                            int offset = 4;
                            // Maps each trimmed year string to its position in Roky, so a Vypocet
                            // row can find its year block.
                            System.Collections.Hashtable rokMesic = new System.Collections.Hashtable();

                            for (int i = 0; i < ds.Tables["Roky"].Rows.Count; i++)
                            {
                                string rok = ds.Tables["Roky"].Rows[i]["rok"].ToString().Trim();
                                // Hashtable.Add throws ArgumentException on a repeated key, so
                                // Roky must not hold the same year twice.
                                rokMesic.Add(rok, i);
                                for (int j = 1; j < 13; j++)
                                {
                                    // Month headers are written with a two-digit month, e.g. j = 3
                                    // and year 2020 give "'03/2020". For year index i the month
                                    // columns are numbered offset + 13i + 1 through offset + 13i +
                                    // 12: 5 to 16 for the first year and 18 to 29 for the second.
                                    sheet.Cells[vratPismeno(offset + (i * 13) + j) + "8"].PutValue(j < 10 ? "'0" + j.ToString() + "/" + rok : "'" + j.ToString() + "/" + rok);
                                }
                                // The thirteenth column of each block, numbered 17 for the first
                                // year, is headed with the year alone; the loop below writes no
                                // data into it.
                                sheet.Cells[vratPismeno(offset + (i * 13) + 13) + "8"].PutValue("'" + rok);
                                // GroupColumns uses zero-based indices 4 + 13i through 15 + 13i, a
                                // span of twelve columns, and the true argument creates the group
                                // collapsed.
                                sheet.Cells.GroupColumns(offset + (i * 13), offset + (i * 13) + 11, true);
                            }
                            #region HLAVNÍ_TABULKA
                            // Data starts at row 9, right below the header row 8; i_ox is always
                            // the next free row in Excel's one-based numbering.
                            i_ox = 9;
                            // Paths already given a heading row. A cesta seen again adds only a
                            // detail row to whichever group is current, so Vypocet must arrive
                            // ordered by cesta for each path's rows to stay under its own heading.
                            ArrayList cesty = new ArrayList();
                            // Row of the current group's heading, whose D cell gets the SUM
                            // formula once the group's last detail row is known.
                            int predRadek = i_ox;
                            Aspose.Cells.Style styleLocal;
                            foreach (DataRow dr in ds.Tables["Vypocet"].Rows)
                            {
                                if (cesty.Contains(dr["cesta"].ToString()))
                                {
                                    // Repeated path: styles the whole row across all year blocks
                                    // as a detail row, then fills code, valorization and the month
                                    // percentage.
                                    sheet.Cells.CreateRange("B" + i_ox.ToString(), vratPismeno(4 + ds.Tables["Roky"].Rows.Count * 13) + i_ox.ToString()).ApplyStyle(unitBuh, flag);
                                    sheet.Cells["C" + i_ox].PutValue("'" + dr["znacka"].ToString().Trim());
                                    styleLocal = sheet.Cells["C" + i_ox].GetStyle();
                                    styleLocal.Font.IsBold = true;
                                    styleLocal.HorizontalAlignment = TextAlignmentType.Left;
                                    sheet.Cells["C" + i_ox].SetStyle(styleLocal);
                                    sheet.Cells["D" + i_ox].PutValue(dr["valorizace"]);
                                    // Picks the year block for this row from the lookup filled
                                    // while writing headers.
                                    int sl = Convert.ToInt32(rokMesic[dr["rok"]]);
                                    // The target column number is offset + 13 × year index +
                                    // mesic. For the second year (index 1) and March this is 4 +
                                    // 13 + 3 = 20. A mesic of 1 to 12 stays inside the month
                                    // columns of its block.
                                    styleLocal = sheet.Cells[vratPismeno(offset + (sl * 13) + Convert.ToInt32(dr["mesic"])) + i_ox.ToString()].GetStyle();
                                    styleLocal.Custom = "### ### ### ##0.00 %";
                                    sheet.Cells[vratPismeno(offset + (sl * 13) + Convert.ToInt32(dr["mesic"])) + i_ox.ToString()].SetStyle(styleLocal);
                                    // valor_p is divided by 100 because the format ends in %,
                                    // which multiplies by 100 for display; a valor_p of 2.5 is
                                    // stored as 0.025 and shown as 2.50 %.
                                    sheet.Cells[vratPismeno(offset + (sl * 13) + Convert.ToInt32(dr["mesic"])) + i_ox.ToString()].PutValue(modulAspe.GlobalObj.VratJakoDecimalIDBnull(dr["valor_p"]) / 100);
                                    sheet.Cells.CreateRange("B" + i_ox.ToString(), vratPismeno(4 + ds.Tables["Roky"].Rows.Count * 13) + i_ox.ToString());
                                    i_ox++;
                                }
                                else
                                {
                                    // Row 9 can only be the first heading, which has no earlier
                                    // group to close.
                                    if (i_ox != 9)
                                    {
                                        // Closes the previous group. Example: heading at row 9
                                        // with details in rows 10 and 11; when the next path
                                        // arrives at row 12, D9 gets =SUM(D10:D11).
                                        sheet.Cells["D" + predRadek].Formula = "=SUM(D" + Convert.ToInt32(predRadek + 1).ToString() + ":D" + Convert.ToInt32(i_ox - 1).ToString() + ")";
                                        styleLocal = sheet.Cells["D" + predRadek].GetStyle();
                                        styleLocal.Font.IsBold = true;
                                        sheet.Cells["D" + predRadek].SetStyle(styleLocal);
                                    }
                                    // The new heading row becomes the group whose total will be
                                    // written when the next path or the end of the loop is
                                    // reached.
                                    predRadek = i_ox;
                                    sheet.Cells["B" + i_ox].PutValue(dr["cesta"].ToString().Trim());
                                    sheet.Cells["C" + i_ox].PutValue("'" + dr["naz_etapy"].ToString().Trim());
                                    // The heading row carries the path in B and the stage name in
                                    // C, across the full width in the shaded heading style.
                                    Aspose.Cells.Range ran = sheet.Cells.CreateRange("B" + i_ox.ToString(), vratPismeno(4 + ds.Tables["Roky"].Rows.Count * 13) + i_ox.ToString());
                                    flag.All = true;
                                    ran.ApplyStyle(unitOC, flag);
                                    i_ox++;
                                    // The first Vypocet row of a new path is written twice: once
                                    // as the heading above and again here as that group's first
                                    // detail row.
                                    sheet.Cells.CreateRange("B" + i_ox.ToString(), vratPismeno(4 + ds.Tables["Roky"].Rows.Count * 13) + i_ox.ToString()).ApplyStyle(unitBuh, flag);
                                    sheet.Cells["C" + i_ox].PutValue("'" + dr["znacka"].ToString().Trim());
                                    styleLocal = sheet.Cells["C" + i_ox].GetStyle();
                                    styleLocal.Font.IsBold = true;
                                    styleLocal.HorizontalAlignment = TextAlignmentType.Left;
                                    sheet.Cells["C" + i_ox].SetStyle(styleLocal);
                                    sheet.Cells["D" + i_ox].PutValue(dr["valorizace"]);
                                    int sl = Convert.ToInt32(rokMesic[dr["rok"]]);
                                    styleLocal = sheet.Cells[vratPismeno(offset + (sl * 13) + Convert.ToInt32(dr["mesic"])) + i_ox.ToString()].GetStyle();
                                    styleLocal.Custom = "### ### ### ##0.00 %";
                                    sheet.Cells[vratPismeno(offset + (sl * 13) + Convert.ToInt32(dr["mesic"])) + i_ox.ToString()].SetStyle(styleLocal);
                                    sheet.Cells[vratPismeno(offset + (sl * 13) + Convert.ToInt32(dr["mesic"])) + i_ox.ToString()].PutValue(modulAspe.GlobalObj.VratJakoDecimalIDBnull(dr["valor_p"]) / 100);
                                    // Recorded only after both rows are written, so later rows
                                    // with the same path take the detail branch.
                                    cesty.Add(dr["cesta"]);
                                    i_ox++;
                                }
                            }
                            // Closes the last group, which no new path closed inside the loop.
                            // With no Vypocet rows, predRadek and i_ox are both 9 and D9 gets
                            // =SUM(D10:D8).
                            sheet.Cells["D" + predRadek].Formula = "=SUM(D" + Convert.ToInt32(predRadek + 1).ToString() + ":D" + Convert.ToInt32(i_ox - 1).ToString() + ")";
                            styleLocal = sheet.Cells["D" + predRadek].GetStyle();
                            styleLocal.Font.IsBold = true;
                            sheet.Cells["D" + predRadek].SetStyle(styleLocal);

                            #endregion

                            // Freezing at E9 keeps header rows 1 to 8 and the label columns A to D
                            // in view while scrolling.
                            sheet.FreezePanes("E9", 9, 5);

                            // Widths are set last, after the content; column A was set narrow
                            // earlier in the header section.
                            sheet.Cells.Columns[1].Width = 25.0;
                            sheet.Cells.Columns[2].Width = 50.0;
                            sheet.Cells.Columns[3].Width = 15.0;

                            // Saves and opens only when the dialog returned a non-empty path.
                            if (path != string.Empty)
                            {
                                try
                                {
                                    // Filter index 1 gives Excel 97-2003, 2 Xlsx, 3 ODS; any other
                                    // value falls back to Excel 97-2003.
                                    switch (filterIndex)
                                    {
                                        case 1:
                                            workBook.Save(path, new XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
                                            break;
                                        case 2:
                                            workBook.Save(path, new XlsSaveOptions(Aspose.Cells.SaveFormat.Xlsx));
                                            break;
                                        case 3:
                                            workBook.Save(path, Aspose.Cells.SaveFormat.ODS);
                                            break;
                                        default:
                                            workBook.Save(path, new XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
                                            break;
                                    }
                                }
                                catch
                                {
                                    // Any exception from saving shows the resource message and
                                    // returns, so no attempt is made to open a file that was not
                                    // written.
                                    System.Windows.Forms.MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }
                                #region Open
                                try
                                {
                                    // Process.Start is given the saved file's path so the program
                                    // associated with its extension opens it; a failure here only
                                    // shows a message, and the saved file stays.
                                    System.Diagnostics.Process.Start(path);
                                }
                                catch
                                {
                                    System.Windows.Forms.MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                #endregion
                            }//if
                        }
                        else
                        {
                            // Runs when the file dialog is not confirmed with OK, and shows the
                            // resource message before returning.
                            MessageBox.Show(StringResource.GetString("strNejsouDataProSestavu"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                }
        }
        #endregion
        #endregion
    }
}
