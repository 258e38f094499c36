/*
 * Builds one of two Excel type-level reports with Aspose.Cells from a DataSet, saves the workbook
 * where the user chooses and then opens it. TypovaUroven checks that table 1 has rows, gets a path
 * and format from frmTiskyExcel_ASPOSE, and creates shared Style objects. It then picks a layout
 * from Trida_sestavy in the Parametry table together with typ_sestavy. Table 0 supplies
 * report-wide values, table 1 the category labels for the column headers, and table 2 the body
 * rows. Cells are addressed with zero-based indexes, while formulas use one-based rows built with
 * +1 and column letters from vratPismeno.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;

using System.Diagnostics;
using System.IO;

using AspeServer;
using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;

using CrystalDecisions.CrystalReports.Engine;

using C1.Win.C1FlexGrid;

using Excel = Microsoft.Office.Interop.Excel;

using Aspose.Cells;

namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {
        public void TypovaUroven(string typ_sestavy, DataSet ds, bool tisknout_skupinu_0)
        {
            // Only a non-null DataSet with a populated table 1 gets past this test; every other
            // case falls to the strNejsouDataProSestavu message at the end. The code below also
            // reads Tables[0], Tables[2] and the table named "Parametry" without testing them, so
            // a caller must supply all of them. The Parametry table needs at least one row,
            // because its row 0 decides the layout.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[1] != null && ds.Tables[1].Rows.Count > 0)
            {
                            // Stays empty unless the dialog returns a path. Saving and opening at
                            // the end are both guarded by tmpNamePath != string.Empty, so an empty
                            // path still builds the sheet in memory but writes no file.
                            String tmpNamePath = "";

                            // Only an OK result continues; Cancel leaves the method without any
                            // message. FilterIndex from the dialog later selects the save format:
                            // 1 gives Excel 97-2003, 2 gives xlsx, 3 gives ODS, and any other
                            // value falls back to Excel 97-2003.
                            frmTiskyExcel_ASPOSE DialogForm = new frmTiskyExcel_ASPOSE();
                            if (DialogForm.ShowDialog() == DialogResult.OK)
                            {
                                tmpNamePath = DialogForm.Path;
                                int FilterIndex = DialogForm.FilterIndex;

                                // In developer mode the path chosen in the dialog is replaced by a
                                // fixed file in developer_dir, and the format is forced to 2
                                // (xlsx). The dialog must still be confirmed with OK before this
                                // runs. The 1.8 branch below replaces the path once more with its
                                // own file name.
                                if (ModulASPESpravce.developer)
                                {
                                    tmpNamePath = tmpNamePath = @ModulASPESpravce.developer_dir + @"\TypovaUroven-varianta.xlsx";
                                    FilterIndex = 2;
                                }

                                //zpracovani ds tabulek pro tisek excel ASPOSE

                                Workbook workbook = new Workbook();
                                // worksheet and workbook.Worksheets[listSeznam] refer to the same
                                // sheet, because both branches set listSeznam to 0. Cell writes
                                // use one name and ranges and sizes use the other, but all of them
                                // land on the one sheet of the new workbook.
                                Worksheet worksheet = workbook.Worksheets[0];

                                // Both setup calls run once, before either layout writes a cell or
                                // inserts the header picture. They therefore also come before the
                                // workbook is saved at the end.
                                Nastav_licenci_ASPOSE();
                                Nastav_logo_ASPE(nazevLogo_mini);

                                System.Drawing.Color barvaPozadiNesoul = System.Drawing.Color.FromArgb(255, 204, 204);
                                System.Drawing.Color barvaPozadiKat = System.Drawing.Color.FromArgb(255, 255, 204);

                                System.Drawing.Color barvaPozadiDil = System.Drawing.Color.FromArgb(220, 230, 241);
                                System.Drawing.Color bila = System.Drawing.Color.FromArgb(255, 255, 255);

                                // Title style: 11-point bold Arial on a solid light-red fill,
                                // centred vertically. It is applied to a block of cells in the two
                                // title rows, so the merged title and the cells beside and below
                                // it share one background.
                                Style textPismoTucneVelikeH = new Style();
                                textPismoTucneVelikeH.Font.Size = 11;
                                textPismoTucneVelikeH.Pattern = BackgroundType.Solid;
                                textPismoTucneVelikeH.ForegroundColor = barvaPozadiNesoul;
                                textPismoTucneVelikeH.Font.IsBold = true;
                                textPismoTucneVelikeH.Font.Name = "Arial";
                                textPismoTucneVelikeH.VerticalAlignment = TextAlignmentType.Center;

                                // Header style for the category banner, the category labels, the
                                // column headers and the percentage cells. Its fill, bold flag,
                                // rotation and number format are changed many times further down.
                                // Each SetStyle call gives a cell the settings the object has at
                                // that moment, so moving a call or a property change across
                                // another call changes how cells look.
                                Style sedaTabHodnota_TucneBunky = new Style();
                                sedaTabHodnota_TucneBunky.Font.Size = 9;
                                sedaTabHodnota_TucneBunky.Font.IsBold = true;
                                sedaTabHodnota_TucneBunky.HorizontalAlignment = TextAlignmentType.Center;
                                sedaTabHodnota_TucneBunky.Font.Name = "Arial";
                                sedaTabHodnota_TucneBunky.Pattern = BackgroundType.Solid;
                                sedaTabHodnota_TucneBunky.ForegroundColor = bila;
                                sedaTabHodnota_TucneBunky.IsTextWrapped = true;
                                sedaTabHodnota_TucneBunky.VerticalAlignment = TextAlignmentType.Center;

                                // Thin black lines on all four sides, so neighbouring header cells
                                // form a closed grid even where cells are merged.
                                sedaTabHodnota_TucneBunky.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Thin;
                                sedaTabHodnota_TucneBunky.Borders[BorderType.TopBorder].Color = System.Drawing.Color.Black;

                                sedaTabHodnota_TucneBunky.Borders[BorderType.LeftBorder].Color = System.Drawing.Color.Black;
                                sedaTabHodnota_TucneBunky.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Thin;

                                sedaTabHodnota_TucneBunky.Borders[BorderType.RightBorder].Color = System.Drawing.Color.Black;
                                sedaTabHodnota_TucneBunky.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Thin;

                                sedaTabHodnota_TucneBunky.Borders[BorderType.BottomBorder].Color = System.Drawing.Color.Black;
                                sedaTabHodnota_TucneBunky.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Thin;

                                // Body style for data cells: 9-point Arial on white, left-aligned
                                // and not wrapped. Custom takes the format string returned by
                                // nastavDesMista(2). The loops below switch its alignment and fill
                                // per column before each SetStyle. In the 1.8 layout its Number
                                // and Custom are also changed inside the row loop, and those
                                // changes stay on the shared object for every later row.
                                Style sedaTabHodnota = new Style();
                                sedaTabHodnota.Font.Size = 9;
                                sedaTabHodnota.Font.IsBold = false;
                                sedaTabHodnota.HorizontalAlignment = TextAlignmentType.Left;
                                sedaTabHodnota.Font.Name = "Arial";
                                sedaTabHodnota.Pattern = BackgroundType.Solid;
                                sedaTabHodnota.ForegroundColor = bila;
                                sedaTabHodnota.IsTextWrapped = false;
                                sedaTabHodnota.VerticalAlignment = TextAlignmentType.Center;
                                sedaTabHodnota.BackgroundColor = bila;
                                sedaTabHodnota.Custom = nastavDesMista(2);

                                // Thin black borders on every side, matching the header style, so
                                // body cells carry a full grid without a separate range border.
                                sedaTabHodnota.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Thin;
                                sedaTabHodnota.Borders[BorderType.TopBorder].Color = System.Drawing.Color.Black;

                                sedaTabHodnota.Borders[BorderType.LeftBorder].Color = System.Drawing.Color.Black;
                                sedaTabHodnota.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Thin;

                                sedaTabHodnota.Borders[BorderType.RightBorder].Color = System.Drawing.Color.Black;
                                sedaTabHodnota.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Thin;

                                sedaTabHodnota.Borders[BorderType.BottomBorder].Color = System.Drawing.Color.Black;
                                sedaTabHodnota.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Thin;


                                Style sedaTabHodnotaSNamPrudce = new Style();
                                sedaTabHodnotaSNamPrudce.Font.Size = 9;
                                sedaTabHodnotaSNamPrudce.Font.IsBold = false;
                                sedaTabHodnotaSNamPrudce.HorizontalAlignment = TextAlignmentType.Center;
                                sedaTabHodnotaSNamPrudce.Font.Name = "Arial";
                                sedaTabHodnotaSNamPrudce.Pattern = BackgroundType.Solid;
                                sedaTabHodnotaSNamPrudce.ForegroundColor = bila;
                                sedaTabHodnotaSNamPrudce.IsTextWrapped = false;
                                sedaTabHodnotaSNamPrudce.VerticalAlignment = TextAlignmentType.Center;
                                sedaTabHodnotaSNamPrudce.BackgroundColor = bila;
                                sedaTabHodnotaSNamPrudce.Custom = nastavDesMista(3);

                                sedaTabHodnotaSNamPrudce.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Medium;
                                sedaTabHodnotaSNamPrudce.Borders[BorderType.TopBorder].Color = System.Drawing.Color.Black;

                                sedaTabHodnotaSNamPrudce.Borders[BorderType.LeftBorder].Color = System.Drawing.Color.Black;
                                sedaTabHodnotaSNamPrudce.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Thin;

                                sedaTabHodnotaSNamPrudce.Borders[BorderType.RightBorder].Color = System.Drawing.Color.Black;
                                sedaTabHodnotaSNamPrudce.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Thin;

                                sedaTabHodnotaSNamPrudce.Borders[BorderType.BottomBorder].Color = System.Drawing.Color.Black;
                                sedaTabHodnotaSNamPrudce.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Medium;

                                //nastaveni stranky, zoom a paragon
                                worksheet.PageSetup.Orientation = PageOrientationType.Landscape;
                                // Print setup: landscape A4, scaled so the printout is one page
                                // tall. The centre footer section (index 1) uses the Excel codes
                                // &P and &N for the current page and the page count. For example,
                                // on page 2 of 5 it prints "Strana 2 z 5".
                                worksheet.PageSetup.FitToPagesTall = 1;
                                worksheet.PageSetup.PaperSize = PaperSizeType.PaperA4;
                                worksheet.PageSetup.SetFooter(1, "Strana &P z &N");

                                worksheet.PageSetup.BottomMargin = 2;
                                worksheet.PageSetup.LeftMargin = 1;
                                worksheet.PageSetup.RightMargin = 1;
                                worksheet.PageSetup.TopMargin = 3;

                                if (ds.Tables["Parametry"].Rows[0]["Trida_sestavy"].ToString() == "AspeClient.TypeLevelReport" && typ_sestavy == "3.6.14.1")
                                {
                                    // radkyCelk is the zero-based row cursor; it always names the
                                    // row about to be written. The header steps place fixed rows
                                    // at 1, 3, 4, 5, 6 and 7. Later code addresses row 7 and the
                                    // row heights by literal numbers, so adding or removing a
                                    // header increment shifts content away from those fixed rows.
                                    int listSeznam = 0;                                     // list 0
                                    int radkyCelk = 0;                                      // odstupovani radku abych nepsal do hlavicky

                                    // radekNadKategoriiProP holds the zero-based row of the
                                    // pending group row whose amount cells get SUM formulas when
                                    // the group closes; 0 means none is pending. Row 0 holds the
                                    // logo, so 0 can never be a real target.
                                    // iszBVbezKategorieZnacka_P turns true once a body row writes
                                    // dod_znacka, dod_nazev or any category value. SUMs are
                                    // written only when both are set.
                                    int radekNadKategoriiProP = 0;                          // uklada radeky pro kategorie ZBV ABY SE NASTAVILO ZNACKA k plsnum ZBV
                                    bool iszBVbezKategorieZnacka_P = false;                 // je zbv kodstovane do dilu

                                    // One-based sheet row numbers of every group row, in order,
                                    // later passed to VratRetezecBunek for the summary row. It has
                                    // 32 * 16 = 512 slots and iK_etapaSEZNamSrovn counts the used
                                    // ones. A 513th k_etapa change would index past the end and
                                    // throw IndexOutOfRangeException.
                                    int[] k_etapaSEZNamSrovn = new int[32 * 16];            // pamatuje si ty dily co maji nadrizeny radek pro zarovnani
                                    int iK_etapaSEZNamSrovn = 0;                            // max 512

                                    // The last k_etapa value that opened a group. It starts at 0,
                                    // so a first body row whose k_etapa is 0 matches it and opens
                                    // no group. Any later change of value, including a change back
                                    // to 0, opens a new one.
                                    int posled_K_etapa = 0;

                                    int pocetSloupců = 0;
                                    String nazevKategorieProP;

                                    // pocetSloupců counts the used columns starting at column 1,
                                    // so the last used column index equals pocetSloupců. With 23
                                    // the last category share sits in column 23, and 24 adds
                                    // column 24 for group 0. The value also positions the date and
                                    // sizes the merges and border ranges.
                                    if (tisknout_skupinu_0) { pocetSloupců = 24; } else { pocetSloupců = 23; }

                                    // Moves the cursor to row 1 and puts the logo at row 0, column
                                    // 0, scaled to 16 by 65. Index 0 in Pictures is that logo,
                                    // because the workbook is new and holds no other picture.
                                    radkyCelk++;
                                    workbook.Worksheets[listSeznam].Pictures.Add(0, 0, logoASPE);
                                    workbook.Worksheets[listSeznam].Pictures[0].Height = 16;
                                    workbook.Worksheets[listSeznam].Pictures[0].Width = 65;
                                    // Product name in row 0 and the report code in row 1, both in
                                    // column 1 next to the logo.
                                    workbook.Worksheets[listSeznam].Cells[0, 1].PutValue(" Aspe");
                                    workbook.Worksheets[listSeznam].Cells[1, 1].PutValue(" 3.6.14.1");

                                    DateTime ted = DateTime.Now;
                                    // Date and time are built by hand. Day, month and hour are not
                                    // padded, and the minute is padded to two digits: 9 hours 5
                                    // minutes gives "9:05", and 14 hours 30 minutes gives "14:30".
                                    // The text goes into row 1 at column pocetSloupců - 1, which
                                    // is 23 with group 0 and 22 without.
                                    String datum = ted.Day.ToString() + "." + ted.Month.ToString() + "." + ted.Year.ToString();
                                    String minuty = ted.Minute.ToString();
                                    if (minuty.Length == 1) { minuty = "0" + minuty; }
                                    workbook.Worksheets[listSeznam].Cells[1, pocetSloupců - 1].PutValue("              Datum: " + datum + "     Čas: " + ted.Hour.ToString() + ":" + minuty);

                                    // A one-row range on row 1 spanning columns 0 to pocetSloupců
                                    // (25 columns when pocetSloupců is 24). Only its top edge gets
                                    // a thin line, which draws a rule under the logo row across
                                    // the full width.
                                    Range rangeZaryvaniNthora = worksheet.Cells.CreateRange(radkyCelk, 0, 1, pocetSloupců + 1);
                                    rangeZaryvaniNthora.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Thin, System.Drawing.Color.Black);
                                    rangeZaryvaniNthora.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.None, System.Drawing.Color.Black);
                                    rangeZaryvaniNthora.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.None, System.Drawing.Color.Black);
                                    rangeZaryvaniNthora.SetOutlineBorder(BorderType.RightBorder, CellBorderType.None, System.Drawing.Color.Black);

                                    // Skips row 2, so the title lands on row 3, one of the fixed
                                    // rows that the row heights at the end rely on.
                                    radkyCelk++;
                                    radkyCelk++;

                                    // The title goes into row 3, column 3, and is merged over
                                    // pocetSloupců - 2 columns. With 24 columns that is 22 cells,
                                    // columns 3 to 24, ending at the last used column. Only the
                                    // listed cells in rows 3 and 4 get the light-red title style;
                                    // the rest of the merged block keeps its own formatting.
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 3].PutValue("Analýza typové úrovně rizika nesouladu se zákonem o veřejných zakázkách ve vztahu k jednotlivým kategoriím položek specifikovaných v odsouhlasených listech zachycujících změny během výstavby (dále jen \"ZBV\") na stavbě");
                                    sedaTabHodnota_TucneBunky.Font.IsBold = true;
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 1].SetStyle(textPismoTucneVelikeH);
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 2].SetStyle(textPismoTucneVelikeH);
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 3].SetStyle(textPismoTucneVelikeH);

                                    workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 1].SetStyle(textPismoTucneVelikeH);
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 2].SetStyle(textPismoTucneVelikeH);
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 3].SetStyle(textPismoTucneVelikeH);
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 4].SetStyle(textPismoTucneVelikeH);
                                    //pomoci pro zarovnani sloucenych buněk v textPismoTucneVelikeH
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 5].SetStyle(textPismoTucneVelikeH);
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 6].SetStyle(textPismoTucneVelikeH);
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 7].SetStyle(textPismoTucneVelikeH);

                                    workbook.Worksheets[listSeznam].Cells.Merge(radkyCelk, 3, 1, pocetSloupců - 2);

                                    // Outlines the two title rows, rows 3 and 4, from column 1
                                    // through column pocetSloupců.
                                    Range rangeZaryvani = worksheet.Cells.CreateRange(radkyCelk, 1, 2, pocetSloupců);
                                    rangeZaryvani.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Thin, System.Drawing.Color.Black);
                                    rangeZaryvani.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Thin, System.Drawing.Color.Black);
                                    rangeZaryvani.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Thin, System.Drawing.Color.Black);
                                    rangeZaryvani.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Thin, System.Drawing.Color.Black);

                                    // Cursor to row 4, the category banner. The header style is
                                    // switched to the pale-yellow fill here and keeps it through
                                    // the category headers, until the reset after the last
                                    // category block.
                                    radkyCelk++;
                                    //zacatek ZBV
                                    sedaTabHodnota_TucneBunky.ForegroundColor = barvaPozadiKat;
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 7].PutValue("Typová skupina položek");
                                    sedaTabHodnota_TucneBunky.Font.IsBold = true;
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 7].SetStyle(sedaTabHodnota_TucneBunky);

                                    // The banner text starts at column 7 and is merged over
                                    // pocetSloupců - 7 + 1 cells. With 24 columns that is 18
                                    // cells, columns 7 to 24, so it ends at the last used column.
                                    workbook.Worksheets[listSeznam].Cells.Merge(radkyCelk, 7, 1, pocetSloupců - 7 + 1);

                                    Range rangeZaryvaniKat = worksheet.Cells.CreateRange(radkyCelk, 7, 1, pocetSloupců - 7 + 1);
                                    rangeZaryvaniKat.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Thin, System.Drawing.Color.Black);
                                    rangeZaryvaniKat.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Thin, System.Drawing.Color.Black);
                                    rangeZaryvaniKat.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Thin, System.Drawing.Color.Black);
                                    rangeZaryvaniKat.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Thin, System.Drawing.Color.Black);

                                    // Cursor to row 5. Rows 5 and 6 from column 7 through column
                                    // pocetSloupců (the loop bound is pocetSloupců + 1) get the
                                    // yellow header style as a background. The category blocks
                                    // below then restyle their own cells.
                                    radkyCelk++;

                                    for (int j = 7; j < pocetSloupců + 1; j++)
                                    {
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, j].SetStyle(sedaTabHodnota_TucneBunky);
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, j].SetStyle(sedaTabHodnota_TucneBunky);
                                    }

                                    // Category headers come from table 1. Rows 1 to 8 fill the
                                    // category slots from left to right, and row 0 goes last, only
                                    // when group 0 is printed. The rows are indexed directly up to
                                    // 8, so table 1 needs at least nine rows for this layout.
                                    if (ds.Tables[1].Rows.Count > 0)
                                    {
                                        // Each block writes znacka as "- X -" in bold in row 5,
                                        // merged over the amount and share columns, and writes
                                        // popis into row 6 of the amount column. The share
                                        // column's row 6 gets rotated, non-bold text. Rotation is
                                        // reset to 0 and bold switched on at the start of every
                                        // block, because the previous block left them at 90 and
                                        // off.
                                        int z = 1;
                                        sedaTabHodnota_TucneBunky.RotationAngle = 0;

                                        if (ds.Tables[1].Rows[z]["znacka"] != null)
                                            if (ds.Tables[1].Rows[z]["znacka"] != DBNull.Value)
                                                if (ds.Tables[1].Rows[z]["znacka"].ToString().Length != 0)
                                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 7].PutValue("- " + ds.Tables[1].Rows[z]["znacka"] + " -");
                                        sedaTabHodnota_TucneBunky.Font.IsBold = true;
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 7].SetStyle(sedaTabHodnota_TucneBunky);
                                        workbook.Worksheets[listSeznam].Cells.Merge(radkyCelk, 7, 1, 2);

                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 7].SetStyle(sedaTabHodnota_TucneBunky);

                                        if (ds.Tables[1].Rows[z]["popis"] != null)
                                            if (ds.Tables[1].Rows[z]["popis"] != DBNull.Value)
                                                if (ds.Tables[1].Rows[z]["popis"].ToString().Length != 0)
                                                    workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 7].PutValue(ds.Tables[1].Rows[z]["popis"]);

                                        // Rotating the share label by 90 degrees turns it into
                                        // vertical text. Row 6 is set to a height of 260 at the
                                        // end to make room for it.
                                        sedaTabHodnota_TucneBunky.RotationAngle = 90;
                                        sedaTabHodnota_TucneBunky.Font.IsBold = false;
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 8].SetStyle(sedaTabHodnota_TucneBunky);
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 8].PutValue("podíl z veškerých dodatečných prací");

                                        //radek nad kat
                                        z++;
                                        sedaTabHodnota_TucneBunky.RotationAngle = 0;

                                        if (ds.Tables[1].Rows[z]["znacka"] != null)
                                            if (ds.Tables[1].Rows[z]["znacka"] != DBNull.Value)
                                                if (ds.Tables[1].Rows[z]["znacka"].ToString().Length != 0)
                                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 9].PutValue("- " + ds.Tables[1].Rows[z]["znacka"] + " -");
                                        sedaTabHodnota_TucneBunky.Font.IsBold = true;
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 9].SetStyle(sedaTabHodnota_TucneBunky);
                                        workbook.Worksheets[listSeznam].Cells.Merge(radkyCelk, 9, 1, 2);

                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 9].SetStyle(sedaTabHodnota_TucneBunky);

                                        if (ds.Tables[1].Rows[z]["popis"] != null)
                                            if (ds.Tables[1].Rows[z]["popis"] != DBNull.Value)
                                                if (ds.Tables[1].Rows[z]["popis"].ToString().Length != 0)
                                                    workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 9].PutValue(ds.Tables[1].Rows[z]["popis"]);

                                        sedaTabHodnota_TucneBunky.RotationAngle = 90;
                                        sedaTabHodnota_TucneBunky.Font.IsBold = false;
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 10].SetStyle(sedaTabHodnota_TucneBunky);
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 10].PutValue("podíl z veškerých dodatečných prací");

                                        //radek nad kat
                                        z++;
                                        // Table 1 row 3 spans three columns, 11 to 13. Column 12
                                        // is its share of all additional works, and column 13 is
                                        // an extra share measured against the offer price.
                                        sedaTabHodnota_TucneBunky.RotationAngle = 0;

                                        if (ds.Tables[1].Rows[z]["znacka"] != null)
                                            if (ds.Tables[1].Rows[z]["znacka"] != DBNull.Value)
                                                if (ds.Tables[1].Rows[z]["znacka"].ToString().Length != 0)
                                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 11].PutValue("- " + ds.Tables[1].Rows[z]["znacka"] + " -");
                                        sedaTabHodnota_TucneBunky.Font.IsBold = true;
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 11].SetStyle(sedaTabHodnota_TucneBunky);
                                        workbook.Worksheets[listSeznam].Cells.Merge(radkyCelk, 11, 1, 3);

                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 11].SetStyle(sedaTabHodnota_TucneBunky);

                                        if (ds.Tables[1].Rows[z]["popis"] != null)
                                            if (ds.Tables[1].Rows[z]["popis"] != DBNull.Value)
                                                if (ds.Tables[1].Rows[z]["popis"].ToString().Length != 0)
                                                    workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 11].PutValue(ds.Tables[1].Rows[z]["popis"]);

                                        sedaTabHodnota_TucneBunky.RotationAngle = 90;
                                        sedaTabHodnota_TucneBunky.Font.IsBold = false;
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 12].SetStyle(sedaTabHodnota_TucneBunky);
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 12].PutValue("podíl z veškerých dodatečných prací");

                                        // Column 13 is labelled as the share of the offer price.
                                        // In the summary row its formula divides the third
                                        // category's amount by column 5, where cena_dle_SOD is
                                        // written, instead of by the total in column 6.
                                        sedaTabHodnota_TucneBunky.RotationAngle = 90;
                                        sedaTabHodnota_TucneBunky.Font.IsBold = false;
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 13].SetStyle(sedaTabHodnota_TucneBunky);
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 13].PutValue("podíl z nabídkové ceny");

                                        //radek nad kat
                                        z++;
                                        // Table 1 row 4 takes columns 14 and 15. Because of the
                                        // extra column 13, from here on every amount column is one
                                        // index further right than the plain pairing would
                                        // suggest.
                                        sedaTabHodnota_TucneBunky.RotationAngle = 0;

                                        if (ds.Tables[1].Rows[z]["znacka"] != null)
                                            if (ds.Tables[1].Rows[z]["znacka"] != DBNull.Value)
                                                if (ds.Tables[1].Rows[z]["znacka"].ToString().Length != 0)
                                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 14].PutValue("- " + ds.Tables[1].Rows[z]["znacka"] + " -");
                                        sedaTabHodnota_TucneBunky.Font.IsBold = true;
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 14].SetStyle(sedaTabHodnota_TucneBunky);
                                        workbook.Worksheets[listSeznam].Cells.Merge(radkyCelk, 14, 1, 2);

                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 14].SetStyle(sedaTabHodnota_TucneBunky);

                                        if (ds.Tables[1].Rows[z]["popis"] != null)
                                            if (ds.Tables[1].Rows[z]["popis"] != DBNull.Value)
                                                if (ds.Tables[1].Rows[z]["popis"].ToString().Length != 0)
                                                    workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 14].PutValue(ds.Tables[1].Rows[z]["popis"]);

                                        sedaTabHodnota_TucneBunky.RotationAngle = 90;
                                        sedaTabHodnota_TucneBunky.Font.IsBold = false;
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 15].SetStyle(sedaTabHodnota_TucneBunky);
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 15].PutValue("podíl z veškerých dodatečných prací");

                                        //radek nad kat
                                        z++;
                                        // Table 1 row 5 takes columns 16 and 17; its amounts are
                                        // summed through vratPismeno(17).
                                        sedaTabHodnota_TucneBunky.RotationAngle = 0;

                                        if (ds.Tables[1].Rows[z]["znacka"] != null)
                                            if (ds.Tables[1].Rows[z]["znacka"] != DBNull.Value)
                                                if (ds.Tables[1].Rows[z]["znacka"].ToString().Length != 0)
                                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 16].PutValue("- " + ds.Tables[1].Rows[z]["znacka"] + " -");
                                        sedaTabHodnota_TucneBunky.Font.IsBold = true;
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 16].SetStyle(sedaTabHodnota_TucneBunky);
                                        workbook.Worksheets[listSeznam].Cells.Merge(radkyCelk, 16, 1, 2);

                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 16].SetStyle(sedaTabHodnota_TucneBunky);

                                        if (ds.Tables[1].Rows[z]["popis"] != null)
                                            if (ds.Tables[1].Rows[z]["popis"] != DBNull.Value)
                                                if (ds.Tables[1].Rows[z]["popis"].ToString().Length != 0)
                                                    workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 16].PutValue(ds.Tables[1].Rows[z]["popis"]);

                                        sedaTabHodnota_TucneBunky.RotationAngle = 90;
                                        sedaTabHodnota_TucneBunky.Font.IsBold = false;
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 17].SetStyle(sedaTabHodnota_TucneBunky);
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 17].PutValue("podíl z veškerých dodatečných prací");

                                        //radek nad kat
                                        z++;
                                        // Table 1 row 6 takes columns 18 and 19; its amounts are
                                        // summed through vratPismeno(19).
                                        sedaTabHodnota_TucneBunky.RotationAngle = 0;

                                        if (ds.Tables[1].Rows[z]["znacka"] != null)
                                            if (ds.Tables[1].Rows[z]["znacka"] != DBNull.Value)
                                                if (ds.Tables[1].Rows[z]["znacka"].ToString().Length != 0)
                                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 18].PutValue("- " + ds.Tables[1].Rows[z]["znacka"] + " -");
                                        sedaTabHodnota_TucneBunky.Font.IsBold = true;
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 18].SetStyle(sedaTabHodnota_TucneBunky);
                                        workbook.Worksheets[listSeznam].Cells.Merge(radkyCelk, 18, 1, 2);

                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 18].SetStyle(sedaTabHodnota_TucneBunky);

                                        if (ds.Tables[1].Rows[z]["popis"] != null)
                                            if (ds.Tables[1].Rows[z]["popis"] != DBNull.Value)
                                                if (ds.Tables[1].Rows[z]["popis"].ToString().Length != 0)
                                                    workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 18].PutValue(ds.Tables[1].Rows[z]["popis"]);

                                        sedaTabHodnota_TucneBunky.RotationAngle = 90;
                                        sedaTabHodnota_TucneBunky.Font.IsBold = false;
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 19].SetStyle(sedaTabHodnota_TucneBunky);
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 19].PutValue("podíl z veškerých dodatečných prací");

                                        //radek nad kat
                                        z++;
                                        // Table 1 row 7 takes columns 20 and 21; its amounts are
                                        // summed through vratPismeno(21).
                                        sedaTabHodnota_TucneBunky.RotationAngle = 0;

                                        if (ds.Tables[1].Rows[z]["znacka"] != null)
                                            if (ds.Tables[1].Rows[z]["znacka"] != DBNull.Value)
                                                if (ds.Tables[1].Rows[z]["znacka"].ToString().Length != 0)
                                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 20].PutValue("- " + ds.Tables[1].Rows[z]["znacka"] + " -");
                                        sedaTabHodnota_TucneBunky.Font.IsBold = true;
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 20].SetStyle(sedaTabHodnota_TucneBunky);
                                        workbook.Worksheets[listSeznam].Cells.Merge(radkyCelk, 20, 1, 2);

                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 20].SetStyle(sedaTabHodnota_TucneBunky);

                                        if (ds.Tables[1].Rows[z]["popis"] != null)
                                            if (ds.Tables[1].Rows[z]["popis"] != DBNull.Value)
                                                if (ds.Tables[1].Rows[z]["popis"].ToString().Length != 0)
                                                    workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 20].PutValue(ds.Tables[1].Rows[z]["popis"]);

                                        sedaTabHodnota_TucneBunky.RotationAngle = 90;
                                        sedaTabHodnota_TucneBunky.Font.IsBold = false;
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 21].SetStyle(sedaTabHodnota_TucneBunky);
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 21].PutValue("podíl z veškerých dodatečných prací");

                                        //radek nad kat
                                        z++;
                                        // Table 1 row 8 takes columns 22 and 23, the last ordinary
                                        // category. With 23 columns, column 23 is also the last
                                        // used column.
                                        sedaTabHodnota_TucneBunky.RotationAngle = 0;

                                        if (ds.Tables[1].Rows[z]["znacka"] != null)
                                            if (ds.Tables[1].Rows[z]["znacka"] != DBNull.Value)
                                                if (ds.Tables[1].Rows[z]["znacka"].ToString().Length != 0)
                                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 22].PutValue("- " + ds.Tables[1].Rows[z]["znacka"] + " -");
                                        sedaTabHodnota_TucneBunky.Font.IsBold = true;
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 22].SetStyle(sedaTabHodnota_TucneBunky);
                                        workbook.Worksheets[listSeznam].Cells.Merge(radkyCelk, 22, 1, 2);

                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 22].SetStyle(sedaTabHodnota_TucneBunky);

                                        if (ds.Tables[1].Rows[z]["popis"] != null)
                                            if (ds.Tables[1].Rows[z]["popis"] != DBNull.Value)
                                                if (ds.Tables[1].Rows[z]["popis"].ToString().Length != 0)
                                                    workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 22].PutValue(ds.Tables[1].Rows[z]["popis"]);

                                        sedaTabHodnota_TucneBunky.RotationAngle = 90;
                                        sedaTabHodnota_TucneBunky.Font.IsBold = false;
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 23].SetStyle(sedaTabHodnota_TucneBunky);
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 23].PutValue("podíl z veškerých dodatečných prací");

                                        // Group 0 takes table 1 row 0 and only column 24. Its
                                        // merge is a single cell, and it has no share column and
                                        // no rotated label. Its amounts get SUM and summary
                                        // formulas like the other categories, but they are left
                                        // out of the row total in column 6.
                                        if (tisknout_skupinu_0)
                                        {
                                            //radek nad kat pro dily beze zbv
                                            z = 0;
                                            sedaTabHodnota_TucneBunky.RotationAngle = 0;

                                            if (ds.Tables[1].Rows[z]["znacka"] != null)
                                                if (ds.Tables[1].Rows[z]["znacka"] != DBNull.Value)
                                                    if (ds.Tables[1].Rows[z]["znacka"].ToString().Length != 0)
                                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 24].PutValue("- " + ds.Tables[1].Rows[z]["znacka"] + " -");
                                            sedaTabHodnota_TucneBunky.Font.IsBold = true;
                                            workbook.Worksheets[listSeznam].Cells[radkyCelk, 24].SetStyle(sedaTabHodnota_TucneBunky);
                                            workbook.Worksheets[listSeznam].Cells.Merge(radkyCelk, 24, 1, 1);

                                            workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 24].SetStyle(sedaTabHodnota_TucneBunky);

                                            if (ds.Tables[1].Rows[z]["popis"] != null)
                                                if (ds.Tables[1].Rows[z]["popis"] != DBNull.Value)
                                                    if (ds.Tables[1].Rows[z]["popis"].ToString().Length != 0)
                                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 24].PutValue(ds.Tables[1].Rows[z]["popis"]);
                                        }
                                    }
                                    //konec ZBV
                                    sedaTabHodnota_TucneBunky.RotationAngle = 0;
                                    // Rotation and fill are reset before the column headers,
                                    // because those headers reuse the same style object and would
                                    // otherwise come out yellow and vertical.
                                    sedaTabHodnota_TucneBunky.ForegroundColor = bila;

                                    // Cursor to row 6. The six column headers go into columns 1 to
                                    // 6 of the same row that holds the category descriptions and
                                    // the vertical share labels, so row 6 must stay tall enough
                                    // for both.
                                    radkyCelk++;
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 1].PutValue("SO");
                                    sedaTabHodnota_TucneBunky.Font.IsBold = true;
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 1].SetStyle(sedaTabHodnota_TucneBunky);
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 2].PutValue("ZBV");
                                    sedaTabHodnota_TucneBunky.Font.IsBold = true;
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 2].SetStyle(sedaTabHodnota_TucneBunky);
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 3].PutValue("Název stavby");
                                    sedaTabHodnota_TucneBunky.Font.IsBold = true;
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 3].SetStyle(sedaTabHodnota_TucneBunky);
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 4].PutValue("Ceny staveb z PO");
                                    sedaTabHodnota_TucneBunky.Font.IsBold = true;
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 4].SetStyle(sedaTabHodnota_TucneBunky);
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 5].PutValue("Nabídková cena");
                                    sedaTabHodnota_TucneBunky.Font.IsBold = true;
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 5].SetStyle(sedaTabHodnota_TucneBunky);
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 6].PutValue("Veškeré položkové dodatečné práce");
                                    sedaTabHodnota_TucneBunky.Font.IsBold = true;
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 6].SetStyle(sedaTabHodnota_TucneBunky);

                                    // Cursor to row 7, the summary row, which the code later
                                    // addresses by the literal index 7. The yellow bold body style
                                    // covers columns 1 to pocetSloupců, with columns 1 to 3
                                    // left-aligned and the rest centred.
                                    radkyCelk++;

                                    sedaTabHodnota.ForegroundColor = barvaPozadiKat;
                                    sedaTabHodnota.Font.IsBold = true;

                                    for (int j = 0; j < pocetSloupců; j++)
                                    {
                                        if (j > 2)
                                        {
                                            sedaTabHodnota.HorizontalAlignment = TextAlignmentType.Center;
                                        }
                                        else
                                        {
                                            sedaTabHodnota.HorizontalAlignment = TextAlignmentType.Left;
                                        }
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 1 + j].SetStyle(sedaTabHodnota);
                                    }


                                    // Bold is switched off again before the body rows, which share
                                    // this style object.
                                    sedaTabHodnota.Font.IsBold = false;

                                    // Column 6 of the summary row adds the eight category amount
                                    // columns of the same row. Row 7 becomes sheet row 8, so with
                                    // the usual letters the formula reads
                                    // =H8+J8+L8+O8+Q8+S8+U8+W8. Group 0 is not part of the total.
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 6].Formula =
                                        "=" + vratPismeno(8).ToString() + (radkyCelk + 1).ToString() + "+" +
                                                vratPismeno(10).ToString() + (radkyCelk + 1).ToString() + "+" +
                                                vratPismeno(12).ToString() + (radkyCelk + 1).ToString() + "+" +
                                                vratPismeno(15).ToString() + (radkyCelk + 1).ToString() + "+" +
                                                vratPismeno(17).ToString() + (radkyCelk + 1).ToString() + "+" +
                                                vratPismeno(19).ToString() + (radkyCelk + 1).ToString() + "+" +
                                                vratPismeno(21).ToString() + (radkyCelk + 1).ToString() + "+" +
                                                vratPismeno(23).ToString() + (radkyCelk + 1).ToString() + " ";

                                    //automaticke vlozen nazev stavby
                                    if (ds.Tables[0].Rows[0]["stavba"] != null)
                                        if (ds.Tables[0].Rows[0]["stavba"] != DBNull.Value)
                                            if (ds.Tables[0].Rows[0]["stavba"].ToString().Length != 0)
                                                workbook.Worksheets[listSeznam].Cells[radkyCelk, 3].PutValue(ds.Tables[0].Rows[0]["stavba"]);


                                    // Cursor to row 8, the first body row, with the fill set back
                                    // to white.
                                    radkyCelk++;
                                    sedaTabHodnota.ForegroundColor = bila;

                                    //naplneni ds daty
                                    if (ds.Tables[2].Rows.Count > 0)
                                    {
                                        // Each table 2 row produces one white body row. When its
                                        // k_etapa differs from the last one, the current row first
                                        // becomes a pale-blue group row and the data moves down to
                                        // the next row. A row that starts a group therefore uses
                                        // two sheet rows.
                                        for (int r = 0; r < ds.Tables[2].Rows.Count; r++)
                                        {
                                            // Base styling for the row, then the same row-total
                                            // formula as the summary row, built for this row's
                                            // one-based number. If the row turns into a group row
                                            // just below, this formula stays on the group row, and
                                            // a fresh one is written for the row after it.
                                            for (int j = 0; j < pocetSloupců; j++)
                                            {
                                                sedaTabHodnota.ForegroundColor = bila;
                                                if (j > 2)
                                                {
                                                    sedaTabHodnota.HorizontalAlignment = TextAlignmentType.Center;
                                                }
                                                else
                                                {
                                                    sedaTabHodnota.HorizontalAlignment = TextAlignmentType.Left;
                                                }
                                                workbook.Worksheets[listSeznam].Cells[radkyCelk, 1 + j].SetStyle(sedaTabHodnota);
                                            }

                                            workbook.Worksheets[listSeznam].Cells[radkyCelk, 6].Formula =
                                                "=" + vratPismeno(8).ToString() + (radkyCelk + 1).ToString() + "+" +
                                                        vratPismeno(10).ToString() + (radkyCelk + 1).ToString() + "+" +
                                                        vratPismeno(12).ToString() + (radkyCelk + 1).ToString() + "+" +
                                                        vratPismeno(15).ToString() + (radkyCelk + 1).ToString() + "+" +
                                                        vratPismeno(17).ToString() + (radkyCelk + 1).ToString() + "+" +
                                                        vratPismeno(19).ToString() + (radkyCelk + 1).ToString() + "+" +
                                                        vratPismeno(21).ToString() + (radkyCelk + 1).ToString() + "+" +
                                                        vratPismeno(23).ToString() + (radkyCelk + 1).ToString() + " ";

                                            // Grouping needs a non-empty k_etapa. A DBNull or
                                            // empty value keeps the row in the current group. The
                                            // (int) cast unboxes the value, so the column must
                                            // hold Int32; a long or decimal there throws
                                            // InvalidCastException.
                                            if (ds.Tables[2].Rows[r]["k_etapa"] != null)
                                                if (ds.Tables[2].Rows[r]["k_etapa"] != DBNull.Value)
                                                    if (ds.Tables[2].Rows[r]["k_etapa"].ToString().Length != 0)

                                                        if (posled_K_etapa != (int)ds.Tables[2].Rows[r]["k_etapa"])
                                                        {
                                                            // Records the group row's one-based number, so
                                                            // zero-based row 8 is stored as 9, and advances the
                                                            // count of used slots.
                                                            k_etapaSEZNamSrovn[iK_etapaSEZNamSrovn] = radkyCelk + 1; iK_etapaSEZNamSrovn++;

                                                            //radek nad dilem
                                                            sedaTabHodnota.ForegroundColor = barvaPozadiDil;

                                                            // The whole width of the group row is restyled pale
                                                            // blue over the white base styling.
                                                            for (int j = 0; j < pocetSloupců; j++)
                                                            {
                                                                sedaTabHodnota.ForegroundColor = barvaPozadiDil;
                                                                if (j > 2)
                                                                {
                                                                    sedaTabHodnota.HorizontalAlignment = TextAlignmentType.Center;
                                                                }
                                                                else
                                                                {
                                                                    sedaTabHodnota.HorizontalAlignment = TextAlignmentType.Left;
                                                                }
                                                                workbook.Worksheets[listSeznam].Cells[radkyCelk, 1 + j].SetStyle(sedaTabHodnota);
                                                            }

                                                            // OBJ_cesta goes into column 1, merged with column
                                                            // 2. OBJ_nazev goes into column 3, and OBJ_cena into
                                                            // column 5, the offer-price column. OBJ_cena is
                                                            // written as stored, without the decimal conversion
                                                            // used in the 1.8 layout.
                                                            if (ds.Tables[2].Rows[r]["OBJ_cesta"] != null)
                                                                if (ds.Tables[2].Rows[r]["OBJ_cesta"] != DBNull.Value)
                                                                    if (ds.Tables[2].Rows[r]["OBJ_cesta"].ToString().Length != 0)
                                                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 1].PutValue(ds.Tables[2].Rows[r]["OBJ_cesta"]);

                                                            workbook.Worksheets[listSeznam].Cells.Merge(radkyCelk, 1, 1, 2);

                                                            if (ds.Tables[2].Rows[r]["OBJ_nazev"] != null)
                                                                if (ds.Tables[2].Rows[r]["OBJ_nazev"] != DBNull.Value)
                                                                    if (ds.Tables[2].Rows[r]["OBJ_nazev"].ToString().Length != 0)
                                                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 3].PutValue(ds.Tables[2].Rows[r]["OBJ_nazev"]);

                                                            if (ds.Tables[2].Rows[r]["OBJ_cena"] != null)
                                                                if (ds.Tables[2].Rows[r]["OBJ_cena"] != DBNull.Value)
                                                                    if (ds.Tables[2].Rows[r]["OBJ_cena"].ToString().Length != 0)
                                                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 5].PutValue(ds.Tables[2].Rows[r]["OBJ_cena"]);

                                                            //nastaveni sumy
                                                            if (iszBVbezKategorieZnacka_P && radekNadKategoriiProP != 0)
                                                            {
                                                                // Closes the previous group before this one opens.
                                                                // Each amount cell of the old group row sums its
                                                                // column from one-based row radekNadKategoriiProP +
                                                                // 2, the row just below it, to one-based row
                                                                // radkyCelk, the row just above the new group row.
                                                                // With the old group at 8 and the new one at 12, the
                                                                // result is =SUM(H10:H12), covering zero-based rows
                                                                // 9 to 11.
                                                                workbook.Worksheets[listSeznam].Cells[radekNadKategoriiProP, 7].Formula = "=SUM(" + vratPismeno(8).ToString() + (radekNadKategoriiProP + 2).ToString() + ":" + vratPismeno(8).ToString() + radkyCelk.ToString() + ")";
                                                                workbook.Worksheets[listSeznam].Cells[radekNadKategoriiProP, 9].Formula = "=SUM(" + vratPismeno(10).ToString() + (radekNadKategoriiProP + 2).ToString() + ":" + vratPismeno(10).ToString() + radkyCelk.ToString() + ")";
                                                                workbook.Worksheets[listSeznam].Cells[radekNadKategoriiProP, 11].Formula = "=SUM(" + vratPismeno(12).ToString() + (radekNadKategoriiProP + 2).ToString() + ":" + vratPismeno(12).ToString() + radkyCelk.ToString() + ")";
                                                                workbook.Worksheets[listSeznam].Cells[radekNadKategoriiProP, 14].Formula = "=SUM(" + vratPismeno(15).ToString() + (radekNadKategoriiProP + 2).ToString() + ":" + vratPismeno(15).ToString() + radkyCelk.ToString() + ")";
                                                                workbook.Worksheets[listSeznam].Cells[radekNadKategoriiProP, 16].Formula = "=SUM(" + vratPismeno(17).ToString() + (radekNadKategoriiProP + 2).ToString() + ":" + vratPismeno(17).ToString() + radkyCelk.ToString() + ")";
                                                                workbook.Worksheets[listSeznam].Cells[radekNadKategoriiProP, 18].Formula = "=SUM(" + vratPismeno(19).ToString() + (radekNadKategoriiProP + 2).ToString() + ":" + vratPismeno(19).ToString() + radkyCelk.ToString() + ")";
                                                                workbook.Worksheets[listSeznam].Cells[radekNadKategoriiProP, 20].Formula = "=SUM(" + vratPismeno(21).ToString() + (radekNadKategoriiProP + 2).ToString() + ":" + vratPismeno(21).ToString() + radkyCelk.ToString() + ")";
                                                                workbook.Worksheets[listSeznam].Cells[radekNadKategoriiProP, 22].Formula = "=SUM(" + vratPismeno(23).ToString() + (radekNadKategoriiProP + 2).ToString() + ":" + vratPismeno(23).ToString() + radkyCelk.ToString() + ")";

                                                                // The group 0 column gets its own SUM only when it
                                                                // is printed, using vratPismeno(25) for zero-based
                                                                // column 24.
                                                                if (tisknout_skupinu_0)
                                                                {
                                                                    workbook.Worksheets[listSeznam].Cells[radekNadKategoriiProP, 24].Formula = "=SUM(" + vratPismeno(25).ToString() + (radekNadKategoriiProP + 2).ToString() + ":" + vratPismeno(25).ToString() + radkyCelk.ToString() + ")";
                                                                }
                                                                // Clearing both values ends the old group, so its
                                                                // SUMs cannot be written a second time.
                                                                iszBVbezKategorieZnacka_P = false; radekNadKategoriiProP = 0;
                                                            }

                                                            // Remembers the new k_etapa and this group row, then
                                                            // moves the cursor down. The table 2 row's own
                                                            // values go on the next row, and the next group
                                                            // change will close this group.
                                                            posled_K_etapa = (int)ds.Tables[2].Rows[r]["k_etapa"];
                                                            radekNadKategoriiProP = radkyCelk;
                                                            radkyCelk++;

                                                            //normalni radek pro zacatek zbvcek
                                                            for (int j = 0; j < pocetSloupců; j++)
                                                            {
                                                                sedaTabHodnota.ForegroundColor = bila;
                                                                if (j > 2)
                                                                {
                                                                    sedaTabHodnota.HorizontalAlignment = TextAlignmentType.Center;
                                                                }
                                                                else
                                                                {
                                                                    sedaTabHodnota.HorizontalAlignment = TextAlignmentType.Left;
                                                                }
                                                                workbook.Worksheets[listSeznam].Cells[radkyCelk, 1 + j].SetStyle(sedaTabHodnota);
                                                            }

                                                            workbook.Worksheets[listSeznam].Cells[radkyCelk, 6].Formula =
                                                                "=" + vratPismeno(8).ToString() + (radkyCelk + 1).ToString() + "+" +
                                                                        vratPismeno(10).ToString() + (radkyCelk + 1).ToString() + "+" +
                                                                        vratPismeno(12).ToString() + (radkyCelk + 1).ToString() + "+" +
                                                                        vratPismeno(15).ToString() + (radkyCelk + 1).ToString() + "+" +
                                                                        vratPismeno(17).ToString() + (radkyCelk + 1).ToString() + "+" +
                                                                        vratPismeno(19).ToString() + (radkyCelk + 1).ToString() + "+" +
                                                                        vratPismeno(21).ToString() + (radkyCelk + 1).ToString() + "+" +
                                                                        vratPismeno(23).ToString() + (radkyCelk + 1).ToString() + " ";
                                                        }

                                            if (ds.Tables[2].Rows[r]["dod_znacka"] != null)
                                                if (ds.Tables[2].Rows[r]["dod_znacka"] != DBNull.Value)
                                                    if (ds.Tables[2].Rows[r]["dod_znacka"].ToString().Length != 0)
                                                    {
                                                        // dod_znacka fills column 2 and dod_nazev fills
                                                        // column 3. Either one, like any category value,
                                                        // marks the group as having content. A group whose
                                                        // rows fill none of these never receives SUM
                                                        // formulas.
                                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 2].PutValue(ds.Tables[2].Rows[r]["dod_znacka"]);
                                                        iszBVbezKategorieZnacka_P = true;
                                                    }

                                            if (ds.Tables[2].Rows[r]["dod_nazev"] != null)
                                                if (ds.Tables[2].Rows[r]["dod_nazev"] != DBNull.Value)
                                                    if (ds.Tables[2].Rows[r]["dod_nazev"].ToString().Length != 0)
                                                    {
                                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 3].PutValue(ds.Tables[2].Rows[r]["dod_nazev"]);
                                                        iszBVbezKategorieZnacka_P = true;
                                                    }

                                            // Restyles the whole row as white and centred. After
                                            // this, columns 1 to 3 of every body row are centred
                                            // as well, replacing the left alignment set above.
                                            sedaTabHodnota.HorizontalAlignment = TextAlignmentType.Center;
                                            sedaTabHodnota.ForegroundColor = bila;
                                            for (int j = 0; j < pocetSloupců; j++)
                                            {
                                                workbook.Worksheets[listSeznam].Cells[radkyCelk, 1 + j].SetStyle(sedaTabHodnota);
                                            }

                                            // The eight category amounts go into columns 7, 9, 11,
                                            // 14, 16, 18, 20 and 22, which are the cells the row
                                            // total and the SUMs read. In this layout the share
                                            // columns of body rows stay empty. The columns
                                            // kategorie_1 to kategorie_8 must exist in table 2, or
                                            // the DataRow indexer throws ArgumentException.
                                            nazevKategorieProP = "kategorie_1";
                                            if (ds.Tables[2].Rows[r][nazevKategorieProP] != null)
                                                if (ds.Tables[2].Rows[r][nazevKategorieProP] != DBNull.Value)
                                                    if (ds.Tables[2].Rows[r][nazevKategorieProP].ToString().Length != 0)
                                                    {
                                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 7].SetStyle(sedaTabHodnota);
                                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 7].PutValue(ds.Tables[2].Rows[r][nazevKategorieProP]);
                                                        iszBVbezKategorieZnacka_P = true;
                                                    }

                                            nazevKategorieProP = "kategorie_2";
                                            if (ds.Tables[2].Rows[r][nazevKategorieProP] != null)
                                                if (ds.Tables[2].Rows[r][nazevKategorieProP] != DBNull.Value)
                                                    if (ds.Tables[2].Rows[r][nazevKategorieProP].ToString().Length != 0)
                                                    {
                                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 9].SetStyle(sedaTabHodnota);
                                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 9].PutValue(ds.Tables[2].Rows[r][nazevKategorieProP]);
                                                        iszBVbezKategorieZnacka_P = true;
                                                    }

                                            nazevKategorieProP = "kategorie_3";
                                            if (ds.Tables[2].Rows[r][nazevKategorieProP] != null)
                                                if (ds.Tables[2].Rows[r][nazevKategorieProP] != DBNull.Value)
                                                    if (ds.Tables[2].Rows[r][nazevKategorieProP].ToString().Length != 0)
                                                    {
                                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 11].SetStyle(sedaTabHodnota);
                                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 11].PutValue(ds.Tables[2].Rows[r][nazevKategorieProP]);
                                                        iszBVbezKategorieZnacka_P = true;
                                                    }

                                            nazevKategorieProP = "kategorie_4";
                                            if (ds.Tables[2].Rows[r][nazevKategorieProP] != null)
                                                if (ds.Tables[2].Rows[r][nazevKategorieProP] != DBNull.Value)
                                                    if (ds.Tables[2].Rows[r][nazevKategorieProP].ToString().Length != 0)
                                                    {
                                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 14].SetStyle(sedaTabHodnota);
                                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 14].PutValue(ds.Tables[2].Rows[r][nazevKategorieProP]);
                                                        iszBVbezKategorieZnacka_P = true;
                                                    }

                                            nazevKategorieProP = "kategorie_5";
                                            if (ds.Tables[2].Rows[r][nazevKategorieProP] != null)
                                                if (ds.Tables[2].Rows[r][nazevKategorieProP] != DBNull.Value)
                                                    if (ds.Tables[2].Rows[r][nazevKategorieProP].ToString().Length != 0)
                                                    {
                                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 16].SetStyle(sedaTabHodnota);
                                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 16].PutValue(ds.Tables[2].Rows[r][nazevKategorieProP]);
                                                        iszBVbezKategorieZnacka_P = true;
                                                    }

                                            nazevKategorieProP = "kategorie_6";
                                            if (ds.Tables[2].Rows[r][nazevKategorieProP] != null)
                                                if (ds.Tables[2].Rows[r][nazevKategorieProP] != DBNull.Value)
                                                    if (ds.Tables[2].Rows[r][nazevKategorieProP].ToString().Length != 0)
                                                    {
                                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 18].SetStyle(sedaTabHodnota);
                                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 18].PutValue(ds.Tables[2].Rows[r][nazevKategorieProP]);
                                                        iszBVbezKategorieZnacka_P = true;
                                                    }

                                            nazevKategorieProP = "kategorie_7";
                                            if (ds.Tables[2].Rows[r][nazevKategorieProP] != null)
                                                if (ds.Tables[2].Rows[r][nazevKategorieProP] != DBNull.Value)
                                                    if (ds.Tables[2].Rows[r][nazevKategorieProP].ToString().Length != 0)
                                                    {
                                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 20].SetStyle(sedaTabHodnota);
                                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 20].PutValue(ds.Tables[2].Rows[r][nazevKategorieProP]);
                                                        iszBVbezKategorieZnacka_P = true;
                                                    }

                                            nazevKategorieProP = "kategorie_8";
                                            if (ds.Tables[2].Rows[r][nazevKategorieProP] != null)
                                                if (ds.Tables[2].Rows[r][nazevKategorieProP] != DBNull.Value)
                                                    if (ds.Tables[2].Rows[r][nazevKategorieProP].ToString().Length != 0)
                                                    {
                                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 22].SetStyle(sedaTabHodnota);
                                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 22].PutValue(ds.Tables[2].Rows[r][nazevKategorieProP]);
                                                        iszBVbezKategorieZnacka_P = true;
                                                    }

                                            // kategorie_0 is read only when group 0 is printed, so
                                            // table 2 needs that column only in that case. Its
                                            // value goes into column 24.
                                            if (tisknout_skupinu_0)
                                            {
                                                nazevKategorieProP = "kategorie_0";
                                                if (ds.Tables[2].Rows[r][nazevKategorieProP] != null)
                                                    if (ds.Tables[2].Rows[r][nazevKategorieProP] != DBNull.Value)
                                                        if (ds.Tables[2].Rows[r][nazevKategorieProP].ToString().Length != 0)
                                                        {
                                                            workbook.Worksheets[listSeznam].Cells[radkyCelk, 24].SetStyle(sedaTabHodnota);
                                                            workbook.Worksheets[listSeznam].Cells[radkyCelk, 24].PutValue(ds.Tables[2].Rows[r][nazevKategorieProP]);
                                                            iszBVbezKategorieZnacka_P = true;
                                                        }
                                            }

                                            sedaTabHodnota.HorizontalAlignment = TextAlignmentType.Left;

                                            //ulozeni radku nad kategoriemi zbv pro spravne prepocitani
                                            if (iszBVbezKategorieZnacka_P && radekNadKategoriiProP == 0) { radekNadKategoriiProP = radkyCelk - 1; }

                                            // Moves to the next sheet row. After the last table 2
                                            // row, radkyCelk is one past the last written row,
                                            // which equals that row's one-based number.
                                            radkyCelk++;
                                        }

                                        // Closes the last group after the loop. The SUM range ends
                                        // at radkyCelk, which is now the one-based number of the
                                        // final body row. For example, with the last body row at
                                        // zero-based 15 the range ends at row 16.
                                        if (iszBVbezKategorieZnacka_P && radekNadKategoriiProP != 0)
                                        {
                                            workbook.Worksheets[listSeznam].Cells[radekNadKategoriiProP, 7].Formula = "=SUM(" + vratPismeno(8).ToString() + (radekNadKategoriiProP + 2).ToString() + ":" + vratPismeno(8).ToString() + radkyCelk.ToString() + ")";
                                            workbook.Worksheets[listSeznam].Cells[radekNadKategoriiProP, 9].Formula = "=SUM(" + vratPismeno(10).ToString() + (radekNadKategoriiProP + 2).ToString() + ":" + vratPismeno(10).ToString() + radkyCelk.ToString() + ")";
                                            workbook.Worksheets[listSeznam].Cells[radekNadKategoriiProP, 11].Formula = "=SUM(" + vratPismeno(12).ToString() + (radekNadKategoriiProP + 2).ToString() + ":" + vratPismeno(12).ToString() + radkyCelk.ToString() + ")";
                                            workbook.Worksheets[listSeznam].Cells[radekNadKategoriiProP, 14].Formula = "=SUM(" + vratPismeno(15).ToString() + (radekNadKategoriiProP + 2).ToString() + ":" + vratPismeno(15).ToString() + radkyCelk.ToString() + ")";
                                            workbook.Worksheets[listSeznam].Cells[radekNadKategoriiProP, 16].Formula = "=SUM(" + vratPismeno(17).ToString() + (radekNadKategoriiProP + 2).ToString() + ":" + vratPismeno(17).ToString() + radkyCelk.ToString() + ")";
                                            workbook.Worksheets[listSeznam].Cells[radekNadKategoriiProP, 18].Formula = "=SUM(" + vratPismeno(19).ToString() + (radekNadKategoriiProP + 2).ToString() + ":" + vratPismeno(19).ToString() + radkyCelk.ToString() + ")";
                                            workbook.Worksheets[listSeznam].Cells[radekNadKategoriiProP, 20].Formula = "=SUM(" + vratPismeno(21).ToString() + (radekNadKategoriiProP + 2).ToString() + ":" + vratPismeno(21).ToString() + radkyCelk.ToString() + ")";
                                            workbook.Worksheets[listSeznam].Cells[radekNadKategoriiProP, 22].Formula = "=SUM(" + vratPismeno(23).ToString() + (radekNadKategoriiProP + 2).ToString() + ":" + vratPismeno(23).ToString() + radkyCelk.ToString() + ")";

                                            if (tisknout_skupinu_0)
                                            {
                                                workbook.Worksheets[listSeznam].Cells[radekNadKategoriiProP, 24].Formula = "=SUM(" + vratPismeno(25).ToString() + (radekNadKategoriiProP + 2).ToString() + ":" + vratPismeno(25).ToString() + radkyCelk.ToString() + ")";
                                            }
                                            iszBVbezKategorieZnacka_P = false; radekNadKategoriiProP = 0;
                                        }

                                        // Summary amounts in row 7. VratRetezecBunek receives the
                                        // list of group row numbers, how many of them are in use,
                                        // and the column letter, and its result becomes the cell
                                        // formula. Slots beyond the count are left at zero. When
                                        // no group was ever opened, the count passed is 0.
                                        workbook.Worksheets[listSeznam].Cells[7, 7].Formula = VratRetezecBunek(k_etapaSEZNamSrovn, iK_etapaSEZNamSrovn, vratPismeno(8).ToString());
                                        workbook.Worksheets[listSeznam].Cells[7, 9].Formula = VratRetezecBunek(k_etapaSEZNamSrovn, iK_etapaSEZNamSrovn, vratPismeno(10).ToString());
                                        workbook.Worksheets[listSeznam].Cells[7, 11].Formula = VratRetezecBunek(k_etapaSEZNamSrovn, iK_etapaSEZNamSrovn, vratPismeno(12).ToString());
                                        workbook.Worksheets[listSeznam].Cells[7, 14].Formula = VratRetezecBunek(k_etapaSEZNamSrovn, iK_etapaSEZNamSrovn, vratPismeno(15).ToString());
                                        workbook.Worksheets[listSeznam].Cells[7, 16].Formula = VratRetezecBunek(k_etapaSEZNamSrovn, iK_etapaSEZNamSrovn, vratPismeno(17).ToString());
                                        workbook.Worksheets[listSeznam].Cells[7, 18].Formula = VratRetezecBunek(k_etapaSEZNamSrovn, iK_etapaSEZNamSrovn, vratPismeno(19).ToString());
                                        workbook.Worksheets[listSeznam].Cells[7, 20].Formula = VratRetezecBunek(k_etapaSEZNamSrovn, iK_etapaSEZNamSrovn, vratPismeno(21).ToString());
                                        workbook.Worksheets[listSeznam].Cells[7, 22].Formula = VratRetezecBunek(k_etapaSEZNamSrovn, iK_etapaSEZNamSrovn, vratPismeno(23).ToString());

                                        // The group 0 summary cell is filled only when that column
                                        // is printed.
                                        if (tisknout_skupinu_0)
                                            workbook.Worksheets[listSeznam].Cells[7, 24].Formula = VratRetezecBunek(k_etapaSEZNamSrovn, iK_etapaSEZNamSrovn, vratPismeno(25).ToString());

                                        // The contract price from table 0 goes into column 5 of
                                        // the summary row, the column that the offer-price share
                                        // divides by. Convert.ToDecimal throws FormatException if
                                        // the stored text is not a number.
                                        if (ds.Tables[0].Rows[0]["cena_dle_SOD"] != null)
                                            if (ds.Tables[0].Rows[0]["cena_dle_SOD"] != DBNull.Value)
                                                if (ds.Tables[0].Rows[0]["cena_dle_SOD"].ToString().Length != 0)
                                                    workbook.Worksheets[listSeznam].Cells[7, 5].PutValue(Convert.ToDecimal(ds.Tables[0].Rows[0]["cena_dle_SOD"]));

                                        // Number 10 is the built-in Excel format "0.00%". The
                                        // share cells of the summary row, including column 13, get
                                        // it with the yellow fill. The Custom change right after
                                        // these calls reaches none of these cells.
                                        sedaTabHodnota_TucneBunky.Number = 10;
                                        sedaTabHodnota_TucneBunky.ForegroundColor = barvaPozadiKat;
                                        workbook.Worksheets[listSeznam].Cells[7, 13].SetStyle(sedaTabHodnota_TucneBunky);
                                        workbook.Worksheets[listSeznam].Cells[7, 8].SetStyle(sedaTabHodnota_TucneBunky);
                                        workbook.Worksheets[listSeznam].Cells[7, 10].SetStyle(sedaTabHodnota_TucneBunky);
                                        workbook.Worksheets[listSeznam].Cells[7, 12].SetStyle(sedaTabHodnota_TucneBunky);
                                        workbook.Worksheets[listSeznam].Cells[7, 15].SetStyle(sedaTabHodnota_TucneBunky);
                                        workbook.Worksheets[listSeznam].Cells[7, 17].SetStyle(sedaTabHodnota_TucneBunky);
                                        workbook.Worksheets[listSeznam].Cells[7, 19].SetStyle(sedaTabHodnota_TucneBunky);
                                        workbook.Worksheets[listSeznam].Cells[7, 21].SetStyle(sedaTabHodnota_TucneBunky);
                                        workbook.Worksheets[listSeznam].Cells[7, 23].SetStyle(sedaTabHodnota_TucneBunky);

                                        sedaTabHodnota_TucneBunky.Custom = nastavDesMista(2);

                                        // Each share in the summary row divides the amount to its
                                        // left by the total in column 6 of sheet row 8. For
                                        // example, zero-based column 8 becomes =H8/G8. When the
                                        // total is 0, Excel shows #DIV/0!.
                                        workbook.Worksheets[listSeznam].Cells[7, 8].Formula = "=" + vratPismeno(8).ToString() + (8).ToString() + "/" + vratPismeno(7).ToString() + (8).ToString();
                                        workbook.Worksheets[listSeznam].Cells[7, 10].Formula = "=" + vratPismeno(10).ToString() + (8).ToString() + "/" + vratPismeno(7).ToString() + (8).ToString();
                                        workbook.Worksheets[listSeznam].Cells[7, 12].Formula = "=" + vratPismeno(12).ToString() + (8).ToString() + "/" + vratPismeno(7).ToString() + (8).ToString();
                                        workbook.Worksheets[listSeznam].Cells[7, 15].Formula = "=" + vratPismeno(15).ToString() + (8).ToString() + "/" + vratPismeno(7).ToString() + (8).ToString();
                                        workbook.Worksheets[listSeznam].Cells[7, 17].Formula = "=" + vratPismeno(17).ToString() + (8).ToString() + "/" + vratPismeno(7).ToString() + (8).ToString();
                                        workbook.Worksheets[listSeznam].Cells[7, 19].Formula = "=" + vratPismeno(19).ToString() + (8).ToString() + "/" + vratPismeno(7).ToString() + (8).ToString();
                                        workbook.Worksheets[listSeznam].Cells[7, 21].Formula = "=" + vratPismeno(21).ToString() + (8).ToString() + "/" + vratPismeno(7).ToString() + (8).ToString();
                                        workbook.Worksheets[listSeznam].Cells[7, 23].Formula = "=" + vratPismeno(23).ToString() + (8).ToString() + "/" + vratPismeno(7).ToString() + (8).ToString();

                                        // The extra share in column 13 divides the third
                                        // category's amount in column 11 by the offer price in
                                        // column 5: =L8/F8.
                                        workbook.Worksheets[listSeznam].Cells[7, 13].Formula = "=" + vratPismeno(12).ToString() + (8).ToString() + "/" + vratPismeno(6).ToString() + (8).ToString();
                                    }
                                    //konec naplneni dat ds
                                    radkyCelk++;

                                    //zparovani radku v listu
                                    worksheet.Cells.SetColumnWidth(0, 2.5);
                                    worksheet.Cells.SetColumnWidth(1, 2);

                                    worksheet.Cells.SetColumnWidth(1, 8.43);
                                    worksheet.Cells.SetColumnWidth(2, 8.43);
                                    worksheet.Cells.SetColumnWidth(3, 43);

                                    worksheet.Cells.SetColumnWidth(4, 12);
                                    worksheet.Cells.SetColumnWidth(5, 16);
                                    worksheet.Cells.SetColumnWidth(6, 14);

                                    // sirky dilu
                                    worksheet.Cells.SetColumnWidth(7, 26);
                                    worksheet.Cells.SetColumnWidth(8, 8);

                                    worksheet.Cells.SetColumnWidth(9, 26);
                                    worksheet.Cells.SetColumnWidth(10, 8);

                                    worksheet.Cells.SetColumnWidth(11, 26);
                                    worksheet.Cells.SetColumnWidth(12, 8);

                                    worksheet.Cells.SetColumnWidth(13, 8);

                                    worksheet.Cells.SetColumnWidth(14, 26);
                                    worksheet.Cells.SetColumnWidth(15, 8);


                                    worksheet.Cells.SetColumnWidth(16, 26);
                                    worksheet.Cells.SetColumnWidth(17, 8);


                                    worksheet.Cells.SetColumnWidth(18, 26);
                                    worksheet.Cells.SetColumnWidth(19, 8);

                                    worksheet.Cells.SetColumnWidth(20, 26);
                                    worksheet.Cells.SetColumnWidth(21, 8);

                                    worksheet.Cells.SetColumnWidth(22, 26);
                                    worksheet.Cells.SetColumnWidth(23, 8);

                                    if (tisknout_skupinu_0)
                                        worksheet.Cells.SetColumnWidth(24, 26);

                                    //sirky dilu

                                    worksheet.Cells.SetRowHeight(0, 20);
                                    worksheet.Cells.SetRowHeight(1, 16);
                                    worksheet.Cells.SetRowHeight(2, 16);
                                    worksheet.Cells.SetRowHeight(3, 40);
                                    worksheet.Cells.SetRowHeight(4, 20);
                                    worksheet.Cells.SetRowHeight(5, 18);
                                    worksheet.Cells.SetRowHeight(6, 260);
                                    worksheet.Cells.SetRowHeight(7, 30);

                                    // Outline around the report from row 3, column 1, that is
                                    // radkyCelk - 5 rows tall and pocetSloupců columns wide. For
                                    // example, radkyCelk 20 gives 15 rows, rows 3 to 17.
                                    Range rangeZaryvaniNthora3 = worksheet.Cells.CreateRange(3, 1, radkyCelk - 5, pocetSloupců);
                                    rangeZaryvaniNthora3.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Thin, System.Drawing.Color.Black);
                                    rangeZaryvaniNthora3.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Thin, System.Drawing.Color.Black);
                                    rangeZaryvaniNthora3.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Thin, System.Drawing.Color.Black);
                                    rangeZaryvaniNthora3.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Thin, System.Drawing.Color.Black);

                                    // Saves only when a path exists. A failed save shows
                                    // strUlozeniSelhalo and returns, so no attempt is made to open
                                    // a file that was not written.
                                    if (tmpNamePath != string.Empty)
                                    {
                                        try
                                        {
                                            //ulození souboru
                                            switch (FilterIndex)
                                            {
                                                // The format follows FilterIndex. A value of 0 or
                                                // any value outside 1 to 3 falls to the default
                                                // branch and writes Excel 97-2003.
                                                case 1: workbook.Save(tmpNamePath, new XlsSaveOptions(SaveFormat.Excel97To2003)); break; //Old Excel
                                                case 2: workbook.Save(tmpNamePath, new XlsSaveOptions(SaveFormat.Xlsx)); break; // New OPENXML Excel
                                                case 3: workbook.Save(tmpNamePath, SaveFormat.ODS); break; // OpenDocument
                                                default: workbook.Save(tmpNamePath, new XlsSaveOptions(SaveFormat.Excel97To2003)); break;
                                            }
                                        }
                                        catch
                                        {
                                            MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            return;
                                        }

                                        // Opening is attempted only after a successful save. It uses
                                        // the program associated with the file type.
                                        try
                                        {
                                            Process.Start(@tmpNamePath);   //spustit soubor
                                        }
                                        catch
                                        {
                                            // Only the opening step failed here, so the file
                                            // already saved stays on disk.
                                            MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        }
                                    }
                                }

                                if (ds.Tables["Parametry"].Rows[0]["Trida_sestavy"].ToString() == "AspeClient.BuildingTypeLevelReport" && typ_sestavy == "1.8")
                                {
                                    if (ModulASPESpravce.developer)
                                    {
                                        tmpNamePath = tmpNamePath = @ModulASPESpravce.developer_dir + @"\TypovaUroven-stavby.xlsx";
                                        FilterIndex = 2;
                                    }

                                    // Same zero-based cursor and fixed header rows as the other
                                    // layout. There is no grouping state, because this layout
                                    // writes one sheet row per table 2 row.
                                    int listSeznam = 0;                                     // list 0
                                    int radkyCelk = 0;                                      // odstupovani radku abych nepsal do hlavicky

                                    int pocetSloupců = 0;
                                    String nazevKategorieProP;

                                    // One column fewer than the other layout: 22, or 23 when group
                                    // 0 occupies column 23.
                                    if (tisknout_skupinu_0) { pocetSloupců = 23; } else { pocetSloupců = 22; }

                                    // Header as in the other layout: logo in row 0, with index 0
                                    // in Pictures because the workbook is new, and the report code
                                    // " 1.8" in row 1.
                                    radkyCelk++;
                                    workbook.Worksheets[listSeznam].Pictures.Add(0, 0, logoASPE);
                                    workbook.Worksheets[listSeznam].Pictures[0].Height = 16;
                                    workbook.Worksheets[listSeznam].Pictures[0].Width = 65;
                                    workbook.Worksheets[listSeznam].Cells[0, 1].PutValue(" Aspe");
                                    workbook.Worksheets[listSeznam].Cells[1, 1].PutValue(" 1.8");

                                    // Same hand-built date and time text; the minute is padded to
                                    // two digits, so 9 hours 5 minutes gives "9:05". It is placed
                                    // in row 1 at column pocetSloupců - 1, which is 22 or 21.
                                    DateTime ted = DateTime.Now;
                                    String datum = ted.Day.ToString() + "." + ted.Month.ToString() + "." + ted.Year.ToString();
                                    String minuty = ted.Minute.ToString();
                                    if (minuty.Length == 1) { minuty = "0" + minuty; }
                                    workbook.Worksheets[listSeznam].Cells[1, pocetSloupců - 1].PutValue("              Datum: " + datum + "     Čas: " + ted.Hour.ToString() + ":" + minuty);

                                    // The rule under the logo row covers columns 0 to
                                    // pocetSloupců, 24 cells when pocetSloupců is 23, with only
                                    // the top edge drawn.
                                    Range rangeZaryvaniNthora = worksheet.Cells.CreateRange(radkyCelk, 0, 1, pocetSloupců + 1);
                                    rangeZaryvaniNthora.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Thin, System.Drawing.Color.Black);
                                    rangeZaryvaniNthora.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.None, System.Drawing.Color.Black);
                                    rangeZaryvaniNthora.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.None, System.Drawing.Color.Black);
                                    rangeZaryvaniNthora.SetOutlineBorder(BorderType.RightBorder, CellBorderType.None, System.Drawing.Color.Black);

                                    radkyCelk++;
                                    radkyCelk++;

                                    // The title in row 3 is merged over pocetSloupců - 2 columns
                                    // from column 3. With 23 that is 21 cells, columns 3 to 23.
                                    // The light-red title style covers row 4 only up to column 6
                                    // in this layout.
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 3].PutValue("Analýza typové úrovně rizika nesouladu se zákonem o veřejných zakázkách ve vztahu k jednotlivým kategoriím položek specifikovaných v odsouhlasených listech zachycujících změny během výstavby (dále jen \"ZBV\") na stavbě");
                                    sedaTabHodnota_TucneBunky.Font.IsBold = true;
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 1].SetStyle(textPismoTucneVelikeH);
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 2].SetStyle(textPismoTucneVelikeH);
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 3].SetStyle(textPismoTucneVelikeH);

                                    workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 1].SetStyle(textPismoTucneVelikeH);
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 2].SetStyle(textPismoTucneVelikeH);
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 3].SetStyle(textPismoTucneVelikeH);
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 4].SetStyle(textPismoTucneVelikeH);
                                    //pomoci pro zarovnani sloucenych buněk v textPismoTucneVelikeH
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 5].SetStyle(textPismoTucneVelikeH);
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 6].SetStyle(textPismoTucneVelikeH);

                                    workbook.Worksheets[listSeznam].Cells.Merge(radkyCelk, 3, 1, pocetSloupců - 2);

                                    // Outlines rows 3 and 4 from column 1 through column
                                    // pocetSloupců.
                                    Range rangeZaryvani = worksheet.Cells.CreateRange(radkyCelk, 1, 2, pocetSloupců);
                                    rangeZaryvani.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Thin, System.Drawing.Color.Black);
                                    rangeZaryvani.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Thin, System.Drawing.Color.Black);
                                    rangeZaryvani.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Thin, System.Drawing.Color.Black);
                                    rangeZaryvani.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Thin, System.Drawing.Color.Black);

                                    // The yellow category banner starts at column 6 here and is
                                    // merged over pocetSloupců - 6 + 1 cells. With 23 that is 18
                                    // cells, columns 6 to 23.
                                    radkyCelk++;
                                    //zacatek ZBV
                                    sedaTabHodnota_TucneBunky.ForegroundColor = barvaPozadiKat;
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 6].PutValue("Typová skupina položek");
                                    sedaTabHodnota_TucneBunky.Font.IsBold = true;
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 6].SetStyle(sedaTabHodnota_TucneBunky);

                                    workbook.Worksheets[listSeznam].Cells.Merge(radkyCelk, 6, 1, pocetSloupců - 6 + 1);

                                    Range rangeZaryvaniKat = worksheet.Cells.CreateRange(radkyCelk, 6, 1, pocetSloupců - 6 + 1);
                                    rangeZaryvaniKat.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Thin, System.Drawing.Color.Black);
                                    rangeZaryvaniKat.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Thin, System.Drawing.Color.Black);
                                    rangeZaryvaniKat.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Thin, System.Drawing.Color.Black);
                                    rangeZaryvaniKat.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Thin, System.Drawing.Color.Black);

                                    radkyCelk++;

                                    // Rows 5 and 6 from column 6 through column pocetSloupců get
                                    // the yellow header background before each category block
                                    // restyles its cells.
                                    for (int j = 6; j < pocetSloupců + 1; j++)
                                    {
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, j].SetStyle(sedaTabHodnota_TucneBunky);
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, j].SetStyle(sedaTabHodnota_TucneBunky);
                                    }

                                    // Table 1 rows 1 to 8 fill columns 6/7, 8/9, 10/11/12, 13/14,
                                    // 15/16, 17/18, 19/20 and 21/22, and row 0 goes to column 23
                                    // when group 0 is printed. As in the other layout, the rows
                                    // are indexed up to 8, so table 1 needs at least nine rows.
                                    if (ds.Tables[1].Rows.Count > 0)
                                    {
                                        int z = 1;
                                        sedaTabHodnota_TucneBunky.RotationAngle = 0;

                                        if (ds.Tables[1].Rows[z]["znacka"] != null)
                                            if (ds.Tables[1].Rows[z]["znacka"] != DBNull.Value)
                                                if (ds.Tables[1].Rows[z]["znacka"].ToString().Length != 0)
                                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 6].PutValue("- " + ds.Tables[1].Rows[z]["znacka"] + " -");
                                        sedaTabHodnota_TucneBunky.Font.IsBold = true;
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 6].SetStyle(sedaTabHodnota_TucneBunky);
                                        workbook.Worksheets[listSeznam].Cells.Merge(radkyCelk, 6, 1, 2);

                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 6].SetStyle(sedaTabHodnota_TucneBunky);

                                        if (ds.Tables[1].Rows[z]["popis"] != null)
                                            if (ds.Tables[1].Rows[z]["popis"] != DBNull.Value)
                                                if (ds.Tables[1].Rows[z]["popis"].ToString().Length != 0)
                                                    workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 6].PutValue(ds.Tables[1].Rows[z]["popis"]);

                                        sedaTabHodnota_TucneBunky.RotationAngle = 90;
                                        sedaTabHodnota_TucneBunky.Font.IsBold = false;
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 7].SetStyle(sedaTabHodnota_TucneBunky);
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 7].PutValue("podíl z veškerých dodatečných prací");

                                        //radek nad kat
                                        z++;
                                        // Table 1 row 2 takes columns 8 and 9; body rows divide
                                        // its amount through vratPismeno(9).
                                        sedaTabHodnota_TucneBunky.RotationAngle = 0;

                                        if (ds.Tables[1].Rows[z]["znacka"] != null)
                                            if (ds.Tables[1].Rows[z]["znacka"] != DBNull.Value)
                                                if (ds.Tables[1].Rows[z]["znacka"].ToString().Length != 0)
                                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 8].PutValue("- " + ds.Tables[1].Rows[z]["znacka"] + " -");
                                        sedaTabHodnota_TucneBunky.Font.IsBold = true;
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 8].SetStyle(sedaTabHodnota_TucneBunky);
                                        workbook.Worksheets[listSeznam].Cells.Merge(radkyCelk, 8, 1, 2);

                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 8].SetStyle(sedaTabHodnota_TucneBunky);

                                        if (ds.Tables[1].Rows[z]["popis"] != null)
                                            if (ds.Tables[1].Rows[z]["popis"] != DBNull.Value)
                                                if (ds.Tables[1].Rows[z]["popis"].ToString().Length != 0)
                                                    workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 8].PutValue(ds.Tables[1].Rows[z]["popis"]);

                                        sedaTabHodnota_TucneBunky.RotationAngle = 90;
                                        sedaTabHodnota_TucneBunky.Font.IsBold = false;
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 9].SetStyle(sedaTabHodnota_TucneBunky);
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 9].PutValue("podíl z veškerých dodatečných prací");

                                        //radek nad kat
                                        z++;
                                        sedaTabHodnota_TucneBunky.RotationAngle = 0;

                                        if (ds.Tables[1].Rows[z]["znacka"] != null)
                                            if (ds.Tables[1].Rows[z]["znacka"] != DBNull.Value)
                                                if (ds.Tables[1].Rows[z]["znacka"].ToString().Length != 0)
                                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 10].PutValue("- " + ds.Tables[1].Rows[z]["znacka"] + " -");
                                        sedaTabHodnota_TucneBunky.Font.IsBold = true;
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 10].SetStyle(sedaTabHodnota_TucneBunky);
                                        // Table 1 row 3 spans columns 10 to 12. Column 12 holds
                                        // this row's share of the offer price, which body rows
                                        // compute against column 4.
                                        workbook.Worksheets[listSeznam].Cells.Merge(radkyCelk, 10, 1, 3);

                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 10].SetStyle(sedaTabHodnota_TucneBunky);

                                        if (ds.Tables[1].Rows[z]["popis"] != null)
                                            if (ds.Tables[1].Rows[z]["popis"] != DBNull.Value)
                                                if (ds.Tables[1].Rows[z]["popis"].ToString().Length != 0)
                                                    workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 10].PutValue(ds.Tables[1].Rows[z]["popis"]);

                                        sedaTabHodnota_TucneBunky.RotationAngle = 90;
                                        sedaTabHodnota_TucneBunky.Font.IsBold = false;
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 11].SetStyle(sedaTabHodnota_TucneBunky);
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 11].PutValue("podíl z veškerých dodatečných prací");

                                        sedaTabHodnota_TucneBunky.RotationAngle = 90;
                                        sedaTabHodnota_TucneBunky.Font.IsBold = false;
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 12].SetStyle(sedaTabHodnota_TucneBunky);
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 12].PutValue("podíl z nabídkové ceny");

                                        //radek nad kat
                                        z++;
                                        // Table 1 row 4 takes columns 13 and 14; from here on each
                                        // pair is shifted one column right by the extra column 12.
                                        sedaTabHodnota_TucneBunky.RotationAngle = 0;

                                        if (ds.Tables[1].Rows[z]["znacka"] != null)
                                            if (ds.Tables[1].Rows[z]["znacka"] != DBNull.Value)
                                                if (ds.Tables[1].Rows[z]["znacka"].ToString().Length != 0)
                                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 13].PutValue("- " + ds.Tables[1].Rows[z]["znacka"] + " -");
                                        sedaTabHodnota_TucneBunky.Font.IsBold = true;
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 13].SetStyle(sedaTabHodnota_TucneBunky);
                                        workbook.Worksheets[listSeznam].Cells.Merge(radkyCelk, 13, 1, 2);

                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 13].SetStyle(sedaTabHodnota_TucneBunky);

                                        if (ds.Tables[1].Rows[z]["popis"] != null)
                                            if (ds.Tables[1].Rows[z]["popis"] != DBNull.Value)
                                                if (ds.Tables[1].Rows[z]["popis"].ToString().Length != 0)
                                                    workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 13].PutValue(ds.Tables[1].Rows[z]["popis"]);

                                        sedaTabHodnota_TucneBunky.RotationAngle = 90;
                                        sedaTabHodnota_TucneBunky.Font.IsBold = false;
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 14].SetStyle(sedaTabHodnota_TucneBunky);
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 14].PutValue("podíl z veškerých dodatečných prací");

                                        //radek nad kat
                                        z++;
                                        // Table 1 row 5 takes columns 15 and 16.
                                        sedaTabHodnota_TucneBunky.RotationAngle = 0;

                                        if (ds.Tables[1].Rows[z]["znacka"] != null)
                                            if (ds.Tables[1].Rows[z]["znacka"] != DBNull.Value)
                                                if (ds.Tables[1].Rows[z]["znacka"].ToString().Length != 0)
                                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 15].PutValue("- " + ds.Tables[1].Rows[z]["znacka"] + " -");
                                        sedaTabHodnota_TucneBunky.Font.IsBold = true;
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 15].SetStyle(sedaTabHodnota_TucneBunky);
                                        workbook.Worksheets[listSeznam].Cells.Merge(radkyCelk, 15, 1, 2);

                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 15].SetStyle(sedaTabHodnota_TucneBunky);

                                        if (ds.Tables[1].Rows[z]["popis"] != null)
                                            if (ds.Tables[1].Rows[z]["popis"] != DBNull.Value)
                                                if (ds.Tables[1].Rows[z]["popis"].ToString().Length != 0)
                                                    workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 15].PutValue(ds.Tables[1].Rows[z]["popis"]);

                                        sedaTabHodnota_TucneBunky.RotationAngle = 90;
                                        sedaTabHodnota_TucneBunky.Font.IsBold = false;
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 16].SetStyle(sedaTabHodnota_TucneBunky);
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 16].PutValue("podíl z veškerých dodatečných prací");

                                        //radek nad kat
                                        z++;
                                        // Table 1 row 6 takes columns 17 and 18.
                                        sedaTabHodnota_TucneBunky.RotationAngle = 0;

                                        if (ds.Tables[1].Rows[z]["znacka"] != null)
                                            if (ds.Tables[1].Rows[z]["znacka"] != DBNull.Value)
                                                if (ds.Tables[1].Rows[z]["znacka"].ToString().Length != 0)
                                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 17].PutValue("- " + ds.Tables[1].Rows[z]["znacka"] + " -");
                                        sedaTabHodnota_TucneBunky.Font.IsBold = true;
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 17].SetStyle(sedaTabHodnota_TucneBunky);
                                        workbook.Worksheets[listSeznam].Cells.Merge(radkyCelk, 17, 1, 2);

                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 17].SetStyle(sedaTabHodnota_TucneBunky);

                                        if (ds.Tables[1].Rows[z]["popis"] != null)
                                            if (ds.Tables[1].Rows[z]["popis"] != DBNull.Value)
                                                if (ds.Tables[1].Rows[z]["popis"].ToString().Length != 0)
                                                    workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 17].PutValue(ds.Tables[1].Rows[z]["popis"]);

                                        sedaTabHodnota_TucneBunky.RotationAngle = 90;
                                        sedaTabHodnota_TucneBunky.Font.IsBold = false;
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 18].SetStyle(sedaTabHodnota_TucneBunky);
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 18].PutValue("podíl z veškerých dodatečných prací");

                                        //radek nad kat
                                        z++;
                                        // Table 1 row 7 takes columns 19 and 20.
                                        sedaTabHodnota_TucneBunky.RotationAngle = 0;

                                        if (ds.Tables[1].Rows[z]["znacka"] != null)
                                            if (ds.Tables[1].Rows[z]["znacka"] != DBNull.Value)
                                                if (ds.Tables[1].Rows[z]["znacka"].ToString().Length != 0)
                                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 19].PutValue("- " + ds.Tables[1].Rows[z]["znacka"] + " -");
                                        sedaTabHodnota_TucneBunky.Font.IsBold = true;
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 19].SetStyle(sedaTabHodnota_TucneBunky);
                                        workbook.Worksheets[listSeznam].Cells.Merge(radkyCelk, 19, 1, 2);

                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 19].SetStyle(sedaTabHodnota_TucneBunky);

                                        if (ds.Tables[1].Rows[z]["popis"] != null)
                                            if (ds.Tables[1].Rows[z]["popis"] != DBNull.Value)
                                                if (ds.Tables[1].Rows[z]["popis"].ToString().Length != 0)
                                                    workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 19].PutValue(ds.Tables[1].Rows[z]["popis"]);

                                        sedaTabHodnota_TucneBunky.RotationAngle = 90;
                                        sedaTabHodnota_TucneBunky.Font.IsBold = false;
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 20].SetStyle(sedaTabHodnota_TucneBunky);
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 20].PutValue("podíl z veškerých dodatečných prací");

                                        //radek nad kat
                                        z++;
                                        // Table 1 row 8 takes columns 21 and 22. With 22 columns,
                                        // column 22 is the last one used.
                                        sedaTabHodnota_TucneBunky.RotationAngle = 0;

                                        if (ds.Tables[1].Rows[z]["znacka"] != null)
                                            if (ds.Tables[1].Rows[z]["znacka"] != DBNull.Value)
                                                if (ds.Tables[1].Rows[z]["znacka"].ToString().Length != 0)
                                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 21].PutValue("- " + ds.Tables[1].Rows[z]["znacka"] + " -");
                                        sedaTabHodnota_TucneBunky.Font.IsBold = true;
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 21].SetStyle(sedaTabHodnota_TucneBunky);
                                        workbook.Worksheets[listSeznam].Cells.Merge(radkyCelk, 21, 1, 2);

                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 21].SetStyle(sedaTabHodnota_TucneBunky);

                                        if (ds.Tables[1].Rows[z]["popis"] != null)
                                            if (ds.Tables[1].Rows[z]["popis"] != DBNull.Value)
                                                if (ds.Tables[1].Rows[z]["popis"].ToString().Length != 0)
                                                    workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 21].PutValue(ds.Tables[1].Rows[z]["popis"]);

                                        sedaTabHodnota_TucneBunky.RotationAngle = 90;
                                        sedaTabHodnota_TucneBunky.Font.IsBold = false;
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 22].SetStyle(sedaTabHodnota_TucneBunky);
                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 22].PutValue("podíl z veškerých dodatečných prací");

                                        // Group 0 uses table 1 row 0 in the single cell of column
                                        // 23, without a share column.
                                        if (tisknout_skupinu_0)
                                        {
                                            //radek nad kat pro dily beze zbv
                                            z = 0;
                                            sedaTabHodnota_TucneBunky.RotationAngle = 0;

                                            if (ds.Tables[1].Rows[z]["znacka"] != null)
                                                if (ds.Tables[1].Rows[z]["znacka"] != DBNull.Value)
                                                    if (ds.Tables[1].Rows[z]["znacka"].ToString().Length != 0)
                                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 23].PutValue("- " + ds.Tables[1].Rows[z]["znacka"] + " -");
                                            sedaTabHodnota_TucneBunky.Font.IsBold = true;
                                            workbook.Worksheets[listSeznam].Cells[radkyCelk, 23].SetStyle(sedaTabHodnota_TucneBunky);
                                            workbook.Worksheets[listSeznam].Cells.Merge(radkyCelk, 23, 1, 1);

                                            workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 23].SetStyle(sedaTabHodnota_TucneBunky);

                                            if (ds.Tables[1].Rows[z]["popis"] != null)
                                                if (ds.Tables[1].Rows[z]["popis"] != DBNull.Value)
                                                    if (ds.Tables[1].Rows[z]["popis"].ToString().Length != 0)
                                                        workbook.Worksheets[listSeznam].Cells[radkyCelk + 1, 23].PutValue(ds.Tables[1].Rows[z]["popis"]);
                                        }
                                    }
                                    //konec ZBV
                                    sedaTabHodnota_TucneBunky.RotationAngle = 0;
                                    // Reset before the column headers, which reuse the rotated
                                    // yellow style object.
                                    sedaTabHodnota_TucneBunky.ForegroundColor = bila;

                                    // Column headers in row 6: building mark, name, PO prices,
                                    // offer price and the total of all additional works in columns
                                    // 1 to 5. There is no ZBV column.
                                    radkyCelk++;
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 1].PutValue("Značka stavby");
                                    sedaTabHodnota_TucneBunky.Font.IsBold = true;
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 1].SetStyle(sedaTabHodnota_TucneBunky);
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 2].PutValue("Název stavby");
                                    sedaTabHodnota_TucneBunky.Font.IsBold = true;
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 2].SetStyle(sedaTabHodnota_TucneBunky);
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 3].PutValue("Ceny staveb z PO");
                                    sedaTabHodnota_TucneBunky.Font.IsBold = true;
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 3].SetStyle(sedaTabHodnota_TucneBunky);
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 4].PutValue("Nabídková cena");
                                    sedaTabHodnota_TucneBunky.Font.IsBold = true;
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 4].SetStyle(sedaTabHodnota_TucneBunky);
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 5].PutValue("Veškeré položkové dodatečné práce");
                                    sedaTabHodnota_TucneBunky.Font.IsBold = true;
                                    workbook.Worksheets[listSeznam].Cells[radkyCelk, 5].SetStyle(sedaTabHodnota_TucneBunky);

                                    // Cursor to row 7. With no summary row in this layout, body
                                    // rows start here.
                                    radkyCelk++;

                                    //naplneni ds daty
                                    sedaTabHodnota.ForegroundColor = bila;
                                    // Each table 2 row becomes one sheet row. Columns 1 and 2 are
                                    // pale blue and left-aligned, and the rest are white and
                                    // centred. Column 5 adds the amount columns 6, 8, 10, 13, 15,
                                    // 17, 19 and 21 of the same row; for sheet row 8 that reads
                                    // =G8+I8+K8+N8+P8+R8+T8+V8. Group 0 in column 23 is not part
                                    // of the total.
                                    if (ds.Tables[2].Rows.Count > 0)
                                    {
                                        for (int r = 0; r < ds.Tables[2].Rows.Count; r++)
                                        {
                                            for (int j = 0; j < pocetSloupců; j++)
                                            {
                                                if (j > 1)
                                                {
                                                    sedaTabHodnota.ForegroundColor = bila;
                                                    sedaTabHodnota.HorizontalAlignment = TextAlignmentType.Center;
                                                }
                                                else
                                                {
                                                    sedaTabHodnota.ForegroundColor = barvaPozadiDil;
                                                    sedaTabHodnota.HorizontalAlignment = TextAlignmentType.Left;
                                                }

                                                workbook.Worksheets[listSeznam].Cells[radkyCelk, 1 + j].SetStyle(sedaTabHodnota);
                                                workbook.Worksheets[listSeznam].Cells[radkyCelk, 5].Formula =
                                                "=" + vratPismeno(7).ToString() + (radkyCelk + 1).ToString() + "+" +
                                                        vratPismeno(9).ToString() + (radkyCelk + 1).ToString() + "+" +
                                                        vratPismeno(11).ToString() + (radkyCelk + 1).ToString() + "+" +
                                                        vratPismeno(14).ToString() + (radkyCelk + 1).ToString() + "+" +
                                                        vratPismeno(16).ToString() + (radkyCelk + 1).ToString() + "+" +
                                                        vratPismeno(18).ToString() + (radkyCelk + 1).ToString() + "+" +
                                                        vratPismeno(20).ToString() + (radkyCelk + 1).ToString() + "+" +
                                                        vratPismeno(22).ToString() + (radkyCelk + 1).ToString() + " ";

                                            }

                                            // OBJ_znacka goes into column 1, OBJ_nazev into column
                                            // 2, and OBJ_cena into column 4, the offer price,
                                            // converted with Convert.ToDecimal, which throws
                                            // FormatException on non-numeric text. Column 3, "Ceny
                                            // staveb z PO", gets no value here.
                                            if (ds.Tables[2].Rows[r]["OBJ_znacka"] != null)
                                                if (ds.Tables[2].Rows[r]["OBJ_znacka"] != DBNull.Value)
                                                    if (ds.Tables[2].Rows[r]["OBJ_znacka"].ToString().Length != 0)
                                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 1].PutValue(ds.Tables[2].Rows[r]["OBJ_znacka"]);

                                            if (ds.Tables[2].Rows[r]["OBJ_nazev"] != null)
                                                if (ds.Tables[2].Rows[r]["OBJ_nazev"] != DBNull.Value)
                                                    if (ds.Tables[2].Rows[r]["OBJ_nazev"].ToString().Length != 0)
                                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 2].PutValue(ds.Tables[2].Rows[r]["OBJ_nazev"]);

                                            if (ds.Tables[2].Rows[r]["OBJ_cena"] != null)
                                                if (ds.Tables[2].Rows[r]["OBJ_cena"] != DBNull.Value)
                                                    if (ds.Tables[2].Rows[r]["OBJ_cena"].ToString().Length != 0)
                                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 4].PutValue(Convert.ToDecimal(ds.Tables[2].Rows[r]["OBJ_cena"]));

                                            // Category amounts go into columns 6, 8, 10, 13, 15,
                                            // 17, 19 and 21, and into 23 for kategorie_0 when
                                            // group 0 is printed. As before, every kategorie
                                            // column that is read must exist in table 2.
                                            nazevKategorieProP = "kategorie_1";
                                            if (ds.Tables[2].Rows[r][nazevKategorieProP] != null)
                                                if (ds.Tables[2].Rows[r][nazevKategorieProP] != DBNull.Value)
                                                    if (ds.Tables[2].Rows[r][nazevKategorieProP].ToString().Length != 0)
                                                    {
                                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 6].SetStyle(sedaTabHodnota);
                                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 6].PutValue(ds.Tables[2].Rows[r][nazevKategorieProP]);
                                                    }

                                            nazevKategorieProP = "kategorie_2";
                                            if (ds.Tables[2].Rows[r][nazevKategorieProP] != null)
                                                if (ds.Tables[2].Rows[r][nazevKategorieProP] != DBNull.Value)
                                                    if (ds.Tables[2].Rows[r][nazevKategorieProP].ToString().Length != 0)
                                                    {
                                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 8].SetStyle(sedaTabHodnota);
                                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 8].PutValue(ds.Tables[2].Rows[r][nazevKategorieProP]);
                                                    }

                                            nazevKategorieProP = "kategorie_3";
                                            if (ds.Tables[2].Rows[r][nazevKategorieProP] != null)
                                                if (ds.Tables[2].Rows[r][nazevKategorieProP] != DBNull.Value)
                                                    if (ds.Tables[2].Rows[r][nazevKategorieProP].ToString().Length != 0)
                                                    {
                                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 10].SetStyle(sedaTabHodnota);
                                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 10].PutValue(ds.Tables[2].Rows[r][nazevKategorieProP]);
                                                    }

                                            nazevKategorieProP = "kategorie_4";
                                            if (ds.Tables[2].Rows[r][nazevKategorieProP] != null)
                                                if (ds.Tables[2].Rows[r][nazevKategorieProP] != DBNull.Value)
                                                    if (ds.Tables[2].Rows[r][nazevKategorieProP].ToString().Length != 0)
                                                    {
                                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 13].SetStyle(sedaTabHodnota);
                                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 13].PutValue(ds.Tables[2].Rows[r][nazevKategorieProP]);
                                                    }

                                            nazevKategorieProP = "kategorie_5";
                                            if (ds.Tables[2].Rows[r][nazevKategorieProP] != null)
                                                if (ds.Tables[2].Rows[r][nazevKategorieProP] != DBNull.Value)
                                                    if (ds.Tables[2].Rows[r][nazevKategorieProP].ToString().Length != 0)
                                                    {
                                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 15].SetStyle(sedaTabHodnota);
                                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 15].PutValue(ds.Tables[2].Rows[r][nazevKategorieProP]);
                                                    }

                                            nazevKategorieProP = "kategorie_6";
                                            if (ds.Tables[2].Rows[r][nazevKategorieProP] != null)
                                                if (ds.Tables[2].Rows[r][nazevKategorieProP] != DBNull.Value)
                                                    if (ds.Tables[2].Rows[r][nazevKategorieProP].ToString().Length != 0)
                                                    {
                                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 17].SetStyle(sedaTabHodnota);
                                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 17].PutValue(ds.Tables[2].Rows[r][nazevKategorieProP]);
                                                    }

                                            nazevKategorieProP = "kategorie_7";
                                            if (ds.Tables[2].Rows[r][nazevKategorieProP] != null)
                                                if (ds.Tables[2].Rows[r][nazevKategorieProP] != DBNull.Value)
                                                    if (ds.Tables[2].Rows[r][nazevKategorieProP].ToString().Length != 0)
                                                    {
                                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 19].SetStyle(sedaTabHodnota);
                                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 19].PutValue(ds.Tables[2].Rows[r][nazevKategorieProP]);
                                                    }

                                            nazevKategorieProP = "kategorie_8";
                                            if (ds.Tables[2].Rows[r][nazevKategorieProP] != null)
                                                if (ds.Tables[2].Rows[r][nazevKategorieProP] != DBNull.Value)
                                                    if (ds.Tables[2].Rows[r][nazevKategorieProP].ToString().Length != 0)
                                                    {
                                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 21].SetStyle(sedaTabHodnota);
                                                        workbook.Worksheets[listSeznam].Cells[radkyCelk, 21].PutValue(ds.Tables[2].Rows[r][nazevKategorieProP]);
                                                    }

                                            if (tisknout_skupinu_0)
                                            {
                                                nazevKategorieProP = "kategorie_0";
                                                if (ds.Tables[2].Rows[r][nazevKategorieProP] != null)
                                                    if (ds.Tables[2].Rows[r][nazevKategorieProP] != DBNull.Value)
                                                        if (ds.Tables[2].Rows[r][nazevKategorieProP].ToString().Length != 0)
                                                        {
                                                            workbook.Worksheets[listSeznam].Cells[radkyCelk, 23].SetStyle(sedaTabHodnota);
                                                            workbook.Worksheets[listSeznam].Cells[radkyCelk, 23].PutValue(ds.Tables[2].Rows[r][nazevKategorieProP]);
                                                        }
                                            }

                                            sedaTabHodnota.HorizontalAlignment = TextAlignmentType.Left;
                                            // Switches the shared body style to the built-in
                                            // "0.00%" format for this row's share cells, columns
                                            // 7, 9, 11, 12 and 14 to 22 even. The object is not
                                            // reset afterwards, so the base styling of every later
                                            // row also carries this Number and the Custom set just
                                            // after.
                                            sedaTabHodnota.Number = 10;

                                            sedaTabHodnota.HorizontalAlignment = TextAlignmentType.Center;
                                            workbook.Worksheets[listSeznam].Cells[radkyCelk, 12].SetStyle(sedaTabHodnota);
                                            workbook.Worksheets[listSeznam].Cells[radkyCelk, 7].SetStyle(sedaTabHodnota);
                                            workbook.Worksheets[listSeznam].Cells[radkyCelk, 9].SetStyle(sedaTabHodnota);
                                            workbook.Worksheets[listSeznam].Cells[radkyCelk, 11].SetStyle(sedaTabHodnota);
                                            workbook.Worksheets[listSeznam].Cells[radkyCelk, 14].SetStyle(sedaTabHodnota);
                                            workbook.Worksheets[listSeznam].Cells[radkyCelk, 16].SetStyle(sedaTabHodnota);
                                            workbook.Worksheets[listSeznam].Cells[radkyCelk, 18].SetStyle(sedaTabHodnota);
                                            workbook.Worksheets[listSeznam].Cells[radkyCelk, 20].SetStyle(sedaTabHodnota);
                                            workbook.Worksheets[listSeznam].Cells[radkyCelk, 22].SetStyle(sedaTabHodnota);

                                            // Custom is changed after this row's SetStyle calls,
                                            // so it reaches only cells styled in later rows.
                                            sedaTabHodnota.Custom = nastavDesMista(2);
                                            // Each share divides the amount to its left by the row
                                            // total in column 5 of the same row. For zero-based
                                            // row 7 the cell in column 7 gets =G8/F8. A total of 0
                                            // shows #DIV/0!.
                                            workbook.Worksheets[listSeznam].Cells[radkyCelk, 7].Formula = "=" + vratPismeno(7).ToString() + (radkyCelk + 1).ToString() + "/" + vratPismeno(6).ToString() + (radkyCelk + 1).ToString();
                                            workbook.Worksheets[listSeznam].Cells[radkyCelk, 9].Formula = "=" + vratPismeno(9).ToString() + (radkyCelk + 1).ToString() + "/" + vratPismeno(6).ToString() + (radkyCelk + 1).ToString();
                                            workbook.Worksheets[listSeznam].Cells[radkyCelk, 11].Formula = "=" + vratPismeno(11).ToString() + (radkyCelk + 1).ToString() + "/" + vratPismeno(6).ToString() + (radkyCelk + 1).ToString();
                                            workbook.Worksheets[listSeznam].Cells[radkyCelk, 14].Formula = "=" + vratPismeno(14).ToString() + (radkyCelk + 1).ToString() + "/" + vratPismeno(6).ToString() + (radkyCelk + 1).ToString();
                                            workbook.Worksheets[listSeznam].Cells[radkyCelk, 16].Formula = "=" + vratPismeno(16).ToString() + (radkyCelk + 1).ToString() + "/" + vratPismeno(6).ToString() + (radkyCelk + 1).ToString();
                                            workbook.Worksheets[listSeznam].Cells[radkyCelk, 18].Formula = "=" + vratPismeno(18).ToString() + (radkyCelk + 1).ToString() + "/" + vratPismeno(6).ToString() + (radkyCelk + 1).ToString();
                                            workbook.Worksheets[listSeznam].Cells[radkyCelk, 20].Formula = "=" + vratPismeno(20).ToString() + (radkyCelk + 1).ToString() + "/" + vratPismeno(6).ToString() + (radkyCelk + 1).ToString();
                                            workbook.Worksheets[listSeznam].Cells[radkyCelk, 22].Formula = "=" + vratPismeno(22).ToString() + (radkyCelk + 1).ToString() + "/" + vratPismeno(6).ToString() + (radkyCelk + 1).ToString();

                                            // The offer-price share in column 12 divides the third
                                            // category's amount in column 10 by OBJ_cena in column
                                            // 4, =K8/E8 on sheet row 8.
                                            workbook.Worksheets[listSeznam].Cells[radkyCelk, 12].Formula = "=" + vratPismeno(11).ToString() + (radkyCelk + 1).ToString() + "/" + vratPismeno(5).ToString() + (radkyCelk + 1).ToString();

                                            // Moves to the next body row; after the loop radkyCelk
                                            // is one past the last written row.
                                            radkyCelk++;
                                        }
                                    }
                                    //konec naplneni dat ds
                                    radkyCelk++;

                                    //zparovani radku v listu
                                    worksheet.Cells.SetColumnWidth(0, 2.5);
                                    worksheet.Cells.SetColumnWidth(1, 15);

                                    worksheet.Cells.SetColumnWidth(2, 50);
                                    worksheet.Cells.SetColumnWidth(3, 12);
                                    worksheet.Cells.SetColumnWidth(4, 16);
                                    worksheet.Cells.SetColumnWidth(5, 14);

                                    // sirky dilu
                                    worksheet.Cells.SetColumnWidth(6, 26);
                                    worksheet.Cells.SetColumnWidth(7, 8);

                                    worksheet.Cells.SetColumnWidth(8, 26);
                                    worksheet.Cells.SetColumnWidth(9, 8);

                                    worksheet.Cells.SetColumnWidth(10, 26);
                                    worksheet.Cells.SetColumnWidth(11, 8);

                                    worksheet.Cells.SetColumnWidth(12, 8);

                                    worksheet.Cells.SetColumnWidth(13, 26);
                                    worksheet.Cells.SetColumnWidth(14, 8);


                                    worksheet.Cells.SetColumnWidth(15, 26);
                                    worksheet.Cells.SetColumnWidth(16, 8);


                                    worksheet.Cells.SetColumnWidth(17, 26);
                                    worksheet.Cells.SetColumnWidth(18, 8);

                                    worksheet.Cells.SetColumnWidth(19, 26);
                                    worksheet.Cells.SetColumnWidth(20, 8);

                                    worksheet.Cells.SetColumnWidth(21, 26);

                                    if (tisknout_skupinu_0)
                                        worksheet.Cells.SetColumnWidth(23, 26);

                                    //sirky dilu

                                    worksheet.Cells.SetRowHeight(0, 20);
                                    worksheet.Cells.SetRowHeight(1, 16);
                                    worksheet.Cells.SetRowHeight(2, 16);
                                    worksheet.Cells.SetRowHeight(3, 40);
                                    worksheet.Cells.SetRowHeight(4, 20);
                                    worksheet.Cells.SetRowHeight(5, 18);
                                    worksheet.Cells.SetRowHeight(6, 260);

                                    // Outline from row 3, column 1, radkyCelk - 5 rows tall and
                                    // pocetSloupců columns wide; for example, radkyCelk 12 gives 7
                                    // rows, rows 3 to 9.
                                    Range rangeZaryvaniNthora3 = worksheet.Cells.CreateRange(3, 1, radkyCelk - 5, pocetSloupců);
                                    rangeZaryvaniNthora3.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Thin, System.Drawing.Color.Black);
                                    rangeZaryvaniNthora3.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Thin, System.Drawing.Color.Black);
                                    rangeZaryvaniNthora3.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Thin, System.Drawing.Color.Black);
                                    rangeZaryvaniNthora3.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Thin, System.Drawing.Color.Black);

                                    // Same save step as the other layout. An empty path skips
                                    // saving and opening, and a failed save shows
                                    // strUlozeniSelhalo and returns.
                                    if (tmpNamePath != string.Empty)
                                    {
                                        try
                                        {
                                            //ulození souboru
                                            switch (FilterIndex)
                                            {
                                                case 1: workbook.Save(tmpNamePath, new XlsSaveOptions(SaveFormat.Excel97To2003)); break; //Old Excel
                                                case 2: workbook.Save(tmpNamePath, new XlsSaveOptions(SaveFormat.Xlsx)); break; // New OPENXML Excel
                                                case 3: workbook.Save(tmpNamePath, SaveFormat.ODS); break; // OpenDocument
                                                default: workbook.Save(tmpNamePath, new XlsSaveOptions(SaveFormat.Excel97To2003)); break;
                                            }
                                        }
                                        catch
                                        {
                                            MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            return;
                                        }

                                        // The file is opened with its associated program only if
                                        // the save step succeeded.
                                        try
                                        {
                                            Process.Start(@tmpNamePath);   //spustit soubor
                                        }
                                        catch
                                        {
                                            // Only the opening failed, so the saved file remains
                                            // in place.
                                            MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        }
                                    }
                                }
                            }
            }
            else
            {
                // Reached when the DataSet is null, has no tables, or table 1 is null or empty. No
                // dialog or workbook is created in that case.
                MessageBox.Show(StringResource.GetString("strNejsouDataProSestavu"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
