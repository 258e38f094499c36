/*
 * Builds a production-cost spreadsheet with Aspose.Cells from the tables of a DataSet, saves it in
 * the format picked by a numeric code and then tries to open the saved file. A single method runs
 * every step in order: it checks the input, prepares shared Style objects, sets the page and
 * column layout, writes a seven-row header block, walks the Objekty rows with their StavebniDily
 * and Polozky rows, and ends with a totals row from Celkem. One integer row cursor, k, is advanced
 * by each block, so every block starts where the previous one stopped. The za_obdobi flag in
 * Parametry switches each block between an 18-column and a 38-column layout.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.Drawing;

using System.Diagnostics;

using static AspeClient.Tools.SdileneObjekty;


using Aspose.Cells;
using Aspose.Cells.Drawing;

namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {
        #region Výrobní kalkulace Aspose

        /// <summary>
        /// Expects ds to hold the tables Parametry, Zakazka, Objekty, Polozky, StavebniDily and
        /// Celkem. Parametry row 0 supplies Trida_sestavy, za_obdobi and jen_cerpane_pol; Zakazka
        /// row 0 supplies the header text and decimal counts; Celkem row 0 supplies the totals.
        /// f_tisk_datumu_v_zahlavi adds the current date and time to the second header row, path
        /// names the output file and filtrXLS picks the file format. Nothing is returned: a run
        /// ends with the file saved and opened, with a silent return when path is empty, or with a
        /// message box for each failure handled here.
        /// </summary>
        public void Vyrobni_kalkulace_XLS(DataSet ds, bool f_tisk_datumu_v_zahlavi, string path, int filtrXLS)
        {
            // The nested ifs act as one guard. The body runs only when every test holds, including
            // that Trida_sestavy names one of the two accepted report classes, and it then ends at
            // the explicit return near the bottom. If any test is false, control skips the whole
            // body and reaches the final MessageBox.Show. An empty or unsuitable DataSet therefore
            // produces the no-data message and no file. Parametry is read by name here, so that
            // table must exist and have a row 0 before the class check can run.
            if (ds != null)
                if (ds.Tables.Count > 0)
                    if (ds.Tables[1] != null)
                        if (ds.Tables[1].Rows.Count > 0)
                            if ((ds.Tables["Parametry"].Rows[0]["Trida_sestavy"].ToString() == "AspeClient.ProductionCalculationReport") || (ds.Tables["Parametry"].Rows[0]["Trida_sestavy"].ToString() == "AspeClient.ProductionCalculationReport2"))
                            {
                                // In developer mode the caller's arguments are overridden. The
                                // output always goes to Vyrobni_kalkulace.xlsx inside
                                // developer_dir, and filtrXLS becomes 2, which the save switch at
                                // the end maps to the Xlsx branch. Outside that mode both
                                // arguments pass through unchanged, including an empty path, which
                                // later skips saving and opening altogether.
                                if (ModulASPESpravce.developer)
                                {
                                    path = path = ModulASPESpravce.developer_dir + "\\Vyrobni_kalkulace.xlsx";
                                    filtrXLS = 2;
                                }

                                // i_list stays 0 for the whole method, so every
                                // _w.Worksheets[i_list] access and every _ws access reach the same
                                // first sheet of the new workbook. k is the zero-based row cursor.
                                // It is set to 0 before the header and then only increases, and
                                // each block relies on the value the previous block left behind.
                                int i_list = 0;
                                int k;
                                Workbook _w = new Workbook();
                                Worksheet _ws = _w.Worksheets[0];
                                // Both setup calls run before any cell is written or any picture
                                // is added. The image anchored in row 0 further down is read from
                                // logoASPE, and the workbook is saved only at the very end, after
                                // the licence call.
                                Nastav_licenci_ASPOSE();
                                Nastav_logo_ASPE(nazevLogo);
                                // Two fill colours serve every style. barva_zahlavi is pure white
                                // (255, 255, 255) and fills the title, header, object, item and
                                // total cells. barva_ostatni keeps red and green at 255 and lowers
                                // blue to 170, giving the pale yellow used only behind the column
                                // titles and the column-number row.
                                Color barva_zahlavi = Color.FromArgb(255, 255, 255);
                                Color barva_ostatni = Color.FromArgb(255, 255, 170);
                                // Style of the report title row: 14 pt bold black Arial on a solid
                                // white fill, centred both ways. The merged title cell is its only
                                // user, so changing it affects nothing else in the sheet.
                                Aspose.Cells.Style _styleStavba = new Style(); // styl cell
                                _styleStavba.Font.Size = 14;
                                _styleStavba.Pattern = Aspose.Cells.BackgroundType.Solid;
                                _styleStavba.ForegroundColor = barva_zahlavi;
                                _styleStavba.Font.IsBold = true;
                                _styleStavba.Font.Color = Color.Black;
                                _styleStavba.Font.Name = "Arial";
                                _styleStavba.VerticalAlignment = TextAlignmentType.Center;
                                _styleStavba.HorizontalAlignment = TextAlignmentType.Center;

                                // Style used only for the merged line that starts with "Stavba:":
                                // 10 pt bold black Arial on white, aligned to the left, one size
                                // below the title and above the data rows.
                                Aspose.Cells.Style _style_zahlavi_titulek_celeho_dokladu = new Style(); // styl cell
                                _style_zahlavi_titulek_celeho_dokladu.Font.Size = 10;
                                _style_zahlavi_titulek_celeho_dokladu.Pattern = Aspose.Cells.BackgroundType.Solid;
                                _style_zahlavi_titulek_celeho_dokladu.ForegroundColor = barva_zahlavi;
                                _style_zahlavi_titulek_celeho_dokladu.Font.IsBold = true;
                                _style_zahlavi_titulek_celeho_dokladu.Font.Color = Color.Black;
                                _style_zahlavi_titulek_celeho_dokladu.Font.Name = "Arial";
                                _style_zahlavi_titulek_celeho_dokladu.VerticalAlignment = TextAlignmentType.Left;
                                _style_zahlavi_titulek_celeho_dokladu.HorizontalAlignment = TextAlignmentType.Left;


                                // Column-title style: 9 pt wrapped Arial, centred on the pale
                                // yellow fill, with medium top and bottom borders and thin black
                                // side borders, so the titles form one boxed band. The wrapping is
                                // what lets long titles fill the 38-unit height given to row 5.
                                // The same object is later switched to 7 pt bold for the
                                // column-number row.
                                Aspose.Cells.Style _style_titulek_atributu = new Style();
                                _style_titulek_atributu.Font.Size = 9;
                                _style_titulek_atributu.Font.IsBold = false;
                                _style_titulek_atributu.HorizontalAlignment = TextAlignmentType.Center;
                                _style_titulek_atributu.Font.Name = "Arial";
                                _style_titulek_atributu.Pattern = Aspose.Cells.BackgroundType.Solid;
                                _style_titulek_atributu.ForegroundColor = barva_ostatni;
                                _style_titulek_atributu.IsTextWrapped = true;
                                _style_titulek_atributu.VerticalAlignment = TextAlignmentType.Center;

                                // styl cell
                                _style_titulek_atributu.Borders[Aspose.Cells.BorderType.BottomBorder].LineStyle = Aspose.Cells.CellBorderType.Medium;
                                _style_titulek_atributu.Borders[Aspose.Cells.BorderType.BottomBorder].Color = Color.Black;

                                _style_titulek_atributu.Borders[Aspose.Cells.BorderType.LeftBorder].Color = Color.Black;
                                _style_titulek_atributu.Borders[Aspose.Cells.BorderType.LeftBorder].LineStyle = Aspose.Cells.CellBorderType.Thin;

                                _style_titulek_atributu.Borders[Aspose.Cells.BorderType.RightBorder].Color = Color.Black;
                                _style_titulek_atributu.Borders[Aspose.Cells.BorderType.RightBorder].LineStyle = Aspose.Cells.CellBorderType.Thin;

                                _style_titulek_atributu.Borders[Aspose.Cells.BorderType.TopBorder].Color = Color.Black;
                                _style_titulek_atributu.Borders[Aspose.Cells.BorderType.TopBorder].LineStyle = Aspose.Cells.CellBorderType.Medium;


                                // Zero decimal places are requested for title cells. Those cells
                                // only ever receive text, so the format takes effect only if a
                                // number is put into one of them.
                                _style_titulek_atributu.Custom = nastavDesMista(0);

                                Aspose.Cells.Style _style_zahlavi_atribut = new Style(); // styl cell
                                _style_zahlavi_atribut.Font.Size = 9;
                                _style_zahlavi_atribut.Pattern = Aspose.Cells.BackgroundType.Solid;
                                _style_zahlavi_atribut.ForegroundColor = barva_zahlavi;
                                _style_zahlavi_atribut.Font.IsBold = true;
                                _style_zahlavi_atribut.Font.Name = "Arial";
                                _style_zahlavi_atribut.VerticalAlignment = TextAlignmentType.Left;
                                _style_zahlavi_atribut.HorizontalAlignment = TextAlignmentType.Left;
                                _style_zahlavi_atribut.IsTextWrapped = false;

                                // _style_atribut is the one style object for object rows,
                                // StavebniDily header rows and the totals row. Its alignment,
                                // size, boldness and italics are reassigned in place right before
                                // SetStyle calls, so the position of each assignment relative to
                                // SetStyle decides which settings a cell is meant to get. Moving a
                                // SetStyle above the assignment that precedes it changes the look
                                // of that cell.
                                Aspose.Cells.Style _style_atribut = new Style();
                                _style_atribut.Font.Size = 9;
                                _style_atribut.Font.IsBold = false;
                                _style_atribut.HorizontalAlignment = TextAlignmentType.Right;
                                _style_atribut.Font.Name = "Arial";
                                _style_atribut.Pattern = Aspose.Cells.BackgroundType.Solid;
                                _style_atribut.ForegroundColor = barva_zahlavi;
                                _style_atribut.IsTextWrapped = false;
                                _style_atribut.VerticalAlignment = TextAlignmentType.Center;

                                _style_atribut.BackgroundColor = barva_zahlavi;


                                //ulozeni formatu desetinnych pro sloupce množství mj a cen
                                _style_atribut.Custom = nastavDesMista(2);


                                // Item-row style: 9 pt Arial on white with thin black borders on
                                // all four sides, so every item cell is drawn inside a grid.
                                // Alignment and Custom are changed column by column inside the
                                // item loop, so the values set here are only starting points.
                                Aspose.Cells.Style _style_atribut_2_celkem = new Style(); // styl cell
                                _style_atribut_2_celkem.Font.Size = 9;
                                _style_atribut_2_celkem.Font.IsBold = false;
                                _style_atribut_2_celkem.HorizontalAlignment = TextAlignmentType.Right;
                                _style_atribut_2_celkem.Font.Name = "Arial";
                                _style_atribut_2_celkem.Pattern = Aspose.Cells.BackgroundType.Solid;
                                _style_atribut_2_celkem.ForegroundColor = barva_zahlavi;
                                _style_atribut_2_celkem.IsTextWrapped = false;
                                _style_atribut_2_celkem.VerticalAlignment = TextAlignmentType.Center;
                                // styl cell
                                _style_atribut_2_celkem.Borders[Aspose.Cells.BorderType.BottomBorder].LineStyle = Aspose.Cells.CellBorderType.Thin;
                                _style_atribut_2_celkem.Borders[Aspose.Cells.BorderType.BottomBorder].Color = Color.Black;

                                _style_atribut_2_celkem.Borders[Aspose.Cells.BorderType.LeftBorder].Color = Color.Black;
                                _style_atribut_2_celkem.Borders[Aspose.Cells.BorderType.LeftBorder].LineStyle = Aspose.Cells.CellBorderType.Thin;

                                _style_atribut_2_celkem.Borders[Aspose.Cells.BorderType.RightBorder].Color = Color.Black;
                                _style_atribut_2_celkem.Borders[Aspose.Cells.BorderType.RightBorder].LineStyle = Aspose.Cells.CellBorderType.Thin;

                                _style_atribut_2_celkem.Borders[Aspose.Cells.BorderType.TopBorder].Color = Color.Black;
                                _style_atribut_2_celkem.Borders[Aspose.Cells.BorderType.TopBorder].LineStyle = Aspose.Cells.CellBorderType.Thin;

                                // This zero-decimal format matters only for cells styled before
                                // the first item sets its own. Inside the item loop Custom is
                                // overwritten with the quantity format and then with the price
                                // format before any numeric cell of the row is styled.
                                _style_atribut_2_celkem.Custom = nastavDesMista(0);

                                // Print settings shared by both layouts: landscape A4 at 52
                                // percent zoom, centred horizontally, with the same small margins
                                // on every side except a larger bottom margin. The zoom is the
                                // same even though the period layout has 38 columns and the other
                                // only 18.
                                _ws.PageSetup.Orientation = PageOrientationType.Landscape;
                                _ws.PageSetup.Zoom = 52;
                                // "$1:$7" uses Excel's one-based row numbers, so sheet rows 0 to 6
                                // repeat on every printed page: the logo line, the date line, the
                                // title, the "Stavba:" line, the thin spacer, the column titles
                                // and the column-number row. A header row added above the data
                                // would need this range widened to keep repeating.
                                _ws.PageSetup.PrintTitleRows = "$1:$7";
                                _ws.PageSetup.PaperSize = PaperSizeType.PaperA4;
                                _ws.PageSetup.CenterHorizontally = true;
                                // Section 1 is the centre footer. &P and &N are the standard
                                // page-number and page-count codes, so the third of ten pages
                                // prints "Strana 3 z 10".
                                _ws.PageSetup.SetFooter(1, "Strana &P z &N");
                                _ws.PageSetup.LeftMargin = 1;
                                _ws.PageSetup.RightMargin = 1;
                                _ws.PageSetup.BottomMargin = 2;
                                _ws.PageSetup.FooterMargin = 1;
                                _ws.PageSetup.HeaderMargin = 1;
                                _ws.PageSetup.TopMargin = 1;


                                // Column 0 is set to width 0.5 and never receives text; only the
                                // logo picture is anchored there. Column 3, at width 60, holds
                                // item descriptions and the names of objects and StavebniDily
                                // rows. Columns 1 to 9 have the same widths and the same meaning
                                // in both layouts.
                                _w.Worksheets[i_list].Cells.SetColumnWidth(0, 0.5);
                                _w.Worksheets[i_list].Cells.SetColumnWidth(1, 5);
                                _w.Worksheets[i_list].Cells.SetColumnWidth(2, 14);
                                _w.Worksheets[i_list].Cells.SetColumnWidth(3, 60);
                                _w.Worksheets[i_list].Cells.SetColumnWidth(4, 8);
                                _w.Worksheets[i_list].Cells.SetColumnWidth(5, 10);
                                _w.Worksheets[i_list].Cells.SetColumnWidth(6, 13);
                                _w.Worksheets[i_list].Cells.SetColumnWidth(7, 13);
                                _w.Worksheets[i_list].Cells.SetColumnWidth(8, 13);
                                _w.Worksheets[i_list].Cells.SetColumnWidth(9, 13);
                                // In the period layout columns 10 to 21 alternate between width 10
                                // on even indexes and 13 on odd indexes, matching the quantity and
                                // price pairs of the titles written below. Columns 22 to 37 are
                                // all price columns at width 13. A column added to the titles
                                // needs a width here too, or it keeps the sheet default.
                                if ((bool)ds.Tables["Parametry"].Rows[0]["za_obdobi"])
                                {
                                    _w.Worksheets[i_list].Cells.SetColumnWidth(10, 10);
                                    _w.Worksheets[i_list].Cells.SetColumnWidth(11, 13);
                                    _w.Worksheets[i_list].Cells.SetColumnWidth(12, 10);
                                    _w.Worksheets[i_list].Cells.SetColumnWidth(13, 13);
                                    _w.Worksheets[i_list].Cells.SetColumnWidth(14, 10);
                                    _w.Worksheets[i_list].Cells.SetColumnWidth(15, 13);
                                    _w.Worksheets[i_list].Cells.SetColumnWidth(16, 10);
                                    _w.Worksheets[i_list].Cells.SetColumnWidth(17, 13);
                                    _w.Worksheets[i_list].Cells.SetColumnWidth(18, 10);
                                    _w.Worksheets[i_list].Cells.SetColumnWidth(19, 13);
                                    _w.Worksheets[i_list].Cells.SetColumnWidth(20, 10);
                                    _w.Worksheets[i_list].Cells.SetColumnWidth(21, 13);
                                    _w.Worksheets[i_list].Cells.SetColumnWidth(22, 13);
                                    _w.Worksheets[i_list].Cells.SetColumnWidth(23, 13);
                                    _w.Worksheets[i_list].Cells.SetColumnWidth(24, 13);
                                    _w.Worksheets[i_list].Cells.SetColumnWidth(25, 13);
                                    _w.Worksheets[i_list].Cells.SetColumnWidth(26, 13);
                                    _w.Worksheets[i_list].Cells.SetColumnWidth(27, 13);
                                    _w.Worksheets[i_list].Cells.SetColumnWidth(28, 13);
                                    _w.Worksheets[i_list].Cells.SetColumnWidth(29, 13);
                                    _w.Worksheets[i_list].Cells.SetColumnWidth(30, 13);
                                    _w.Worksheets[i_list].Cells.SetColumnWidth(31, 13);
                                    _w.Worksheets[i_list].Cells.SetColumnWidth(32, 13);
                                    _w.Worksheets[i_list].Cells.SetColumnWidth(33, 13);
                                    _w.Worksheets[i_list].Cells.SetColumnWidth(34, 13);
                                    _w.Worksheets[i_list].Cells.SetColumnWidth(35, 13);
                                    _w.Worksheets[i_list].Cells.SetColumnWidth(36, 13);
                                    _w.Worksheets[i_list].Cells.SetColumnWidth(37, 13);
                                }
                                else
                                {
                                    // Without the period flag only eight cost columns follow, 10
                                    // to 17, all at width 13, which makes column 17 the rightmost
                                    // column of this layout and the limit used by every range and
                                    // merge below.
                                    _w.Worksheets[i_list].Cells.SetColumnWidth(10, 13);
                                    _w.Worksheets[i_list].Cells.SetColumnWidth(11, 13);
                                    _w.Worksheets[i_list].Cells.SetColumnWidth(12, 13);
                                    _w.Worksheets[i_list].Cells.SetColumnWidth(13, 13);
                                    _w.Worksheets[i_list].Cells.SetColumnWidth(14, 13);
                                    _w.Worksheets[i_list].Cells.SetColumnWidth(15, 13);
                                    _w.Worksheets[i_list].Cells.SetColumnWidth(16, 13);
                                    _w.Worksheets[i_list].Cells.SetColumnWidth(17, 13);
                                }


                                // Row heights follow the header block written below: rows 0 and 2
                                // at 20 for the logo line and the title, row 1 at 12.75 for the
                                // date line, row 4 at 3 as a thin spacer, row 5 at 38 so wrapped
                                // titles fit on several lines, and row 6 at 8 for the column
                                // numbers. Row 3, the "Stavba:" line, keeps the default height.
                                _w.Worksheets[i_list].Cells.SetRowHeight(0, 20);
                                _w.Worksheets[i_list].Cells.SetRowHeight(1, 12.75);
                                _w.Worksheets[i_list].Cells.SetRowHeight(2, 20);
                                _w.Worksheets[i_list].Cells.SetRowHeight(4, 3);
                                _w.Worksheets[i_list].Cells.SetRowHeight(5, 38);
                                _w.Worksheets[i_list].Cells.SetRowHeight(6, 8);
                                // The cursor starts at row 0. From here each k++ moves to the next
                                // header row; literal row numbers used elsewhere, such as row 1
                                // for the fixed text, "$1:$7" and "A8", only stay correct while
                                // this sequence of increments is left as it is.
                                k = 0;

                                #region logo zahlavi

                                // adding picture to the worksheet
                                _w.Worksheets[i_list].Pictures.Add(k, 0, logoASPE);
                                ((Picture)_w.Worksheets[i_list].Pictures[0]).Height = 20;
                                ((Picture)_w.Worksheets[i_list].Pictures[0]).Width = 20;


                                // The label goes into row 0, column 1, next to the logo anchor,
                                // with its leading spaces kept as written. The following increment
                                // moves the cursor to row 1, where the fixed text and the optional
                                // date are written.
                                _w.Worksheets[i_list].Cells[k, 1].PutValue("    Aspe");
                                k++;

                                // A fixed short text goes into row 1, column 1; which of the two
                                // literal strings is written depends only on za_obdobi. The row
                                // index is written as a literal but equals k at this point.
                                if ((bool)ds.Tables["Parametry"].Rows[0]["za_obdobi"])
                                {
                                    _w.Worksheets[i_list].Cells[1, 1].PutValue("   6.17");
                                }
                                else
                                {
                                    _w.Worksheets[i_list].Cells[1, 1].PutValue("    4.6");
                                }


                                // The timestamp is placed on row 1, in column 36 for the period
                                // layout and column 16 otherwise, one column short of the last
                                // column of each layout. It is read from the local clock once, so
                                // date and time come from the same instant.
                                if (f_tisk_datumu_v_zahlavi)
                                {
                                    String minuta;
                                    DateTime _d = DateTime.Now;
                                    // Day and month are not zero-padded, and the hour is not
                                    // padded either, while the minute below is padded to two
                                    // digits: 9 hours 7 minutes prints as "9:07", and 14 hours 30
                                    // minutes as "14:30".
                                    String _den_datumu = _d.Day.ToString() + "." + _d.Month.ToString() + "." + _d.Year.ToString();
                                    minuta = _d.Minute.ToString();
                                    if (minuta.Length == 1)
                                        minuta = "0" + minuta;

                                    if ((bool)ds.Tables["Parametry"].Rows[0]["za_obdobi"])
                                        _w.Worksheets[i_list].Cells[k, 36].PutValue(" Datum: " + _den_datumu + "   Čas: " + _d.Hour.ToString() + ":" + minuta);
                                    else
                                        _w.Worksheets[i_list].Cells[k, 16].PutValue(" Datum: " + _den_datumu + "   Čas: " + _d.Hour.ToString() + ":" + minuta);
                                }

                                #endregion

                                #region okoli

                                // oblast covers row 1 across the full width of the current layout,
                                // so a single horizontal rule can be drawn along its top edge,
                                // between the logo line and the date line.
                                Aspose.Cells.Range oblast = null;

                                if ((bool)ds.Tables["Parametry"].Rows[0]["za_obdobi"])
                                    oblast = _ws.Cells.CreateRange(k, 0, 1, 38);
                                else
                                    oblast = _ws.Cells.CreateRange(k, 0, 1, 18);

                                // Only the top outline gets a medium black line; bottom, left and
                                // right are set to None, which leaves a single horizontal rule and
                                // no box around the row.
                                oblast.SetOutlineBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                                oblast.SetOutlineBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.None, Color.Black);
                                oblast.SetOutlineBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.None, Color.Black);
                                oblast.SetOutlineBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.None, Color.Black);

                                #endregion okoli

                                #region zahlavi Sestavy

                                // The cursor moves to row 2 for the report title. The style is
                                // applied first, then the value, then the merge that spans the
                                // layout width.
                                k++;
                                _w.Worksheets[i_list].Cells[k, 1].SetStyle(_styleStavba);
                                _w.Worksheets[i_list].Cells[k, 1].PutValue("Výrobní kalkulace");
                                // The title is written in column 1, where the merge starts; it
                                // spans 37 or 17 columns, so it reaches exactly to the last column
                                // (37 or 17).
                                if ((bool)ds.Tables["Parametry"].Rows[0]["za_obdobi"])
                                    _w.Worksheets[i_list].Cells.Merge(k, 1, 1, 37, false);
                                else
                                    _w.Worksheets[i_list].Cells.Merge(k, 1, 1, 17, false);

                                // Row 3 holds the "Stavba:" line from Zakazka row 0, which must
                                // exist because Rows[0] is read directly. Each part is appended
                                // only if present, not DBNull and non-empty: znacka "S-01" and
                                // nazev "Hall" give "Stavba:  S-01 Hall"; with only nazev the text
                                // is "Stavba:   Hall"; with neither it stays "Stavba:  ". The
                                // result is merged across the same width as the title.
                                k++;
                                string str = "Stavba:  ";
                                if ((ds.Tables["Zakazka"].Rows[0]["znacka"] != null) && (ds.Tables["Zakazka"].Rows[0]["znacka"] != System.DBNull.Value) && (ds.Tables["Zakazka"].Rows[0]["znacka"].ToString().Length != 0))
                                    str = str + ds.Tables["Zakazka"].Rows[0]["znacka"].ToString();
                                if ((ds.Tables["Zakazka"].Rows[0]["nazev"] != null) && (ds.Tables["Zakazka"].Rows[0]["nazev"] != System.DBNull.Value) && (ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Length != 0))
                                    str = str + " " + ds.Tables["Zakazka"].Rows[0]["nazev"].ToString();
                                _w.Worksheets[i_list].Cells[k, 1].SetStyle(_style_zahlavi_titulek_celeho_dokladu);
                                _w.Worksheets[i_list].Cells[k, 1].PutValue(str);
                                if ((bool)ds.Tables["Parametry"].Rows[0]["za_obdobi"])
                                    _w.Worksheets[i_list].Cells.Merge(k, 1, 1, 37, false);
                                else
                                    _w.Worksheets[i_list].Cells.Merge(k, 1, 1, 17, false);

                                #endregion zahlavi Sestavy

                                #region titulky

                                // Two increments skip row 4, the 3-unit spacer, and land on row 5
                                // for the column titles.
                                k++;
                                k++;
                                // Columns 1 to 9 carry the same nine titles in both layouts, and
                                // the item loop below writes into exactly these indexes: 1
                                // por_cislo, 2 znacka, 3 nazev, 4 mj, 5 mnozstvi, 6 joc, 7 oc, 8
                                // jnc and 9 nc. Object, StavebniDily and totals rows use only 3, 7
                                // and 9 of them.
                                _w.Worksheets[i_list].Cells[k, 1].SetStyle(_style_titulek_atributu);
                                _w.Worksheets[i_list].Cells[k, 1].PutValue("P.Č.");
                                _w.Worksheets[i_list].Cells[k, 2].SetStyle(_style_titulek_atributu);
                                _w.Worksheets[i_list].Cells[k, 2].PutValue("Kód položky");
                                _w.Worksheets[i_list].Cells[k, 3].SetStyle(_style_titulek_atributu);
                                _w.Worksheets[i_list].Cells[k, 3].PutValue("Popis");
                                _w.Worksheets[i_list].Cells[k, 4].SetStyle(_style_titulek_atributu);
                                _w.Worksheets[i_list].Cells[k, 4].PutValue("MJ");
                                _w.Worksheets[i_list].Cells[k, 5].SetStyle(_style_titulek_atributu);
                                _w.Worksheets[i_list].Cells[k, 5].PutValue("Množství");
                                _w.Worksheets[i_list].Cells[k, 6].SetStyle(_style_titulek_atributu);
                                _w.Worksheets[i_list].Cells[k, 6].PutValue("Odbytová cena jedn.");
                                _w.Worksheets[i_list].Cells[k, 7].SetStyle(_style_titulek_atributu);
                                _w.Worksheets[i_list].Cells[k, 7].PutValue("Odbytová cena celkem");
                                _w.Worksheets[i_list].Cells[k, 8].SetStyle(_style_titulek_atributu);
                                _w.Worksheets[i_list].Cells[k, 8].PutValue("Celkové náklady jedn.");
                                _w.Worksheets[i_list].Cells[k, 9].SetStyle(_style_titulek_atributu);
                                _w.Worksheets[i_list].Cells[k, 9].PutValue("Celkové náklady celkem");
                                // The period layout adds 28 columns, 10 to 37. Columns 10 to 21
                                // form three groups of four (total, period, remaining), each a
                                // quantity and price pair for Provedeno followed by one for
                                // Fakturovano. Columns 22 to 29 hold eight cost categories for the
                                // period and 30 to 37 the same eight as totals. These indexes must
                                // stay in step with the object, StavebniDily, item and totals rows
                                // further down.
                                if ((bool)ds.Tables["Parametry"].Rows[0]["za_obdobi"])
                                {
                                    _w.Worksheets[i_list].Cells[k, 10].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 10].PutValue("Provedeno celkem množství");
                                    _w.Worksheets[i_list].Cells[k, 11].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 11].PutValue("Provedeno celkem NC");
                                    _w.Worksheets[i_list].Cells[k, 12].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 12].PutValue("Fakturováno celkem množství");
                                    _w.Worksheets[i_list].Cells[k, 13].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 13].PutValue("Fakturováno celkem OC");
                                    _w.Worksheets[i_list].Cells[k, 14].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 14].PutValue("Provedeno období množství");
                                    _w.Worksheets[i_list].Cells[k, 15].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 15].PutValue("Provedeno období NC");
                                    _w.Worksheets[i_list].Cells[k, 16].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 16].PutValue("Fakturováno období množství");
                                    _w.Worksheets[i_list].Cells[k, 17].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 17].PutValue("Fakturováno období OC");
                                    _w.Worksheets[i_list].Cells[k, 18].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 18].PutValue("Provedeno zbývá množství");
                                    _w.Worksheets[i_list].Cells[k, 19].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 19].PutValue("Provedeno zbývá NC");
                                    _w.Worksheets[i_list].Cells[k, 20].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 20].PutValue("Fakturováno zbývá množství");
                                    _w.Worksheets[i_list].Cells[k, 21].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 21].PutValue("Fakturováno zbývá OC");
                                    _w.Worksheets[i_list].Cells[k, 22].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 22].PutValue("Materiál období");
                                    _w.Worksheets[i_list].Cells[k, 23].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 23].PutValue("Mzdy a odvody období");
                                    _w.Worksheets[i_list].Cells[k, 24].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 24].PutValue("Stroje období");
                                    _w.Worksheets[i_list].Cells[k, 25].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 25].PutValue("Doprava období");
                                    _w.Worksheets[i_list].Cells[k, 26].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 26].PutValue("Režie období");
                                    _w.Worksheets[i_list].Cells[k, 27].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 27].PutValue("Ostatní období");
                                    _w.Worksheets[i_list].Cells[k, 28].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 28].PutValue("Subdodávky období");
                                    _w.Worksheets[i_list].Cells[k, 29].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 29].PutValue("Zisk období");
                                    _w.Worksheets[i_list].Cells[k, 30].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 30].PutValue("Materiál celkem");
                                    _w.Worksheets[i_list].Cells[k, 31].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 31].PutValue("Mzdy + odvody celkem");
                                    _w.Worksheets[i_list].Cells[k, 32].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 32].PutValue("Stroje celkem");
                                    _w.Worksheets[i_list].Cells[k, 33].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 33].PutValue("Doprava celkem");
                                    _w.Worksheets[i_list].Cells[k, 34].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 34].PutValue("Režie celkem");
                                    _w.Worksheets[i_list].Cells[k, 35].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 35].PutValue("Ostatní");
                                    _w.Worksheets[i_list].Cells[k, 36].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 36].PutValue("Subdodávky");
                                    _w.Worksheets[i_list].Cells[k, 37].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 37].PutValue("Zisk celkem");
                                    // k moves to row 6, the column-number row. The title style is
                                    // switched to 7 pt bold only after every title cell on row 5
                                    // has been styled, and the style object is not used again
                                    // after this row.
                                    k++;
                                    _style_titulek_atributu.Font.Size = 7;
                                    _style_titulek_atributu.Font.IsBold = true;
                                    _w.Worksheets[i_list].Cells[k, 1].SetStyle(_style_titulek_atributu);
                                    // Each number cell holds its own column index as text, so
                                    // column 1 shows "1" and column 37 shows "37"; the values are
                                    // strings, not numbers.
                                    _w.Worksheets[i_list].Cells[k, 1].PutValue("1");
                                    _w.Worksheets[i_list].Cells[k, 2].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 2].PutValue("2");
                                    _w.Worksheets[i_list].Cells[k, 3].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 3].PutValue("3");
                                    _w.Worksheets[i_list].Cells[k, 4].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 4].PutValue("4");
                                    _w.Worksheets[i_list].Cells[k, 5].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 5].PutValue("5");
                                    _w.Worksheets[i_list].Cells[k, 6].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 6].PutValue("6");
                                    _w.Worksheets[i_list].Cells[k, 7].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 7].PutValue("7");
                                    _w.Worksheets[i_list].Cells[k, 8].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 8].PutValue("8");
                                    _w.Worksheets[i_list].Cells[k, 9].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 9].PutValue("9");
                                    _w.Worksheets[i_list].Cells[k, 10].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 10].PutValue("10");
                                    _w.Worksheets[i_list].Cells[k, 11].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 11].PutValue("11");
                                    _w.Worksheets[i_list].Cells[k, 12].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 12].PutValue("12");
                                    _w.Worksheets[i_list].Cells[k, 13].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 13].PutValue("13");
                                    _w.Worksheets[i_list].Cells[k, 14].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 14].PutValue("14");
                                    _w.Worksheets[i_list].Cells[k, 15].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 15].PutValue("15");
                                    _w.Worksheets[i_list].Cells[k, 16].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 16].PutValue("16");
                                    _w.Worksheets[i_list].Cells[k, 17].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 17].PutValue("17");
                                    _w.Worksheets[i_list].Cells[k, 18].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 18].PutValue("18");
                                    _w.Worksheets[i_list].Cells[k, 19].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 19].PutValue("19");
                                    _w.Worksheets[i_list].Cells[k, 20].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 20].PutValue("20");
                                    _w.Worksheets[i_list].Cells[k, 21].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 21].PutValue("21");
                                    _w.Worksheets[i_list].Cells[k, 22].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 22].PutValue("22");
                                    _w.Worksheets[i_list].Cells[k, 23].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 23].PutValue("23");
                                    _w.Worksheets[i_list].Cells[k, 24].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 24].PutValue("24");
                                    _w.Worksheets[i_list].Cells[k, 25].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 25].PutValue("25");
                                    _w.Worksheets[i_list].Cells[k, 26].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 26].PutValue("26");
                                    _w.Worksheets[i_list].Cells[k, 27].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 27].PutValue("27");
                                    _w.Worksheets[i_list].Cells[k, 28].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 28].PutValue("28");
                                    _w.Worksheets[i_list].Cells[k, 29].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 29].PutValue("29");
                                    _w.Worksheets[i_list].Cells[k, 30].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 30].PutValue("30");
                                    _w.Worksheets[i_list].Cells[k, 31].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 31].PutValue("31");
                                    _w.Worksheets[i_list].Cells[k, 32].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 32].PutValue("32");
                                    _w.Worksheets[i_list].Cells[k, 33].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 33].PutValue("33");
                                    _w.Worksheets[i_list].Cells[k, 34].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 34].PutValue("34");
                                    _w.Worksheets[i_list].Cells[k, 35].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 35].PutValue("35");
                                    _w.Worksheets[i_list].Cells[k, 36].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 36].PutValue("36");
                                    _w.Worksheets[i_list].Cells[k, 37].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 37].PutValue("37");
                                }
                                else
                                {
                                    // Non-period titles add only the eight total cost categories
                                    // in columns 10 to 17, matching the cena_ values the
                                    // non-period branches below write into those columns.
                                    _w.Worksheets[i_list].Cells[k, 10].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 10].PutValue("Materiál celkem");
                                    _w.Worksheets[i_list].Cells[k, 11].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 11].PutValue("Mzdy + odvody celkem");
                                    _w.Worksheets[i_list].Cells[k, 12].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 12].PutValue("Stroje celkem");
                                    _w.Worksheets[i_list].Cells[k, 13].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 13].PutValue("Doprava celkem");
                                    _w.Worksheets[i_list].Cells[k, 14].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 14].PutValue("Režie celkem");
                                    _w.Worksheets[i_list].Cells[k, 15].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 15].PutValue("Ostatní");
                                    _w.Worksheets[i_list].Cells[k, 16].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 16].PutValue("Subdodávky");
                                    _w.Worksheets[i_list].Cells[k, 17].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 17].PutValue("Zisk celkem");

                                    // Same column-number row as in the period branch, again after
                                    // the titles were styled, but ending at column 17.
                                    k++;
                                    _style_titulek_atributu.Font.Size = 7;
                                    _style_titulek_atributu.Font.IsBold = true;
                                    _w.Worksheets[i_list].Cells[k, 1].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 1].PutValue("1");
                                    _w.Worksheets[i_list].Cells[k, 2].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 2].PutValue("2");
                                    _w.Worksheets[i_list].Cells[k, 3].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 3].PutValue("3");
                                    _w.Worksheets[i_list].Cells[k, 4].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 4].PutValue("4");
                                    _w.Worksheets[i_list].Cells[k, 5].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 5].PutValue("5");
                                    _w.Worksheets[i_list].Cells[k, 6].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 6].PutValue("6");
                                    _w.Worksheets[i_list].Cells[k, 7].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 7].PutValue("7");
                                    _w.Worksheets[i_list].Cells[k, 8].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 8].PutValue("8");
                                    _w.Worksheets[i_list].Cells[k, 9].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 9].PutValue("9");
                                    _w.Worksheets[i_list].Cells[k, 10].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 10].PutValue("10");
                                    _w.Worksheets[i_list].Cells[k, 11].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 11].PutValue("11");
                                    _w.Worksheets[i_list].Cells[k, 12].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 12].PutValue("12");
                                    _w.Worksheets[i_list].Cells[k, 13].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 13].PutValue("13");
                                    _w.Worksheets[i_list].Cells[k, 14].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 14].PutValue("14");
                                    _w.Worksheets[i_list].Cells[k, 15].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 15].PutValue("15");
                                    _w.Worksheets[i_list].Cells[k, 16].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 16].PutValue("16");
                                    _w.Worksheets[i_list].Cells[k, 17].SetStyle(_style_titulek_atributu);
                                    _w.Worksheets[i_list].Cells[k, 17].PutValue("17");
                                }
                                // k is 6 here, so this fits the column-number row, which was given
                                // height 8 earlier; the autofit recomputes that row's height from
                                // its 7 pt bold content.
                                _w.Worksheets[i_list].AutoFitRow(k);

                                // Panes are frozen at cell A8, zero-based row 7, so the seven
                                // header rows stay in view while scrolling through data. The
                                // numeric arguments differ with the layout and equal its last
                                // column index, 37 or 17.
                                if ((bool)ds.Tables["Parametry"].Rows[0]["za_obdobi"])
                                    _ws.FreezePanes("A8", 37, 1);
                                else
                                    _ws.FreezePanes("A8", 17, 1);

                                #endregion titulky

                                #region datova tabulka

                                // Two increments leave row 7 empty and put the first object row on
                                // row 8, directly under the frozen area.
                                k++;
                                k++;
                                // Holds f_posledni_uroven_OBJ of the current object. When true the
                                // object lists its own Polozky rows under its summary row; when
                                // false only the summary row is written. Missing, DBNull or empty
                                // values count as false.
                                bool _bcn_se_uroven_obj = false;


                                //pocty desetinnych mist
                                int id_objektu = 0, k_vety_sd = 0;
                                // Decimal counts come from Zakazka row 0: one for prices and one
                                // for quantities, both passed to nastavDesMista inside the item
                                // loop. Convert.ToByte throws for DBNull, for negative values and
                                // for values above 255, and nothing here catches that exception.
                                Byte _pocet_des_mist_cena = System.Convert.ToByte(ds.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr"]);
                                Byte _pocet_des_mist_mnozstvi = System.Convert.ToByte(ds.Tables["Zakazka"].Rows[0]["pocet_des_mnoz_pr_cerp"]);

                                // Objects are handled in the row order of the Objekty table. Each
                                // object that passes the filter gets one summary row at the
                                // current cursor and, if it is a leaf, its StavebniDily header
                                // rows and item rows below it.
                                foreach (DataRow row_obj in ds.Tables["Objekty"].Rows)
                                {
                                    // str is reused as the name of the column being read, so the
                                    // null checks and the read that follows them use the same key;
                                    // changing one assignment changes every use of it until the
                                    // next assignment.
                                    str = "k_vety_OBJ";
                                    // Missing, DBNull or empty k_vety_OBJ yields id 0, which the
                                    // Select filters below then use like any other key.
                                    if ((row_obj[str] != null) && (row_obj[str] != System.DBNull.Value) && (row_obj[str].ToString().Length != 0))
                                        id_objektu = System.Convert.ToInt32(row_obj[str]);
                                    else
                                        id_objektu = 0;
                                    str = "f_posledni_uroven_OBJ";
                                    if ((row_obj[str] != null) && (row_obj[str] != System.DBNull.Value) && (row_obj[str].ToString().Length != 0))
                                        _bcn_se_uroven_obj = System.Convert.ToBoolean(row_obj[str]);
                                    else
                                        _bcn_se_uroven_obj = false;
                                    // The skip filter applies only when za_obdobi and
                                    // jen_cerpane_pol are both true. In every other combination
                                    // every object gets a row, even one with no items at all.
                                    if ((bool)ds.Tables["Parametry"].Rows[0]["za_obdobi"] && (bool)ds.Tables["Parametry"].Rows[0]["jen_cerpane_pol"])
                                    {
                                        if (_bcn_se_uroven_obj)
                                        {
                                            // For a leaf object the check is direct: Select with
                                            // "k_vety_OBJ_pol = " plus the id returns the object's
                                            // item rows, and an empty result skips it. continue
                                            // jumps past all writes and past the k++ below, so a
                                            // skipped object leaves no blank row behind and the
                                            // next object takes its place.
                                            if (ds.Tables["Polozky"].Select("k_vety_OBJ_pol = " + id_objektu).Length == 0)
                                                continue;
                                        }
                                        else
                                        {
                                            // For a non-leaf object the decision is left to
                                            // existujePolozkaPodObjektem with the same id and
                                            // DataSet; a false result skips the object in the same
                                            // way, without using any sheet row.
                                            if (!existujePolozkaPodObjektem(id_objektu, ds))
                                                continue;
                                        }
                                    }

                                    // Object rows use the summary style at 8 pt bold, left-aligned
                                    // for the name in column 3; alignment flips to right right
                                    // after the name cell is styled, so all numeric cells of the
                                    // row end up right-aligned.
                                    _style_atribut.HorizontalAlignment = TextAlignmentType.Left;
                                    _style_atribut.Font.Size = 8;
                                    _style_atribut.Font.IsBold = true;
                                    string znacka = "";
                                    string nazev = "";
                                    str = "znacka";
                                    if ((row_obj[str] != null) && (row_obj[str] != System.DBNull.Value) && (row_obj[str].ToString().Length != 0))
                                        znacka = row_obj[str].ToString();
                                    str = "nazev";
                                    if ((row_obj[str] != null) && (row_obj[str] != System.DBNull.Value) && (row_obj[str].ToString().Length != 0))
                                        nazev = row_obj[str].ToString();

                                    _w.Worksheets[i_list].Cells[k, 3].SetStyle(_style_atribut);
                                    // The name cell always gets znacka, one space and nazev, even
                                    // when a part is empty: znacka "SO 01" and nazev "Road" give
                                    // "SO 01 Road", a missing znacka gives " Road", and with both
                                    // missing the cell holds a single space.
                                    _w.Worksheets[i_list].Cells[k, 3].PutValue(znacka + " " + nazev);
                                    _style_atribut.HorizontalAlignment = TextAlignmentType.Right;

                                    // Every value cell follows one pattern: the value is written
                                    // only when the column is non-null, not DBNull and non-empty,
                                    // but SetStyle runs in every case, so empty cells still carry
                                    // fill and number format. Convert.ToDecimal throws if a
                                    // present value is not numeric. Columns 7 and 9 take the
                                    // object's oc and nc.
                                    str = "oc";
                                    if ((row_obj[str] != null) && (row_obj[str] != System.DBNull.Value) && (row_obj[str].ToString().Length != 0))
                                        _w.Worksheets[i_list].Cells[k, 7].PutValue(System.Convert.ToDecimal(row_obj[str]));
                                    _w.Worksheets[i_list].Cells[k, 7].SetStyle(_style_atribut);
                                    str = "nc";
                                    if ((row_obj[str] != null) && (row_obj[str] != System.DBNull.Value) && (row_obj[str].ToString().Length != 0))
                                        _w.Worksheets[i_list].Cells[k, 9].PutValue(System.Convert.ToDecimal(row_obj[str]));
                                    _w.Worksheets[i_list].Cells[k, 9].SetStyle(_style_atribut);
                                    // In the period layout object rows fill only the price columns
                                    // 11, 13, 15, 17, 19 and 21, leaving the even quantity columns
                                    // empty, and then the sixteen cost columns 22 to 37.
                                    if ((bool)ds.Tables["Parametry"].Rows[0]["za_obdobi"])
                                    {

                                        // Each of these column names must exist in Objekty: the
                                        // DataRow indexer throws for an unknown name instead of
                                        // returning null, so the null check only covers missing
                                        // values, not missing columns.
                                        str = "z_provedeno_cena";
                                        if ((row_obj[str] != null) && (row_obj[str] != System.DBNull.Value) && (row_obj[str].ToString().Length != 0))
                                            _w.Worksheets[i_list].Cells[k, 11].PutValue(System.Convert.ToDecimal(row_obj[str]));
                                        _w.Worksheets[i_list].Cells[k, 11].SetStyle(_style_atribut);
                                        str = "z_fakturovano_cena";
                                        if ((row_obj[str] != null) && (row_obj[str] != System.DBNull.Value) && (row_obj[str].ToString().Length != 0))
                                            _w.Worksheets[i_list].Cells[k, 13].PutValue(System.Convert.ToDecimal(row_obj[str]));
                                        _w.Worksheets[i_list].Cells[k, 13].SetStyle(_style_atribut);

                                        str = "z_provedeno_cena_obd";
                                        if ((row_obj[str] != null) && (row_obj[str] != System.DBNull.Value) && (row_obj[str].ToString().Length != 0))
                                            _w.Worksheets[i_list].Cells[k, 15].PutValue(System.Convert.ToDecimal(row_obj[str]));
                                        _w.Worksheets[i_list].Cells[k, 15].SetStyle(_style_atribut);
                                        str = "z_fakturovano_cena_obd";
                                        if ((row_obj[str] != null) && (row_obj[str] != System.DBNull.Value) && (row_obj[str].ToString().Length != 0))
                                            _w.Worksheets[i_list].Cells[k, 17].PutValue(System.Convert.ToDecimal(row_obj[str]));
                                        _w.Worksheets[i_list].Cells[k, 17].SetStyle(_style_atribut);


                                        str = "z_provedeno_cena_zbyva";
                                        if ((row_obj[str] != null) && (row_obj[str] != System.DBNull.Value) && (row_obj[str].ToString().Length != 0))
                                            _w.Worksheets[i_list].Cells[k, 19].PutValue(System.Convert.ToDecimal(row_obj[str]));
                                        _w.Worksheets[i_list].Cells[k, 19].SetStyle(_style_atribut);
                                        str = "z_fakturovano_cena_zbyva";
                                        if ((row_obj[str] != null) && (row_obj[str] != System.DBNull.Value) && (row_obj[str].ToString().Length != 0))
                                            _w.Worksheets[i_list].Cells[k, 21].PutValue(System.Convert.ToDecimal(row_obj[str]));
                                        _w.Worksheets[i_list].Cells[k, 21].SetStyle(_style_atribut);
                                        // Columns 22 to 29 take the obdobi_ values in a fixed
                                        // category order: Materialy, Mzdy, Stroje, Doprava, Rezie,
                                        // Ostatni, Subd, zisk. Columns 30 to 37 repeat that order
                                        // with the cena_ values. Items, StavebniDily rows and the
                                        // totals row use the same order and indexes.
                                        str = "obdobi_Materialy";
                                        if ((row_obj[str] != null) && (row_obj[str] != System.DBNull.Value) && (row_obj[str].ToString().Length != 0))
                                            _w.Worksheets[i_list].Cells[k, 22].PutValue(System.Convert.ToDecimal(row_obj[str]));
                                        _w.Worksheets[i_list].Cells[k, 22].SetStyle(_style_atribut);
                                        str = "obdobi_Mzdy";
                                        if ((row_obj[str] != null) && (row_obj[str] != System.DBNull.Value) && (row_obj[str].ToString().Length != 0))
                                            _w.Worksheets[i_list].Cells[k, 23].PutValue(System.Convert.ToDecimal(row_obj[str]));
                                        _w.Worksheets[i_list].Cells[k, 23].SetStyle(_style_atribut);
                                        str = "obdobi_Stroje";
                                        if ((row_obj[str] != null) && (row_obj[str] != System.DBNull.Value) && (row_obj[str].ToString().Length != 0))
                                            _w.Worksheets[i_list].Cells[k, 24].PutValue(System.Convert.ToDecimal(row_obj[str]));
                                        _w.Worksheets[i_list].Cells[k, 24].SetStyle(_style_atribut);
                                        str = "obdobi_Doprava";
                                        if ((row_obj[str] != null) && (row_obj[str] != System.DBNull.Value) && (row_obj[str].ToString().Length != 0))
                                            _w.Worksheets[i_list].Cells[k, 25].PutValue(System.Convert.ToDecimal(row_obj[str]));
                                        _w.Worksheets[i_list].Cells[k, 25].SetStyle(_style_atribut);
                                        str = "obdobi_Rezie";
                                        if ((row_obj[str] != null) && (row_obj[str] != System.DBNull.Value) && (row_obj[str].ToString().Length != 0))
                                            _w.Worksheets[i_list].Cells[k, 26].PutValue(System.Convert.ToDecimal(row_obj[str]));
                                        _w.Worksheets[i_list].Cells[k, 26].SetStyle(_style_atribut);
                                        str = "obdobi_Ostatni";
                                        if ((row_obj[str] != null) && (row_obj[str] != System.DBNull.Value) && (row_obj[str].ToString().Length != 0))
                                            _w.Worksheets[i_list].Cells[k, 27].PutValue(System.Convert.ToDecimal(row_obj[str]));
                                        _w.Worksheets[i_list].Cells[k, 27].SetStyle(_style_atribut);
                                        str = "obdobi_Subd";
                                        if ((row_obj[str] != null) && (row_obj[str] != System.DBNull.Value) && (row_obj[str].ToString().Length != 0))
                                            _w.Worksheets[i_list].Cells[k, 28].PutValue(System.Convert.ToDecimal(row_obj[str]));
                                        _w.Worksheets[i_list].Cells[k, 28].SetStyle(_style_atribut);
                                        str = "obdobi_zisk";
                                        if ((row_obj[str] != null) && (row_obj[str] != System.DBNull.Value) && (row_obj[str].ToString().Length != 0))
                                            _w.Worksheets[i_list].Cells[k, 29].PutValue(System.Convert.ToDecimal(row_obj[str]));
                                        _w.Worksheets[i_list].Cells[k, 29].SetStyle(_style_atribut);

                                        str = "cena_Materialy";
                                        if ((row_obj[str] != null) && (row_obj[str] != System.DBNull.Value) && (row_obj[str].ToString().Length != 0))
                                            _w.Worksheets[i_list].Cells[k, 30].PutValue(System.Convert.ToDecimal(row_obj[str]));
                                        _w.Worksheets[i_list].Cells[k, 30].SetStyle(_style_atribut);
                                        str = "cena_Mzdy";
                                        if ((row_obj[str] != null) && (row_obj[str] != System.DBNull.Value) && (row_obj[str].ToString().Length != 0))
                                            _w.Worksheets[i_list].Cells[k, 31].PutValue(System.Convert.ToDecimal(row_obj[str]));
                                        _w.Worksheets[i_list].Cells[k, 31].SetStyle(_style_atribut);
                                        str = "cena_Stroje";
                                        if ((row_obj[str] != null) && (row_obj[str] != System.DBNull.Value) && (row_obj[str].ToString().Length != 0))
                                            _w.Worksheets[i_list].Cells[k, 32].PutValue(System.Convert.ToDecimal(row_obj[str]));
                                        _w.Worksheets[i_list].Cells[k, 32].SetStyle(_style_atribut);
                                        str = "cena_Doprava";
                                        if ((row_obj[str] != null) && (row_obj[str] != System.DBNull.Value) && (row_obj[str].ToString().Length != 0))
                                            _w.Worksheets[i_list].Cells[k, 33].PutValue(System.Convert.ToDecimal(row_obj[str]));
                                        _w.Worksheets[i_list].Cells[k, 33].SetStyle(_style_atribut);
                                        str = "cena_Rezie";
                                        if ((row_obj[str] != null) && (row_obj[str] != System.DBNull.Value) && (row_obj[str].ToString().Length != 0))
                                            _w.Worksheets[i_list].Cells[k, 34].PutValue(System.Convert.ToDecimal(row_obj[str]));
                                        _w.Worksheets[i_list].Cells[k, 34].SetStyle(_style_atribut);
                                        str = "cena_Ostatni";
                                        if ((row_obj[str] != null) && (row_obj[str] != System.DBNull.Value) && (row_obj[str].ToString().Length != 0))
                                            _w.Worksheets[i_list].Cells[k, 35].PutValue(System.Convert.ToDecimal(row_obj[str]));
                                        _w.Worksheets[i_list].Cells[k, 35].SetStyle(_style_atribut);
                                        str = "cena_Subd";
                                        if ((row_obj[str] != null) && (row_obj[str] != System.DBNull.Value) && (row_obj[str].ToString().Length != 0))
                                            _w.Worksheets[i_list].Cells[k, 36].PutValue(System.Convert.ToDecimal(row_obj[str]));
                                        _w.Worksheets[i_list].Cells[k, 36].SetStyle(_style_atribut);
                                        str = "cena_zisk";
                                        if ((row_obj[str] != null) && (row_obj[str] != System.DBNull.Value) && (row_obj[str].ToString().Length != 0))
                                            _w.Worksheets[i_list].Cells[k, 37].PutValue(System.Convert.ToDecimal(row_obj[str]));
                                        _w.Worksheets[i_list].Cells[k, 37].SetStyle(_style_atribut);
                                    }
                                    else
                                    {
                                        // Without the period flag the same eight cena_ categories
                                        // go into columns 10 to 17, the only columns past 9 in
                                        // this layout.
                                        str = "cena_Materialy";
                                        if ((row_obj[str] != null) && (row_obj[str] != System.DBNull.Value) && (row_obj[str].ToString().Length != 0))
                                            _w.Worksheets[i_list].Cells[k, 10].PutValue(System.Convert.ToDecimal(row_obj[str]));
                                        _w.Worksheets[i_list].Cells[k, 10].SetStyle(_style_atribut);
                                        str = "cena_Mzdy";
                                        if ((row_obj[str] != null) && (row_obj[str] != System.DBNull.Value) && (row_obj[str].ToString().Length != 0))
                                            _w.Worksheets[i_list].Cells[k, 11].PutValue(System.Convert.ToDecimal(row_obj[str]));
                                        _w.Worksheets[i_list].Cells[k, 11].SetStyle(_style_atribut);
                                        str = "cena_Stroje";
                                        if ((row_obj[str] != null) && (row_obj[str] != System.DBNull.Value) && (row_obj[str].ToString().Length != 0))
                                            _w.Worksheets[i_list].Cells[k, 12].PutValue(System.Convert.ToDecimal(row_obj[str]));
                                        _w.Worksheets[i_list].Cells[k, 12].SetStyle(_style_atribut);
                                        str = "cena_Doprava";
                                        if ((row_obj[str] != null) && (row_obj[str] != System.DBNull.Value) && (row_obj[str].ToString().Length != 0))
                                            _w.Worksheets[i_list].Cells[k, 13].PutValue(System.Convert.ToDecimal(row_obj[str]));
                                        _w.Worksheets[i_list].Cells[k, 13].SetStyle(_style_atribut);
                                        str = "cena_Rezie";
                                        if ((row_obj[str] != null) && (row_obj[str] != System.DBNull.Value) && (row_obj[str].ToString().Length != 0))
                                            _w.Worksheets[i_list].Cells[k, 14].PutValue(System.Convert.ToDecimal(row_obj[str]));
                                        _w.Worksheets[i_list].Cells[k, 14].SetStyle(_style_atribut);
                                        str = "cena_Ostatni";
                                        if ((row_obj[str] != null) && (row_obj[str] != System.DBNull.Value) && (row_obj[str].ToString().Length != 0))
                                            _w.Worksheets[i_list].Cells[k, 15].PutValue(System.Convert.ToDecimal(row_obj[str]));
                                        _w.Worksheets[i_list].Cells[k, 15].SetStyle(_style_atribut);
                                        str = "cena_Subd";
                                        if ((row_obj[str] != null) && (row_obj[str] != System.DBNull.Value) && (row_obj[str].ToString().Length != 0))
                                            _w.Worksheets[i_list].Cells[k, 16].PutValue(System.Convert.ToDecimal(row_obj[str]));
                                        _w.Worksheets[i_list].Cells[k, 16].SetStyle(_style_atribut);
                                        str = "cena_zisk";
                                        if ((row_obj[str] != null) && (row_obj[str] != System.DBNull.Value) && (row_obj[str].ToString().Length != 0))
                                            _w.Worksheets[i_list].Cells[k, 17].PutValue(System.Convert.ToDecimal(row_obj[str]));
                                        _w.Worksheets[i_list].Cells[k, 17].SetStyle(_style_atribut);
                                    }

                                    // The cursor moves past the object row; for a non-leaf object
                                    // the next object row follows directly below, with no spacing
                                    // and no rule.
                                    k++;
                                    // Only leaf objects expand into item rows. This block also
                                    // writes the spacing and the closing rule, so non-leaf objects
                                    // get neither.
                                    if (_bcn_se_uroven_obj)
                                    {
                                        // Items whose k_vety_OBJ_pol equals the object id are
                                        // taken in the order Select returns them. The header logic
                                        // compares each item's k_vety_SD with the previous item's,
                                        // so items of one StavebniDily key get a single header
                                        // only when they arrive next to each other.
                                        foreach (DataRow row_pol in ds.Tables["Polozky"].Select("k_vety_OBJ_pol=" + id_objektu.ToString()))
                                        {
                                            // Set at the start of each item so that a StavebniDily
                                            // header written next has a left-aligned bold 8 pt
                                            // name. When no header follows, these settings are not
                                            // used by the item row, which is styled with
                                            // _style_atribut_2_celkem.
                                            _style_atribut.HorizontalAlignment = TextAlignmentType.Left;
                                            _style_atribut.Font.Size = 8;
                                            _style_atribut.Font.IsBold = true;

                                            //smele podkladu pro stavebni dil, pokud se lisi odel polozky
                                            if (k_vety_sd != System.Convert.ToInt32(row_pol["k_vety_SD"]))
                                            {
                                                k_vety_sd = System.Convert.ToInt32(row_pol["k_vety_SD"]);
                                                // Select on StavebniDily with "kod=" plus the key.
                                                // Each matching row writes its own header row, so
                                                // duplicate kod values give repeated headers and no
                                                // match writes nothing.
                                                foreach (DataRow row_sd in ds.Tables["StavebniDily"].Select("kod=" + k_vety_sd.ToString()))
                                                {
                                                    // The increment before writing leaves one blank row
                                                    // above each header. Trace: with the cursor at row
                                                    // 20, row 20 stays empty, the header goes to row 21,
                                                    // and the increment after it puts the item on row
                                                    // 22.
                                                    k++;
                                                    // Italics mark StavebniDily header rows; the flag is
                                                    // cleared after each header, so object rows and the
                                                    // totals row stay upright.
                                                    _style_atribut.Font.IsItalic = true;
                                                    string znacka_sd = "";
                                                    string nazev_sd = "";
                                                    str = "znacka";
                                                    if ((row_sd[str] != null) && (row_sd[str] != System.DBNull.Value) && (row_sd[str].ToString().Length != 0))
                                                        znacka_sd = row_sd[str].ToString();
                                                    str = "nazev";
                                                    if ((row_sd[str] != null) && (row_sd[str] != System.DBNull.Value) && (row_sd[str].ToString().Length != 0))
                                                        nazev_sd = row_sd[str].ToString();

                                                    // Same name pattern as object rows, znacka, one
                                                    // space and nazev, so a header always holds at least
                                                    // one space.
                                                    _w.Worksheets[i_list].Cells[k, 3].SetStyle(_style_atribut);
                                                    _w.Worksheets[i_list].Cells[k, 3].PutValue(znacka_sd + " " + nazev_sd);
                                                    _style_atribut.HorizontalAlignment = TextAlignmentType.Right;

                                                    str = "oc";
                                                    if ((row_sd[str] != null) && (row_sd[str] != System.DBNull.Value) && (row_sd[str].ToString().Length != 0))
                                                        _w.Worksheets[i_list].Cells[k, 7].PutValue(System.Convert.ToDecimal(row_sd[str]));
                                                    _w.Worksheets[i_list].Cells[k, 7].SetStyle(_style_atribut);
                                                    str = "nc";
                                                    if ((row_sd[str] != null) && (row_sd[str] != System.DBNull.Value) && (row_sd[str].ToString().Length != 0))
                                                        _w.Worksheets[i_list].Cells[k, 9].PutValue(System.Convert.ToDecimal(row_sd[str]));
                                                    _w.Worksheets[i_list].Cells[k, 9].SetStyle(_style_atribut);
                                                    // StavebniDily rows read the same z_, obdobi_ and
                                                    // cena_ column names as object rows, so that table
                                                    // must carry all of them, and their values land in
                                                    // the same columns: price columns only in the period
                                                    // layout, columns 10 to 17 otherwise.
                                                    if ((bool)ds.Tables["Parametry"].Rows[0]["za_obdobi"])
                                                    {

                                                        str = "z_provedeno_cena";
                                                        if ((row_sd[str] != null) && (row_sd[str] != System.DBNull.Value) && (row_sd[str].ToString().Length != 0))
                                                            _w.Worksheets[i_list].Cells[k, 11].PutValue(System.Convert.ToDecimal(row_sd[str]));
                                                        _w.Worksheets[i_list].Cells[k, 11].SetStyle(_style_atribut);
                                                        str = "z_fakturovano_cena";
                                                        if ((row_sd[str] != null) && (row_sd[str] != System.DBNull.Value) && (row_sd[str].ToString().Length != 0))
                                                            _w.Worksheets[i_list].Cells[k, 13].PutValue(System.Convert.ToDecimal(row_sd[str]));
                                                        _w.Worksheets[i_list].Cells[k, 13].SetStyle(_style_atribut);

                                                        str = "z_provedeno_cena_obd";
                                                        if ((row_sd[str] != null) && (row_sd[str] != System.DBNull.Value) && (row_sd[str].ToString().Length != 0))
                                                            _w.Worksheets[i_list].Cells[k, 15].PutValue(System.Convert.ToDecimal(row_sd[str]));
                                                        _w.Worksheets[i_list].Cells[k, 15].SetStyle(_style_atribut);
                                                        str = "z_fakturovano_cena_obd";
                                                        if ((row_sd[str] != null) && (row_sd[str] != System.DBNull.Value) && (row_sd[str].ToString().Length != 0))
                                                            _w.Worksheets[i_list].Cells[k, 17].PutValue(System.Convert.ToDecimal(row_sd[str]));
                                                        _w.Worksheets[i_list].Cells[k, 17].SetStyle(_style_atribut);


                                                        str = "z_provedeno_cena_zbyva";
                                                        if ((row_sd[str] != null) && (row_sd[str] != System.DBNull.Value) && (row_sd[str].ToString().Length != 0))
                                                            _w.Worksheets[i_list].Cells[k, 19].PutValue(System.Convert.ToDecimal(row_sd[str]));
                                                        _w.Worksheets[i_list].Cells[k, 19].SetStyle(_style_atribut);
                                                        str = "z_fakturovano_cena_zbyva";
                                                        if ((row_sd[str] != null) && (row_sd[str] != System.DBNull.Value) && (row_sd[str].ToString().Length != 0))
                                                            _w.Worksheets[i_list].Cells[k, 21].PutValue(System.Convert.ToDecimal(row_sd[str]));
                                                        _w.Worksheets[i_list].Cells[k, 21].SetStyle(_style_atribut);
                                                        str = "obdobi_Materialy";
                                                        if ((row_sd[str] != null) && (row_sd[str] != System.DBNull.Value) && (row_sd[str].ToString().Length != 0))
                                                            _w.Worksheets[i_list].Cells[k, 22].PutValue(System.Convert.ToDecimal(row_sd[str]));
                                                        _w.Worksheets[i_list].Cells[k, 22].SetStyle(_style_atribut);
                                                        str = "obdobi_Mzdy";
                                                        if ((row_sd[str] != null) && (row_sd[str] != System.DBNull.Value) && (row_sd[str].ToString().Length != 0))
                                                            _w.Worksheets[i_list].Cells[k, 23].PutValue(System.Convert.ToDecimal(row_sd[str]));
                                                        _w.Worksheets[i_list].Cells[k, 23].SetStyle(_style_atribut);
                                                        str = "obdobi_Stroje";
                                                        if ((row_sd[str] != null) && (row_sd[str] != System.DBNull.Value) && (row_sd[str].ToString().Length != 0))
                                                            _w.Worksheets[i_list].Cells[k, 24].PutValue(System.Convert.ToDecimal(row_sd[str]));
                                                        _w.Worksheets[i_list].Cells[k, 24].SetStyle(_style_atribut);
                                                        str = "obdobi_Doprava";
                                                        if ((row_sd[str] != null) && (row_sd[str] != System.DBNull.Value) && (row_sd[str].ToString().Length != 0))
                                                            _w.Worksheets[i_list].Cells[k, 25].PutValue(System.Convert.ToDecimal(row_sd[str]));
                                                        _w.Worksheets[i_list].Cells[k, 25].SetStyle(_style_atribut);
                                                        str = "obdobi_Rezie";
                                                        if ((row_sd[str] != null) && (row_sd[str] != System.DBNull.Value) && (row_sd[str].ToString().Length != 0))
                                                            _w.Worksheets[i_list].Cells[k, 26].PutValue(System.Convert.ToDecimal(row_sd[str]));
                                                        _w.Worksheets[i_list].Cells[k, 26].SetStyle(_style_atribut);
                                                        str = "obdobi_Ostatni";
                                                        if ((row_sd[str] != null) && (row_sd[str] != System.DBNull.Value) && (row_sd[str].ToString().Length != 0))
                                                            _w.Worksheets[i_list].Cells[k, 27].PutValue(System.Convert.ToDecimal(row_sd[str]));
                                                        _w.Worksheets[i_list].Cells[k, 27].SetStyle(_style_atribut);
                                                        str = "obdobi_Subd";
                                                        if ((row_sd[str] != null) && (row_sd[str] != System.DBNull.Value) && (row_sd[str].ToString().Length != 0))
                                                            _w.Worksheets[i_list].Cells[k, 28].PutValue(System.Convert.ToDecimal(row_sd[str]));
                                                        _w.Worksheets[i_list].Cells[k, 28].SetStyle(_style_atribut);
                                                        str = "obdobi_zisk";
                                                        if ((row_sd[str] != null) && (row_sd[str] != System.DBNull.Value) && (row_sd[str].ToString().Length != 0))
                                                            _w.Worksheets[i_list].Cells[k, 29].PutValue(System.Convert.ToDecimal(row_sd[str]));
                                                        _w.Worksheets[i_list].Cells[k, 29].SetStyle(_style_atribut);

                                                        // Total cost categories for the header row, columns
                                                        // 30 to 37, in the same order as on object rows.
                                                        str = "cena_Materialy";
                                                        if ((row_sd[str] != null) && (row_sd[str] != System.DBNull.Value) && (row_sd[str].ToString().Length != 0))
                                                            _w.Worksheets[i_list].Cells[k, 30].PutValue(System.Convert.ToDecimal(row_sd[str]));
                                                        _w.Worksheets[i_list].Cells[k, 30].SetStyle(_style_atribut);
                                                        str = "cena_Mzdy";
                                                        if ((row_sd[str] != null) && (row_sd[str] != System.DBNull.Value) && (row_sd[str].ToString().Length != 0))
                                                            _w.Worksheets[i_list].Cells[k, 31].PutValue(System.Convert.ToDecimal(row_sd[str]));
                                                        _w.Worksheets[i_list].Cells[k, 31].SetStyle(_style_atribut);
                                                        str = "cena_Stroje";
                                                        if ((row_sd[str] != null) && (row_sd[str] != System.DBNull.Value) && (row_sd[str].ToString().Length != 0))
                                                            _w.Worksheets[i_list].Cells[k, 32].PutValue(System.Convert.ToDecimal(row_sd[str]));
                                                        _w.Worksheets[i_list].Cells[k, 32].SetStyle(_style_atribut);
                                                        str = "cena_Doprava";
                                                        if ((row_sd[str] != null) && (row_sd[str] != System.DBNull.Value) && (row_sd[str].ToString().Length != 0))
                                                            _w.Worksheets[i_list].Cells[k, 33].PutValue(System.Convert.ToDecimal(row_sd[str]));
                                                        _w.Worksheets[i_list].Cells[k, 33].SetStyle(_style_atribut);
                                                        str = "cena_Rezie";
                                                        if ((row_sd[str] != null) && (row_sd[str] != System.DBNull.Value) && (row_sd[str].ToString().Length != 0))
                                                            _w.Worksheets[i_list].Cells[k, 34].PutValue(System.Convert.ToDecimal(row_sd[str]));
                                                        _w.Worksheets[i_list].Cells[k, 34].SetStyle(_style_atribut);
                                                        str = "cena_Ostatni";
                                                        if ((row_sd[str] != null) && (row_sd[str] != System.DBNull.Value) && (row_sd[str].ToString().Length != 0))
                                                            _w.Worksheets[i_list].Cells[k, 35].PutValue(System.Convert.ToDecimal(row_sd[str]));
                                                        _w.Worksheets[i_list].Cells[k, 35].SetStyle(_style_atribut);
                                                        str = "cena_Subd";
                                                        if ((row_sd[str] != null) && (row_sd[str] != System.DBNull.Value) && (row_sd[str].ToString().Length != 0))
                                                            _w.Worksheets[i_list].Cells[k, 36].PutValue(System.Convert.ToDecimal(row_sd[str]));
                                                        _w.Worksheets[i_list].Cells[k, 36].SetStyle(_style_atribut);
                                                        str = "cena_zisk";
                                                        if ((row_sd[str] != null) && (row_sd[str] != System.DBNull.Value) && (row_sd[str].ToString().Length != 0))
                                                            _w.Worksheets[i_list].Cells[k, 37].PutValue(System.Convert.ToDecimal(row_sd[str]));
                                                        _w.Worksheets[i_list].Cells[k, 37].SetStyle(_style_atribut);
                                                    }
                                                    else
                                                    {
                                                        // Non-period StavebniDily header values, the eight
                                                        // cena_ categories in columns 10 to 17.
                                                        str = "cena_Materialy";
                                                        if ((row_sd[str] != null) && (row_sd[str] != System.DBNull.Value) && (row_sd[str].ToString().Length != 0))
                                                            _w.Worksheets[i_list].Cells[k, 10].PutValue(System.Convert.ToDecimal(row_sd[str]));
                                                        _w.Worksheets[i_list].Cells[k, 10].SetStyle(_style_atribut);
                                                        str = "cena_Mzdy";
                                                        if ((row_sd[str] != null) && (row_sd[str] != System.DBNull.Value) && (row_sd[str].ToString().Length != 0))
                                                            _w.Worksheets[i_list].Cells[k, 11].PutValue(System.Convert.ToDecimal(row_sd[str]));
                                                        _w.Worksheets[i_list].Cells[k, 11].SetStyle(_style_atribut);
                                                        str = "cena_Stroje";
                                                        if ((row_sd[str] != null) && (row_sd[str] != System.DBNull.Value) && (row_sd[str].ToString().Length != 0))
                                                            _w.Worksheets[i_list].Cells[k, 12].PutValue(System.Convert.ToDecimal(row_sd[str]));
                                                        _w.Worksheets[i_list].Cells[k, 12].SetStyle(_style_atribut);
                                                        str = "cena_Doprava";
                                                        if ((row_sd[str] != null) && (row_sd[str] != System.DBNull.Value) && (row_sd[str].ToString().Length != 0))
                                                            _w.Worksheets[i_list].Cells[k, 13].PutValue(System.Convert.ToDecimal(row_sd[str]));
                                                        _w.Worksheets[i_list].Cells[k, 13].SetStyle(_style_atribut);
                                                        str = "cena_Rezie";
                                                        if ((row_sd[str] != null) && (row_sd[str] != System.DBNull.Value) && (row_sd[str].ToString().Length != 0))
                                                            _w.Worksheets[i_list].Cells[k, 14].PutValue(System.Convert.ToDecimal(row_sd[str]));
                                                        _w.Worksheets[i_list].Cells[k, 14].SetStyle(_style_atribut);
                                                        str = "cena_Ostatni";
                                                        if ((row_sd[str] != null) && (row_sd[str] != System.DBNull.Value) && (row_sd[str].ToString().Length != 0))
                                                            _w.Worksheets[i_list].Cells[k, 15].PutValue(System.Convert.ToDecimal(row_sd[str]));
                                                        _w.Worksheets[i_list].Cells[k, 15].SetStyle(_style_atribut);
                                                        str = "cena_Subd";
                                                        if ((row_sd[str] != null) && (row_sd[str] != System.DBNull.Value) && (row_sd[str].ToString().Length != 0))
                                                            _w.Worksheets[i_list].Cells[k, 16].PutValue(System.Convert.ToDecimal(row_sd[str]));
                                                        _w.Worksheets[i_list].Cells[k, 16].SetStyle(_style_atribut);
                                                        str = "cena_zisk";
                                                        if ((row_sd[str] != null) && (row_sd[str] != System.DBNull.Value) && (row_sd[str].ToString().Length != 0))
                                                            _w.Worksheets[i_list].Cells[k, 17].PutValue(System.Convert.ToDecimal(row_sd[str]));
                                                        _w.Worksheets[i_list].Cells[k, 17].SetStyle(_style_atribut);
                                                    }

                                                    // Clearing italics and advancing the cursor inside
                                                    // the loop over matching StavebniDily rows makes
                                                    // each header end on its own row, so the next
                                                    // header, or the item itself, starts below it.
                                                    _style_atribut.Font.IsItalic = false;
                                                    k++;
                                                }
                                            }

                                            // Item rows switch the alignment of the shared item
                                            // style cell by cell: centred for por_cislo, right for
                                            // znacka, left for nazev, centred for mj, then right
                                            // for every number. por_cislo, znacka, nazev and mj
                                            // are written as text through ToString.
                                            _style_atribut_2_celkem.HorizontalAlignment = TextAlignmentType.Center;
                                            str = "por_cislo";
                                            if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                _w.Worksheets[i_list].Cells[k, 1].PutValue(row_pol[str].ToString());
                                            _w.Worksheets[i_list].Cells[k, 1].SetStyle(_style_atribut_2_celkem);
                                            _style_atribut_2_celkem.HorizontalAlignment = TextAlignmentType.Right;
                                            str = "znacka";
                                            if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                _w.Worksheets[i_list].Cells[k, 2].PutValue(row_pol[str].ToString());
                                            _w.Worksheets[i_list].Cells[k, 2].SetStyle(_style_atribut_2_celkem);
                                            _style_atribut_2_celkem.HorizontalAlignment = TextAlignmentType.Left;
                                            str = "nazev";
                                            if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                _w.Worksheets[i_list].Cells[k, 3].PutValue(row_pol[str].ToString());
                                            _w.Worksheets[i_list].Cells[k, 3].SetStyle(_style_atribut_2_celkem);
                                            _style_atribut_2_celkem.HorizontalAlignment = TextAlignmentType.Center;
                                            str = "mj";
                                            if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                _w.Worksheets[i_list].Cells[k, 4].PutValue(row_pol[str].ToString());
                                            _w.Worksheets[i_list].Cells[k, 4].SetStyle(_style_atribut_2_celkem);
                                            _style_atribut_2_celkem.HorizontalAlignment = TextAlignmentType.Right;

                                            //ulozeni formatu desetinnych pro sloupce množství mj a cen
                                            _style_atribut_2_celkem.Custom = nastavDesMista(_pocet_des_mist_mnozstvi);
                                            str = "mnozstvi";
                                            if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                _w.Worksheets[i_list].Cells[k, 5].PutValue(System.Convert.ToDecimal(row_pol[str]));
                                            _w.Worksheets[i_list].Cells[k, 5].SetStyle(_style_atribut_2_celkem);


                                            // The price format set here stays in force for the
                                            // rest of the row, so in the period layout the
                                            // quantity columns 10, 12, 14, 16, 18 and 20 are
                                            // styled with the price decimal count. The next item
                                            // sets the quantity format again before column 5.
                                            _style_atribut_2_celkem.Custom = nastavDesMista(_pocet_des_mist_cena);
                                            str = "joc";
                                            if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                _w.Worksheets[i_list].Cells[k, 6].PutValue(System.Convert.ToDecimal(row_pol[str]));
                                            _w.Worksheets[i_list].Cells[k, 6].SetStyle(_style_atribut_2_celkem);
                                            str = "oc";
                                            if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                _w.Worksheets[i_list].Cells[k, 7].PutValue(System.Convert.ToDecimal(row_pol[str]));
                                            _w.Worksheets[i_list].Cells[k, 7].SetStyle(_style_atribut_2_celkem);
                                            str = "jnc";
                                            if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                _w.Worksheets[i_list].Cells[k, 8].PutValue(System.Convert.ToDecimal(row_pol[str]));
                                            _w.Worksheets[i_list].Cells[k, 8].SetStyle(_style_atribut_2_celkem);
                                            str = "nc";
                                            if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                _w.Worksheets[i_list].Cells[k, 9].PutValue(System.Convert.ToDecimal(row_pol[str]));
                                            _w.Worksheets[i_list].Cells[k, 9].SetStyle(_style_atribut_2_celkem);

                                            // Unlike object and StavebniDily rows, item rows in
                                            // the period layout also fill the quantity columns 10,
                                            // 12, 14, 16, 18 and 20, with z_provedeno,
                                            // z_fakturovano and their _obd and _zbyva variants.
                                            if ((bool)ds.Tables["Parametry"].Rows[0]["za_obdobi"])
                                            {
                                                str = "z_provedeno";
                                                if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                    _w.Worksheets[i_list].Cells[k, 10].PutValue(System.Convert.ToDecimal(row_pol[str]));
                                                _w.Worksheets[i_list].Cells[k, 10].SetStyle(_style_atribut_2_celkem);
                                                str = "z_provedeno_cena";
                                                if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                    _w.Worksheets[i_list].Cells[k, 11].PutValue(System.Convert.ToDecimal(row_pol[str]));
                                                _w.Worksheets[i_list].Cells[k, 11].SetStyle(_style_atribut_2_celkem);
                                                str = "z_fakturovano";
                                                if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                    _w.Worksheets[i_list].Cells[k, 12].PutValue(System.Convert.ToDecimal(row_pol[str]));
                                                _w.Worksheets[i_list].Cells[k, 12].SetStyle(_style_atribut_2_celkem);
                                                str = "z_fakturovano_cena";
                                                if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                    _w.Worksheets[i_list].Cells[k, 13].PutValue(System.Convert.ToDecimal(row_pol[str]));
                                                _w.Worksheets[i_list].Cells[k, 13].SetStyle(_style_atribut_2_celkem);

                                                // Columns 14 to 17 hold the period values and 18 to
                                                // 21 the remaining ones, each as a quantity then
                                                // price pair for provedeno and then for fakturovano.
                                                str = "z_provedeno_obd";
                                                if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                    _w.Worksheets[i_list].Cells[k, 14].PutValue(System.Convert.ToDecimal(row_pol[str]));
                                                _w.Worksheets[i_list].Cells[k, 14].SetStyle(_style_atribut_2_celkem);
                                                str = "z_provedeno_cena_obd";
                                                if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                    _w.Worksheets[i_list].Cells[k, 15].PutValue(System.Convert.ToDecimal(row_pol[str]));
                                                _w.Worksheets[i_list].Cells[k, 15].SetStyle(_style_atribut_2_celkem);
                                                str = "z_fakturovano_obd";
                                                if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                    _w.Worksheets[i_list].Cells[k, 16].PutValue(System.Convert.ToDecimal(row_pol[str]));
                                                _w.Worksheets[i_list].Cells[k, 16].SetStyle(_style_atribut_2_celkem);
                                                str = "z_fakturovano_cena_obd";
                                                if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                    _w.Worksheets[i_list].Cells[k, 17].PutValue(System.Convert.ToDecimal(row_pol[str]));
                                                _w.Worksheets[i_list].Cells[k, 17].SetStyle(_style_atribut_2_celkem);


                                                str = "z_provedeno_zbyva";
                                                if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                    _w.Worksheets[i_list].Cells[k, 18].PutValue(System.Convert.ToDecimal(row_pol[str]));
                                                _w.Worksheets[i_list].Cells[k, 18].SetStyle(_style_atribut_2_celkem);
                                                str = "z_provedeno_cena_zbyva";
                                                if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                    _w.Worksheets[i_list].Cells[k, 19].PutValue(System.Convert.ToDecimal(row_pol[str]));
                                                _w.Worksheets[i_list].Cells[k, 19].SetStyle(_style_atribut_2_celkem);
                                                str = "z_fakturovano_zbyva";
                                                if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                    _w.Worksheets[i_list].Cells[k, 20].PutValue(System.Convert.ToDecimal(row_pol[str]));
                                                _w.Worksheets[i_list].Cells[k, 20].SetStyle(_style_atribut_2_celkem);
                                                str = "z_fakturovano_cena_zbyva";
                                                if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                    _w.Worksheets[i_list].Cells[k, 21].PutValue(System.Convert.ToDecimal(row_pol[str]));
                                                _w.Worksheets[i_list].Cells[k, 21].SetStyle(_style_atribut_2_celkem);
                                                // Per-item period cost breakdown, columns 22 to 29,
                                                // in the category order shared with object rows and
                                                // totals.
                                                str = "obdobi_Materialy";
                                                if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                    _w.Worksheets[i_list].Cells[k, 22].PutValue(System.Convert.ToDecimal(row_pol[str]));
                                                _w.Worksheets[i_list].Cells[k, 22].SetStyle(_style_atribut_2_celkem);
                                                str = "obdobi_Mzdy";
                                                if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                    _w.Worksheets[i_list].Cells[k, 23].PutValue(System.Convert.ToDecimal(row_pol[str]));
                                                _w.Worksheets[i_list].Cells[k, 23].SetStyle(_style_atribut_2_celkem);
                                                str = "obdobi_Stroje";
                                                if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                    _w.Worksheets[i_list].Cells[k, 24].PutValue(System.Convert.ToDecimal(row_pol[str]));
                                                _w.Worksheets[i_list].Cells[k, 24].SetStyle(_style_atribut_2_celkem);
                                                str = "obdobi_Doprava";
                                                if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                    _w.Worksheets[i_list].Cells[k, 25].PutValue(System.Convert.ToDecimal(row_pol[str]));
                                                _w.Worksheets[i_list].Cells[k, 25].SetStyle(_style_atribut_2_celkem);
                                                str = "obdobi_Rezie";
                                                if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                    _w.Worksheets[i_list].Cells[k, 26].PutValue(System.Convert.ToDecimal(row_pol[str]));
                                                _w.Worksheets[i_list].Cells[k, 26].SetStyle(_style_atribut_2_celkem);
                                                str = "obdobi_Ostatni";
                                                if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                    _w.Worksheets[i_list].Cells[k, 27].PutValue(System.Convert.ToDecimal(row_pol[str]));
                                                _w.Worksheets[i_list].Cells[k, 27].SetStyle(_style_atribut_2_celkem);
                                                str = "obdobi_Subd";
                                                if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                    _w.Worksheets[i_list].Cells[k, 28].PutValue(System.Convert.ToDecimal(row_pol[str]));
                                                _w.Worksheets[i_list].Cells[k, 28].SetStyle(_style_atribut_2_celkem);
                                                str = "obdobi_zisk";
                                                if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                    _w.Worksheets[i_list].Cells[k, 29].PutValue(System.Convert.ToDecimal(row_pol[str]));
                                                _w.Worksheets[i_list].Cells[k, 29].SetStyle(_style_atribut_2_celkem);

                                                // Per-item total cost breakdown, columns 30 to 37;
                                                // column 37 is the last column of the period layout.
                                                str = "cena_Materialy";
                                                if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                    _w.Worksheets[i_list].Cells[k, 30].PutValue(System.Convert.ToDecimal(row_pol[str]));
                                                _w.Worksheets[i_list].Cells[k, 30].SetStyle(_style_atribut_2_celkem);
                                                str = "cena_Mzdy";
                                                if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                    _w.Worksheets[i_list].Cells[k, 31].PutValue(System.Convert.ToDecimal(row_pol[str]));
                                                _w.Worksheets[i_list].Cells[k, 31].SetStyle(_style_atribut_2_celkem);
                                                str = "cena_Stroje";
                                                if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                    _w.Worksheets[i_list].Cells[k, 32].PutValue(System.Convert.ToDecimal(row_pol[str]));
                                                _w.Worksheets[i_list].Cells[k, 32].SetStyle(_style_atribut_2_celkem);
                                                str = "cena_Doprava";
                                                if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                    _w.Worksheets[i_list].Cells[k, 33].PutValue(System.Convert.ToDecimal(row_pol[str]));
                                                _w.Worksheets[i_list].Cells[k, 33].SetStyle(_style_atribut_2_celkem);
                                                str = "cena_rezie";
                                                if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                    _w.Worksheets[i_list].Cells[k, 34].PutValue(System.Convert.ToDecimal(row_pol[str]));
                                                _w.Worksheets[i_list].Cells[k, 34].SetStyle(_style_atribut_2_celkem);
                                                str = "cena_Ostatni";
                                                if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                    _w.Worksheets[i_list].Cells[k, 35].PutValue(System.Convert.ToDecimal(row_pol[str]));
                                                _w.Worksheets[i_list].Cells[k, 35].SetStyle(_style_atribut_2_celkem);
                                                str = "cena_Subd";
                                                if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                    _w.Worksheets[i_list].Cells[k, 36].PutValue(System.Convert.ToDecimal(row_pol[str]));
                                                _w.Worksheets[i_list].Cells[k, 36].SetStyle(_style_atribut_2_celkem);
                                                str = "cena_zisk";
                                                if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                    _w.Worksheets[i_list].Cells[k, 37].PutValue(System.Convert.ToDecimal(row_pol[str]));
                                                _w.Worksheets[i_list].Cells[k, 37].SetStyle(_style_atribut_2_celkem);
                                            }
                                            else
                                            {
                                                // Non-period item rows carry only the eight total
                                                // cost categories in columns 10 to 17 after the
                                                // common columns 1 to 9.
                                                str = "cena_Materialy";
                                                if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                    _w.Worksheets[i_list].Cells[k, 10].PutValue(System.Convert.ToDecimal(row_pol[str]));
                                                _w.Worksheets[i_list].Cells[k, 10].SetStyle(_style_atribut_2_celkem);
                                                str = "cena_Mzdy";
                                                if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                    _w.Worksheets[i_list].Cells[k, 11].PutValue(System.Convert.ToDecimal(row_pol[str]));
                                                _w.Worksheets[i_list].Cells[k, 11].SetStyle(_style_atribut_2_celkem);
                                                str = "cena_Stroje";
                                                if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                    _w.Worksheets[i_list].Cells[k, 12].PutValue(System.Convert.ToDecimal(row_pol[str]));
                                                _w.Worksheets[i_list].Cells[k, 12].SetStyle(_style_atribut_2_celkem);
                                                str = "cena_Doprava";
                                                if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                    _w.Worksheets[i_list].Cells[k, 13].PutValue(System.Convert.ToDecimal(row_pol[str]));
                                                _w.Worksheets[i_list].Cells[k, 13].SetStyle(_style_atribut_2_celkem);
                                                str = "cena_rezie";
                                                if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                    _w.Worksheets[i_list].Cells[k, 14].PutValue(System.Convert.ToDecimal(row_pol[str]));
                                                _w.Worksheets[i_list].Cells[k, 14].SetStyle(_style_atribut_2_celkem);
                                                str = "cena_Ostatni";
                                                if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                    _w.Worksheets[i_list].Cells[k, 15].PutValue(System.Convert.ToDecimal(row_pol[str]));
                                                _w.Worksheets[i_list].Cells[k, 15].SetStyle(_style_atribut_2_celkem);
                                                str = "cena_Subd";
                                                if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                    _w.Worksheets[i_list].Cells[k, 16].PutValue(System.Convert.ToDecimal(row_pol[str]));
                                                _w.Worksheets[i_list].Cells[k, 16].SetStyle(_style_atribut_2_celkem);
                                                str = "cena_zisk";
                                                if ((row_pol[str] != null) && (row_pol[str] != System.DBNull.Value) && (row_pol[str].ToString().Length != 0))
                                                    _w.Worksheets[i_list].Cells[k, 17].PutValue(System.Convert.ToDecimal(row_pol[str]));
                                                _w.Worksheets[i_list].Cells[k, 17].SetStyle(_style_atribut_2_celkem);
                                            }


                                            // One sheet row per item; items follow each other
                                            // without gaps unless a StavebniDily header is
                                            // inserted in between.
                                            k++;
                                        }

                                        // After the last item one row is left empty. Trace: last
                                        // item on row 30, row 31 stays empty, the rule is drawn on
                                        // the top edge of row 32, which also stays empty, and the
                                        // next object starts on row 33. An object whose Select
                                        // found no items still gets the empty row and the rule.
                                        k++;

                                        // The rule spans the full layout width, built like the one
                                        // under the logo line: medium top outline only, over
                                        // columns 0 to 37 or 0 to 17.
                                        Aspose.Cells.Range oblast_objektu = null;
                                        if ((bool)ds.Tables["Parametry"].Rows[0]["za_obdobi"])
                                            oblast_objektu = _ws.Cells.CreateRange(k, 0, 1, 38);
                                        else
                                            oblast_objektu = _ws.Cells.CreateRange(k, 0, 1, 18);

                                        oblast_objektu.SetOutlineBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                                        oblast_objektu.SetOutlineBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.None, Color.Black);
                                        oblast_objektu.SetOutlineBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.None, Color.Black);
                                        oblast_objektu.SetOutlineBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.None, Color.Black);

                                        // Moving past the row that carries the rule puts the next
                                        // object one row below it, so every leaf block ends with
                                        // an empty row and a ruled empty row.
                                        k++;
                                    }
                                    // Restores right-aligned 8 pt bold at the end of every object,
                                    // leaf or not, because the item loop may have left the style
                                    // left-aligned when no header followed. The totals row below
                                    // sets its own values again before use.
                                    _style_atribut.HorizontalAlignment = TextAlignmentType.Right;
                                    _style_atribut.Font.Size = 8;
                                    _style_atribut.Font.IsBold = true;

                                }
                                // Two increments leave two empty rows, without a rule, between the
                                // last object block and the totals row.
                                k++;
                                k++;

                                // The totals row uses the summary style at 10 pt bold, larger than
                                // the 8 pt object rows, with its label in the description column 3
                                // and right alignment restored before the numbers.
                                _style_atribut.HorizontalAlignment = TextAlignmentType.Left;
                                _style_atribut.Font.Size = 10;
                                _style_atribut.Font.IsBold = true;
                                _w.Worksheets[i_list].Cells[k, 3].SetStyle(_style_atribut);
                                _w.Worksheets[i_list].Cells[k, 3].PutValue("CELKEM za sestavu:  ");
                                _style_atribut.HorizontalAlignment = TextAlignmentType.Right;

                                // Totals come only from Celkem row 0; nothing is summed in this
                                // method, so the row shows whatever that table holds, and a Celkem
                                // table with no rows makes Rows[0] throw.
                                str = "oc";
                                if ((ds.Tables["Celkem"].Rows[0][str] != null) && (ds.Tables["Celkem"].Rows[0][str] != System.DBNull.Value) && (ds.Tables["Celkem"].Rows[0][str].ToString().Length != 0))
                                    _w.Worksheets[i_list].Cells[k, 7].PutValue(System.Convert.ToDecimal(ds.Tables["Celkem"].Rows[0][str]));
                                _w.Worksheets[i_list].Cells[k, 7].SetStyle(_style_atribut);
                                str = "nc";
                                if ((ds.Tables["Celkem"].Rows[0][str] != null) && (ds.Tables["Celkem"].Rows[0][str] != System.DBNull.Value) && (ds.Tables["Celkem"].Rows[0][str].ToString().Length != 0))
                                    _w.Worksheets[i_list].Cells[k, 9].PutValue(System.Convert.ToDecimal(ds.Tables["Celkem"].Rows[0][str]));
                                _w.Worksheets[i_list].Cells[k, 9].SetStyle(_style_atribut);
                                // Same column mapping as object rows: only price columns and cost
                                // columns in the period layout, with the quantity columns left
                                // empty.
                                if ((bool)ds.Tables["Parametry"].Rows[0]["za_obdobi"])
                                {
                                    str = "z_provedeno_cena";
                                    if ((ds.Tables["Celkem"].Rows[0][str] != null) && (ds.Tables["Celkem"].Rows[0][str] != System.DBNull.Value) && (ds.Tables["Celkem"].Rows[0][str].ToString().Length != 0))
                                        _w.Worksheets[i_list].Cells[k, 11].PutValue(System.Convert.ToDecimal(ds.Tables["Celkem"].Rows[0][str]));
                                    _w.Worksheets[i_list].Cells[k, 11].SetStyle(_style_atribut);
                                    str = "z_fakturovano_cena";
                                    if ((ds.Tables["Celkem"].Rows[0][str] != null) && (ds.Tables["Celkem"].Rows[0][str] != System.DBNull.Value) && (ds.Tables["Celkem"].Rows[0][str].ToString().Length != 0))
                                        _w.Worksheets[i_list].Cells[k, 13].PutValue(System.Convert.ToDecimal(ds.Tables["Celkem"].Rows[0][str]));
                                    _w.Worksheets[i_list].Cells[k, 13].SetStyle(_style_atribut);

                                    // Period totals for provedeno and fakturovano prices go into
                                    // columns 15 and 17, followed by the remaining values in 19
                                    // and 21.
                                    str = "z_provedeno_cena_obd";
                                    if ((ds.Tables["Celkem"].Rows[0][str] != null) && (ds.Tables["Celkem"].Rows[0][str] != System.DBNull.Value) && (ds.Tables["Celkem"].Rows[0][str].ToString().Length != 0))
                                        _w.Worksheets[i_list].Cells[k, 15].PutValue(System.Convert.ToDecimal(ds.Tables["Celkem"].Rows[0][str]));
                                    _w.Worksheets[i_list].Cells[k, 15].SetStyle(_style_atribut);
                                    str = "z_fakturovano_cena_obd";
                                    if ((ds.Tables["Celkem"].Rows[0][str] != null) && (ds.Tables["Celkem"].Rows[0][str] != System.DBNull.Value) && (ds.Tables["Celkem"].Rows[0][str].ToString().Length != 0))
                                        _w.Worksheets[i_list].Cells[k, 17].PutValue(System.Convert.ToDecimal(ds.Tables["Celkem"].Rows[0][str]));
                                    _w.Worksheets[i_list].Cells[k, 17].SetStyle(_style_atribut);


                                    str = "z_provedeno_cena_zbyva";
                                    if ((ds.Tables["Celkem"].Rows[0][str] != null) && (ds.Tables["Celkem"].Rows[0][str] != System.DBNull.Value) && (ds.Tables["Celkem"].Rows[0][str].ToString().Length != 0))
                                        _w.Worksheets[i_list].Cells[k, 19].PutValue(System.Convert.ToDecimal(ds.Tables["Celkem"].Rows[0][str]));
                                    _w.Worksheets[i_list].Cells[k, 19].SetStyle(_style_atribut);
                                    str = "z_fakturovano_cena_zbyva";
                                    if ((ds.Tables["Celkem"].Rows[0][str] != null) && (ds.Tables["Celkem"].Rows[0][str] != System.DBNull.Value) && (ds.Tables["Celkem"].Rows[0][str].ToString().Length != 0))
                                        _w.Worksheets[i_list].Cells[k, 21].PutValue(System.Convert.ToDecimal(ds.Tables["Celkem"].Rows[0][str]));
                                    _w.Worksheets[i_list].Cells[k, 21].SetStyle(_style_atribut);
                                    str = "obdobi_Materialy";
                                    if ((ds.Tables["Celkem"].Rows[0][str] != null) && (ds.Tables["Celkem"].Rows[0][str] != System.DBNull.Value) && (ds.Tables["Celkem"].Rows[0][str].ToString().Length != 0))
                                        _w.Worksheets[i_list].Cells[k, 22].PutValue(System.Convert.ToDecimal(ds.Tables["Celkem"].Rows[0][str]));
                                    _w.Worksheets[i_list].Cells[k, 22].SetStyle(_style_atribut);
                                    str = "obdobi_Mzdy";
                                    if ((ds.Tables["Celkem"].Rows[0][str] != null) && (ds.Tables["Celkem"].Rows[0][str] != System.DBNull.Value) && (ds.Tables["Celkem"].Rows[0][str].ToString().Length != 0))
                                        _w.Worksheets[i_list].Cells[k, 23].PutValue(System.Convert.ToDecimal(ds.Tables["Celkem"].Rows[0][str]));
                                    _w.Worksheets[i_list].Cells[k, 23].SetStyle(_style_atribut);
                                    str = "obdobi_Stroje";
                                    if ((ds.Tables["Celkem"].Rows[0][str] != null) && (ds.Tables["Celkem"].Rows[0][str] != System.DBNull.Value) && (ds.Tables["Celkem"].Rows[0][str].ToString().Length != 0))
                                        _w.Worksheets[i_list].Cells[k, 24].PutValue(System.Convert.ToDecimal(ds.Tables["Celkem"].Rows[0][str]));
                                    _w.Worksheets[i_list].Cells[k, 24].SetStyle(_style_atribut);
                                    str = "obdobi_Doprava";
                                    if ((ds.Tables["Celkem"].Rows[0][str] != null) && (ds.Tables["Celkem"].Rows[0][str] != System.DBNull.Value) && (ds.Tables["Celkem"].Rows[0][str].ToString().Length != 0))
                                        _w.Worksheets[i_list].Cells[k, 25].PutValue(System.Convert.ToDecimal(ds.Tables["Celkem"].Rows[0][str]));
                                    _w.Worksheets[i_list].Cells[k, 25].SetStyle(_style_atribut);
                                    str = "obdobi_Rezie";
                                    if ((ds.Tables["Celkem"].Rows[0][str] != null) && (ds.Tables["Celkem"].Rows[0][str] != System.DBNull.Value) && (ds.Tables["Celkem"].Rows[0][str].ToString().Length != 0))
                                        _w.Worksheets[i_list].Cells[k, 26].PutValue(System.Convert.ToDecimal(ds.Tables["Celkem"].Rows[0][str]));
                                    _w.Worksheets[i_list].Cells[k, 26].SetStyle(_style_atribut);
                                    str = "obdobi_Ostatni";
                                    if ((ds.Tables["Celkem"].Rows[0][str] != null) && (ds.Tables["Celkem"].Rows[0][str] != System.DBNull.Value) && (ds.Tables["Celkem"].Rows[0][str].ToString().Length != 0))
                                        _w.Worksheets[i_list].Cells[k, 27].PutValue(System.Convert.ToDecimal(ds.Tables["Celkem"].Rows[0][str]));
                                    _w.Worksheets[i_list].Cells[k, 27].SetStyle(_style_atribut);
                                    str = "obdobi_Subd";
                                    if ((ds.Tables["Celkem"].Rows[0][str] != null) && (ds.Tables["Celkem"].Rows[0][str] != System.DBNull.Value) && (ds.Tables["Celkem"].Rows[0][str].ToString().Length != 0))
                                        _w.Worksheets[i_list].Cells[k, 28].PutValue(System.Convert.ToDecimal(ds.Tables["Celkem"].Rows[0][str]));
                                    _w.Worksheets[i_list].Cells[k, 28].SetStyle(_style_atribut);
                                    str = "obdobi_zisk";
                                    if ((ds.Tables["Celkem"].Rows[0][str] != null) && (ds.Tables["Celkem"].Rows[0][str] != System.DBNull.Value) && (ds.Tables["Celkem"].Rows[0][str].ToString().Length != 0))
                                        _w.Worksheets[i_list].Cells[k, 29].PutValue(System.Convert.ToDecimal(ds.Tables["Celkem"].Rows[0][str]));
                                    _w.Worksheets[i_list].Cells[k, 29].SetStyle(_style_atribut);

                                    str = "cena_Materialy";
                                    if ((ds.Tables["Celkem"].Rows[0][str] != null) && (ds.Tables["Celkem"].Rows[0][str] != System.DBNull.Value) && (ds.Tables["Celkem"].Rows[0][str].ToString().Length != 0))
                                        _w.Worksheets[i_list].Cells[k, 30].PutValue(System.Convert.ToDecimal(ds.Tables["Celkem"].Rows[0][str]));
                                    _w.Worksheets[i_list].Cells[k, 30].SetStyle(_style_atribut);
                                    str = "cena_Mzdy";
                                    if ((ds.Tables["Celkem"].Rows[0][str] != null) && (ds.Tables["Celkem"].Rows[0][str] != System.DBNull.Value) && (ds.Tables["Celkem"].Rows[0][str].ToString().Length != 0))
                                        _w.Worksheets[i_list].Cells[k, 31].PutValue(System.Convert.ToDecimal(ds.Tables["Celkem"].Rows[0][str]));
                                    _w.Worksheets[i_list].Cells[k, 31].SetStyle(_style_atribut);
                                    str = "cena_Stroje";
                                    if ((ds.Tables["Celkem"].Rows[0][str] != null) && (ds.Tables["Celkem"].Rows[0][str] != System.DBNull.Value) && (ds.Tables["Celkem"].Rows[0][str].ToString().Length != 0))
                                        _w.Worksheets[i_list].Cells[k, 32].PutValue(System.Convert.ToDecimal(ds.Tables["Celkem"].Rows[0][str]));
                                    _w.Worksheets[i_list].Cells[k, 32].SetStyle(_style_atribut);
                                    str = "cena_Doprava";
                                    if ((ds.Tables["Celkem"].Rows[0][str] != null) && (ds.Tables["Celkem"].Rows[0][str] != System.DBNull.Value) && (ds.Tables["Celkem"].Rows[0][str].ToString().Length != 0))
                                        _w.Worksheets[i_list].Cells[k, 33].PutValue(System.Convert.ToDecimal(ds.Tables["Celkem"].Rows[0][str]));
                                    _w.Worksheets[i_list].Cells[k, 33].SetStyle(_style_atribut);
                                    str = "cena_Rezie";
                                    if ((ds.Tables["Celkem"].Rows[0][str] != null) && (ds.Tables["Celkem"].Rows[0][str] != System.DBNull.Value) && (ds.Tables["Celkem"].Rows[0][str].ToString().Length != 0))
                                        _w.Worksheets[i_list].Cells[k, 34].PutValue(System.Convert.ToDecimal(ds.Tables["Celkem"].Rows[0][str]));
                                    _w.Worksheets[i_list].Cells[k, 34].SetStyle(_style_atribut);
                                    str = "cena_Ostatni";
                                    if ((ds.Tables["Celkem"].Rows[0][str] != null) && (ds.Tables["Celkem"].Rows[0][str] != System.DBNull.Value) && (ds.Tables["Celkem"].Rows[0][str].ToString().Length != 0))
                                        _w.Worksheets[i_list].Cells[k, 35].PutValue(System.Convert.ToDecimal(ds.Tables["Celkem"].Rows[0][str]));
                                    _w.Worksheets[i_list].Cells[k, 35].SetStyle(_style_atribut);
                                    str = "cena_Subd";
                                    if ((ds.Tables["Celkem"].Rows[0][str] != null) && (ds.Tables["Celkem"].Rows[0][str] != System.DBNull.Value) && (ds.Tables["Celkem"].Rows[0][str].ToString().Length != 0))
                                        _w.Worksheets[i_list].Cells[k, 36].PutValue(System.Convert.ToDecimal(ds.Tables["Celkem"].Rows[0][str]));
                                    _w.Worksheets[i_list].Cells[k, 36].SetStyle(_style_atribut);
                                    str = "cena_zisk";
                                    if ((ds.Tables["Celkem"].Rows[0][str] != null) && (ds.Tables["Celkem"].Rows[0][str] != System.DBNull.Value) && (ds.Tables["Celkem"].Rows[0][str].ToString().Length != 0))
                                        _w.Worksheets[i_list].Cells[k, 37].PutValue(System.Convert.ToDecimal(ds.Tables["Celkem"].Rows[0][str]));
                                    _w.Worksheets[i_list].Cells[k, 37].SetStyle(_style_atribut);
                                }
                                else
                                {
                                    // Non-period totals, the eight cena_ categories in columns 10
                                    // to 17.
                                    str = "cena_Materialy";
                                    if ((ds.Tables["Celkem"].Rows[0][str] != null) && (ds.Tables["Celkem"].Rows[0][str] != System.DBNull.Value) && (ds.Tables["Celkem"].Rows[0][str].ToString().Length != 0))
                                        _w.Worksheets[i_list].Cells[k, 10].PutValue(System.Convert.ToDecimal(ds.Tables["Celkem"].Rows[0][str]));
                                    _w.Worksheets[i_list].Cells[k, 10].SetStyle(_style_atribut);
                                    str = "cena_Mzdy";
                                    if ((ds.Tables["Celkem"].Rows[0][str] != null) && (ds.Tables["Celkem"].Rows[0][str] != System.DBNull.Value) && (ds.Tables["Celkem"].Rows[0][str].ToString().Length != 0))
                                        _w.Worksheets[i_list].Cells[k, 11].PutValue(System.Convert.ToDecimal(ds.Tables["Celkem"].Rows[0][str]));
                                    _w.Worksheets[i_list].Cells[k, 11].SetStyle(_style_atribut);
                                    str = "cena_Stroje";
                                    if ((ds.Tables["Celkem"].Rows[0][str] != null) && (ds.Tables["Celkem"].Rows[0][str] != System.DBNull.Value) && (ds.Tables["Celkem"].Rows[0][str].ToString().Length != 0))
                                        _w.Worksheets[i_list].Cells[k, 12].PutValue(System.Convert.ToDecimal(ds.Tables["Celkem"].Rows[0][str]));
                                    _w.Worksheets[i_list].Cells[k, 12].SetStyle(_style_atribut);
                                    str = "cena_Doprava";
                                    if ((ds.Tables["Celkem"].Rows[0][str] != null) && (ds.Tables["Celkem"].Rows[0][str] != System.DBNull.Value) && (ds.Tables["Celkem"].Rows[0][str].ToString().Length != 0))
                                        _w.Worksheets[i_list].Cells[k, 13].PutValue(System.Convert.ToDecimal(ds.Tables["Celkem"].Rows[0][str]));
                                    _w.Worksheets[i_list].Cells[k, 13].SetStyle(_style_atribut);
                                    str = "cena_Rezie";
                                    if ((ds.Tables["Celkem"].Rows[0][str] != null) && (ds.Tables["Celkem"].Rows[0][str] != System.DBNull.Value) && (ds.Tables["Celkem"].Rows[0][str].ToString().Length != 0))
                                        _w.Worksheets[i_list].Cells[k, 14].PutValue(System.Convert.ToDecimal(ds.Tables["Celkem"].Rows[0][str]));
                                    _w.Worksheets[i_list].Cells[k, 14].SetStyle(_style_atribut);
                                    str = "cena_Ostatni";
                                    if ((ds.Tables["Celkem"].Rows[0][str] != null) && (ds.Tables["Celkem"].Rows[0][str] != System.DBNull.Value) && (ds.Tables["Celkem"].Rows[0][str].ToString().Length != 0))
                                        _w.Worksheets[i_list].Cells[k, 15].PutValue(System.Convert.ToDecimal(ds.Tables["Celkem"].Rows[0][str]));
                                    _w.Worksheets[i_list].Cells[k, 15].SetStyle(_style_atribut);
                                    str = "cena_Subd";
                                    if ((ds.Tables["Celkem"].Rows[0][str] != null) && (ds.Tables["Celkem"].Rows[0][str] != System.DBNull.Value) && (ds.Tables["Celkem"].Rows[0][str].ToString().Length != 0))
                                        _w.Worksheets[i_list].Cells[k, 16].PutValue(System.Convert.ToDecimal(ds.Tables["Celkem"].Rows[0][str]));
                                    _w.Worksheets[i_list].Cells[k, 16].SetStyle(_style_atribut);
                                    str = "cena_zisk";
                                    if ((ds.Tables["Celkem"].Rows[0][str] != null) && (ds.Tables["Celkem"].Rows[0][str] != System.DBNull.Value) && (ds.Tables["Celkem"].Rows[0][str].ToString().Length != 0))
                                        _w.Worksheets[i_list].Cells[k, 17].PutValue(System.Convert.ToDecimal(ds.Tables["Celkem"].Rows[0][str]));
                                    _w.Worksheets[i_list].Cells[k, 17].SetStyle(_style_atribut);
                                }

                                #endregion datova tabulka

                                #region ulozeni a otevreni dokladu

                                // An empty path skips both saving and opening; the method then
                                // reaches the final return with no message, and the built workbook
                                // is dropped.
                                if (path != string.Empty)
                                {
                                    try
                                    {
                                        // filtrXLS 1 writes the Excel 97-2003 format, 2 writes
                                        // Xlsx, 3 writes ODS, and any other value, including 0 or
                                        // a negative number, falls back to the 97-2003 format. The
                                        // extension in path is not compared with the chosen
                                        // format.
                                        switch (filtrXLS)
                                        {
                                            case 1: //2003
                                                _w.Save(path, new XlsSaveOptions(SaveFormat.Excel97To2003));
                                                break;
                                            case 2:  //2007-2016
                                                _w.Save(path, new XlsSaveOptions(SaveFormat.Xlsx));
                                                break;
                                            case 3: //ods
                                                // ODS goes through the Save overload that takes a
                                                // SaveFormat value directly; the other branches pass
                                                // an XlsSaveOptions object.
                                                _w.Save(path, SaveFormat.ODS);
                                                break;
                                            default: //defaultem je 2003
                                                _w.Save(path, new XlsSaveOptions(SaveFormat.Excel97To2003));
                                                break;
                                        }
                                    }
                                    catch
                                    {
                                        // A failed save shows a message and the method returns,
                                        // so the open attempt below does not run.
                                        System.Windows.Forms.MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        return;
                                    }
                                    try
                                    {
                                        // Process.Start gets the saved file's path rather than a
                                        // program name, and the returned Process is not kept. Any
                                        // exception is caught and reported with its own message,
                                        // and the saved file stays on disk.
                                        Process excelProc = Process.Start(path);    //  zkusím dokument otevřít
                                    }
                                    catch
                                    {
                                        System.Windows.Forms.MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                }
                                #endregion ulozeni a otevreni dokladu
                                // The explicit return after a built report keeps the no-data
                                // message below from showing on the success path and on the
                                // empty-path path.
                                return;
                            }
            // Reached only when one of the guard conditions at the top was false.
            MessageBox.Show(StringResource.GetString("strNejsouDataProSestavu"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        #endregion Výrobní kalkulace Aspose

    }
}
