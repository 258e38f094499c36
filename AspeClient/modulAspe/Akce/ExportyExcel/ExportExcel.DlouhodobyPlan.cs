/*
 * Builds the long-term investment plan as a spreadsheet with Aspose.Cells. The year range chosen
 * in a dialog goes to the server, which returns a table of years and a table of projects; each
 * project becomes one sheet row of fixed columns, one column per year and a remaining-amount
 * formula. Projects are walked once in the order received. The first two characters of the road
 * code (tah) decide road subtotals, and its first character decides group headers and group
 * totals, so rows of one road must arrive next to each other to be totalled together. Every total
 * is a SUM formula over rows already written: subtotal rows are collected in pole_spolu and group
 * total rows in pole_spolu_spolu. A few Style objects are changed in place between SetStyle calls,
 * which makes the order of those changes part of the output; after a legend and frozen panes, the
 * workbook is saved and opened.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Drawing;


using Aspose.Cells;

using Excel = Microsoft.Office.Interop.Excel;

using static AspeClient.Tools.SdileneObjekty;

namespace AspeClient.modulAspe.Akce.ExportyExcel
{
    public partial class ExportExcel
    {
        #region "DlouhodobyPlan"

        /// <summary>
        /// Dlouhodobý plán
        /// </summary>
        public void ExportExcelDlouhodobyPlan()
        {
            // Shows the plan dialog, builds the long-term plan sheet (projects grouped by road
            // with subtotals, group totals and a grand total), then saves and opens the file. In
            // developer mode a cancelled dialog or declined confirmation does not stop the export,
            // and the dialog values are replaced below.
            frmDlouhodobyPlan f1 = new frmDlouhodobyPlan();

            // Returning needs both conditions: the dialog was not confirmed with OK and the
            // developer flag is off. For example, a normal user pressing Cancel leaves here before
            // the server is contacted or any workbook is created.
            if (f1.ShowDialog() != DialogResult.OK && !ModulASPESpravce.developer)
            {
                return;
            }

            // The confirmation is asked only after the dialog, so a user who cancels the dialog
            // never sees it. A negative answer ends the export before any server call.
            if (!DotazNaProvedeniAkce() && !ModulASPESpravce.developer)
            {
                return;
            }

            // The path, year range and format index are copied out of the dialog into locals, so
            // developer mode can overwrite them below without touching the form.
            string path = f1.Path;

            // The year range goes into the server request and the sheet title. The number of year
            // columns, however, comes from the row count of the returned Tables[0], not from the
            // difference between these two values.
            int roky_od = f1.RokOd;
            int roky_do = f1.RokDo;

            // FilterIndex selects the save format in the switch at the end of the method. Keep its
            // numbering in step with the dialog's file filter, because that switch is the only
            // place that reads it.
            int filter_index = f1.FilterIndex;

            // Passed as the last argument of VratDlouhodobyPlanTELDAREL; developer mode replaces
            // it together with the path, year range and format.
            int rocnik = 33;

            // Developer mode replaces the path, year range, format index and rocnik together, so
            // none of the dialog's entries reach the export in that mode.
            if (ModulASPESpravce.developer)
            {
                // The fixed file name is joined to developer_dir with a backslash. The format
                // index set just below is 2, which matches the .xlsx extension of this name.
                path = path = ModulASPESpravce.developer_dir + @"\DlouhodobýPLÁN.xlsx";

                roky_od = 2008;
                roky_do = 2015;

                filter_index = 2;

                // rocnik differs from its initial value only in developer mode; every other caller
                // sends the initial value to the server.
                rocnik = 15;
            }

            // The third argument is a fixed string literal. The returned DataSet must contain at
            // least two tables, because Tables[0] and Tables[1] are indexed directly in the check
            // below.
            DataSet dsdlPlan = GlobalObj.modulAspeI.VratDlouhodobyPlanTELDAREL(roky_od, roky_do, "n", rocnik);

            // Both tables must have rows: Tables[0] gives the number of year columns and Tables[1]
            // the projects. Otherwise nothing is written or saved.
            if (dsdlPlan == null || dsdlPlan.Tables[0].Rows.Count == 0 || dsdlPlan.Tables[1].Rows.Count == 0)
            {
                // Returning here writes no file and shows no message, so an empty year table or a
                // plan without projects ends the export without notice.
                return;
            }

            // A new workbook holds one sheet, and everything is written to it. pocet_listu is
            // never changed, so wb.Worksheets[pocet_listu] and ws always refer to the same sheet.
            Workbook wb = new Workbook();
            Worksheet ws = wb.Worksheets[0];

            int pocet_listu = 0; // aktuální list

            // rezX and rezY are 0-based row and column indexes, as Aspose.Cells expects. Every
            // formula built from them adds one to get the 1-based row or column that Excel uses.
            int rezX = 0; // aktuální řádek
            int rezY = 0; // aktuální sloupec

            // celkový počet roků
            int pocet_let = dsdlPlan.Tables[0].Rows.Count;
            // celkový počet staveb
            int pocet_staveb = dsdlPlan.Tables[1].Rows.Count;

            // Holds the 1-based sheet row just below each road subtotal in the current group,
            // feeding the group total formula. More than 64 subtotals in one group would overflow
            // the array.
            int[] pole_spolu = new int[64];
            // pole_spolu_index is both the number of subtotals stored for the current group and
            // the next free slot. VratRetezecBunek receives it as the number of entries to use,
            // and it is reset to 0 after each group total.
            int pole_spolu_index = 0;

            // Holds the 1-based row below each group total, feeding the grand total. More than 16
            // groups would overflow the array.
            int[] pole_spolu_spolu = new int[16];
            // pole_spolu_spolu_index counts the group totals written so far. It is never reset,
            // because the single grand total at the end uses all of them.
            int pole_spolu_spolu_index = 0;

            // Nastav licenci
            Nastav_licenci_ASPOSE();

            #region "Barvy"

            // Barvy
            Color barva_diar_rych_cest = System.Drawing.Color.FromArgb(153, 204, 255);
            // Fill colours are picked by the project's barva value. Bila doubles as the reset
            // value, so rows without a recognised colour stay white, and the legend reuses four of
            // these colours.
            Color Cervena = System.Drawing.Color.FromArgb(255, 124, 128);
            Color Zelena = System.Drawing.Color.FromArgb(204, 255, 204);
            Color Bila = System.Drawing.Color.FromArgb(255, 255, 255);
            Color TmavaZelena = System.Drawing.Color.FromArgb(136, 184, 0);
            Color Modra = System.Drawing.Color.FromArgb(51, 153, 255);
            Color Oranzova = System.Drawing.Color.FromArgb(255, 153, 0);

            #endregion

            #region "Default_style"

            // Default_style
            Style style_Default_style = new Style();
            // Used only for the title cell. Bold 11-point Arial sets it apart from the 9-point
            // text used everywhere else.
            style_Default_style.Font.Size = 11;
            style_Default_style.Font.IsBold = true;
            style_Default_style.Font.Name = "Arial";
            style_Default_style.VerticalAlignment = TextAlignmentType.Center;

            #endregion

            #region "style_Dalnice_Rychlostni_Cesty_Header"

            // style_Dalnice_Rychlostni_Cesty_Header
            Style style_Dalnice_Rychlostni_Cesty_Header = new Style();
            // Style passed to hlavicka_XLS for the column headings: a solid fill in the same blue
            // as the totals, wrapped text, and medium black borders on all four sides.
            style_Dalnice_Rychlostni_Cesty_Header.Font.Size = 9;
            style_Dalnice_Rychlostni_Cesty_Header.Font.IsBold = true;
            style_Dalnice_Rychlostni_Cesty_Header.HorizontalAlignment = TextAlignmentType.Center;
            style_Dalnice_Rychlostni_Cesty_Header.Font.Name = "Arial";
            // With a solid pattern, ForegroundColor is the fill Aspose.Cells shows. For this
            // reason every later colour change, on rows and totals alike, sets ForegroundColor.
            style_Dalnice_Rychlostni_Cesty_Header.Pattern = BackgroundType.Solid;
            style_Dalnice_Rychlostni_Cesty_Header.ForegroundColor = barva_diar_rych_cest;
            style_Dalnice_Rychlostni_Cesty_Header.IsTextWrapped = true;
            style_Dalnice_Rychlostni_Cesty_Header.VerticalAlignment = TextAlignmentType.Center;
            style_Dalnice_Rychlostni_Cesty_Header.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Medium;
            style_Dalnice_Rychlostni_Cesty_Header.Borders[BorderType.TopBorder].Color = System.Drawing.Color.Black;
            style_Dalnice_Rychlostni_Cesty_Header.Borders[BorderType.LeftBorder].Color = System.Drawing.Color.Black;
            style_Dalnice_Rychlostni_Cesty_Header.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Medium;
            style_Dalnice_Rychlostni_Cesty_Header.Borders[BorderType.RightBorder].Color = System.Drawing.Color.Black;
            style_Dalnice_Rychlostni_Cesty_Header.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Medium;
            style_Dalnice_Rychlostni_Cesty_Header.Borders[BorderType.BottomBorder].Color = System.Drawing.Color.Black;
            style_Dalnice_Rychlostni_Cesty_Header.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Medium;

            #endregion

            #region "style_stredni_radek"

            // style_stredni_radek
            Style style_stredni_radek = new Style();
            // Body style for the cells of project rows: hair lines between rows and medium lines
            // at the sides, with the number format from nastavDesMista(0). Its fill, alignment and
            // font colour are changed for almost every cell, so at any moment it holds only the
            // settings of the cell about to be written.
            style_stredni_radek.Font.Size = 9;
            style_stredni_radek.Font.IsBold = false;
            style_stredni_radek.HorizontalAlignment = TextAlignmentType.Left;
            style_stredni_radek.Font.Name = "Arial";
            style_stredni_radek.Pattern = BackgroundType.Solid;
            style_stredni_radek.ForegroundColor = Bila;
            style_stredni_radek.IsTextWrapped = false;
            style_stredni_radek.VerticalAlignment = TextAlignmentType.Center;
            // BackgroundColor is set as well, but with a solid pattern the visible fill is
            // ForegroundColor. That is the property reset to white and recoloured on each row.
            style_stredni_radek.BackgroundColor = Bila;
            style_stredni_radek.Custom = (nastavDesMista(0));
            style_stredni_radek.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Hair;
            style_stredni_radek.Borders[BorderType.TopBorder].Color = System.Drawing.Color.Black;
            style_stredni_radek.Borders[BorderType.LeftBorder].Color = System.Drawing.Color.Black;
            style_stredni_radek.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Medium;
            style_stredni_radek.Borders[BorderType.RightBorder].Color = System.Drawing.Color.Black;
            style_stredni_radek.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Medium;
            style_stredni_radek.Borders[BorderType.BottomBorder].Color = System.Drawing.Color.Black;
            style_stredni_radek.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Hair;

            #endregion

            #region "style_stredni_radek_PRep"

            // style_stredni_radek_PRep
            Style style_stredni_radek_PRep = new Style();
            // Same as the body style except that it is centred and formatted with
            // nastavDesMista(3). It is used only for the length column, so its fill must be reset
            // together with the body style on every row.
            style_stredni_radek_PRep.Font.Size = 9;
            style_stredni_radek_PRep.Font.IsBold = false;
            style_stredni_radek_PRep.HorizontalAlignment = TextAlignmentType.Center;
            style_stredni_radek_PRep.Font.Name = "Arial";
            style_stredni_radek_PRep.Pattern = BackgroundType.Solid;
            style_stredni_radek_PRep.ForegroundColor = Bila;
            style_stredni_radek_PRep.IsTextWrapped = false;
            style_stredni_radek_PRep.VerticalAlignment = TextAlignmentType.Center;
            style_stredni_radek_PRep.BackgroundColor = Bila;
            style_stredni_radek_PRep.Custom = (nastavDesMista(3));
            style_stredni_radek_PRep.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Hair;
            style_stredni_radek_PRep.Borders[BorderType.TopBorder].Color = System.Drawing.Color.Black;
            style_stredni_radek_PRep.Borders[BorderType.LeftBorder].Color = System.Drawing.Color.Black;
            style_stredni_radek_PRep.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Medium;
            style_stredni_radek_PRep.Borders[BorderType.RightBorder].Color = System.Drawing.Color.Black;
            style_stredni_radek_PRep.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Medium;
            style_stredni_radek_PRep.Borders[BorderType.BottomBorder].Color = System.Drawing.Color.Black;
            style_stredni_radek_PRep.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Hair;

            #endregion

            #region "style_spolu"

            // style_spolu
            Style style_spolu = new Style();
            // Used only for the group header rows: a blue fill with medium borders all round, so a
            // header stands out from the dashed total rows.
            style_spolu.Font.Size = 9;
            style_spolu.Font.IsBold = false;
            style_spolu.HorizontalAlignment = TextAlignmentType.Left;
            style_spolu.Font.Name = "Arial";
            style_spolu.BackgroundColor = barva_diar_rych_cest;
            style_spolu.Pattern = BackgroundType.Solid;
            style_spolu.ForegroundColor = barva_diar_rych_cest;
            style_spolu.IsTextWrapped = true;
            style_spolu.Custom = (nastavDesMista(0));
            style_spolu.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Medium;
            style_spolu.Borders[BorderType.TopBorder].Color = System.Drawing.Color.Black;
            style_spolu.Borders[BorderType.LeftBorder].Color = System.Drawing.Color.Black;
            style_spolu.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Medium;
            style_spolu.Borders[BorderType.RightBorder].Color = System.Drawing.Color.Black;
            style_spolu.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Medium;
            style_spolu.Borders[BorderType.BottomBorder].Color = System.Drawing.Color.Black;
            style_spolu.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Medium;

            #endregion

            #region "style_nadpis"

            // style_nadpis
            Style style_nadpis = new Style();
            // style_nadpis serves road subtotals, group totals and the grand total. Its dashed top
            // and bottom borders mark total rows, and the code below changes its fill, alignment
            // and number format in place from cell to cell.
            style_nadpis.Font.Size = 9;
            style_nadpis.Font.IsBold = true;
            style_nadpis.HorizontalAlignment = TextAlignmentType.Right;
            style_nadpis.Font.Name = "Arial";
            style_nadpis.ForegroundColor = barva_diar_rych_cest;
            style_nadpis.Pattern = BackgroundType.Solid;
            style_nadpis.IsTextWrapped = true;
            style_nadpis.Custom = (nastavDesMista(0));
            style_nadpis.Borders[BorderType.TopBorder].LineStyle = CellBorderType.MediumDashed;
            style_nadpis.Borders[BorderType.TopBorder].Color = System.Drawing.Color.Black;
            style_nadpis.Borders[BorderType.LeftBorder].Color = System.Drawing.Color.Black;
            style_nadpis.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Medium;
            style_nadpis.Borders[BorderType.RightBorder].Color = System.Drawing.Color.Black;
            style_nadpis.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Medium;
            style_nadpis.Borders[BorderType.BottomBorder].Color = System.Drawing.Color.Black;
            style_nadpis.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.MediumDashed;

            #endregion

            // The title goes in column E of the first row. The header starts two rows lower,
            // leaving a blank row between them.
            ws.Cells[rezX, 4].PutValue("DLHODOBÝ INVESTIČNÝ PLÁN TELDAREL NA ROKY  " + roky_od + " - " + roky_do);
            // The title is written into one unmerged cell in column E. Its text is not wrapped, so
            // it runs over the empty cells to the right.
            ws.Cells[rezX, 4].SetStyle(style_Default_style);
            // AutoFitRow fits row 0 to the bold title. SetRowHeight(0, 30) near the end of the
            // method later replaces this height.
            wb.Worksheets[pocet_listu].AutoFitRow(rezX);

            // rezX is now 2 and is passed to hlavicka_XLS by value, so the header writer cannot
            // move it. The increments below step past the header rows themselves.
            rezX = rezX + 2;

            #region "hlavicka_XLS"

            // Hlavička

            hlavicka_XLS(wb, ws, pocet_listu, rezX, rezY, style_Dalnice_Rychlostni_Cesty_Header, dsdlPlan, roky_od, roky_do, pocet_let, 13);

            // tah_smer_ref holds the road code of the previous project and tah_smer that of the
            // current one. Comparing their prefixes drives every subtotal, group total and group
            // header in the loop.
            string tah_smer_ref = "  ";

            string tah_smer = "  ";
            // rezX_zac_spolu is the 0-based index of the first row the next subtotal will cover.
            // Each subtotal formula adds one to it to get the Excel row number.
            int rezX_zac_spolu = 0;

            // Rows 2 to 5 are left for the header, so the first data row is index 6 (sheet row 7).
            // This matches the FreezePanes call at the end.
            rezX++;
            rezX++;
            rezX++;
            rezX++;

            // Runs one pass more than there are projects. The extra pass (i == pocet_staveb)
            // writes no project row; it only closes the last subtotal and group total.
            for (int i = 0; i <= pocet_staveb; i++)
            {
                // Each pass restarts at column A. The total and project blocks below set rezY
                // themselves as they move across.
                rezY = 0;

                if (i == 0)
                {
                    // A blank or null tah keeps the previous value, so on the first row tah_smer
                    // stays "  ".
                    if (dsdlPlan.Tables[1].Rows[i]["tah"] != null && dsdlPlan.Tables[1].Rows[i]["tah"] != DBNull.Value &&
                        dsdlPlan.Tables[1].Rows[i]["tah"].ToString().Length > 0)
                    {
                        tah_smer = dsdlPlan.Tables[1].Rows[i]["tah"].ToString();
                    }

                    // The two-space placeholder is long enough for Substring(0, 2) below and never
                    // matches a real first character.
                    tah_smer_ref = "  ";
                }
                else
                {
                    // On the extra last pass there is no row to read, so tah_smer keeps the last
                    // project's value.
                    if (i <= pocet_staveb - 1)
                    {
                        if (dsdlPlan.Tables[1].Rows[i]["tah"] != null && dsdlPlan.Tables[1].Rows[i]["tah"] != DBNull.Value &&
                            dsdlPlan.Tables[1].Rows[i]["tah"].ToString().Length > 0)
                        {
                            tah_smer = dsdlPlan.Tables[1].Rows[i]["tah"].ToString();
                        }
                    }
                }

                // A road subtotal is written when the first two characters of tah change between
                // consecutive projects, or on the last pass. Substring(0, 2) needs at least two
                // characters; a one-character tah would throw here.
                if (i == pocet_staveb || tah_smer.Length > 0 && tah_smer_ref.Length > 0 && tah_smer.Substring(0, 2) != tah_smer_ref.Substring(0, 2))
                {
                    // Nothing has been listed yet before the first project, so no subtotal is
                    // written.
                    if (i != 0)
                    {
                        // style_nadpis is one Style object reconfigured between SetStyle calls.
                        // Each cell takes the settings in force at its own call, so moving these
                        // lines changes the formatting.
                        style_nadpis.HorizontalAlignment = TextAlignmentType.Right;
                        // The whole subtotal row stays white, because no cell later in this block
                        // changes ForegroundColor. Group totals and the grand total switch it back
                        // to blue.
                        style_nadpis.ForegroundColor = Color.White;

                        ws.Cells[rezX, 0].SetStyle(style_nadpis);
                        // Columns A to E (1 row, 5 columns) are merged into one label cell; the
                        // totals begin in column F, index 5. The style is set before the merge so
                        // the merged cell has it.
                        ws.Cells.Merge(rezX, 0, 1, 5, false);
                        // tah_smer_ref is the road that just ended; the current row already
                        // belongs to the next one.
                        if (tah_smer_ref == "ZZZ")
                        {
                            // The preparation block, marked by the road code ZZZ, gets a
                            // descriptive label instead of its code.
                            ws.Cells[rezX, 0].PutValue("Výdavky na prípravu");
                        }
                        else
                        {
                            // For any other road, the label is the full stored code of the road
                            // just finished, not only the two characters that were compared.
                            ws.Cells[rezX, 0].PutValue(tah_smer_ref);
                        }

                        style_nadpis.HorizontalAlignment = TextAlignmentType.Center;

                        // In subtotals the length column F uses the format from nastavDesMista(2).
                        // Project rows use the PRep style instead.
                        style_nadpis.Custom = (nastavDesMista(2));

                        ws.Cells[rezX, 5].SetStyle(style_nadpis);
                        if (tah_smer_ref != "ZZZ")
                        {
                            // Rows are 0-based in code and 1-based in the formula. Example: the
                            // first project at index 6 and the subtotal at index 10 give "=SUM(F7
                            // :F10)", covering indexes 6 to 9.
                            ws.Cells[rezX, 5].Formula = "=SUM(F" + (rezX_zac_spolu + 1) + " :F" + rezX + ")";
                        }

                        // The number format returns to nastavDesMista(0). Columns G and H hold
                        // text dates in project rows, so they get the style but no formula.
                        style_nadpis.Custom = (nastavDesMista(0));

                        ws.Cells[rezX, 6].SetStyle(style_nadpis);
                        ws.Cells[rezX, 7].SetStyle(style_nadpis);

                        style_nadpis.HorizontalAlignment = TextAlignmentType.Center;

                        ws.Cells[rezX, 8].SetStyle(style_nadpis);
                        if (tah_smer_ref != "ZZZ")
                        {
                            ws.Cells[rezX, 8].Formula = "=SUM(I" + (rezX_zac_spolu + 1) + " :I" + rezX + ")";
                        }

                        // Columns J onward hold amounts and are right-aligned. This alignment
                        // stays for the rest of the row, including the year columns.
                        style_nadpis.HorizontalAlignment = TextAlignmentType.Right;
                        ws.Cells[rezX, 9].SetStyle(style_nadpis);
                        if (tah_smer_ref != "ZZZ")
                        {
                            ws.Cells[rezX, 9].Formula = "=SUM(J" + (rezX_zac_spolu + 1) + " :J" + rezX + ")";
                        }

                        ws.Cells[rezX, 10].SetStyle(style_nadpis);
                        // K, L and M are summed even for ZZZ, so the preparation block still shows
                        // its cost totals.
                        ws.Cells[rezX, 10].Formula = "=SUM(K" + (rezX_zac_spolu + 1) + " :K" + rezX + ")";

                        ws.Cells[rezX, 11].SetStyle(style_nadpis);
                        ws.Cells[rezX, 11].Formula = "=SUM(L" + (rezX_zac_spolu + 1) + " :L" + rezX + ")";

                        ws.Cells[rezX, 12].SetStyle(style_nadpis);
                        ws.Cells[rezX, 12].Formula = "=SUM(M" + (rezX_zac_spolu + 1) + " :M" + rezX + ")";

                        // There is one formula per year column. Each range runs from the road's
                        // first project row to the row just above this subtotal, the same range as
                        // the fixed columns.
                        for (int j2 = 0; j2 <= pocet_let - 1; j2++)
                        {
                            // Year columns start at index 13 (column N), one per row of Tables[0].
                            rezY = 13 + j2;

                            // Example: with pocet_let = 3, j2 = 0 gives rezY = 13 and
                            // VratPismeno(14), the letter of column N. The last year is index 15
                            // (column P), and the remaining amount is index 16 (column Q).
                            ws.Cells[rezX, rezY].SetStyle(style_nadpis);
                            // VratPismeno is given the 1-based column number, hence rezY + 1.
                            ws.Cells[rezX, rezY].Formula = "=SUM(" + VratPismeno(rezY + 1) + (rezX_zac_spolu + 1) + " :" + VratPismeno(rezY + 1) + rezX + ")";
                        }

                        // This column, after the year columns, holds the remaining amount.
                        rezY = 13 + pocet_let;

                        // The remaining-amount subtotal follows the same range rule as the year
                        // columns.
                        ws.Cells[rezX, rezY].SetStyle(style_nadpis);
                        ws.Cells[rezX, rezY].Formula = "=SUM(" + VratPismeno(rezY + 1) + (rezX_zac_spolu + 1) + " :" + VratPismeno(rezY + 1) + rezX + ")";

                        // The width 13 + pocet_let + 1 covers the 13 fixed columns, the year
                        // columns and the remaining-amount column.
                        Aspose.Cells.Range bo = ws.Cells.CreateRange(rezX, 0, 1, 13 + pocet_let + 1);
                        // The outline borders are drawn on the whole row after the cells are
                        // styled, so they override each cell's own edges. The result is dashed
                        // lines above and below and medium lines at both ends.
                        bo.SetOutlineBorder(BorderType.TopBorder, CellBorderType.MediumDashed, Color.Black);
                        bo.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.MediumDashed, Color.Black);
                        bo.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
                        bo.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);

                        rezX = rezX + 1;

                        // After the increment, rezX equals the subtotal's 1-based sheet row. This
                        // is the value the group total formula refers to.
                        pole_spolu[pole_spolu_index] = rezX;
                        pole_spolu_index = pole_spolu_index + 1;

                        // The next subtotal range starts just below this subtotal.
                        rezX_zac_spolu = rezX;
                    }
                }

                // Set on the closing pass or when the first letter of the road code changes. It
                // decides whether a group total is written before this pass's project.
                bool je_to_i_posledni_radek = false;

                if (i == pocet_staveb)
                {
                    je_to_i_posledni_radek = true;
                }
                else
                {
                    // A group total is written when the first character of tah changes, or on the
                    // last pass.
                    if (tah_smer.Length > 0 && tah_smer_ref.Length > 0 && tah_smer.Substring(0, 1) != tah_smer_ref.Substring(0, 1))
                    {
                        je_to_i_posledni_radek = true;
                    }
                }

                if (je_to_i_posledni_radek)
                {
                    // On the first project the previous code is the two-space placeholder, so the
                    // first-letter test passes. This guard keeps a group total from being written
                    // before any project has been listed.
                    if (i != 0)
                    {
                        // The group total switches the fill back to blue and puts the label on the
                        // left. This undoes the white fill and right alignment left by the
                        // subtotal just written.
                        style_nadpis.ForegroundColor = barva_diar_rych_cest;
                        style_nadpis.HorizontalAlignment = TextAlignmentType.Left;

                        ws.Cells[rezX, 0].SetStyle(style_nadpis);
                        ws.Cells.Merge(rezX, 0, 1, 5, false);

                        // Smer podle 1. pismena stavby
                        switch (tah_smer_ref.Substring(0, 1))
                        {
                            // The label is chosen from the group that just ended, so tah_smer_ref
                            // is read here. The header switch below reads tah_smer, the group that
                            // starts now.
                            case "D":
                                // Diadnice
                                ws.Cells[rezX, 0].PutValue("DIAĽNICE SPOLU");
                                break;
                            case "R":
                                // Rychlostni chesty
                                ws.Cells[rezX, 0].PutValue("RÝCHLOSTNÉ CESTY SPOLU");
                                break;
                            case "Y":
                                // Y
                                ws.Cells[rezX, 0].PutValue("YT - spolu");
                                break;
                            case "Z":
                                // Z
                                if (tah_smer == "ZZZ")
                                {
                                    ws.Cells[rezX, 0].PutValue("SPOLU príprava");
                                }
                                else
                                {
                                    ws.Cells[rezX, 0].PutValue("SPOLU Z");
                                }
                                break;
                            // Any other first letter gets the generic total label. The header
                            // switch recognises the same letters D, R, Y and Z.
                            default:
                                ws.Cells[rezX, 0].PutValue("SPOLU ");
                                break;
                        }

                        style_nadpis.HorizontalAlignment = TextAlignmentType.Center;

                        // Sceitani
                        style_nadpis.Custom = (nastavDesMista(2));

                        ws.Cells[rezX, 5].SetStyle(style_nadpis);
                        if (tah_smer_ref != "ZZZ")
                        {
                            // Sums only the subtotal rows collected in pole_spolu for this group,
                            // not the individual projects.
                            ws.Cells[rezX, 5].Formula = VratRetezecBunek(pole_spolu, pole_spolu_index, "F");
                        }

                        style_nadpis.Custom = (nastavDesMista(0));

                        ws.Cells[rezX, 6].SetStyle(style_nadpis);
                        ws.Cells[rezX, 7].SetStyle(style_nadpis);

                        style_nadpis.HorizontalAlignment = TextAlignmentType.Center;

                        ws.Cells[rezX, 8].SetStyle(style_nadpis);
                        if (tah_smer_ref != "ZZZ")
                        {
                            ws.Cells[rezX, 8].Formula = VratRetezecBunek(pole_spolu, pole_spolu_index, "I");
                        }

                        style_nadpis.HorizontalAlignment = TextAlignmentType.Right;
                        ws.Cells[rezX, 9].SetStyle(style_nadpis);
                        if (tah_smer_ref != "ZZZ")
                        {
                            ws.Cells[rezX, 9].Formula = VratRetezecBunek(pole_spolu, pole_spolu_index, "J");
                        }

                        ws.Cells[rezX, 10].SetStyle(style_nadpis);
                        ws.Cells[rezX, 10].Formula = VratRetezecBunek(pole_spolu, pole_spolu_index, "K");

                        ws.Cells[rezX, 11].SetStyle(style_nadpis);
                        ws.Cells[rezX, 11].Formula = VratRetezecBunek(pole_spolu, pole_spolu_index, "L");

                        ws.Cells[rezX, 12].SetStyle(style_nadpis);
                        ws.Cells[rezX, 12].Formula = VratRetezecBunek(pole_spolu, pole_spolu_index, "M");

                        // The year columns and the remaining-amount column of the group total are
                        // built the same way, from the stored subtotal rows only.
                        for (int j2 = 0; j2 <= pocet_let - 1; j2++)
                        {
                            rezY = 13 + j2;

                            ws.Cells[rezX, rezY].SetStyle(style_nadpis);
                            ws.Cells[rezX, rezY].Formula = VratRetezecBunek(pole_spolu, pole_spolu_index, VratPismeno(rezY + 1));
                        }

                        rezY = 13 + pocet_let;

                        ws.Cells[rezX, rezY].SetStyle(style_nadpis);
                        ws.Cells[rezX, rezY].Formula = VratRetezecBunek(pole_spolu, pole_spolu_index, VratPismeno(rezY + 1));

                        Aspose.Cells.Range bo = ws.Cells.CreateRange(rezX, 0, 1, 13 + pocet_let + 1);
                        bo.SetOutlineBorder(BorderType.TopBorder, CellBorderType.MediumDashed, Color.Black);
                        bo.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.MediumDashed, Color.Black);
                        bo.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
                        bo.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);

                        rezX = rezX + 1;

                        // Records the group total's 1-based row for the grand total. The second
                        // increment leaves one blank row after the group.
                        pole_spolu_spolu[pole_spolu_spolu_index] = rezX;
                        pole_spolu_spolu_index = pole_spolu_spolu_index + 1;

                        rezX = rezX + 1;

                        // Subtotals are collected per group, so the list starts over for the next
                        // one.
                        pole_spolu_index = 0;
                    }
                }

                // A group header is written on the first project and whenever the first character
                // changes. It is skipped on the extra last pass, which lists no project.
                if (i == 0 || tah_smer.Length > 0 && tah_smer_ref.Length > 0 && tah_smer.Substring(0, 1) != tah_smer_ref.Substring(0, 1))
                {
                    if (i != pocet_staveb)
                    {
                        // Only column A is styled before the merge. The merged cell spans the full
                        // table width and shows that cell's fill and text.
                        ws.Cells[rezX, 0].SetStyle(style_spolu);
                        // The header cell is merged across the full table width.
                        ws.Cells.Merge(rezX, 0, 1, 13 + pocet_let + 1, false);

                        // Smer podle 1. pismena stavby
                        switch (tah_smer.Substring(0, 1))
                        {
                            // The header is named after the group that starts with this project,
                            // taken from the first letter of tah_smer.
                            case "D":
                                // Diadnice
                                ws.Cells[rezX, 0].PutValue("Diaľnice");
                                break;
                            case "R":
                                // Rychlostni chesty
                                ws.Cells[rezX, 0].PutValue("Rýchlostné cesty");
                                break;
                            case "Y":
                                ws.Cells[rezX, 0].PutValue("YT - Investície prevádzky");
                                break;
                            case "Z":
                                // Only the exact code ZZZ counts as the preparation block. Any
                                // other code starting with Z gets the unknown-Z label.
                                if (tah_smer == "ZZZ")
                                {
                                    ws.Cells[rezX, 0].PutValue("Výdavky na prípravu");
                                }
                                else
                                {
                                    ws.Cells[rezX, 0].PutValue("Neznáma Z skupina");
                                }
                                break;
                            default:
                                ws.Cells[rezX, 0].PutValue("Neznáma skupina");
                                break;
                        }

                        Aspose.Cells.Range bo = ws.Cells.CreateRange(rezX, 0, 1, 13 + pocet_let + 1);
                        bo.SetOutlineBorder(BorderType.TopBorder, CellBorderType.MediumDashed, Color.Black);
                        bo.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.MediumDashed, Color.Black);
                        bo.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
                        bo.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);

                        rezX = rezX + 1;

                        // The first road subtotal of the group starts below this header.
                        rezX_zac_spolu = rezX;
                    }
                }

                if (i <= pocet_staveb - 1)
                {
                    // n_nazev_sl is reused for the name of the column being read, so each block
                    // sets it just before its lookups.
                    string n_nazev_sl = "barva";

                    // Both row styles are shared by all projects, so the colour is reset each row.
                    // Unknown or blank "barva" values leave the row white.
                    style_stredni_radek.ForegroundColor = Bila;
                    style_stredni_radek_PRep.ForegroundColor = Bila;
                    if (dsdlPlan.Tables[1].Rows[i][n_nazev_sl] != null &&
                        dsdlPlan.Tables[1].Rows[i][n_nazev_sl] != DBNull.Value && dsdlPlan.Tables[1].Rows[i][n_nazev_sl].ToString().Length > 0)
                    {
                        // Colour names are compared exactly, so a different case or added spaces
                        // fall through to the white default.
                        switch (dsdlPlan.Tables[1].Rows[i][n_nazev_sl].ToString())
                        {
                            case "cervena":
                                style_stredni_radek.ForegroundColor = Cervena;
                                style_stredni_radek_PRep.ForegroundColor = Cervena;
                                break;
                            case "zelena":
                                style_stredni_radek.ForegroundColor = Zelena;
                                style_stredni_radek_PRep.ForegroundColor = Zelena;
                                break;
                            case "tmzelena":
                                style_stredni_radek.ForegroundColor = TmavaZelena;
                                style_stredni_radek_PRep.ForegroundColor = TmavaZelena;
                                break;
                            case "modra":
                                style_stredni_radek.ForegroundColor = Modra;
                                style_stredni_radek_PRep.ForegroundColor = Modra;
                                break;
                            case "oranzova":
                                style_stredni_radek.ForegroundColor = Oranzova;
                                style_stredni_radek_PRep.ForegroundColor = Oranzova;
                                break;
                            default:
                                style_stredni_radek.ForegroundColor = Bila;
                                style_stredni_radek_PRep.ForegroundColor = Bila;
                                break;
                        }
                    }

                    style_stredni_radek.HorizontalAlignment = TextAlignmentType.Center;

                    rezY = 0;
                    ws.Cells[rezX, rezY].SetStyle(style_stredni_radek);
                    // Sequence number, 1-based.
                    ws.Cells[rezX, rezY].PutValue(i + 1);
                    rezY = rezY + 1;

                    n_nazev_sl = "tah";

                    // hodnota starts empty, so a missing road code writes an empty cell and skips
                    // the ZZZ font colouring.
                    string hodnota = "";
                    if (dsdlPlan.Tables[1].Rows[i][n_nazev_sl] != null &&
                        dsdlPlan.Tables[1].Rows[i][n_nazev_sl] != DBNull.Value && dsdlPlan.Tables[1].Rows[i][n_nazev_sl].ToString().Length > 0)
                    {
                        hodnota = dsdlPlan.Tables[1].Rows[i][n_nazev_sl].ToString();
                    }

                    // For "ZZZ" rows only the tah cell gets a coloured font: orange when ppp is
                    // exactly "PPP", otherwise white.
                    if (hodnota == "ZZZ")
                    {
                        if (dsdlPlan.Tables[1].Rows[i]["ppp"] != null &&
                            dsdlPlan.Tables[1].Rows[i]["ppp"] != DBNull.Value && dsdlPlan.Tables[1].Rows[i]["ppp"].ToString().Length > 0 &&
                            dsdlPlan.Tables[1].Rows[i]["ppp"].ToString() == "PPP")
                        {
                            style_stredni_radek.Font.Color = Color.Orange;
                        }
                        else
                        {
                            style_stredni_radek.Font.Color = Color.White;
                        }
                    }

                    style_stredni_radek.HorizontalAlignment = TextAlignmentType.Center;

                    ws.Cells[rezX, rezY].SetStyle(style_stredni_radek);
                    ws.Cells[rezX, rezY].PutValue(hodnota);
                    // Restores black so the later cells of this row and the following rows are not
                    // tinted.
                    style_stredni_radek.Font.Color = Color.Black;
                    rezY = rezY + 1;

                    n_nazev_sl = "cislo_stavby";

                    style_stredni_radek.HorizontalAlignment = TextAlignmentType.Center;

                    // The style is set even when the value is missing, so empty cells still get
                    // the row's borders and fill.
                    ws.Cells[rezX, rezY].SetStyle(style_stredni_radek);
                    if (dsdlPlan.Tables[1].Rows[i][n_nazev_sl] != null &&
                        dsdlPlan.Tables[1].Rows[i][n_nazev_sl] != DBNull.Value && dsdlPlan.Tables[1].Rows[i][n_nazev_sl].ToString().Length > 0)
                    {
                        // cislo_stavby is written as a string, so Excel stores it as text, and its
                        // form is kept exactly as received from the server.
                        ws.Cells[rezX, rezY].PutValue(dsdlPlan.Tables[1].Rows[i][n_nazev_sl].ToString());
                    }
                    rezY = rezY + 1;

                    n_nazev_sl = "ppp";

                    style_stredni_radek.HorizontalAlignment = TextAlignmentType.Center;

                    ws.Cells[rezX, rezY].SetStyle(style_stredni_radek);
                    if (dsdlPlan.Tables[1].Rows[i][n_nazev_sl] != null &&
                        dsdlPlan.Tables[1].Rows[i][n_nazev_sl] != DBNull.Value && dsdlPlan.Tables[1].Rows[i][n_nazev_sl].ToString().Length > 0)
                    {
                        ws.Cells[rezX, rezY].PutValue(dsdlPlan.Tables[1].Rows[i][n_nazev_sl].ToString());
                    }
                    rezY = rezY + 1;

                    n_nazev_sl = "nazev_stavby";

                    // The name column is left-aligned, unlike the centred code columns before it.
                    style_stredni_radek.HorizontalAlignment = TextAlignmentType.Left;

                    ws.Cells[rezX, rezY].SetStyle(style_stredni_radek);
                    if (dsdlPlan.Tables[1].Rows[i][n_nazev_sl] != null &&
                        dsdlPlan.Tables[1].Rows[i][n_nazev_sl] != DBNull.Value && dsdlPlan.Tables[1].Rows[i][n_nazev_sl].ToString().Length > 0)
                    {
                        ws.Cells[rezX, rezY].PutValue(dsdlPlan.Tables[1].Rows[i][n_nazev_sl].ToString());
                    }
                    rezY = rezY + 1;

                    n_nazev_sl = "delka";

                    style_stredni_radek.HorizontalAlignment = TextAlignmentType.Center;

                    // Length uses the PRep style (three decimals). The alignment set just above
                    // changes style_stredni_radek, not this style.
                    ws.Cells[rezX, rezY].SetStyle(style_stredni_radek_PRep);
                    if (dsdlPlan.Tables[1].Rows[i][n_nazev_sl] != null &&
                        dsdlPlan.Tables[1].Rows[i][n_nazev_sl] != DBNull.Value && dsdlPlan.Tables[1].Rows[i][n_nazev_sl].ToString().Length > 0)
                    {
                        // Convert.ToDecimal throws if the value is not numeric; the same applies
                        // to the other numeric columns below.
                        ws.Cells[rezX, rezY].PutValue(Convert.ToDecimal(dsdlPlan.Tables[1].Rows[i][n_nazev_sl]));
                    }
                    rezY = rezY + 1;

                    n_nazev_sl = "termin_zahajeni";

                    style_stredni_radek.HorizontalAlignment = TextAlignmentType.Center;

                    // Start and end dates are written through ToString, so they become text cells,
                    // not Excel dates. If the column holds DateTime values, their look follows the
                    // current culture.
                    ws.Cells[rezX, rezY].SetStyle(style_stredni_radek);
                    if (dsdlPlan.Tables[1].Rows[i][n_nazev_sl] != null &&
                        dsdlPlan.Tables[1].Rows[i][n_nazev_sl] != DBNull.Value && dsdlPlan.Tables[1].Rows[i][n_nazev_sl].ToString().Length > 0)
                    {
                        ws.Cells[rezX, rezY].PutValue(dsdlPlan.Tables[1].Rows[i][n_nazev_sl].ToString());
                    }
                    rezY = rezY + 1;

                    n_nazev_sl = "termin_dokonceni";

                    style_stredni_radek.HorizontalAlignment = TextAlignmentType.Center;

                    ws.Cells[rezX, rezY].SetStyle(style_stredni_radek);
                    if (dsdlPlan.Tables[1].Rows[i][n_nazev_sl] != null &&
                        dsdlPlan.Tables[1].Rows[i][n_nazev_sl] != DBNull.Value && dsdlPlan.Tables[1].Rows[i][n_nazev_sl].ToString().Length > 0)
                    {
                        ws.Cells[rezX, rezY].PutValue(dsdlPlan.Tables[1].Rows[i][n_nazev_sl].ToString());
                    }
                    rezY = rezY + 1;

                    n_nazev_sl = "delka_vystavby_ve_dnech";

                    style_stredni_radek.HorizontalAlignment = TextAlignmentType.Center;

                    ws.Cells[rezX, rezY].SetStyle(style_stredni_radek);
                    if (dsdlPlan.Tables[1].Rows[i][n_nazev_sl] != null &&
                        dsdlPlan.Tables[1].Rows[i][n_nazev_sl] != DBNull.Value && dsdlPlan.Tables[1].Rows[i][n_nazev_sl].ToString().Length > 0)
                    {
                        // The day count goes through Convert.ToInt32. A fractional numeric value
                        // is rounded to the nearest integer, with halves going to the even
                        // neighbour.
                        ws.Cells[rezX, rezY].PutValue(Convert.ToInt32(dsdlPlan.Tables[1].Rows[i][n_nazev_sl]));
                    }
                    rezY = rezY + 1;

                    n_nazev_sl = "valor_inv_naklad";

                    style_stredni_radek.HorizontalAlignment = TextAlignmentType.Right;

                    ws.Cells[rezX, rezY].SetStyle(style_stredni_radek);
                    if (dsdlPlan.Tables[1].Rows[i][n_nazev_sl] != null &&
                        dsdlPlan.Tables[1].Rows[i][n_nazev_sl] != DBNull.Value && dsdlPlan.Tables[1].Rows[i][n_nazev_sl].ToString().Length > 0)
                    {
                        // The cost columns are written as numbers so the subtotal and total SUM
                        // formulas can add them. A blank cell counts as zero in those sums.
                        ws.Cells[rezX, rezY].PutValue(Convert.ToDecimal(dsdlPlan.Tables[1].Rows[i][n_nazev_sl]));
                    }
                    rezY = rezY + 1;

                    n_nazev_sl = "valor_stav_naklad";

                    style_stredni_radek.HorizontalAlignment = TextAlignmentType.Right;

                    ws.Cells[rezX, rezY].SetStyle(style_stredni_radek);
                    if (dsdlPlan.Tables[1].Rows[i][n_nazev_sl] != null &&
                        dsdlPlan.Tables[1].Rows[i][n_nazev_sl] != DBNull.Value && dsdlPlan.Tables[1].Rows[i][n_nazev_sl].ToString().Length > 0)
                    {
                        ws.Cells[rezX, rezY].PutValue(Convert.ToDecimal(dsdlPlan.Tables[1].Rows[i][n_nazev_sl]));
                    }
                    rezY = rezY + 1;

                    // prostavene_do

                    n_nazev_sl = "prostavene_do";

                    style_stredni_radek.HorizontalAlignment = TextAlignmentType.Right;

                    ws.Cells[rezX, rezY].SetStyle(style_stredni_radek);
                    if (dsdlPlan.Tables[1].Rows[i][n_nazev_sl] != null &&
                        dsdlPlan.Tables[1].Rows[i][n_nazev_sl] != DBNull.Value && dsdlPlan.Tables[1].Rows[i][n_nazev_sl].ToString().Length > 0)
                    {
                        ws.Cells[rezX, rezY].PutValue(Convert.ToDecimal(dsdlPlan.Tables[1].Rows[i][n_nazev_sl]));
                    }
                    rezY = rezY + 1;

                    // Celkové náklady nad rámec IAP

                    ws.Cells[rezX, rezY].SetStyle(style_stredni_radek);
                    // Column M = K - L on the same row. Example: a project at index 7 gets
                    // "=K8-L8".
                    ws.Cells[rezX, rezY].Formula = "=K" + (rezX + 1) + "-L" + (rezX + 1);

                    rezY = rezY + 1;

                    // předpokládáné roky

                    for (int j3 = 0; j3 <= pocet_let - 1; j3++)
                    {
                        // Year values are read from columns "rok_0" to "rok_{pocet_let-1}", in
                        // order.
                        n_nazev_sl = "rok_" + j3;

                        style_stredni_radek.HorizontalAlignment = TextAlignmentType.Right;

                        ws.Cells[rezX, rezY].SetStyle(style_stredni_radek);
                        if (dsdlPlan.Tables[1].Rows[i][n_nazev_sl] != null &&
                            dsdlPlan.Tables[1].Rows[i][n_nazev_sl] != DBNull.Value && dsdlPlan.Tables[1].Rows[i][n_nazev_sl].ToString().Length > 0)
                        {
                            // A year cell is filled only when the server sent a value. Otherwise
                            // it stays blank, and both the remainder formula and the totals treat
                            // it as zero.
                            ws.Cells[rezX, rezY].PutValue(Convert.ToDecimal(dsdlPlan.Tables[1].Rows[i][n_nazev_sl]));
                        }
                        rezY = rezY + 1;
                    }

                    n_nazev_sl = "zustatek_po_roku";

                    style_stredni_radek.HorizontalAlignment = TextAlignmentType.Right;

                    // Example of the remainder formula: with pocet_let = 3, the year columns are N
                    // to P and rezY is 16 here. A project at index 7 then gets "=M8-(SUM(N8:P8))".
                    ws.Cells[rezX, rezY].SetStyle(style_stredni_radek);

                    // Using the same 1-based numbering, 13 is column M, 14 the first year column,
                    // and rezY the last year column just written. The result is M minus the sum of
                    // all year amounts.
                    ws.Cells[rezX, rezY].Formula = "=" + VratPismeno(13) + (rezX + 1) + "-(SUM(" + VratPismeno(14) + (rezX + 1) + ":" + VratPismeno(rezY) + (rezX + 1) + "))";
                    rezY = rezY + 1;
                }

                // On the closing pass this adds a second blank row after the group total's own
                // blank row. The grand total therefore sits two rows below the last group total.
                rezX = rezX + 1;
                // Updated after the row is written, so the next pass compares against the previous
                // project.
                tah_smer_ref = tah_smer;
            }

            #region "Spolu"

            // posledni radek - Spolu

            style_nadpis.ForegroundColor = barva_diar_rych_cest;
            // The grand total reuses style_nadpis with the blue fill. Its number formats switch
            // between nastavDesMista(2) and (0) exactly as in the group totals.
            style_nadpis.HorizontalAlignment = TextAlignmentType.Left;

            ws.Cells[rezX, 0].SetStyle(style_nadpis);
            ws.Cells.Merge(rezX, 0, 1, 5, false);
            // The grand total adds only the group total rows, not subtotals or projects.
            ws.Cells[rezX, 0].PutValue("SPOLU Diaľnice + Rýchlostné cesty + YT ");

            style_nadpis.HorizontalAlignment = TextAlignmentType.Center;
            style_nadpis.Custom = (nastavDesMista(2));

            ws.Cells[rezX, 5].SetStyle(style_nadpis);
            ws.Cells[rezX, 5].Formula = VratRetezecBunek(pole_spolu_spolu, pole_spolu_spolu_index, "F");

            style_nadpis.Custom = (nastavDesMista(0));

            ws.Cells[rezX, 6].SetStyle(style_nadpis);
            ws.Cells[rezX, 7].SetStyle(style_nadpis);

            style_nadpis.HorizontalAlignment = TextAlignmentType.Center;

            ws.Cells[rezX, 8].SetStyle(style_nadpis);
            ws.Cells[rezX, 8].Formula = VratRetezecBunek(pole_spolu_spolu, pole_spolu_spolu_index, "I");

            style_nadpis.HorizontalAlignment = TextAlignmentType.Right;

            ws.Cells[rezX, 9].SetStyle(style_nadpis);
            ws.Cells[rezX, 9].Formula = VratRetezecBunek(pole_spolu_spolu, pole_spolu_spolu_index, "J");

            ws.Cells[rezX, 10].SetStyle(style_nadpis);
            ws.Cells[rezX, 10].Formula = VratRetezecBunek(pole_spolu_spolu, pole_spolu_spolu_index, "K");

            ws.Cells[rezX, 11].SetStyle(style_nadpis);
            ws.Cells[rezX, 11].Formula = VratRetezecBunek(pole_spolu_spolu, pole_spolu_spolu_index, "L");

            ws.Cells[rezX, 12].SetStyle(style_nadpis);
            ws.Cells[rezX, 12].Formula = VratRetezecBunek(pole_spolu_spolu, pole_spolu_spolu_index, "M");

            for (int j2 = 0; j2 <= pocet_let - 1; j2++)
            {
                rezY = 13 + j2;

                ws.Cells[rezX, rezY].SetStyle(style_nadpis);
                ws.Cells[rezX, rezY].Formula = VratRetezecBunek(pole_spolu_spolu, pole_spolu_spolu_index, VratPismeno(rezY + 1));
            }

            rezY = 13 + pocet_let;

            ws.Cells[rezX, rezY].SetStyle(style_nadpis);
            ws.Cells[rezX, rezY].Formula = VratRetezecBunek(pole_spolu_spolu, pole_spolu_spolu_index, VratPismeno(rezY + 1));

            Aspose.Cells.Range bo2 = ws.Cells.CreateRange(rezX, 0, 1, 13 + pocet_let + 1);
            // The grand total is framed with solid medium lines, not the dashed lines of the other
            // total rows.
            bo2.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
            bo2.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
            bo2.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            bo2.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);

            // Setting the width of the columns
            ws.Cells.SetColumnWidth(0, 5); // Pořadové číslo
            // Widths are set only for the 13 fixed columns. The year and remainder columns keep
            // the default width.
            ws.Cells.SetColumnWidth(1, 4.43); // Tah
            ws.Cells.SetColumnWidth(2, 10.29); // Číslo stavby
            ws.Cells.SetColumnWidth(3, 5.14); // PPP
            ws.Cells.SetColumnWidth(4, 46.43); // Nazev stavby
            ws.Cells.SetColumnWidth(5, 9.71); // Délka stavby
            ws.Cells.SetColumnWidth(6, 14); // Začátek výstavby
            ws.Cells.SetColumnWidth(7, 14); // Konec výstavby
            ws.Cells.SetColumnWidth(8, 10.86); // Délka v dnech
            ws.Cells.SetColumnWidth(9, 14.43); // Náklady na inženýringc
            ws.Cells.SetColumnWidth(10, 15.14); // Náklady na stavby
            ws.Cells.SetColumnWidth(11, 14); // Prostavěno do
            ws.Cells.SetColumnWidth(12, 15.14); // Celkové náklady nad rámec IAP

            // Výšky řádků

            ws.Cells.SetRowHeight(0, 30); // rozdelovnik
            ws.Cells.SetRowHeight(1, 15); // nadpis
            // Row 0 gets the title height; rows 1 and 5 are header rows.
            ws.Cells.SetRowHeight(5, 12); // a dali radky s hlavicklou

            // Advancing by five before writing leaves four blank rows between the grand total and
            // the legend.
            rezX = rezX + 5;

            #endregion

            #region "Legenda"

            // Legenda
            style_stredni_radek.Borders[BorderType.TopBorder].LineStyle = CellBorderType.None;
            // The body style is reused for the legend. Its borders are switched off here, on again
            // for the colour samples and off again for the texts, and each cell takes whatever
            // settings hold at its own SetStyle call.
            style_stredni_radek.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.None;
            style_stredni_radek.Borders[BorderType.RightBorder].LineStyle = CellBorderType.None;
            style_stredni_radek.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.None;

            style_stredni_radek.HorizontalAlignment = TextAlignmentType.Left;
            style_stredni_radek.Font.IsBold = true;
            style_stredni_radek.ForegroundColor = Bila;

            // The legend title goes in column B, and AutoFitRow sizes that row to the bold text.
            ws.Cells[rezX, 1].PutValue(" Legenda :");
            ws.Cells[rezX, 1].SetStyle(style_stredni_radek);
            wb.Worksheets[pocet_listu].AutoFitRow(rezX);

            style_stredni_radek.Font.IsBold = false;

            // Moving two rows down leaves a blank row between the legend title and the first
            // colour sample.
            rezX = rezX + 2;

            // The samples in column C, each framed with medium borders, show white, light green,
            // dark green and blue, the same colours as project rows. The red and orange row
            // colours have no sample here.
            style_stredni_radek.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Medium;
            style_stredni_radek.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Medium;
            style_stredni_radek.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Medium;
            style_stredni_radek.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Medium;

            style_stredni_radek.HorizontalAlignment = TextAlignmentType.Left;
            style_stredni_radek.ForegroundColor = Bila;
            ws.Cells[rezX, 2].PutValue(" ");
            ws.Cells[rezX, 2].SetStyle(style_stredni_radek);
            style_stredni_radek.ForegroundColor = Zelena;
            ws.Cells[rezX + 1, 2].PutValue(" ");
            ws.Cells[rezX + 1, 2].SetStyle(style_stredni_radek);
            style_stredni_radek.ForegroundColor = TmavaZelena;
            ws.Cells[rezX + 2, 2].PutValue(" ");
            ws.Cells[rezX + 2, 2].SetStyle(style_stredni_radek);
            style_stredni_radek.ForegroundColor = Modra;
            ws.Cells[rezX + 3, 2].PutValue(" ");
            ws.Cells[rezX + 3, 2].SetStyle(style_stredni_radek);

            // Borders go off again and the fill returns to white for the four texts in column D,
            // each on the same row as its colour sample.
            style_stredni_radek.Borders[BorderType.TopBorder].LineStyle = CellBorderType.None;
            style_stredni_radek.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.None;
            style_stredni_radek.Borders[BorderType.RightBorder].LineStyle = CellBorderType.None;
            style_stredni_radek.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.None;

            style_stredni_radek.HorizontalAlignment = TextAlignmentType.Left;
            style_stredni_radek.ForegroundColor = Bila;
            ws.Cells[rezX, 3].PutValue(" <-- Stavby v príprave");
            ws.Cells[rezX, 3].SetStyle(style_stredni_radek);
            ws.Cells[rezX + 1, 3].PutValue(" <-- Stavby vo výstavbe");
            ws.Cells[rezX + 1, 3].SetStyle(style_stredni_radek);
            ws.Cells[rezX + 2, 3].PutValue(" <-- V predčasnom užívaní");
            ws.Cells[rezX + 2, 3].SetStyle(style_stredni_radek);
            ws.Cells[rezX + 3, 3].PutValue(" <-- Stavby dokončené");
            ws.Cells[rezX + 3, 3].SetStyle(style_stredni_radek);

            // The frame starts one row above " Legenda :" and spans 8 rows and columns B to E,
            // enclosing the title and the four colour samples.
            Aspose.Cells.Range app2 = ws.Cells.CreateRange(rezX - 3, 1, 8, 4);
            app2.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
            app2.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
            app2.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            app2.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);

            rezX = rezX + 3;

            #endregion

            // Zmrazim radky

            ws.FreezePanes("A7", 6, 1);

            // With an empty path the workbook is neither saved nor opened.
            if (path != string.Empty)
            {
                // A failed save only shows a message; the method then still goes on to open the
                // path.
                try
                {
                    // 1 is .xls, 2 is .xlsx, 3 is .ods; any other value falls back to .xls.
                    switch (filter_index)
                    {
                        // Each case passes its format explicitly, so the file type comes from
                        // filter_index and not from the extension of the chosen path.
                        case 1:
                            wb.Save(path, new XlsSaveOptions(SaveFormat.Excel97To2003));
                            break;

                        case 2:
                            wb.Save(path, new XlsSaveOptions(SaveFormat.Xlsx));
                            break;

                        case 3:
                            // The ODS case passes the SaveFormat value directly instead of an
                            // options object.
                            wb.Save(path, Aspose.Cells.SaveFormat.Ods);
                            break;

                        default:
                            wb.Save(path, new XlsSaveOptions(SaveFormat.Excel97To2003));
                            break;
                    }
                }
                catch
                {
                    // The message text comes from the string resources. The exception itself is
                    // neither shown nor rethrown.
                    MessageBox.Show(StringResource.GetString("strUlozSouboruSelhalo"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                // Opening is attempted whether or not the save succeeded, using the application
                // associated with the file.
                try
                {
                    // Starting a process with a file path opens the file through the shell
                    // association, so the program used depends on the user's machine. A failure,
                    // such as no associated program, is reported as a message.
                    System.Diagnostics.Process.Start(path);
                }
                catch
                {
                    MessageBox.Show(StringResource.GetString("strOtevreniSouboruvMSExcelSelhalo"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }

            #endregion
        }

        #endregion
    }
}
