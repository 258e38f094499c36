/*
 * Builds a yearly financial plan worksheet with Aspose.Cells, saves it in the path and format
 * picked in a dialog, and then tries to open the file. One method runs the dialog, a confirmation
 * and a consistency check, loads one dataset for the chosen year, and writes the sheet top to
 * bottom in one pass: header rows, records interleaved with route-group subtotals and road-type
 * totals, a grand total, then widths, heights and frames. A 0-based row cursor moves forward with
 * every written row. Two arrays keep the 1-based numbers of sum rows for later formulas, and every
 * sum is an Excel formula.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using AspeClient.Tools;
using UtilityLibrary;
using Crownwood.Magic.Menus;
using System.Drawing;
using System.IO;
using Aspose.Cells;

namespace AspeClient.modulAspe.Akce.ExportyExcel
{
    public partial class ExportExcel : AspeClient.TiskyExcel.ExportExcel
    {
        #region Export do Excelu

        /// <summary>
        /// Builds the yearly financial plan sheet from the dataset for the chosen year and saves it
        /// in the format chosen in the dialog. The layout has header rows 0 to 5 and one row per
        /// record from row 6. A route-group subtotal row follows each group, a road-type total row
        /// follows each type, and a grand total row comes last.
        /// </summary>
        public void ExportExcelFinancniPlan()
        {
            // kDatumu controls everything after the confirmation. DotazNaProvedeniAkce sets it,
            // and the inconsistency form may set it again. It is then read once more, together
            // with the developer flag, before any data is loaded.
            bool kDatumu = false;

            // The form object stays alive after ShowDialog returns. Its Path, Rok and FilterIndex
            // properties are read much later, and only once both checks have passed. If the method
            // ends early, nothing is read from the form.
            frmFinancniPlan frm = new frmFinancniPlan();
            // The dialog result only decides whether the steps below are attempted. Without the
            // developer flag, a cancelled dialog ends the method and shows no message.
            DialogResult result = frm.ShowDialog();

            // With the developer flag set, the export runs even when the dialog was cancelled.
            // Path, year and format are then overwritten further down.
            if ((result == DialogResult.OK) || (SdileneObjekty.ModulASPESpravce.developer))
            {
                    // The export goes ahead only if this confirmation returns true. The
                    // inconsistency check below can still turn it off.
                    kDatumu = DotazNaProvedeniAkce();
                    // A false answer here ends the method even in developer mode. The later
                    // condition that admits the developer flag lies inside this block, so without
                    // confirmation no data is loaded, no sheet is built and nothing is saved.
                    if (kDatumu)
                    {
                        #region 2013-06-08 Kontrola nekonzistentních dat
                        // If the check returns no tables or no rows, kDatumu stays true and the
                        // export goes on without asking.
                        DataSet errDS = GlobalObj.modulAspeI.dsNekonzistentniTELDAREL_StavbaVarianta_MARICE();
                        // Only the first table of the check result is looked at, and further
                        // tables have no effect. A result whose first table is empty counts the
                        // same as a result with no tables at all.
                        if (errDS.Tables.Count != 0)
                        {
                            // One inconsistent row is enough to show the error form. The form
                            // receives the whole dataset, not just its first table.
                            if (errDS.Tables[0].Rows.Count > 0)
                            {
                                // Only the dialog result is read back from this form, and errDS is
                                // not used again after this point.
                                frmErr_NekonzistentniData frmErr = new frmErr_NekonzistentniData(errDS);
                                // OK in the error form means the user accepts the inconsistent
                                // data. Any other result stops the export unless the developer
                                // flag is set.
                                if (frmErr.ShowDialog() == DialogResult.OK)
                                {
                                    // OK is the only result that lets the export go on. Closing
                                    // the form in any other way, including with the window's close
                                    // button, gives a different result.
                                    kDatumu = true;
                                }
                                else
                                {
                                    kDatumu = false;
                                }
                            }
                        }
                        #endregion

                        // The developer flag bypasses both the confirmation and the inconsistency
                        // check.
                        if (kDatumu || SdileneObjekty.ModulASPESpravce.developer)
                    {
                        // The three dialog values are copied into locals. The developer branch
                        // below can then replace the path, the year and the format without
                        // touching the form.
                        string filepath = frm.Path;
                        int rok = frm.Rok;
                        // typ is the filter index from the dialog's file-type list, and only the
                        // save switch at the end reads it. The data and the layout are the same
                        // for every output format.
                        int typ = frm.FilterIndex;

                        DataSet DS;
                        // The data is always loaded with the year from the dialog. The developer
                        // override below changes only the printed year, the path and the format,
                        // not the data.
                        DS = GlobalObj.modulAspeI.VratFinancniPlanTELDAREL(rok);

                        // A null dataset ends the method without a message, just as an empty one
                        // does, so the user gets no sign that nothing was exported.
                        if (DS != null)
                        {
                            // With no table or no rows, nothing is written or saved and the method
                            // ends silently.
                            if ((DS.Tables.Count > 0) && (DS.Tables[0].Rows.Count > 0))
                            {
                                if (SdileneObjekty.ModulASPESpravce.developer)
                                {
                                    // In developer mode the file always goes to the developer
                                    // directory as xlsx, whatever was picked in the dialog.
                                    filepath = SdileneObjekty.ModulASPESpravce.developer_dir + @"\PlanPripravy.xlsx";
                                    rok = 2013;
                                    // Filter index 2 selects the xlsx branch of the save switch.
                                    // That matches the .xlsx extension put on the developer path
                                    // just above.
                                    typ = 2;
                                }
                                // A new workbook starts with a single worksheet at index 0. That
                                // is the only sheet the export writes to.
                                Workbook wb = new Workbook();
                                // worksheetPlanPripraveStavby and wb.Worksheets[WsPc] refer to the
                                // same sheet only while WsPc is 0. Cell values and the merges
                                // inside the loop use the second form. The header merges, all
                                // outline ranges and the frozen panes use the first, and widths
                                // and heights use index 0 directly. WsPc must therefore stay 0 for
                                // all of them to land on one sheet.
                                Worksheet worksheetPlanPripraveStavby = wb.Worksheets[0];
                                int WsPc = 0;
                                // startWrite is the 0-based row cursor for the whole sheet and
                                // only moves forward. It advances once for each data, subtotal or
                                // total row, once more after each road-type total, and once on the
                                // final loop pass. Every formula takes its row numbers from it, so
                                // moving it back would make formulas point at the wrong rows.
                                int startWrite = 0;
                                // The record count bounds every DataRow access below. Records are
                                // read only while pocaD is below this value, and the pass with
                                // pocaD equal to it only closes open groups.
                                int int_pocetZaznamu = DS.Tables[0].Rows.Count;
                                // Holds the 1-based sheet row numbers of the route-group subtotal
                                // rows inside the current road type. It is emptied (index reset)
                                // after each road-type total. At most 64 subtotals fit per road
                                // type.
                                int[] _VratRetezecSumSpolu = new int[2 * 32];
                                // Count of valid entries in _VratRetezecSumSpolu, passed to
                                // VratRetezecBunek together with the array. After it is reset to
                                // 0, the old row numbers stay in the array. The next road type's
                                // subtotals then overwrite them one by one, starting from index 0.
                                int _VratRetezecSumSpolu_i = 0;

                                // Holds the 1-based sheet row numbers of the road-type total rows,
                                // which the grand total adds up. At most 16 road types fit.
                                int[] _VratRetezecSUMSPOLUDalesi = new int[16];
                                // Count of road-type totals written so far. It is never reset, so
                                // the grand total receives every road-type total on the sheet,
                                // whatever its first letter.
                                int _VratRetezecSUMSPOLUDalesi_i = 0;

                                #region Nastavení aktivací potřebných funkcí
                                // Must run before any workbook content is written, so that the
                                // licence is active for the whole export.
                                Nastav_licenci_ASPOSE();
                                #endregion

                                #region Styly
                                // These two colours are white despite the name. The cells that use
                                // them therefore get a white fill.
                                Color zluteFoton = System.Drawing.Color.FromArgb(255, 255, 255);
                                // zluteFotonPozadi has the same white value as zluteFoton.
                                // styleBunky2 and styleBunky3 use it as BackgroundColor, and
                                // styleBunky2 also uses it as its visible fill.
                                Color zluteFotonPozadi = System.Drawing.Color.FromArgb(255, 255, 255);
                                // Yellow fills the row-4 headings of the thirteen preparation
                                // columns, 6 to 18.
                                Color ciernePismoZlutePozadie = System.Drawing.Color.FromArgb(255, 255, 0);
                                // Grey marks computed columns. It fills the row-4 headings of the
                                // sum columns 19, 22, 28, 30 and 37 and, through styleBunky3,
                                // their cells in every data row.
                                Color sedeJasnePozadie = System.Drawing.Color.FromArgb(217, 217, 217); ;
                                // Red, green, purple and blue fill the row-4 headings of the MPV
                                // service columns 20 and 21, the purchase columns 23 to 27, the
                                // rent column 29 and the construction columns 31 to 36. Each
                                // heading colour therefore marks one section of the sheet.
                                Color cervenePozadie = System.Drawing.Color.FromArgb(230, 184, 183); ;
                                Color zelenePozadie = System.Drawing.Color.FromArgb(216, 228, 188); ;
                                Color fialovePozadie = System.Drawing.Color.FromArgb(228, 223, 236); ;
                                Color modrePozadie = System.Drawing.Color.FromArgb(197, 217, 241); ;

                                #region definice stylů
                                #region style 1
                                // styleBunky1 is the heading style for rows 2 to 5: bold, centred,
                                // wrapped and framed on all four sides. The same object is changed
                                // between cells, so after the header it no longer looks as it is
                                // defined here.
                                Style styleBunky1 = new Style();
                                // Every style uses the same font size of 9, so headings, data rows
                                // and sum rows share one text size.
                                styleBunky1.Font.Size = 9;
                                styleBunky1.Font.IsBold = true;
                                styleBunky1.HorizontalAlignment = TextAlignmentType.Center;
                                styleBunky1.Font.Name = "Arial";
                                // With a solid pattern the visible fill is ForegroundColor. That
                                // is why the header code changes ForegroundColor, not
                                // BackgroundColor, to colour each heading.
                                styleBunky1.Pattern = BackgroundType.Solid;
                                styleBunky1.ForegroundColor = zluteFoton;
                                styleBunky1.IsTextWrapped = true;
                                // Vertical centring keeps the wrapped headings in the middle of
                                // the tall row 4 and of the two-row section headings merged over
                                // rows 2 and 3.
                                styleBunky1.VerticalAlignment = TextAlignmentType.Center;
                                // The same zero-decimal number format is applied to every style.
                                // Change it here and in every later Custom assignment to alter how
                                // the amounts are shown.
                                styleBunky1.Custom = nastavDesMista(0);
                                // Medium borders on every side give each heading cell its own
                                // frame. The outline ranges drawn later add frames around whole
                                // merged blocks.
                                styleBunky1.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Medium;
                                styleBunky1.Borders[BorderType.BottomBorder].Color = Color.Black;
                                styleBunky1.Borders[BorderType.LeftBorder].Color = Color.Black;
                                styleBunky1.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Medium;
                                styleBunky1.Borders[BorderType.RightBorder].Color = Color.Black;
                                styleBunky1.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Medium;
                                styleBunky1.Borders[BorderType.TopBorder].Color = Color.Black;
                                styleBunky1.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Medium;
                                #endregion style 1
                                #region style 2
                                // styleBunky2 is the data-row style. It has a hair-thin top border
                                // and medium left and right borders but no bottom border. Stacked
                                // data rows are therefore split by thin lines, while the column
                                // edges stay heavy down the table.
                                Style styleBunky2 = new Style();
                                styleBunky2.Font.Size = 9;
                                styleBunky2.Font.IsBold = false;
                                styleBunky2.HorizontalAlignment = TextAlignmentType.Left;
                                styleBunky2.Font.Name = "Arial";
                                styleBunky2.Pattern = BackgroundType.Solid;
                                styleBunky2.ForegroundColor = zluteFotonPozadi;
                                // Wrapping is off, so each record stays on one line of default
                                // height however long its name is.
                                styleBunky2.IsTextWrapped = false;
                                styleBunky2.VerticalAlignment = TextAlignmentType.Left;
                                styleBunky2.BackgroundColor = zluteFotonPozadi;
                                // The number format only changes how numeric values are shown. The
                                // text key columns written with this style show their text
                                // unchanged.
                                styleBunky2.Custom = nastavDesMista(0);
                                styleBunky2.Borders[BorderType.LeftBorder].Color = Color.Black;
                                styleBunky2.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Medium;
                                styleBunky2.Borders[BorderType.RightBorder].Color = Color.Black;
                                styleBunky2.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Medium;
                                styleBunky2.Borders[BorderType.TopBorder].Color = Color.Black;
                                styleBunky2.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Hair;
                                #endregion style 2
                                #region style 3
                                // styleBunky3 styles only the per-row sum formula cells in columns
                                // 19, 22, 28, 30 and 37. Its grey fill sets them apart from the
                                // white amount cells read from the data.
                                Style styleBunky3 = new Style();
                                styleBunky3.Font.Size = 9;
                                styleBunky3.Font.IsBold = false;
                                // Right alignment lines the computed row sums up with the amounts
                                // next to them.
                                styleBunky3.HorizontalAlignment = TextAlignmentType.Right;
                                styleBunky3.Font.Name = "Arial";
                                styleBunky3.Pattern = BackgroundType.Solid;
                                styleBunky3.ForegroundColor = sedeJasnePozadie;
                                styleBunky3.IsTextWrapped = false;
                                styleBunky3.VerticalAlignment = TextAlignmentType.Left;
                                styleBunky3.BackgroundColor = zluteFotonPozadi;
                                styleBunky3.Custom = nastavDesMista(0);
                                styleBunky2.Borders[BorderType.LeftBorder].Color = Color.Black;
                                styleBunky2.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Medium;
                                styleBunky2.Borders[BorderType.RightBorder].Color = Color.Black;
                                styleBunky2.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Medium;
                                #endregion style 3
                                #region style 4
                                Style styleBunky4 = new Style();
                                styleBunky4.Font.Size = 9;
                                styleBunky4.Font.IsBold = false;
                                styleBunky4.HorizontalAlignment = TextAlignmentType.Left;
                                styleBunky4.Font.Name = "Arial";
                                styleBunky4.BackgroundColor = zluteFoton;
                                styleBunky4.Pattern = BackgroundType.Solid;
                                styleBunky4.ForegroundColor = zluteFoton;
                                styleBunky4.IsTextWrapped = true;
                                styleBunky4.Custom = nastavDesMista(0);
                                styleBunky4.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Medium;
                                styleBunky4.Borders[BorderType.BottomBorder].Color = Color.Black;
                                styleBunky4.Borders[BorderType.LeftBorder].Color = Color.Black;
                                styleBunky4.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Medium;
                                styleBunky4.Borders[BorderType.RightBorder].Color = Color.Black;
                                styleBunky4.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Medium;
                                styleBunky4.Borders[BorderType.TopBorder].Color = Color.Black;
                                styleBunky4.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Medium;
                                #endregion style 4
                                #region style 5
                                // styleBunky5 styles every subtotal, road-type total and grand
                                // total cell. Its alignment is set to Left for the merged label
                                // and back to Right for the amounts in each of those rows. Each
                                // cell takes the settings current at its SetStyle call.
                                Style styleBunky5 = new Style();
                                styleBunky5.Font.Size = 9;
                                styleBunky5.Font.IsBold = true;
                                styleBunky5.HorizontalAlignment = TextAlignmentType.Right;
                                styleBunky5.Font.Name = "Arial";
                                styleBunky5.ForegroundColor = zluteFoton;
                                styleBunky5.Pattern = BackgroundType.Solid;
                                styleBunky5.IsTextWrapped = true;
                                styleBunky5.Custom = nastavDesMista(0);
                                // Medium borders on all four sides frame each sum cell. This sets
                                // sum rows apart from data rows, which have only a hair-thin top
                                // line.
                                styleBunky5.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Medium;
                                styleBunky5.Borders[BorderType.BottomBorder].Color = Color.Black;
                                styleBunky5.Borders[BorderType.LeftBorder].Color = Color.Black;
                                styleBunky5.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Medium;
                                styleBunky5.Borders[BorderType.RightBorder].Color = Color.Black;
                                styleBunky5.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Medium;
                                styleBunky5.Borders[BorderType.TopBorder].Color = Color.Black;
                                styleBunky5.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Medium;
                                #endregion style 5
                                #endregion definice stylů

                                #region záhlaví
                                // Cell coordinates here are 0-based (row, column). Row 0 stays
                                // empty as a thin spacer (see the row heights below), and row 1
                                // carries the printed year.
                                startWrite = 1;
                                // Row 1 uses the data style, so the year cell gets the thin top
                                // border and side frames of a data cell rather than a heading
                                // frame.
                                wb.Worksheets[WsPc].Cells[startWrite, 0].SetStyle(styleBunky2);
                                // The value is built by string concatenation, so the cell holds
                                // text, and the year cannot be used as a number in a formula.
                                wb.Worksheets[WsPc].Cells[startWrite, 0].PutValue("Datum tlače: " + rok.ToString());
                                // startWrite now points at row 2, where the section headings
                                // begin.
                                startWrite++;


                                // Outlines rows 2 and 3, columns 6 to 38, as a single block around
                                // all the section headings.
                                Aspose.Cells.Range objAspRange_section1 = worksheetPlanPripraveStavby.Cells.CreateRange(2, 6, 2, 33);
                                // Only the outer edge of this block is drawn here. Inner lines
                                // come from the cell styles and from the smaller section ranges
                                // below.
                                objAspRange_section1.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
                                objAspRange_section1.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
                                objAspRange_section1.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
                                objAspRange_section1.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);

                                // The preparation heading spans two rows and columns 6 to 19. The
                                // second one at column 20 sits only in row 2, because row 3 under
                                // it holds the MPV, purchase and rent sub-headings.
                                wb.Worksheets[WsPc].Cells[startWrite, 6].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 6].PutValue("Projektová príprava (P01)"); worksheetPlanPripraveStavby.Cells.Merge(startWrite, 6, 2, 14, false);
                                // The outline matches the merge, two rows by fourteen columns from
                                // column 6, so the frame follows the merged heading exactly.
                                Aspose.Cells.Range objAspRange_section2 = worksheetPlanPripraveStavby.Cells.CreateRange(startWrite, 6, 2, 14);
                                objAspRange_section2.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
                                objAspRange_section2.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
                                objAspRange_section2.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
                                objAspRange_section2.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);

                                wb.Worksheets[WsPc].Cells[startWrite, 20].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 20].PutValue("Projektová príprava (P01)"); worksheetPlanPripraveStavby.Cells.Merge(startWrite, 20, 1, 11, false);
                                Aspose.Cells.Range objAspRange_section3 = worksheetPlanPripraveStavby.Cells.CreateRange(startWrite, 20, 1, 12);
                                objAspRange_section3.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
                                objAspRange_section3.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
                                objAspRange_section3.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
                                objAspRange_section3.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);

                                // Construction works span columns 31 to 37 over two rows. Column
                                // 38, the grand-total column, is merged vertically on its own.
                                wb.Worksheets[WsPc].Cells[startWrite, 31].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 31].PutValue("Stavebné práce (S01)"); worksheetPlanPripraveStavby.Cells.Merge(startWrite, 31, 2, 7, false);
                                Aspose.Cells.Range objAspRange_section4 = worksheetPlanPripraveStavby.Cells.CreateRange(startWrite, 31, 2, 7);
                                objAspRange_section4.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
                                objAspRange_section4.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
                                objAspRange_section4.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
                                objAspRange_section4.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);

                                wb.Worksheets[WsPc].Cells[startWrite, 38].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 38].PutValue("Sumár projektovej prípravy, MPV a stavebných prác"); worksheetPlanPripraveStavby.Cells.Merge(startWrite, 38, 2, 1, false);
                                // Moves to row 3, the sub-heading row. It is filled only under the
                                // second section, in columns 20 to 29.
                                startWrite++;
                                // The merge covers columns 20 to 22: the two MPV service columns
                                // and their grey sum column 22.
                                wb.Worksheets[WsPc].Cells[startWrite, 20].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 20].PutValue("Služby MPV (P02)"); worksheetPlanPripraveStavby.Cells.Merge(startWrite, 20, 1, 3, false);
                                Aspose.Cells.Range objAspRange_section5 = worksheetPlanPripraveStavby.Cells.CreateRange(startWrite, 20, 1, 3);
                                objAspRange_section5.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
                                objAspRange_section5.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
                                objAspRange_section5.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
                                objAspRange_section5.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);

                                // The merge covers columns 23 to 28: the five purchase columns and
                                // their sum column 28.
                                wb.Worksheets[WsPc].Cells[startWrite, 23].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 23].PutValue("Výkupy (V01)"); worksheetPlanPripraveStavby.Cells.Merge(startWrite, 23, 1, 6, false);
                                Aspose.Cells.Range objAspRange_section6 = worksheetPlanPripraveStavby.Cells.CreateRange(startWrite, 23, 1, 6);
                                objAspRange_section6.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
                                objAspRange_section6.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
                                objAspRange_section6.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
                                objAspRange_section6.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);

                                // The rent sub-heading sits alone in column 29, with no merge and
                                // no outline of its own. Column 30, the MPV total, gets no
                                // sub-heading in row 3.
                                wb.Worksheets[WsPc].Cells[startWrite, 29].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 29].PutValue("Nájom (V02)");
                                // Column headings are written into row 4 and the cost codes into
                                // row 5. Data rows therefore start at row 6.
                                startWrite = 4;
                                // styleBunky1 is one shared object changed between calls. Rotation
                                // and colour affect only cells styled after the change, so each
                                // setting has to be reset before the next cell that needs a
                                // different look.
                                styleBunky1.RotationAngle = 90;
                                styleBunky1.Font.IsBold = true;

                                // Each key column gets its heading in row 4 and an empty styled
                                // cell in row 5. The row-5 cell therefore shows the same frame and
                                // rotation as the heading above it, although it holds no code.
                                wb.Worksheets[WsPc].Cells[startWrite, 1].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 1].PutValue("Č.r.");
                                wb.Worksheets[WsPc].Cells[(startWrite + 1), 1].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[(startWrite + 1), 1].PutValue("");
                                wb.Worksheets[WsPc].Cells[startWrite, 2].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 2].PutValue("Ťah č.");
                                wb.Worksheets[WsPc].Cells[(startWrite + 1), 2].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[(startWrite + 1), 2].PutValue("");
                                wb.Worksheets[WsPc].Cells[startWrite, 3].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 3].PutValue("Č. stavby");
                                wb.Worksheets[WsPc].Cells[(startWrite + 1), 3].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[(startWrite + 1), 3].PutValue("");
                                wb.Worksheets[WsPc].Cells[startWrite, 4].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 4].PutValue("Zdroj");
                                wb.Worksheets[WsPc].Cells[(startWrite + 1), 4].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[(startWrite + 1), 4].PutValue("");
                                // Rotation is switched off here, so only the four narrow key
                                // columns 1 to 4 get vertical text.
                                styleBunky1.RotationAngle = 0;
                                // The name heading and its empty row-5 cell are written unrotated,
                                // as is every heading after them.
                                wb.Worksheets[WsPc].Cells[startWrite, 5].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 5].PutValue("NÁZOV STAVBY");
                                wb.Worksheets[WsPc].Cells[(startWrite + 1), 5].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[(startWrite + 1), 5].PutValue("");
                                // Each heading cell in row 4 gets its section colour, and the code
                                // cell below it in row 5 gets the plain fill. That is why the
                                // colour is switched back and forth for every column.
                                styleBunky1.ForegroundColor = ciernePismoZlutePozadie;
                                // The row-4 headings from column 6 on are long texts. They fit the
                                // width of 20 given to these columns later only because
                                // styleBunky1 wraps text.
                                wb.Worksheets[WsPc].Cells[startWrite, 6].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 6].PutValue("Inžiniersko-technická pomoc (expertízy, konzultácie, poradenstvo)");
                                styleBunky1.ForegroundColor = zluteFoton;
                                // These codes in row 5 match the dataset column names read for the
                                // same sheet column in the data loop. Keep the headings, codes and
                                // data columns in the same order.
                                wb.Worksheets[WsPc].Cells[(startWrite + 1), 6].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[(startWrite + 1), 6].PutValue("V03_1");
                                styleBunky1.ForegroundColor = ciernePismoZlutePozadie;
                                // Every column up to 18 repeats the same four steps: yellow fill,
                                // heading, plain fill, code. Without the reset to zluteFoton, the
                                // code cell in row 5 would take the yellow of the heading above
                                // it.
                                wb.Worksheets[WsPc].Cells[startWrite, 7].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 7].PutValue("Technické a enviroment. štúdie (monit. ŽP)");
                                styleBunky1.ForegroundColor = zluteFoton;
                                wb.Worksheets[WsPc].Cells[(startWrite + 1), 7].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[(startWrite + 1), 7].PutValue("V03_2");
                                styleBunky1.ForegroundColor = ciernePismoZlutePozadie;
                                wb.Worksheets[WsPc].Cells[startWrite, 8].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 8].PutValue("Náklady na ÚPD");
                                styleBunky1.ForegroundColor = zluteFoton;
                                wb.Worksheets[WsPc].Cells[(startWrite + 1), 8].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[(startWrite + 1), 8].PutValue("V03_3");
                                styleBunky1.ForegroundColor = ciernePismoZlutePozadie;
                                wb.Worksheets[WsPc].Cells[startWrite, 9].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 9].PutValue("DÚR (DSZ)");
                                styleBunky1.ForegroundColor = zluteFoton;
                                wb.Worksheets[WsPc].Cells[(startWrite + 1), 9].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[(startWrite + 1), 9].PutValue("V03_4");
                                styleBunky1.ForegroundColor = ciernePismoZlutePozadie;
                                wb.Worksheets[WsPc].Cells[startWrite, 10].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 10].PutValue("DSP");
                                styleBunky1.ForegroundColor = zluteFoton;
                                wb.Worksheets[WsPc].Cells[(startWrite + 1), 10].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[(startWrite + 1), 10].PutValue("V03_5");
                                styleBunky1.ForegroundColor = ciernePismoZlutePozadie;
                                wb.Worksheets[WsPc].Cells[startWrite, 11].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 11].PutValue("Dokumentácia na ponuku (DP)");
                                styleBunky1.ForegroundColor = zluteFoton;
                                wb.Worksheets[WsPc].Cells[(startWrite + 1), 11].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[(startWrite + 1), 11].PutValue("V03_6");
                                styleBunky1.ForegroundColor = ciernePismoZlutePozadie;
                                wb.Worksheets[WsPc].Cells[startWrite, 12].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 12].PutValue("Znalecké posudky - pozemky");
                                styleBunky1.ForegroundColor = zluteFoton;
                                // The code groups are not in numeric order across the sheet. V04_1
                                // and V04_2 sit here in the preparation section, while V04_3 sits
                                // in column 20 under MPV. Each column's code is therefore tied to
                                // its dataset column by name, not by position.
                                wb.Worksheets[WsPc].Cells[(startWrite + 1), 12].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[(startWrite + 1), 12].PutValue("V04_1");
                                styleBunky1.ForegroundColor = ciernePismoZlutePozadie;
                                wb.Worksheets[WsPc].Cells[startWrite, 13].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 13].PutValue("Geometrické plány na výkup pozemkov");
                                styleBunky1.ForegroundColor = zluteFoton;
                                wb.Worksheets[WsPc].Cells[(startWrite + 1), 13].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[(startWrite + 1), 13].PutValue("V04_2");
                                styleBunky1.ForegroundColor = ciernePismoZlutePozadie;
                                wb.Worksheets[WsPc].Cells[startWrite, 14].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 14].PutValue("Autorský dozor");
                                styleBunky1.ForegroundColor = zluteFoton;
                                wb.Worksheets[WsPc].Cells[(startWrite + 1), 14].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[(startWrite + 1), 14].PutValue("V05_0");
                                styleBunky1.ForegroundColor = ciernePismoZlutePozadie;
                                wb.Worksheets[WsPc].Cells[startWrite, 15].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 15].PutValue("Náklady na prieskumné práce (IGHP)");
                                styleBunky1.ForegroundColor = zluteFoton;
                                wb.Worksheets[WsPc].Cells[(startWrite + 1), 15].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[(startWrite + 1), 15].PutValue("V06_0");
                                styleBunky1.ForegroundColor = ciernePismoZlutePozadie;
                                wb.Worksheets[WsPc].Cells[startWrite, 16].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 16].PutValue("Geodetické práce");
                                styleBunky1.ForegroundColor = zluteFoton;
                                wb.Worksheets[WsPc].Cells[(startWrite + 1), 16].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[(startWrite + 1), 16].PutValue("V07_1");
                                styleBunky1.ForegroundColor = ciernePismoZlutePozadie;
                                wb.Worksheets[WsPc].Cells[startWrite, 17].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 17].PutValue("Znalecké posudky - nájmy");
                                styleBunky1.ForegroundColor = zluteFoton;
                                wb.Worksheets[WsPc].Cells[(startWrite + 1), 17].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[(startWrite + 1), 17].PutValue("V11_1");
                                styleBunky1.ForegroundColor = ciernePismoZlutePozadie;
                                wb.Worksheets[WsPc].Cells[startWrite, 18].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 18].PutValue("Odvody za trvalé a dočasné odňatie LPF a PPF");
                                styleBunky1.ForegroundColor = zluteFoton;
                                wb.Worksheets[WsPc].Cells[(startWrite + 1), 18].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[(startWrite + 1), 18].PutValue("V17_0");
                                // The grey sum columns (19, 22, 28, 30, 37) are not read from the
                                // data. In each row they hold formulas over the columns before
                                // them.
                                styleBunky1.ForegroundColor = sedeJasnePozadie;
                                // Column 19 closes the preparation section. Its data-row formula
                                // adds the thirteen columns 6 to 18, so adding or removing a
                                // preparation column also means changing that formula.
                                wb.Worksheets[WsPc].Cells[startWrite, 19].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 19].PutValue("Sumár projektovej prípravy + odvody");
                                styleBunky1.ForegroundColor = zluteFoton;
                                wb.Worksheets[WsPc].Cells[(startWrite + 1), 19].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[(startWrite + 1), 19].PutValue("");
                                styleBunky1.ForegroundColor = cervenePozadie;
                                // From here on, the heading fill changes with each section, and
                                // each section's sum heading goes back to grey.
                                wb.Worksheets[WsPc].Cells[startWrite, 20].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 20].PutValue("MPV služby - výkupy");
                                styleBunky1.ForegroundColor = zluteFoton;
                                wb.Worksheets[WsPc].Cells[(startWrite + 1), 20].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[(startWrite + 1), 20].PutValue("V04_3");
                                styleBunky1.ForegroundColor = cervenePozadie;
                                wb.Worksheets[WsPc].Cells[startWrite, 21].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 21].PutValue("MPV služby - nájmy");
                                styleBunky1.ForegroundColor = zluteFoton;
                                wb.Worksheets[WsPc].Cells[(startWrite + 1), 21].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[(startWrite + 1), 21].PutValue("V11_2");
                                styleBunky1.ForegroundColor = sedeJasnePozadie;
                                wb.Worksheets[WsPc].Cells[startWrite, 22].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 22].PutValue("Sumár MPV služby");
                                styleBunky1.ForegroundColor = zluteFoton;
                                wb.Worksheets[WsPc].Cells[(startWrite + 1), 22].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[(startWrite + 1), 22].PutValue("");
                                styleBunky1.ForegroundColor = zelenePozadie;
                                wb.Worksheets[WsPc].Cells[startWrite, 23].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 23].PutValue("Výkup pozemkov");
                                styleBunky1.ForegroundColor = zluteFoton;
                                wb.Worksheets[WsPc].Cells[(startWrite + 1), 23].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[(startWrite + 1), 23].PutValue("V00_0");
                                styleBunky1.ForegroundColor = zelenePozadie;
                                wb.Worksheets[WsPc].Cells[startWrite, 24].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 24].PutValue("Náklady na porasty určené na likvidáciu a biotopy");
                                styleBunky1.ForegroundColor = zluteFoton;
                                wb.Worksheets[WsPc].Cells[(startWrite + 1), 24].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[(startWrite + 1), 24].PutValue("V08_0");
                                styleBunky1.ForegroundColor = zelenePozadie;
                                wb.Worksheets[WsPc].Cells[startWrite, 25].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 25].PutValue("Kolky");
                                styleBunky1.ForegroundColor = zluteFoton;
                                wb.Worksheets[WsPc].Cells[(startWrite + 1), 25].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[(startWrite + 1), 25].PutValue("V13_0");
                                styleBunky1.ForegroundColor = zelenePozadie;
                                wb.Worksheets[WsPc].Cells[startWrite, 26].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 26].PutValue("Výkup lesov");
                                styleBunky1.ForegroundColor = zluteFoton;
                                wb.Worksheets[WsPc].Cells[(startWrite + 1), 26].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[(startWrite + 1), 26].PutValue("V15_0");
                                styleBunky1.ForegroundColor = zelenePozadie;
                                wb.Worksheets[WsPc].Cells[startWrite, 27].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 27].PutValue("Náklady na budovy a stavby k likvidácii");
                                styleBunky1.ForegroundColor = zluteFoton;
                                wb.Worksheets[WsPc].Cells[(startWrite + 1), 27].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[(startWrite + 1), 27].PutValue("V16_0");
                                styleBunky1.ForegroundColor = sedeJasnePozadie;
                                wb.Worksheets[WsPc].Cells[startWrite, 28].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 28].PutValue("Sumár Výkupy");
                                styleBunky1.ForegroundColor = zluteFoton;
                                wb.Worksheets[WsPc].Cells[(startWrite + 1), 28].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[(startWrite + 1), 28].PutValue("");
                                styleBunky1.ForegroundColor = fialovePozadie;
                                wb.Worksheets[WsPc].Cells[startWrite, 29].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 29].PutValue("Nájom pozemkov");
                                styleBunky1.ForegroundColor = zluteFoton;
                                // The purple fill marks the rent section, which has one heading
                                // and one code and no sum column of its own.
                                wb.Worksheets[WsPc].Cells[(startWrite + 1), 29].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[(startWrite + 1), 29].PutValue("V02_0");
                                styleBunky1.ForegroundColor = sedeJasnePozadie;
                                wb.Worksheets[WsPc].Cells[startWrite, 30].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 30].PutValue("Sumár MPV (P02+V01+V02)");
                                styleBunky1.ForegroundColor = zluteFoton;
                                wb.Worksheets[WsPc].Cells[(startWrite + 1), 30].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[(startWrite + 1), 30].PutValue("");
                                styleBunky1.ForegroundColor = modrePozadie;
                                // The construction section takes its codes from the V01, V07, V09
                                // and V12 groups, placed in columns 31 to 36.
                                wb.Worksheets[WsPc].Cells[startWrite, 31].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 31].PutValue("DRS");
                                styleBunky1.ForegroundColor = zluteFoton;
                                wb.Worksheets[WsPc].Cells[(startWrite + 1), 31].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[(startWrite + 1), 31].PutValue("V01_2");
                                styleBunky1.ForegroundColor = modrePozadie;
                                wb.Worksheets[WsPc].Cells[startWrite, 32].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 32].PutValue("Záverečné TEV (a DSRS)");
                                styleBunky1.ForegroundColor = zluteFoton;
                                wb.Worksheets[WsPc].Cells[(startWrite + 1), 32].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[(startWrite + 1), 32].PutValue("V01_3");
                                styleBunky1.ForegroundColor = modrePozadie;
                                wb.Worksheets[WsPc].Cells[startWrite, 33].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 33].PutValue("Inžinierska činnosť; Stavebný dozor");
                                styleBunky1.ForegroundColor = zluteFoton;
                                wb.Worksheets[WsPc].Cells[(startWrite + 1), 33].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[(startWrite + 1), 33].PutValue("V01_4");
                                styleBunky1.ForegroundColor = modrePozadie;
                                wb.Worksheets[WsPc].Cells[startWrite, 34].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 34].PutValue("Geodetické práce zabezp. Objednávateľom");
                                styleBunky1.ForegroundColor = zluteFoton;
                                wb.Worksheets[WsPc].Cells[(startWrite + 1), 34].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[(startWrite + 1), 34].PutValue("V07_2");
                                styleBunky1.ForegroundColor = modrePozadie;
                                wb.Worksheets[WsPc].Cells[startWrite, 35].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 35].PutValue("BOZP a PO");
                                styleBunky1.ForegroundColor = zluteFoton;
                                wb.Worksheets[WsPc].Cells[(startWrite + 1), 35].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[(startWrite + 1), 35].PutValue("V09_0");
                                styleBunky1.ForegroundColor = modrePozadie;
                                wb.Worksheets[WsPc].Cells[startWrite, 36].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 36].PutValue("Kolky k UR a SP");
                                styleBunky1.ForegroundColor = zluteFoton;
                                wb.Worksheets[WsPc].Cells[(startWrite + 1), 36].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[(startWrite + 1), 36].PutValue("V12_0");
                                styleBunky1.ForegroundColor = sedeJasnePozadie;
                                wb.Worksheets[WsPc].Cells[startWrite, 37].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 37].PutValue("Sumár stavebných prác");
                                styleBunky1.ForegroundColor = zluteFoton;
                                // Like the other sum columns, column 37 has an empty code cell in
                                // row 5, because its values come from a formula and not from the
                                // data.
                                wb.Worksheets[WsPc].Cells[(startWrite + 1), 37].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[(startWrite + 1), 37].PutValue("");
                                styleBunky1.ForegroundColor = zluteFoton;
                                // The grand-total heading keeps the plain fill, unlike the
                                // coloured section headings to its left.
                                wb.Worksheets[WsPc].Cells[startWrite, 38].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[startWrite, 38].PutValue("Náklady celkom v €");
                                styleBunky1.ForegroundColor = zluteFoton;
                                wb.Worksheets[WsPc].Cells[(startWrite + 1), 38].SetStyle(styleBunky1); wb.Worksheets[WsPc].Cells[(startWrite + 1), 38].PutValue("");
                                #endregion
                                // Skips the heading and code rows. startWrite is now 6, the first
                                // data row, and cis_startWrite marks where the first group starts.
                                startWrite += 2;
                                // Holds the dataset column name of the cell being written, so the
                                // null checks and the read in each data-row statement use one and
                                // the same key.
                                string strKlic;

                                // Two-character placeholders. The Substring(0,2) and
                                // Substring(0,1) checks below need at least two characters before
                                // any real route number has been seen.
                                string referenced_tah_č = "  ";
                                // cis_startWrite is the 0-based first row of the block of data
                                // rows that no subtotal covers yet. Each subtotal sums from it
                                // down to the row just above the subtotal.
                                int cis_startWrite = startWrite;
                                // aktualni_tah_c holds the route number of the previous record and
                                // is updated at the end of each pass. Its two-space start value
                                // differs from any real route number.
                                string aktualni_tah_c = "  ";

                                // Runs one pass past the last record (pocaD == count). That pass
                                // reads no row and only writes the closing subtotal and road-type
                                // total.
                                for (int pocaD = 0; pocaD <= int_pocetZaznamu; pocaD++)
                                {
                                    #region pokrok
                                    if (pocaD == 0)
                                    {
                                        // A row with an empty route number keeps the previous
                                        // route number, so it stays in the group of the row before
                                        // it.
                                        if ((DS.Tables[0].Rows[pocaD]["tah_c"] != null) && (DS.Tables[0].Rows[pocaD]["tah_c"] != DBNull.Value) && (DS.Tables[0].Rows[pocaD]["tah_c"].ToString().Length != 0))
                                        {
                                            // If the first record has no route number, the
                                            // two-space start value stays in referenced_tah_č. The
                                            // leading records are then grouped under it until a
                                            // record with a real route number appears.
                                            referenced_tah_č = DS.Tables[0].Rows[pocaD]["tah_c"].ToString();
                                        }
                                        // On the first record no group has been closed yet. The
                                        // placeholder makes the subtotal checks below do nothing,
                                        // and the pocaD != 0 guards back this up.
                                        aktualni_tah_c = "  ";
                                    }
                                    else if (pocaD <= int_pocetZaznamu - 1) //záznamy stromečku od 1 do druhého od konce
                                    {
                                        // Example with the tah_c values D1, D1, D2, R1. Records 0
                                        // and 1 write no sum rows. At record 2, D2 differs from
                                        // D1, so the D1 group is closed. At record 3, R1 differs
                                        // from D2, so the D2 group is closed, and because R
                                        // differs from D, the D road-type total follows before the
                                        // R1 data row.
                                        if ((DS.Tables[0].Rows[pocaD]["tah_c"] != null) && (DS.Tables[0].Rows[pocaD]["tah_c"] != DBNull.Value) && (DS.Tables[0].Rows[pocaD]["tah_c"].ToString().Length != 0))
                                        {
                                            // Every non-empty tah_c needs at least two characters,
                                            // because both route numbers go through Substring(0,
                                            // 2) below. A one-character value makes that call
                                            // throw, and the exception ends the export, since
                                            // nothing around the loop catches it.
                                            referenced_tah_č = DS.Tables[0].Rows[pocaD]["tah_c"].ToString();
                                        }
                                    }

                                    #endregion

                                    #region Podsúčty - pokiaľ EXIT - posledný záznam
                                    // A change in the first two characters of the route number
                                    // closes a route group. On the extra final pass the last group
                                    // is always closed. aktualni_tah_c holds the previous record's
                                    // route number at this point.
                                    if ((pocaD == int_pocetZaznamu) || (((referenced_tah_č.Length > 0) && (aktualni_tah_c.Length > 0) && (referenced_tah_č.Substring(0, 2) != aktualni_tah_c.Substring(0, 2)))))
                                    {
                                        // On the first record, the comparison with the two-space
                                        // start value is true for any real route number. This
                                        // guard alone keeps a subtotal row from appearing above
                                        // the first data row.
                                        if (pocaD != 0)
                                        {
                                            // Color.White has the same value as zluteFoton, which
                                            // the road-type and grand totals use, so all sum rows
                                            // share one white fill.
                                            styleBunky5.ForegroundColor = Color.White;

                                            styleBunky5.HorizontalAlignment = TextAlignmentType.Left;
                                            // The label cell is styled before the merge. The
                                            // merged area shows the top-left cell's look, and the
                                            // outline below frames all five merged cells.
                                            wb.Worksheets[WsPc].Cells[startWrite, 1].SetStyle(styleBunky5);
                                            // Columns 1 to 5 are merged into one label cell, which
                                            // shows the route number of the group just closed.
                                            wb.Worksheets[WsPc].Cells.Merge(startWrite, 1, 1, 5, false);
                                            // The label is the full previous route number,
                                            // although only its first two characters end a group.
                                            // Example: records D12 and D13 share the prefix D1, so
                                            // they form one group, and the subtotal is labelled
                                            // D13.
                                            wb.Worksheets[WsPc].Cells[startWrite, 1].PutValue(aktualni_tah_c);
                                            Aspose.Cells.Range objAspRange_podsum9 = worksheetPlanPripraveStavby.Cells.CreateRange(startWrite, 1, 1, 5);
                                            objAspRange_podsum9.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
                                            objAspRange_podsum9.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
                                            objAspRange_podsum9.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
                                            objAspRange_podsum9.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);

                                            // The same two settings are repeated before each
                                            // column block, here and in the total rows. At present
                                            // every block gets the same values, so any one block
                                            // can be given its own format by editing only its
                                            // lines.
                                            styleBunky5.Custom = nastavDesMista(0);
                                            styleBunky5.HorizontalAlignment = TextAlignmentType.Right;
                                            // Each subtotal adds the data rows since the previous
                                            // subtotal or total. cis_startWrite and startWrite are
                                            // 0-based, and the formula needs 1-based rows, so both
                                            // are shifted by one. Example: cis_startWrite 6 and
                                            // startWrite 9 give SUM(...7:...9), the rows 6 to 8
                                            // just written. The column letter is passed the
                                            // 0-based column plus one in the same way.
                                            wb.Worksheets[WsPc].Cells[startWrite, 6].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 6].Formula = "=SUM(" + VratPismeno(7) + (cis_startWrite + 1).ToString() + " :" + VratPismeno(7) + startWrite.ToString() + ")";
                                            wb.Worksheets[WsPc].Cells[startWrite, 7].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 7].Formula = "=SUM(" + VratPismeno(8) + (cis_startWrite + 1).ToString() + " :" + VratPismeno(8) + startWrite.ToString() + ")";
                                            wb.Worksheets[WsPc].Cells[startWrite, 8].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 8].Formula = "=SUM(" + VratPismeno(9) + (cis_startWrite + 1).ToString() + " :" + VratPismeno(9) + startWrite.ToString() + ")";
                                            wb.Worksheets[WsPc].Cells[startWrite, 9].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 9].Formula = "=SUM(" + VratPismeno(10) + (cis_startWrite + 1).ToString() + " :" + VratPismeno(10) + startWrite.ToString() + ")";
                                            wb.Worksheets[WsPc].Cells[startWrite, 10].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 10].Formula = "=SUM(" + VratPismeno(11) + (cis_startWrite + 1).ToString() + " :" + VratPismeno(11) + startWrite.ToString() + ")";
                                            wb.Worksheets[WsPc].Cells[startWrite, 11].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 11].Formula = "=SUM(" + VratPismeno(12) + (cis_startWrite + 1).ToString() + " :" + VratPismeno(12) + startWrite.ToString() + ")";
                                            wb.Worksheets[WsPc].Cells[startWrite, 12].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 12].Formula = "=SUM(" + VratPismeno(13) + (cis_startWrite + 1).ToString() + " :" + VratPismeno(13) + startWrite.ToString() + ")";
                                            wb.Worksheets[WsPc].Cells[startWrite, 13].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 13].Formula = "=SUM(" + VratPismeno(14) + (cis_startWrite + 1).ToString() + " :" + VratPismeno(14) + startWrite.ToString() + ")";
                                            wb.Worksheets[WsPc].Cells[startWrite, 14].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 14].Formula = "=SUM(" + VratPismeno(15) + (cis_startWrite + 1).ToString() + " :" + VratPismeno(15) + startWrite.ToString() + ")";
                                            wb.Worksheets[WsPc].Cells[startWrite, 15].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 15].Formula = "=SUM(" + VratPismeno(16) + (cis_startWrite + 1).ToString() + " :" + VratPismeno(16) + startWrite.ToString() + ")";
                                            wb.Worksheets[WsPc].Cells[startWrite, 16].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 16].Formula = "=SUM(" + VratPismeno(17) + (cis_startWrite + 1).ToString() + " :" + VratPismeno(17) + startWrite.ToString() + ")";
                                            wb.Worksheets[WsPc].Cells[startWrite, 17].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 17].Formula = "=SUM(" + VratPismeno(18) + (cis_startWrite + 1).ToString() + " :" + VratPismeno(18) + startWrite.ToString() + ")";
                                            wb.Worksheets[WsPc].Cells[startWrite, 18].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 18].Formula = "=SUM(" + VratPismeno(19) + (cis_startWrite + 1).ToString() + " :" + VratPismeno(19) + startWrite.ToString() + ")";
                                            // Column 19 of the subtotal sums the per-row formulas
                                            // in column 19 above it. That equals the sum of this
                                            // subtotal's own columns 6 to 18.
                                            wb.Worksheets[WsPc].Cells[startWrite, 19].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 19].Formula = "=SUM(" + VratPismeno(20) + (cis_startWrite + 1).ToString() + " :" + VratPismeno(20) + startWrite.ToString() + ")";

                                            styleBunky5.Custom = nastavDesMista(0);
                                            styleBunky5.HorizontalAlignment = TextAlignmentType.Right;
                                            wb.Worksheets[WsPc].Cells[startWrite, 20].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 20].Formula = "=SUM(" + VratPismeno(21) + (cis_startWrite + 1).ToString() + " :" + VratPismeno(21) + startWrite.ToString() + ")";
                                            wb.Worksheets[WsPc].Cells[startWrite, 21].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 21].Formula = "=SUM(" + VratPismeno(22) + (cis_startWrite + 1).ToString() + " :" + VratPismeno(22) + startWrite.ToString() + ")";
                                            // Sum columns such as 22, 28, 30 and 37 are summed
                                            // down the group like any other column. Each section
                                            // sum in a subtotal therefore equals the sum of that
                                            // subtotal's section columns.
                                            wb.Worksheets[WsPc].Cells[startWrite, 22].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 22].Formula = "=SUM(" + VratPismeno(23) + (cis_startWrite + 1).ToString() + " :" + VratPismeno(23) + startWrite.ToString() + ")";

                                            styleBunky5.Custom = nastavDesMista(0);
                                            styleBunky5.HorizontalAlignment = TextAlignmentType.Right;
                                            wb.Worksheets[WsPc].Cells[startWrite, 23].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 23].Formula = "=SUM(" + VratPismeno(24) + (cis_startWrite + 1).ToString() + " :" + VratPismeno(24) + startWrite.ToString() + ")";
                                            wb.Worksheets[WsPc].Cells[startWrite, 24].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 24].Formula = "=SUM(" + VratPismeno(25) + (cis_startWrite + 1).ToString() + " :" + VratPismeno(25) + startWrite.ToString() + ")";
                                            wb.Worksheets[WsPc].Cells[startWrite, 25].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 25].Formula = "=SUM(" + VratPismeno(26) + (cis_startWrite + 1).ToString() + " :" + VratPismeno(26) + startWrite.ToString() + ")";
                                            wb.Worksheets[WsPc].Cells[startWrite, 26].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 26].Formula = "=SUM(" + VratPismeno(27) + (cis_startWrite + 1).ToString() + " :" + VratPismeno(27) + startWrite.ToString() + ")";
                                            wb.Worksheets[WsPc].Cells[startWrite, 27].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 27].Formula = "=SUM(" + VratPismeno(28) + (cis_startWrite + 1).ToString() + " :" + VratPismeno(28) + startWrite.ToString() + ")";
                                            wb.Worksheets[WsPc].Cells[startWrite, 28].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 28].Formula = "=SUM(" + VratPismeno(29) + (cis_startWrite + 1).ToString() + " :" + VratPismeno(29) + startWrite.ToString() + ")";

                                            styleBunky5.Custom = nastavDesMista(0);
                                            styleBunky5.HorizontalAlignment = TextAlignmentType.Right;
                                            wb.Worksheets[WsPc].Cells[startWrite, 29].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 29].Formula = "=SUM(" + VratPismeno(30) + (cis_startWrite + 1).ToString() + " :" + VratPismeno(30) + startWrite.ToString() + ")";

                                            styleBunky5.Custom = nastavDesMista(0);
                                            styleBunky5.HorizontalAlignment = TextAlignmentType.Right;
                                            wb.Worksheets[WsPc].Cells[startWrite, 30].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 30].Formula = "=SUM(" + VratPismeno(31) + (cis_startWrite + 1).ToString() + " :" + VratPismeno(31) + startWrite.ToString() + ")";

                                            styleBunky5.Custom = nastavDesMista(0);
                                            styleBunky5.HorizontalAlignment = TextAlignmentType.Right;
                                            wb.Worksheets[WsPc].Cells[startWrite, 31].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 31].Formula = "=SUM(" + VratPismeno(32) + (cis_startWrite + 1).ToString() + " :" + VratPismeno(32) + startWrite.ToString() + ")";
                                            wb.Worksheets[WsPc].Cells[startWrite, 32].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 32].Formula = "=SUM(" + VratPismeno(33) + (cis_startWrite + 1).ToString() + " :" + VratPismeno(33) + startWrite.ToString() + ")";
                                            wb.Worksheets[WsPc].Cells[startWrite, 33].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 33].Formula = "=SUM(" + VratPismeno(34) + (cis_startWrite + 1).ToString() + " :" + VratPismeno(34) + startWrite.ToString() + ")";
                                            wb.Worksheets[WsPc].Cells[startWrite, 34].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 34].Formula = "=SUM(" + VratPismeno(35) + (cis_startWrite + 1).ToString() + " :" + VratPismeno(35) + startWrite.ToString() + ")";
                                            wb.Worksheets[WsPc].Cells[startWrite, 35].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 35].Formula = "=SUM(" + VratPismeno(36) + (cis_startWrite + 1).ToString() + " :" + VratPismeno(36) + startWrite.ToString() + ")";
                                            wb.Worksheets[WsPc].Cells[startWrite, 36].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 36].Formula = "=SUM(" + VratPismeno(37) + (cis_startWrite + 1).ToString() + " :" + VratPismeno(37) + startWrite.ToString() + ")";
                                            wb.Worksheets[WsPc].Cells[startWrite, 37].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 37].Formula = "=SUM(" + VratPismeno(38) + (cis_startWrite + 1).ToString() + " :" + VratPismeno(38) + startWrite.ToString() + ")";

                                            styleBunky5.Custom = nastavDesMista(0);
                                            styleBunky5.HorizontalAlignment = TextAlignmentType.Right;
                                            // Column 38 of a subtotal is a SUM of the row totals
                                            // above. That gives the same amount as adding columns
                                            // 19, 30 and 37 of the subtotal row.
                                            wb.Worksheets[WsPc].Cells[startWrite, 38].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 38].Formula = "=SUM(" + VratPismeno(39) + (cis_startWrite + 1).ToString() + " :" + VratPismeno(39) + startWrite.ToString() + ")";

                                            // After the increment, startWrite is both the next
                                            // free 0-based row and the 1-based number of the
                                            // subtotal row just written. That is the number stored
                                            // for the road-type total.
                                            startWrite++;
                                            // In the D1, D1, D2, R1 example, the D1 subtotal sits
                                            // at 0-based row 8 and stores 9, and the D2 subtotal
                                            // sits at row 10 and stores 11. The array therefore
                                            // holds 9 and 11 when the D road-type total is
                                            // written.
                                            _VratRetezecSumSpolu[_VratRetezecSumSpolu_i] = startWrite;
                                            _VratRetezecSumSpolu_i++;
                                            // The next block starts on the row right after the
                                            // subtotal, so no data row is summed by two subtotals.
                                            cis_startWrite = startWrite;
                                        }
                                    }
                                    // Runs after the route-group check. On a change of the first
                                    // character, the road-type total therefore sees the last
                                    // route-group subtotal of that type. On the final pass both
                                    // blocks run, in this same order.
                                    if ((pocaD == int_pocetZaznamu) || (((referenced_tah_č.Length > 0) && (aktualni_tah_c.Length > 0) && (referenced_tah_č.Substring(0, 1) != aktualni_tah_c.Substring(0, 1)))))
                                        {
                                            // As in the subtotal block, this guard alone stops a
                                            // total on the first record. The start value's first
                                            // character is a space, which differs from any real
                                            // first letter.
                                            if (pocaD != 0)
                                            {
                                                // The fill is set again because styleBunky5 is
                                                // shared with the subtotal block, which set it to
                                                // Color.White just before. Both values are white.
                                                styleBunky5.ForegroundColor = zluteFoton;
                                                styleBunky5.HorizontalAlignment = TextAlignmentType.Left;
                                                wb.Worksheets[WsPc].Cells[startWrite, 1].SetStyle(styleBunky5);
                                                // The merge and outline match the subtotal label. A
                                                // road-type total differs from a subtotal only in
                                                // its label text and in which rows its formulas add.
                                                wb.Worksheets[WsPc].Cells.Merge(startWrite, 1, 1, 5, false);
                                                Aspose.Cells.Range objAspRange_podsum10 = worksheetPlanPripraveStavby.Cells.CreateRange(startWrite, 1, 1, 5);
                                                objAspRange_podsum10.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
                                                objAspRange_podsum10.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
                                                objAspRange_podsum10.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
                                                objAspRange_podsum10.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
                                                // The label depends on the first character of the
                                                // previous route number. For Z it also depends on
                                                // whether the new route number is exactly "ZZZ".
                                                switch (aktualni_tah_c.Substring(0, 1))
                                                {
                                                    case "D":
                                                        wb.Worksheets[WsPc].Cells[startWrite, 1].PutValue("DIAĽNICE SPOLU");
                                                        break;
                                                    case "R":
                                                        wb.Worksheets[WsPc].Cells[startWrite, 1].PutValue("RÝCHLOSTNÉ CESTY SPOLU");
                                                        break;
                                                    case "Y":
                                                        wb.Worksheets[WsPc].Cells[startWrite, 1].PutValue("YT - spolu");
                                                        break;
                                                    case "Z":
                                                        // Only the final pass reaches the ZZZ branch. A
                                                        // change from another Z route to ZZZ keeps the first
                                                        // character, so no road-type total is written there.
                                                        // On the final pass referenced_tah_č holds the last
                                                        // route number read, and the label reads SPOLU
                                                        // príprava only if that is exactly ZZZ.
                                                        if (referenced_tah_č == "ZZZ")
                                                        {
                                                            wb.Worksheets[WsPc].Cells[startWrite, 1].PutValue("SPOLU príprava");
                                                        }
                                                        else
                                                        {
                                                            wb.Worksheets[WsPc].Cells[startWrite, 1].PutValue("SPOLU Z");
                                                        }
                                                        break;
                                                    // Any other first letter lands here, including the
                                                    // space of the start value. Example: the first
                                                    // records have no route number and a later one has
                                                    // D1. The rows before it then close as a group
                                                    // labelled with two spaces, followed by a road-type
                                                    // total with this label.
                                                    default:
                                                        wb.Worksheets[WsPc].Cells[startWrite, 1].PutValue("SPOLU ");
                                                        break;
                                                }

                                                styleBunky5.Custom = nastavDesMista(0);
                                                styleBunky5.HorizontalAlignment = TextAlignmentType.Right;
                                                // Road-type totals add only the subtotal rows
                                                // gathered for this type, never the data rows. Each
                                                // amount is therefore counted once.
                                                wb.Worksheets[WsPc].Cells[startWrite, 6].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 6].Formula = VratRetezecBunek(_VratRetezecSumSpolu, _VratRetezecSumSpolu_i, VratPismeno(7));
                                                // In the D1, D1, D2, R1 example, VratRetezecBunek
                                                // gets the array holding 9 and 11, the count 2 and
                                                // this column's letter. The helper builds the
                                                // formula from those three values.
                                                wb.Worksheets[WsPc].Cells[startWrite, 7].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 7].Formula = VratRetezecBunek(_VratRetezecSumSpolu, _VratRetezecSumSpolu_i, VratPismeno(8));
                                                wb.Worksheets[WsPc].Cells[startWrite, 8].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 8].Formula = VratRetezecBunek(_VratRetezecSumSpolu, _VratRetezecSumSpolu_i, VratPismeno(9));
                                                wb.Worksheets[WsPc].Cells[startWrite, 9].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 9].Formula = VratRetezecBunek(_VratRetezecSumSpolu, _VratRetezecSumSpolu_i, VratPismeno(10));
                                                wb.Worksheets[WsPc].Cells[startWrite, 10].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 10].Formula = VratRetezecBunek(_VratRetezecSumSpolu, _VratRetezecSumSpolu_i, VratPismeno(11));
                                                wb.Worksheets[WsPc].Cells[startWrite, 11].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 11].Formula = VratRetezecBunek(_VratRetezecSumSpolu, _VratRetezecSumSpolu_i, VratPismeno(12));
                                                wb.Worksheets[WsPc].Cells[startWrite, 12].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 12].Formula = VratRetezecBunek(_VratRetezecSumSpolu, _VratRetezecSumSpolu_i, VratPismeno(13));
                                                wb.Worksheets[WsPc].Cells[startWrite, 13].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 13].Formula = VratRetezecBunek(_VratRetezecSumSpolu, _VratRetezecSumSpolu_i, VratPismeno(14));
                                                wb.Worksheets[WsPc].Cells[startWrite, 14].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 14].Formula = VratRetezecBunek(_VratRetezecSumSpolu, _VratRetezecSumSpolu_i, VratPismeno(15));
                                                wb.Worksheets[WsPc].Cells[startWrite, 15].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 15].Formula = VratRetezecBunek(_VratRetezecSumSpolu, _VratRetezecSumSpolu_i, VratPismeno(16));
                                                wb.Worksheets[WsPc].Cells[startWrite, 16].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 16].Formula = VratRetezecBunek(_VratRetezecSumSpolu, _VratRetezecSumSpolu_i, VratPismeno(17));
                                                wb.Worksheets[WsPc].Cells[startWrite, 17].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 17].Formula = VratRetezecBunek(_VratRetezecSumSpolu, _VratRetezecSumSpolu_i, VratPismeno(18));
                                                wb.Worksheets[WsPc].Cells[startWrite, 18].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 18].Formula = VratRetezecBunek(_VratRetezecSumSpolu, _VratRetezecSumSpolu_i, VratPismeno(19));
                                                // Column 19 here adds the column-19 values of this
                                                // road type's subtotals, and each of those already
                                                // sums the row formulas of its group.
                                                wb.Worksheets[WsPc].Cells[startWrite, 19].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 19].Formula = VratRetezecBunek(_VratRetezecSumSpolu, _VratRetezecSumSpolu_i, VratPismeno(20));

                                                styleBunky5.Custom = nastavDesMista(0);
                                                styleBunky5.HorizontalAlignment = TextAlignmentType.Right;
                                                // Each cell takes styleBunky5 as it stands at its
                                                // SetStyle call. A change meant for one column block
                                                // therefore has to be made just before that block.
                                                wb.Worksheets[WsPc].Cells[startWrite, 20].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 20].Formula = VratRetezecBunek(_VratRetezecSumSpolu, _VratRetezecSumSpolu_i, VratPismeno(21));
                                                wb.Worksheets[WsPc].Cells[startWrite, 21].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 21].Formula = VratRetezecBunek(_VratRetezecSumSpolu, _VratRetezecSumSpolu_i, VratPismeno(22));
                                                wb.Worksheets[WsPc].Cells[startWrite, 22].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 22].Formula = VratRetezecBunek(_VratRetezecSumSpolu, _VratRetezecSumSpolu_i, VratPismeno(23));

                                                styleBunky5.Custom = nastavDesMista(0);
                                                styleBunky5.HorizontalAlignment = TextAlignmentType.Right;
                                                wb.Worksheets[WsPc].Cells[startWrite, 23].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 23].Formula = VratRetezecBunek(_VratRetezecSumSpolu, _VratRetezecSumSpolu_i, VratPismeno(24));
                                                wb.Worksheets[WsPc].Cells[startWrite, 24].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 24].Formula = VratRetezecBunek(_VratRetezecSumSpolu, _VratRetezecSumSpolu_i, VratPismeno(25));
                                                wb.Worksheets[WsPc].Cells[startWrite, 25].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 25].Formula = VratRetezecBunek(_VratRetezecSumSpolu, _VratRetezecSumSpolu_i, VratPismeno(26));
                                                wb.Worksheets[WsPc].Cells[startWrite, 26].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 26].Formula = VratRetezecBunek(_VratRetezecSumSpolu, _VratRetezecSumSpolu_i, VratPismeno(27));
                                                wb.Worksheets[WsPc].Cells[startWrite, 27].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 27].Formula = VratRetezecBunek(_VratRetezecSumSpolu, _VratRetezecSumSpolu_i, VratPismeno(28));
                                                wb.Worksheets[WsPc].Cells[startWrite, 28].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 28].Formula = VratRetezecBunek(_VratRetezecSumSpolu, _VratRetezecSumSpolu_i, VratPismeno(29));

                                                styleBunky5.Custom = nastavDesMista(0);
                                                styleBunky5.HorizontalAlignment = TextAlignmentType.Right;
                                                wb.Worksheets[WsPc].Cells[startWrite, 29].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 29].Formula = VratRetezecBunek(_VratRetezecSumSpolu, _VratRetezecSumSpolu_i, VratPismeno(30));

                                                styleBunky5.Custom = nastavDesMista(0);
                                                styleBunky5.HorizontalAlignment = TextAlignmentType.Right;
                                                wb.Worksheets[WsPc].Cells[startWrite, 30].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 30].Formula = VratRetezecBunek(_VratRetezecSumSpolu, _VratRetezecSumSpolu_i, VratPismeno(31));

                                                styleBunky5.Custom = nastavDesMista(0);
                                                styleBunky5.HorizontalAlignment = TextAlignmentType.Right;
                                                wb.Worksheets[WsPc].Cells[startWrite, 31].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 31].Formula = VratRetezecBunek(_VratRetezecSumSpolu, _VratRetezecSumSpolu_i, VratPismeno(32));
                                                wb.Worksheets[WsPc].Cells[startWrite, 32].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 32].Formula = VratRetezecBunek(_VratRetezecSumSpolu, _VratRetezecSumSpolu_i, VratPismeno(33));
                                                wb.Worksheets[WsPc].Cells[startWrite, 33].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 33].Formula = VratRetezecBunek(_VratRetezecSumSpolu, _VratRetezecSumSpolu_i, VratPismeno(34));
                                                wb.Worksheets[WsPc].Cells[startWrite, 34].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 34].Formula = VratRetezecBunek(_VratRetezecSumSpolu, _VratRetezecSumSpolu_i, VratPismeno(35));
                                                wb.Worksheets[WsPc].Cells[startWrite, 35].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 35].Formula = VratRetezecBunek(_VratRetezecSumSpolu, _VratRetezecSumSpolu_i, VratPismeno(36));
                                                wb.Worksheets[WsPc].Cells[startWrite, 36].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 36].Formula = VratRetezecBunek(_VratRetezecSumSpolu, _VratRetezecSumSpolu_i, VratPismeno(37));
                                                wb.Worksheets[WsPc].Cells[startWrite, 37].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 37].Formula = VratRetezecBunek(_VratRetezecSumSpolu, _VratRetezecSumSpolu_i, VratPismeno(38));

                                                styleBunky5.Custom = nastavDesMista(0);
                                                styleBunky5.HorizontalAlignment = TextAlignmentType.Right;
                                                // Column 38 of a road-type total also adds only
                                                // subtotal rows, the same way its other columns are
                                                // built.
                                                wb.Worksheets[WsPc].Cells[startWrite, 38].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 38].Formula = VratRetezecBunek(_VratRetezecSumSpolu, _VratRetezecSumSpolu_i, VratPismeno(39));

                                                // In the example, the D total is written at 0-based
                                                // row 11, so 12 is stored for the grand total.
                                                startWrite++;

                                                // Records the 1-based row of this road-type total
                                                // for the grand total.
                                                _VratRetezecSUMSPOLUDalesi[_VratRetezecSUMSPOLUDalesi_i] = startWrite;
                                                _VratRetezecSUMSPOLUDalesi_i++;

                                                // The second increment leaves one empty row after
                                                // each road-type total.
                                                startWrite++;
                                                // Starts a fresh list of subtotals and a fresh data
                                                // range for the next road type.
                                                _VratRetezecSumSpolu_i = 0;
                                                // Data rows of the next road type start below the
                                                // empty row. In the example, the R1 record lands at
                                                // 0-based row 13.
                                                cis_startWrite = startWrite;
                                            }
                                        }
                                    #endregion

                                    // Writes a data row for every real record. The extra final
                                    // pass skips this part.
                                    if (pocaD <= int_pocetZaznamu - 1)
                                        {

                                            // Each data row starts by setting styleBunky2 back to
                                            // centred alignment, because the previous row left it
                                            // set to Right.
                                            styleBunky2.Custom = nastavDesMista(0);
                                            styleBunky2.HorizontalAlignment = TextAlignmentType.Center;
                                            wb.Worksheets[WsPc].Cells[startWrite, 1].SetStyle(styleBunky2);
                                            // The serial number counts records from 1 and ignores
                                            // the subtotal rows in between.
                                            wb.Worksheets[WsPc].Cells[startWrite, 1].PutValue(pocaD + 1);

                                            // Null, DBNull and empty values leave the cell empty
                                            // but still styled. Such a cell counts as zero in the
                                            // sums.
                                            strKlic = "tah_c"; wb.Worksheets[WsPc].Cells[startWrite, 2].SetStyle(styleBunky2); if ((DS.Tables[0].Rows[pocaD][strKlic] != null) && (DS.Tables[0].Rows[pocaD][strKlic] != DBNull.Value) && (DS.Tables[0].Rows[pocaD][strKlic].ToString().Length != 0)) { wb.Worksheets[WsPc].Cells[startWrite, 2].PutValue(DS.Tables[0].Rows[pocaD][strKlic].ToString()); }
                                            // The construction number is written as a string, like
                                            // the route number, so the sheet keeps it as text.
                                            strKlic = "c_stavby"; wb.Worksheets[WsPc].Cells[startWrite, 3].SetStyle(styleBunky2); if ((DS.Tables[0].Rows[pocaD][strKlic] != null) && (DS.Tables[0].Rows[pocaD][strKlic] != DBNull.Value) && (DS.Tables[0].Rows[pocaD][strKlic].ToString().Length != 0)) { wb.Worksheets[WsPc].Cells[startWrite, 3].PutValue(DS.Tables[0].Rows[pocaD][strKlic].ToString()); }
                                            // The source cell is centred, and the alignment is
                                            // switched to Left right after it for the name column.
                                            strKlic = "zdroj"; styleBunky2.HorizontalAlignment = TextAlignmentType.Center; wb.Worksheets[WsPc].Cells[startWrite, 4].SetStyle(styleBunky2); if ((DS.Tables[0].Rows[pocaD][strKlic] != null) && (DS.Tables[0].Rows[pocaD][strKlic] != DBNull.Value) && (DS.Tables[0].Rows[pocaD][strKlic].ToString().Length != 0)) { wb.Worksheets[WsPc].Cells[startWrite, 4].PutValue(DS.Tables[0].Rows[pocaD][strKlic].ToString()); }
                                            // The name is stored as text in the wide column 5.
                                            // With wrapping off, that width decides how much of a
                                            // long name can be seen.
                                            styleBunky2.HorizontalAlignment = TextAlignmentType.Left; strKlic = "nazev"; wb.Worksheets[WsPc].Cells[startWrite, 5].SetStyle(styleBunky2); if ((DS.Tables[0].Rows[pocaD][strKlic] != null) && (DS.Tables[0].Rows[pocaD][strKlic] != DBNull.Value) && (DS.Tables[0].Rows[pocaD][strKlic].ToString().Length != 0)) { wb.Worksheets[WsPc].Cells[startWrite, 5].PutValue(DS.Tables[0].Rows[pocaD][strKlic].ToString()); }

                                            styleBunky2.Custom = nastavDesMista(0);
                                            styleBunky2.HorizontalAlignment = TextAlignmentType.Right;
                                            // Amounts go through string and Convert.ToDecimal,
                                            // which follows the current culture. The database's
                                            // text form of a number has to match that culture, or
                                            // the conversion throws and the export fails.
                                            strKlic = "V03_1"; wb.Worksheets[WsPc].Cells[startWrite, 6].SetStyle(styleBunky2); if ((DS.Tables[0].Rows[pocaD][strKlic] != null) && (DS.Tables[0].Rows[pocaD][strKlic] != DBNull.Value) && (DS.Tables[0].Rows[pocaD][strKlic].ToString().Length != 0)) { wb.Worksheets[WsPc].Cells[startWrite, 6].PutValue(System.Convert.ToDecimal(DS.Tables[0].Rows[pocaD][strKlic].ToString())); }
                                            strKlic = "V03_2"; wb.Worksheets[WsPc].Cells[startWrite, 7].SetStyle(styleBunky2); if ((DS.Tables[0].Rows[pocaD][strKlic] != null) && (DS.Tables[0].Rows[pocaD][strKlic] != DBNull.Value) && (DS.Tables[0].Rows[pocaD][strKlic].ToString().Length != 0)) { wb.Worksheets[WsPc].Cells[startWrite, 7].PutValue(System.Convert.ToDecimal(DS.Tables[0].Rows[pocaD][strKlic].ToString())); }
                                            strKlic = "V03_3"; wb.Worksheets[WsPc].Cells[startWrite, 8].SetStyle(styleBunky2); if ((DS.Tables[0].Rows[pocaD][strKlic] != null) && (DS.Tables[0].Rows[pocaD][strKlic] != DBNull.Value) && (DS.Tables[0].Rows[pocaD][strKlic].ToString().Length != 0)) { wb.Worksheets[WsPc].Cells[startWrite, 8].PutValue(System.Convert.ToDecimal(DS.Tables[0].Rows[pocaD][strKlic].ToString())); }
                                            strKlic = "V03_4"; wb.Worksheets[WsPc].Cells[startWrite, 9].SetStyle(styleBunky2); if ((DS.Tables[0].Rows[pocaD][strKlic] != null) && (DS.Tables[0].Rows[pocaD][strKlic] != DBNull.Value) && (DS.Tables[0].Rows[pocaD][strKlic].ToString().Length != 0)) { wb.Worksheets[WsPc].Cells[startWrite, 9].PutValue(System.Convert.ToDecimal(DS.Tables[0].Rows[pocaD][strKlic].ToString())); }
                                            strKlic = "V03_5"; wb.Worksheets[WsPc].Cells[startWrite, 10].SetStyle(styleBunky2); if ((DS.Tables[0].Rows[pocaD][strKlic] != null) && (DS.Tables[0].Rows[pocaD][strKlic] != DBNull.Value) && (DS.Tables[0].Rows[pocaD][strKlic].ToString().Length != 0)) { wb.Worksheets[WsPc].Cells[startWrite, 10].PutValue(System.Convert.ToDecimal(DS.Tables[0].Rows[pocaD][strKlic].ToString())); }
                                            strKlic = "V03_6"; wb.Worksheets[WsPc].Cells[startWrite, 11].SetStyle(styleBunky2); if ((DS.Tables[0].Rows[pocaD][strKlic] != null) && (DS.Tables[0].Rows[pocaD][strKlic] != DBNull.Value) && (DS.Tables[0].Rows[pocaD][strKlic].ToString().Length != 0)) { wb.Worksheets[WsPc].Cells[startWrite, 11].PutValue(System.Convert.ToDecimal(DS.Tables[0].Rows[pocaD][strKlic].ToString())); }
                                            strKlic = "V04_1"; wb.Worksheets[WsPc].Cells[startWrite, 12].SetStyle(styleBunky2); if ((DS.Tables[0].Rows[pocaD][strKlic] != null) && (DS.Tables[0].Rows[pocaD][strKlic] != DBNull.Value) && (DS.Tables[0].Rows[pocaD][strKlic].ToString().Length != 0)) { wb.Worksheets[WsPc].Cells[startWrite, 12].PutValue(System.Convert.ToDecimal(DS.Tables[0].Rows[pocaD][strKlic].ToString())); }
                                            strKlic = "V04_2"; wb.Worksheets[WsPc].Cells[startWrite, 13].SetStyle(styleBunky2); if ((DS.Tables[0].Rows[pocaD][strKlic] != null) && (DS.Tables[0].Rows[pocaD][strKlic] != DBNull.Value) && (DS.Tables[0].Rows[pocaD][strKlic].ToString().Length != 0)) { wb.Worksheets[WsPc].Cells[startWrite, 13].PutValue(System.Convert.ToDecimal(DS.Tables[0].Rows[pocaD][strKlic].ToString())); }
                                            strKlic = "V05_0"; wb.Worksheets[WsPc].Cells[startWrite, 14].SetStyle(styleBunky2); if ((DS.Tables[0].Rows[pocaD][strKlic] != null) && (DS.Tables[0].Rows[pocaD][strKlic] != DBNull.Value) && (DS.Tables[0].Rows[pocaD][strKlic].ToString().Length != 0)) { wb.Worksheets[WsPc].Cells[startWrite, 14].PutValue(System.Convert.ToDecimal(DS.Tables[0].Rows[pocaD][strKlic].ToString())); }
                                            strKlic = "V06_0"; wb.Worksheets[WsPc].Cells[startWrite, 15].SetStyle(styleBunky2); if ((DS.Tables[0].Rows[pocaD][strKlic] != null) && (DS.Tables[0].Rows[pocaD][strKlic] != DBNull.Value) && (DS.Tables[0].Rows[pocaD][strKlic].ToString().Length != 0)) { wb.Worksheets[WsPc].Cells[startWrite, 15].PutValue(System.Convert.ToDecimal(DS.Tables[0].Rows[pocaD][strKlic].ToString())); }
                                            strKlic = "V07_1"; wb.Worksheets[WsPc].Cells[startWrite, 16].SetStyle(styleBunky2); if ((DS.Tables[0].Rows[pocaD][strKlic] != null) && (DS.Tables[0].Rows[pocaD][strKlic] != DBNull.Value) && (DS.Tables[0].Rows[pocaD][strKlic].ToString().Length != 0)) { wb.Worksheets[WsPc].Cells[startWrite, 16].PutValue(System.Convert.ToDecimal(DS.Tables[0].Rows[pocaD][strKlic].ToString())); }
                                            strKlic = "V11_1"; wb.Worksheets[WsPc].Cells[startWrite, 17].SetStyle(styleBunky2); if ((DS.Tables[0].Rows[pocaD][strKlic] != null) && (DS.Tables[0].Rows[pocaD][strKlic] != DBNull.Value) && (DS.Tables[0].Rows[pocaD][strKlic].ToString().Length != 0)) { wb.Worksheets[WsPc].Cells[startWrite, 17].PutValue(System.Convert.ToDecimal(DS.Tables[0].Rows[pocaD][strKlic].ToString())); }
                                            // V17_0 is the last coded column of the preparation
                                            // section. A new preparation column needs matching
                                            // changes here, in both heading rows and in the column
                                            // 19 formula.
                                            strKlic = "V17_0"; wb.Worksheets[WsPc].Cells[startWrite, 18].SetStyle(styleBunky2); if ((DS.Tables[0].Rows[pocaD][strKlic] != null) && (DS.Tables[0].Rows[pocaD][strKlic] != DBNull.Value) && (DS.Tables[0].Rows[pocaD][strKlic].ToString().Length != 0)) { wb.Worksheets[WsPc].Cells[startWrite, 18].PutValue(System.Convert.ToDecimal(DS.Tables[0].Rows[pocaD][strKlic].ToString())); }
                                            // Preparation sum of this row: columns 6 to 18 on the
                                            // same row. The +1 turns the 0-based row into the
                                            // 1-based row used in the formula.
                                            wb.Worksheets[WsPc].Cells[startWrite, 19].SetStyle(styleBunky3); wb.Worksheets[WsPc].Cells[startWrite, 19].Formula = "=" + VratPismeno(7).ToString() + (startWrite + 1).ToString() + "+" + VratPismeno(8).ToString() + (startWrite + 1).ToString() + "+" + VratPismeno(9).ToString() + (startWrite + 1).ToString() + "+" + VratPismeno(10).ToString() + (startWrite + 1).ToString() + "+" + VratPismeno(11).ToString() + (startWrite + 1).ToString() + "+" + VratPismeno(12).ToString() + (startWrite + 1).ToString() + "+" + VratPismeno(13).ToString() + (startWrite + 1).ToString() + "+" + VratPismeno(14).ToString() + (startWrite + 1).ToString() + "+" + VratPismeno(15).ToString() + (startWrite + 1).ToString() + "+" + VratPismeno(16).ToString() + (startWrite + 1).ToString() + "+" + VratPismeno(17).ToString() + (startWrite + 1).ToString() + "+" + VratPismeno(18).ToString() + (startWrite + 1).ToString() + "+" + VratPismeno(19).ToString() + (startWrite + 1).ToString();

                                            // Worked example: a data row at 0-based row 6 gets
                                            // formulas on 1-based row 7. Column 19 adds columns 6
                                            // to 18 of row 7, column 22 adds columns 20 and 21,
                                            // and column 38 adds columns 19, 30 and 37.
                                            styleBunky2.Custom = nastavDesMista(0);
                                            styleBunky2.HorizontalAlignment = TextAlignmentType.Right;
                                            // The MPV services section reads two dataset columns,
                                            // V04_3 and V11_2, which column 22 then adds.
                                            strKlic = "V04_3"; wb.Worksheets[WsPc].Cells[startWrite, 20].SetStyle(styleBunky2); if ((DS.Tables[0].Rows[pocaD][strKlic] != null) && (DS.Tables[0].Rows[pocaD][strKlic] != DBNull.Value) && (DS.Tables[0].Rows[pocaD][strKlic].ToString().Length != 0)) { wb.Worksheets[WsPc].Cells[startWrite, 20].PutValue(System.Convert.ToDecimal(DS.Tables[0].Rows[pocaD][strKlic].ToString())); }
                                            strKlic = "V11_2"; wb.Worksheets[WsPc].Cells[startWrite, 21].SetStyle(styleBunky2); if ((DS.Tables[0].Rows[pocaD][strKlic] != null) && (DS.Tables[0].Rows[pocaD][strKlic] != DBNull.Value) && (DS.Tables[0].Rows[pocaD][strKlic].ToString().Length != 0)) { wb.Worksheets[WsPc].Cells[startWrite, 21].PutValue(System.Convert.ToDecimal(DS.Tables[0].Rows[pocaD][strKlic].ToString())); }
                                            // MPV services sum: columns 20 and 21 of this row.
                                            wb.Worksheets[WsPc].Cells[startWrite, 22].SetStyle(styleBunky3); wb.Worksheets[WsPc].Cells[startWrite, 22].Formula = "=" + VratPismeno(21).ToString() + (startWrite + 1).ToString() + "+" + VratPismeno(22).ToString() + (startWrite + 1).ToString();

                                            styleBunky2.Custom = nastavDesMista(0);
                                            styleBunky2.HorizontalAlignment = TextAlignmentType.Right;
                                            // The purchase section reads five dataset columns,
                                            // V00_0, V08_0, V13_0, V15_0 and V16_0, into columns
                                            // 23 to 27 in that order.
                                            strKlic = "V00_0"; wb.Worksheets[WsPc].Cells[startWrite, 23].SetStyle(styleBunky2); if ((DS.Tables[0].Rows[pocaD][strKlic] != null) && (DS.Tables[0].Rows[pocaD][strKlic] != DBNull.Value) && (DS.Tables[0].Rows[pocaD][strKlic].ToString().Length != 0)) { wb.Worksheets[WsPc].Cells[startWrite, 23].PutValue(System.Convert.ToDecimal(DS.Tables[0].Rows[pocaD][strKlic].ToString())); }
                                            strKlic = "V08_0"; wb.Worksheets[WsPc].Cells[startWrite, 24].SetStyle(styleBunky2); if ((DS.Tables[0].Rows[pocaD][strKlic] != null) && (DS.Tables[0].Rows[pocaD][strKlic] != DBNull.Value) && (DS.Tables[0].Rows[pocaD][strKlic].ToString().Length != 0)) { wb.Worksheets[WsPc].Cells[startWrite, 24].PutValue(System.Convert.ToDecimal(DS.Tables[0].Rows[pocaD][strKlic].ToString())); }
                                            strKlic = "V13_0"; wb.Worksheets[WsPc].Cells[startWrite, 25].SetStyle(styleBunky2); if ((DS.Tables[0].Rows[pocaD][strKlic] != null) && (DS.Tables[0].Rows[pocaD][strKlic] != DBNull.Value) && (DS.Tables[0].Rows[pocaD][strKlic].ToString().Length != 0)) { wb.Worksheets[WsPc].Cells[startWrite, 25].PutValue(System.Convert.ToDecimal(DS.Tables[0].Rows[pocaD][strKlic].ToString())); }
                                            strKlic = "V15_0"; wb.Worksheets[WsPc].Cells[startWrite, 26].SetStyle(styleBunky2); if ((DS.Tables[0].Rows[pocaD][strKlic] != null) && (DS.Tables[0].Rows[pocaD][strKlic] != DBNull.Value) && (DS.Tables[0].Rows[pocaD][strKlic].ToString().Length != 0)) { wb.Worksheets[WsPc].Cells[startWrite, 26].PutValue(System.Convert.ToDecimal(DS.Tables[0].Rows[pocaD][strKlic].ToString())); }
                                            strKlic = "V16_0"; wb.Worksheets[WsPc].Cells[startWrite, 27].SetStyle(styleBunky2); if ((DS.Tables[0].Rows[pocaD][strKlic] != null) && (DS.Tables[0].Rows[pocaD][strKlic] != DBNull.Value) && (DS.Tables[0].Rows[pocaD][strKlic].ToString().Length != 0)) { wb.Worksheets[WsPc].Cells[startWrite, 27].PutValue(System.Convert.ToDecimal(DS.Tables[0].Rows[pocaD][strKlic].ToString())); }
                                            // Purchases sum: columns 23 to 27 of this row.
                                            wb.Worksheets[WsPc].Cells[startWrite, 28].SetStyle(styleBunky3); wb.Worksheets[WsPc].Cells[startWrite, 28].Formula = "=" + VratPismeno(24).ToString() + (startWrite + 1).ToString() + "+" + VratPismeno(25).ToString() + (startWrite + 1).ToString() + "+" + VratPismeno(26).ToString() + (startWrite + 1).ToString() + "+" + VratPismeno(27).ToString() + (startWrite + 1).ToString() + "+" + VratPismeno(28).ToString() + (startWrite + 1).ToString();

                                            styleBunky2.Custom = nastavDesMista(0);
                                            styleBunky2.HorizontalAlignment = TextAlignmentType.Right;
                                            // Rent is the only value between the purchase and
                                            // construction sections and has no sum column. It goes
                                            // straight into the MPV total in column 30.
                                            strKlic = "V02_0"; wb.Worksheets[WsPc].Cells[startWrite, 29].SetStyle(styleBunky2); if ((DS.Tables[0].Rows[pocaD][strKlic] != null) && (DS.Tables[0].Rows[pocaD][strKlic] != DBNull.Value) && (DS.Tables[0].Rows[pocaD][strKlic].ToString().Length != 0)) { wb.Worksheets[WsPc].Cells[startWrite, 29].PutValue(System.Convert.ToDecimal(DS.Tables[0].Rows[pocaD][strKlic].ToString())); }

                                            styleBunky2.Custom = nastavDesMista(0);
                                            styleBunky2.HorizontalAlignment = TextAlignmentType.Right;
                                            // MPV total: the MPV services sum (col 22), the
                                            // purchases sum (col 28) and rent (col 29). This
                                            // matches the heading P02+V01+V02.
                                            wb.Worksheets[WsPc].Cells[startWrite, 30].SetStyle(styleBunky3); wb.Worksheets[WsPc].Cells[startWrite, 30].Formula = "=" + VratPismeno(23).ToString() + (startWrite + 1).ToString() + "+" + VratPismeno(29).ToString() + (startWrite + 1).ToString() + "+" + VratPismeno(30).ToString() + (startWrite + 1).ToString();

                                            styleBunky2.Custom = nastavDesMista(0);
                                            styleBunky2.HorizontalAlignment = TextAlignmentType.Right;
                                            strKlic = "V01_2"; wb.Worksheets[WsPc].Cells[startWrite, 31].SetStyle(styleBunky2); if ((DS.Tables[0].Rows[pocaD][strKlic] != null) && (DS.Tables[0].Rows[pocaD][strKlic] != DBNull.Value) && (DS.Tables[0].Rows[pocaD][strKlic].ToString().Length != 0)) { wb.Worksheets[WsPc].Cells[startWrite, 31].PutValue(System.Convert.ToDecimal(DS.Tables[0].Rows[pocaD][strKlic].ToString())); }
                                            strKlic = "V01_3"; wb.Worksheets[WsPc].Cells[startWrite, 32].SetStyle(styleBunky2); if ((DS.Tables[0].Rows[pocaD][strKlic] != null) && (DS.Tables[0].Rows[pocaD][strKlic] != DBNull.Value) && (DS.Tables[0].Rows[pocaD][strKlic].ToString().Length != 0)) { wb.Worksheets[WsPc].Cells[startWrite, 32].PutValue(System.Convert.ToDecimal(DS.Tables[0].Rows[pocaD][strKlic].ToString())); }
                                            strKlic = "V01_4"; wb.Worksheets[WsPc].Cells[startWrite, 33].SetStyle(styleBunky2); if ((DS.Tables[0].Rows[pocaD][strKlic] != null) && (DS.Tables[0].Rows[pocaD][strKlic] != DBNull.Value) && (DS.Tables[0].Rows[pocaD][strKlic].ToString().Length != 0)) { wb.Worksheets[WsPc].Cells[startWrite, 33].PutValue(System.Convert.ToDecimal(DS.Tables[0].Rows[pocaD][strKlic].ToString())); }
                                            strKlic = "V07_2"; wb.Worksheets[WsPc].Cells[startWrite, 34].SetStyle(styleBunky2); if ((DS.Tables[0].Rows[pocaD][strKlic] != null) && (DS.Tables[0].Rows[pocaD][strKlic] != DBNull.Value) && (DS.Tables[0].Rows[pocaD][strKlic].ToString().Length != 0)) { wb.Worksheets[WsPc].Cells[startWrite, 34].PutValue(System.Convert.ToDecimal(DS.Tables[0].Rows[pocaD][strKlic].ToString())); }
                                            strKlic = "V09_0"; wb.Worksheets[WsPc].Cells[startWrite, 35].SetStyle(styleBunky2); if ((DS.Tables[0].Rows[pocaD][strKlic] != null) && (DS.Tables[0].Rows[pocaD][strKlic] != DBNull.Value) && (DS.Tables[0].Rows[pocaD][strKlic].ToString().Length != 0)) { wb.Worksheets[WsPc].Cells[startWrite, 35].PutValue(System.Convert.ToDecimal(DS.Tables[0].Rows[pocaD][strKlic].ToString())); }
                                            // V12_0 is the last value read from the record. A new
                                            // construction column needs matching changes here, in
                                            // both heading rows and in the column 37 formula.
                                            strKlic = "V12_0"; wb.Worksheets[WsPc].Cells[startWrite, 36].SetStyle(styleBunky2); if ((DS.Tables[0].Rows[pocaD][strKlic] != null) && (DS.Tables[0].Rows[pocaD][strKlic] != DBNull.Value) && (DS.Tables[0].Rows[pocaD][strKlic].ToString().Length != 0)) { wb.Worksheets[WsPc].Cells[startWrite, 36].PutValue(System.Convert.ToDecimal(DS.Tables[0].Rows[pocaD][strKlic].ToString())); }
                                            // Construction sum: columns 31 to 36 of this row.
                                            wb.Worksheets[WsPc].Cells[startWrite, 37].SetStyle(styleBunky3); wb.Worksheets[WsPc].Cells[startWrite, 37].Formula = "=" + VratPismeno(32).ToString() + (startWrite + 1).ToString() + "+" + VratPismeno(33).ToString() + (startWrite + 1).ToString() + "+" + VratPismeno(34).ToString() + (startWrite + 1).ToString() + "+" + VratPismeno(35).ToString() + (startWrite + 1).ToString() + "+" + VratPismeno(36).ToString() + (startWrite + 1).ToString() + "+" + VratPismeno(37).ToString() + (startWrite + 1).ToString();

                                            styleBunky2.Custom = nastavDesMista(0);
                                            styleBunky2.HorizontalAlignment = TextAlignmentType.Right;
                                            // Row total: the preparation sum (col 19), the MPV
                                            // total (col 30) and the construction sum (col 37).
                                            // Adding any other column here would count its amounts
                                            // twice.
                                            wb.Worksheets[WsPc].Cells[startWrite, 38].SetStyle(styleBunky2); wb.Worksheets[WsPc].Cells[startWrite, 38].Formula = "=" + VratPismeno(20).ToString() + (startWrite + 1).ToString() + "+" + VratPismeno(31).ToString() + (startWrite + 1).ToString() + "+" + VratPismeno(38).ToString() + (startWrite + 1).ToString();
                                        }
                                    // Also runs on the extra pass, so after the loop startWrite
                                    // points to the grand total row.
                                    startWrite++;
                                    // The current route number becomes the one the next record is
                                    // compared against.
                                    aktualni_tah_c = referenced_tah_č;
                                }

                                //celkové SUMY
                                styleBunky5.ForegroundColor = zluteFoton;

                                styleBunky5.HorizontalAlignment = TextAlignmentType.Left;
                                // The grand-total row uses the same label layout as the sum rows
                                // in the loop: the cell is styled, merged over columns 1 to 5,
                                // then framed.
                                wb.Worksheets[WsPc].Cells[startWrite, 1].SetStyle(styleBunky5);
                                wb.Worksheets[WsPc].Cells.Merge(startWrite, 1, 1, 5, false);
                                // The grand total adds only the road-type total rows, never the
                                // data rows or route-group subtotals.
                                wb.Worksheets[WsPc].Cells[startWrite, 1].PutValue("SPOLU Diaľnice + Rýchlostné cesty + YT");
                                // This row is written once, at the row startWrite reached after
                                // the extra pass. Two empty rows lie above it: the gap after the
                                // last road-type total, and the row skipped by that pass's final
                                // increment. In the example, the R total sits at row 15, rows 16
                                // and 17 stay empty, and this row is 18.
                                Aspose.Cells.Range objAspRange_podsum91 = worksheetPlanPripraveStavby.Cells.CreateRange(startWrite, 1, 1, 5);
                                objAspRange_podsum91.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
                                objAspRange_podsum91.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
                                objAspRange_podsum91.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
                                objAspRange_podsum91.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);

                                // In the D1, D1, D2, R1 example, the road-type totals stored 12
                                // and 16. Each grand-total formula is built from those two rows
                                // and the column letter.
                                styleBunky5.Custom = nastavDesMista(0);
                                styleBunky5.HorizontalAlignment = TextAlignmentType.Right;
                                wb.Worksheets[WsPc].Cells[startWrite, 6].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 6].Formula = VratRetezecBunek(_VratRetezecSUMSPOLUDalesi, _VratRetezecSUMSPOLUDalesi_i, VratPismeno(7));
                                wb.Worksheets[WsPc].Cells[startWrite, 7].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 7].Formula = VratRetezecBunek(_VratRetezecSUMSPOLUDalesi, _VratRetezecSUMSPOLUDalesi_i, VratPismeno(8));
                                wb.Worksheets[WsPc].Cells[startWrite, 8].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 8].Formula = VratRetezecBunek(_VratRetezecSUMSPOLUDalesi, _VratRetezecSUMSPOLUDalesi_i, VratPismeno(9));
                                wb.Worksheets[WsPc].Cells[startWrite, 9].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 9].Formula = VratRetezecBunek(_VratRetezecSUMSPOLUDalesi, _VratRetezecSUMSPOLUDalesi_i, VratPismeno(10));
                                wb.Worksheets[WsPc].Cells[startWrite, 10].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 10].Formula = VratRetezecBunek(_VratRetezecSUMSPOLUDalesi, _VratRetezecSUMSPOLUDalesi_i, VratPismeno(11));
                                wb.Worksheets[WsPc].Cells[startWrite, 11].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 11].Formula = VratRetezecBunek(_VratRetezecSUMSPOLUDalesi, _VratRetezecSUMSPOLUDalesi_i, VratPismeno(12));
                                wb.Worksheets[WsPc].Cells[startWrite, 12].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 12].Formula = VratRetezecBunek(_VratRetezecSUMSPOLUDalesi, _VratRetezecSUMSPOLUDalesi_i, VratPismeno(13));
                                wb.Worksheets[WsPc].Cells[startWrite, 13].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 13].Formula = VratRetezecBunek(_VratRetezecSUMSPOLUDalesi, _VratRetezecSUMSPOLUDalesi_i, VratPismeno(14));
                                wb.Worksheets[WsPc].Cells[startWrite, 14].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 14].Formula = VratRetezecBunek(_VratRetezecSUMSPOLUDalesi, _VratRetezecSUMSPOLUDalesi_i, VratPismeno(15));
                                wb.Worksheets[WsPc].Cells[startWrite, 15].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 15].Formula = VratRetezecBunek(_VratRetezecSUMSPOLUDalesi, _VratRetezecSUMSPOLUDalesi_i, VratPismeno(16));
                                wb.Worksheets[WsPc].Cells[startWrite, 16].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 16].Formula = VratRetezecBunek(_VratRetezecSUMSPOLUDalesi, _VratRetezecSUMSPOLUDalesi_i, VratPismeno(17));
                                wb.Worksheets[WsPc].Cells[startWrite, 17].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 17].Formula = VratRetezecBunek(_VratRetezecSUMSPOLUDalesi, _VratRetezecSUMSPOLUDalesi_i, VratPismeno(18));
                                wb.Worksheets[WsPc].Cells[startWrite, 18].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 18].Formula = VratRetezecBunek(_VratRetezecSUMSPOLUDalesi, _VratRetezecSUMSPOLUDalesi_i, VratPismeno(19));
                                // The label names three road types, but the formulas add every
                                // road-type total recorded in _VratRetezecSUMSPOLUDalesi,
                                // including the Z totals and the generic ones.
                                wb.Worksheets[WsPc].Cells[startWrite, 19].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 19].Formula = VratRetezecBunek(_VratRetezecSUMSPOLUDalesi, _VratRetezecSUMSPOLUDalesi_i, VratPismeno(20));

                                styleBunky5.Custom = nastavDesMista(0);
                                styleBunky5.HorizontalAlignment = TextAlignmentType.Right;
                                wb.Worksheets[WsPc].Cells[startWrite, 20].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 20].Formula = VratRetezecBunek(_VratRetezecSUMSPOLUDalesi, _VratRetezecSUMSPOLUDalesi_i, VratPismeno(21));
                                wb.Worksheets[WsPc].Cells[startWrite, 21].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 21].Formula = VratRetezecBunek(_VratRetezecSUMSPOLUDalesi, _VratRetezecSUMSPOLUDalesi_i, VratPismeno(22));
                                wb.Worksheets[WsPc].Cells[startWrite, 22].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 22].Formula = VratRetezecBunek(_VratRetezecSUMSPOLUDalesi, _VratRetezecSUMSPOLUDalesi_i, VratPismeno(23));

                                styleBunky5.Custom = nastavDesMista(0);
                                styleBunky5.HorizontalAlignment = TextAlignmentType.Right;
                                wb.Worksheets[WsPc].Cells[startWrite, 23].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 23].Formula = VratRetezecBunek(_VratRetezecSUMSPOLUDalesi, _VratRetezecSUMSPOLUDalesi_i, VratPismeno(24));
                                wb.Worksheets[WsPc].Cells[startWrite, 24].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 24].Formula = VratRetezecBunek(_VratRetezecSUMSPOLUDalesi, _VratRetezecSUMSPOLUDalesi_i, VratPismeno(25));
                                wb.Worksheets[WsPc].Cells[startWrite, 25].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 25].Formula = VratRetezecBunek(_VratRetezecSUMSPOLUDalesi, _VratRetezecSUMSPOLUDalesi_i, VratPismeno(26));
                                wb.Worksheets[WsPc].Cells[startWrite, 26].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 26].Formula = VratRetezecBunek(_VratRetezecSUMSPOLUDalesi, _VratRetezecSUMSPOLUDalesi_i, VratPismeno(27));
                                wb.Worksheets[WsPc].Cells[startWrite, 27].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 27].Formula = VratRetezecBunek(_VratRetezecSUMSPOLUDalesi, _VratRetezecSUMSPOLUDalesi_i, VratPismeno(28));
                                wb.Worksheets[WsPc].Cells[startWrite, 28].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 28].Formula = VratRetezecBunek(_VratRetezecSUMSPOLUDalesi, _VratRetezecSUMSPOLUDalesi_i, VratPismeno(29));

                                styleBunky5.Custom = nastavDesMista(0);
                                styleBunky5.HorizontalAlignment = TextAlignmentType.Right;
                                wb.Worksheets[WsPc].Cells[startWrite, 29].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 29].Formula = VratRetezecBunek(_VratRetezecSUMSPOLUDalesi, _VratRetezecSUMSPOLUDalesi_i, VratPismeno(30));

                                styleBunky5.Custom = nastavDesMista(0);
                                styleBunky5.HorizontalAlignment = TextAlignmentType.Right;
                                wb.Worksheets[WsPc].Cells[startWrite, 30].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 30].Formula = VratRetezecBunek(_VratRetezecSUMSPOLUDalesi, _VratRetezecSUMSPOLUDalesi_i, VratPismeno(31));

                                styleBunky5.Custom = nastavDesMista(0);
                                styleBunky5.HorizontalAlignment = TextAlignmentType.Right;
                                wb.Worksheets[WsPc].Cells[startWrite, 31].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 31].Formula = VratRetezecBunek(_VratRetezecSUMSPOLUDalesi, _VratRetezecSUMSPOLUDalesi_i, VratPismeno(32));
                                wb.Worksheets[WsPc].Cells[startWrite, 32].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 32].Formula = VratRetezecBunek(_VratRetezecSUMSPOLUDalesi, _VratRetezecSUMSPOLUDalesi_i, VratPismeno(33));
                                wb.Worksheets[WsPc].Cells[startWrite, 33].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 33].Formula = VratRetezecBunek(_VratRetezecSUMSPOLUDalesi, _VratRetezecSUMSPOLUDalesi_i, VratPismeno(34));
                                wb.Worksheets[WsPc].Cells[startWrite, 34].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 34].Formula = VratRetezecBunek(_VratRetezecSUMSPOLUDalesi, _VratRetezecSUMSPOLUDalesi_i, VratPismeno(35));
                                wb.Worksheets[WsPc].Cells[startWrite, 35].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 35].Formula = VratRetezecBunek(_VratRetezecSUMSPOLUDalesi, _VratRetezecSUMSPOLUDalesi_i, VratPismeno(36));
                                wb.Worksheets[WsPc].Cells[startWrite, 36].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 36].Formula = VratRetezecBunek(_VratRetezecSUMSPOLUDalesi, _VratRetezecSUMSPOLUDalesi_i, VratPismeno(37));
                                wb.Worksheets[WsPc].Cells[startWrite, 37].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 37].Formula = VratRetezecBunek(_VratRetezecSUMSPOLUDalesi, _VratRetezecSUMSPOLUDalesi_i, VratPismeno(38));

                                styleBunky5.Custom = nastavDesMista(0);
                                styleBunky5.HorizontalAlignment = TextAlignmentType.Right;
                                // After the last formula, startWrite still points at the
                                // grand-total row. It is not advanced, and the outline below
                                // measures its height from it.
                                wb.Worksheets[WsPc].Cells[startWrite, 38].SetStyle(styleBunky5); wb.Worksheets[WsPc].Cells[startWrite, 38].Formula = VratRetezecBunek(_VratRetezecSUMSPOLUDalesi, _VratRetezecSUMSPOLUDalesi_i, VratPismeno(39));

                                // Freezes the six header rows above row index 6 and the narrow
                                // spacer column 0, so headings stay visible while scrolling.
                                worksheetPlanPripraveStavby.FreezePanes("A7", 6, 1);

                                #region šířky sloupců
                                // Column 0 is kept almost invisible as a margin. The table starts
                                // in column 1.
                                wb.Worksheets[0].Cells.SetColumnWidth(0, 0.5);
                                // Columns 1 to 4 hold short keys under rotated headings, so widths
                                // between 5 and 7.5 are enough.
                                wb.Worksheets[0].Cells.SetColumnWidth(1, 5.0);
                                wb.Worksheets[0].Cells.SetColumnWidth(2, 5.5);
                                wb.Worksheets[0].Cells.SetColumnWidth(3, 7.5);
                                wb.Worksheets[0].Cells.SetColumnWidth(4, 5.0);
                                // Column 5 holds the record names and is by far the widest column.
                                wb.Worksheets[0].Cells.SetColumnWidth(5, 50.0);
                                // All amount and sum columns, 6 to 38, share one width of 20.
                                wb.Worksheets[0].Cells.SetColumnWidth(6, 20.0);
                                wb.Worksheets[0].Cells.SetColumnWidth(7, 20.0);
                                wb.Worksheets[0].Cells.SetColumnWidth(8, 20.0);
                                wb.Worksheets[0].Cells.SetColumnWidth(9, 20.0);
                                wb.Worksheets[0].Cells.SetColumnWidth(10, 20.0);
                                wb.Worksheets[0].Cells.SetColumnWidth(11, 20.0);
                                wb.Worksheets[0].Cells.SetColumnWidth(12, 20.0);
                                wb.Worksheets[0].Cells.SetColumnWidth(13, 20.0);
                                wb.Worksheets[0].Cells.SetColumnWidth(14, 20.0);
                                wb.Worksheets[0].Cells.SetColumnWidth(15, 20.0);
                                wb.Worksheets[0].Cells.SetColumnWidth(16, 20.0);
                                wb.Worksheets[0].Cells.SetColumnWidth(17, 20.0);
                                wb.Worksheets[0].Cells.SetColumnWidth(18, 20.0);
                                wb.Worksheets[0].Cells.SetColumnWidth(19, 20.0);
                                wb.Worksheets[0].Cells.SetColumnWidth(20, 20.0);
                                wb.Worksheets[0].Cells.SetColumnWidth(21, 20.0);
                                wb.Worksheets[0].Cells.SetColumnWidth(22, 20.0);
                                wb.Worksheets[0].Cells.SetColumnWidth(23, 20.0);
                                wb.Worksheets[0].Cells.SetColumnWidth(24, 20.0);
                                wb.Worksheets[0].Cells.SetColumnWidth(25, 20.0);
                                wb.Worksheets[0].Cells.SetColumnWidth(26, 20.0);
                                wb.Worksheets[0].Cells.SetColumnWidth(27, 20.0);
                                wb.Worksheets[0].Cells.SetColumnWidth(28, 20.0);
                                wb.Worksheets[0].Cells.SetColumnWidth(29, 20.0);
                                wb.Worksheets[0].Cells.SetColumnWidth(30, 20.0);
                                wb.Worksheets[0].Cells.SetColumnWidth(31, 20.0);
                                wb.Worksheets[0].Cells.SetColumnWidth(32, 20.0);
                                wb.Worksheets[0].Cells.SetColumnWidth(33, 20.0);
                                wb.Worksheets[0].Cells.SetColumnWidth(34, 20.0);
                                wb.Worksheets[0].Cells.SetColumnWidth(35, 20.0);
                                wb.Worksheets[0].Cells.SetColumnWidth(36, 20.0);
                                wb.Worksheets[0].Cells.SetColumnWidth(37, 20.0);
                                wb.Worksheets[0].Cells.SetColumnWidth(38, 20.0);
                                #endregion
                                #region výšky řádků
                                // Row 0 is a thin spacer, and row 4 is tall enough for the rotated
                                // headings.
                                wb.Worksheets[0].Cells.SetRowHeight(0, 6);
                                // Rows 1 and 2 keep a normal line height, and row 3 is a little
                                // taller for the sub-headings.
                                wb.Worksheets[0].Cells.SetRowHeight(1, 15);
                                wb.Worksheets[0].Cells.SetRowHeight(2, 15);
                                wb.Worksheets[0].Cells.SetRowHeight(3, 23.5);
                                wb.Worksheets[0].Cells.SetRowHeight(4, 60);
                                // Row 5 holds only the short codes. The heights of data and sum
                                // rows are not set here.
                                wb.Worksheets[0].Cells.SetRowHeight(5, 15);
                                #endregion

                                // The outline starts at the heading row 4. Its height is derived
                                // from startWrite, so it has to be computed after the grand total
                                // row has been placed.
                                Aspose.Cells.Range objAspRange_secti = worksheetPlanPripraveStavby.Cells.CreateRange(4, 1, (startWrite - 5), 38);
                                // The range starts at row 4 and column 1 and spans 38 columns, so
                                // its right edge is column 38, the grand-total column.
                                objAspRange_secti.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
                                objAspRange_secti.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
                                objAspRange_secti.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
                                objAspRange_secti.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
                                #endregion

                                // With an empty path nothing is saved or opened, although the
                                // sheet was built.
                                if (filepath != string.Empty)
                                {
                                    // Saving and opening sit in separate try blocks, so a failure
                                    // in one still lets the other run.
                                    try
                                    {
                                        //Zápis do souboru
                                        switch (typ)
                                        {
                                            // The dialog's filter index picks the format: 1 xls, 2
                                            // xlsx, 3 ods. Any other value falls back to xls.
                                            case 1:
                                                //xls
                                                wb.Save(filepath, new XlsSaveOptions(SaveFormat.Excel97To2003));
                                                break;
                                            case 2:
                                                //xlsx
                                                wb.Save(filepath, new XlsSaveOptions(SaveFormat.Xlsx));
                                                break;
                                            case 3:
                                                //ods
                                                wb.Save(filepath, SaveFormat.ODS);
                                                break;
                                            default:
                                                //výchozí xls
                                                wb.Save(filepath, new XlsSaveOptions(SaveFormat.Excel97To2003));
                                                break;
                                        }
                                    }
                                    catch
                                    {
                                        // A failed save is only reported. The code still goes on
                                        // to try to open the path below.
                                        MessageBox.Show(StringResource.GetString("strUlozSouboruSelhalo"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                    }
                                    // Opens the file with whatever application the system links to
                                    // its extension.
                                    try
                                    {
                                        //Spuštění aplikace MS Excel
                                        System.Diagnostics.Process.Start(filepath);
                                    }
                                    catch
                                    {
                                     // If the save failed and no earlier file exists at filepath,
                                     // opening fails too, and the user sees both messages. Both
                                     // texts come from StringResource keys.
                                     MessageBox.Show(StringResource.GetString("strOtevreniSouboruvMSExcelSelhalo"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
