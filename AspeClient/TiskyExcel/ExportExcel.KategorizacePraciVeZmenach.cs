/*
 * Builds the change-categorization overview in an Aspose.Cells workbook and saves it to a file the
 * user picks. A dialog first supplies the path and format. The method then prepares reusable
 * styles and the page setup and, only for one report class and code, writes a title block, a
 * header whose category columns come from table 1, a limit row and a construction total row. From
 * table 2 it writes one subtotal row per building object, each followed by its change rows. A
 * running row cursor and a category-to-column map tie these steps together, and every sum and
 * share is a sheet formula. The workbook is then saved and, if that succeeds, opened.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using Aspose.Cells;
using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using DataTable = System.Data.DataTable;
using Color = System.Drawing.Color;

namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {
        /// <summary>
        /// typ_sestavy is printed in row 1 and must equal the single report code handled below. ds
        /// must supply table 0 (construction name, category count, accepted price), table 1
        /// (category ids, marks and descriptions), table 2 (the change rows) and a "Parametry"
        /// table naming the report class. Grouping compares each table-2 row only with the previous
        /// k_etapa and dod_kod, so the rows of one object, and of one change within it, must be
        /// consecutive.
        /// </summary>
        public void Prehled_Kategorizace_praci_ve_Zmenach(string typ_sestavy, DataSet ds)
        {
            // This flag is never set to true here, so every branch that tests it takes the
            // narrower path that leaves out category row 0 from the sums and the category header
            // loop.
            bool x_pocet_sloupcu_rozsireny = false;
            // Only table 1 is checked for rows; the later reads of tables 0 and 2 and of
            // "Parametry" assume those tables exist.
            if ((ds != null) && (ds.Tables.Count > 0) && (ds.Tables[1] != null) && (ds.Tables[1].Rows.Count > 0))
            {
                // Stays empty until the dialog returns OK. If the dialog is cancelled, the method
                // ends without building anything and without a message.
                string cesta = "";
                // The dialog returns both the target path and a FilterIndex, and that index
                // selects the save format at the very end.
                frmTiskyExcel_ASPOSE od = new frmTiskyExcel_ASPOSE();
                if (od.ShowDialog() == DialogResult.OK)
                {
                    cesta = od.Path;
                    int FilterIndex = od.FilterIndex;
                    // In developer mode the chosen path is replaced by a fixed file in the
                    // developer folder and the format is forced to xlsx.
                    if (ModulASPESpravce.developer)
                    {
                        cesta = ModulASPESpravce.developer_dir + "\\PrehledKategorizacePraciVeZmenachZBV.xlsx";
                        FilterIndex = 2;
                    }
                    // A new Workbook starts with one worksheet. All output goes to that sheet,
                    // which the code reaches as oSheet, as Worksheets[0] and as Worksheets[list].
                    Workbook mujSes = new Workbook();
                    Worksheet oSheet = mujSes.Worksheets[0];


                    // The license and logo are set up before the first picture insertion, which
                    // uses logoASPE.
                    Nastav_licenci_ASPOSE();
                    Nastav_logo_ASPE(nazevLogo_mini);
                    // Fill colours: light red for the main title, yellow for the category header,
                    // the limit row, the total row and the share cells, light blue (barva2) for
                    // building-object subtotal rows, and white for the fixed headers and change
                    // rows.
                    System.Drawing.Color barva_cervena = Color.FromArgb(255, 204, 204);
                    System.Drawing.Color barva_zluta = Color.FromArgb(255, 255, 204);
                    System.Drawing.Color barva2 = Color.FromArgb(220, 230, 241);
                    System.Drawing.Color barva_bila = Color.FromArgb(255, 255, 255);

                    // The style objects below are reused and mutated throughout the method, and
                    // each SetStyle takes the state at the moment of the call, so the order of
                    // property changes before a SetStyle call matters.
                    Aspose.Cells.Style styl_nadpis_zakl_cervena = new Aspose.Cells.Style();
                    // Title style for row 3: 16 pt bold Arial, centred both ways on the light red
                    // fill, with a medium black frame on every side.
                    styl_nadpis_zakl_cervena.Font.Size = 16;
                    styl_nadpis_zakl_cervena.Pattern = Aspose.Cells.BackgroundType.Solid;
                    styl_nadpis_zakl_cervena.ForegroundColor = barva_cervena;
                    styl_nadpis_zakl_cervena.Font.IsBold = true;
                    styl_nadpis_zakl_cervena.Font.Name = "Arial";
                    styl_nadpis_zakl_cervena.VerticalAlignment = TextAlignmentType.Center;
                    styl_nadpis_zakl_cervena.HorizontalAlignment = TextAlignmentType.Center;
                    styl_nadpis_zakl_cervena.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Medium;
                    styl_nadpis_zakl_cervena.Borders[BorderType.TopBorder].Color = Color.Black;
                    styl_nadpis_zakl_cervena.Borders[BorderType.LeftBorder].Color = Color.Black;
                    styl_nadpis_zakl_cervena.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Medium;
                    styl_nadpis_zakl_cervena.Borders[BorderType.RightBorder].Color = Color.Black;
                    styl_nadpis_zakl_cervena.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Medium;
                    styl_nadpis_zakl_cervena.Borders[BorderType.BottomBorder].Color = Color.Black;
                    styl_nadpis_zakl_cervena.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Medium;

                    // Header style for rows 4 to 7 and for the share cells in row 9. It wraps and
                    // centres text and has medium black borders. Its size, boldness, rotation,
                    // fill and number format are changed many times below, so each cell gets
                    // whatever state the style holds at its SetStyle call.
                    Aspose.Cells.Style styl_zahlavi = new Aspose.Cells.Style();
                    styl_zahlavi.Font.Size = 9;
                    styl_zahlavi.Font.IsBold = true;
                    styl_zahlavi.HorizontalAlignment = TextAlignmentType.Center;
                    styl_zahlavi.Font.Name = "Arial";
                    styl_zahlavi.Pattern = Aspose.Cells.BackgroundType.Solid;
                    styl_zahlavi.ForegroundColor = barva_bila;
                    styl_zahlavi.IsTextWrapped = true;
                    styl_zahlavi.VerticalAlignment = TextAlignmentType.Center;
                    styl_zahlavi.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Medium;
                    styl_zahlavi.Borders[BorderType.TopBorder].Color = Color.Black;
                    styl_zahlavi.Borders[BorderType.LeftBorder].Color = Color.Black;
                    styl_zahlavi.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Medium;
                    styl_zahlavi.Borders[BorderType.RightBorder].Color = Color.Black;
                    styl_zahlavi.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Medium;
                    styl_zahlavi.Borders[BorderType.BottomBorder].Color = Color.Black;
                    styl_zahlavi.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Medium;


                    // Data style for the limit, total, object and change rows and later for the
                    // notes. Before each SetStyle, its fill, boldness and alignment are switched
                    // per row and per column, so the last assignment before a call decides how
                    // that cell looks.
                    Aspose.Cells.Style styl_zahlavi_text = new Aspose.Cells.Style();
                    styl_zahlavi_text.Font.Size = 9;
                    styl_zahlavi_text.Font.IsBold = false;
                    styl_zahlavi_text.HorizontalAlignment = TextAlignmentType.Left;
                    styl_zahlavi_text.Font.Name = "Arial";
                    styl_zahlavi_text.Pattern = Aspose.Cells.BackgroundType.Solid;
                    styl_zahlavi_text.ForegroundColor = barva_bila;
                    styl_zahlavi_text.IsTextWrapped = false;
                    styl_zahlavi_text.VerticalAlignment = TextAlignmentType.Center;
                    styl_zahlavi_text.BackgroundColor = barva_bila;
                    // Custom number format with two decimal places for the data cells; the price
                    // style below uses three.
                    styl_zahlavi_text.Custom = nastavDesMista(2);
                    styl_zahlavi_text.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Medium;
                    styl_zahlavi_text.Borders[BorderType.TopBorder].Color = Color.Black;
                    styl_zahlavi_text.Borders[BorderType.LeftBorder].Color = Color.Black;
                    styl_zahlavi_text.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Medium;
                    styl_zahlavi_text.Borders[BorderType.RightBorder].Color = Color.Black;
                    styl_zahlavi_text.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Medium;
                    styl_zahlavi_text.Borders[BorderType.BottomBorder].Color = Color.Black;
                    styl_zahlavi_text.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Medium;

                    Aspose.Cells.Style styl_zahlavi_text_ceny = new Aspose.Cells.Style();
                    styl_zahlavi_text_ceny.Font.Size = 9;
                    styl_zahlavi_text_ceny.Font.IsBold = false;
                    styl_zahlavi_text_ceny.HorizontalAlignment = TextAlignmentType.Center;
                    styl_zahlavi_text_ceny.Font.Name = "Arial";
                    styl_zahlavi_text_ceny.Pattern = Aspose.Cells.BackgroundType.Solid;
                    styl_zahlavi_text_ceny.ForegroundColor = barva_bila;
                    styl_zahlavi_text_ceny.IsTextWrapped = false;
                    styl_zahlavi_text_ceny.VerticalAlignment = TextAlignmentType.Center;
                    styl_zahlavi_text_ceny.BackgroundColor = barva_bila;
                    styl_zahlavi_text_ceny.Custom = nastavDesMista(3);
                    styl_zahlavi_text_ceny.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Hair;
                    styl_zahlavi_text_ceny.Borders[BorderType.TopBorder].Color = Color.Black;
                    styl_zahlavi_text_ceny.Borders[BorderType.LeftBorder].Color = Color.Black;
                    styl_zahlavi_text_ceny.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Medium;
                    styl_zahlavi_text_ceny.Borders[BorderType.RightBorder].Color = Color.Black;
                    styl_zahlavi_text_ceny.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Medium;
                    styl_zahlavi_text_ceny.Borders[BorderType.BottomBorder].Color = Color.Black;
                    styl_zahlavi_text_ceny.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Hair;



                    // Landscape A4 gives the most room for the wide layout, in which every
                    // category adds two more columns.
                    oSheet.PageSetup.Orientation = PageOrientationType.Landscape;
                    // Only the page height is forced to one page; the width is left to the normal
                    // scaling.
                    oSheet.PageSetup.FitToPagesTall = 1;
                    oSheet.PageSetup.PaperSize = PaperSizeType.PaperA4;
                    // Footer codes &P and &N expand to the current page and the total page count.
                    oSheet.PageSetup.SetFooter(1, "Strana &P z &N");
                    oSheet.PageSetup.BottomMargin = 2;
                    oSheet.PageSetup.LeftMargin = 1;
                    oSheet.PageSetup.RightMargin = 1;
                    oSheet.PageSetup.TopMargin = 3;


                    // The sheet body is written only for this report class and report code;
                    // otherwise the empty workbook is not saved either.
                    if (ds.Tables["Parametry"].Rows[0]["Trida_sestavy"].ToString() == "AspeClient.ChangeOverviewReport" && (typ_sestavy == "3.6.16.6"))
                    {
                        // Index of the target worksheet. It stays 0 throughout, so every write
                        // lands on the single sheet.
                        int list = 0;
                        // kalkul is mostly the zero-based row cursor, but it also serves as the
                        // category index while the column map is filled. kalkul2 is the loop index
                        // for columns or categories. kalkul3 holds the last k_etapa seen and
                        // kalkul4 the last dod_kod seen, and both start at 0.
                        int kalkul = 0;
                        int kalkul2 = 0;
                        int kalkul3 = 0;
                        int kalkul4 = 0;
                        // predmet_zmeny_SOD becomes true once a change row has been written under
                        // the current object. radky_soucet_SOD holds the zero-based row of the
                        // object subtotal that still needs its SUM formulas, with 0 meaning none
                        // pending. It is set from kalkul - 1 when kalkul is at least 10, so a real
                        // pending row is never 0.
                        bool predmet_zmeny_SOD = false;
                        int radky_soucet_SOD = 0;
                        // Fixed capacity of 512 building-object subtotal rows; more objects would
                        // index past the end of the array.
                        int[] radky_SOD_arr = new int[512];
                        int radky_SOD_count = 0;
                        // Defaults to a single space and is replaced by the construction name from
                        // table 0 row 0 when that value is present. It appears in row 4 and again
                        // in column 3 of row 9.
                        string stavba = " ";

                        if ((ds.Tables[0].Rows.Count > 0) && (ds.Tables[0].Rows[0]["stavba"] is DBNull == false) && (ds.Tables[0].Rows[0]["stavba"].ToString().Length != 0))
                        {
                            stavba = ds.Tables[0].Rows[0]["stavba"].ToString();
                        }
                        // Stays 0 when the value is missing. The narrow width then works out to 0
                        // + 8 - 2 = 6 columns, and every loop over categories runs zero times.
                        int x_pocet_sloupcu = 0;

                        // The column count comes from table 0 row 0 as a boxed int; the cast
                        // throws if the column holds another numeric type.
                        if ((ds.Tables[1].Rows.Count > 0) && (ds.Tables[1].Rows.Count > 0) && (ds.Tables[0].Rows[0]["x_pocet_sloupcu_XLS"] is DBNull == false) && (ds.Tables[0].Rows[0]["x_pocet_sloupcu_XLS"].ToString().Length != 0))
                        {
                            x_pocet_sloupcu = (int)ds.Tables[0].Rows[0]["x_pocet_sloupcu_XLS"];
                        }
                        int x_pocet_sloupcu_max_sestava_XLS = 0;
                        // Each category takes two sheet columns, an amount and its share of the
                        // accepted price.
                        x_pocet_sloupcu_max_sestava_XLS = x_pocet_sloupcu * 2;
                        int sestava_sirka_do_sloupce;
                        // Layout width: eight fixed leading columns plus two per category, minus
                        // two in the narrow variant. For example, 4 categories give 8 + 8 - 2 =
                        // 14, so the report spans column indices 1 to 13.
                        if (x_pocet_sloupcu_rozsireny)
                        {
                            sestava_sirka_do_sloupce = x_pocet_sloupcu_max_sestava_XLS + 8;
                        }
                        else
                        {
                            sestava_sirka_do_sloupce = x_pocet_sloupcu_max_sestava_XLS + 8 - 2;
                        }

                        // Holds the zero-based amount column for each category index. Only indexes
                        // below x_pocet_sloupcu are filled, and the others stay 0, which points at
                        // column 0. Each category's share cell is always the column right after
                        // its amount column.
                        int[] sloupce_kategorie = new int[256];
                        // Při zvýšení množství kategorií je nutné navýšit matici sloupce_kategorie a stále ponechávat jako intervalový (o 2)
                        if (ds.Tables[1].Rows.Count > 0)
                        {
                            // Maps each category index to its amount column. Index 0 gets id + 8
                            // and later ones get id * 2 + 8, so with ids 1, 2, 3 the columns are
                            // 9, 12 and 14. This relies on the ids in table 1 matching that
                            // layout, and table 1 must have at least x_pocet_sloupcu rows.
                            for (kalkul = 0; kalkul <= (x_pocet_sloupcu - 1); kalkul++)
                            {
                                // A row with a null or empty id keeps column 0 in the map. The id
                                // is cast as a boxed int, so any other numeric type throws.
                                if ((ds.Tables[1].Rows[kalkul]["id"] is DBNull == false) && (ds.Tables[1].Rows[kalkul]["id"].ToString().Length != 0))
                                {
                                    if (kalkul == 0)
                                    {
                                        sloupce_kategorie[kalkul] = (int)ds.Tables[1].Rows[kalkul]["id"] + 8;
                                    }
                                    else
                                    {
                                        sloupce_kategorie[kalkul] = (int)ds.Tables[1].Rows[kalkul]["id"] * 2 + 8;
                                    }
                                }
                            }
                        }

                        // ******** HLAVIČKA PŘEVAZBY
                        mujSes.Worksheets[0].Cells.SetColumnWidth(0, 0.5);
                        // The logo goes on the first sheet; list is always 0, so Worksheets[0] and
                        // Worksheets[list] are the same sheet.
                        mujSes.Worksheets[list].Pictures.Add(0, 0, logoASPE);
                        // Pictures[0] is the logo just added, because the freshly created sheet
                        // had no pictures before.
                        mujSes.Worksheets[list].Pictures[0].Height = 16;
                        mujSes.Worksheets[list].Pictures[0].Width = 26;
                        // Column 0 was narrowed to a thin strip that holds only the logo corner,
                        // so all report content starts at column 1. The leading spaces push this
                        // fixed text and the report code in row 1 clear of the logo.
                        mujSes.Worksheets[list].Cells[0, 1].PutValue("      Aldemex");
                        mujSes.Worksheets[list].Cells[1, 1].PutValue("      " + typ_sestavy);

                        string kalkul_formula;

                        // Local time at export, shown in row 1 as the moment the report was
                        // produced.
                        DateTime Datum_ted = System.DateTime.Now;

                        // The date is built by hand without zero padding, for example 5.3.2024,
                        // while the minute is padded so that 9:05 does not appear as 9:5.
                        string aktualni_datum = Datum_ted.Day + "." +
                                                Datum_ted.Month + "." +
                                                Datum_ted.Year;
                        string min = Datum_ted.Minute.ToString();
                        if (min.Length == 1)
                        {
                            min = "0" + min;
                        }
                        // The timestamp goes two columns before the report width, near the right
                        // edge of row 1, with no merge and no explicit style. For example, a width
                        // of 14 puts it in column 12.
                        mujSes.Worksheets[list].Cells[1, sestava_sirka_do_sloupce - 2].PutValue("           Datum: " + aktualni_datum + "     Čas: " + Datum_ted.Hour + ":" + min);



                        Aspose.Cells.Range mujRozsah;
                        // Only the top edge of row 1 across the report width gets a line, which
                        // separates the title block from the header.
                        mujRozsah = oSheet.Cells.CreateRange(1, 0, 1, sestava_sirka_do_sloupce);
                        mujRozsah.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
                        mujRozsah.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.None, Color.Black);
                        mujRozsah.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.None, Color.Black);
                        mujRozsah.SetOutlineBorder(BorderType.RightBorder, CellBorderType.None, Color.Black);



                        //Uvodni věta
                        kalkul = 3;
                        styl_nadpis_zakl_cervena.Font.Size = 16;
                        styl_nadpis_zakl_cervena.Font.IsBold = true;
                        // Row 3 is merged from column 1 through sestava_sirka_do_sloupce - 1. The
                        // loop below still styles every cell of that range, so the medium frame is
                        // drawn along the whole merged title and not just around its first cell.
                        mujSes.Worksheets[list].Cells.Merge(kalkul, 1, 1, sestava_sirka_do_sloupce - 1);
                        mujSes.Worksheets[list].Cells[kalkul, 1].PutValue("PŘEHLED KATEGORIZACE PRACÍ VE ZMĚNÁCH");
                        for (int a = 1; a < sestava_sirka_do_sloupce; a++)
                        {
                            mujSes.Worksheets[list].Cells[kalkul, a].SetStyle(styl_nadpis_zakl_cervena);
                        }

                        //První dodatek
                        kalkul = 4;
                        // From here on styl_zahlavi is reused for the header rows, with size,
                        // bold, rotation and colour changed before each use.
                        styl_zahlavi.Font.Size = 16;
                        styl_zahlavi.RotationAngle = 0;
                        styl_zahlavi.Font.IsBold = true;
                        // Row 4 holds the construction name over the same merged width, in the
                        // white header style at 16 pt bold.
                        mujSes.Worksheets[list].Cells.Merge(kalkul, 1, 1, sestava_sirka_do_sloupce - 1);
                        mujSes.Worksheets[list].Cells[kalkul, 1].PutValue("Název a evidenční číslo stavby: " + stavba);
                        for (int a = 1; a < sestava_sirka_do_sloupce; a++)
                        {
                            mujSes.Worksheets[list].Cells[kalkul, a].SetStyle(styl_zahlavi);
                        }


                        // Yellow applies to every header cell written from here on until the fill
                        // is reset to white for the fixed columns of row 7.
                        styl_zahlavi.ForegroundColor = barva_zluta;
                        // Druhý dodatek
                        styl_zahlavi.Font.Size = 9;
                        styl_zahlavi.Font.IsBold = false;
                        kalkul = 5;

                        // Rows 5 and 6 are prefilled with the yellow header style over the
                        // category area so that cells left empty still get the fill and borders.
                        for (kalkul2 = 8; kalkul2 < sestava_sirka_do_sloupce; kalkul2++)
                        {
                            mujSes.Worksheets[list].Cells[kalkul, kalkul2].SetStyle(styl_zahlavi);
                            mujSes.Worksheets[list].Cells[kalkul + 1, kalkul2].SetStyle(styl_zahlavi);
                        }

                        // Row 5 merges columns 8 through the last report column into one label
                        // over all category columns. With a width of 14, the merge spans the 6
                        // cells from column 8 to column 13.
                        mujSes.Worksheets[list].Cells.Merge(kalkul, 8, 1, sestava_sirka_do_sloupce - 8);
                        // Only the first cell of the merged label gets the bold style; the rest
                        // keep the non-bold filler style.
                        mujSes.Worksheets[list].Cells[kalkul, 8].PutValue("Kategorie Víceprací");
                        styl_zahlavi.Font.IsBold = true;
                        mujSes.Worksheets[list].Cells[kalkul, 8].SetStyle(styl_zahlavi);

                        // Třetí dodatek
                        // Nastavení sloupců
                        kalkul = 6;
                        // Row 6 is styled a second time here. The category loop below then
                        // overwrites these cells with its own mark and description styles.
                        for (kalkul2 = 8; kalkul2 < sestava_sirka_do_sloupce; kalkul2++)
                        {
                            mujSes.Worksheets[list].Cells[kalkul, kalkul2].SetStyle(styl_zahlavi);
                            mujSes.Worksheets[list].Cells[kalkul + 1, kalkul2].SetStyle(styl_zahlavi);
                        }

                        // Generování sloupců jednotlivých kategorií s popisem a názvem
                        if (ds.Tables[1].Rows.Count > 0)
                        {
                            int sloupec = 7;
                            // Category headers start at table 1 row 1; row 0 is shown only in the
                            // wide variant, after the other categories. Because sloupec grows by
                            // one each pass, category k lands at columns 7 + 2k and 8 + 2k.
                            for (kalkul2 = 1; kalkul2 <= (x_pocet_sloupcu - 1); kalkul2++)
                            {
                                // Each category mark goes into row 6 at 16 pt bold over two merged
                                // cells, so it spans both the amount column and the share column.
                                styl_zahlavi.Font.Size = 16;
                                styl_zahlavi.RotationAngle = 0;
                                styl_zahlavi.Font.IsBold = true;

                                // The merge is repeated after the style change; it covers the same
                                // two cells in row 6, while the description goes into row 7
                                // without a merge.
                                mujSes.Worksheets[list].Cells.Merge(kalkul, sloupec + kalkul2, 1, 2);
                                // The mark is written with a dash on each side. A null or empty
                                // mark leaves the merged cell blank but still styled.
                                if ((ds.Tables[1].Rows[kalkul2]["znacka"] is DBNull == false) && (ds.Tables[1].Rows[kalkul2]["znacka"].ToString().Length != 0))
                                {
                                    mujSes.Worksheets[list].Cells[kalkul, sloupec + kalkul2].PutValue("- " + ds.Tables[1].Rows[kalkul2]["znacka"] + " -");
                                }
                                styl_zahlavi.Font.IsBold = true;
                                mujSes.Worksheets[list].Cells[kalkul, sloupec + kalkul2].SetStyle(styl_zahlavi);

                                // The description in row 7 uses 8 pt, upright and not bold, and
                                // sits in the amount column only.
                                styl_zahlavi.Font.Size = 8;
                                styl_zahlavi.RotationAngle = 0;

                                styl_zahlavi.Font.IsBold = false;
                                mujSes.Worksheets[list].Cells.Merge(kalkul, sloupec + kalkul2, 1, 2);
                                mujSes.Worksheets[list].Cells[kalkul + 1, sloupec + kalkul2].SetStyle(styl_zahlavi);
                                // Long descriptions fit because the header style wraps text, the
                                // column is widened to 28 and row 7 gets a large height later.
                                if ((ds.Tables[1].Rows[kalkul2]["popis"] is DBNull == false) && (ds.Tables[1].Rows[kalkul2]["popis"].ToString().Length != 0))
                                {
                                    mujSes.Worksheets[list].Cells[kalkul + 1, sloupec + kalkul2].PutValue(ds.Tables[1].Rows[kalkul2]["popis"]);
                                }

                                mujSes.Worksheets[list].Cells.SetColumnWidth(sloupec + kalkul2, 28);

                                styl_zahlavi.Font.Size = 9;
                                // The share header is rotated 90 degrees to fit the narrow width-8
                                // column, and row 7 is later set to height 260 to hold it.
                                styl_zahlavi.RotationAngle = 90;
                                styl_zahlavi.Font.IsBold = false;
                                mujSes.Worksheets[list].Cells[kalkul + 1, sloupec + kalkul2 + 1].SetStyle(styl_zahlavi);
                                mujSes.Worksheets[list].Cells[kalkul + 1, sloupec + kalkul2 + 1].PutValue("Podíl z Přijaté ceny stavby");
                                mujSes.Worksheets[list].Cells.SetColumnWidth(sloupec + kalkul2 + 1, 8);
                                // sloupec and kalkul2 each grow by one per pass, so each category
                                // lands two columns to the right of the previous one.
                                sloupec++;
                            }
                            if (x_pocet_sloupcu_rozsireny)
                            {
                                styl_zahlavi.Font.Size = 16;
                                styl_zahlavi.RotationAngle = 0;
                                styl_zahlavi.Font.IsBold = true;

                                sloupec = sloupec + x_pocet_sloupcu;
                                mujSes.Worksheets[list].Cells.Merge(kalkul, sloupec, 1, 2);
                                if ((ds.Tables[1].Rows[0]["znacka"] is DBNull == false) && (ds.Tables[1].Rows[0]["znacka"].ToString().Length != 0))
                                {
                                    mujSes.Worksheets[list].Cells[kalkul, sloupec].PutValue("- " + ds.Tables[1].Rows[0]["znacka"] + " -");
                                }
                                mujSes.Worksheets[list].Cells[kalkul, sloupec].SetStyle(styl_zahlavi);

                                styl_zahlavi.Font.Size = 8;
                                styl_zahlavi.RotationAngle = 0;

                                styl_zahlavi.Font.IsBold = false;
                                mujSes.Worksheets[list].Cells.Merge(kalkul, sloupec, 1, 2);
                                mujSes.Worksheets[list].Cells[kalkul + 1, sloupec].SetStyle(styl_zahlavi);
                                if ((ds.Tables[1].Rows[0]["popis"] is DBNull == false) && (ds.Tables[1].Rows[0]["popis"].ToString().Length != 0))
                                {
                                    mujSes.Worksheets[list].Cells[kalkul + 1, sloupec].PutValue(ds.Tables[1].Rows[0]["popis"]);
                                }

                                mujSes.Worksheets[list].Cells.SetColumnWidth(sloupec, 28);

                                styl_zahlavi.Font.Size = 9;
                                styl_zahlavi.RotationAngle = 90;
                                styl_zahlavi.Font.IsBold = false;
                                mujSes.Worksheets[list].Cells[kalkul + 1, sloupec + 1].SetStyle(styl_zahlavi);
                                mujSes.Worksheets[list].Cells[kalkul + 1, sloupec + 1].PutValue("Podíl z Přijaté ceny stavby");
                                mujSes.Worksheets[list].Cells.SetColumnWidth(sloupec + 1, 8);
                            }
                        }

                        // Čtvrtý dodatek
                        styl_zahlavi.RotationAngle = 0;
                        // Rotation and fill are reset so that the fixed headers of row 7 come out
                        // upright and white after the rotated, yellow category headers.
                        styl_zahlavi.ForegroundColor = barva_bila;
                        kalkul = 7;
                        // Nastavení sloupce reference na stavební objekt
                        mujSes.Worksheets[0].Cells.SetColumnWidth(1, 8.43);
                        // Fixed columns in row 7 are: 1 object reference, 2 change number, 3 name,
                        // 4 accepted price, 5 total additional work, 6 total reduced work, and 7
                        // the share for column 6. The category loop has already set the widths
                        // from column 8 on.
                        mujSes.Worksheets[list].Cells[kalkul, 1].PutValue("SO");
                        styl_zahlavi.Font.IsBold = true;
                        mujSes.Worksheets[list].Cells[kalkul, 1].SetStyle(styl_zahlavi);

                        // Číslo ZBV
                        mujSes.Worksheets[0].Cells.SetColumnWidth(2, 8.43);
                        mujSes.Worksheets[list].Cells[kalkul, 2].PutValue("ZBV č.");
                        styl_zahlavi.Font.IsBold = true;
                        mujSes.Worksheets[list].Cells[kalkul, 2].SetStyle(styl_zahlavi);

                        // Název SO/PS / Předmět změny
                        mujSes.Worksheets[0].Cells.SetColumnWidth(3, 48);
                        mujSes.Worksheets[list].Cells[kalkul, 3].PutValue("Název SO/PS / předmět Změny");
                        styl_zahlavi.Font.IsBold = true;
                        mujSes.Worksheets[list].Cells[kalkul, 3].SetStyle(styl_zahlavi);


                        // Přijatá cena stavby
                        mujSes.Worksheets[0].Cells.SetColumnWidth(4, 15);
                        // Object rows put OBJ_cena in column 4. Row 9 receives the price of the
                        // whole construction there, and every share and the limit divide by or
                        // multiply that cell.
                        mujSes.Worksheets[list].Cells[kalkul, 4].PutValue("Přijatá cena stavby (nabídková cena v Kč bez Rezervy a DPH)");
                        styl_zahlavi.Font.IsBold = true;
                        mujSes.Worksheets[list].Cells[kalkul, 4].SetStyle(styl_zahlavi);

                        // Vícepráce
                        mujSes.Worksheets[0].Cells.SetColumnWidth(5, 14);
                        // Column 5 is filled in each total, object and change row with a formula
                        // adding that row's category amounts.
                        mujSes.Worksheets[list].Cells[kalkul, 5].PutValue("Vícepráce celkem");
                        styl_zahlavi.Font.IsBold = true;
                        mujSes.Worksheets[list].Cells[kalkul, 5].SetStyle(styl_zahlavi);

                        // Méněpráce
                        mujSes.Worksheets[0].Cells.SetColumnWidth(6, 14);
                        // Column 6 receives prices that have no category id. Its row-9 total and
                        // its share in column 7 are formulas as well.
                        mujSes.Worksheets[list].Cells[kalkul, 6].PutValue("Méněpráce celkem");
                        styl_zahlavi.Font.IsBold = true;
                        mujSes.Worksheets[list].Cells[kalkul, 6].SetStyle(styl_zahlavi);


                        // Column 7 gets the same rotated share header as the share columns after
                        // each category.
                        styl_zahlavi.Font.Size = 9;
                        styl_zahlavi.RotationAngle = 90;
                        styl_zahlavi.Font.IsBold = false;
                        mujSes.Worksheets[list].Cells.SetColumnWidth(7, 7);
                        mujSes.Worksheets[list].Cells[kalkul, 7].SetStyle(styl_zahlavi);
                        mujSes.Worksheets[list].Cells[kalkul, 7].PutValue("Podíl z Přijaté ceny stavby");
                        styl_zahlavi.Font.IsBold = true;

                        // Dodatek 5 - zarámování hlavičky
                        Aspose.Cells.Range mujRozsah2;
                        // Draws the outer frame of the header block from row 3 across the full
                        // report width, with kalkul rows as the height.
                        mujRozsah2 = oSheet.Cells.CreateRange(3, 1, kalkul, sestava_sirka_do_sloupce - 1);
                        mujRozsah2.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
                        mujRozsah2.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
                        mujRozsah2.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
                        mujRozsah2.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);


                        // ******** DATA PŘEVAZBY
                        kalkul++;
                        // Row 8 is the limit row. Columns 1 to 6 are white and the category area
                        // is yellow, all in bold text.
                        styl_zahlavi_text.ForegroundColor = barva_zluta;
                        styl_zahlavi_text.Font.IsBold = true;
                        // Columns 3 to 6 of row 8 are merged to hold the limit caption.
                        mujSes.Worksheets[list].Cells.Merge(kalkul, 3, 1, 4);
                        for (kalkul2 = 1; kalkul2 < sestava_sirka_do_sloupce; kalkul2++)
                        {
                            if (kalkul2 < 7)
                            {
                                styl_zahlavi_text.ForegroundColor = barva_bila;
                            }
                            else
                            {
                                styl_zahlavi_text.ForegroundColor = barva_zluta;
                            }
                            mujSes.Worksheets[list].Cells[kalkul, kalkul2].SetStyle(styl_zahlavi_text);
                        }
                        mujSes.Worksheets[list].Cells[kalkul, 3].PutValue("Zákonný limit 20 % v kategorii 3");
                        styl_zahlavi_text.HorizontalAlignment = TextAlignmentType.Center;
                        // The limit amount goes into the amount column of map entry 2, the third
                        // category, and its share cell sits right next to it. Both are centred.
                        mujSes.Worksheets[list].Cells[kalkul, sloupce_kategorie[2]].SetStyle(styl_zahlavi_text);
                        mujSes.Worksheets[list].Cells[kalkul, sloupce_kategorie[2] + 1].SetStyle(styl_zahlavi_text);
                        // References E10, which is the sheet's one-based address for row index 9
                        // and column 4, the accepted price written into the totals row further
                        // down.
                        mujSes.Worksheets[list].Cells[kalkul, sloupce_kategorie[2]].Formula = "=" + vratPismeno((5)).ToString() + "10 * 0.2";
                        // The 20% share is stored as plain text, not as a formula.
                        mujSes.Worksheets[list].Cells[kalkul, sloupce_kategorie[2] + 1].PutValue("20%");


                        // Row 9 is the whole-construction total row, which the one-based "10" in
                        // later formulas refers to.
                        kalkul++;
                        // Row 9 starts yellow and bold. The construction name goes into column 3,
                        // left aligned.
                        styl_zahlavi_text.ForegroundColor = barva_zluta;
                        styl_zahlavi_text.Font.IsBold = true;
                        styl_zahlavi_text.HorizontalAlignment = TextAlignmentType.Left;
                        mujSes.Worksheets[list].Cells[kalkul, 3].PutValue(stavba);
                        // Stavební objekt - celkem
                        for (kalkul2 = 1; kalkul2 < sestava_sirka_do_sloupce; kalkul2++)
                        {
                            // Columns 1 to 3 hold text and stay left aligned, while columns from 4
                            // on hold amounts and shares and are centred. The object and change
                            // rows use the same split.
                            if (kalkul2 > 3)
                            {
                                styl_zahlavi_text.HorizontalAlignment = TextAlignmentType.Center;
                            }
                            else
                            {
                                styl_zahlavi_text.HorizontalAlignment = TextAlignmentType.Left;
                            }

                            mujSes.Worksheets[list].Cells[kalkul, kalkul2].SetStyle(styl_zahlavi_text);
                        }

                        // The total work column F sums the category amount columns in the same
                        // row. The sheet row number is kalkul + 1 because formulas use one-based
                        // rows while cell indexes start at zero.
                        kalkul_formula = "=";
                        // Example in the narrow variant with x_pocet_sloupcu 3: only map entries 0
                        // and 1 are summed. With amount columns 9 and 12, row 9 gets =J10+M10.
                        // vratPismeno takes a one-based column number, which is why 1 is added to
                        // the zero-based column.
                        if (x_pocet_sloupcu_rozsireny)
                        {
                            for (kalkul2 = 0; kalkul2 < x_pocet_sloupcu; kalkul2++)
                            {
                                if (kalkul2 != 0)
                                {
                                    kalkul_formula += "+";
                                }
                                kalkul_formula += vratPismeno((int)(sloupce_kategorie[kalkul2] + 1)).ToString() + (kalkul + 1).ToString();
                            }
                        }
                        else
                        {
                            for (kalkul2 = 0; kalkul2 < x_pocet_sloupcu - 1; kalkul2++)
                            {
                                if (kalkul2 != 0)
                                {
                                    kalkul_formula += "+";
                                }
                                kalkul_formula += vratPismeno((int)(sloupce_kategorie[kalkul2] + 1)).ToString() + (kalkul + 1).ToString();
                            }
                        }
                        // The category cells of row 9 receive their grand-total formulas later, so
                        // this sum follows them once they are written.
                        mujSes.Worksheets[list].Cells[kalkul, 5].Formula = kalkul_formula;


                        // Row 10 is the first object or change row. From here on, kalkul always
                        // points at the next free row.
                        kalkul++;
                        // Walks the change rows. A new k_etapa starts a building-object subtotal
                        // row (light blue), and a new dod_kod starts a change row (white). Each
                        // row's category price goes into the most recently written row, kalkul -
                        // 1.
                        if ((ds.Tables[2].Rows.Count > 0))
                        {
                            // Data rows are written without bold. Object rows differ only by their
                            // light blue fill.
                            styl_zahlavi_text.Font.IsBold = false;
                            for (int i = 0; i <= ds.Tables[2].Rows.Count - 1; i++)
                            {
                                // Comparing against kalkul3, which starts at 0, means the first
                                // object always starts a group unless its k_etapa is 0. The cast
                                // requires k_etapa to be a boxed int.
                                if ((ds.Tables[2].Rows[i]["k_etapa"] is DBNull == false) && (ds.Tables[2].Rows[i]["k_etapa"].ToString().Length != 0) && (kalkul3 != (int)ds.Tables[2].Rows[i]["k_etapa"]))
                                {
                                    // Stores the one-based sheet row number of each object
                                    // subtotal row so the grand total can add just those rows.
                                    radky_SOD_arr[radky_SOD_count] = kalkul + 1;
                                    radky_SOD_count++;
                                    styl_zahlavi_text.ForegroundColor = barva2;
                                    // Stavební objekt - celkem
                                    for (kalkul2 = 1; kalkul2 < sestava_sirka_do_sloupce; kalkul2++)
                                    {
                                        styl_zahlavi_text.ForegroundColor = barva2;
                                        if (kalkul2 > 3)
                                        {
                                            styl_zahlavi_text.HorizontalAlignment = TextAlignmentType.Center;
                                        }
                                        else
                                        {
                                            styl_zahlavi_text.HorizontalAlignment = TextAlignmentType.Left;
                                        }
                                        mujSes.Worksheets[list].Cells[kalkul, kalkul2].SetStyle(styl_zahlavi_text);
                                    }
                                    // The object reference goes into column 1, which is then
                                    // merged with column 2. The name goes into column 3 and the
                                    // object's accepted price into column 4. Empty values leave
                                    // the styled cell blank.
                                    if ((ds.Tables[2].Rows[i]["OBJ_cesta"] is DBNull == false) && (ds.Tables[2].Rows[i]["OBJ_cesta"].ToString().Length != 0))
                                    {
                                        mujSes.Worksheets[list].Cells[kalkul, 1].PutValue(ds.Tables[2].Rows[i]["OBJ_cesta"]);
                                    }
                                    mujSes.Worksheets[list].Cells.Merge(kalkul, 1, 1, 2);
                                    if ((ds.Tables[2].Rows[i]["OBJ_nazev"] is DBNull == false) && (ds.Tables[2].Rows[i]["OBJ_nazev"].ToString().Length != 0))
                                    {
                                        mujSes.Worksheets[list].Cells[kalkul, 3].PutValue(ds.Tables[2].Rows[i]["OBJ_nazev"]);
                                    }
                                    if ((ds.Tables[2].Rows[i]["OBJ_cena"] is DBNull == false) && (ds.Tables[2].Rows[i]["OBJ_cena"].ToString().Length != 0))
                                    {
                                        mujSes.Worksheets[list].Cells[kalkul, 4].PutValue(ds.Tables[2].Rows[i]["OBJ_cena"]);
                                    }
                                    // When a new object begins, the previous object's subtotal row
                                    // gets SUM formulas over its change rows: from the row after
                                    // the subtotal down to the row just above the new object.
                                    // Column 6 sums column G; each category column sums its own
                                    // column.
                                    if ((predmet_zmeny_SOD) && ((radky_soucet_SOD != 0)))
                                    {
                                        // Example: a subtotal at zero-based row 10, with change
                                        // rows at 11 to 13 and the next object at 14, gives
                                        // =SUM(G12:G14), written into row 10.
                                        kalkul_formula = "=SUM(" + vratPismeno(7).ToString() + (radky_soucet_SOD + 2).ToString() + ":" + vratPismeno(7).ToString() + kalkul.ToString() + ")";
                                        mujSes.Worksheets[list].Cells[radky_soucet_SOD, 6].Formula = kalkul_formula;

                                        if (x_pocet_sloupcu_rozsireny)
                                        {
                                            for (kalkul2 = 0; kalkul2 < x_pocet_sloupcu; kalkul2++)
                                            {
                                                kalkul_formula = "=SUM(" + vratPismeno((int)(sloupce_kategorie[kalkul2] + 1)).ToString() + (radky_soucet_SOD + 2).ToString() + ":" + vratPismeno((int)(sloupce_kategorie[kalkul2] + 1)).ToString() + kalkul.ToString() + ")";
                                                mujSes.Worksheets[list].Cells[radky_soucet_SOD, sloupce_kategorie[kalkul2]].Formula = kalkul_formula;
                                            }
                                        }
                                        else
                                        {
                                            for (kalkul2 = 0; kalkul2 < x_pocet_sloupcu - 1; kalkul2++)
                                            {
                                                kalkul_formula = "=SUM(" + vratPismeno((int)(sloupce_kategorie[kalkul2] + 1)).ToString() + (radky_soucet_SOD + 2).ToString() + ":" + vratPismeno((int)(sloupce_kategorie[kalkul2] + 1)).ToString() + kalkul.ToString() + ")";
                                                mujSes.Worksheets[list].Cells[radky_soucet_SOD, sloupce_kategorie[kalkul2]].Formula = kalkul_formula;
                                            }
                                        }
                                        // Clearing both markers ends the pending subtotal, so the
                                        // next change row records the new object's row as the
                                        // start of its range.
                                        predmet_zmeny_SOD = false;
                                        radky_soucet_SOD = 0;
                                    }
                                    // The object row's own column 5 adds that row's category
                                    // cells. Those cells receive SUM formulas when the group
                                    // closes, so the object total follows its change rows.
                                    kalkul_formula = "=";

                                    if (x_pocet_sloupcu_rozsireny)
                                    {
                                        for (kalkul2 = 0; kalkul2 < x_pocet_sloupcu; kalkul2++)
                                        {
                                            if (kalkul2 != 0)
                                            {
                                                kalkul_formula += "+";
                                            }
                                            kalkul_formula += vratPismeno((int)(sloupce_kategorie[kalkul2] + 1)).ToString() + (kalkul + 1).ToString();
                                        }
                                    }
                                    else
                                    {
                                        for (kalkul2 = 0; kalkul2 < x_pocet_sloupcu - 1; kalkul2++)
                                        {
                                            if (kalkul2 != 0)
                                            {
                                                kalkul_formula += "+";
                                            }
                                            kalkul_formula += vratPismeno((int)(sloupce_kategorie[kalkul2] + 1)).ToString() + (kalkul + 1).ToString();
                                        }
                                    }
                                    mujSes.Worksheets[list].Cells[kalkul, 5].Formula = kalkul_formula;
                                    // The new k_etapa is remembered only after the header row is
                                    // written. Later rows that repeat it count as part of the same
                                    // object.
                                    kalkul3 = (int)ds.Tables[2].Rows[i]["k_etapa"];
                                    kalkul++;
                                }
                                // dod_kod is cast without a DBNull check, so a null change code
                                // throws. The change-row detection starts from 0, so a first
                                // change code of 0 would not open a row.
                                if (kalkul4 != (int)ds.Tables[2].Rows[i]["dod_kod"])
                                {
                                    // A new change code opens a white row under the current
                                    // object. Each following table-2 row with the same code only
                                    // adds a category price to that row.
                                    predmet_zmeny_SOD = true;
                                    kalkul4 = (int)ds.Tables[2].Rows[i]["dod_kod"];
                                    // The first change after an object header records that
                                    // header's zero-based row as the start of the range to sum.
                                    if ((predmet_zmeny_SOD) && ((radky_soucet_SOD == 0)))
                                    {
                                        radky_soucet_SOD = kalkul - 1;
                                    }
                                    // The style is reset to white and not bold, because an object
                                    // header written just before may have left it light blue.
                                    styl_zahlavi_text.ForegroundColor = barva_bila;
                                    styl_zahlavi_text.Font.IsBold = false;
                                    // Předmět změny - celkem
                                    for (kalkul2 = 1; kalkul2 < sestava_sirka_do_sloupce; kalkul2++)
                                    {
                                        if (kalkul2 > 3)
                                        {
                                            styl_zahlavi_text.HorizontalAlignment = TextAlignmentType.Center;
                                        }
                                        else
                                        {
                                            styl_zahlavi_text.HorizontalAlignment = TextAlignmentType.Left;
                                        }
                                        mujSes.Worksheets[list].Cells[kalkul, kalkul2].SetStyle(styl_zahlavi_text);
                                    }
                                    // The change mark goes into column 2 and the change name into
                                    // column 3.
                                    if ((ds.Tables[2].Rows[i]["dod_znacka"] is DBNull == false) && (ds.Tables[2].Rows[i]["dod_znacka"].ToString().Length != 0))
                                    {
                                        mujSes.Worksheets[list].Cells[kalkul, 2].PutValue(ds.Tables[2].Rows[i]["dod_znacka"]);
                                    }
                                    if ((ds.Tables[2].Rows[i]["dod_nazev"] is DBNull == false) && (ds.Tables[2].Rows[i]["dod_nazev"].ToString().Length != 0))
                                    {
                                        mujSes.Worksheets[list].Cells[kalkul, 3].PutValue(ds.Tables[2].Rows[i]["dod_nazev"]);
                                    }
                                    // Column 5 of the change row adds the category amounts of that
                                    // same row. For zero-based row 11 with amount columns 9 and
                                    // 12, this gives =J12+M12.
                                    kalkul_formula = "=";

                                    if (x_pocet_sloupcu_rozsireny)
                                    {
                                        for (kalkul2 = 0; kalkul2 < x_pocet_sloupcu; kalkul2++)
                                        {
                                            if (kalkul2 != 0)
                                            {
                                                kalkul_formula += "+";
                                            }
                                            kalkul_formula += vratPismeno((int)(sloupce_kategorie[kalkul2] + 1)).ToString() + (kalkul + 1).ToString();
                                        }
                                    }
                                    else
                                    {
                                        for (kalkul2 = 0; kalkul2 < x_pocet_sloupcu - 1; kalkul2++)
                                        {
                                            if (kalkul2 != 0)
                                            {
                                                kalkul_formula += "+";
                                            }
                                            kalkul_formula += vratPismeno((int)(sloupce_kategorie[kalkul2] + 1)).ToString() + (kalkul + 1).ToString();
                                        }
                                    }
                                    mujSes.Worksheets[list].Cells[kalkul, 5].Formula = kalkul_formula;
                                    // After this step, kalkul - 1 is the change row just written,
                                    // which the price step below relies on.
                                    kalkul++;
                                }
                                // A row without a price adds nothing, although it may already have
                                // opened an object or change row above. A second price for the
                                // same change and category lands in the same cell and replaces the
                                // first rather than adding to it.
                                if ((ds.Tables[2].Rows[i]["kateg_cena"] is DBNull == false) && (ds.Tables[2].Rows[i]["kateg_cena"].ToString().Length != 0))
                                {
                                    // A missing or empty kateg_id leaves 0, which selects the
                                    // column 6 branch below.
                                    int id_kategorie = 0;

                                    if ((ds.Tables[2].Rows[i]["kateg_id"] is DBNull == false) && (ds.Tables[2].Rows[i]["kateg_id"].ToString().Length != 0))
                                    {
                                        id_kategorie = (int)ds.Tables[2].Rows[i]["kateg_id"];
                                    }
                                    // A category id of 0 or a missing id puts the price into the
                                    // Méněpráce column 6 instead of a category column. A non-zero
                                    // id indexes sloupce_kategorie[id - 1], whose columns come
                                    // from the id formula above.
                                    if (id_kategorie != 0)
                                    {
                                        // Example: kateg_id 2 reads map entry 1. An id whose entry
                                        // was never filled gives column 0.
                                        mujSes.Worksheets[list].Cells[kalkul - 1, sloupce_kategorie[id_kategorie - 1]].PutValue(ds.Tables[2].Rows[i]["kateg_cena"]);
                                    }
                                    else
                                    {
                                        // Prices without a category land in column 6, which the
                                        // object subtotals and the grand total sum through column
                                        // G.
                                        mujSes.Worksheets[list].Cells[kalkul - 1, 6].PutValue(ds.Tables[2].Rows[i]["kateg_cena"]);
                                    }
                                }
                            }
                            // Closes the subtotal of the last building object, which no following
                            // object triggered.
                            if ((predmet_zmeny_SOD) && ((radky_soucet_SOD != 0)))
                            {
                                // At this point kalkul is one past the last change row. Its value,
                                // read as a one-based row number, is therefore that last row and
                                // closes the range.
                                kalkul_formula = "=SUM(" + vratPismeno(7).ToString() + (radky_soucet_SOD + 2).ToString() + ":" + vratPismeno(7).ToString() + kalkul.ToString() + ")";
                                mujSes.Worksheets[list].Cells[radky_soucet_SOD, 6].Formula = kalkul_formula;

                                if (x_pocet_sloupcu_rozsireny)
                                {
                                    for (kalkul2 = 0; kalkul2 < x_pocet_sloupcu; kalkul2++)
                                    {
                                        kalkul_formula = "=SUM(" + vratPismeno((int)(sloupce_kategorie[kalkul2] + 1)).ToString() + (radky_soucet_SOD + 2).ToString() + ":" + vratPismeno((int)(sloupce_kategorie[kalkul2] + 1)).ToString() + kalkul.ToString() + ")";
                                        mujSes.Worksheets[list].Cells[radky_soucet_SOD, sloupce_kategorie[kalkul2]].Formula = kalkul_formula;
                                    }
                                }
                                else
                                {
                                    for (kalkul2 = 0; kalkul2 < x_pocet_sloupcu - 1; kalkul2++)
                                    {
                                        kalkul_formula = "=SUM(" + vratPismeno((int)(sloupce_kategorie[kalkul2] + 1)).ToString() + (radky_soucet_SOD + 2).ToString() + ":" + vratPismeno((int)(sloupce_kategorie[kalkul2] + 1)).ToString() + kalkul.ToString() + ")";
                                        mujSes.Worksheets[list].Cells[radky_soucet_SOD, sloupce_kategorie[kalkul2]].Formula = kalkul_formula;
                                    }
                                }
                                predmet_zmeny_SOD = false;
                                radky_soucet_SOD = 0;
                            }
                            // This runs only when table 2 has rows, because the whole block sits
                            // inside that check. With no change rows, E10 stays empty.
                            if ((ds.Tables[0].Rows[0]["cena_dle_SOD"] is DBNull == false) && (ds.Tables[0].Rows[0]["cena_dle_SOD"].ToString().Length != 0))
                            {
                                // The accepted price of the whole construction goes into E10, the
                                // cell that all share and limit formulas divide by.
                                mujSes.Worksheets[list].Cells[9, 4].PutValue(Convert.ToDecimal(ds.Tables[0].Rows[0]["cena_dle_SOD"]));
                            }
                            // The grand total adds only the recorded object subtotal rows, so the
                            // change rows are not counted twice.
                            kalkul_formula = VratRetezecBunek(radky_SOD_arr, radky_SOD_count, vratPismeno((int)(7)).ToString());
                            // VratRetezecBunek builds the formula from the recorded object rows
                            // and a column letter. Here the letter is G, so column 6 of row 9
                            // totals the reduced work of all objects.
                            mujSes.Worksheets[list].Cells[9, 6].Formula = kalkul_formula;
                            kalkul_formula = "=";

                            if (x_pocet_sloupcu_rozsireny)
                            {
                                for (kalkul2 = 0; kalkul2 < x_pocet_sloupcu; kalkul2++)
                                {
                                    kalkul_formula = VratRetezecBunek(radky_SOD_arr, radky_SOD_count, vratPismeno((int)(sloupce_kategorie[kalkul2] + 1)).ToString());
                                    // Row 9's category cells hold these grand totals. Row 9's
                                    // column 5 formula and the share formulas read them.
                                    mujSes.Worksheets[list].Cells[9, sloupce_kategorie[kalkul2]].Formula = kalkul_formula;
                                }
                            }
                            else
                            {
                                for (kalkul2 = 0; kalkul2 < x_pocet_sloupcu - 1; kalkul2++)
                                {
                                    kalkul_formula = VratRetezecBunek(radky_SOD_arr, radky_SOD_count, vratPismeno((int)(sloupce_kategorie[kalkul2] + 1)).ToString());
                                    mujSes.Worksheets[list].Cells[9, sloupce_kategorie[kalkul2]].Formula = kalkul_formula;
                                }
                            }
                            // Before the percentage format is applied below, the header style is
                            // switched to upright, yellow and two decimals for row 9's share
                            // cells.
                            styl_zahlavi.RotationAngle = 0;
                            styl_zahlavi.ForegroundColor = barva_zluta;
                            styl_zahlavi.Custom = nastavDesMista(2);
                            // Built-in number format 10 is a percentage with two decimals, for the
                            // share cells.
                            styl_zahlavi.Number = 10;
                            // Column 7 of row 9 shows the share of the column 6 total and reads
                            // its value from G10.
                            mujSes.Worksheets[list].Cells[9, 7].SetStyle(styl_zahlavi);
                            // Each share is the column total in row 10 divided by E10. It gives a
                            // division error while the accepted price is empty or zero.
                            mujSes.Worksheets[list].Cells[9, 7].Formula = "=" + vratPismeno((7)).ToString() + "10/" + vratPismeno((5)).ToString() + "10";

                            kalkul_formula = "=";

                            if (x_pocet_sloupcu_rozsireny)
                            {
                                for (kalkul2 = 0; kalkul2 < x_pocet_sloupcu; kalkul2++)
                                {
                                    // Each category's share sits in the column right after its
                                    // amount, under the rotated share header. For amount column 9,
                                    // cell K10 gets =J10/E10.
                                    mujSes.Worksheets[list].Cells[9, sloupce_kategorie[kalkul2] + 1].SetStyle(styl_zahlavi);
                                    kalkul_formula = "=" + vratPismeno((int)(sloupce_kategorie[kalkul2] + 1)).ToString() + "10/" + vratPismeno((5)).ToString() + "10";
                                    mujSes.Worksheets[list].Cells[9, sloupce_kategorie[kalkul2] + 1].Formula = kalkul_formula;
                                }
                            }
                            else
                            {
                                for (kalkul2 = 0; kalkul2 < x_pocet_sloupcu - 1; kalkul2++)
                                {
                                    mujSes.Worksheets[list].Cells[9, sloupce_kategorie[kalkul2] + 1].SetStyle(styl_zahlavi);
                                    kalkul_formula = "=" + vratPismeno((int)(sloupce_kategorie[kalkul2] + 1)).ToString() + "10/" + vratPismeno((5)).ToString() + "10";
                                    mujSes.Worksheets[list].Cells[9, sloupce_kategorie[kalkul2] + 1].Formula = kalkul_formula;
                                }
                            }
                        }

                        //*********** Nastavení výšky řádků záhlaví tabulky
                        mujSes.Worksheets[0].Cells.SetRowHeight(0, 20);
                        mujSes.Worksheets[0].Cells.SetRowHeight(1, 16);
                        mujSes.Worksheets[0].Cells.SetRowHeight(2, 16);
                        mujSes.Worksheets[0].Cells.SetRowHeight(3, 40);
                        mujSes.Worksheets[0].Cells.SetRowHeight(4, 20);
                        mujSes.Worksheets[0].Cells.SetRowHeight(5, 20);
                        mujSes.Worksheets[0].Cells.SetRowHeight(6, 18);
                        // Row 7 is made tall so that the rotated headers and the long wrapped
                        // titles fit.
                        mujSes.Worksheets[0].Cells.SetRowHeight(7, 260);
                        // The limit row and the total row are made taller than the data rows.
                        mujSes.Worksheets[0].Cells.SetRowHeight(8, 30);
                        mujSes.Worksheets[0].Cells.SetRowHeight(9, 30);

                        // Leaves one empty row between the table and the notes.
                        kalkul++;
                        kalkul++;


                        // The data style is reused for the notes, with rotation cleared and 12 pt
                        // bold for the caption.
                        styl_zahlavi_text.RotationAngle = 0;

                        styl_zahlavi_text.Font.Size = 12;
                        styl_zahlavi_text.Font.IsBold = true;
                        // Borders are removed from the note cells, so they stand outside the table
                        // frame.
                        styl_zahlavi_text.Borders[BorderType.TopBorder].LineStyle = CellBorderType.None;
                        styl_zahlavi_text.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.None;
                        styl_zahlavi_text.Borders[BorderType.RightBorder].LineStyle = CellBorderType.None;
                        styl_zahlavi_text.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.None;
                        styl_zahlavi_text.HorizontalAlignment = TextAlignmentType.Left;

                        // The caption goes into column 1 and the three note lines into column 3,
                        // one row each. The note lines keep the bold from the caption style and
                        // only shrink to 9 pt.
                        mujSes.Worksheets[list].Cells[kalkul, 1].SetStyle(styl_zahlavi_text);
                        mujSes.Worksheets[list].Cells[kalkul, 1].PutValue("Poznámka:");
                        styl_zahlavi_text.Font.Size = 9;
                        // The style does not wrap, so the long first note runs over the empty
                        // cells to its right.
                        mujSes.Worksheets[list].Cells[kalkul, 3].SetStyle(styl_zahlavi_text);
                        mujSes.Worksheets[list].Cells[kalkul, 3].PutValue("Formulář má informativní charakter a zobrazuje stav k datu předložení Evidenčního listu změny stavby ke schválení");
                        kalkul++;
                        mujSes.Worksheets[list].Cells[kalkul, 3].SetStyle(styl_zahlavi_text);
                        mujSes.Worksheets[list].Cells[kalkul, 3].PutValue("Jednotlivé ZBV se zapisují do řádků nepodbarvených.");
                        kalkul++;
                        mujSes.Worksheets[list].Cells[kalkul, 3].SetStyle(styl_zahlavi_text);
                        mujSes.Worksheets[list].Cells[kalkul, 3].PutValue("Podbarvené řádky jsou součtové pro všechna ZBV jednoho SO/PS.");

                        // The developer path is never empty, so only a blank dialog path skips
                        // saving.
                        if (cesta != string.Empty)
                        {
                            try
                            {
                                //Uložení do souboru                     

                                switch (FilterIndex)
                                {
                                    // Value 1, and any value other than 2 or 3, saves in the Excel
                                    // 97-2003 format. Value 2 saves xlsx, which is also the
                                    // developer-mode choice, and 3 saves OpenDocument.
                                    case 1:
                                        mujSes.Save(cesta, new XlsSaveOptions(SaveFormat.Excel97To2003));
                                        break;
                                    case 2:
                                        mujSes.Save(cesta, new XlsSaveOptions(SaveFormat.Xlsx));
                                        break;
                                    case 3:
                                        mujSes.Save(cesta, SaveFormat.Ods);
                                        break;
                                    default:
                                        mujSes.Save(cesta, new XlsSaveOptions(SaveFormat.Excel97To2003));
                                        break;
                                }
                            }
                            catch
                            {
                                // Any exception from the save lands here and shows the message
                                // from the string resources.
                                MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return;
                            }
                            // Opening runs only after a successful save, and fails with its own
                            // message if the file cannot be opened.
                            try
                            {
                                // Hands the saved path to Process.Start so the system opens the
                                // file. The file stays on disk even if opening fails.
                                System.Diagnostics.Process.Start(cesta);
                            }
                            catch
                            {
                                MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }
                    }
                }
            }
            else
            {
                // Reached only when the DataSet is empty or table 1 has no rows; a missing table 1
                // throws before this point.
                MessageBox.Show(StringResource.GetString("strNejsouDataProSestavu"), "Aldemex", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // In this case no dialog is shown and no workbook is built.
                return;
            }
        }
    }
}
