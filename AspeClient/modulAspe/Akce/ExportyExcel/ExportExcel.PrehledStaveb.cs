/*
 * Builds a multi-sheet Excel workbook with GemBox.Spreadsheet from the first table of the DataSet
 * returned by GlobalObj.modulAspeI.VratPrehledStavebTELDAREL, then saves it to the path taken from
 * an frmExportExcel dialog. Rows are split into worksheets by their teldarel_tah value. Within a
 * sheet, each row becomes one column starting at C, while columns A and B carry a fixed block of
 * grouped milestone labels. The sheet frame (title, date, header, labels, merges, borders) is
 * rewritten for every row, so it looks the same whichever row is processed last. Only the final
 * save is wrapped in try/catch, and every outcome the user sees comes from a message box.
 */
#region

using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AspeServer;
using C1.Win.C1Command;
using C1.Win.C1FlexGrid;
using Crownwood.Magic.Menus;
using UtilityLibrary;
using Excel = Microsoft.Office.Interop.Excel;
using XlHAlign = Microsoft.Office.Interop.Excel.XlHAlign;
using Workbooks = Microsoft.Office.Interop.Excel.Workbooks;
using AspeShared;
using GemBox.Spreadsheet;
using Rectangle = System.Drawing.Rectangle;

#endregion

namespace AspeClient.modulAspe.Akce.ExportyExcel
{
    public partial class ExportExcel
    {

        /// <summary>
        /// Takes no input and returns nothing. A cancelled dialog or a null DataSet ends the method
        /// with no file and no message. An empty first table shows a "no data" message, and a
        /// finished export shows either a success or a failure message.
        /// </summary>
        public void ExportExcelPrehledStaveb()
        {
            // Both locals start empty and are overwritten before use: the DataSet by the data call
            // just below, and the file name from the dialog once the user confirms.
            DataSet prehledStavebTELDAREL = null;
            string nazevSouboru = "";

            // The data is fetched before the dialog is shown, so this call runs even when the user
            // then cancels the export.
            prehledStavebTELDAREL=GlobalObj.modulAspeI.VratPrehledStavebTELDAREL();
            // The dialog is used only for its OK result and its Path property, which later becomes
            // the target file name passed to SaveXlsx.
            frmExportExcel frm = new frmExportExcel();
            if(frm.ShowDialog() == DialogResult.OK)
            {
                // A null DataSet ends the method silently; unlike the empty case handled below, no
                // message is shown to the user.
                if(prehledStavebTELDAREL != null)
                {
                        // Only the first table is read. A DataSet with no tables, or whose first
                        // table has no rows, goes to the "no data" message instead of producing an
                        // empty workbook.
                        if (prehledStavebTELDAREL.Tables.Count > 0 && prehledStavebTELDAREL.Tables[0].Rows.Count > 0)
                        {
                            // Commits pending changes so every row starts in the Unchanged state.
                            // The loop below then edits rows in place, replacing empty tah values
                            // with "TAH", which marks those rows as Modified in this same DataSet.
                            prehledStavebTELDAREL.AcceptChanges();

                            #region Export do Excelu s pomocí GemBox Spreadsheet

                            //vybrat cestu a umístění souboru pro uložení zestavy
                            nazevSouboru = frm.Path;

                            // The static GemBox licence call has to be made before the first
                            // ExcelFile is created.
                            SpreadsheetInfo.SetLicense("LICENSE-KEY");

                            // One in-memory workbook collects all sheets. It is written to disk
                            // only once, after every row has been processed, so an exception
                            // inside the loop leaves no file behind.
                            ExcelFile excel = new ExcelFile();

                            // Index of the sheet currently being filled. Starting at -1 means the
                            // increment done when the first sheet is added makes it 0, which is
                            // that sheet's index in Worksheets.
                            var ws = -1;
                            
                            // Holds the teldarel_tah value of the sheet currently being filled. A
                            // row whose value differs from it opens a new sheet, and the
                            // comparison against this starting value is what opens the first
                            // worksheet.
                            string pomTeldarel_tah="*-*5346**";

                            // One-based column number of the next building column. 3 is column C,
                            // because A and B hold the group and row labels. It goes up by one per
                            // row and is reset to 3 on each new sheet.
                            int n = 3;

                            // First worksheet row of the label/data block. Every label in column B
                            // and every data value is placed at this row plus a fixed offset from
                            // 0 to 37, so with 5 the block fills rows 5 to 42. Rows 1 to 4 hold
                            // the title and header and do not move with it.
                            int pocetTeldarelPoznamek = 5;
                            
                            // Each DataRow becomes one column on the current sheet. Grouping
                            // relies on rows with the same teldarel_tah arriving next to each
                            // other, because only a change from the previous row's value starts a
                            // new sheet.
                            foreach (DataRow row in prehledStavebTELDAREL.Tables[0].Rows)
                            {

                                // DBNull also turns into "" through ToString, so both null and
                                // empty values are replaced by "TAH" in the DataRow itself. This
                                // happens before the comparison below, so such rows are collected
                                // on a sheet named "TAH".
                                if(row["teldarel_tah"].ToString()=="")
                                {
                                row["teldarel_tah"] = "TAH";
                                }

                                // Example: tah values X, X, Y give sheet X with columns C and D,
                                // then sheet Y with column C. The same value later again would ask
                                // for a second sheet with an existing name.
                                if (row["teldarel_tah"].ToString() != pomTeldarel_tah)
                                {
                                    pomTeldarel_tah = row["teldarel_tah"].ToString();

                                    // The tah text becomes the sheet name. The new sheet is
                                    // appended at the end of Worksheets, which is why the
                                    // incremented index ws addresses it from here on.
                                    excel.Worksheets.Add(pomTeldarel_tah);

                                    ws ++;

                                    // Columns are zero-based, so index 1 is column B, the label
                                    // column. GemBox widths are in 1/256 of a character, so 8960
                                    // is 35 characters wide, enough for the longest label.
                                    excel.Worksheets[ws].Columns[1].Width = 8960;

                                    // Restarts the building columns at C for the new sheet; the
                                    // previous sheet keeps whatever columns it already received.
                                    n = 3;

                                }

                                //názov stavby

                                string pismenoKategorie = "A";
                                string pismenoKategorieP = "A";

                                // Converts the one-based column number n to column letters. Below
                                // 27 it is one letter: 3 gives 64+3 = 67, which is 'C', and 26
                                // gives 'Z'. From 27 on, two letters are built from n-1. For 27,
                                // 26/26 = 1 gives 'A' and 26%26 = 0 gives 'A', so "AA". For 53,
                                // 52/26 = 2 gives 'B' and 0 gives 'A', so "BA".
                                if (n < 27)
                                {
                                    pismenoKategorieP = ((char)(n + 64)).ToString();
                                }
                                else
                                {
                                    pismenoKategorieP = ((char)((n - 1) / 26 + 64)).ToString() + ((char)(((n - 1) % 26) + 65)).ToString();
                                }
                               // From here on the letters are combined with row numbers to form
                               // addresses, for example "C" + 3 gives "C3".
                               pismenoKategorie=pismenoKategorieP;

                                // The title, date and header cells below are rewritten identically
                                // for every row of the sheet, so repeating them changes nothing
                                // after the first row.
                                excel.Worksheets[ws].Cells.GetSubrange("A1", "B1").Merged = true;

                                ExcelCell titulek = excel.Worksheets[ws].Cells["A1"];
                                // Caption in the merged A1:B1, with the export date beside it in
                                // C1.
                                titulek.Value = "Aktuálny stav k:";
                                titulek.Style.Font.Weight = ExcelFont.BoldWeight;

                                ExcelCell datum = excel.Worksheets[ws].Cells["C1"];
                                // The date is stored as text formatted with the current culture's
                                // short date pattern, not as an Excel date value, so it cannot be
                                // sorted or calculated as a date in the sheet.
                                datum.Value = DateTime.Now.ToShortDateString();
                                datum.Style.Font.Weight = ExcelFont.BoldWeight;

                                // A3:A4 shows the sheet's tah value in bold red on yellow with a
                                // thick frame, as the heading above the group labels.
                                excel.Worksheets[ws].Cells.GetSubrange("A3", "A4").Merged = true;

                                ExcelCell teldarel_tah = excel.Worksheets[ws].Cells["A3"];
                                // Takes the value after the "TAH" replacement, so this cell always
                                // shows the same text as the sheet name.
                                teldarel_tah.Value = row["teldarel_tah"];
                                teldarel_tah.Style.VerticalAlignment = VerticalAlignmentStyle.Center;
                                teldarel_tah.Style.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                                excel.Worksheets[ws].Cells["A3"].Style.Font.Color = Color.Red;
                                teldarel_tah.Style.Font.Weight = ExcelFont.BoldWeight;

                                excel.Worksheets[ws].Cells["A3"].SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thick);
                                // A Gray6 pattern with identical pattern and background colours
                                // makes the cell look uniformly yellow. The same combination with
                                // green is used for the two cost rows further down.
                                excel.Worksheets[ws].Cells["A3"].Style.FillPattern.SetPattern(FillPatternStyle.Gray6, Color.Yellow, Color.Yellow);

                                // Rows are zero-based too, so index 2 is row 3, the building-name
                                // row. Heights are in twentieths of a point, so 1200 is 60 points,
                                // which leaves room for wrapped names; row 4 keeps its default
                                // height.
                                excel.Worksheets[ws].Rows[2].Height = 1200;

                                // B3:B4 is the header above the label column, merged over the same
                                // two rows as A3:A4.
                                excel.Worksheets[ws].Cells.GetSubrange("B3", "B4").Merged = true;
                                
                                
                                // Fixed caption text, styled blue, bold, centered and framed like
                                // the tah cell beside it.
                                excel.Worksheets[ws].Cells["B3"].Value="Názov stavby";
                                
                                
                                excel.Worksheets[ws].Cells["B3"].Style.WrapText=true;
                                excel.Worksheets[ws].Cells["B4"].Style.WrapText = true;
                                excel.Worksheets[ws].Cells["B3"].Style.VerticalAlignment = VerticalAlignmentStyle.Center;
                                excel.Worksheets[ws].Cells["B3"].Style.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                                excel.Worksheets[ws].Cells["B3"].Style.Font.Color = Color.Blue;
                                excel.Worksheets[ws].Cells["B3"].Style.Font.Weight = ExcelFont.BoldWeight;

                                excel.Worksheets[ws].Cells["B3"].SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thick);
                                excel.Worksheets[ws].Cells["B3"].Style.FillPattern.SetPattern(FillPatternStyle.Gray6, Color.Yellow, Color.Yellow);



                                // Building name in row 3 of this row's column, wrapped and
                                // centered so a long name fits within the 60-point row height set
                                // above.
                                excel.Worksheets[ws].Cells[pismenoKategorie.ToString() + 3].Value = row["nazev"];
                                excel.Worksheets[ws].Cells[pismenoKategorie.ToString() + 3].Style.WrapText = true;
                                excel.Worksheets[ws].Cells[pismenoKategorie.ToString() + 3].Style.HorizontalAlignment = HorizontalAlignmentStyle.Center;
                                excel.Worksheets[ws].Cells[pismenoKategorie.ToString() + 3].Style.VerticalAlignment = VerticalAlignmentStyle.Center;
                                excel.Worksheets[ws].Cells[pismenoKategorie.ToString() + 3].Style.FillPattern.SetPattern(FillPatternStyle.Gray6, Color.Yellow, Color.Yellow);
                                // Row 4 of the column is filled yellow whether or not "PPP" is
                                // written into it, so the header band stays continuous across all
                                // building columns.
                                excel.Worksheets[ws].Cells[pismenoKategorie.ToString() + 4].Style.FillPattern.SetPattern(FillPatternStyle.Gray6, Color.Yellow, Color.Yellow);
                                // The test compares text: it matches a boolean true, which prints
                                // as "True", or the exact string "True". DBNull, false or any
                                // other spelling leaves row 4 empty.
                                if (row["teldarel_ppp"].ToString() == "True")
                                {
                                    excel.Worksheets[ws].Cells[pismenoKategorie.ToString() + 4].Value = "PPP";
                                    excel.Worksheets[ws].Cells[pismenoKategorie.ToString() + 4].Style.HorizontalAlignment = HorizontalAlignmentStyle.Center;

                                }
                                //konec export titulku stavby

                                //export kategorie
                                ExcelCell excelKategorie = excel.Worksheets[ws].Cells["B" + pocetTeldarelPoznamek.ToString()];
                                // Column B labels, one per row at pocetTeldarelPoznamek plus 0 to
                                // 37 (rows 5 to 42). Each offset must match the offset used for
                                // the same field in the data block further down, otherwise values
                                // land beside the wrong label.
                                excelKategorie.Value = "kategória";
                                excelKategorie.SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thin);
                                ExcelCell excelDelkaUseku = excel.Worksheets[ws].Cells["B" + (pocetTeldarelPoznamek + 1).ToString()];
                                excelDelkaUseku.Value = "dĺžka úseku";
                                excelDelkaUseku.SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thin);
                               
                                // Offsets 2 and 3 (rows 7 and 8) form the group labelled TŠ in
                                // column A.
                                ExcelCell excelTSVyber = excel.Worksheets[ws].Cells["B" + (pocetTeldarelPoznamek + 2).ToString()];
                                excelTSVyber.Value = "Výber spracovateľa TŠ";
                                excelTSVyber.SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thin);
                                ExcelCell excelTS= excel.Worksheets[ws].Cells["B" + (pocetTeldarelPoznamek + 3).ToString()];
                                excelTS.Value = "Technická štúdia";
                                excelTS.SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thin);

                                // Offsets 4 to 11 (rows 9 to 16) form the EIA group. The column A
                                // merge and thick frame for that group use the same bounds and
                                // must be changed together with these rows.
                                ExcelCell excelSpracovatelEIA = excel.Worksheets[ws].Cells["B" + (pocetTeldarelPoznamek + 4).ToString()];
                                excelSpracovatelEIA.Value = "Výber spracovateľa Zámeru EIA";
                                excelSpracovatelEIA.SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thin);
                                ExcelCell excelZamerEIA = excel.Worksheets[ws].Cells["B" + (pocetTeldarelPoznamek + 5).ToString()];
                                excelZamerEIA.Value = "Zámer EIA";
                                excelZamerEIA.SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thin);

                                ExcelCell excelRozsahHodnoteni = excel.Worksheets[ws].Cells["B" + (pocetTeldarelPoznamek + 6).ToString()];
                                excelRozsahHodnoteni.Value = "Rozsah hodnotenia";
                                excelRozsahHodnoteni.SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thin);

                                ExcelCell excelSpracovatelSoh = excel.Worksheets[ws].Cells["B" + (pocetTeldarelPoznamek + 7).ToString()];
                                excelSpracovatelSoh.Value = "Výber spracovateľa SoH EIA";
                                excelSpracovatelSoh.SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thin);
                                ExcelCell excelEIA = excel.Worksheets[ws].Cells["B" + (pocetTeldarelPoznamek + 8).ToString()];
                                excelEIA.Value = "Správa o hodnotení EIA";
                                excelEIA.SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thin);

                                ExcelCell excelPosudek = excel.Worksheets[ws].Cells["B" + (pocetTeldarelPoznamek + 9).ToString()];
                                excelPosudek.Value = "Posudok";
                                excelPosudek.SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thin);
                                ExcelCell excelStanovisko = excel.Worksheets[ws].Cells["B" + (pocetTeldarelPoznamek + 10).ToString()];
                                excelStanovisko.Value = "Vydané zaverečné stanovisko EIA";
                                excelStanovisko.SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thin);

                                ExcelCell excelPlatnostZS = excel.Worksheets[ws].Cells["B" + (pocetTeldarelPoznamek + 11).ToString()];
                                excelPlatnostZS.Value = "Platnosť ZS do";
                                excelPlatnostZS.SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thin);

                                // Offsets 12 to 15 (rows 17 to 20) form the DÚR(DSZ) group.
                                ExcelCell excelSpracovatelDur = excel.Worksheets[ws].Cells["B" + (pocetTeldarelPoznamek + 12).ToString()];
                                excelSpracovatelDur.Value = "VS na spracovateľa DUR a DSZ";
                                excelSpracovatelDur.SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thin);
                                ExcelCell excelDUR = excel.Worksheets[ws].Cells["B" + (pocetTeldarelPoznamek + 13).ToString()];
                                excelDUR.Value = "Dokumentácia pre územné rozhodnutie";
                                excelDUR.SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thin);

                                ExcelCell excelDSZ = excel.Worksheets[ws].Cells["B" + (pocetTeldarelPoznamek + 14).ToString()];
                                excelDSZ.Value = "Dokumentácie stavebného zámeru";
                                excelDSZ.SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thin);

                                ExcelCell excelExpertiza = excel.Worksheets[ws].Cells["B" + (pocetTeldarelPoznamek + 15).ToString()];
                                excelExpertiza.Value = "Štátna expertíza";
                                excelExpertiza.SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thin);

                                // Offsets 16 to 19 (rows 21 to 24) form the ÚR group.
                                ExcelCell excelPodanieZiadosti = excel.Worksheets[ws].Cells["B" + (pocetTeldarelPoznamek + 16).ToString()];
                                excelPodanieZiadosti.Value = "Územné rozhodnutie - podanie žiadosti";
                                excelPodanieZiadosti.SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thin);

                                ExcelCell excelVydaneUR = excel.Worksheets[ws].Cells["B" + (pocetTeldarelPoznamek + 17).ToString()];
                                excelVydaneUR.Value = "Vydané ÚR";
                                excelVydaneUR.SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thin);

                                ExcelCell excelPravoplatne = excel.Worksheets[ws].Cells["B" + (pocetTeldarelPoznamek + 18).ToString()];
                                excelPravoplatne.Value = "Pravoplatné ÚR";
                                excelPravoplatne.SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thin);

                                ExcelCell excelPlatnostUR = excel.Worksheets[ws].Cells["B" + (pocetTeldarelPoznamek + 19).ToString()];
                                excelPlatnostUR.Value = "Platnosť územného rozhodnutia do";
                                excelPlatnostUR.SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thin);

                                // Offsets 20 to 22 (rows 25 to 27) form the DSP (DP) group.
                                ExcelCell excelSpracovatelDsp= excel.Worksheets[ws].Cells["B" + (pocetTeldarelPoznamek + 20).ToString()];
                                excelSpracovatelDsp.Value = "VS na spracovateľa DSP a DP";
                                excelSpracovatelDsp.SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thin);
                                ExcelCell excelDSP= excel.Worksheets[ws].Cells["B" + (pocetTeldarelPoznamek + 21).ToString()];
                                excelDSP.Value = "Dokumentácia pre stavebné povolenie";
                                excelDSP.SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thin);

                                ExcelCell excelDPP = excel.Worksheets[ws].Cells["B" + (pocetTeldarelPoznamek + 22).ToString()];
                                excelDPP.Value = "Dokumentacia pre ponuku";
                                excelDPP.SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thin);

                                // Offsets 23 and 24 (rows 28 and 29) form the MP group.
                                ExcelCell excelSpracovatelMPV = excel.Worksheets[ws].Cells["B" + (pocetTeldarelPoznamek + 23).ToString()];
                                excelSpracovatelMPV.Value = "VS na spracovateľa MPV";
                                excelSpracovatelMPV.SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thin);
                                ExcelCell excelMPV= excel.Worksheets[ws].Cells["B" + (pocetTeldarelPoznamek + 24).ToString()];
                                excelMPV.Value = "MPV k SP";
                                excelMPV.SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thin);

                                // Offsets 25 to 28 (rows 30 to 33) form the SP group.
                                ExcelCell excelPodanieZiadostiSP = excel.Worksheets[ws].Cells["B" + (pocetTeldarelPoznamek + 25).ToString()];
                                excelPodanieZiadostiSP.Value = "Stavebné povolenie - podanie žiadosti";
                                excelPodanieZiadostiSP.SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thin);

                                ExcelCell excelVydaneSP = excel.Worksheets[ws].Cells["B" + (pocetTeldarelPoznamek + 26).ToString()];
                                excelVydaneSP.Value = "Vydané stavebné povolenie";
                                excelVydaneSP.SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thin);

                                ExcelCell excelPravoplatneSP = excel.Worksheets[ws].Cells["B" + (pocetTeldarelPoznamek + 27).ToString()];
                                excelPravoplatneSP.Value = "Pravoplatné stavebné povolenie";
                                excelPravoplatneSP.SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thin);

                                ExcelCell excelPlatnostSP = excel.Worksheets[ws].Cells["B" + (pocetTeldarelPoznamek + 28).ToString()];
                                excelPlatnostSP.Value = "Platnosť stavebného povolenia do";
                                excelPlatnostSP.SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thin);

                                // Offsets 29 to 32 (rows 34 to 37) form the VÝSTAVBA group, which
                                // includes the two cost labels at offsets 31 and 32.
                                ExcelCell excelZacatokystavby = excel.Worksheets[ws].Cells["B" + (pocetTeldarelPoznamek + 29).ToString()];
                                excelZacatokystavby.Value = "Plánovaný začiatok výstavby";
                                excelZacatokystavby.SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thin);

                                ExcelCell excelUkonceniVystavby = excel.Worksheets[ws].Cells["B" + (pocetTeldarelPoznamek + 30).ToString()];
                                excelUkonceniVystavby.Value = "Plánované ukončenie výstavby";
                                excelUkonceniVystavby.SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thin);

                                ExcelCell excelPredpInvNaklad = excel.Worksheets[ws].Cells["B" + (pocetTeldarelPoznamek + 31).ToString()];
                                excelPredpInvNaklad.Value = "Predpokladaný investičný náklad";
                                excelPredpInvNaklad.SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thin);

                                ExcelCell excelPredpStavebnyNaklad = excel.Worksheets[ws].Cells["B" + (pocetTeldarelPoznamek + 32).ToString()];
                                excelPredpStavebnyNaklad.Value = "Predpokladaný stavebný náklad";
                                excelPredpStavebnyNaklad.SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thin);

                                // Offsets 33 to 35 (rows 38 to 40) form the Monitoring ŽP group.
                                // These are the last rows that get thin borders in the building
                                // columns.
                                ExcelCell excelMonitorPredVystavbou = excel.Worksheets[ws].Cells["B" + (pocetTeldarelPoznamek + 33).ToString()];
                                excelMonitorPredVystavbou.Value = "monitoring pred výstavbou";
                                excelMonitorPredVystavbou.SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thin);

                                ExcelCell excelMonitorPocasVystavby = excel.Worksheets[ws].Cells["B" + (pocetTeldarelPoznamek + 34).ToString()];
                                excelMonitorPocasVystavby.Value = "monitoring počas výstavby";
                                excelMonitorPocasVystavby.SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thin);

                                ExcelCell excelMonitorRokPoUvedeni = excel.Worksheets[ws].Cells["B" + (pocetTeldarelPoznamek + 35).ToString()];
                                excelMonitorRokPoUvedeni.Value = "monitoring rok po uvedení do prevádzky";
                                excelMonitorRokPoUvedeni.SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Bottom|MultipleBorders.Top, Color.Black, LineStyle.Thin);

                                // Offsets 36 and 37 (rows 41 and 42) repeat the two costs outside
                                // any group. They have no column A label, a thick border and a
                                // green fill, and the data block mirrors this styling in each
                                // building column.
                                ExcelCell excelPredpInfNaklad = excel.Worksheets[ws].Cells["B" + (pocetTeldarelPoznamek + 36).ToString()];
                                excelPredpInfNaklad.Value = "predpokladaný investičný náklad v €";
                                excelPredpInfNaklad.SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Bottom | MultipleBorders.Top, Color.Black, LineStyle.Thick);
                                // Green fill built with the same pattern trick as the yellow
                                // header cells.
                                excelPredpInfNaklad.Style.FillPattern.SetPattern(FillPatternStyle.Gray6, Color.Green, Color.Green);

                                ExcelCell excelPredpStFinNaklad = excel.Worksheets[ws].Cells["B" + (pocetTeldarelPoznamek + 37).ToString()];
                                excelPredpStFinNaklad.Value = "predpokladaný stavebný náklad v €";
                                excelPredpStFinNaklad.SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Bottom|MultipleBorders.Top, Color.Black, LineStyle.Thick);
                                excelPredpStFinNaklad.Style.FillPattern.SetPattern(FillPatternStyle.Gray6, Color.Green, Color.Green);


                                // Offsets 0 and 1 (category and section length) get a merged but
                                // empty A cell. The range call puts thick borders on the A5:B6
                                // block so the pair reads as one unit.
                                excel.Worksheets[ws].Cells.GetSubrange("A" + (pocetTeldarelPoznamek), "A" + (pocetTeldarelPoznamek + 1)).Merged = true;
                                excel.Worksheets[ws].Cells.GetSubrange("A" + (pocetTeldarelPoznamek), "B" + (pocetTeldarelPoznamek + 1)).SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thick);

                                excel.Worksheets[ws].Cells.GetSubrange("A" + (pocetTeldarelPoznamek + 2), "A" + (pocetTeldarelPoznamek + 3)).Merged = true;

                                // Every group label follows the same pattern: merge the group's A
                                // cells, write the abbreviation in the first one, rotate it 90
                                // degrees, set bold 8-point text and center it, then put thick
                                // borders on the group's A-to-B range.
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 2)].Value = "TŠ";
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 2)].Style.WrapText = true;
                                // Font size is given in twentieths of a point, so 8 * 20 = 160
                                // means 8 points.
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 2)].Style.Font.Size = 8 * 20;
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 2)].Style.Font.Weight = ExcelFont.BoldWeight;
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 2)].Style.Rotation = 90;
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 2)].Style.VerticalAlignment = VerticalAlignmentStyle.Center;
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 2)].Style.HorizontalAlignment = HorizontalAlignmentStyle.Center;

                                excel.Worksheets[ws].Cells.GetSubrange("A" + (pocetTeldarelPoznamek + 2), "B" + (pocetTeldarelPoznamek + 3)).SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thick);

                                // EIA spans rows 9 to 16, matching the eight EIA labels in column
                                // B.
                                excel.Worksheets[ws].Cells.GetSubrange("A" + (pocetTeldarelPoznamek + 4), "A" + (pocetTeldarelPoznamek + 11)).Merged = true;

                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 4)].Value = "EIA";
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 4)].Style.WrapText = true;

                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 4)].Style.Font.Size = 8 * 20;
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 4)].Style.Font.Weight = ExcelFont.BoldWeight;
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 4)].Style.Rotation = 90;
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 4)].Style.VerticalAlignment = VerticalAlignmentStyle.Center;
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 4)].Style.HorizontalAlignment = HorizontalAlignmentStyle.Center;

                                excel.Worksheets[ws].Cells.GetSubrange("A" + (pocetTeldarelPoznamek + 4), "B" + (pocetTeldarelPoznamek + 11)).SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thick);

                                
                                // DÚR(DSZ) spans rows 17 to 20.
                                excel.Worksheets[ws].Cells.GetSubrange("A" + (pocetTeldarelPoznamek + 12), "A" + (pocetTeldarelPoznamek + 15)).Merged = true;

                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 12)].Value = "DÚR(DSZ)";
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 12)].Style.WrapText = true;

                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 12)].Style.Font.Size = 8 * 20;
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 12)].Style.Font.Weight = ExcelFont.BoldWeight;
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 12)].Style.Rotation = 90;
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 12)].Style.VerticalAlignment = VerticalAlignmentStyle.Center;
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 12)].Style.HorizontalAlignment = HorizontalAlignmentStyle.Center;

                                excel.Worksheets[ws].Cells.GetSubrange("A" + (pocetTeldarelPoznamek + 12), "B" + (pocetTeldarelPoznamek + 15)).SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thick);


                                // ÚR spans rows 21 to 24.
                                excel.Worksheets[ws].Cells.GetSubrange("A" + (pocetTeldarelPoznamek + 16), "A" + (pocetTeldarelPoznamek + 19)).Merged = true;

                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 16)].Value = "ÚR";
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 16)].Style.WrapText = true;

                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 16)].Style.Font.Size = 8 * 20;
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 16)].Style.Font.Weight = ExcelFont.BoldWeight;
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 16)].Style.Rotation = 90;
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 16)].Style.VerticalAlignment = VerticalAlignmentStyle.Center;
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 16)].Style.HorizontalAlignment = HorizontalAlignmentStyle.Center;

                                excel.Worksheets[ws].Cells.GetSubrange("A" + (pocetTeldarelPoznamek + 16), "B" + (pocetTeldarelPoznamek + 19)).SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thick);


                                // DSP (DP) spans rows 25 to 27.
                                excel.Worksheets[ws].Cells.GetSubrange("A" + (pocetTeldarelPoznamek + 20), "A" + (pocetTeldarelPoznamek + 22)).Merged = true;

                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 20)].Value = "DSP (DP)";
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 20)].Style.WrapText = true;

                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 20)].Style.Font.Size = 8 * 20;
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 20)].Style.Font.Weight = ExcelFont.BoldWeight;
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 20)].Style.Rotation = 90;
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 20)].Style.VerticalAlignment = VerticalAlignmentStyle.Center;
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 20)].Style.HorizontalAlignment = HorizontalAlignmentStyle.Center;

                                excel.Worksheets[ws].Cells.GetSubrange("A" + (pocetTeldarelPoznamek + 20), "B" + (pocetTeldarelPoznamek + 22)).SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thick);


                                // MP spans rows 28 and 29.
                                excel.Worksheets[ws].Cells.GetSubrange("A" + (pocetTeldarelPoznamek + 23), "A" + (pocetTeldarelPoznamek + 24)).Merged = true;

                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 23)].Value = "MP";
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 23)].Style.WrapText = true;

                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 23)].Style.Font.Size = 8 * 20;
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 23)].Style.Font.Weight = ExcelFont.BoldWeight;
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 23)].Style.Rotation = 90;
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 23)].Style.VerticalAlignment = VerticalAlignmentStyle.Center;
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 23)].Style.HorizontalAlignment = HorizontalAlignmentStyle.Center;

                                excel.Worksheets[ws].Cells.GetSubrange("A" + (pocetTeldarelPoznamek + 23), "B" + (pocetTeldarelPoznamek + 24)).SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thick);

                                // SP spans rows 30 to 33.
                                excel.Worksheets[ws].Cells.GetSubrange("A" + (pocetTeldarelPoznamek + 25), "A" + (pocetTeldarelPoznamek + 28)).Merged = true;

                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 25)].Value = "SP";
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 25)].Style.WrapText = true;

                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 25)].Style.Font.Size = 8 * 20;
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 25)].Style.Font.Weight = ExcelFont.BoldWeight;
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 25)].Style.Rotation = 90;
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 25)].Style.VerticalAlignment = VerticalAlignmentStyle.Center;
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 25)].Style.HorizontalAlignment = HorizontalAlignmentStyle.Center;

                                excel.Worksheets[ws].Cells.GetSubrange("A" + (pocetTeldarelPoznamek + 25), "B" + (pocetTeldarelPoznamek + 28)).SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thick);

                                // VÝSTAVBA spans rows 34 to 37, covering both planned dates and
                                // both planned costs.
                                excel.Worksheets[ws].Cells.GetSubrange("A" + (pocetTeldarelPoznamek + 29), "A" + (pocetTeldarelPoznamek + 32)).Merged = true;

                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 29)].Value = "VÝSTAVBA";
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 29)].Style.WrapText = true;

                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 29)].Style.Font.Size = 8 * 20;
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 29)].Style.Font.Weight = ExcelFont.BoldWeight;
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 29)].Style.Rotation = 90;
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 29)].Style.VerticalAlignment = VerticalAlignmentStyle.Center;
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 29)].Style.HorizontalAlignment = HorizontalAlignmentStyle.Center;

                                excel.Worksheets[ws].Cells.GetSubrange("A" + (pocetTeldarelPoznamek + 29), "B" + (pocetTeldarelPoznamek + 32)).SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thick);

                                // Monitoring ŽP spans rows 38 to 40. Offsets 36 and 37 stay
                                // outside every group, so their A cells remain unmerged and empty.
                                excel.Worksheets[ws].Cells.GetSubrange("A" + (pocetTeldarelPoznamek + 33), "A" + (pocetTeldarelPoznamek + 35)).Merged = true;

                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 33)].Value = "Monitoring ŽP";

                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 33)].Style.WrapText = true;
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 33)].Style.Font.Size = 8 * 20;
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 33)].Style.Font.Weight = ExcelFont.BoldWeight;
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 33)].Style.Rotation = 90;
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 33)].Style.VerticalAlignment = VerticalAlignmentStyle.Center;
                                excel.Worksheets[ws].Cells["A" + (pocetTeldarelPoznamek + 33)].Style.HorizontalAlignment = HorizontalAlignmentStyle.Center;

                                excel.Worksheets[ws].Cells.GetSubrange("A" + (pocetTeldarelPoznamek + 33), "B" + (pocetTeldarelPoznamek + 35)).SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thick);


                                // n is one-based while Columns is zero-based, so n - 1 is this
                                // row's own column: n = 3 gives index 2, column C. In
                                // 1/256-character units, 4608 is 18 characters.
                                excel.Worksheets[ws].Columns[n - 1].Width = 4608;
                                // Panes is a single property, so the second assignment replaces
                                // this one and only the second remains in the saved file. Both
                                // name C5, the first cell after the header rows and the label
                                // columns.
                                excel.Worksheets[ws].Panes = new GemBox.Spreadsheet.WorksheetPanes(PanesState.Split, 0, 4, "C5", PanePosition.TopLeft);

                                excel.Worksheets[ws].Panes = new GemBox.Spreadsheet.WorksheetPanes(PanesState.Split, 2, 4, "C5", PanePosition.BottomLeft);


                                // Data values go into this row's column at the same offsets as the
                                // labels in column B. Category and section length are copied as
                                // they are, with no DBNull check.
                                excel.Worksheets[ws].Cells[pismenoKategorie + pocetTeldarelPoznamek].Value = row["kategorie"];
                                excel.Worksheets[ws].Cells[pismenoKategorie + (pocetTeldarelPoznamek + 1)].Value = row["delka_useku"];
                                // Each date field is written only when it is not DBNull, so a
                                // missing date leaves the cell empty. A non-null value that is not
                                // a DateTime makes the cast throw. That happens outside the try
                                // around saving, so the exception leaves the method and no file is
                                // written.
                                if(row["TS_zprac_vyber"]!=DBNull.Value)excel.Worksheets[ws].Cells[pismenoKategorie + (pocetTeldarelPoznamek + 2)].Value = ((DateTime)row["TS_zprac_vyber"]).ToShortDateString();
                                if(row["TS"]!=DBNull.Value)excel.Worksheets[ws].Cells[pismenoKategorie + (pocetTeldarelPoznamek + 3)].Value = ((DateTime)row["TS"]).ToShortDateString();
                                if(row["EIA_zprac_vyber"] != DBNull.Value) excel.Worksheets[ws].Cells[pismenoKategorie + (pocetTeldarelPoznamek + 4)].Value = ((DateTime)row["EIA_zprac_vyber"]).ToShortDateString();
                                if(row["EIA_zamer"] != DBNull.Value) excel.Worksheets[ws].Cells[pismenoKategorie + (pocetTeldarelPoznamek + 5)].Value = ((DateTime)row["EIA_zamer"]).ToShortDateString();
                                if(row["EIA_rozsah_hodn"] != DBNull.Value) excel.Worksheets[ws].Cells[pismenoKategorie + (pocetTeldarelPoznamek + 6)].Value = ((DateTime)row["EIA_rozsah_hodn"]).ToShortDateString();
                                if(row["EIA_SoH_vyb_zpr"] != DBNull.Value) excel.Worksheets[ws].Cells[pismenoKategorie + (pocetTeldarelPoznamek + 7)].Value = ((DateTime)row["EIA_SoH_vyb_zpr"]).ToShortDateString();
                                if(row["EIA_hodn_zprava"] != DBNull.Value) excel.Worksheets[ws].Cells[pismenoKategorie + (pocetTeldarelPoznamek + 8)].Value = ((DateTime)row["EIA_hodn_zprava"]).ToShortDateString();
                                if(row["EIA_posudek"] != DBNull.Value) excel.Worksheets[ws].Cells[pismenoKategorie + (pocetTeldarelPoznamek + 9)].Value = ((DateTime)row["EIA_posudek"]).ToShortDateString();
                                if(row["EIA_ZS_vydane"] != DBNull.Value) excel.Worksheets[ws].Cells[pismenoKategorie + (pocetTeldarelPoznamek + 10)].Value = ((DateTime)row["EIA_ZS_vydane"]).ToShortDateString();
                                // The EIA dates occupy offsets 4 to 11, rows 9 to 16, in label
                                // order.
                                if(row["EIA_ZS_platnost"] != DBNull.Value) excel.Worksheets[ws].Cells[pismenoKategorie + (pocetTeldarelPoznamek + 11)].Value = ((DateTime)row["EIA_ZS_platnost"]).ToShortDateString();
                                
                                // DÚR/DSZ dates at offsets 12 to 15, rows 17 to 20.
                                if(row["DURDSZ_VS_zprac"] != DBNull.Value) excel.Worksheets[ws].Cells[pismenoKategorie + (pocetTeldarelPoznamek + 12)].Value = ((DateTime)row["DURDSZ_VS_zprac"]).ToShortDateString();
                                if(row["DUR"] != DBNull.Value) excel.Worksheets[ws].Cells[pismenoKategorie + (pocetTeldarelPoznamek + 13)].Value = ((DateTime)row["DUR"]).ToShortDateString();
                                if(row["DSZ"] != DBNull.Value) excel.Worksheets[ws].Cells[pismenoKategorie + (pocetTeldarelPoznamek + 14)].Value = ((DateTime)row["DSZ"]).ToShortDateString();
                                if(row["DUR_SE"] != DBNull.Value) excel.Worksheets[ws].Cells[pismenoKategorie + (pocetTeldarelPoznamek + 15)].Value = ((DateTime)row["DUR_SE"]).ToShortDateString();

                                // ÚR dates at offsets 16 to 19, rows 21 to 24.
                                if(row["UR_pod_zad"] != DBNull.Value) excel.Worksheets[ws].Cells[pismenoKategorie + (pocetTeldarelPoznamek + 16)].Value = ((DateTime)row["UR_pod_zad"]).ToShortDateString();
                                if(row["UR_vydane"] != DBNull.Value) excel.Worksheets[ws].Cells[pismenoKategorie + (pocetTeldarelPoznamek + 17)].Value = ((DateTime)row["UR_vydane"]).ToShortDateString();
                                if(row["UR_pravoplatne"] != DBNull.Value) excel.Worksheets[ws].Cells[pismenoKategorie + (pocetTeldarelPoznamek + 18)].Value = ((DateTime)row["UR_pravoplatne"]).ToShortDateString();
                                if(row["UR_platnost_do"] != DBNull.Value) excel.Worksheets[ws].Cells[pismenoKategorie + (pocetTeldarelPoznamek + 19)].Value = ((DateTime)row["UR_platnost_do"]).ToShortDateString();

                                // DSP/DP dates at offsets 20 to 22, rows 25 to 27.
                                if(row["DSPDP_VS_zprac"] != DBNull.Value) excel.Worksheets[ws].Cells[pismenoKategorie + (pocetTeldarelPoznamek + 20)].Value = ((DateTime)row["DSPDP_VS_zprac"]).ToShortDateString();
                                if(row["DSP"] != DBNull.Value) excel.Worksheets[ws].Cells[pismenoKategorie + (pocetTeldarelPoznamek + 21)].Value = ((DateTime)row["DSP"]).ToShortDateString();
                                if(row["DPP"] != DBNull.Value) excel.Worksheets[ws].Cells[pismenoKategorie + (pocetTeldarelPoznamek + 22)].Value = ((DateTime)row["DPP"]).ToShortDateString();

                                // MPV dates at offsets 23 and 24, rows 28 and 29.
                                if(row["MPV_VS_zprac"] != DBNull.Value) excel.Worksheets[ws].Cells[pismenoKategorie + (pocetTeldarelPoznamek + 23)].Value = ((DateTime)row["MPV_VS_zprac"]).ToShortDateString();
                                if(row["MPV_k_SP"] != DBNull.Value) excel.Worksheets[ws].Cells[pismenoKategorie + (pocetTeldarelPoznamek + 24)].Value = ((DateTime)row["MPV_k_SP"]).ToShortDateString();

                                // Building-permit dates at offsets 25 to 28, rows 30 to 33.
                                if(row["SP_zadost"] != DBNull.Value) excel.Worksheets[ws].Cells[pismenoKategorie + (pocetTeldarelPoznamek + 25)].Value = ((DateTime)row["SP_zadost"]).ToShortDateString();
                                if(row["SP_vydani"] != DBNull.Value) excel.Worksheets[ws].Cells[pismenoKategorie + (pocetTeldarelPoznamek + 26)].Value = ((DateTime)row["SP_vydani"]).ToShortDateString();
                                if(row["SP_pravopl"] != DBNull.Value) excel.Worksheets[ws].Cells[pismenoKategorie + (pocetTeldarelPoznamek + 27)].Value = ((DateTime)row["SP_pravopl"]).ToShortDateString();
                                if(row["SP_platnost_do"] != DBNull.Value) excel.Worksheets[ws].Cells[pismenoKategorie + (pocetTeldarelPoznamek + 28)].Value = ((DateTime)row["SP_platnost_do"]).ToShortDateString();

                                // Planned start and end of construction at offsets 29 and 30, rows
                                // 34 and 35.
                                if(row["VYSTAVBA_ZAHAJENI"] != DBNull.Value) excel.Worksheets[ws].Cells[pismenoKategorie + (pocetTeldarelPoznamek + 29)].Value = ((DateTime)row["VYSTAVBA_ZAHAJENI"]).ToShortDateString();
                                if(row["VYSTAVBA"] != DBNull.Value) excel.Worksheets[ws].Cells[pismenoKategorie + (pocetTeldarelPoznamek + 30)].Value = ((DateTime)row["VYSTAVBA"]).ToShortDateString();
                               

                                // Costs at offsets 31 and 32 (rows 36 and 37) are copied
                                // unconverted, so they keep their type from the DataRow, and they
                                // are skipped when DBNull.
                                if (row["inv_naklad"] != DBNull.Value) excel.Worksheets[ws].Cells[pismenoKategorie + (pocetTeldarelPoznamek + 31)].Value = row["inv_naklad"];
                                if (row["stav_naklad"] != DBNull.Value) excel.Worksheets[ws].Cells[pismenoKategorie + (pocetTeldarelPoznamek + 32)].Value = row["stav_naklad"];

                                // Monitoring dates at offsets 33 to 35, rows 38 to 40.
                                if (row["ZP_MON_pred"] != DBNull.Value) excel.Worksheets[ws].Cells[pismenoKategorie + (pocetTeldarelPoznamek + 33)].Value = ((DateTime)row["ZP_MON_pred"]).ToShortDateString();
                                if (row["ZP_MON_behem"] != DBNull.Value) excel.Worksheets[ws].Cells[pismenoKategorie + (pocetTeldarelPoznamek + 34)].Value = ((DateTime)row["ZP_MON_behem"]).ToShortDateString();
                                if (row["ZP_MON_1rok_po"] != DBNull.Value) excel.Worksheets[ws].Cells[pismenoKategorie + (pocetTeldarelPoznamek + 35)].Value = ((DateTime)row["ZP_MON_1rok_po"]).ToShortDateString();

                                // The same two costs again at offsets 36 and 37 (rows 41 and 42),
                                // this time without a DBNull check. They get the thick border and
                                // green fill that match their labels in column B.
                                excel.Worksheets[ws].Cells[pismenoKategorie + (pocetTeldarelPoznamek + 36)].Value = row["inv_naklad"];
                                excel.Worksheets[ws].Cells[pismenoKategorie.ToString() + (pocetTeldarelPoznamek + 36)].SetBorders(MultipleBorders.Left | MultipleBorders.Right | MultipleBorders.Bottom|MultipleBorders.Top, Color.Black, LineStyle.Thick);
                                excel.Worksheets[ws].Cells[pismenoKategorie.ToString() + (pocetTeldarelPoznamek + 36)].Style.FillPattern.SetPattern(FillPatternStyle.Gray6, Color.Green, Color.Green);

                                excel.Worksheets[ws].Cells[pismenoKategorie.ToString() + (pocetTeldarelPoznamek + 37)].Value = row["stav_naklad"];
                                excel.Worksheets[ws].Cells[pismenoKategorie.ToString() + (pocetTeldarelPoznamek + 37)].SetBorders(MultipleBorders.Left | MultipleBorders.Right | MultipleBorders.Bottom|MultipleBorders.Top, Color.Black, LineStyle.Thick);
                                excel.Worksheets[ws].Cells[pismenoKategorie.ToString() + (pocetTeldarelPoznamek + 37)].Style.FillPattern.SetPattern(FillPatternStyle.Gray6, Color.Green, Color.Green);

                                // Thin borders on offsets 0 to 35 (rows 5 to 40) of this column.
                                // The loop stops before 36, so the thick borders just set on rows
                                // 41 and 42 are not replaced.
                                for (int i = pocetTeldarelPoznamek; i < pocetTeldarelPoznamek + 36; i++)
                                {
                                    // The address is the column letters plus the row number,
                                    // running from "C5" to "C40" for the first building column.
                                    string j = pismenoKategorie.ToString() + i.ToString();
                                  
                                    excel.Worksheets[ws].Cells[j].SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Bottom | MultipleBorders.Top, Color.Black, LineStyle.Thin);
                                }
                              
                                // Thick borders on this column's range from the building name in
                                // row 3 down to row 41; row 42 already has its own thick border.
                                // It runs after the thin loop, so the thick lines win where the
                                // two meet.
                                excel.Worksheets[ws].Cells.GetSubrange(pismenoKategorie.ToString() + 3,pismenoKategorie.ToString()+(pocetTeldarelPoznamek + 36)).SetBorders(MultipleBorders.Right | MultipleBorders.Left | MultipleBorders.Top | MultipleBorders.Bottom, Color.Black, LineStyle.Thick);

                                // Advances to the next column, so further rows on the same sheet
                                // write to D, E and so on, while a new tah value resets to C.
                                n++;

                            }

                            //Export do documentu
                            try
                            {
                                // The workbook is written once, after all rows. SaveXlsx writes
                                // the xlsx format to the chosen path regardless of the extension
                                // that path carries.
                                excel.SaveXlsx(nazevSouboru);
                                // The success message appends the full target path to the resource
                                // text, so the user sees where the file went.
                                MessageBox.Show(StringResource.GetString("strSKExportBolUlozenyN") + nazevSouboru, StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            catch
                            {
                                // The bare catch turns any exception thrown while saving, for
                                // example from an unwritable path, into one generic failure
                                // message. The exception details are not shown or kept.
                                MessageBox.Show(StringResource.GetString("strSKDataSeNepodariloUlozit"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            #endregion
                        }
                        else
                        {
                            // Reached when the first table is missing or has no rows; a null
                            // DataSet never gets here and ends without a message.
                            MessageBox.Show(StringResource.GetString("strSKNejsouDataProExport"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                }

            }
            

        }

    }
}
