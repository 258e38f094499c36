/*
 * Builds one worksheet of the work listing for a single construction object inside the shared
 * AsposeBook. It adds a sheet under the given name and writes a header with logo, date, project
 * data from the first Stavba row and object data from the passed row. A column header follows in
 * row 12. From row 13 it lists each SD section that belongs to the object, with that section's
 * items from Polozky beneath it, and each item may be followed by a line of measurement text.
 * Column widths, the table border and frozen panes are set last, once the final row is known.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Aspose.Cells;

#pragma warning disable 1591

namespace AspeClient.TiskyExcel
{
    /// <summary>
    /// Export Soupis pr
    /// </summary>
    public partial class ExportExcel
    {

        /// <summary>
        /// Every later cell is reached through Worksheets[wsName], so wsName must identify the
        /// sheet added on the next line.
        /// </summary>
        private void ExportToExcel3862(DataSet dataSet, string wsName, int cisloListu, DataRow _drObj)
        {
            AsposeBook.Worksheets.Add(wsName);
            // Each style below is a separate object applied cell by cell with SetStyle. They cover
            // the title, the italic labels, the bold values, the wrapped column heads and the
            // small measurement text.
            Style fontStyle = new Style();
            fontStyle.Font.Size = 12;
            fontStyle.Font.IsBold = true;
            fontStyle.HorizontalAlignment = TextAlignmentType.Center;
            fontStyle.Font.Name = "Arial";
            fontStyle.VerticalAlignment = TextAlignmentType.Top;

            Style nazevPolozkuStyle = new Style();
            nazevPolozkuStyle.Font.Size = 9;
            nazevPolozkuStyle.Font.IsItalic = true;
            nazevPolozkuStyle.HorizontalAlignment = TextAlignmentType.Left;
            nazevPolozkuStyle.Font.Name = "Arial";
            nazevPolozkuStyle.VerticalAlignment = TextAlignmentType.Top;

            Style headerCenterItalic = new Style();
            headerCenterItalic.Font.Size = 9;
            headerCenterItalic.Font.IsItalic = true;
            headerCenterItalic.HorizontalAlignment = TextAlignmentType.Center;
            headerCenterItalic.Font.Name = "Arial";
            headerCenterItalic.Pattern = BackgroundType.Solid;
            headerCenterItalic.VerticalAlignment = TextAlignmentType.Top;

            Style headerCenterBold = new Style();
            headerCenterBold.Font.Size = 9;
            headerCenterBold.Font.IsBold = true;
            headerCenterBold.HorizontalAlignment = TextAlignmentType.Left;
            headerCenterBold.Font.Name = "Arial";
            headerCenterBold.Pattern = BackgroundType.Solid;
            headerCenterBold.VerticalAlignment = TextAlignmentType.Top;

            Style cellFormatStyle = new Style();
            cellFormatStyle.Font.Size = 10;
            cellFormatStyle.HorizontalAlignment = TextAlignmentType.Center;
            cellFormatStyle.Font.Name = "Arial";
            cellFormatStyle.IsTextWrapped = true;
            cellFormatStyle.VerticalAlignment = TextAlignmentType.Top;

            Style vymera2style = new Style();
            vymera2style.Font.Size = 8;
            vymera2style.HorizontalAlignment = TextAlignmentType.Left;
            vymera2style.Font.Name = "Arial";
            vymera2style.IsTextWrapped = true;

            Style headerNormalStyle = new Style();
            headerNormalStyle.Font.Size = 10;
            headerNormalStyle.Font.Name = "Arial";
            headerNormalStyle.HorizontalAlignment = TextAlignmentType.Right;

            Style polozkaVymeraStyle = new Style();
            polozkaVymeraStyle.Font.Name = "Arial";
            polozkaVymeraStyle.Font.Size = 8;
            polozkaVymeraStyle.IsTextWrapped = true;
            polozkaVymeraStyle.ShrinkToFit = true;

            // The number of decimals for quantities comes from the first Stavba row. Values 1 to 6
            // add that many zero places after the point, while 0 or any other value keeps the
            // whole-number format.
            int pocetDesMist = System.Convert.ToInt32(dataSet.Tables["Stavba"].Rows[0]["pocet_des_mnoz_pr"]);
            string format = "### ### ### ##0";

            if (pocetDesMist == 1)
            {
                format = "### ### ### ##0.0";
            }

            if (pocetDesMist == 2)
            {
                format = "### ### ### ##0.00";
            }

            if (pocetDesMist == 3)
            {
                format = "### ### ### ##0.000";
            }

            if (pocetDesMist == 4)
            {
                format = "### ### ### ##0.0000";
            }

            if (pocetDesMist == 5)
            {
                format = "### ### ### ##0.00000";
            }

            if (pocetDesMist == 6)
            {
                format = "### ### ### ##0.000000";
            }

            Style cellCellsCount = new Style();
            cellCellsCount.Font.Name = "Arial";
            cellCellsCount.Font.Size = 10;
            cellCellsCount.Custom = format;

            // Nastav_logo_ASPE is called before logoASPE is placed. The picture is reached as
            // index 0 because the sheet was just added and holds no other picture.
            Nastav_logo_ASPE(nazevLogo_mini);

            AsposeBook.Worksheets[wsName].Pictures.Add(0, 0, logoASPE);
            AsposeBook.Worksheets[wsName].Pictures[0].Height = 16;
            AsposeBook.Worksheets[wsName].Pictures[0].Width = 65;

            // Cells[row, column] counts from zero, so these two values go to B1 and B2, whereas
            // string addresses such as E2 count rows from one.
            AsposeBook.Worksheets[wsName].Cells[0, 1].PutValue(" Aspe");
            AsposeBook.Worksheets[wsName].Cells[1, 1].PutValue("3.8.6.2");
            AsposeBook.Worksheets[wsName].Cells["E2"].PutValue("Datum:");
            AsposeBook.Worksheets[wsName].Cells["E2"].SetStyle(headerNormalStyle);
            // The date is written as a string in the current culture's short format, not as a
            // spreadsheet date value.
            AsposeBook.Worksheets[wsName].Cells["F2"].PutValue(DateTime.Now.ToShortDateString());

            AsposeBook.Worksheets[wsName].Cells["B5"].PutValue("Číslo stavby:");
            AsposeBook.Worksheets[wsName].Cells["B5"].SetStyle(nazevPolozkuStyle);
            AsposeBook.Worksheets[wsName].Cells["B6"].PutValue(dataSet.Tables["Stavba"].Rows[0]["znacka"]);
            AsposeBook.Worksheets[wsName].Cells["B6"].SetStyle(headerCenterBold);
            AsposeBook.Worksheets[wsName].Cells["D5"].PutValue("Název stavby:");
            AsposeBook.Worksheets[wsName].Cells["D5"].SetStyle(nazevPolozkuStyle);
            AsposeBook.Worksheets[wsName].Cells["D6"].PutValue(dataSet.Tables["Stavba"].Rows[0]["nazev"]);
            AsposeBook.Worksheets[wsName].Cells["D6"].SetStyle(headerCenterBold);

            AsposeBook.Worksheets[wsName].Cells["B8"].PutValue("Číslo PS/SO:");
            AsposeBook.Worksheets[wsName].Cells["B8"].SetStyle(nazevPolozkuStyle);
            AsposeBook.Worksheets[wsName].Cells["B9"].PutValue(_drObj["znacka"]);
            AsposeBook.Worksheets[wsName].Cells["B9"].SetStyle(headerCenterBold);
            AsposeBook.Worksheets[wsName].Cells["D8"].PutValue("Název PS/SO:");
            AsposeBook.Worksheets[wsName].Cells["D8"].SetStyle(nazevPolozkuStyle);
            AsposeBook.Worksheets[wsName].Cells["D9"].PutValue(_drObj["nazev"]);
            AsposeBook.Worksheets[wsName].Cells["D9"].SetStyle(headerCenterBold);
            AsposeBook.Worksheets[wsName].Cells["B11"].PutValue("JKSO:");
            AsposeBook.Worksheets[wsName].Cells["B11"].SetStyle(nazevPolozkuStyle);
            AsposeBook.Worksheets[wsName].Cells["C11"].PutValue(_drObj["jkso"]);
            AsposeBook.Worksheets[wsName].Cells["C11"].SetStyle(headerCenterBold);

            // Rows and columns are first auto-fitted to the header; the width of column A and the
            // height of row 3 set next override that fit.
            AsposeBook.Worksheets[wsName].AutoFitRows();
            AsposeBook.Worksheets[wsName].AutoFitColumns();

            AsposeBook.Worksheets[wsName].Cells.Columns[0].Width = 2.0;
            AsposeBook.Worksheets[wsName].Cells.Rows[2].Height = 22.0;

            // Draws a medium bottom border under row 1, from A1 to the column named by
            // vratPismeno(6), and then again under A1:D1.
            AsposeBook.Worksheets[wsName].Cells.CreateRange("A1", vratPismeno(6) + "1").SetOutlineBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            AsposeBook.Worksheets[wsName].IsGridlinesVisible = false;
            AsposeBook.Worksheets[wsName].Cells.CreateRange("A1", "D1").SetOutlineBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);

            AsposeBook.Worksheets[wsName].Cells["D3"].PutValue("SOUPIS PRACÍ");
            AsposeBook.Worksheets[wsName].Cells["D3"].SetStyle(fontStyle);

            // Passing true lets Aspose convert text that parses as a number or date. The line
            // breaks in these headings appear because cellFormatStyle wraps text.
            AsposeBook.Worksheets[wsName].Cells["B12"].PutValue("poř.\nčíslo\npol.", true);
            AsposeBook.Worksheets[wsName].Cells["B12"].SetStyle(cellFormatStyle);
            AsposeBook.Worksheets[wsName].Cells["C12"].PutValue("kód položky", true);
            AsposeBook.Worksheets[wsName].Cells["C12"].SetStyle(cellFormatStyle);
            AsposeBook.Worksheets[wsName].Cells["D12"].PutValue("název položky\nvýkaz výměr", true);
            AsposeBook.Worksheets[wsName].Cells["D12"].SetStyle(cellFormatStyle);
            AsposeBook.Worksheets[wsName].Cells["E12"].PutValue("měrná\njednotka", true);
            AsposeBook.Worksheets[wsName].Cells["E12"].SetStyle(cellFormatStyle);
            AsposeBook.Worksheets[wsName].Cells["F12"].PutValue("počet měrných\njednotek", true);
            AsposeBook.Worksheets[wsName].Cells["F12"].SetStyle(cellFormatStyle);

            // Outlines B12:F12 with medium borders and then adds a right border after each of B to
            // E, so every heading cell is boxed.
            Aspose.Cells.Range range1 = AsposeBook.Worksheets[wsName].Cells.CreateRange("B12", "F12");
            range1.SetOutlineBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            range1.SetOutlineBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            range1.SetOutlineBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            range1.SetOutlineBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            AsposeBook.Worksheets[wsName].Cells.CreateRange("B12", "B12").SetOutlineBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            AsposeBook.Worksheets[wsName].Cells.CreateRange("C12", "C12").SetOutlineBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            AsposeBook.Worksheets[wsName].Cells.CreateRange("D12", "D12").SetOutlineBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            AsposeBook.Worksheets[wsName].Cells.CreateRange("E12", "E12").SetOutlineBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);

            // radek is the one-based row of the next line to write. It only ever grows, so
            // sections, items and measurement lines follow each other with no gaps.
            int radek = 13;

            // Sections are the SD rows whose k_predch equals the object's kod_strom, taken in the
            // order Select returns them. Each one gets a bold Díl line showing its znacka and
            // nazev.
            foreach (DataRow dr in dataSet.Tables["SD"].Select("k_predch = " + _drObj["kod_strom"]))
            {
                AsposeBook.Worksheets[wsName].Cells["B" + radek.ToString()].PutValue("Díl:", true);
                AsposeBook.Worksheets[wsName].Cells["B" + radek.ToString()].SetStyle(headerCenterBold);
                AsposeBook.Worksheets[wsName].Cells["C" + radek.ToString()].PutValue(dr["znacka"].ToString(), false);
                AsposeBook.Worksheets[wsName].Cells["C" + radek.ToString()].SetStyle(headerCenterBold);
                AsposeBook.Worksheets[wsName].Cells["D" + radek.ToString()].PutValue(dr["nazev"].ToString(), false);
                AsposeBook.Worksheets[wsName].Cells["D" + radek.ToString()].SetStyle(headerCenterBold);

                // Items are matched to the section by kod_strom. A section with no items leaves
                // only its Díl line.
                DataRow[] polozky = dataSet.Tables["Polozky"].Select("kod_strom = " + dr["kod_strom"]);
                radek++;

                foreach (DataRow polozka in polozky)
                {
                    // Each item takes one row: order number in B, code in C, name in D and the
                    // centred unit in E. The quantity in F is put as the data set value rather
                    // than as text, so the number format set above can apply to it.
                    AsposeBook.Worksheets[wsName].Cells["B" + radek.ToString()].PutValue(polozka["por_cislo"].ToString());
                    AsposeBook.Worksheets[wsName].Cells["C" + radek.ToString()].PutValue(polozka["znacka"].ToString());
                    AsposeBook.Worksheets[wsName].Cells["D" + radek.ToString()].PutValue(polozka["nazev"].ToString());
                    AsposeBook.Worksheets[wsName].Cells["E" + radek.ToString()].PutValue(polozka["MJ"].ToString());
                    AsposeBook.Worksheets[wsName].Cells["E" + radek.ToString()].SetStyle(cellFormatStyle);
                    AsposeBook.Worksheets[wsName].Cells["F" + radek.ToString()].PutValue(polozka["mnozstvi"]);
                    AsposeBook.Worksheets[wsName].Cells["F" + radek.ToString()].SetStyle(cellCellsCount);
                    radek++;

                    // The XML measurement text is converted by Znacky with a fixed 2 decimals,
                    // independent of pocet_des_mnoz_pr. A conversion error blanks the text, so the
                    // item then gets no measurement line.
                    AspeShared.Dodatky.Znacky zn = new AspeShared.Dodatky.Znacky();
                    zn.PocetDesetinnychMist = 2;
                    string vymera = polozka["vymera"].ToString();

                    if (vymera.Length > 0)
                    {
                        try
                        {
                            vymera = zn.XMLVratText(vymera);
                        }
                        catch (Exception)
                        {
                            vymera = "";
                        }
                    }

                    // Only a non-blank result takes an extra row under the item, written in column
                    // D with the small wrapped style.
                    if (vymera.Trim() != String.Empty)
                    {
                        AsposeBook.Worksheets[wsName].Cells["D" + radek.ToString()].PutValue(vymera, false);
                        AsposeBook.Worksheets[wsName].Cells["D" + radek.ToString()].SetStyle(polozkaVymeraStyle);
                        AsposeBook.Worksheets[wsName].AutoFitRow(radek + 1);
                        radek++;
                    }
                }
            }

            // Auto-fit runs again over the full table, and the fixed widths that follow then
            // replace it for columns B to F. Column D is widened to 120 for the item names and
            // measurement text.
            AsposeBook.Worksheets[wsName].AutoFitRows();
            AsposeBook.Worksheets[wsName].AutoFitColumns();
            AsposeBook.Worksheets[wsName].Cells.Columns[3].Width = 120.0;
            AsposeBook.Worksheets[wsName].Cells.Columns[2].Width = 15.0;
            AsposeBook.Worksheets[wsName].Cells.Columns[1].Width = 10;
            AsposeBook.Worksheets[wsName].Cells.Columns[4].Width = 15;
            AsposeBook.Worksheets[wsName].Cells.Columns[5].Width = 20;

            // radek now points one row past the last written row, so the outline runs from B13
            // down to that next empty row. For example, one section with one item and no
            // measurement fills rows 13 and 14, and the box ends at row 15.
            Aspose.Cells.Range rangeInner = AsposeBook.Worksheets[wsName].Cells.CreateRange("B13", "F" + radek.ToString());
            rangeInner.SetOutlineBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            rangeInner.SetOutlineBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            rangeInner.SetOutlineBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            // Freezes the panes at G13 so the header block and the item columns stay in view while
            // the list is scrolled.
            AsposeBook.Worksheets[wsName].FreezePanes("G13", 13, 6);
        }
    }
}
