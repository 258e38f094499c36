/*
 * Exports item reports held in a DataSet to a spreadsheet file through Aspose.Cells and then opens
 * that file. Each of the three public methods checks that a given table of the DataSet has rows
 * and asks frmTiskyExcel_ASPOSE for a target path and a format index. It then sets the Aspose
 * license, calls a report builder, saves whatever the shared AsposeBook holds, announces
 * completion and starts the file. ExportToExcel322 is the one builder shown: it replaces
 * AsposeBook with a new workbook and writes a title block, two rows of column titles and one row
 * per listed item. It also sets column widths and A4 landscape printing. The builder has to run
 * before the save, because the save writes the current AsposeBook and is skipped when it has no
 * worksheets.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Drawing;

using Aspose.Cells;
using Aspose.Cells.Drawing;

using AspeServer;




namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {
        #region Aspose
        #region 315NN
        /// <summary>
        /// funkce provede zobrazeni vypisu sestavy 3.15 ve formatu excel
        /// </summary>
        public void ExportItemsReportFromTable3(DataSet _ds)
        {
            DataSet ds = _ds;

            // Goes on only when the table at index 2 has rows; otherwise the no-data message at
            // the end is shown and no file is created.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[2] != null && ds.Tables[2].Rows.Count > 0)
            {
                string FileName = "";
                frmTiskyExcel_ASPOSE filtr = new frmTiskyExcel_ASPOSE();
                filtr.NastavFiltrExcel10();
                // The dialog supplies both the target path and FilterIndex, which picks the save
                // format below; if the user cancels, the method ends without any message.
                if (filtr.ShowDialog() == DialogResult.OK) //zobrazi okno pro zadani cesty
                {
                    FileName = filtr.Path;
                    int index = filtr.FilterIndex;
                    Nastav_licenci_ASPOSE();
                    string path = FileName;
                    // The builder runs before the check below, so the sheet-count test and the
                    // save act on whatever AsposeBook holds once it returns.
                    ExportToExcel3139(ds);

                    // An empty path or a workbook with no sheets skips both saving and opening,
                    // and no message is shown.
                    if (path != String.Empty && AsposeBook.Worksheets.Count > 0)
                    {
                        try
                        {
                            // Index 1 writes Excel 97–2003, 2 writes SpreadsheetML XML and 3
                            // writes fixed-layout HTML; any other value, such as 0 or 4, falls
                            // back to Excel 97–2003.
                            switch (index)
                            {
                                case 1://xls
                                    AsposeBook.Save(path, new XlsSaveOptions(SaveFormat.Excel97To2003));
                                    break;
                                case 2: //ss2
                                    AsposeBook.Save(path, new XlsSaveOptions(SaveFormat.SpreadsheetML));
                                    break;
                                case 3: //html
                                    AsposeBook.Save(path, SaveFormat.HTMLFixed);
                                    break;

                                default:
                                    AsposeBook.Save(path, new XlsSaveOptions(SaveFormat.Excel97To2003));
                                    break;
                            }


                        }
                        catch
                        {
                            // A failed save shows a message here and the method returns, so the
                            // completion message and the opening are skipped.
                            MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        // This point is reached only after a successful save: the completion
                        // message comes first, then the saved file is started through the shell so
                        // the program tied to its extension opens it.
                        try
                        {
                            MessageBox.Show(StringResource.GetString("strAkce"), "Aspe");
                            try
                            {
                                Process.Start(path);
                            }
                            catch
                            {
                                // A file that saved but cannot be started only produces this error
                                // text; the saved file is kept.
                                MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        catch
                        {
                            // The outer handler shows the same error text, with its caption looked
                            // up through StringResource instead of the literal "Info".
                            MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), StringResource.GetString("Info"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                        }

                    }

                }
            }
            else
            {
                // Reached when the data check at the top fails, for example with a null DataSet or
                // an empty table 2.
                MessageBox.Show(StringResource.GetString("strNejsouDataProSestavu"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        #endregion
        #region 322
        /// <summary>
        /// Runs the same dialog, save and open sequence as ExportItemsReportFromTable3, but it
        /// requires rows in table 1 and builds the sheet with ExportToExcel322, whose title cell
        /// reads 3.22.
        /// </summary>
        public void ExportItemsReport(DataSet _ds)
        {
            DataSet ds = _ds;

            if (ds != null && ds.Tables.Count > 0 && ds.Tables[1] != null && ds.Tables[1].Rows.Count > 0)
            {
                string FileName = "";
                frmTiskyExcel_ASPOSE filtr = new frmTiskyExcel_ASPOSE();
                filtr.NastavFiltrExcel10();
                if (filtr.ShowDialog() == DialogResult.OK) //zobrazi okno pro zadani cesty
                {
                    FileName = filtr.Path;
                    int index = filtr.FilterIndex;
                    Nastav_licenci_ASPOSE();
                    string path = FileName;
                    // ExportToExcel322 replaces AsposeBook with a fresh one-sheet workbook, so the
                    // sheet-count test below passes whenever it returns normally; an exception
                    // thrown inside it is not caught in this method.
                    ExportToExcel322(ds);

                    if (path != String.Empty && AsposeBook.Worksheets.Count > 0)
                    {
                        try
                        {
                            switch (index)
                            {
                                case 1://xls
                                    AsposeBook.Save(path, new XlsSaveOptions(SaveFormat.Excel97To2003));
                                    break;
                                case 2: //ss2
                                    AsposeBook.Save(path, new XlsSaveOptions(SaveFormat.SpreadsheetML));
                                    break;
                                case 3: //html
                                    AsposeBook.Save(path, SaveFormat.HTMLFixed);
                                    break;

                                default:
                                    AsposeBook.Save(path, new XlsSaveOptions(SaveFormat.Excel97To2003));
                                    break;
                            }


                        }
                        catch
                        {
                            MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        try
                        {
                            // After the message is closed, the file at path is handed to the
                            // shell; the inner catch covers a failed start.
                            MessageBox.Show(StringResource.GetString("strAkce"), "Aspe");
                            try
                            {
                                Process.Start(path);
                            }
                            catch
                            {
                                MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        catch
                        {
                            MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), StringResource.GetString("Info"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                        }

                    }

                }
            }
            else
            {
                // Shown when ds is null, has no tables or has an empty table 1; no dialog is
                // opened in that case.
                MessageBox.Show(StringResource.GetString("strNejsouDataProSestavu"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        /// <summary>
        /// Builds the 3.22 sheet in AsposeBook and wsRekapitulace from the Stavba, Parametry and
        /// Polozky tables and from ds.Tables[0]. Row 0 of each is read without checks, so a missing
        /// table or an empty table throws here and stops the export.
        /// </summary>
        void ExportToExcel322(DataSet ds)
        {
            #region barvy
            // The quantity format gets as many zeros after the point as pocet_des_mnoz_pr says,
            // e.g. 3 gives "### ### ### ##0.000". A 0 or any value outside 1–6 keeps the
            // integer-only format, and a DBNull value makes Convert.ToInt32 throw.
            string DESmnozF = "### ### ### ##0";
            int pocDesMnozF = Convert.ToInt32(ds.Tables["Stavba"].Rows[0]["pocet_des_mnoz_pr"]);
            if (pocDesMnozF == 1) { DESmnozF = "### ### ### ##0.0"; }
            if (pocDesMnozF == 2) { DESmnozF = "### ### ### ##0.00"; }
            if (pocDesMnozF == 3) { DESmnozF = "### ### ### ##0.000"; }
            if (pocDesMnozF == 4) { DESmnozF = "### ### ### ##0.0000"; }
            if (pocDesMnozF == 5) { DESmnozF = "### ### ### ##0.00000"; }
            if (pocDesMnozF == 6) { DESmnozF = "### ### ### ##0.000000"; }

            // The same rule, driven by pocet_des_jedn_oc_pr, sets the format of the JOC column.
            string DESjocF = "### ### ### ##0";
            int pocDesJOCF = Convert.ToInt32(ds.Tables["Stavba"].Rows[0]["pocet_des_jedn_oc_pr"]);
            if (pocDesJOCF == 1) { DESjocF = "### ### ### ##0.0"; }
            if (pocDesJOCF == 2) { DESjocF = "### ### ### ##0.00"; }
            if (pocDesJOCF == 3) { DESjocF = "### ### ### ##0.000"; }
            if (pocDesJOCF == 4) { DESjocF = "### ### ### ##0.0000"; }
            if (pocDesJOCF == 5) { DESjocF = "### ### ### ##0.00000"; }
            if (pocDesJOCF == 6) { DESjocF = "### ### ### ##0.000000"; }
            #endregion
            #region style
            // Each style is built once and reused by the SetStyle and ApplyStyle calls below, so a
            // change to a style here affects every cell that uses it.
            Aspose.Cells.Style Nazev = new Aspose.Cells.Style();
            Nazev.Font.Size = 16;
            Nazev.Font.IsBold = true;
            Nazev.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
            Nazev.Font.Name = "Arial";
            Nazev.Pattern = Aspose.Cells.BackgroundType.Solid;
            Nazev.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            Nazev.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
            Nazev.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
            Nazev.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
            Nazev.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);

            Aspose.Cells.Style StavebniObjekt = new Aspose.Cells.Style();
            StavebniObjekt.Font.Size = 12;
            StavebniObjekt.Font.IsBold = true;
            StavebniObjekt.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
            StavebniObjekt.Font.Name = "Arial";
            StavebniObjekt.Pattern = Aspose.Cells.BackgroundType.Solid;
            StavebniObjekt.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;

            Aspose.Cells.Style PopisSestavy = new Aspose.Cells.Style();
            PopisSestavy.Font.Size = 10;
            PopisSestavy.Font.IsBold = true;
            PopisSestavy.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
            PopisSestavy.Font.Name = "Arial";
            PopisSestavy.IsTextWrapped = true;
            PopisSestavy.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;

            // The quantity style carries DESmnozF; a custom number format only changes how numeric
            // values look, which is why mnozstvi is written unconverted in the loop.
            Aspose.Cells.Style TextMnostviRecord = new Aspose.Cells.Style();
            TextMnostviRecord.Font.Size = 9;
            TextMnostviRecord.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
            TextMnostviRecord.Font.Name = "Arial";
            TextMnostviRecord.Pattern = Aspose.Cells.BackgroundType.Solid;
            TextMnostviRecord.Custom = DESmnozF;
            TextMnostviRecord.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            TextMnostviRecord.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
            TextMnostviRecord.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
            TextMnostviRecord.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
            TextMnostviRecord.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);

            // Used only for the JOC column with the DESjocF format; unlike the quantity style it
            // sets no solid background pattern.
            Aspose.Cells.Style TextBezDatZpracovaniRecord = new Aspose.Cells.Style();
            TextBezDatZpracovaniRecord.Font.Size = 9;
            TextBezDatZpracovaniRecord.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
            TextBezDatZpracovaniRecord.Font.Name = "Arial";
            TextBezDatZpracovaniRecord.Custom = DESjocF;
            TextBezDatZpracovaniRecord.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            TextBezDatZpracovaniRecord.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
            TextBezDatZpracovaniRecord.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
            TextBezDatZpracovaniRecord.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
            TextBezDatZpracovaniRecord.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);

            Aspose.Cells.Style TextVHlavicce = new Aspose.Cells.Style();
            TextVHlavicce.Font.Size = 9;
            TextVHlavicce.Font.IsBold = true;
            TextVHlavicce.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
            TextVHlavicce.Font.Name = "Arial";
            TextVHlavicce.Pattern = Aspose.Cells.BackgroundType.Solid;
            TextVHlavicce.IsTextWrapped = true;
            TextVHlavicce.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            TextVHlavicce.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
            TextVHlavicce.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
            TextVHlavicce.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
            TextVHlavicce.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);

            Aspose.Cells.Style TextLevy = new Aspose.Cells.Style();
            TextLevy.Font.Size = 9;
            TextLevy.Font.IsBold = false;
            TextLevy.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
            TextLevy.Font.Name = "Arial";
            TextLevy.Pattern = Aspose.Cells.BackgroundType.Solid;
            TextLevy.IsTextWrapped = true;
            TextLevy.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            TextLevy.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
            TextLevy.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
            TextLevy.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
            TextLevy.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);

            Aspose.Cells.Style TextStredHlavicka = new Aspose.Cells.Style();
            TextStredHlavicka.Font.Size = 9;
            TextStredHlavicka.Font.IsBold = false;
            TextStredHlavicka.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
            TextStredHlavicka.Font.Name = "Arial";
            TextStredHlavicka.Pattern = Aspose.Cells.BackgroundType.Solid;
            TextStredHlavicka.IsTextWrapped = true;
            TextStredHlavicka.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            TextStredHlavicka.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
            TextStredHlavicka.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
            TextStredHlavicka.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
            TextStredHlavicka.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);

            // With All set, ApplyStyle transfers every property of the given style to the range,
            // not only selected ones.
            Aspose.Cells.StyleFlag AllStyle = new Aspose.Cells.StyleFlag();
            AllStyle.All = true;
            #endregion

            // Clearing the worksheets drops any sheets a new Workbook starts with, so the one
            // sheet added next sits at index 0 and is the only sheet saved.
            AsposeBook = new Aspose.Cells.Workbook();
            AsposeBook.Worksheets.Clear();
            Nastav_licenci_ASPOSE();
            Nastav_logo_ASPE(nazevLogo);
            
            AsposeBook.Worksheets.Add("Seznam položek založených v ZBV");
            wsRekapitulace = AsposeBook.Worksheets[0];
            // The image in logoASPE is anchored at row 0, column 0 (cell A1). Column A is then
            // narrowed to 1.43, and the text " Aspe" goes to B1 next to it.
            wsRekapitulace.Pictures.Add(0, 0, logoASPE);
            wsRekapitulace.Pictures[0].Height = 16;
            wsRekapitulace.Pictures[0].Width = 65;

            wsRekapitulace.Cells[0, 1].PutValue(" Aspe");
            wsRekapitulace.Cells.Columns[0].Width = 1.43;

            // A thin outline along the top edge of A1:O1 spans the full width of the report,
            // columns A through O.
            wsRekapitulace.Cells.CreateRange("A1", "O1").SetOutlineBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);

            // Cell indexes are zero-based: row 1, column 1 is B2.
            wsRekapitulace.Cells[1, 1].PutValue("3.22");

            wsRekapitulace.Cells["B4"].PutValue("Seznam položek založených v ZBV");
            Aspose.Cells.Range range = wsRekapitulace.Cells.CreateRange("B4", "O4");
            // Row indexes are zero-based as well: Rows[3] is sheet row 4, the title row.
            wsRekapitulace.Cells.Rows[3].Height = 29;
            // Merge takes the zero-based first row, first column, row count and column count: (3,
            // 1, 1, 14) covers B4:O4, the same range that gets the title style.
            wsRekapitulace.Cells.Merge(3, 1, 1, 14);
            range.ApplyStyle(Nazev, AllStyle);

            wsRekapitulace.Cells["B5"].PutValue("Název a číslo Stavby:");
            // (4, 1, 1, 2) merges B5:C5 for the caption, and the build name goes to D5 next to it.
            wsRekapitulace.Cells.Merge(4, 1, 1, 2);
            wsRekapitulace.Cells.Rows[4].Height = 21;
            wsRekapitulace.Cells.CreateRange("B5", "C5").ApplyStyle(PopisSestavy, AllStyle);

            // The build name joins znacka from Stavba and nazev from table 0 with a hyphen after
            // trimming trailing spaces; e.g. "AB  " and "Name " give "AB-Name".
            wsRekapitulace.Cells["D5"].PutValue(ds.Tables["Stavba"].Rows[0]["znacka"].ToString().TrimEnd() + "-" + ds.Tables[0].Rows[0]["nazev"].ToString().TrimEnd());
            wsRekapitulace.Cells["D5"].SetStyle(StavebniObjekt);

            wsRekapitulace.Cells["B6"].PutValue("OBJEKT");
            wsRekapitulace.Cells.Rows[5].Height = 21;
            wsRekapitulace.Cells["B6"].SetStyle(TextVHlavicce);
            wsRekapitulace.Cells.CreateRange("B6", "D6").ApplyStyle(TextVHlavicce, AllStyle);
            // Row 6 holds three group captions: B6:D6 is (5, 1, 1, 3), E6:H6 is (5, 4, 1, 4) and
            // I6:O6 is (5, 8, 1, 7).
            wsRekapitulace.Cells.Merge(5, 1, 1, 3);

            wsRekapitulace.Cells["E6"].PutValue("ZBV");
            wsRekapitulace.Cells.CreateRange("E6", "H6").ApplyStyle(TextVHlavicce, AllStyle);
            wsRekapitulace.Cells.Merge(5, 4, 1, 4);

            wsRekapitulace.Cells["I6"].PutValue("POLOŽKA");
            wsRekapitulace.Cells.CreateRange("I6", "O6").ApplyStyle(TextVHlavicce, AllStyle);
            wsRekapitulace.Cells.Merge(5, 8, 1, 7);

            // TiskObjCestu, read from the first row of Parametry here, in the loop and for the
            // widths, sets the layout of columns B–D, so all three branches must agree. True gives
            // a blank B7 with Značka in C and Název in D; false puts Značka in B and merges C7:D7
            // for Název.
            if(Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["TiskObjCestu"]))
            {
               wsRekapitulace.Cells["B7"].PutValue("");
               wsRekapitulace.Cells["B7"].SetStyle(TextVHlavicce);
               wsRekapitulace.Cells["C7"].PutValue("Značka");
               wsRekapitulace.Cells["C7"].SetStyle(TextVHlavicce);
               wsRekapitulace.Cells["D7"].PutValue("Název");
               wsRekapitulace.Cells["D7"].SetStyle(TextVHlavicce);
            }
            else
            {
               wsRekapitulace.Cells["B7"].PutValue("Značka");
               wsRekapitulace.Cells["B7"].SetStyle(TextVHlavicce);
               wsRekapitulace.Cells["C7"].PutValue("Název");
               wsRekapitulace.Cells.CreateRange("C7", "D7").ApplyStyle(TextVHlavicce, AllStyle);
               wsRekapitulace.Cells.Merge(6, 2, 1, 2);
            }

            wsRekapitulace.Cells["E7"].PutValue("Značka");
            wsRekapitulace.Cells["E7"].SetStyle(TextVHlavicce);
            wsRekapitulace.Cells["F7"].PutValue("Název");
            wsRekapitulace.Cells["F7"].SetStyle(TextVHlavicce);
            wsRekapitulace.Cells["G7"].PutValue("Rok vystavení");
            wsRekapitulace.Cells["G7"].SetStyle(TextVHlavicce);
            wsRekapitulace.Cells["H7"].PutValue("Rok schválení");
            wsRekapitulace.Cells["H7"].SetStyle(TextVHlavicce);
            wsRekapitulace.Cells["I7"].PutValue("Značka");
            wsRekapitulace.Cells["I7"].SetStyle(TextVHlavicce);
            wsRekapitulace.Cells["J7"].PutValue("Varianta");
            wsRekapitulace.Cells["J7"].SetStyle(TextVHlavicce);
            wsRekapitulace.Cells["K7"].PutValue("Název");
            wsRekapitulace.Cells["K7"].SetStyle(TextVHlavicce);
            wsRekapitulace.Cells["L7"].PutValue("Pořadové číslo");
            wsRekapitulace.Cells["L7"].SetStyle(TextVHlavicce);
            wsRekapitulace.Cells["M7"].PutValue("Cenová soustava");
            wsRekapitulace.Cells["M7"].SetStyle(TextVHlavicce);
            wsRekapitulace.Cells["N7"].PutValue("Množství");
            wsRekapitulace.Cells["N7"].SetStyle(TextVHlavicce);
            wsRekapitulace.Cells["O7"].PutValue("JOC");
            wsRekapitulace.Cells["O7"].SetStyle(TextVHlavicce);
            // Row 7, the second title row, is given a fixed height of 26, since its wrapped titles
            // such as "Pořadové číslo" may need two lines.
            wsRekapitulace.Cells.Rows[6].Height = 26;


            // ii is the one-based sheet row used in A1-style addresses, so data starts at row 8,
            // just under the titles. Merge is zero-based and therefore uses ii - 1.
            int ii = 8;
            DataView dvPol;
            // The DataView filters and sorts the rows for this loop without changing the order of
            // the Polozky table itself.
            dvPol = new DataView(ds.Tables["Polozky"]);
            // Only items with por_cislo greater than zero are listed. They are sorted by
            // cesta_trid, then zn_dod, zn_pol and var_pol, all ascending, since ascending is the
            // default and ASC applies only to var_pol.
            dvPol.RowFilter = "por_cislo>0";
            dvPol.Sort = "cesta_trid, zn_dod, zn_pol, var_pol ASC";
            foreach (DataRowView dataRowPol in dvPol)
            {
                // With the flag set, column B shows cesta_nadr, and C and D show zn_etapa and
                // nz_etapa in separate cells.
                if (Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["TiskObjCestu"]))
                {
                    wsRekapitulace.Cells["B" + ii.ToString()].PutValue(dataRowPol["cesta_nadr"]);
                    wsRekapitulace.Cells["B" + ii.ToString()].SetStyle(TextLevy);
                    wsRekapitulace.Cells["C" + ii.ToString()].PutValue(dataRowPol["zn_etapa"]);
                    wsRekapitulace.Cells["C" + ii.ToString()].SetStyle(TextLevy);
                    wsRekapitulace.Cells["D" + ii.ToString()].PutValue(dataRowPol["nz_etapa"]);
                    wsRekapitulace.Cells["D" + ii.ToString()].SetStyle(TextLevy);
                }
                else
                {
                    // Without the flag, zn_etapa goes to B and nz_etapa spans the merged C:D; for
                    // the first row ii = 8 gives Merge(7, 2, 1, 2), which is C8:D8.
                    wsRekapitulace.Cells["B" + ii.ToString()].PutValue(dataRowPol["zn_etapa"]);
                    wsRekapitulace.Cells["B" + ii.ToString()].SetStyle(TextLevy);
                    wsRekapitulace.Cells["C" + ii.ToString()].PutValue(dataRowPol["nz_etapa"]);
                    wsRekapitulace.Cells.CreateRange("C" + ii, "D" + ii).ApplyStyle(TextLevy, AllStyle);
                    wsRekapitulace.Cells.Merge(ii - 1, 2, 1, 2);
                }
                wsRekapitulace.Cells["E" + ii.ToString()].PutValue(dataRowPol["zn_dod"]);
                wsRekapitulace.Cells["E" + ii.ToString()].SetStyle(TextLevy);
                wsRekapitulace.Cells["F" + ii.ToString()].PutValue(dataRowPol["nz_dod"]);
                wsRekapitulace.Cells["F" + ii.ToString()].SetStyle(TextLevy);
                // rok1, rok2 and por_cislo are written as strings through ToString, so they appear
                // as centred text and take no number format; a DBNull value becomes an empty
                // string.
                wsRekapitulace.Cells["G" + ii.ToString()].PutValue(dataRowPol["rok1"].ToString());
                wsRekapitulace.Cells["G" + ii.ToString()].SetStyle(TextStredHlavicka);
                wsRekapitulace.Cells["H" + ii.ToString()].PutValue(dataRowPol["rok2"].ToString());
                wsRekapitulace.Cells["H" + ii.ToString()].SetStyle(TextStredHlavicka);
                wsRekapitulace.Cells["I" + ii.ToString()].PutValue(dataRowPol["zn_pol"]);
                wsRekapitulace.Cells["I" + ii.ToString()].SetStyle(TextLevy);
                wsRekapitulace.Cells["J" + ii.ToString()].PutValue(dataRowPol["var_pol"]);
                wsRekapitulace.Cells["J" + ii.ToString()].SetStyle(TextLevy);
                wsRekapitulace.Cells["K" + ii.ToString()].PutValue(dataRowPol["nz_pol"]);
                wsRekapitulace.Cells["K" + ii.ToString()].SetStyle(TextLevy);
                wsRekapitulace.Cells["L" + ii.ToString()].PutValue(dataRowPol["por_cislo"].ToString());
                wsRekapitulace.Cells["L" + ii.ToString()].SetStyle(TextStredHlavicka);
                wsRekapitulace.Cells["M" + ii.ToString()].PutValue(dataRowPol["dz"]);
                wsRekapitulace.Cells["M" + ii.ToString()].SetStyle(TextLevy);

                // mnozstvi and joc are written as raw values, so the custom formats of their
                // styles can show numbers with the chosen count of decimals.
                wsRekapitulace.Cells["N" + ii.ToString()].PutValue(dataRowPol["mnozstvi"]);
                wsRekapitulace.Cells["N" + ii.ToString()].SetStyle(TextMnostviRecord);

                wsRekapitulace.Cells["O" + ii.ToString()].PutValue(dataRowPol["joc"]);
                wsRekapitulace.Cells["O" + ii.ToString()].SetStyle(TextBezDatZpracovaniRecord);
                // Moving to the next sheet row after each item keeps the rows unbroken, with no
                // blank rows between items.
                ii++;
            }
            // With the flag set, column D widens from 11 to 22 to hold nz_etapa alone, because
            // there it is not merged with C. Every other column gets the same width in both
            // branches.
            if (Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["TiskObjCestu"]))
            {
                wsRekapitulace.Cells.Columns[1].Width = 11;
                wsRekapitulace.Cells.Columns[2].Width = 11;
                wsRekapitulace.Cells.Columns[3].Width = 22;
                wsRekapitulace.Cells.Columns[4].Width = 9;
                wsRekapitulace.Cells.Columns[5].Width = 22;
                wsRekapitulace.Cells.Columns[6].Width = 9;
                wsRekapitulace.Cells.Columns[7].Width = 9;
                wsRekapitulace.Cells.Columns[8].Width = 11;
                wsRekapitulace.Cells.Columns[9].Width = 9;
                wsRekapitulace.Cells.Columns[10].Width = 22;
                wsRekapitulace.Cells.Columns[11].Width = 9;
                wsRekapitulace.Cells.Columns[12].Width = 15;
                wsRekapitulace.Cells.Columns[13].Width = 15;
                wsRekapitulace.Cells.Columns[14].Width = 15;
            }
            else
            {
                wsRekapitulace.Cells.Columns[1].Width = 11;
                wsRekapitulace.Cells.Columns[2].Width = 11;
                wsRekapitulace.Cells.Columns[3].Width = 11;
                wsRekapitulace.Cells.Columns[4].Width = 9;
                wsRekapitulace.Cells.Columns[5].Width = 22;
                wsRekapitulace.Cells.Columns[6].Width = 9;
                wsRekapitulace.Cells.Columns[7].Width = 9;
                wsRekapitulace.Cells.Columns[8].Width = 11;
                wsRekapitulace.Cells.Columns[9].Width = 9;
                wsRekapitulace.Cells.Columns[10].Width = 22;
                wsRekapitulace.Cells.Columns[11].Width = 9;
                wsRekapitulace.Cells.Columns[12].Width = 15;
                wsRekapitulace.Cells.Columns[13].Width = 15;
                wsRekapitulace.Cells.Columns[14].Width = 15;
            }
            // Rows are auto-fitted only after the widths are final, so the row heights follow the
            // wrapped text at those widths.
            wsRekapitulace.AutoFitRows();

            // The sheet prints on A4 in landscape and is scaled so that all used columns fit one
            // page wide.
            wsRekapitulace.PageSetup.PaperSize = PaperSizeType.PaperA4;
            wsRekapitulace.PageSetup.Orientation = PageOrientationType.Landscape;
            wsRekapitulace.PageSetup.FitToPagesWide = 1;

        }
        #endregion

        #region 6123
        /// <summary>
        /// Follows the same flow as ExportItemsReport: it checks table 1 for rows and builds the
        /// workbook by calling ExportToExcel6123.
        /// </summary>
        public void ExportItemsReportFromTable2(DataSet _ds)
        {
            DataSet ds = _ds;

            if (ds != null && ds.Tables.Count > 0 && ds.Tables[1] != null && ds.Tables[1].Rows.Count > 0)
            {
                string FileName = "";
                frmTiskyExcel_ASPOSE filtr = new frmTiskyExcel_ASPOSE();
                filtr.NastavFiltrExcel10();
                if (filtr.ShowDialog() == DialogResult.OK) //zobrazi okno pro zadani cesty
                {
                    FileName = filtr.Path;
                    int index = filtr.FilterIndex;
                    Nastav_licenci_ASPOSE();
                    string path = FileName;
                    // The save below writes whatever AsposeBook holds once this call returns, and
                    // it is skipped if there are no worksheets.
                    ExportToExcel6123(ds);

                    if (path != String.Empty && AsposeBook.Worksheets.Count > 0)
                    {
                        try
                        {
                            switch (index)
                            {
                                case 1://xls
                                    AsposeBook.Save(path, new XlsSaveOptions(SaveFormat.Excel97To2003));
                                    break;
                                case 2: //ss2
                                    AsposeBook.Save(path, new XlsSaveOptions(SaveFormat.SpreadsheetML));
                                    break;
                                case 3: //html
                                    AsposeBook.Save(path, SaveFormat.HTMLFixed);
                                    break;

                                default:
                                    AsposeBook.Save(path, new XlsSaveOptions(SaveFormat.Excel97To2003));
                                    break;
                            }


                        }
                        catch
                        {
                            // A failed save shows this message and returns here, so neither the
                            // completion message nor the file opening happens.
                            MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        try
                        {
                            MessageBox.Show(StringResource.GetString("strAkce"), "Aspe");
                            try
                            {
                                Process.Start(path);
                            }
                            catch
                            {
                                MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        catch
                        {
                            MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), StringResource.GetString("Info"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                        }

                    }

                }
            }
            else
            {
                // Shown when the DataSet is null, has no tables or has an empty table 1.
                MessageBox.Show(StringResource.GetString("strNejsouDataProSestavu"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        #endregion



        #endregion
    }
}
