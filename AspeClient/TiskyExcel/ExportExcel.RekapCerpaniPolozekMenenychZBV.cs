/*
 * Turns a DataSet into a one-sheet spreadsheet report and saves it to the path and format picked
 * in a dialog, then opens the saved file. After a guard check and the dialog, the method builds
 * three cell styles, writes a merged title row, a row of 14 column headers, and one sheet row per
 * row of the "DATA" table. Two of the data columns hold products of quantity and unit price worked
 * out here, and two hold subtraction formulas built from the current row number. A single row
 * cursor, firstrow, and a single shared data style, radekSBrStyle, carry state through every step.
 * Sheet layout, save and opening come last, and each failure is reported to the user in a message
 * box.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Data;
using static AspeClient.Tools.SdileneObjekty;
using C1.Win.C1List;
using AspeServer;
using AspeClient.Tools;
using Aspose.Cells;
using C1.Win.C1FlexGrid;

namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {
        #region Rekapitulace cerpani poloze menene ZBV

        /// <summary>
        /// The method returns nothing. Its only output is the saved file and the message boxes. It
        /// reads the "Parametry", "HLAVICKA" and "DATA" tables by name.
        /// </summary>
        public void Rekap_cerp_polozek_menenych_ZBV(DataSet ds)
        {
        
            // The export runs only when that table has rows and the report class in "Parametry" is
            // exactly "AspeClient.ObjectItemsRecapReport". In every other case the user gets the
            // no-data message.
            if ((ds != null) && ((ds.Tables.Count > 0) && ((ds.Tables[1] != null) && ((ds.Tables[1].Rows.Count > 0) && ((ds.Tables["Parametry"].Rows[0]["Trida_sestavy"]).ToString() == "AspeClient.ObjectItemsRecapReport")))))
            {
                // This path is checked before saving, so an empty path from the dialog skips both
                // saving and opening without any message.
                string StrFileURL = "";
                // If the user does not confirm the dialog, the method ends here without writing
                // anything and shows no message.
                frmTiskyExcel_ASPOSE Formular = new frmTiskyExcel_ASPOSE();
          
                if (Formular.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    StrFileURL = Formular.Path;
                    // FilterIndex picks the save format in the switch at the end: 1 is xls, 2 is
                    // xlsx, 3 is ods, and any other value falls back to xls.
                    int FilterIndex = Formular.FilterIndex;

                    bool sp = ModulASPESpravce.developer;

                    //** definice objektu workbook a worksheet **//
                    Aspose.Cells.Workbook wbExport = new Aspose.Cells.Workbook();
                    // Because worksheet is 0, this is the same sheet as
                    // wbExport.Worksheets[worksheet]. It is used only to build the bordered range
                    // around the title.
                    Aspose.Cells.Worksheet tabulka1 = wbExport.Worksheets[0];


                    /////*** ASPOSE licence****///
                    Nastav_licenci_ASPOSE();


                    //***** barva pozadi hlavicky grafu ***********//
                    System.Drawing.Color BarvaPozadiHlavickyGrafu = System.Drawing.Color.FromArgb(255, 204, 204);
                    // Header cells use this pale yellow fill.
                    System.Drawing.Color BarvaPozadiSumarizace = System.Drawing.Color.FromArgb(255, 255, 204);
                    // Data cells use a white fill, so the borders stand out.
                    System.Drawing.Color BarvaPozadiNormal = System.Drawing.Color.FromArgb(255, 255, 255);


                    //category style//
                    Aspose.Cells.Style categoryStyle = new Aspose.Cells.Style();

                    // categoryStyle is used only for the merged title cell: bold 11-point Arial,
                    // centred both ways, with the pink fill.
                    categoryStyle.Font.Size = 11;
                    categoryStyle.Pattern = Aspose.Cells.BackgroundType.Solid;
                    categoryStyle.ForegroundColor = BarvaPozadiHlavickyGrafu;
                    categoryStyle.Font.IsBold = true;
                    categoryStyle.Font.Name = "Arial";
                    categoryStyle.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                    categoryStyle.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;


                    //nadpis sloupce - zacatek radku//
                    Aspose.Cells.Style headerStyle = new Aspose.Cells.Style();

                    // headerStyle is shared by all 14 header cells. Text wrapping is on because
                    // the longer header strings only fit on several lines within the 15-wide
                    // columns and the 43-high header row.
                    headerStyle.Font.Size = 9;
                    headerStyle.Font.IsBold = true;
                    headerStyle.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                    headerStyle.Font.Name = "Arial";
                    headerStyle.Pattern = Aspose.Cells.BackgroundType.Solid;
                    headerStyle.ForegroundColor = BarvaPozadiSumarizace;
                    headerStyle.IsTextWrapped = true;
                    headerStyle.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;

                    // Each side of a header cell gets its own medium black border, so every header
                    // is boxed on its own.
                    headerStyle.Borders[Aspose.Cells.BorderType.BottomBorder].LineStyle = Aspose.Cells.CellBorderType.Medium;
                    headerStyle.Borders[Aspose.Cells.BorderType.BottomBorder].Color = System.Drawing.Color.Black;
                    headerStyle.Borders[Aspose.Cells.BorderType.RightBorder].Color = System.Drawing.Color.Black;
                    headerStyle.Borders[Aspose.Cells.BorderType.RightBorder].LineStyle = Aspose.Cells.CellBorderType.Medium;
                    headerStyle.Borders[Aspose.Cells.BorderType.TopBorder].Color = System.Drawing.Color.Black;
                    headerStyle.Borders[Aspose.Cells.BorderType.TopBorder].LineStyle = Aspose.Cells.CellBorderType.Medium;
                    headerStyle.Borders[Aspose.Cells.BorderType.LeftBorder].Color = System.Drawing.Color.Black;
                    headerStyle.Borders[Aspose.Cells.BorderType.LeftBorder].LineStyle = Aspose.Cells.CellBorderType.Medium;


                    //radek dat bez br//
                    Aspose.Cells.Style radekSBrStyle = new Aspose.Cells.Style();
                    // One style object serves every data cell in the sheet. The loop resets its
                    // alignment and Custom format before each column, so a setting left over from
                    // the previous column does not carry over.
                    radekSBrStyle.Font.Size = 9;
                    radekSBrStyle.Font.IsBold = false;
                    radekSBrStyle.HorizontalAlignment = TextAlignmentType.Left;
                    radekSBrStyle.Font.Name = "Arial";
                    radekSBrStyle.Pattern = BackgroundType.Solid;
                    radekSBrStyle.ForegroundColor = BarvaPozadiNormal;
                    radekSBrStyle.IsTextWrapped = false;
                    radekSBrStyle.VerticalAlignment = TextAlignmentType.Center;
                    radekSBrStyle.BackgroundColor = BarvaPozadiNormal;
                    // This initial Custom value is replaced at the top of each loop pass.
                    radekSBrStyle.Custom = nastavDesMista(2);
                    radekSBrStyle.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Medium;
                    radekSBrStyle.Borders[BorderType.BottomBorder].Color = System.Drawing.Color.Black;
                    radekSBrStyle.Borders[BorderType.RightBorder].Color = System.Drawing.Color.Black;
                    radekSBrStyle.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Medium;
                    radekSBrStyle.Borders[BorderType.TopBorder].Color = System.Drawing.Color.Black;
                    radekSBrStyle.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Medium;
                    radekSBrStyle.Borders[BorderType.LeftBorder].Color = System.Drawing.Color.Black;
                    radekSBrStyle.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Medium;


                    ///*** zpracovani dat pro export do excelu ****///
                    //**doplneni hodnot ze sesxxx**//
                    int worksheet = 0;    //zakladni worksheet //
                    // firstrow is the row cursor for the whole sheet. It is raised before the
                    // title so that row 0 stays an empty spacer, which is later set to height 6.
                    int firstrow = 0;


                    ///*** pocatecni radek ****///
                    firstrow++;

                    ///*** Nazev sestavy ***///
                    string nazev_sestavy;


                    // When the report name is null, DBNull or empty, a single space is used. The
                    // title cell then still exists and gets its style and borders.
                    if ((((ds.Tables["HLAVICKA"].Rows[0]["nazev_ses"])) != null)
                    && ((ds.Tables["HLAVICKA"].Rows[0]["nazev_ses"]) != System.DBNull.Value)
                    && (((ds.Tables["HLAVICKA"].Rows[0]["nazev_ses"])).ToString().Length > 0))
                    {
                        // The value is taken as text, so the title is always written as a string.
                        nazev_sestavy = ds.Tables["HLAVICKA"].Rows[0]["nazev_ses"].ToString();
                    }

                    else
                    {
                        nazev_sestavy = " ";
                    }


                    headerStyle.Font.IsBold = true;
                    // The style is set before the value, so the title is formatted the moment it
                    // is written.
                    wbExport.Worksheets[worksheet].Cells[firstrow, 1].SetStyle(categoryStyle);
                    wbExport.Worksheets[worksheet].Cells[firstrow, 1].PutValue(nazev_sestavy.ToString());
                    // Merge(row, column, rowCount, columnCount) joins 1 row by 14 columns, which
                    // is columns 1 through 14, the same span as the headers below.
                    wbExport.Worksheets[worksheet].Cells.Merge(firstrow, 1, 1, 14, false);
                    // The row index 1 is hard-coded here and must match firstrow at this point. If
                    // the start row changes, this range must move with it, or the borders land on
                    // the wrong row.
                    Range categoryRow = tabulka1.Cells.CreateRange(1, 1, 1, 14);
                    categoryRow.SetOutlineBorder(BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
                    categoryRow.SetOutlineBorder(BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
                    categoryRow.SetOutlineBorder(BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
                    categoryRow.SetOutlineBorder(BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);



                    ///**** nadpisy ****///
                    firstrow++;


                    // The headers go on sheet row 2. Column 0 is left blank as a narrow margin, so
                    // every column index here is one higher than its position in the report.
                    wbExport.Worksheets[worksheet].Cells[firstrow, 1].PutValue("číslo objektu");
                    headerStyle.Font.IsBold = true;
                    wbExport.Worksheets[worksheet].Cells[firstrow, 1].SetStyle(headerStyle);

                    // From here on, each header is written with its value first and its style
                    // second. Both orders give the same cell, since the style does not depend on
                    // the value.
                    wbExport.Worksheets[worksheet].Cells[firstrow, 2].PutValue("pořadové číslo");
                    headerStyle.Font.IsBold = true;
                    wbExport.Worksheets[worksheet].Cells[firstrow, 2].SetStyle(headerStyle);



                    wbExport.Worksheets[worksheet].Cells[firstrow, 3].PutValue("položka");
                    headerStyle.Font.IsBold = true;
                    wbExport.Worksheets[worksheet].Cells[firstrow, 3].SetStyle(headerStyle);

                    wbExport.Worksheets[worksheet].Cells[firstrow, 4].PutValue("varianta");
                    headerStyle.Font.IsBold = true;
                    wbExport.Worksheets[worksheet].Cells[firstrow, 4].SetStyle(headerStyle);


                    wbExport.Worksheets[worksheet].Cells[firstrow, 5].PutValue("popis");
                    headerStyle.Font.IsBold = true;
                    wbExport.Worksheets[worksheet].Cells[firstrow, 5].SetStyle(headerStyle);

                    wbExport.Worksheets[worksheet].Cells[firstrow, 6].PutValue("mj");
                    headerStyle.Font.IsBold = true;
                    wbExport.Worksheets[worksheet].Cells[firstrow, 6].SetStyle(headerStyle);

                    wbExport.Worksheets[worksheet].Cells[firstrow, 7].PutValue("nabídkový rozpočet [Kč]");
                    headerStyle.Font.IsBold = true;
                    wbExport.Worksheets[worksheet].Cells[firstrow, 7].SetStyle(headerStyle);

                    wbExport.Worksheets[worksheet].Cells[firstrow, 8].PutValue("aktuální rozpočet [Kč]");
                    headerStyle.Font.IsBold = true;
                    wbExport.Worksheets[worksheet].Cells[firstrow, 8].SetStyle(headerStyle);

                    wbExport.Worksheets[worksheet].Cells[firstrow, 9].PutValue("čerpáno za období [Kč]");
                    headerStyle.Font.IsBold = true;
                    wbExport.Worksheets[worksheet].Cells[firstrow, 9].SetStyle(headerStyle);

                    wbExport.Worksheets[worksheet].Cells[firstrow, 10].PutValue("čerpáno od počátku stavby [Kč]");
                    headerStyle.Font.IsBold = true;
                    wbExport.Worksheets[worksheet].Cells[firstrow, 10].SetStyle(headerStyle);

                    wbExport.Worksheets[worksheet].Cells[firstrow, 11].PutValue("zbývá čerpat k nabídkovému rozpočtu [Kč]");
                    headerStyle.Font.IsBold = true;
                    wbExport.Worksheets[worksheet].Cells[firstrow, 11].SetStyle(headerStyle);

                    wbExport.Worksheets[worksheet].Cells[firstrow, 12].PutValue("zbývá čerpat k aktuálnímu rozpočtu [Kč]");
                    headerStyle.Font.IsBold = true;
                    wbExport.Worksheets[worksheet].Cells[firstrow, 12].SetStyle(headerStyle);

                    wbExport.Worksheets[worksheet].Cells[firstrow, 13].PutValue("číslo ZBV");
                    headerStyle.Font.IsBold = true;
                    wbExport.Worksheets[worksheet].Cells[firstrow, 13].SetStyle(headerStyle);

                    wbExport.Worksheets[worksheet].Cells[firstrow, 14].PutValue("číslo zjišť. protokolu");
                    headerStyle.Font.IsBold = true;
                    wbExport.Worksheets[worksheet].Cells[firstrow, 14].SetStyle(headerStyle);



                    ///**** data ****///
                    firstrow++;

                    // Each pass writes one row of the "DATA" table to sheet row firstrow. The
                    // first data row lands at index 3, which is row 4 in the spreadsheet's own
                    // numbering.
                    for (int n = 0; n < ds.Tables["DATA"].Rows.Count; n++)
                    {
                        ///** cislo objektu **///
                        radekSBrStyle.Custom = nastavDesMista(0);
                        // Columns 1 and 2 use nastavDesMista(0). Column 3 switches back to
                        // nastavDesMista(2).
                        radekSBrStyle.HorizontalAlignment = TextAlignmentType.Left;
                        // The style is applied even when the value below is missing, so empty
                        // cells keep their borders and the table has no gaps.
                        wbExport.Worksheets[worksheet].Cells[firstrow, 1].SetStyle(radekSBrStyle);

                        // The same three-part test (not null, not DBNull, non-empty text) guards
                        // each optional column. A value that fails the test leaves the cell blank
                        // instead of writing an empty string.
                        if ((((ds.Tables["DATA"].Rows[n]["OBJ_CESTA_max_objektu"])) != null)
                        && ((ds.Tables["DATA"].Rows[n]["OBJ_CESTA_max_objektu"]) != System.DBNull.Value)
                        && (((ds.Tables["DATA"].Rows[n]["OBJ_CESTA_max_objektu"])).ToString().Length > 0))
                        {
                            // The cell gets the column's own object rather than its text, so the
                            // value keeps its database type.
                            wbExport.Worksheets[worksheet].Cells[firstrow, 1].PutValue(ds.Tables["DATA"].Rows[n]["OBJ_CESTA_max_objektu"]);
                        }

                        ///** porcislo **///
                        radekSBrStyle.HorizontalAlignment = TextAlignmentType.Center;
                        // This column is centred. Only the alignment differs from column 1.
                        radekSBrStyle.Custom = nastavDesMista(0);
                        wbExport.Worksheets[worksheet].Cells[firstrow, 2].SetStyle(radekSBrStyle);

                        if ((((ds.Tables["DATA"].Rows[n]["POR_CISLO"])) != null)
                        && ((ds.Tables["DATA"].Rows[n]["POR_CISLO"]) != System.DBNull.Value)
                        && (((ds.Tables["DATA"].Rows[n]["POR_CISLO"])).ToString().Length > 0))
                        {
                            // POR_CISLO goes into column 2 under the "pořadové číslo" header.
                            wbExport.Worksheets[worksheet].Cells[firstrow, 2].PutValue(ds.Tables["DATA"].Rows[n]["POR_CISLO"]);
                        }



                        ///** polozka **///
                        radekSBrStyle.Custom = nastavDesMista(2);
                        radekSBrStyle.HorizontalAlignment = TextAlignmentType.Left;
                        // Custom is set back to nastavDesMista(2) here. Columns 4 to 6 keep it,
                        // because only their alignment is changed.
                        wbExport.Worksheets[worksheet].Cells[firstrow, 3].SetStyle(radekSBrStyle);

                        if ((((ds.Tables["DATA"].Rows[n]["ZNACKA"])) != null)
                        && ((ds.Tables["DATA"].Rows[n]["ZNACKA"]) != System.DBNull.Value)
                        && (((ds.Tables["DATA"].Rows[n]["ZNACKA"])).ToString().Length > 0))
                        {
                            // ZNACKA goes into column 3 under the "položka" header.
                            wbExport.Worksheets[worksheet].Cells[firstrow, 3].PutValue(ds.Tables["DATA"].Rows[n]["ZNACKA"]);
                        }

                        /// *** varianta *** ///
                        radekSBrStyle.HorizontalAlignment = TextAlignmentType.Center;
                        // Column 4 keeps the Custom value set for column 3 and only changes to
                        // centred.
                        wbExport.Worksheets[worksheet].Cells[firstrow, 4].SetStyle(radekSBrStyle);

                        if ((((ds.Tables["DATA"].Rows[n]["VARIANTA"])) != null)
                        && ((ds.Tables["DATA"].Rows[n]["VARIANTA"]) != System.DBNull.Value)
                        && (((ds.Tables["DATA"].Rows[n]["VARIANTA"])).ToString().Length > 0))
                        {
                            // VARIANTA goes into column 4 under the "varianta" header.
                            wbExport.Worksheets[worksheet].Cells[firstrow, 4].PutValue(ds.Tables["DATA"].Rows[n]["VARIANTA"]);
                        }


                        /// *** popis *** ///
                        radekSBrStyle.HorizontalAlignment = TextAlignmentType.Left;
                        // NAZEV is left-aligned. Column 5 is set to width 75 later, because this
                        // column holds the longest text.
                        wbExport.Worksheets[worksheet].Cells[firstrow, 5].SetStyle(radekSBrStyle);

                        if ((((ds.Tables["DATA"].Rows[n]["NAZEV"])) != null)
                        && ((ds.Tables["DATA"].Rows[n]["NAZEV"]) != System.DBNull.Value)
                        && (((ds.Tables["DATA"].Rows[n]["NAZEV"])).ToString().Length > 0))
                        {
                            // The text is written without wrapping, because radekSBrStyle has
                            // IsTextWrapped set to false.
                            wbExport.Worksheets[worksheet].Cells[firstrow, 5].PutValue(ds.Tables["DATA"].Rows[n]["NAZEV"]);
                        }


                        /// *** mj *** ///
                        radekSBrStyle.HorizontalAlignment = TextAlignmentType.Center;

                        // Column 6 is centred and shows NAZEV_mj under the "mj" header.
                        wbExport.Worksheets[worksheet].Cells[firstrow, 6].SetStyle(radekSBrStyle);

                        if ((((ds.Tables["DATA"].Rows[n]["NAZEV_mj"])) != null)
                        && ((ds.Tables["DATA"].Rows[n]["NAZEV_mj"]) != System.DBNull.Value)
                        && (((ds.Tables["DATA"].Rows[n]["NAZEV_mj"])).ToString().Length > 0))
                        {
                            // Like the other optional columns, a missing unit leaves the cell
                            // blank.
                            wbExport.Worksheets[worksheet].Cells[firstrow, 6].PutValue(ds.Tables["DATA"].Rows[n]["NAZEV_mj"]);
                        }

                        // The MNOZSTVI quantity feeds column 8. A missing value counts as 0.
                        Decimal changeQuantityRozpocet;

                        if ((((ds.Tables["DATA"].Rows[n]["MNOZSTVI"])) != null)
                        && ((ds.Tables["DATA"].Rows[n]["MNOZSTVI"]) != System.DBNull.Value)
                        && (((ds.Tables["DATA"].Rows[n]["MNOZSTVI"])).ToString().Length > 0))
                        {
                            // Convert.ToDecimal throws for text that is not a number. That
                            // exception is not caught in this method and ends the export.
                            changeQuantityRozpocet = Convert.ToDecimal(ds.Tables["DATA"].Rows[n]["MNOZSTVI"]);
                        }
                        else
                        {
                            changeQuantityRozpocet = 0;
                        }

                        // The MNOZSTVI_PUV quantity feeds column 7, with the same zero default.
                        Decimal sourceQuantityRozpocet;

                        if ((((ds.Tables["DATA"].Rows[n]["MNOZSTVI_PUV"])) != null)
                        && ((ds.Tables["DATA"].Rows[n]["MNOZSTVI_PUV"]) != System.DBNull.Value)
                        && (((ds.Tables["DATA"].Rows[n]["MNOZSTVI_PUV"])).ToString().Length > 0))
                        {
                            // The converted value is used only in the product written to column 7.
                            sourceQuantityRozpocet = Convert.ToDecimal(ds.Tables["DATA"].Rows[n]["MNOZSTVI_PUV"]);
                        }
                        else
                        {
                            sourceQuantityRozpocet = 0;
                        }

                        // JOC is the price factor used in both products below. When it is missing,
                        // it is 0, so both columns 7 and 8 show 0.
                        Decimal valRozpocet;

                        if ((((ds.Tables["DATA"].Rows[n]["JOC"])) != null)
                        && ((ds.Tables["DATA"].Rows[n]["JOC"]) != System.DBNull.Value)
                        && (((ds.Tables["DATA"].Rows[n]["JOC"])).ToString().Length > 0))
                        {
                            // The same JOC value multiplies both quantities, so columns 7 and 8
                            // share one unit price.
                            valRozpocet = Convert.ToDecimal(ds.Tables["DATA"].Rows[n]["JOC"]);
                        }
                        else
                        {
                            valRozpocet = 0;
                        }




                        ///** nabidkovy rozpocet **///
                        radekSBrStyle.Custom = nastavDesMista(2);
                        // All money columns, 7 to 12, are right-aligned with nastavDesMista(2).
                        radekSBrStyle.HorizontalAlignment = TextAlignmentType.Right;
                        wbExport.Worksheets[worksheet].Cells[firstrow, 7].SetStyle(radekSBrStyle);

                        // Column 7 holds MNOZSTVI_PUV × JOC. For example, 10 × 125.50 gives
                        // 1255.00. If either value is missing, the cell shows 0 rather than
                        // staying blank.
                        wbExport.Worksheets[worksheet].Cells[firstrow, 7].PutValue(sourceQuantityRozpocet * valRozpocet);

                        ///** aktualni rozpocet **///

                        radekSBrStyle.HorizontalAlignment = TextAlignmentType.Right;
                        // The same style settings as column 7 apply here.
                        wbExport.Worksheets[worksheet].Cells[firstrow, 8].SetStyle(radekSBrStyle);

                        // Column 8 holds MNOZSTVI × JOC. For example, 12 × 125.50 gives 1506.00.
                        wbExport.Worksheets[worksheet].Cells[firstrow, 8].PutValue(changeQuantityRozpocet * valRozpocet);

                        ///** cerpano za obdobi **///
                        radekSBrStyle.HorizontalAlignment = TextAlignmentType.Right;
                        // Column 9 shows CERPANO_cena as it comes from the data, with no
                        // calculation.
                        wbExport.Worksheets[worksheet].Cells[firstrow, 9].SetStyle(radekSBrStyle);

                        if ((((ds.Tables["DATA"].Rows[n]["CERPANO_cena"])) != null)
                        && ((ds.Tables["DATA"].Rows[n]["CERPANO_cena"]) != System.DBNull.Value)
                        && (((ds.Tables["DATA"].Rows[n]["CERPANO_cena"])).ToString().Length > 0))
                        {
                            // A missing CERPANO_cena leaves the cell blank rather than 0.
                            wbExport.Worksheets[worksheet].Cells[firstrow, 9].PutValue(ds.Tables["DATA"].Rows[n]["CERPANO_cena"]);
                        }

                        ///** cerpano od pocatku **///

                        radekSBrStyle.HorizontalAlignment = TextAlignmentType.Right;
                        // Column 10 shows CERPANO_od_pocatku_cena as it comes from the data.
                        wbExport.Worksheets[worksheet].Cells[firstrow, 10].SetStyle(radekSBrStyle);


                        if ((((ds.Tables["DATA"].Rows[n]["CERPANO_od_pocatku_cena"])) != null)
                        && ((ds.Tables["DATA"].Rows[n]["CERPANO_od_pocatku_cena"]) != System.DBNull.Value)
                        && (((ds.Tables["DATA"].Rows[n]["CERPANO_od_pocatku_cena"])).ToString().Length > 0))
                        {
                            // The value is written as its own object, so it keeps its type.
                            wbExport.Worksheets[worksheet].Cells[firstrow, 10].PutValue(ds.Tables["DATA"].Rows[n]["CERPANO_od_pocatku_cena"]);
                        }

                        ///** zbyva cerpat k nabdikovemu rozpoctu **///
                        radekSBrStyle.HorizontalAlignment = TextAlignmentType.Right;
                        // Column 11 is always a formula, even when the source cells are blank.
                        wbExport.Worksheets[worksheet].Cells[firstrow, 11].SetStyle(radekSBrStyle);

                        // The formula is "=" followed by two cell references joined by "-". Each
                        // reference is a letter from vratPismeno plus firstrow + 1, because Cells
                        // indices start at 0 while spreadsheet row numbers start at 1. For
                        // example, firstrow 3 gives references on row 4.
                        wbExport.Worksheets[worksheet].Cells[firstrow, 11].Formula = "=" + vratPismeno(8).ToString() + (firstrow + 1).ToString() + "-" + vratPismeno(11).ToString() + (firstrow + 1).ToString();

                        ///** zbyva cerpat k aktualnimu rozpoctu **///
                        radekSBrStyle.HorizontalAlignment = TextAlignmentType.Right;
                        // Column 12 follows the same pattern as column 11.
                        wbExport.Worksheets[worksheet].Cells[firstrow, 12].SetStyle(radekSBrStyle);

                       

                        // This uses the same row-number conversion as column 11, but with
                        // vratPismeno(9) in place of vratPismeno(8) on the left side.
                        wbExport.Worksheets[worksheet].Cells[firstrow, 12].Formula = "=" + vratPismeno(9).ToString() + (firstrow + 1).ToString() + "-"  + vratPismeno(11).ToString() + (firstrow + 1).ToString();

                        /// ** zbv **///
                        radekSBrStyle.HorizontalAlignment = TextAlignmentType.Left;
                        // Column 13 is set to width 30 later, which leaves room for the
                        // seznam_DODATKU text.
                        wbExport.Worksheets[worksheet].Cells[firstrow, 13].SetStyle(radekSBrStyle);

                        if ((((ds.Tables["DATA"].Rows[n]["seznam_DODATKU"])) != null)
                        && ((ds.Tables["DATA"].Rows[n]["seznam_DODATKU"]) != System.DBNull.Value)
                        && (((ds.Tables["DATA"].Rows[n]["seznam_DODATKU"])).ToString().Length > 0))
                        {
                            // seznam_DODATKU is written as a single value. It is not split into
                            // parts.
                            wbExport.Worksheets[worksheet].Cells[firstrow, 13].PutValue(ds.Tables["DATA"].Rows[n]["seznam_DODATKU"]);
                        }

                        /// *** zprotokol *** ///
                        radekSBrStyle.HorizontalAlignment = TextAlignmentType.Left;
                        // Column 14 shows ZP_znacka, left-aligned.
                        wbExport.Worksheets[worksheet].Cells[firstrow, 14].SetStyle(radekSBrStyle);

                        if ((((ds.Tables["DATA"].Rows[n]["ZP_znacka"])) != null)
                        && ((ds.Tables["DATA"].Rows[n]["ZP_znacka"]) != System.DBNull.Value)
                        && (((ds.Tables["DATA"].Rows[n]["ZP_znacka"])).ToString().Length > 0))
                        {
                            // A missing ZP_znacka leaves the cell blank.
                            wbExport.Worksheets[worksheet].Cells[firstrow, 14].PutValue(ds.Tables["DATA"].Rows[n]["ZP_znacka"]);
                        }



                        // The cursor moves down one row per DATA row. Empty DATA rows are still
                        // written as bordered blank rows, with 0 and formula cells.
                        firstrow++;
                    }




                    // Column widths cover 0 to 14. Column 0 is nearly hidden as a margin, and
                    // column 5 is the widest for the description text.
                    wbExport.Worksheets[0].Cells.SetColumnWidth(0, 0.5);
                    wbExport.Worksheets[0].Cells.SetColumnWidth(1, 15);
                    wbExport.Worksheets[0].Cells.SetColumnWidth(2, 8);
                    wbExport.Worksheets[0].Cells.SetColumnWidth(3, 15);
                    wbExport.Worksheets[0].Cells.SetColumnWidth(4, 8);
                    wbExport.Worksheets[0].Cells.SetColumnWidth(5, 75);
                    wbExport.Worksheets[0].Cells.SetColumnWidth(6, 7);
                    wbExport.Worksheets[0].Cells.SetColumnWidth(7, 15);
                    wbExport.Worksheets[0].Cells.SetColumnWidth(8, 15);
                    wbExport.Worksheets[0].Cells.SetColumnWidth(9, 15);
                    wbExport.Worksheets[0].Cells.SetColumnWidth(10, 15);
                    wbExport.Worksheets[0].Cells.SetColumnWidth(11, 15);
                    wbExport.Worksheets[0].Cells.SetColumnWidth(12, 15);
                    wbExport.Worksheets[0].Cells.SetColumnWidth(13, 30);
                    wbExport.Worksheets[0].Cells.SetColumnWidth(14, 15);
                    // Only rows 0 to 2 get fixed heights: the thin spacer, the title and the
                    // wrapped headers. Data rows keep the default height.
                    wbExport.Worksheets[0].Cells.SetRowHeight(0, 6);
                    wbExport.Worksheets[0].Cells.SetRowHeight(1, 30);
                    wbExport.Worksheets[0].Cells.SetRowHeight(2, 43);
                    // Saving happens only when the dialog returned a path.
                    if (StrFileURL != string.Empty)
                    {
                        try
                        {
                            // The dialog's filter index chooses the file format.
                            switch (FilterIndex)
                            {
                                case 1:
                                    // Index 1 saves as the older binary Excel format.
                                    wbExport.Save(StrFileURL, new XlsSaveOptions(SaveFormat.Excel97To2003));
                                    break;

                                case 2:
                                    // Index 2 saves as xlsx.
                                    wbExport.Save(StrFileURL, new XlsSaveOptions(SaveFormat.Xlsx));
                                    break;

                                case 3:
                                    // Index 3 uses the overload that takes a SaveFormat, with no
                                    // options object, to write OpenDocument.
                                    wbExport.Save(StrFileURL, Aspose.Cells.SaveFormat.Ods);
                                    break;

                                default:
                                    // Any index outside 1 to 3 falls back to the older binary
                                    // Excel format.
                                    wbExport.Save(StrFileURL, new XlsSaveOptions(SaveFormat.Excel97To2003));
                                    break;
                            }
                        }
                        catch
                        {
                            // Any exception during saving is caught here. The method returns right
                            // after the message, so the program never tries to open a file that
                            // was not written.
                            MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        try
                        {
                            // With shell execution, Process.Start opens the file in whatever
                            // program is set up for its extension.
                            System.Diagnostics.Process.Start(StrFileURL);
                        }
                        catch
                        {
                            // A failure to open the file does not undo the save, and the file
                            // stays at the chosen path.
                            MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                    }
                }


            }
            else
            {
                // This message appears whenever the guard check fails, so an empty table and a
                // different report class look the same to the user.
                MessageBox.Show(StringResource.GetString("strNejsouDataProSestavu"), "Aldemex", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


        }

        #endregion
    }
}
