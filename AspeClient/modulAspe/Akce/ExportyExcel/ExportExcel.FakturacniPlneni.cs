/*
 * Builds an Excel report of invoiced amounts for one year and then saves and opens it. The user
 * picks the year, output path and file format in a dialog and confirms, and one data set is
 * fetched and written row by row into a single Aspose.Cells worksheet. Rows are grouped by their
 * utvar__znacka code. A change in the first two characters closes a route subtotal, and a change
 * in the first character also closes a road-type subtotal and starts a new heading. All subtotals
 * are Excel formulas built from the running row counter and from row numbers kept in two arrays,
 * so the order in which rows are written matters.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.Tools;
using Aspose.Cells;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Reflection;


namespace AspeClient.modulAspe.Akce.ExportyExcel
{
    public partial class ExportExcel
    {
        /// <summary>
        /// Nothing is written unless the dialog allows it, the user confirms, and the first table
        /// of the fetched data set has at least one row. All cell addresses below are Aspose
        /// indexes [row, column] starting at 0, while the formula strings use Excel's 1-based row
        /// numbers.
        /// </summary>
        public void ExportExcelFakturacniPlneniINVPlanu()
        {
            frmFinancniPlan frm = new frmFinancniPlan();
            // When the developer flag is set, the export goes on even if the dialog was not
            // confirmed, and Path, Rok and FilterIndex are then read as the form holds them.
            if (frm.ShowDialog() == DialogResult.OK || SdileneObjekty.ModulASPESpravce.developer)
            {
                if (DotazNaProvedeniAkce())
                {
                    string path = frm.Path;
                    int rok = frm.Rok;
                    int filter = frm.FilterIndex;

                    // idOR keeps the same value on every run; only the year comes from the dialog.
                    int idOR = 33;

                    DataSet ds = GlobalObj.modulAspeI.VratFakturacniPlneniInvPlanTELDAREL(rok, idOR);
                    // Only Tables[0] is read. A null set or an empty first table ends the method
                    // with no file and no message.
                    if (ds != null)
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            Workbook workbook = new Workbook();
                            // Because sheet stays 0, worksheet and workbook.Worksheets[sheet]
                            // refer to the same sheet, and the code below uses both.
                            Worksheet worksheet = workbook.Worksheets[0];
                            worksheet.IsGridlinesVisible = false;

                            int sheet = 0;
                            int zahlavi = 0;
                            string znacka = rok.ToString();

                            // The main loop runs one pass more than this count, and that last pass
                            // closes the subtotals that are still open.
                            int celkemZaznamu = ds.Tables[0].Rows.Count;  // celkem zaznamu

                            // Holds the Excel row numbers of the route subtotal rows of the
                            // current road type; it is cleared for each type. With 64 slots, a
                            // 65th route within one type would throw IndexOutOfRangeException.
                            int[] poleIndexuRadkuMedzisoucty = new int[64];
                            int indexPole = 0;

                            // Holds the Excel row numbers of the road-type subtotal rows that feed
                            // the grand total. There are 16 slots, filled one per road type.
                            int[] poleIndexuRadkuSoucty = new int[16];
                            int index3 = 0;


                            // The library licence is applied on every export, before any cell is
                            // formatted or the workbook is saved.
                            Nastav_licenci_ASPOSE();
                            

                            Color backgroundColorWhite = Color.FromArgb(255, 255, 255);
                            Color backgroundColorYellow1 = Color.FromArgb(255, 255, 133);

                            Color backgroundColor4 = backgroundColorWhite;

                            Color backgroundColor5 = backgroundColorWhite;
                            Color backgroundColor8 = backgroundColorWhite;


                            // Zahlavi
                            Style style1 = new Style();
                            // style1 to style7 are changed again in place further down, between
                            // individual cells, so the settings made here are only starting
                            // values.
                            style1.Font.Size = 10;
                            style1.Font.IsBold = true;
                            style1.HorizontalAlignment = TextAlignmentType.Center;
                            style1.Font.Name = "Arial CE";
                            style1.Pattern = BackgroundType.Solid;
                            style1.ForegroundColor = backgroundColor4;
                            style1.IsTextWrapped = false;


                            // nazvy sloupcu
                            Style style2 = new Style();
                            style2.Font.Size = 9;
                            style2.Font.IsBold = true;
                            style2.HorizontalAlignment = TextAlignmentType.Center;
                            style2.Font.Name = "Arial CE";
                            style2.Pattern = BackgroundType.Solid;
                            style2.ForegroundColor = backgroundColor4;
                            style2.IsTextWrapped = true;
                            style2.VerticalAlignment = TextAlignmentType.Center;
                            style2.Custom = nastavDesMista(0);
                            NastavOkraj(style2, BorderType.TopBorder, CellBorderType.Medium);
                            NastavOkraj(style2, BorderType.LeftBorder, CellBorderType.Thin);
                            NastavOkraj(style2, BorderType.RightBorder, CellBorderType.Thin);
                            NastavOkraj(style2, BorderType.BottomBorder, CellBorderType.Medium);


                            // hodnoty polozek
                            Style style3 = new Style();
                            style3.Font.Size = 9;
                            style3.Font.IsBold = false;
                            style3.HorizontalAlignment = TextAlignmentType.Left;
                            style3.Font.Name = "Arial CE";
                            style3.Pattern = BackgroundType.Solid;
                            style3.ForegroundColor = backgroundColor5;
                            style3.IsTextWrapped = false;
                            style3.VerticalAlignment = TextAlignmentType.Left;
                            style3.BackgroundColor = backgroundColor8;
                            style3.Custom = nastavDesMista(0);
                            NastavOkraj(style3, BorderType.LeftBorder, CellBorderType.Medium);
                            NastavOkraj(style3, BorderType.RightBorder, CellBorderType.Medium);
                            NastavOkraj(style3, BorderType.BottomBorder, CellBorderType.Hair);


                            // SPOLU V ODSTECICH -  BOLD
                            Style style6 = new Style();
                            style6.Font.Size = 9;
                            style6.Font.IsBold = true;
                            style6.HorizontalAlignment = TextAlignmentType.Right;
                            style6.Font.Name = "Arial";
                            style6.ForegroundColor = backgroundColor4;
                            style6.Pattern = BackgroundType.Solid;
                            style6.IsTextWrapped = true;
                            style6.Custom = nastavDesMista(0);
                            NastavOkraj(style6, BorderType.TopBorder, CellBorderType.Medium);
                            NastavOkraj(style6, BorderType.LeftBorder, CellBorderType.Thin);
                            NastavOkraj(style6, BorderType.RightBorder, CellBorderType.Thin);
                            NastavOkraj(style6, BorderType.BottomBorder, CellBorderType.Double);

                            Style style7 = new Style();
                            style7.Font.Size = 9;
                            style7.Font.IsBold = true;
                            style7.HorizontalAlignment = TextAlignmentType.Right;
                            style7.Font.Name = "Arial";
                            style7.ForegroundColor = backgroundColorYellow1;
                            style7.Pattern = BackgroundType.Solid;
                            style7.IsTextWrapped = true;
                            style7.Custom = nastavDesMista(0);
                            NastavOkraj(style7, BorderType.TopBorder, CellBorderType.None);
                            NastavOkraj(style7, BorderType.LeftBorder, CellBorderType.Thin);
                            NastavOkraj(style7, BorderType.RightBorder, CellBorderType.Thin);
                            NastavOkraj(style7, BorderType.BottomBorder, CellBorderType.Medium);

                            // zahlavi is the 0-based index of the row being written. The title
                            // itself is placed directly at row 1, column 4, which is cell E2.
                            zahlavi = 2;

                            style1.RotationAngle = 0;
                            style1.Font.IsBold = true;
                            style1.Font.IsItalic = false;
                            workbook.Worksheets[sheet].Cells[1, 4].SetStyle(style1);
                            workbook.Worksheets[sheet].Cells[1, 4].PutValue("Fakturačné plnenie inv. plánu na rok " + rok.ToString());

                            // In heading row 3 (Excel row 4), columns 1 to 3 are rotated 90
                            // degrees, which is why row 3 is later set to a height of 74. The
                            // medium left border goes only on column 1, to frame the table's outer
                            // edge, and is then reset to thin.
                            zahlavi = 3;
                            style2.Font.IsBold = true;
                            style2.Font.IsItalic = false;
                            style2.ForegroundColor = backgroundColor4;
                            style2.RotationAngle = 90;
                            style2.Font.IsBold = true;
                            style2.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Medium;
                            workbook.Worksheets[sheet].Cells[zahlavi, 1].SetStyle(style2);
                            workbook.Worksheets[sheet].Cells[zahlavi, 1].PutValue("Č.r.");
                            style2.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Thin;
                            workbook.Worksheets[sheet].Cells[zahlavi, 2].SetStyle(style2);
                            workbook.Worksheets[sheet].Cells[zahlavi, 2].PutValue("Diaľničný ťah č.");
                            workbook.Worksheets[sheet].Cells[zahlavi, 3].SetStyle(style2);
                            workbook.Worksheets[sheet].Cells[zahlavi, 3].PutValue("Č.stavby");
                            style2.RotationAngle = 0;
                            workbook.Worksheets[sheet].Cells[zahlavi, 4].SetStyle(style2);
                            workbook.Worksheets[sheet].Cells[zahlavi, 4].PutValue("Názov akcie");
                            // Only the amount heading in column 5 gets the yellow fill; the colour
                            // is reset right after.
                            style2.ForegroundColor = backgroundColorYellow1;
                            workbook.Worksheets[sheet].Cells[zahlavi, 5].SetStyle(style2);
                            workbook.Worksheets[sheet].Cells[zahlavi, 5].PutValue("FAKTURAČNÉ PLNENIE (BEŽNÉ PROSTRIEDKY)");
                            style2.ForegroundColor = backgroundColor4;

                            // Row 4 holds the column numbers 1 to 5 in italic, not bold.
                            zahlavi = 4;
                            style2.RotationAngle = 0;
                            style2.Font.IsBold = false;
                            style2.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Thin;
                            style2.Font.IsItalic = true;
                            for (int i = 1; i <= 5; i++)
                            {
                                workbook.Worksheets[sheet].Cells[zahlavi, i].SetStyle(style2);
                            }
                            workbook.Worksheets[sheet].Cells[zahlavi, 1].PutValue(1);
                            workbook.Worksheets[sheet].Cells[zahlavi, 2].PutValue(2);
                            workbook.Worksheets[sheet].Cells[zahlavi, 3].PutValue(3);
                            workbook.Worksheets[sheet].Cells[zahlavi, 4].PutValue(4);
                            workbook.Worksheets[sheet].Cells[zahlavi, 5].PutValue(5);


                            // Data begins at 0-based row 5, which is Excel row 6. That is the row
                            // where the panes are frozen and where the first route SUM starts.
                            zahlavi = 5;

                            string column;
                            // znackaString is the code of the group currently being written. A row
                            // with no code keeps the previous value, so it stays in the same
                            // group. The starting value "  " matches no real code, so the first
                            // row always counts as a change.
                            string znackaString = "  ";
                            // This is the 0-based index of the first row in the open route's SUM
                            // range; the formula uses it plus one as its Excel row.
                            int lastIndexMedzisoucty = 0;
                            string znackaStringPrevious = "  ";

                            // Passes 0 to N-1 write the data rows. Pass N writes no data; it only
                            // closes the route and road-type subtotals, using the code kept from
                            // the last row.
                            for (int i = 0; i <= celkemZaznamu; i++)
                            {

                                // On the first row the previous code is "  ". The route block
                                // ignores that change because i is 0, while the heading block
                                // below reacts to it.
                                if (i == 0)
                                {
                                    if (ds.Tables[0].Rows[i]["utvar__znacka"] != null && ds.Tables[0].Rows[i]["utvar__znacka"] != System.DBNull.Value && ds.Tables[0].Rows[i]["utvar__znacka"].ToString().Length != 0)
                                    {
                                        znackaString = ds.Tables[0].Rows[i]["utvar__znacka"].ToString();
                                    }
                                    znackaStringPrevious = "  ";
                                    // Setting 5 makes the first route SUM start at F6. That is the
                                    // road-type heading row, whose column 5 stays empty and adds
                                    // nothing.
                                    lastIndexMedzisoucty = zahlavi;

                                }
                                else if (i <= celkemZaznamu - 1)
                                {
                                    // This branch is skipped on the final pass, so znackaString
                                    // still holds the last row's code for the closing labels.
                                    if (ds.Tables[0].Rows[i]["utvar__znacka"] != null && ds.Tables[0].Rows[i]["utvar__znacka"] != System.DBNull.Value && ds.Tables[0].Rows[i]["utvar__znacka"].ToString().Length != 0)
                                    {
                                        znackaString = ds.Tables[0].Rows[i]["utvar__znacka"].ToString();
                                    }

                                }

                                // A route subtotal is closed when the first two characters of the
                                // code change, or at the extra final step. Substring(0, 2) needs
                                // codes of at least two characters. The initial "  " satisfies
                                // this, but a one-character code would throw
                                // ArgumentOutOfRangeException.
                                if ((i == celkemZaznamu) || (znackaString.Length > 0 && znackaStringPrevious.Length > 0 && (znackaString.Substring(0, 2) != znackaStringPrevious.Substring(0, 2))))
                                {
                                    {
                                        // At i == 0 there is no route to close yet. The change
                                        // against "  " only matters to the heading block further
                                        // down.
                                        if (i != 0)
                                        {
                                            style6.HorizontalAlignment = TextAlignmentType.Left;
                                            style6.ForegroundColor = Color.White;
                                            workbook.Worksheets[sheet].Cells[zahlavi, 4].SetStyle(style6);
                                            // The outline runs across columns 1 to 5 of the
                                            // subtotal row: a medium line on top and a double line
                                            // below.
                                            Aspose.Cells.Range range = worksheet.Cells.CreateRange(zahlavi, 1, 1, 5); //starting row, first col, //rows, cols

                                            range.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.None, Color.Black);
                                            range.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Double, Color.Black);
                                            range.SetOutlineBorder(BorderType.RightBorder, CellBorderType.None, Color.Black);
                                            range.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);

                                            // The label is chosen by the first letter of the code
                                            // that just ended. For example, "D1" gives "Diaľničný
                                            // ťah D1 Spolu", and an unmatched letter falls to
                                            // "SPOLU " plus the code.
                                            switch (znackaStringPrevious.Substring(0, 1))
                                            {
                                                case "D":
                                                    workbook.Worksheets[sheet].Cells[zahlavi, 4].PutValue("Diaľničný ťah " + znackaStringPrevious + " Spolu");
                                                    break;
                                                case "R":
                                                    workbook.Worksheets[sheet].Cells[zahlavi, 4].PutValue("Rýchlostné cesty " + znackaStringPrevious + " Spolu");
                                                    break;
                                                case "Y":
                                                    workbook.Worksheets[sheet].Cells[zahlavi, 4].PutValue("Mezdisúčet - " + znackaStringPrevious);
                                                    break;
                                                default:
                                                    workbook.Worksheets[sheet].Cells[zahlavi, 4].PutValue("SPOLU " + znackaStringPrevious);
                                                    break;
                                            }


                                            style6.Custom = nastavDesMista(0);
                                            style6.HorizontalAlignment = TextAlignmentType.Right;
                                            workbook.Worksheets[sheet].Cells[zahlavi, 5].SetStyle(style6);

                                            // The upper bound, Excel row zahlavi, is 0-based row
                                            // zahlavi-1, which is the last data row. Example: a
                                            // heading at row 5, data at rows 6 and 7 and this
                                            // subtotal at row 8 give "=SUM(F6 :F8)".
                                            // VratPismeno(6) is "F", the letter of 0-based column
                                            // 5.
                                            workbook.Worksheets[sheet].Cells[zahlavi, 5].Formula = "=SUM(" + VratPismeno(6) + (lastIndexMedzisoucty + 1).ToString() + " :" + VratPismeno(6) + zahlavi.ToString() + ")";


                                            // After this increment, zahlavi equals the Excel row
                                            // number of the subtotal just written, for example 9
                                            // for row 8. That number is stored for the road-type
                                            // sum, and the next route's range starts directly
                                            // below it.
                                            zahlavi++;
                                            poleIndexuRadkuMedzisoucty[indexPole] = zahlavi;
                                            indexPole++;
                                            lastIndexMedzisoucty = zahlavi;

                                        }

                                    }

                                }


                                // This block runs after the route block, so indexPole already
                                // includes the route closed on this same pass. A first-letter
                                // change is always a two-character change too, so a road-type
                                // subtotal is always preceded by a route subtotal. On the final
                                // pass it closes the last road type.
                                if ((i != 0) && ((i == celkemZaznamu) || (
                                    znackaString.Length > 0 &&
                                    znackaStringPrevious.Length > 0 &&
                                    (znackaString.Substring(0, 1) != znackaStringPrevious.Substring(0, 1)))))
                                {
                                    // The start of the next route range moves down by three rows.
                                    // These are the road-type subtotal row, the blank row after it
                                    // and the next road-type heading row, so the next route SUM
                                    // begins at the first project row.
                                    lastIndexMedzisoucty += 3;
                                    style7.ForegroundColor = backgroundColor4;
                                    style7.Font.Size = 12;
                                    style7.HorizontalAlignment = TextAlignmentType.Left;
                                    // The label cell of the road-type subtotal is left-aligned at
                                    // size 12, and the row is made 18 high.
                                    workbook.Worksheets[sheet].Cells[zahlavi, 4].SetStyle(style7);
                                    workbook.Worksheets[0].Cells.SetRowHeight(zahlavi, 18.0);

                                    Aspose.Cells.Range range = worksheet.Cells.CreateRange(zahlavi, 4, 1, 2); //starting row, first col, //rows, cols

                                    range.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
                                    range.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
                                    range.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
                                    range.SetOutlineBorder(BorderType.TopBorder, CellBorderType.None, Color.Black);

                                    // The label again follows the first letter of the code that
                                    // just ended, not the one that starts.
                                    switch (znackaStringPrevious.Substring(0, 1))
                                    {
                                        case "D":
                                            workbook.Worksheets[sheet].Cells[zahlavi, 4].PutValue("Medzisúčet 1 - diaľnice");
                                            break;
                                        case "R":
                                            workbook.Worksheets[sheet].Cells[zahlavi, 4].PutValue("Medzisúčet 2 - rýchlostné cesty");
                                            break;
                                        case "Y":
                                            workbook.Worksheets[sheet].Cells[zahlavi, 4].PutValue("Mezdisúčet 3 - YT");
                                            break;
                                        default:
                                            workbook.Worksheets[sheet].Cells[zahlavi, 4].PutValue("Mezdisúčet ");
                                            break;
                                    }
                                    style7.ForegroundColor = backgroundColorYellow1;
                                    style7.HorizontalAlignment = TextAlignmentType.Right;
                                    style7.Font.Size = 9;

                                    workbook.Worksheets[sheet].Cells[zahlavi, 5].SetStyle(style7);


                                    // Adds up only the route subtotal rows of this road type.
                                    // Example: route subtotals at Excel rows 9 and 11 give
                                    // "=(F9+F11)".
                                    workbook.Worksheets[sheet].Cells[zahlavi, 5].Formula =
                                        VratRetezecBunek(poleIndexuRadkuMedzisoucty, indexPole, VratPismeno(6));
                                    style7.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.None;
                                    style7.Borders[BorderType.RightBorder].LineStyle = CellBorderType.None;
                                    style7.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Thin;
                                    style7.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Thin;

                                    // After the first increment, zahlavi is the Excel row number
                                    // of this road-type subtotal, and it is kept for the grand
                                    // total. The second increment leaves one blank row. Clearing
                                    // indexPole makes the next type list only its own routes.
                                    zahlavi++;
                                    poleIndexuRadkuSoucty[index3] = zahlavi;
                                    index3++;
                                    zahlavi++;
                                    indexPole = 0;

                                }
                                // This writes the heading for the new road type, which is never
                                // done on the final pass. It fires on the first row because the
                                // first letter of "  " is a space. The label follows the new
                                // code's letter, and column 5 of the heading row stays empty.
                                if ((i != celkemZaznamu) && (znackaString.Length > 0 && znackaStringPrevious.Length > 0 && (znackaString.Substring(0, 1) != znackaStringPrevious.Substring(0, 1))))
                                {

                                    style7.ForegroundColor = backgroundColor4;
                                    style7.Font.Size = 12;
                                    style7.HorizontalAlignment = TextAlignmentType.Left;
                                    workbook.Worksheets[sheet].Cells[zahlavi, 4].SetStyle(style7);
                                    workbook.Worksheets[0].Cells.SetRowHeight(zahlavi, 18.0);
                                    // The first range draws a medium bottom line across columns 1
                                    // to 5. The second range boxes the label and amount cells in
                                    // columns 4 and 5.
                                    Aspose.Cells.Range range = worksheet.Cells.CreateRange(zahlavi, 1, 1, 5); //starting row, first col, //rows, cols
                                    range.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.None, Color.Black);
                                    range.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
                                    range.SetOutlineBorder(BorderType.RightBorder, CellBorderType.None, Color.Black);
                                    range.SetOutlineBorder(BorderType.TopBorder, CellBorderType.None, Color.Black);
                                    Aspose.Cells.Range range1 = worksheet.Cells.CreateRange(zahlavi, 4, 1, 2); //starting row, first col, //rows, cols
                                    range1.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
                                    range1.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
                                    range1.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
                                    range1.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);

                                    switch (znackaString.Substring(0, 1))
                                    {
                                        case "D":
                                            workbook.Worksheets[sheet].Cells[zahlavi, 4].PutValue("Diaľnice");
                                            break;
                                        case "R":
                                            workbook.Worksheets[sheet].Cells[zahlavi, 4].PutValue("Rýchlostné cesty");
                                            break;
                                        case "Y":
                                            workbook.Worksheets[sheet].Cells[zahlavi, 4].PutValue("YT - ostatné investície");
                                            break;
                                        default:
                                            workbook.Worksheets[sheet].Cells[zahlavi, 4].PutValue(" ??? ");
                                            break;
                                    }


                                    style7.Font.Size = 9;
                                    style7.HorizontalAlignment = TextAlignmentType.Right;
                                    style7.ForegroundColor = backgroundColorYellow1;
                                    style7.Pattern = BackgroundType.Solid;

                                    // The next data row goes directly below the heading.
                                    zahlavi++;
                                }
                                // Only passes 0 to N-1 write a data row. Example with codes D1,
                                // D1, D3, R2: headings and subtotals are placed between them, so
                                // the data lands on 0-based rows 6, 7, 9 and 14.
                                if (i <= celkemZaznamu - 1)
                                {

                                    style3.ForegroundColor = backgroundColorWhite;
                                    style3.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Medium;
                                    style3.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Thin;

                                    style3.Font.IsBold = true;
                                    style3.HorizontalAlignment = TextAlignmentType.Center;

                                    workbook.Worksheets[sheet].Cells[zahlavi, 1].SetStyle(style3);
                                    // The running number counts data rows only, so subtotal and
                                    // heading rows do not shift it.
                                    workbook.Worksheets[sheet].Cells[zahlavi, 1].PutValue(i + 1);

                                    style3.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Thin;

                                    style3.Font.IsBold = false;
                                    style3.HorizontalAlignment = TextAlignmentType.Center;

                                    style3.Font.IsBold = true;
                                    style3.HorizontalAlignment = TextAlignmentType.Center;

                                    column = "utvar__znacka";
                                    workbook.Worksheets[sheet].Cells[zahlavi, 2].SetStyle(style3);
                                    // Column 2 shows the row's own code and stays blank when that
                                    // code is empty, even though grouping carries the previous
                                    // code forward.
                                    if (ds.Tables[0].Rows[i][column] != null && ds.Tables[0].Rows[i][column] != System.DBNull.Value && ds.Tables[0].Rows[i][column].ToString().Length != 0)
                                    {
                                        workbook.Worksheets[sheet].Cells[zahlavi, 2].PutValue(ds.Tables[0].Rows[i][column].ToString());
                                    }

                                    style3.Font.IsBold = true;
                                    style3.HorizontalAlignment = TextAlignmentType.Center;

                                    column = "zakazka__znacka";
                                    workbook.Worksheets[sheet].Cells[zahlavi, 3].SetStyle(style3);
                                    if (ds.Tables[0].Rows[i][column] != null && ds.Tables[0].Rows[i][column] != System.DBNull.Value && ds.Tables[0].Rows[i][column].ToString().Length != 0)
                                    {
                                        workbook.Worksheets[sheet].Cells[zahlavi, 3].PutValue(ds.Tables[0].Rows[i][column].ToString());
                                    }



                                    style3.Font.IsBold = true;
                                    style3.HorizontalAlignment = TextAlignmentType.Center;

                                    style3.Font.IsBold = false;
                                    style3.HorizontalAlignment = TextAlignmentType.Left;
                                    column = "zakazka__nazev";
                                    workbook.Worksheets[sheet].Cells[zahlavi, 4].SetStyle(style3);
                                    if (ds.Tables[0].Rows[i][column] != null && ds.Tables[0].Rows[i][column] != System.DBNull.Value && ds.Tables[0].Rows[i][column].ToString().Length != 0)
                                    {
                                        workbook.Worksheets[sheet].Cells[zahlavi, 4].PutValue(ds.Tables[0].Rows[i][column].ToString());
                                    }

                                    style3.Font.IsBold = false;
                                    style3.HorizontalAlignment = TextAlignmentType.Right;

                                    style3.Font.IsBold = false;
                                    style3.HorizontalAlignment = TextAlignmentType.Right;
                                    column = "cena";
                                    workbook.Worksheets[sheet].Cells[zahlavi, 5].SetStyle(style3);
                                    if (ds.Tables[0].Rows[i][column] != null && ds.Tables[0].Rows[i][column] != System.DBNull.Value && ds.Tables[0].Rows[i][column].ToString().Length != 0)
                                    {
                                        // The amount is parsed from its string with
                                        // Convert.ToDecimal under the current culture. A string
                                        // that does not parse throws FormatException, which
                                        // nothing here catches, so the export stops.
                                        workbook.Worksheets[sheet].Cells[zahlavi, 5].PutValue(Convert.ToDecimal(ds.Tables[0].Rows[i][column].ToString()));
                                    }

                                }

                                // Every pass moves down one row, including the final one, which
                                // adds one more empty row before the grand total.
                                zahlavi++;
                                // The previous code is updated only after all three blocks, so
                                // each comparison on the next pass sees the code of the row before
                                // it.
                                znackaStringPrevious = znackaString;
                            }

                            // Two more empty rows separate the grand total from the last road-type
                            // subtotal.
                            zahlavi++;
                            zahlavi++;


                            style7.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Medium;
                            style7.Borders[BorderType.TopBorder].Color = Color.Black;
                            style7.ForegroundColor = backgroundColor4;
                            style7.Font.Size = 12;
                            style7.HorizontalAlignment = TextAlignmentType.Left;
                            workbook.Worksheets[sheet].Cells[zahlavi, 1].SetStyle(style7);
                            workbook.Worksheets[0].Cells.SetRowHeight(zahlavi, 18.0);
                            Aspose.Cells.Range range2 = worksheet.Cells.CreateRange(zahlavi, 1, 1, 5); //starting row, first col, //rows, cols

                            range2.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
                            range2.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
                            range2.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
                            range2.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
                            workbook.Worksheets[sheet].Cells[zahlavi, 1].PutValue("SPOLU Diaľnice+Rýchlostné cesty+YT");
                            // The grand-total label is merged across columns 1 to 4, which are
                            // cells B to E of that row.
                            workbook.Worksheets[sheet].Cells.Merge(zahlavi, 1, 1, 4, false);
                            style7.ForegroundColor = backgroundColorYellow1;
                            style7.HorizontalAlignment = TextAlignmentType.Right;
                            style7.Font.Size = 9;
                            workbook.Worksheets[sheet].Cells[zahlavi, 5].SetStyle(style7);

                            // Adds up the road-type subtotal rows. Example: road-type subtotals at
                            // Excel rows 12 and 17 give "=(F12+F17)". There is always at least one
                            // entry, because the final pass closes a road type.
                            workbook.Worksheets[sheet].Cells[zahlavi, 5].Formula =
                                VratRetezecBunek(poleIndexuRadkuSoucty, index3, VratPismeno(6));

                            style7.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.None;
                            style7.Borders[BorderType.RightBorder].LineStyle = CellBorderType.None;
                            style7.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Thin;
                            style7.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Thin;

                            // The panes are frozen at J6, so the rows above Excel row 6 (the
                            // title, headings and column numbers) stay in view while scrolling.
                            worksheet.FreezePanes("J6", 6, 9);

                            //Nastavení šířky sloupce
                            workbook.Worksheets[0].Cells.SetColumnWidth(0, 1.2);
                            // Column 0 is only a narrow margin. The report itself occupies columns
                            // 1 to 5, and column 4 holds the long project names, hence its width
                            // of 140.
                            workbook.Worksheets[0].Cells.SetColumnWidth(1, 10.0);
                            workbook.Worksheets[0].Cells.SetColumnWidth(2, 10.0);
                            workbook.Worksheets[0].Cells.SetColumnWidth(3, 15.0);
                            workbook.Worksheets[0].Cells.SetColumnWidth(4, 140.0);
                            workbook.Worksheets[0].Cells.SetColumnWidth(5, 20.0);
                            // Row 0 is a thin spacer, and row 3 is tall enough for the headings
                            // rotated 90 degrees.
                            workbook.Worksheets[0].Cells.SetRowHeight(0, 6.0);
                            workbook.Worksheets[0].Cells.SetRowHeight(1, 15.0);
                            workbook.Worksheets[0].Cells.SetRowHeight(2, 15.0);
                            workbook.Worksheets[0].Cells.SetRowHeight(3, 74.0);
                            workbook.Worksheets[0].Cells.SetRowHeight(4, 15.0);


                            // With an empty path the workbook is built but neither saved nor
                            // opened.
                            if (path != String.Empty)
                            {
                                try
                                {
                                    // Filter 1 saves as Excel 97-2003, 2 as xlsx and 3 as ODS; any
                                    // other value falls back to Excel 97-2003.
                                    switch (filter)
                                    {
                                        case 1:
                                            workbook.Save(path, new XlsSaveOptions(SaveFormat.Excel97To2003));
                                            break;

                                        case 2:
                                            workbook.Save(path, new XlsSaveOptions(SaveFormat.Excel2007Xlsx));
                                            break;

                                        case 3:
                                            workbook.Save(path, SaveFormat.ODS);
                                            break;
                                        default:
                                            workbook.Save(path, new XlsSaveOptions(SaveFormat.Excel97To2003));
                                            break;

                                    }
                                }
                                catch
                                {
                                    MessageBox.Show(StringResource.GetString("strUlozSouboruSelhalo"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                //Opening the Excel file through the file path

                                try
                                {
                                    // The save and the open have separate try blocks, so the open
                                    // is attempted even after the save fails. Process.Start
                                    // receives the file path, and the system chooses the program
                                    // that opens it.
                                    System.Diagnostics.Process.Start(path);
                                }
                                catch
                                {
                                    MessageBox.Show(StringResource.GetString("strOtevreniSouboruvMSExcelSelhalo"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        }
                }
            }
        }

        /// <summary>
        /// Sets the line style of one border on a style and always colours it black. It is used
        /// while the shared styles are being prepared.
        /// </summary>
        private void NastavOkraj(Style style, BorderType typ, CellBorderType cara)
        {
            style.Borders[typ].LineStyle = cara;
            style.Borders[typ].Color = Color.Black;
        }

        /// <summary>
        /// Turns a 1-based column number into its letter name, so 0-based Aspose column 5 needs
        /// index 6. Examples: 6 gives 'F' (6 + 64 = 70), 27 gives "AA", 28 gives "AB", 52 gives
        /// "AZ" and 53 gives "BA".
        /// </summary>
        public string VratPismeno(int index)
        {

            string pismeno = "A";
            if (index < 27)
            {
                pismeno = ((char)(index + 64)).ToString();

            }
            else
            {
                pismeno = ((char)(((index - 1) / 26) + 64)).ToString() + ((char)(((index - 1) % 26) + 65)).ToString();
            }

            return pismeno;

        }
        /// <summary>
        /// Vrací a ptá se uživatele, zda-li chce pokračovat.
        /// </summary>
        public bool DotazNaProvedeniAkce()
        {
            // Only a Yes answer returns true; any other result of the message box returns false
            // and stops the export.
            DialogResult result = MessageBox.Show(StringResource.GetString("strSKAkceMuzeTrvatDlouho"), StringResource.GetString("strASPE"), MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            if (result == DialogResult.Yes)
            {
                return true;
            }
            return false;
        }

        public void Nastav_licenci_ASPOSE()
        {
            // Both licence files are read as embedded resources from the assembly that contains
            // Tools.Resource. The first is applied to the GridDesktop part of the library and the
            // second to Cells.
            Assembly assembly = Assembly.GetAssembly(typeof(Tools.Resource));
            Stream stream = assembly.GetManifestResourceStream("AspeClient.Tools.Resources.Aspose.Cells.GridDesktop.xml");
            Stream stream2 = assembly.GetManifestResourceStream("AspeClient.Tools.Resources.Aspose.Cells.xml");

            Aspose.Cells.GridDesktop.License lic = new Aspose.Cells.GridDesktop.License();
            lic.SetLicense(stream);
            Aspose.Cells.License lic2 = new Aspose.Cells.License();
            lic2.SetLicense(stream2);
        }

        /// <summary>
        /// Vraci retezec bunek ve tvaru (=XX..,YY...) dle pole zadanych indexu a jmena bunky 
        /// </summary>
        public string VratRetezecBunek(int[] pole, int index, string bunka)
        {
            // Only the first index entries of pole are used. They are joined with "+", each with
            // bunka as its prefix. Example: pole {9, 11}, index 2 and "F" give "=(F9+F11)", index
            // 1 gives "=(F9)", and index 0 gives "=(F)".
            string retezec = "=(" + bunka;

            for (int i = 0; i <= index - 1; i++)
            {
                retezec = retezec + pole[i].ToString();
                if (i != index - 1)
                {
                    retezec = retezec + "+" + bunka;
                }
            }

            retezec = retezec + ")";

            return retezec;

        }
    }
}
