/*
 * Builds two Excel reports with Aspose.Cells from a prepared DataSet. ExportToExcel3144 lays out a
 * listing on the shared AsposeBook and wsRekapitulace fields and does not save it. The listing has
 * a header block, then for each Objekty row its Dodatky rows and, when enabled, their
 * PolozkyDodatky rows. Each of those rows carries a variable number of JŘBU name/value column
 * pairs and a Zbývá formula that subtracts those values. ExportDisputedItems builds its own local
 * workbook from the first two tables, takes a path and format from the frmTiskyExcel_ASPOSE
 * dialog, saves the file and opens it. Both methods read switches from the first row of Parametry
 * and place the logoASPE picture after calling Nastav_logo_ASPE.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Resources;
using System.Drawing;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System.Drawing.Imaging;
using AspeClient.TiskyExcel;
using Aspose.Cells;

namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {
        /// <summary>
        /// Fills a fresh AsposeBook with one sheet and keeps that sheet in wsRekapitulace. It reads
        /// Parametry, Zakazka, Firma, Varianta, Objekty, Dodatky and JRBU, and PolozkyDodatky and
        /// PolozkyJRBU when TiskRozpadu is set. The header tables are read from their first row
        /// only.
        /// </summary>
        private void ExportToExcel3144(DataSet ds)
        {
            // The new workbook replaces whatever AsposeBook held. Clearing the default sheet
            // before adding the named one makes Worksheets[0] the only sheet, which the next line
            // relies on.
            AsposeBook = new Workbook();
            AsposeBook.Worksheets.Clear();
            AsposeBook.Worksheets.Add("Soupis ZBV JŘBU");

            wsRekapitulace = AsposeBook.Worksheets[0];
            // TiskMnozstvi switches the sheet between quantities (true) and prices (false). It
            // picks the decimal-place field, the F8 heading, the fields written to D, F and the
            // JŘBU value cells, and the JŘBU value headings.
            bool bTiskMne = System.Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["TiskMnozstvi"]);

            // Styles are built once and set per cell: s0 for the large centred title, s0r for
            // right-aligned labels, s0c for left-aligned values, and s0cell for centred, wrapped,
            // top-aligned headings and categories.
            Aspose.Cells.Style s0 = new Aspose.Cells.Style { };
            s0.Font.Size = 12;
            s0.Font.IsBold = true;
            s0.HorizontalAlignment = TextAlignmentType.Center;
            s0.Font.Name = "Arial";
            s0.VerticalAlignment = TextAlignmentType.Top;

            Aspose.Cells.Style s0r = new Aspose.Cells.Style { };
            s0r.Font.Size = 10;
            s0r.Font.IsBold = true;
            s0r.HorizontalAlignment = TextAlignmentType.Right;
            s0r.Font.Name = "Arial";
            s0r.VerticalAlignment = TextAlignmentType.Top;

            Aspose.Cells.Style s0c = new Aspose.Cells.Style { };
            s0c.Font.Size = 10;
            s0c.Font.IsBold = true;
            s0c.HorizontalAlignment = TextAlignmentType.Left;
            s0c.Font.Name = "Arial";
            s0c.VerticalAlignment = TextAlignmentType.Top;

            Aspose.Cells.Style s0sedaVelkaSeda = new Aspose.Cells.Style { };
            s0sedaVelkaSeda.Font.Size = 9;
            s0sedaVelkaSeda.Font.IsBold = true;
            s0sedaVelkaSeda.HorizontalAlignment = TextAlignmentType.Left;
            s0sedaVelkaSeda.Font.Name = "Arial";
            s0sedaVelkaSeda.Pattern = BackgroundType.Solid;
            s0sedaVelkaSeda.ForegroundColor = Color.LightGray;

            Aspose.Cells.Style s0cell = new Aspose.Cells.Style { };
            s0cell.Font.Size = 10;
            s0cell.HorizontalAlignment = TextAlignmentType.Center;
            s0cell.Font.Name = "Arial";
            s0cell.IsTextWrapped = true;
            s0cell.VerticalAlignment = TextAlignmentType.Top;
            s0cell.IsTextWrapped = true;
            s0cell.VerticalAlignment = TextAlignmentType.Top;

            Aspose.Cells.Style s0cenaMnozstvi = new Aspose.Cells.Style { };
            s0cenaMnozstvi.Font.Size = 10;
            s0cenaMnozstvi.Font.Name = "Arial";
            s0cenaMnozstvi.HorizontalAlignment = TextAlignmentType.Right;

            Aspose.Cells.Style s0pozBold = new Aspose.Cells.Style { };
            s0pozBold.Font.Size = 10;
            s0pozBold.Font.Name = "Arial";
            s0pozBold.HorizontalAlignment = TextAlignmentType.Left;
            s0pozBold.Font.IsItalic = true;
            s0pozBold.Font.IsBold = true;

            // Sets the decimal places for every number cell: pocet_des_mnoz_pr when quantities are
            // printed, pocet_des_celk_oc_pr when prices are.
            int zaokrSoucet = System.Convert.ToInt32(ds.Tables["Zakazka"].Rows[0]["pocet_des_mnoz_pr"]);
            if (!bTiskMne)
                zaokrSoucet = System.Convert.ToInt32(ds.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr"]);

            // Only values 1 to 6 add a fractional part; 0, negatives or anything above 6 keep the
            // zero-decimal format. For example, 2 selects "### ### ### ##0.00", so numbers show
            // two places after the point.
            string sDesit = "### ### ### ##0";
            if (zaokrSoucet == 1)
                sDesit = "### ### ### ##0.0";
            if (zaokrSoucet == 2)
                sDesit = "### ### ### ##0.00";
            if (zaokrSoucet == 3)
                sDesit = "### ### ### ##0.000";
            if (zaokrSoucet == 4)
                sDesit = "### ### ### ##0.0000";
            if (zaokrSoucet == 5)
                sDesit = "### ### ### ##0.00000";
            if (zaokrSoucet == 6)
                sDesit = "### ### ### ##0.000000";

            // s0cislo carries the chosen format and is set on columns D, F and G and on every JŘBU
            // value cell.
            Aspose.Cells.Style s0cislo = new Aspose.Cells.Style { };
            s0cislo.Font.Name = "Arial";
            s0cislo.Font.Size = 10;
            s0cislo.Custom = sDesit;

            // With All set, ApplyStyle copies every property of the given style onto the range
            // rather than only selected ones.
            Aspose.Cells.StyleFlag priznakyVse = new StyleFlag { All = true };

            // logoASPE is read on the next lines, so this call must come first. The logo is
            // Pictures[0] because the sheet was just created and holds no other picture.
            Nastav_logo_ASPE(nazevLogo_mini);

            wsRekapitulace.IsGridlinesVisible = false;
            wsRekapitulace.Pictures.Add(0, 0, logoASPE);
            wsRekapitulace.Pictures[0].Height = 16;
            wsRekapitulace.Pictures[0].Width = 60;
            wsRekapitulace.Cells.Columns[0].Width = 2;
            wsRekapitulace.Cells.Rows[(0)].Height = 15;
            wsRekapitulace.Cells[0, 1].PutValue(" Aldemex");
            wsRekapitulace.Cells["B1"].SetStyle(s0c);
            // C1 holds the trimmed firm name from the first Firma row, next to the logo and label
            // in row 1.
            wsRekapitulace.Cells["C1"].PutValue("Firma: " + ds.Tables["Firma"].Rows[0]["nazev"].ToString().Trim());

            bool bTiskRozpadu = System.Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["TiskRozpadu"]);
            // The report number in B2 ends in .2 when the item breakdown is printed and .1
            // otherwise; with TiskRozpadu true it reads 3.14.4.2.
            wsRekapitulace.Cells[1, 1].PutValue("3.14.4." + (bTiskRozpadu ? "2" : "1"));
            wsRekapitulace.Cells["B4"].PutValue("Zakázka:");
            wsRekapitulace.Cells["B4"].SetStyle(s0r);
            // A blank znacka shows only nazev; otherwise both are joined by a hyphen, so znacka
            // "A1" and nazev "Most" give "A1-Most". The Varianta line in C5 follows the same rule.
            wsRekapitulace.Cells["C4"].PutValue((System.Convert.ToString(ds.Tables["Zakazka"].Rows[0]["znacka"]).Trim() ==
                                                 string.Empty ? ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Trim() :
                                                 ds.Tables["Zakazka"].Rows[0]["znacka"].ToString().Trim() + "-" + ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Trim())
                                                );
            wsRekapitulace.Cells["C4"].SetStyle(s0c);
            wsRekapitulace.Cells["B5"].PutValue("Varianta:");
            wsRekapitulace.Cells["B5"].SetStyle(s0r);
            wsRekapitulace.Cells["C5"].PutValue((System.Convert.ToString(ds.Tables["Varianta"].Rows[0]["znacka"]).Trim() ==
                                                 string.Empty ? ds.Tables["Varianta"].Rows[0]["nazev"].ToString().Trim() :
                                                 ds.Tables["Varianta"].Rows[0]["znacka"].ToString().Trim() + "-" + ds.Tables["Varianta"].Rows[0]["nazev"].ToString().Trim())
                                                );

            wsRekapitulace.Cells["C5"].SetStyle(s0c);
            // Row 9 holds the column headings and data start at row 10. F8 sits above F9, so that
            // column's heading spans two rows.
            if (bTiskRozpadu)
                wsRekapitulace.Cells["B9"].PutValue("Objekt/SD/Položka");
            else
                wsRekapitulace.Cells["B9"].PutValue("Objekt");
            wsRekapitulace.Cells["C9"].PutValue("ZBV");
            wsRekapitulace.Cells["D9"].PutValue("Vícepráce");
            wsRekapitulace.Cells["D9"].SetStyle(s0cell);

            wsRekapitulace.Cells["E9"].PutValue("Kategorie");
            wsRekapitulace.Cells["E9"].SetStyle(s0cell);


            if (bTiskMne)
                wsRekapitulace.Cells["F8"].PutValue("Množství");
            else
                wsRekapitulace.Cells["F8"].PutValue("Cena");

            wsRekapitulace.Cells["F8"].SetStyle(s0cell);

            wsRekapitulace.Cells["F9"].PutValue("v kateg.");
            wsRekapitulace.Cells["F9"].SetStyle(s0cell);
            wsRekapitulace.Cells["G9"].PutValue("Zbývá");
            wsRekapitulace.Cells["G9"].SetStyle(s0cell);

            // r is the 1-based sheet row written next and sl counts JŘBU pairs on the current row.
            // pocetJRBU ends as the most pairs seen on any Dodatky row and later sizes the
            // headings, title merge, borders, widths and freeze.
            int r = 10;
            int pocetJRBU = 0;
            int sl = 0;
            // Each object takes one grey band row across B:C, then one row per matching Dodatky
            // record, sorted by dodatek_znacka and then kategorie. Example: an object on row 10
            // with two supplements and no breakdown fills rows 11 and 12, and the next object
            // starts on row 13.
            foreach (DataRow radekObjektu in ds.Tables["Objekty"].Rows)
            {
                wsRekapitulace.Cells["B" + r.ToString()].PutValue(radekObjektu["znacka"].ToString().Trim() + "-" + radekObjektu["nazev"].ToString().Trim());
                wsRekapitulace.Cells.CreateRange("B" + r.ToString(), "C" + r.ToString()).ApplyStyle(s0sedaVelkaSeda, priznakyVse);
                r++;
                foreach (DataRow rowD in ds.Tables["Dodatky"].Select("kod_etapy_strom =" + radekObjektu["kod"], "dodatek_znacka, kategorie ASC"))
                {
                    // C shows "dodatek_znacka-nazev" in bold italic and E shows the category
                    // centred.
                    wsRekapitulace.Cells["C" + r.ToString()].PutValue(rowD["dodatek_znacka"].ToString().Trim() + "-" + rowD["nazev"].ToString().Trim());
                    wsRekapitulace.Cells["C" + r.ToString()].SetStyle(s0pozBold);
                    wsRekapitulace.Cells["D" + r.ToString()].SetStyle(s0cislo);
                    wsRekapitulace.Cells["E" + r.ToString()].PutValue(rowD["kategorie"].ToString().Trim());
                    wsRekapitulace.Cells["E" + r.ToString()].SetStyle(s0cell);
                    if (bTiskMne)
                    {
                        // D gets the supplement's own amount (mnDod or cenaDod) and F gets the
                        // amount in the category (mnozstvi or cena).
                        wsRekapitulace.Cells["D" + r.ToString()].PutValue(rowD["mnDod"]);
                        wsRekapitulace.Cells["F" + r.ToString()].PutValue(rowD["mnozstvi"]);
                    }
                    else
                    {
                        wsRekapitulace.Cells["D" + r.ToString()].PutValue(rowD["cenaDod"]);
                        wsRekapitulace.Cells["F" + r.ToString()].PutValue(rowD["cena"]);
                    }

                    wsRekapitulace.Cells["F" + r.ToString()].SetStyle(s0cislo);

                    // G starts as =F of the same row, and each JŘBU value found below appends a
                    // subtraction of its cell. So F at 100 with JŘBU values 30 and 20 leaves G at
                    // 50.
                    wsRekapitulace.Cells["G" + r.ToString()].Formula = "=F" + r.ToString();
                    wsRekapitulace.Cells["G" + r.ToString()].SetStyle(s0cislo);

                    // JŘBU rows must match both the category and the supplement code, and are
                    // sorted by nazev. The pair with index sl (from 0) writes its name at column
                    // number 7+2*sl+1 and its value at 7+2*sl+2 through vratPismeno. That gives 8
                    // and 9 for the first pair and 10 and 11 for the second.
                    DataRow[] rowsj = ds.Tables["JRBU"].Select("k_kategorie =" + rowD["k_kateg_dod"].ToString() + " and k_dodatek =" + rowD["kod_dod"].ToString(), "nazev ASC");
                    sl = 0;
                    foreach (DataRow rowj in rowsj)
                    {
                        wsRekapitulace.Cells[vratPismeno(7 + sl * 2 + 1) + r.ToString()].PutValue(rowj["nazev"].ToString());
                        wsRekapitulace.Cells[vratPismeno(7 + sl * 2 + 1) + r.ToString()].SetStyle(s0cell);
                        if (bTiskMne)
                        {
                            wsRekapitulace.Cells[vratPismeno(7 + sl * 2 + 2) + r.ToString()].PutValue(rowj["mnozstvi"]);
                        }
                        else
                        {
                            wsRekapitulace.Cells[vratPismeno(7 + sl * 2 + 2) + r.ToString()].PutValue(rowj["cena"]);
                        }
                        wsRekapitulace.Cells[vratPismeno(7 + sl * 2 + 2) + r.ToString()].SetStyle(s0cislo);

                        wsRekapitulace.Cells["G" + r.ToString()].Formula = wsRekapitulace.Cells["G" + r.ToString()].Formula + "-" + vratPismeno(7 + sl * 2 + 2) + r.ToString();

                        sl++;
                        // pocetJRBU only grows, so a row with fewer matches leaves the header
                        // width set by the widest row.
                        if (sl > pocetJRBU)
                            pocetJRBU = sl;
                    }
                    // With the breakdown on, each PolozkyDodatky row of this supplement and
                    // category gets its own row, sorted by cesta, with the same D to G layout. r
                    // is advanced first because it still points at the supplement's row.
                    if (bTiskRozpadu)
                    {
                        DataRow[] rowsPol = ds.Tables["PolozkyDodatky"].Select("kod_dod=" + rowD["kod_dod"] + " and k_kateg_dod=" + rowD["k_kateg_dod"], "cesta ASC");
                        foreach (DataRow rowPol in rowsPol)
                        {
                            r++;

                            wsRekapitulace.Cells["B" + r.ToString()].PutValue(rowPol["cesta"].ToString().Trim());
                            // Items that are not first-level are set in italic in B. The cell's
                            // current style is read, changed and written back with SetStyle.
                            if (!System.Convert.ToBoolean(rowPol["pol_prvni_urovne"]))
                            {
                                Aspose.Cells.Style st = wsRekapitulace.Cells["B" + r.ToString()].GetStyle();
                                st.Font.IsItalic = true;
                                wsRekapitulace.Cells["B" + r.ToString()].SetStyle(st);
                            }
                            if (bTiskMne)
                            {
                                wsRekapitulace.Cells["D" + r.ToString()].PutValue(rowPol["mnozstvi_dod"]);
                                wsRekapitulace.Cells["F" + r.ToString()].PutValue(rowPol["mnozstvi"]);
                            }
                            else
                            {
                                wsRekapitulace.Cells["D" + r.ToString()].PutValue(rowPol["cena_dod"]);
                                wsRekapitulace.Cells["F" + r.ToString()].PutValue(rowPol["cena"]);
                            }
                            wsRekapitulace.Cells["D" + r.ToString()].SetStyle(s0cislo);
                            wsRekapitulace.Cells["E" + r.ToString()].PutValue(rowPol["kategorie"].ToString().Trim());
                            wsRekapitulace.Cells["E" + r.ToString()].SetStyle(s0cell);

                            wsRekapitulace.Cells["F" + r.ToString()].SetStyle(s0cislo);

                            wsRekapitulace.Cells["G" + r.ToString()].Formula = "=F" + r.ToString();
                            wsRekapitulace.Cells["G" + r.ToString()].SetStyle(s0cislo);

                            // Item JŘBU rows are matched on category, supplement and item code,
                            // then sorted by nazev. sl restarts at 0, so the item's pairs begin
                            // again at column numbers 8 and 9.
                            DataRow[] rowsjp = ds.Tables["PolozkyJRBU"].Select("k_kategorie =" + rowPol["k_kateg_dod"].ToString() +
                                                                                " and k_dodatek=" + rowPol["kod_dod"].ToString() +
                                                                                "and k_polozka=" + rowPol["kod_pol"].ToString(), "nazev ASC");
                            sl = 0;
                            sl = 0;
                            foreach (DataRow rowjp in rowsjp)
                            {
                                wsRekapitulace.Cells[vratPismeno(7 + sl * 2 + 1) + r.ToString()].PutValue(rowjp["nazev"].ToString());
                                wsRekapitulace.Cells[vratPismeno(7 + sl * 2 + 1) + r.ToString()].SetStyle(s0cell);
                                if (bTiskMne)
                                {
                                    wsRekapitulace.Cells[vratPismeno(7 + sl * 2 + 2) + r.ToString()].PutValue(rowjp["mnozstvi"]);
                                }
                                else
                                {
                                    wsRekapitulace.Cells[vratPismeno(7 + sl * 2 + 2) + r.ToString()].PutValue(rowjp["cena"]);
                                }
                                wsRekapitulace.Cells[vratPismeno(7 + sl * 2 + 2) + r.ToString()].SetStyle(s0cislo);

                                // As on the supplement row, each pair subtracts its value cell
                                // from this row's G formula.
                                wsRekapitulace.Cells["G" + r.ToString()].Formula = wsRekapitulace.Cells["G" + r.ToString()].Formula + "-" + vratPismeno(7 + sl * 2 + 2) + r.ToString();
                                sl++;
                            }

                        }
                    }
                    // Moves past the supplement row, or past its last item row when the breakdown
                    // printed any.
                    r++;
                }
            }
            // The row 9 headings for the pairs are written after the data, because only then is
            // the widest row known. The value heading follows TiskMnozstvi.
            for (int i = 0; i < pocetJRBU; i++)
            {
                wsRekapitulace.Cells[vratPismeno(7 + i * 2 + 1) + "9"].PutValue("JŘBU");
                wsRekapitulace.Cells[vratPismeno(7 + i * 2 + 1) + "9"].SetStyle(s0cell);
                if (bTiskMne)
                {
                    wsRekapitulace.Cells[vratPismeno(7 + i * 2 + 2) + "9"].PutValue("množství v JŘBU");
                }
                else
                {
                    wsRekapitulace.Cells[vratPismeno(7 + i * 2 + 2) + "9"].PutValue("cena JŘBU");
                }
                wsRekapitulace.Cells[vratPismeno(7 + i * 2 + 2) + "9"].SetStyle(s0cell);

            }
            // The date and time are assembled by hand. Day and month are not zero-padded, while
            // hour and minute are, so 9:07 prints as 09:07.
            DateTime dt;
            string dateNow;
            string minN;
            string hodN;
            dt = DateTime.Now;
            dateNow = dt.Day + "." + dt.Month + "." + dt.Year + "";
            minN = dt.Minute + "";
            if (minN.Length == 1)
                minN = "0" + minN;
            hodN = dt.Hour + "";
            if (hodN.Length == 1)
                hodN = "0" + hodN;
            // Both stamps go in row 2 relative to the last column number, 7+2*pocetJRBU. The date
            // lands at column number 4 and the time at 6 when pocetJRBU is 0, and at 8 and 10 when
            // it is 2. They appear only when tiskDatum is true.
            if (System.Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["tiskDatum"]))
                wsRekapitulace.Cells[vratPismeno(7 + pocetJRBU * 2 - 3) + "2"].PutValue("Datum: " + dateNow);
            if (System.Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["tiskDatum"]))
                wsRekapitulace.Cells[vratPismeno(7 + pocetJRBU * 2 - 1) + "2"].PutValue("Čas: " + hodN + ":" + minN);
            // The title in B3 is merged from column index 1 across 7+2*pocetJRBU columns of row
            // index 2, then given the large centred style s0.
            wsRekapitulace.Cells["B3"].PutValue("Soupis ZBV s JŘBU");
            wsRekapitulace.Cells.Merge(2, 1, 1, (7 + pocetJRBU * 2));
            wsRekapitulace.Cells.Rows[(2)].Height = 21;
            wsRekapitulace.Cells["B3"].SetStyle(s0);
            // Medium bottom borders under rows 1 and 9 run from A to the last JŘBU value column.
            // They separate the heading block and the column headings from the data.
            wsRekapitulace.Cells.CreateRange("A1", vratPismeno(7 + pocetJRBU * 2) + "1").SetOutlineBorder(BorderType.BottomBorder,
                                                                                                         CellBorderType.Medium,
                                                                                                            Color.Black);
            wsRekapitulace.Cells.CreateRange("A9", vratPismeno(7 + pocetJRBU * 2) + "9").SetOutlineBorder(BorderType.BottomBorder,
                                                                                                            CellBorderType.Medium,
                                                                                                            Color.Black);


            // B and C get fixed widths, and every column from index 3 up to 7+2*pocetJRBU gets
            // width 14.
            wsRekapitulace.Cells.Columns[(1)].Width = 18;
            wsRekapitulace.Cells.Columns[(2)].Width = 58;
            for (int i = 3; i <= 7 + pocetJRBU * 2; i++)
                wsRekapitulace.Cells.Columns[(i)].Width = 14;

            // Freezes 10 rows and 8+2*pocetJRBU columns, for example 12 columns with two pairs.
            // The split cell is built from column number 8+2*pocetJRBU and row 10.
            wsRekapitulace.FreezePanes("" + vratPismeno(7 + pocetJRBU * 2 + 1) + 10 + "", 10, 8 + pocetJRBU * 2);
        }

        /// <summary>
        /// Runs only when the DataSet has a non-empty ZpochybnenePolozky table and Parametry's
        /// Trida_sestavy names the unconfirmed-quantity report; otherwise it shows the no-data
        /// message. Tables[0] supplies the rounding settings and currency, and Tables[1] the rows
        /// written from B4.
        /// </summary>
        public void ExportDisputedItems(DataSet ds)
        {
            string soubor = "";
            if (ds != null && ds.Tables.Count > 0 && ds.Tables["ZpochybnenePolozky"] != null &&
                ds.Tables["ZpochybnenePolozky"].Rows.Count > 0 &&
                ds.Tables["Parametry"].Rows[0]["Trida_sestavy"].ToString() == "AspeClient.UnconfirmedQuantityReport")
            {
                // Cancelling the dialog ends the method with no message. Path and FilterIndex are
                // read only after OK.
                frmTiskyExcel_ASPOSE dlg = new frmTiskyExcel_ASPOSE();
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    soubor = dlg.Path;
                    int filterIndex = dlg.FilterIndex;

                    // A local workbook is used here, so AsposeBook and wsRekapitulace are left
                    // untouched.
                    Aspose.Cells.Workbook workbook = new Aspose.Cells.Workbook();
                    Aspose.Cells.Worksheet worksheet = workbook.Worksheets[0];
                    worksheet.Name = "Kontrola položek";

                    Nastav_licenci_ASPOSE();

                    Aspose.Cells.Style sHlavicka = new Aspose.Cells.Style { };
                    sHlavicka.Font.Size = 11;
                    sHlavicka.Pattern = BackgroundType.Solid;
                    sHlavicka.Font.IsBold = true;
                    sHlavicka.Font.Name = "Arial";
                    sHlavicka.VerticalAlignment = TextAlignmentType.Center;
                    sHlavicka.HorizontalAlignment = TextAlignmentType.Center;

                    Aspose.Cells.Style sBunky = new Aspose.Cells.Style { };
                    sBunky.Font.Size = 8;
                    sBunky.Font.IsBold = false;
                    sBunky.Font.Name = "Arial";
                    sBunky.Pattern = BackgroundType.Solid;
                    sBunky.IsTextWrapped = true;
                    sBunky.VerticalAlignment = TextAlignmentType.Center;
                    sBunky.HorizontalAlignment = TextAlignmentType.Left;
                    sBunky.Custom = nastavDesMista(System.Convert.ToByte(ds.Tables[0].Rows[0]["zaokr_mn"]));
                    sBunky.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
                    sBunky.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
                    sBunky.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
                    sBunky.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);

                    // The second style starts as a copy of the base style. Each ApplyStyle below uses whatever
                    // Custom format and alignment are set at that moment, so the order of changing
                    // the style and applying it decides each column's format.
                    Aspose.Cells.Style sBunkyHorizontalLeft = new Aspose.Cells.Style { };
                    sBunkyHorizontalLeft.Copy(sBunky);
                    sBunkyHorizontalLeft.Custom = nastavDesMista(System.Convert.ToByte(ds.Tables[0].Rows[0]["ZokrJOC"]));
                    sBunkyHorizontalLeft.HorizontalAlignment = TextAlignmentType.Left;

                    Nastav_logo_ASPE(nazevLogo_mini);

                    worksheet.IsGridlinesVisible = false;
                    worksheet.Pictures.Add(0, 0, logoASPE);
                    worksheet.Pictures[0].Height = 16;
                    worksheet.PageSetup.Orientation = PageOrientationType.Landscape;
                    worksheet.Pictures[0].Width = 65;
                    worksheet.Cells.Columns[(0)].Width = 2;
                    worksheet.Cells[0, 1].PutValue(" Aldemex");
                    // The medium bottom border under row 1 spans A to S, the same width as the
                    // data columns B to S.
                    worksheet.Cells.CreateRange("A1", "S1").SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);

                    Aspose.Cells.StyleFlag priznakyVse = new StyleFlag { All = true };

                    // The report number in B2 reads 6.14.1 when VsechnyPolozky is true and 6.14.2
                    // otherwise.
                    worksheet.Cells[1, 1].PutValue("6.14."+ 
                        (System.Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["VsechnyPolozky"]) ? "1" : "2"));

                    worksheet.Cells["B3"].PutValue("Číslo SO *");
                    worksheet.Cells["C3"].PutValue("Číslo ZL či PSS *");
                    worksheet.Cells["D3"].PutValue("Kód kontrolou\nzpochybněné položky *");
                    worksheet.Cells["E3"].PutValue("Měrná\njednotka\n(MJ) *");
                    worksheet.Cells["F3"].PutValue("Množství\nv\u00A0původním\nnabídkovém\nrozpočtu\n[\u00A0MJ\u00A0]\u00A0*");
                    worksheet.Cells["G3"].PutValue("Navýšení množství\nve změně o (celé\nzpochybněné množství, jen\nvícepráce) [MJ]\u00A0*");
                    worksheet.Cells["H3"].PutValue("Jednotková cena\npoložky\n[\u00A0" + ds.Tables[0].Rows[0]["mena"].ToString().Trim() + "\u00A0bez\u00A0valorizace\na\u00A0bez\u00A0DPH\u00A0]\u00A0*");
                    worksheet.Cells["I3"].PutValue("Fakturační\nobdobí na\npoložce (jen\nzpochybněná\nvícepráce, tolik\nřádků, kolik\nobdobí)\n[\u00A0mm/rrrr\u00A0]");
                    worksheet.Cells["J3"].PutValue("Fakturované\nmnožství na\npoložce za fakt.\nobdobí [\u00A0MJ\u00A0]");
                    worksheet.Cells["K3"].PutValue("Fakturace na položce\nza fakt. období\n[\u00A0" + ds.Tables[0].Rows[0]["mena"].ToString().Trim() + "\u00A0bez\u00A0valorizace\na\u00A0bez\u00A0DPH\u00A0]");
                    worksheet.Cells["L3"].PutValue("Valorizace\nv\u00A0daném fakt.\nobdobí [\u00A0%\u00A0]");
                    worksheet.Cells["M3"].PutValue("Valorizace na\npoložce v\u00A0daném\nfakturačním\nobdobí\n[\u00A0" + ds.Tables[0].Rows[0]["mena"].ToString().Trim() + "\u00A0bez\u00A0DPH\u00A0]");
                    worksheet.Cells["N3"].PutValue("Sazba\nDPH\n[\u00A0% ]");                    
                    worksheet.Cells["O3"].PutValue("DPH na položce\n(po valorizaci)\n[\u00A0" + ds.Tables[0].Rows[0]["mena"].ToString().Trim() + "\u00A0]");
                    worksheet.Cells["P3"].PutValue("Fakturace na\npoložce za fakt.\nobdobí [\u00A0" + ds.Tables[0].Rows[0]["mena"].ToString().Trim() + "\u00A0včetně\nvalorizace a DPH\u00A0]");
                    worksheet.Cells["Q3"].PutValue("V Žádosti\no\u00A0platbu bylo\nuplatněno jako\nzpůsobilý\nvýdaj\n[\u00A0Ano\u00A0/\u00A0Ne\u00A0]");
                    worksheet.Cells["R3"].PutValue("číslo faktury");
                    worksheet.Cells["S3"].PutValue("Číslo\nŽádosti\no\u00A0platbu");
                    // Tables[1] is written from B4 without its column names, so its column order
                    // has to follow the headings B3 to S3. Row 3 is then raised to height 99 to
                    // hold the wrapped headings.
                    worksheet.Cells.ImportDataTable(ds.Tables[1], false, "B4");

                    worksheet.Cells.Rows[(2)].Height = 99;
                    // Data end at row Rows.Count+3; for example, 5 rows fill rows 4 to 8 and the
                    // range is B3:S8. The whole block, header included, gets thin borders,
                    // wrapping, a solid pattern and the zaokr_mn format.
                    worksheet.Cells.CreateRange("B3", "S" + (ds.Tables[1].Rows.Count + 3).ToString()).ApplyStyle(sBunky, priznakyVse);

                    // The header row is re-centred with sBunkyHorizontalLeft, then that style is
                    // set back to left alignment for the numeric columns below.
                    sBunkyHorizontalLeft.HorizontalAlignment = TextAlignmentType.Center;
                    worksheet.Cells.CreateRange("B3", "S3").ApplyStyle(sBunkyHorizontalLeft, priznakyVse);

                    // H then takes the ZokrJOC decimals, J takes mn_ZP, and K, M, O and P take
                    // zaokrOCZP. Each format is set on the shared style just before its range is
                    // applied.
                    sBunkyHorizontalLeft.HorizontalAlignment = TextAlignmentType.Left;

                    //jedn cena
                    worksheet.Cells.CreateRange("H4", "H" + (ds.Tables[1].Rows.Count + 3).ToString()).ApplyStyle(sBunkyHorizontalLeft, priznakyVse);
                    //valorizace percentage - 3
                    sBunkyHorizontalLeft.Custom = nastavDesMista(System.Convert.ToByte(3));
                    worksheet.Cells.CreateRange("L4", "L" + (ds.Tables[1].Rows.Count + 3).ToString()).ApplyStyle(sBunkyHorizontalLeft, priznakyVse);
                    //procenta DPH - 2
                    sBunkyHorizontalLeft.Custom = nastavDesMista(System.Convert.ToByte(2));

                    worksheet.Cells.CreateRange("N4", "N" + (ds.Tables[1].Rows.Count + 3).ToString()).ApplyStyle(sBunkyHorizontalLeft, priznakyVse);

                    //spoluf MN
                    sBunkyHorizontalLeft.Custom = nastavDesMista(System.Convert.ToByte(ds.Tables[0].Rows[0]["mn_ZP"]));

                    worksheet.Cells.CreateRange("J4", "J" + (ds.Tables[1].Rows.Count + 3).ToString()).ApplyStyle(sBunkyHorizontalLeft, priznakyVse);

                    //OC na zp, valorizace
                    sBunkyHorizontalLeft.Custom = nastavDesMista(System.Convert.ToByte(ds.Tables[0].Rows[0]["zaokrOCZP"]));

                    worksheet.Cells.CreateRange("K4", "K" + (ds.Tables[1].Rows.Count + 3).ToString()).ApplyStyle(sBunkyHorizontalLeft, priznakyVse);
                    worksheet.Cells.CreateRange("M4", "M" + (ds.Tables[1].Rows.Count + 3).ToString()).ApplyStyle(sBunkyHorizontalLeft, priznakyVse);
                    worksheet.Cells.CreateRange("O4", "P" + (ds.Tables[1].Rows.Count + 3).ToString()).ApplyStyle(sBunkyHorizontalLeft, priznakyVse);

                    // Freezing at H4 keeps the heading rows and the columns left of H in view
                    // while scrolling right through the invoice columns.
                    worksheet.FreezePanes("H4", 4, 8);

                    // Widths are set by zero-based index, from 1 for B through 18 for S.
                    worksheet.Cells.Columns[(1)].Width = 8;
                    worksheet.Cells.Columns[(2)].Width = 34;
                    worksheet.Cells.Columns[(3)].Width = 11;
                    worksheet.Cells.Columns[(4)].Width = 9;
                    worksheet.Cells.Columns[(5)].Width = 15;
                    worksheet.Cells.Columns[(6)].Width = 15;
                    worksheet.Cells.Columns[(7)].Width = 15;
                    worksheet.Cells.Columns[(8)].Width = 12;
                    worksheet.Cells.Columns[(9)].Width = 15;
                    worksheet.Cells.Columns[(10)].Width = 20;
                    worksheet.Cells.Columns[(11)].Width = 12;
                    worksheet.Cells.Columns[(12)].Width = 15;
                    worksheet.Cells.Columns[(13)].Width = 8;
                    worksheet.Cells.Columns[(14)].Width = 15;
                    worksheet.Cells.Columns[(15)].Width = 20;
                    worksheet.Cells.Columns[(16)].Width = 20;
                    worksheet.Cells.Columns[(17)].Width = 20;
                    worksheet.Cells.Columns[(18)].Width = 20;

                    // An empty path skips both saving and opening without any message.
                    if (soubor != string.Empty)
                    {
                        try
                        {
                            // FilterIndex 1 writes Excel 97–2003 .xls, 2 writes .xlsx and 3 writes
                            // OpenDocument; any other value falls back to .xls.
                            switch (filterIndex)
                            {
                                case 1:
                                    workbook.Save(soubor, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
                                    break;
                                case 2:
                                    workbook.Save(soubor, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Xlsx));
                                    break;
                                case 3:
                                    workbook.Save(soubor, Aspose.Cells.SaveFormat.Ods);
                                    break;
                                default: workbook.Save(soubor, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003)); break;
                            }
                        }
                        catch
                        {
                            // A failed save shows the failure message and returns, so
                            // Process.Start below is never reached.
                            MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        // The file is opened only when saving succeeded. Each step reports its own
                        // failure.
                        try
                        {
                            // Process.Start opens the saved file with the application associated
                            // with its extension.
                            System.Diagnostics.Process.Start(soubor);
                        }
                        catch
                        {
                            MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }

                }
            }
            else
            {
                // Reached when the DataSet is null, empty, lacks disputed rows, or names another
                // report class in Trida_sestavy.
                MessageBox.Show(StringResource.GetString("strNejsouDataProSestavu"), "Aldemex", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }
    }
}
