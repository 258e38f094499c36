/*
 * Builds a single-sheet Aspose.Cells workbook from named tables in one DataSet, saves it to the
 * path the user picks and opens it. Parametry and Stavba fill the title lines, FA gives one amount
 * column per row, ObjCesta gives heading rows, and SD2 gives the rows under each heading. Per-row
 * amounts come either from POl with ZP_pol or from SD1. Totals are not computed in C#: the code
 * writes Excel formulas that feed child rows into their parent rows. It finds those rows through
 * Hashtables that map record keys to sheet row indices as the rows are written, so a parent row
 * must exist before its children refer to it.
 */
namespace AspeClient.TiskyExcel
{
    using AspeServer;
    using Aspose.Cells;
    using AspeShared;
    using System;
    using System.Collections;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    public partial class ExportExcel
    {
        /// <summary>
        /// Expects tables Parametry, Stavba, FA, ObjCesta and SD2, with at least one row in
        /// Parametry and Stavba. It also needs POl and ZP_pol when Parametry.TiskSPol is true, or
        /// SD1 when it is false; all feedback to the user goes through message boxes.
        /// </summary>
        public void Rekap_cerp_polozek_po_FA_za_obdobi_TELDAREL(DataSet ds)
        {
            // The report is built only when the first table has rows and Parametry names the
            // RecapTeldarelCerpaniReport class; every other case falls to the error message at the
            // end. The && chain short-circuits, so Parametry is not read once a null or count
            // check fails.
            if (((((ds != null) && (ds.Tables.Count > 0)) && ((ds.Tables[0] != null) && (ds.Tables[0].Rows.Count > 0))) && (ds.Tables["Parametry"].Rows[0]["Trida_sestavy"].ToString() == "AspeClient.RecapTeldarelCerpaniReport")))
            {
                string path = "";
                frmTiskyExcel_ASPOSE se = new frmTiskyExcel_ASPOSE();

                // The dialog supplies the target path and the chosen file type index; any result
                // other than OK ends the method without building anything.
                if (se.ShowDialog() == DialogResult.OK)
                {
                    path = se.Path;
                    int filterIndex = se.FilterIndex;

                    // Two separate digit counts come from Stavba. The first sets the number format
                    // of heading, SD2 and item rows; the second, from the _cerp column, sets the
                    // invoice columns through StyleCislo near the end.
                    int cislice_des_mista = Convert.ToInt32(ds.Tables["Stavba"].Rows[0]["pocet_des_celk_oc_pr"]);
                    int cislice_des_mista_cerp = Convert.ToInt32(ds.Tables["Stavba"].Rows[0]["pocet_des_celk_oc_pr_cerp"]);

                    Workbook workbook = new Workbook();
                    Worksheet sheet = workbook.Worksheets[0];

                    Nastav_licenci_ASPOSE();

                    // White solid fill shared by the title and header styles.
                    System.Drawing.Color myColor = System.Drawing.Color.FromArgb(255, 255, 255);

                    // Style for the two merged header rows: thin black grid, bold, centred,
                    // wrapped text.
                    Style styleObjednavkaAndPolozka = new Style();
                    styleObjednavkaAndPolozka.Font.Size = 11;
                    styleObjednavkaAndPolozka.Pattern = BackgroundType.Solid;
                    styleObjednavkaAndPolozka.ForegroundColor = myColor;
                    styleObjednavkaAndPolozka.Borders.SetColor(System.Drawing.Color.Black);
                    styleObjednavkaAndPolozka.Borders.SetStyle(CellBorderType.Thin);
                    styleObjednavkaAndPolozka.Borders.DiagonalStyle = CellBorderType.None;
                    styleObjednavkaAndPolozka.IsTextWrapped = true;
                    styleObjednavkaAndPolozka.Font.IsBold = true;
                    styleObjednavkaAndPolozka.Font.Name = "Arial";
                    styleObjednavkaAndPolozka.SetBorder(BorderType.Vertical, CellBorderType.Thin, System.Drawing.Color.Black);

                    styleObjednavkaAndPolozka.VerticalAlignment = TextAlignmentType.Center;
                    styleObjednavkaAndPolozka.HorizontalAlignment = TextAlignmentType.Center;

                    Style StyleNadpis = new Style();
                    StyleNadpis.Font.Size = 14;
                    StyleNadpis.Pattern = BackgroundType.Solid;
                    StyleNadpis.ForegroundColor = myColor;
                    StyleNadpis.Font.IsBold = true;
                    StyleNadpis.Font.Name = "Arial";
                    StyleNadpis.VerticalAlignment = TextAlignmentType.Center;
                    StyleNadpis.HorizontalAlignment = TextAlignmentType.Center;

                    Style StyleNadpis1 = new Style();
                    StyleNadpis1.Font.Size = 11;
                    StyleNadpis1.Pattern = BackgroundType.Solid;
                    StyleNadpis1.ForegroundColor = myColor;
                    StyleNadpis1.Font.IsBold = true;
                    StyleNadpis1.Font.Name = "Arial";
                    StyleNadpis1.VerticalAlignment = TextAlignmentType.Center;
                    StyleNadpis1.HorizontalAlignment = TextAlignmentType.Left;

                    // Light blue style for each ObjCesta heading row; its custom number format
                    // covers the formula cells written on that row.
                    Style StyleHlavicka = new Style();
                    StyleHlavicka.Font.Size = 11;
                    StyleHlavicka.Pattern = BackgroundType.Solid;
                    StyleHlavicka.ForegroundColor = System.Drawing.Color.FromArgb(197, 217, 241);
                    StyleHlavicka.Font.IsBold = true;
                    StyleHlavicka.IsTextWrapped = true;
                    StyleHlavicka.Font.Name = "Arial";
                    StyleHlavicka.Borders.SetStyle(CellBorderType.Thin);
                    StyleHlavicka.Borders.DiagonalStyle = CellBorderType.None;
                    StyleHlavicka.Borders.SetColor(System.Drawing.Color.Black);
                    StyleHlavicka.Custom = nastavDesMista((byte)cislice_des_mista);
                    StyleHlavicka.VerticalAlignment = TextAlignmentType.Center;

                    // Style for SD2 rows, whether they carry fixed amounts or sub-total formulas.
                    Style StyleSoucet = new Style();
                    StyleSoucet.Font.Size = 11;
                    StyleSoucet.Pattern = BackgroundType.Solid;
                    StyleSoucet.IsTextWrapped = true;
                    StyleSoucet.ForegroundColor = System.Drawing.Color.FromArgb(235, 241, 222);
                    StyleSoucet.Font.IsBold = false;
                    StyleSoucet.Custom = nastavDesMista((byte)cislice_des_mista);
                    StyleSoucet.Borders.SetStyle(CellBorderType.Thin);
                    StyleSoucet.Borders.DiagonalStyle = CellBorderType.None;
                    StyleSoucet.Borders.SetColor(System.Drawing.Color.Black);
                    StyleSoucet.Font.Name = "Arial";
                    StyleSoucet.VerticalAlignment = TextAlignmentType.Center;

                    // Style for the closing SPOLU row, with a fixed format of two places instead
                    // of the Stavba digit count.
                    Style StyleSoucetSpol = new Style();
                    StyleSoucetSpol.Font.Size = 11;
                    StyleSoucetSpol.Pattern = BackgroundType.Solid;
                    StyleSoucetSpol.ForegroundColor = System.Drawing.Color.FromArgb(228, 223, 236);
                    StyleSoucetSpol.Font.IsBold = false;
                    StyleSoucetSpol.Custom = nastavDesMista(2);
                    StyleSoucetSpol.Borders.SetStyle(CellBorderType.Thin);
                    StyleSoucetSpol.Borders.DiagonalStyle = CellBorderType.None;
                    StyleSoucetSpol.Borders.SetColor(System.Drawing.Color.Black);
                    StyleSoucetSpol.Font.Name = "Arial";
                    StyleSoucetSpol.VerticalAlignment = TextAlignmentType.Center;

                    // Italic style for item rows whose kod_nadr_pol is set; the next style is the
                    // upright form for items without it.
                    Style StylePouzePol = new Style();
                    StylePouzePol.Font.Size = 11;
                    StylePouzePol.IsTextWrapped = true;
                    StylePouzePol.Font.IsItalic = true;
                    StylePouzePol.Custom = nastavDesMista((byte)cislice_des_mista);
                    StylePouzePol.Borders.SetStyle(CellBorderType.Thin);
                    StylePouzePol.Borders.DiagonalStyle = CellBorderType.None;
                    StylePouzePol.Borders.SetColor(System.Drawing.Color.Black);
                    StylePouzePol.Font.Name = "Arial";
                    StylePouzePol.VerticalAlignment = TextAlignmentType.Center;

                    Style StylePouzePolzozby = new Style();
                    StylePouzePolzozby.Font.Size = 11;
                    StylePouzePolzozby.IsTextWrapped = true;
                    StylePouzePolzozby.Font.IsItalic = false;
                    StylePouzePolzozby.Custom = nastavDesMista((byte)cislice_des_mista);
                    StylePouzePolzozby.Borders.SetStyle(CellBorderType.Thin);
                    StylePouzePolzozby.Borders.DiagonalStyle = CellBorderType.None;
                    StylePouzePolzozby.Borders.SetColor(System.Drawing.Color.Black);
                    StylePouzePolzozby.Font.Name = "Arial";
                    StylePouzePolzozby.VerticalAlignment = TextAlignmentType.Center;

                    // StyleCislo and StyleCisloPol carry only a number format. They are applied
                    // later with a flag limited to NumberFormat, so they change formats without
                    // clearing fonts, fills or borders set earlier.
                    Style StyleCislo = new Style();
                    StyleCislo.Custom = nastavDesMista((byte)cislice_des_mista_cerp);

                    Style StyleCisloPol = new Style();
                    StyleCisloPol.Custom = nastavDesMista(2);

                    // pocetRadku is the zero-based row cursor shared by every section below.
                    // ListIndex stays 0, so workbook.Worksheets[ListIndex] and sheet are the same
                    // first worksheet; the code uses both forms, and changing ListIndex alone
                    // would split writes and styling across two sheets.
                    int ListIndex = 0;
                    int pocetRadku = 0;

                    string stavba = " ";
                    // Shown as "znacka - nazev" from the first Stavba row.
                    stavba = ds.Tables["Stavba"].Rows[0]["znacka"].ToString() + " - " + ds.Tables["Stavba"].Rows[0]["nazev"].ToString();


                    // One StyleFlag instance is reused throughout. With All true, ApplyStyle
                    // copies every attribute of a style. It is switched to NumberFormat only and
                    // back again further down, so the order of those switches decides what each
                    // ApplyStyle overwrites.
                    StyleFlag flag = new StyleFlag();
                    flag.All = true;


                    // Row 0 stays empty; rows 1 and 2 take the Stavba and Investor lines and row 3
                    // the title.
                    pocetRadku++;
                    workbook.Worksheets[ListIndex].Cells[pocetRadku, 0].PutValue("Stavba: " + stavba);
                    workbook.Worksheets[ListIndex].Cells[pocetRadku, 0].SetStyle(StyleNadpis1);
                    pocetRadku++;
                    workbook.Worksheets[ListIndex].Cells[pocetRadku, 0].PutValue("Investor: " + ds.Tables["Parametry"].Rows[0]["Investor"]);
                    workbook.Worksheets[ListIndex].Cells[pocetRadku, 0].SetStyle(StyleNadpis1);
                    pocetRadku++;
                    workbook.Worksheets[ListIndex].Cells[pocetRadku, 0].SetStyle(StyleNadpis);
                    // The month is padded to two digits and the year to four, so Mesic 3 prints as
                    // 03. The period runs from Mesic/Rok to Mesic_do/Rok_do.
                    workbook.Worksheets[ListIndex].Cells[pocetRadku, 0].PutValue("Rekapitulácia čerpania rozpočtu po faktúrach za obdobie od " + ds.Tables["Parametry"].Rows[0]["Mesic"].ToString().PadLeft(2, '0') + "/" + ds.Tables["Parametry"].Rows[0]["Rok"].ToString().PadLeft(4, '0') + " do " + ds.Tables["Parametry"].Rows[0]["Mesic_do"].ToString().PadLeft(2, '0') + "/" + ds.Tables["Parametry"].Rows[0]["Rok_do"].ToString().PadLeft(4, '0'));
                    // The title is merged from column 0 across FA.Rows.Count + 7 columns and its
                    // row is autofitted. The two increments that follow leave row 4 empty and put
                    // the header at row 5.
                    workbook.Worksheets[ListIndex].Cells.Merge(pocetRadku, 0, 1, ds.Tables["FA"].Rows.Count + 7, false);

                    workbook.Worksheets[ListIndex].AutoFitRow(pocetRadku);
                    pocetRadku++;
                    pocetRadku++;

                    // Each header cell is merged over rows 5 and 6. With n = FA.Rows.Count the
                    // columns are: 0 Obj., 1 Názov, 2 price, 3 to 2+n one per FA row, 3+n Spolu,
                    // 4+n Zostatok and 5+n Čerpané z rezervy, n+6 columns in all.
                    int pocitadlo1 = 0;
                    workbook.Worksheets[ListIndex].Cells[pocetRadku, pocitadlo1].PutValue("Obj.");
                    workbook.Worksheets[ListIndex].Cells.Merge(pocetRadku, pocitadlo1, 2, 1);
                    pocitadlo1++;
                    workbook.Worksheets[ListIndex].Cells[pocetRadku, pocitadlo1].PutValue("Názov");
                    workbook.Worksheets[ListIndex].Cells.Merge(pocetRadku, pocitadlo1, 2, 1);
                    pocitadlo1++;
                    workbook.Worksheets[ListIndex].Cells[pocetRadku, pocitadlo1].PutValue("Cena bez DPH\n(ZoD)", true);
                    workbook.Worksheets[ListIndex].Cells.Merge(pocetRadku, pocitadlo1, 2, 1);
                    pocitadlo1++;

                    // The order of FA rows fixes the order of invoice columns. Every later loop
                    // over FA counts the same rows in the same order, so column 2+k always belongs
                    // to the k-th FA row.
                    foreach (DataRow dr in ds.Tables["FA"].Rows)
                    {
                        // Header text is mesic/rok, a line break, then ID of the FA row.
                        workbook.Worksheets[ListIndex].Cells[pocetRadku, pocitadlo1].PutValue(dr["mesic"] + "/" + dr["rok"] + "\n" + dr["ID"]);
                        workbook.Worksheets[ListIndex].Cells.Merge(pocetRadku, pocitadlo1, 2, 1);
                        pocitadlo1++;
                    }

                    workbook.Worksheets[ListIndex].Cells[pocetRadku, pocitadlo1].PutValue("Spolu");
                    workbook.Worksheets[ListIndex].Cells.Merge(pocetRadku, pocitadlo1, 2, 1);
                    pocitadlo1++;
                    workbook.Worksheets[ListIndex].Cells[pocetRadku, pocitadlo1].PutValue("Zostatok/\nnefakturované", true);
                    workbook.Worksheets[ListIndex].Cells.Merge(pocetRadku, pocitadlo1, 2, 1);
                    pocitadlo1++;
                    workbook.Worksheets[ListIndex].Cells[pocetRadku, pocitadlo1].PutValue("Čerpané\nz rezervy");
                    workbook.Worksheets[ListIndex].Cells.Merge(pocetRadku, pocitadlo1, 2, 1);

                    //aplikuju styl na celý rozsah
                    sheet.Cells.CreateRange(pocetRadku, 0, 2, ds.Tables["FA"].Rows.Count + 6).ApplyStyle(styleObjednavkaAndPolozka, flag);

                    //nastavuji 2 silné čáry bordury ohraničení kolem dokolá rozsahu
                    Range myRange = sheet.Cells.CreateRange(pocetRadku, 0, 2, ds.Tables["FA"].Rows.Count + 6);
                    // The whole two-row header block gets a medium outline, with thin vertical
                    // lines between its columns.
                    myRange.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, System.Drawing.Color.Black);
                    myRange.SetOutlineBorder(BorderType.Vertical, CellBorderType.Thin, System.Drawing.Color.Black);
                    myRange.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
                    myRange.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
                    myRange.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);

                    // Row 6 is set to height 14. The panes are frozen above row 7 and left of
                    // column 3, so the header and the Obj., Názov and price columns stay visible.
                    // The cursor then moves to row 7, the first data row.
                    workbook.Worksheets[ListIndex].AutoFitRow(pocetRadku);
                    workbook.Worksheets[ListIndex].Cells.SetRowHeight(pocetRadku + 1, 14);
                    workbook.Worksheets[ListIndex].FreezePanes(pocetRadku + 2, 3, pocetRadku + 2, 3);
                    pocetRadku = pocetRadku + 2;

                    pocitadlo1 = 0;
                    // TiskSPol decides, for each SD2 row, between listing its POl items with
                    // sub-total formulas and writing fixed amounts from SD1.
                    bool boolSpol = (bool)ds.Tables["Parametry"].Rows[0]["TiskSPol"];

                    // vsechny_m maps an ObjCesta k_vety to its sheet row, and pouze_sd maps an SD2
                    // kod to its row. Both are filled as rows are written and read back to address
                    // formulas in rows already passed. Hashtable.Add throws on a repeated key, so
                    // k_vety and kod must each be unique.
                    Hashtable vsechny_m = new Hashtable();
                    Hashtable pouze_sd = new Hashtable();
                    ArrayList seznam_sd = new ArrayList();
                    // Stays -1 unless some ObjCesta row has no parent inside ObjCesta.
                    int k_predch = -1;
                    // ObjCesta must list each parent before its children. A child looks up its
                    // parent's row in vsechny_m; a missing entry yields null, and the (int)
                    // unboxing then throws.
                    foreach (DataRow dr in ds.Tables["ObjCesta"].Rows)
                    {
                        //nastavuji bordury ohraničení kolem dokolá rozsahu
                        Range myRange1 = sheet.Cells.CreateRange(pocetRadku, 0, 1, ds.Tables["FA"].Rows.Count + 6);
                        // Each ObjCesta row gets the heading style and a medium top border, which
                        // starts a new visual block.
                        myRange1.ApplyStyle(StyleHlavicka, flag);
                        myRange1.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);

                        workbook.Worksheets[ListIndex].Cells[pocetRadku, pocitadlo1].PutValue(dr["znacka"]);
                        workbook.Worksheets[ListIndex].Cells[pocetRadku, pocitadlo1 + 1].PutValue(dr["nazev"]);
                        vsechny_m.Add(dr["k_vety"], pocetRadku);

                        // The parent is the ObjCesta row whose kod equals this row's k_predch.
                        DataRow[] rk = ds.Tables["ObjCesta"].Select("kod = " + dr["k_predch"]);
                        if (rk.Length > 0)
                        {
                            // The parent's price cell builds up a sum of its children: the first
                            // child starts the formula with " = " and later ones append " + ".
                            // References use the row index plus one and pass the column index plus
                            // one to vratPismeno. Example: children at row indices 9 and 15 add
                            // references to one-based rows 10 and 16.
                            if (workbook.Worksheets[ListIndex].Cells[(int)vsechny_m[rk[0]["k_vety"]], pocitadlo1 + 2].Formula == null)
                            {
                                workbook.Worksheets[ListIndex].Cells[(int)vsechny_m[rk[0]["k_vety"]], pocitadlo1 + 2].Formula = " = " + vratPismeno(pocitadlo1 + 3) + (pocetRadku + 1);
                            }
                            else
                            {
                                workbook.Worksheets[ListIndex].Cells[(int)vsechny_m[rk[0]["k_vety"]], pocitadlo1 + 2].Formula += " + " + vratPismeno(pocitadlo1 + 3) + (pocetRadku + 1);
                            }

                            int poccc = 0;
                            // The same chaining is done for each FA column. poccc runs from 1 to
                            // n, so the parent's column 2+poccc adds up the children's column
                            // 2+poccc.
                            foreach (DataRow dr4 in ds.Tables["FA"].Rows)
                            {
                                poccc++;
                                if (workbook.Worksheets[ListIndex].Cells[(int)vsechny_m[rk[0]["k_vety"]], pocitadlo1 + 2 + poccc].Formula == null)
                                {
                                    workbook.Worksheets[ListIndex].Cells[(int)vsechny_m[rk[0]["k_vety"]], pocitadlo1 + 2 + poccc].Formula = " = " + vratPismeno(pocitadlo1 + 3 + poccc) + (pocetRadku + 1);
                                }
                                else
                                {
                                    workbook.Worksheets[ListIndex].Cells[(int)vsechny_m[rk[0]["k_vety"]], pocitadlo1 + 2 + poccc].Formula += " + " + vratPismeno(pocitadlo1 + 3 + poccc) + (pocetRadku + 1);
                                }
                            }
                        }
                        else
                        {
                            // A row without a parent in ObjCesta counts as top level. Its k_predch
                            // is kept and later selects the rows that SPOLU adds up; if several
                            // such rows differ, only the last one's value remains.
                            k_predch = (int)dr["k_predch"];
                        }

                        // Spolu sums the n FA cells of this row, and Zostatok is price minus
                        // Spolu. Example with n = 2 on row index 7: the Spolu cell in column 5
                        // sums vratPismeno(4) to vratPismeno(5) of row 8, and the Zostatok cell in
                        // column 6 is vratPismeno(3) minus vratPismeno(6) of row 8.
                        workbook.Worksheets[ListIndex].Cells[pocetRadku, pocitadlo1 + 3 + ds.Tables["FA"].Rows.Count].Formula = "=SUM(" + vratPismeno(pocitadlo1 + 4) + (pocetRadku + 1) + ":" + vratPismeno(pocitadlo1 + 3 + ds.Tables["FA"].Rows.Count) + (pocetRadku + 1) + ")";
                        workbook.Worksheets[ListIndex].Cells[pocetRadku, pocitadlo1 + 4 + ds.Tables["FA"].Rows.Count].Formula = "=" + vratPismeno(pocitadlo1 + 3) + (pocetRadku + 1) + "-" + vratPismeno(pocitadlo1 + 4 + ds.Tables["FA"].Rows.Count) + (pocetRadku + 1);

                        // SD2 rows whose kod_nadr_etapy equals this k_vety follow the heading,
                        // sorted by znacka. Each one moves the cursor down one row before writing.
                        foreach (DataRow dr1 in ds.Tables["SD2"].Select("kod_nadr_etapy=" + dr["k_vety"], "znacka ASC"))
                        {
                            pocetRadku++;

                            sheet.Cells.CreateRange(pocetRadku, 0, 1, ds.Tables["FA"].Rows.Count + 6).ApplyStyle(StyleSoucet, flag);

                            seznam_sd.Add(dr1["kod_nadr_etapy"]);
                            // The SD2 row adds its price and FA cells into the heading row's
                            // chained formulas, the same way children feed parents above.
                            // vsechny_m is looked up by kod_nadr_etapy, which equals the current
                            // k_vety.
                            if (workbook.Worksheets[ListIndex].Cells[(int)vsechny_m[dr1["kod_nadr_etapy"]], pocitadlo1 + 2].Formula == null)
                            {

                                workbook.Worksheets[ListIndex].Cells[(int)vsechny_m[dr1["kod_nadr_etapy"]], pocitadlo1 + 2].Formula = " = " + vratPismeno(pocitadlo1 + 3) + (pocetRadku + 1);
                            }
                            else
                            {
                                workbook.Worksheets[ListIndex].Cells[(int)vsechny_m[dr1["kod_nadr_etapy"]], pocitadlo1 + 2].Formula += " + " + vratPismeno(pocitadlo1 + 3) + (pocetRadku + 1);
                            }
                            int poccc = 0;
                            foreach (DataRow dr4 in ds.Tables["FA"].Rows)
                            {
                                poccc++;
                                if (workbook.Worksheets[ListIndex].Cells[(int)vsechny_m[dr1["kod_nadr_etapy"]], pocitadlo1 + 2 + poccc].Formula == null)
                                {
                                    workbook.Worksheets[ListIndex].Cells[(int)vsechny_m[dr1["kod_nadr_etapy"]], pocitadlo1 + 2 + poccc].Formula = " = " + vratPismeno(pocitadlo1 + 3 + poccc) + (pocetRadku + 1);
                                }
                                else
                                {
                                    workbook.Worksheets[ListIndex].Cells[(int)vsechny_m[dr1["kod_nadr_etapy"]], pocitadlo1 + 2 + poccc].Formula += " + " + vratPismeno(pocitadlo1 + 3 + poccc) + (pocetRadku + 1);
                                }
                            }

                            sheet.Cells.CreateRange(pocetRadku, 0, 1, ds.Tables["FA"].Rows.Count + 6).ApplyStyle(StyleSoucet, flag);
                            // The SD2 row index is stored before any items move the cursor, so its
                            // own cells can still be addressed afterwards.
                            pouze_sd.Add(dr1["kod"], pocetRadku);
                            workbook.Worksheets[ListIndex].Cells[pocetRadku, pocitadlo1].PutValue(dr1["znacka"]);
                            workbook.Worksheets[ListIndex].Cells[pocetRadku, pocitadlo1 + 1].PutValue(dr1["nazev"]);

                            if (boolSpol) // pokud je aktivni checkbox se soucty na polozkach v reportu ( takze je tisk se soucty)
                            {
                                // Items come from POl ordered by klic and fill the rows directly
                                // below the SD2 row, whose price is the sum of exactly that block.
                                // Example: an SD2 row at index 9 with three items puts them at
                                // indices 10 to 12, giving one-based rows 11 to 13. With no items
                                // the cell gets =0.
                                DataRow[] KrajePol = ds.Tables["POl"].Select("kod_sd=" + dr1["kod"], "klic");

                                //nastavim vzorec pro soucet
                                workbook.Worksheets[ListIndex].Cells[pocetRadku, pocitadlo1 + 2].Formula = KrajePol.Length > 0 ? "=SUM(" + vratPismeno(pocitadlo1 + 3) + (pocetRadku + 2) + ":" + vratPismeno(pocitadlo1 + 3) + (pocetRadku + KrajePol.Length + 1) + ")" : "=0";

                                //nastavim hodnotu a styl pro polozky
                                foreach (DataRow dr2 in KrajePol)
                                {
                                    // Each item takes the next row; items with kod_nadr_pol set
                                    // get the italic style and the rest the upright one.
                                    pocetRadku++;

                                    if (dr2["kod_nadr_pol"] != System.DBNull.Value)
                                    {
                                        //pokud je plná tak uplatnime styl PolozkaPriloha
                                        sheet.Cells.CreateRange(pocetRadku, 0, 1, ds.Tables["FA"].Rows.Count + 6).ApplyStyle(StylePouzePol, flag);
                                    }
                                    else
                                    {
                                        //pokud je prazdná tak uplatnime styl Polozka
                                        sheet.Cells.CreateRange(pocetRadku, 0, 1, ds.Tables["FA"].Rows.Count + 6).ApplyStyle(StylePouzePolzozby, flag);
                                    }

                                    // Item columns 0 to 2 hold znacka, nazev and the item price
                                    // oc_pol.
                                    workbook.Worksheets[ListIndex].Cells[pocetRadku, pocitadlo1].PutValue(dr2["znacka"]);
                                    workbook.Worksheets[ListIndex].Cells[pocetRadku, pocitadlo1 + 1].PutValue(dr2["nazev"]);
                                    workbook.Worksheets[ListIndex].Cells[pocetRadku, pocitadlo1 + 2].PutValue(dr2["oc_pol"]);

                                    // For each FA row, the drawn amount is oc_cerp of the first
                                    // ZP_pol row that matches both the item kod and the FA kod.
                                    // When nothing matches, 0 is written, so the sums always find
                                    // a number.
                                    int pocFA = 0;
                                    foreach (DataRow dr4 in ds.Tables["FA"].Rows)
                                    {
                                        pocFA++;
                                        DataRow[] prScitani = ds.Tables["ZP_pol"].Select("kod_pol=" + dr2["kod"] + " and kod_f = " + dr4["kod"]);
                                        if (prScitani.Length > 0)
                                        {
                                            workbook.Worksheets[ListIndex].Cells[pocetRadku, pocitadlo1 + 2 + pocFA].PutValue(prScitani[0]["oc_cerp"]);
                                        }
                                        else
                                        {
                                            workbook.Worksheets[ListIndex].Cells[pocetRadku, pocitadlo1 + 2 + pocFA].PutValue(0);
                                        }
                                    }

                                    // pocFA equals n after the loop, so these formulas land in the
                                    // same Spolu and Zostatok columns as on heading rows.
                                    workbook.Worksheets[ListIndex].Cells[pocetRadku, pocitadlo1 + 3 + pocFA].Formula = "=Sum(" + vratPismeno(pocitadlo1 + 4) + (pocetRadku + 1) + ":" + vratPismeno(pocitadlo1 + 3 + pocFA) + (pocetRadku + 1) + ")";
                                    workbook.Worksheets[ListIndex].Cells[pocetRadku, pocitadlo1 + 4 + pocFA].Formula = "=" + vratPismeno(pocitadlo1 + 3) + (pocetRadku + 1) + "-" + vratPismeno(pocitadlo1 + 4 + pocFA) + (pocetRadku + 1);

                                    // pol_dod fills the reserve column with ÁNO or NIE; a null
                                    // value leaves that cell empty.
                                    if (dr2["pol_dod"] != System.DBNull.Value)
                                    {
                                        if (Convert.ToBoolean(dr2["pol_dod"]))
                                        {
                                            workbook.Worksheets[ListIndex].Cells[pocetRadku, pocitadlo1 + 5 + pocFA].PutValue("ÁNO");
                                        }
                                        else
                                        {
                                            workbook.Worksheets[ListIndex].Cells[pocetRadku, pocitadlo1 + 5 + pocFA].PutValue("NIE");
                                        }
                                    }
                                }

                                // After the items, each FA cell of the SD2 row sums that FA column
                                // over the item block. The row comes from pouze_sd because the
                                // cursor already points at the last item.
                                int pocFA1 = 0;
                                foreach (DataRow dr5 in ds.Tables["FA"].Rows)
                                {
                                    pocFA1++;
                                    workbook.Worksheets[ListIndex].Cells[(int)pouze_sd[dr1["kod"]], pocitadlo1 + 2 + pocFA1].Formula = KrajePol.Length > 0 ? "=SUM(" + vratPismeno(pocitadlo1 + 3 + pocFA1) + ((int)pouze_sd[dr1["kod"]] + 2) + ":" + vratPismeno(pocitadlo1 + 3 + pocFA1) + ((int)pouze_sd[dr1["kod"]] + KrajePol.Length + 1) + ")" : "=0";
                                }
                            }
                            else //jinak se nastavi hodnota na SD - z tabulky SD1
                            {
                                //nastavim hodnotu  ( cislo) faktury na pevno do sloupce
                                workbook.Worksheets[ListIndex].Cells[pocetRadku, pocitadlo1 + 2].PutValue(dr1["oc_akt"]);

                                // Without the item list, the SD2 row takes its price from oc_akt.
                                // Each FA amount is cerpano of the first SD1 row matching its kod
                                // and the FA kod, or 0 when none matches.
                                int pocFA = 0;
                                foreach (DataRow dr4 in ds.Tables["FA"].Rows)
                                {
                                    DataRow[] prScitani = ds.Tables["SD1"].Select("kod = " + dr1["kod"] + " and kod_f=" + dr4["kod"]);
                                    pocFA++;

                                    //mam neco? pokud ano, dosadim
                                    if (prScitani.Length > 0)
                                    {
                                        workbook.Worksheets[ListIndex].Cells[pocetRadku, pocitadlo1 + 2 + pocFA].PutValue(prScitani[0]["cerpano"]);
                                    }
                                    else//jinak nuly
                                    {
                                        workbook.Worksheets[ListIndex].Cells[pocetRadku, pocitadlo1 + 2 + pocFA].PutValue(0);
                                    }
                                }
                            }

                            // Spolu and Zostatok for the SD2 row are written in both branches.
                            // They are addressed through pouze_sd, since after the item branch
                            // pocetRadku no longer points at this row.
                            workbook.Worksheets[ListIndex].Cells[(int)pouze_sd[dr1["kod"]], pocitadlo1 + 3 + ds.Tables["FA"].Rows.Count].Formula = "=SUM(" + vratPismeno(pocitadlo1 + 4) + ((int)pouze_sd[dr1["kod"]] + 1) + ":" + vratPismeno(pocitadlo1 + 3 + ds.Tables["FA"].Rows.Count) + ((int)pouze_sd[dr1["kod"]] + 1) + ")";
                            workbook.Worksheets[ListIndex].Cells[(int)pouze_sd[dr1["kod"]], pocitadlo1 + 4 + ds.Tables["FA"].Rows.Count].Formula = "=" + vratPismeno(pocitadlo1 + 3) + ((int)pouze_sd[dr1["kod"]] + 1) + "-" + vratPismeno(pocitadlo1 + 4 + ds.Tables["FA"].Rows.Count) + ((int)pouze_sd[dr1["kod"]] + 1);
                        }
                        // Moves past the block, so the next ObjCesta heading starts on a fresh
                        // row.
                        pocetRadku++;
                    }

                    //aplikuje styl pro cast pro faktury dohromady s treti castí
                    Range myRange2 = sheet.Cells.CreateRange(7, 3, pocetRadku, ds.Tables["FA"].Rows.Count);
                    // With the flag limited to NumberFormat, StyleCislo sets only the format of
                    // the invoice columns, starting at row 7, the first data row fixed by the
                    // header layout. Fonts, fills and borders applied per row are kept.
                    flag.All = false;
                    flag.NumberFormat = true;
                    myRange2.ApplyStyle(StyleCislo, flag);

                    // Skips one row, leaving a blank line before SPOLU.
                    pocetRadku++;
                    //nastavi styl radky Spol pokud je format stejny hlavicce
                    Range myRange4 = sheet.Cells.CreateRange(pocetRadku, 0, 1, ds.Tables["FA"].Rows.Count + 6);
                    // The flag goes back to All, so the SPOLU row takes the full StyleSoucetSpol
                    // look.
                    flag.All = true;
                    myRange4.ApplyStyle(StyleSoucetSpol, flag);
                    workbook.Worksheets[ListIndex].Cells[pocetRadku, pocitadlo1].PutValue("SPOLU");

                    foreach (DataRow dr in ds.Tables["ObjCesta"].Select("k_predch = " + k_predch))
                    {
                        // SPOLU chains the price cells of each ObjCesta row whose k_predch equals
                        // the kept top-level value; their rows come from vsechny_m. If k_predch is
                        // still -1, only rows that carry -1 are picked.
                        if (workbook.Worksheets[ListIndex].Cells[pocetRadku, pocitadlo1 + 2].Formula == null)
                        {
                            workbook.Worksheets[ListIndex].Cells[pocetRadku, pocitadlo1 + 2].Formula = "=" + vratPismeno(pocitadlo1 + 3) + ((int)vsechny_m[dr["k_vety"]] + 1);
                        }
                        else
                        {
                            workbook.Worksheets[ListIndex].Cells[pocetRadku, pocitadlo1 + 2].Formula += "+" + vratPismeno(pocitadlo1 + 3) + ((int)vsechny_m[dr["k_vety"]] + 1);
                        }

                        // Autofits the price column again after its formula has grown.
                        workbook.Worksheets[0].AutoFitColumn(pocitadlo1 + 2);

                        int poccc = 0;
                        foreach (DataRow dr4 in ds.Tables["FA"].Rows)
                        {
                            poccc++;
                            // The FA columns of SPOLU are chained the same way, one reference per
                            // selected ObjCesta row.
                            if (workbook.Worksheets[ListIndex].Cells[pocetRadku, pocitadlo1 + 2 + poccc].Formula == null)
                            {
                                workbook.Worksheets[ListIndex].Cells[pocetRadku, pocitadlo1 + 2 + poccc].Formula = " = " + vratPismeno(pocitadlo1 + 3 + poccc) + ((int)vsechny_m[dr["k_vety"]] + 1);
                            }
                            else
                            {
                                workbook.Worksheets[ListIndex].Cells[pocetRadku, pocitadlo1 + 2 + poccc].Formula += " + " + vratPismeno(pocitadlo1 + 3 + poccc) + ((int)vsechny_m[dr["k_vety"]] + 1);
                            }
                            workbook.Worksheets[0].AutoFitColumn(pocitadlo1 + 2 + poccc);
                        }
                    }

                    //nastavuji vzorce pro SPOLU radek pro treti cast a pro 4 a 5 cast
                    workbook.Worksheets[ListIndex].Cells[pocetRadku, pocitadlo1 + 3 + ds.Tables["FA"].Rows.Count].Formula = "=SUM(" + vratPismeno(pocitadlo1 + 4) + (pocetRadku + 1) + ":" + vratPismeno(pocitadlo1 + 3 + ds.Tables["FA"].Rows.Count) + (pocetRadku + 1) + ")";
                    // Spolu and Zostatok on the SPOLU row use the same pattern as every other row,
                    // pointing at the SPOLU row itself.
                    workbook.Worksheets[ListIndex].Cells[pocetRadku, pocitadlo1 + 4 + ds.Tables["FA"].Rows.Count].Formula = "=" + vratPismeno(pocitadlo1 + 3) + (pocetRadku + 1) + "-" + vratPismeno(pocitadlo1 + 4 + ds.Tables["FA"].Rows.Count) + (pocetRadku + 1);

                    //aplikuje styl pro cast s cisly
                    Range myRange3 = sheet.Cells.CreateRange(pocetRadku, 3, 1, ds.Tables["FA"].Rows.Count);
                    // Limited to the number format again, so the two-place StyleCisloPol changes
                    // only the format of the SPOLU invoice cells and keeps the fill and borders of
                    // StyleSoucetSpol.
                    flag.All = false;
                    flag.NumberFormat = true;
                    myRange3.ApplyStyle(StyleCisloPol, flag);

                    //upravuje sirku sloupce pro posledni sloupec, autofit dle sloupce
                    workbook.Worksheets[0].Cells.SetColumnWidth(pocitadlo1 + 3 + ds.Tables["FA"].Rows.Count, 20);
                    // Autofits the Zostatok and reserve columns; the Spolu column was just given a
                    // fixed width of 20.
                    workbook.Worksheets[0].AutoFitColumn(pocitadlo1 + 4 + ds.Tables["FA"].Rows.Count);
                    workbook.Worksheets[0].AutoFitColumn(pocitadlo1 + 5 + ds.Tables["FA"].Rows.Count);

                    //nastavuji sirku mezery
                    workbook.Worksheets[0].Cells.SetColumnWidth(0, 0.5);
                    // This call comes after the autofit of column 4+n above, so the fixed width of
                    // 20 is the one that stays.
                    workbook.Worksheets[0].Cells.SetColumnWidth(4 + ds.Tables["FA"].Rows.Count, 20);

                    //nastavuji sirku sloupcu obj a nazev
                    workbook.Worksheets[0].Cells.SetColumnWidth(0, 15);
                    // Column 1 holds the names; the header and row styles wrap text, so longer
                    // names fit within this width.
                    workbook.Worksheets[0].Cells.SetColumnWidth(1, 25);

                    //nastavuji sirku radku mezery
                    workbook.Worksheets[0].Cells.SetRowHeight(0, 6);
                    // Rows 1 and 2 hold the Stavba and Investor lines; row 0 stays a thin spacer.
                    workbook.Worksheets[0].Cells.SetRowHeight(1, 30);
                    workbook.Worksheets[0].Cells.SetRowHeight(2, 30);

                    //ulozeni a otevreni excelu
                    if (path != String.Empty)
                    {
                        // Runs only when the dialog returned a non-empty path; otherwise nothing
                        // is saved or opened.
                        try
                        {
                            // filterIndex 1 and any unknown index save in Excel 97-2003 format, 2
                            // as Xlsx and 3 as ODS.
                            switch (filterIndex)
                            {
                                case 1: workbook.Save(path, new XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003)); break;
                                case 2: workbook.Save(path, new XlsSaveOptions(Aspose.Cells.SaveFormat.Xlsx)); break;
                                case 3: workbook.Save(path, Aspose.Cells.SaveFormat.Ods); break;
                                default: workbook.Save(path, new XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003)); break;
                            }
                        }
                        catch
                        {
                            // A failed save is reported to the user, and the path is not
                            // opened.
                            MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        try
                        {
                            // Opens the saved file with the program the system associates with its
                            // extension. A failure here only shows a message; the file stays
                            // saved.
                            Process.Start(path);
                        }
                        catch
                        {
                            MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }

                } // if DialogResult.OK
            }
            else
            {
                // Shown when the DataSet is null, has no rows in its first table, or was built for
                // a different report class.
                MessageBox.Show(StringResource.GetString("strNejsouDataProSestavu"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
