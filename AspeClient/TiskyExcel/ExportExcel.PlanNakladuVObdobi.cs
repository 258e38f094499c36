/*
 * Builds a one-sheet spreadsheet of planned costs for a period and saves it through a file dialog;
 * a second save routine does the same for two other reports. ExportToExcel123 groups the
 * PLAN_NAKLADU_V_OBDOBI rows by their pkv value and lays out one block per group: a heading row,
 * the item rows, and a subtotal row. It then adds row formulas, subtotals, a grand total, styles,
 * borders and a logo, and stores the workbook in AsposeBook. The two public save methods show
 * frmTiskyExcel_ASPOSE, set the Aspose licence, build the workbook, save it in the format chosen
 * by the filter index and try to open the saved file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using AspeClient.Tools;

namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {
        /// <summary>
        /// Layout uses zero-based indices for Cells[r, c] and Merge, but 1-based Excel row numbers
        /// in address strings such as "H" + j, so many expressions below add 1 or 2 to convert
        /// between them.
        /// </summary>
        private void ExportToExcel123(DataSet ds)
        {
            var workbook = new Aspose.Cells.Workbook();
            // Clearing the default sheets first guarantees that Worksheets[0] below is the plan
            // sheet just added.
            workbook.Worksheets.Clear();
            workbook.Worksheets.Add("Plán nákladů v období");

            Aspose.Cells.Worksheet plan_nakladu_worksheet = workbook.Worksheets[0];

            // For each pkv key, [0] holds the zero-based index of its first item row and [1] the
            // index of its last item row; the formula, border and grand-total code derives every
            // other position from these two numbers.
            Dictionary<string, int[]> rows_per_pkv = new Dictionary<string, int[]>();
            Dictionary<string, List<DataRow>> groups = new Dictionary<string, List<DataRow>>();

            int row = 0;

            // Requires at least one row in STAVBA; Rows[0] throws on an empty table, and the
            // exception leaves this method unhandled.
            string stavba = ds.Tables["STAVBA"].Rows[0]["stavba"].ToString();

            plan_nakladu_worksheet.Cells[2, 1].PutValue("Stavba:");
            plan_nakladu_worksheet.Cells[2, 2].PutValue(stavba);
            // Merge(2, 2, 1, 2) joins C3:D3 so the construction name can run past the narrow
            // column C.
            plan_nakladu_worksheet.Cells.Merge(2, 2, 1, 2);

            DataTable cinnost_dt = ds.Tables["CINNOST"];
            // The activity line is optional and appears only when CINNOST has a row; otherwise B4
            // and C4 stay empty but are still styled below.
            if (cinnost_dt.Rows.Count > 0)
            {
                plan_nakladu_worksheet.Cells[3, 1].PutValue("Činnost:");
                plan_nakladu_worksheet.Cells[3, 2].PutValue(cinnost_dt.Rows[0]["cinnost"].ToString());
                plan_nakladu_worksheet.Cells.Merge(3, 2, 1, 2);
            }

            // Groups item rows by the text of pkv; rows with the same key end up in one list in
            // the order they were read, whatever their position in the table.
            foreach (DataRow item in ds.Tables["PLAN_NAKLADU_V_OBDOBI"].Rows)
            {
                string pkv = item["pkv"].ToString();

                if (!groups.Keys.Contains(pkv))
                {
                    groups.Add(pkv, new List<DataRow>());
                }

                groups[pkv].Add(item);
            }


            // The first group heading goes at zero-based row 6 (Excel row 7), directly under the
            // two-row column header at Excel rows 5 and 6.
            row = 7;

            foreach (string item in groups.Keys)
            {
                // pripraví do řádku Kapitola specifikace
                plan_nakladu_worksheet.Cells[row - 1, 1].Value = item;
                // The heading spans the seven columns B to H.
                plan_nakladu_worksheet.Cells.Merge(row - 1, 1, 1, 7);

                int row_tmp = row;

                // do řádků se přidá PKV
                rows_per_pkv.Add(item, new int[2]);
                // Item rows start on the row after the heading, because the heading was written at
                // row - 1.
                rows_per_pkv[item][0] = row;

                foreach (DataRow polozka in groups[item])
                {
                    // Data column i goes to sheet column i, so i = 1 lands in B and i = 7 in H;
                    // the first and last columns of each data row are never written.
                    for (int i = 1; i < polozka.ItemArray.Length - 1; i++)
                    {
                        // From column G onward, decimal values are rounded to two places (12.345
                        // becomes 12.35); other types and columns B to F are copied as they are.
                        if (i > 5)
                        {
                            if (polozka[i] is decimal)
                                plan_nakladu_worksheet.Cells[row_tmp, i].Value = Math.Round((decimal)polozka[i], 2);
                            else
                                plan_nakladu_worksheet.Cells[row_tmp, i].Value = polozka[i];
                        }
                        else
                            plan_nakladu_worksheet.Cells[row_tmp, i].Value = polozka[i];
                    }
                    row_tmp++;
                }

                // For a group of three items starting at index 7, row_tmp ends at 10, so the last
                // item index stored is 9.
                rows_per_pkv[item][1] = row_tmp-1;

                 //pro každou PKV ně přidá celkem
                plan_nakladu_worksheet.Cells[row_tmp, 1].Value = item;
                // The subtotal label merges B to G (six columns), leaving H free for the subtotal
                // formula.
                plan_nakladu_worksheet.Cells.Merge(row_tmp, 1, 1, 6);
                // With the subtotal at index 10, row becomes 13, so the next heading lands at
                // index 12 and index 11 stays blank as a spacer.
                row = row_tmp + 3;                
            }


            foreach (string pkv in rows_per_pkv.Keys)
            {
                int s_index = rows_per_pkv[pkv][0];//index začátku pkv
                int e_index = rows_per_pkv[pkv][1];//index konce pkv

                // j is a 1-based Excel row, so s_index + 1 to e_index + 1 covers exactly the item
                // rows (for s_index 7 and e_index 9: H8 to H10). This replaces any value copied
                // into H from the data, and the line after adds the subtotal in H at Excel row
                // e_index + 2, for example =ROUND(SUM(H8:H10), 2) in H11.
                for (int j = s_index + 1; j <= e_index+1; j++)
                {
                    plan_nakladu_worksheet.Cells["H" + j].Formula = "=ROUND(F" + j + "*G" + j + ", 2)";
                }

                // nastaví vzorec CELKEM 
                plan_nakladu_worksheet.Cells["H" + (e_index + 2)].Formula = "=ROUND(SUM(H" + (s_index + 1) + ":" + "H" + (e_index+1) + "), 2)";

                // This uses the final row value from the layout loop, so it formats F, G and H for
                // every Excel row from 7 down to row, not only the rows of the current group.
                for (int j = 7; j < row + 1; j++)
                {
                    Aspose.Cells.Style style = plan_nakladu_worksheet.Cells["F" + j].GetStyle();
                    style.Custom = "### ### ### ##0.00";
                    plan_nakladu_worksheet.Cells["F" + j].SetStyle(style);
                    
                    style = plan_nakladu_worksheet.Cells["G" + j].GetStyle();
                    style.Custom = "### ### ### ##0.00";
                    plan_nakladu_worksheet.Cells["G" + j].SetStyle(style);

                    style = plan_nakladu_worksheet.Cells["H" + j].GetStyle();
                    style.Custom = "### ### ### ##0.00";
                    plan_nakladu_worksheet.Cells["H" + j].SetStyle(style);
                }



                //Název kapitoly 
                Aspose.Cells.Style styl =  plan_nakladu_worksheet.Cells["B" + s_index.ToString()].GetStyle();
                // As a 1-based address, "B" + s_index is the heading row one above the first item,
                // and "B" + (e_index + 2) is the subtotal row; both get the same bold 12-point
                // style.
                styl.Font.IsBold = true;
                styl.Font.Size = 12;
                plan_nakladu_worksheet.Cells["B" + s_index.ToString()].SetStyle(styl);
                plan_nakladu_worksheet.Cells["B" + (e_index + 2).ToString()].SetStyle(styl);


                // The same style object, now with the number format added, goes onto the subtotal
                // value in H, so that cell is bold, 12 point and formatted.
                styl.Custom = "### ### ### ##0.00";
                plan_nakladu_worksheet.Cells["H" + (e_index+2).ToString()].SetStyle(styl);
                
                // Each of columns B to H gets a thin outline around the item rows only: the row
                // count (e_index + 2 - s_index) - 1 equals e_index - s_index + 1, which is 3 for
                // items at 7 to 9.
                for (int j = 1; j < 8; j++)
                        plan_nakladu_worksheet.Cells.CreateRange(s_index, j, (e_index + 2 - s_index) - 1, 1).SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);

                // A group with a single item closes that row with a double bottom border, because
                // the loop below has no rows to visit in that case.
                if ((s_index + 1) == (e_index + 1))
                {
                    Aspose.Cells.Range range = plan_nakladu_worksheet.Cells.CreateRange(s_index, 1, 1, 7);
                    range.SetOutlineBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Double, System.Drawing.Color.Black);
                    range.SetOutlineBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
                    range.SetOutlineBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
                    range.SetOutlineBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
                }

                // Rows after the first item get their own outline; the last item row gets a double
                // bottom border that separates the items from the subtotal.
                for (int j = s_index + 1; j < (e_index +1); j++)
                {
                    Aspose.Cells.Range range = plan_nakladu_worksheet.Cells.CreateRange(j, 1, 1, 7);

                    if (j != e_index)
                    {
                        range.SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
                    }
                    else
                    {
                        range.SetOutlineBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Double, System.Drawing.Color.Black);
                        range.SetOutlineBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
                        range.SetOutlineBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
                        range.SetOutlineBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
                    }
                }
            }

            // Like STAVBA, Firma and parametry must each have a first row or the export throws
            // here.
            string firma = ds.Tables["Firma"].Rows[0]["nazev"].ToString();

            DataTable parametry = ds.Tables["parametry"];
            string od = parametry.Rows[0]["od"].ToString();
            string do_ = parametry.Rows[0]["do"].ToString();
            // od and do must be at least six characters, four for the year and then two for the
            // month; for example "202401" and "202412" give "01/2024 - 12/2024", and shorter
            // strings make Substring throw.
            string obdobi = string.Format("{0}/{1} - {2}/{3}", od.Substring(4, 2), od.Substring(0, 4), do_.Substring(4, 2), do_.Substring(0, 4));

            plan_nakladu_worksheet.Cells["D1"].PutValue("Firma: " + firma);
            plan_nakladu_worksheet.Cells["D2"].PutValue("Plán nákladů v období: " + obdobi);


            plan_nakladu_worksheet.Cells["B5"].PutValue("Kód položky");
            // Each single-level header is merged over two rows (for example B5:B6) so it lines up
            // with the two-level Price header.
            plan_nakladu_worksheet.Cells.Merge(4, 1, 2, 1);
            plan_nakladu_worksheet.Cells["C5"].PutValue("Varianta");
            plan_nakladu_worksheet.Cells.Merge(4, 2, 2, 1);
            plan_nakladu_worksheet.Cells["D5"].PutValue("Název položky");
            plan_nakladu_worksheet.Cells.Merge(4, 3, 2, 1);
            plan_nakladu_worksheet.Cells["E5"].PutValue("MJ");
            plan_nakladu_worksheet.Cells.Merge(4, 4, 2, 1);
            plan_nakladu_worksheet.Cells["F5"].PutValue("Množství");
            plan_nakladu_worksheet.Cells.Merge(4, 5, 2, 1);
            plan_nakladu_worksheet.Cells["G5"].PutValue("Cena");
            // Cena spans G5:H5, and its sub-headers sit in G6 and H6 beneath it.
            plan_nakladu_worksheet.Cells.Merge(4, 6, 1, 2);
            plan_nakladu_worksheet.Cells["G6"].PutValue("Jednotková");
            plan_nakladu_worksheet.Cells["H6"].PutValue("Celkem");

            System.Drawing.Color byBackgroundColor = System.Drawing.Color.FromArgb(217, 217, 217);
            System.Drawing.Color hederBackgroundColor = System.Drawing.Color.FromArgb(203, 68, 26);

            #region Barvy a stylování hlavičky
            // Holds the names of cells that got a full style here, so the fill loop below does not
            // restyle them.
            List<string> celks_grey = new List<string>();
            Aspose.Cells.Style style1 = plan_nakladu_worksheet.Cells["D1"].GetStyle();
            style1.ForegroundColor = byBackgroundColor;
            style1.Pattern = Aspose.Cells.BackgroundType.Solid;
            plan_nakladu_worksheet.Cells["D1"].SetStyle(style1);
            celks_grey.Add("D1");

            style1 = plan_nakladu_worksheet.Cells["D2"].GetStyle();
            style1.ForegroundColor = byBackgroundColor;
            style1.Pattern = Aspose.Cells.BackgroundType.Solid;
            style1.Font.Size = 16;
            style1.Font.IsBold = true;
            style1.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
            plan_nakladu_worksheet.Cells["D2"].SetStyle(style1);
            celks_grey.Add("D2");

            // The bold 11-point style read from D3 is reused for the Stavba and Činnost labels and
            // values in B3 to D3 and B4 to C4.
            style1 = plan_nakladu_worksheet.Cells["D3"].GetStyle();
            style1.ForegroundColor = byBackgroundColor;
            style1.Pattern = Aspose.Cells.BackgroundType.Solid;
            style1.Font.Size = 11;
            style1.Font.IsBold = true;

            plan_nakladu_worksheet.Cells["B3"].SetStyle(style1);
            celks_grey.Add("B3");
            plan_nakladu_worksheet.Cells["C3"].SetStyle(style1);
            celks_grey.Add("C3");
            plan_nakladu_worksheet.Cells["D3"].SetStyle(style1);
            celks_grey.Add("D3");

            plan_nakladu_worksheet.Cells["B4"].SetStyle(style1);
            celks_grey.Add("B4");
            plan_nakladu_worksheet.Cells["C4"].SetStyle(style1);
            celks_grey.Add("C4");

            // Covers zero-based rows 0 to 5 and columns B to H: rows 0 to 3 get the grey fill, and
            // rows 4 and 5 (the column header) get the header colour with white, centred 10-point
            // text.
            for (int i = 0; i < 6; i++)
            {
                for (int j = 1; j < 8; j++)
                {
                    if (i < 4)
                    {
                        // to nastaví byBackgroundColor
                        if (!celks_grey.Contains(plan_nakladu_worksheet.Cells[i, j].Name))
                        {
                            Aspose.Cells.Style style3 = plan_nakladu_worksheet.Cells[i, j].GetStyle();
                            style3.ForegroundColor = byBackgroundColor;
                            style3.Pattern = Aspose.Cells.BackgroundType.Solid;
                            plan_nakladu_worksheet.Cells[i, j].SetStyle(style3);
                        }
                    }
                    else
                    {
                        Aspose.Cells.Style style2 = plan_nakladu_worksheet.Cells[i, j].GetStyle();
                        style2.ForegroundColor = hederBackgroundColor;
                        style2.Pattern = Aspose.Cells.BackgroundType.Solid;
                        style2.Font.Color = System.Drawing.Color.White;
                        style2.Font.Size = 10;
                        style2.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        style2.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        plan_nakladu_worksheet.Cells[i, j].SetStyle(style2);
                    }
                }
            }

            #endregion

            #region Nastavení borders
            // Outlines each merged header block on its own, matching the merges made above, plus
            // the two sub-header cells G6 and H6.
            plan_nakladu_worksheet.Cells.CreateRange(4, 1, 2, 1).SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
            plan_nakladu_worksheet.Cells.CreateRange(4, 2, 2, 1).SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
            plan_nakladu_worksheet.Cells.CreateRange(4, 3, 2, 1).SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
            plan_nakladu_worksheet.Cells.CreateRange(4, 4, 2, 1).SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
            plan_nakladu_worksheet.Cells.CreateRange(4, 5, 2, 1).SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
            plan_nakladu_worksheet.Cells.CreateRange(4, 6, 1, 2).SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
            plan_nakladu_worksheet.Cells.CreateRange(5, 6, 1, 1).SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
            plan_nakladu_worksheet.Cells.CreateRange(5, 7, 1, 1).SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
            #endregion

            // row now points three rows past the last subtotal, so this covers the header and
            // every group block; heading rows whose B text contains " - " get the taller 16.5
            // height.
            for (int i = 0; i <= row; i++)
            {
                plan_nakladu_worksheet.Cells.Rows[i].Height = 15;

                if (i == 1)
                    plan_nakladu_worksheet.Cells.Rows[i].Height = 20.25;


                // nastaví se jiná výška v případě že v řádku je nadpis kapitoly/specifikace
                if (plan_nakladu_worksheet.Cells[i, 1].Value != null)
                    if (plan_nakladu_worksheet.Cells[i, 1].Value.ToString().Contains(" - "))
                        plan_nakladu_worksheet.Cells.Rows[i].Height = 16.5;
            }

            plan_nakladu_worksheet.Cells.Columns[0].Width = 2.29;
            plan_nakladu_worksheet.Cells.Columns[1].Width = 11.43;
            plan_nakladu_worksheet.Cells.Columns[2].Width = 7.14;
            plan_nakladu_worksheet.Cells.Columns[3].Width = 69.71;
            plan_nakladu_worksheet.Cells.Columns[4].Width = 12.86;
            plan_nakladu_worksheet.Cells.Columns[5].Width = 12.43;
            plan_nakladu_worksheet.Cells.Columns[6].Width = 12.29;
            plan_nakladu_worksheet.Cells.Columns[7].Width = 18.29;

            // The logo resource is written into a memory stream and rewound, so Pictures.Add reads
            // the image from its first byte.
            var bmp = Properties.Resources.logo_aspe_tisk;
            var ms = new System.IO.MemoryStream();
            bmp.Save(ms, bmp.RawFormat);
            ms.Position = 0;
            plan_nakladu_worksheet.Pictures.Add(0, 1, ms);
            
            // Pictures[0] is the logo because it is the only picture added to this new sheet; the
            // deltas shift it within cell B1.
            Aspose.Cells.Drawing.Picture pic = plan_nakladu_worksheet.Pictures[0];
            pic.UpperDeltaX = 107;
            pic.UpperDeltaY = 41;


            // After the increment, "B" + row addresses the Excel row three below the last
            // subtotal; with the last subtotal at index 10 the grand total lands in Excel row 14,
            // and with no groups it lands in Excel row 8.
            row++;

            #region Poslední celkem

            plan_nakladu_worksheet.Cells.Rows[row].Height = 16.5;
            plan_nakladu_worksheet.Cells["B" + row].PutValue("CELKEM V OBDOBÍ");
            plan_nakladu_worksheet.Cells.Merge(row - 1, 1, 1, 6);

            Aspose.Cells.Style celkem_style = plan_nakladu_worksheet.Cells["B" + row].GetStyle();
            celkem_style.Font.IsBold = true;
            celkem_style.Font.Size = 12;
            celkem_style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
            plan_nakladu_worksheet.Cells["B" + row].SetStyle(celkem_style);

            celkem_style.Custom = "### ### ### ##0.00";
            // Adds up the subtotal cells, each at Excel row [1] + 2; subtotals at H11 and H20 give
            // "=H11+H20".
            string str_celkem = "=";
            foreach (string item in rows_per_pkv.Keys)
            {
                int index = rows_per_pkv[item][1] + 2;

                // Keys are unique, so only the final key is written without a trailing "+".
                if (item != rows_per_pkv.Keys.Last())
                    str_celkem += ("H" + index + "+");
                else
                    str_celkem += "H" + index;
            }

            celkem_style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
            // With no groups the formula would be a bare "=", so it is skipped and H keeps only
            // its style.
            if (rows_per_pkv.Count > 0)
                plan_nakladu_worksheet.Cells["H" + row].Formula = str_celkem;
            plan_nakladu_worksheet.Cells["H" + row].SetStyle(celkem_style);

            #endregion


            // The save methods read the finished workbook from AsposeBook after this call returns.
            this.AsposeBook = workbook;
        }
        /// <summary>
        /// Runs only when the first table has rows; otherwise it shows a no-data message. The
        /// chosen filter index is stored in the configuration on both OK and Cancel, so the dialog
        /// reopens with the last format.
        /// </summary>
        public void SaveCostPlanWithDialog(DataSet _ds)
        {
            var dataset = _ds;

            if (dataset != null && dataset.Tables.Count > 0 && (dataset.Tables[0] != null && dataset.Tables[0].Rows.Count > 0))
            {
                string urlPath = "";

                frmTiskyExcel_ASPOSE frmET = new frmTiskyExcel_ASPOSE();
                // The stored index, if present, preselects the format in the dialog before it is
                // shown.
                object filtr = Konfigurace.VratKonfiguraci("FiltrExcelTM91");
                if (filtr != null)
                    frmET.FilterIndex = Convert.ToInt32(filtr);
                if (frmET.ShowDialog() == DialogResult.OK)
                {
                    urlPath = frmET.Path;
                    var FilterIndex = frmET.FilterIndex;
                    Konfigurace.ZapisKonfiguraci("FiltrExcelTM91", FilterIndex, true);

                    string path = urlPath;
                    // The licence is set before the workbook is built and saved.
                    Nastav_licenci_ASPOSE();
                    ExportToExcel123(dataset);
                    // An empty path skips saving and opening without any message.
                    if (path != string.Empty && (AsposeBook.Worksheets.Count > 0))
                    {
                        try
                        {
                            // In this method, index 1 and any unknown index save as Excel 97-2003,
                            // 2 as xlsx and 3 as ODS.
                            switch (FilterIndex)
                            {
                                case 1:
                                    {
                                        AsposeBook.Save(path, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
                                        break;
                                    }
                                case 2:
                                    {
                                        AsposeBook.Save(path, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Xlsx));
                                        break;
                                    }
                                case 3:
                                    {
                                        AsposeBook.Save(path, Aspose.Cells.SaveFormat.ODS);
                                        break;
                                    }
                                default:
                                    {
                                        AsposeBook.Save(path, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
                                        break;
                                    }
                            }
                        }
                        catch
                        {
                            // A failed save shows a generic message and returns, so the opening
                            // step below is never reached.
                            MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        try
                        {
                            MessageBox.Show(StringResource.GetString("strAkce"), "Aspe");
                            // Opens the saved file by its path; if this fails, a message is shown
                            // instead of an exception escaping.
                            Process.Start(new ProcessStartInfo(path));


                        }
                        catch
                        {
                            MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), StringResource.GetString("Info"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                else
                {
                    // Cancel still saves the index the user picked in the dialog, then ends
                    // without exporting.
                    var FilterIndex = frmET.FilterIndex;
                    Konfigurace.ZapisKonfiguraci("FiltrExcelTM91", FilterIndex, true);
                    return;
                }
            }
            else
            {
                MessageBox.Show(StringResource.GetString("strNejsouDataProSestavu"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        
        /// <summary>
        /// Builds either the summary report or the 319 report, chosen by Typ_sestavy, and saves it
        /// the same way, but it does not read or store the filter index in the configuration.
        /// </summary>
        public void SaveReportWithDialog(DataSet _ds)
        {
            var dataset = _ds;

            // Availability is judged by the third table, Tables[2], rather than the first one.
            if (dataset != null && dataset.Tables.Count > 0 && (dataset.Tables[2] != null && dataset.Tables[2].Rows.Count > 0))
            {
                string urlPath = "";
                frmTiskyExcel_ASPOSE frmET = new frmTiskyExcel_ASPOSE();
                frmET.NastavFiltrExcel10();
                if (frmET.ShowDialog() == DialogResult.OK)
                {
                    urlPath = frmET.Path;
                    var FilterIndex = frmET.FilterIndex;

                    Nastav_licenci_ASPOSE();
                    string path = urlPath;
                    
                        // A Typ_sestavy of 11 selects the summary export, and every other value
                        // selects ExportToExcel319; the value is converted with Convert.ToInt32.
                        if (Convert.ToInt32(dataset.Tables["Parametry"].Rows[0]["Typ_sestavy"]) == 11)
                        {
                            ExportSummaryToExcel(dataset);
                        }
                        else
                        {
                            ExportToExcel319(dataset);
                        }

                    if (path != string.Empty && (AsposeBook.Worksheets.Count > 0))
                    {
                        #region try

                        try
                        {
                            // The mapping here differs from the cost plan: index 1 and any unknown
                            // index save as xlsx, 2 as Excel 97-2003 and 3 as ODS.
                            switch (FilterIndex)
                            {
                                case 1:
                                    {
                                        AsposeBook.Save(path, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Xlsx));
                                        break;
                                    }
                                case 2:
                                    {
                                        AsposeBook.Save(path, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
                                        break;
                                    }
                                case 3:
                                    {
                                        AsposeBook.Save(path, Aspose.Cells.SaveFormat.ODS);
                                        break;
                                    }

                                default:
                                    {
                                        AsposeBook.Save(path, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Xlsx));
                                        break;
                                    }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A save error shows its message and ends the export, so the path is
                            // not opened.
                            MessageBox.Show(ex.Message);
                            return;
                        }
                            #endregion

                        // The inner catch handles a failure to open the file; the outer catch
                        // handles anything thrown by the first message box, and both show the same
                        // message.
                        try
                        {
                            MessageBox.Show(StringResource.GetString("strAkce"), "Aspe");
                            try
                            {
                                Process.Start(path);
                            }
                            catch
                            {
                                MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"),
                                                "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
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
                // Runs when the dataset is null, has no tables, or its third table is empty.
                MessageBox.Show(StringResource.GetString("strNejsouDataProSestavu"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
