/*
 * Turns a DataSet into a one-sheet Aspose.Cells workbook with a title row, a header row of twelve
 * month labels plus a total column, and one body row per record of the XLS_vypocty table, then
 * saves it and opens it. The Parametry table and the table at index 1 decide whether the export
 * runs at all. XLS_info supplies the title text, row 0 of XLS_mesice the month labels, and
 * XLS_vypocty the year and month values. The Style objects are built once and then changed between
 * SetStyle calls, so the order of those changes decides which borders each cell gets. Row 0 and
 * column 0 are narrow spacers, so the table starts at B2.
 */
using static AspeClient.Tools.SdileneObjekty;
using AspeSdilene;
using Aspose.Cells;
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {
        /// <summary>
        /// Every outcome reaches the user as a saved and opened file or as a message box; nothing
        /// is returned. Besides the gate checks, the DataSet must hold an XLS_info table with a row
        /// 0 column "stavba", an XLS_mesice table with a row 0 carrying columns mesic_01 to
        /// mesic_12, and an XLS_vypocty table with "rok" and mesic_01 to mesic_12. These tables and
        /// rows are read without further checks.
        /// </summary>
        public void Rekap_cerp_polozek_TELDAREL(DataSet ds)
        {

            // The export runs only for the report class "AspeClient.RecapTeldarelCerpaniReport" and only when the
            // table at index 1 has rows. Anything else shows the no-data message and returns
            // without opening the dialog.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[1] != null && ds.Tables[1].Rows.Count > 0 && ds.Tables["Parametry"].Rows[0]["Trida_sestavy"].ToString() == "AspeClient.RecapTeldarelCerpaniReport")
            {
                string fileName = "";
                // FilterIndex is set before the dialog is shown, so it opens preselected on 2, the
                // value the save switch below treats as XLSX.
                TiskyExcel.frmTiskyExcel_ASPOSE Dialog = new TiskyExcel.frmTiskyExcel_ASPOSE();
                Dialog.FilterIndex = 2;
                // Any result other than OK skips the whole build and save, and shows no message.
                if (Dialog.ShowDialog() == DialogResult.OK)
                {
                    // Path and filter index are read only after OK. bfilterindex later picks the
                    // save format independently of the file's extension.
                    fileName = Dialog.Path;
                    int bfilterindex = Dialog.FilterIndex;
                    if (ModulASPESpravce.developer)
                    {
                        // In developer mode the chosen path is replaced by a fixed .xlsx name in
                        // developer_dir, and the format is forced to 2 so that the XLSX format
                        // matches that extension.
                        fileName = fileName = ModulASPESpravce.developer_dir + "\\RekapCerp-TELDAREL.xlsx"; bfilterindex = 2;
                    }
                    // Only this first worksheet of the new workbook is written to.
                    Workbook aspWorkbook = new Workbook();
                    Worksheet aspWorksheet = aspWorkbook.Worksheets[0];


                    // Nastav_licenci_ASPOSE runs before any cell is styled or filled and before
                    // the workbook is saved.
                    Nastav_licenci_ASPOSE();
                    // Both "light" colours are RGB 255,255,255, which is white. lightorange fills
                    // the title and lightgreen fills the body cells. orange (141,180,226) fills
                    // the month headers and the SPOLU header, and green (197,217,241) fills the
                    // first-column cells.
                    Color lightgreen = System.Drawing.Color.FromArgb(255, 255, 255);
                    Color lightorange = System.Drawing.Color.FromArgb(255, 255, 255);
                    Color orange = System.Drawing.Color.FromArgb(141, 180, 226);
                    Color green = System.Drawing.Color.FromArgb(197, 217, 241);

                    // Title style: 11 pt bold Arial, centred both ways, solid white fill, and no
                    // borders set.
                    Style nadpisstyl = new Style();
                    nadpisstyl.Font.Size = 11;
                    nadpisstyl.Pattern = BackgroundType.Solid;
                    nadpisstyl.ForegroundColor = lightorange;
                    nadpisstyl.Font.IsBold = true;
                    nadpisstyl.Font.Name = "Arial";
                    nadpisstyl.VerticalAlignment = TextAlignmentType.Center;
                    nadpisstyl.HorizontalAlignment = TextAlignmentType.Center;

                    // Month-header style: 9 pt bold, wrapped, with medium top and bottom borders
                    // and no side borders. Its side borders are switched on only around the SPOLU
                    // cell further down.
                    Style hlavstyl = new Style();
                    hlavstyl.Font.Size = 9;
                    hlavstyl.Font.IsBold = true;
                    hlavstyl.HorizontalAlignment = TextAlignmentType.Center;
                    hlavstyl.Font.Name = "Arial";
                    hlavstyl.Pattern = BackgroundType.Solid;
                    hlavstyl.ForegroundColor = orange;
                    hlavstyl.IsTextWrapped = true;
                    hlavstyl.VerticalAlignment = TextAlignmentType.Center;
                    hlavstyl.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Medium;
                    hlavstyl.Borders[BorderType.TopBorder].Color = System.Drawing.Color.Black;
                    hlavstyl.Borders[BorderType.LeftBorder].Color = System.Drawing.Color.Black;
                    hlavstyl.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.None;
                    hlavstyl.Borders[BorderType.RightBorder].Color = System.Drawing.Color.Black;
                    hlavstyl.Borders[BorderType.RightBorder].LineStyle = CellBorderType.None;
                    hlavstyl.Borders[BorderType.BottomBorder].Color = System.Drawing.Color.Black;
                    hlavstyl.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Medium;

                    // First-column style, used for the header corner and every year cell. Its
                    // medium top border is dropped by the loop from the second body row on, and
                    // its bottom border is thin.
                    Style hlavstylZ = new Style();
                    hlavstylZ.Font.Size = 9;
                    hlavstylZ.Font.IsBold = true;
                    hlavstylZ.HorizontalAlignment = TextAlignmentType.Center;
                    hlavstylZ.Font.Name = "Arial";
                    hlavstylZ.Pattern = BackgroundType.Solid;
                    hlavstylZ.ForegroundColor = green;
                    hlavstylZ.IsTextWrapped = true;
                    hlavstylZ.VerticalAlignment = TextAlignmentType.Center;
                    hlavstylZ.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Medium;
                    hlavstylZ.Borders[BorderType.TopBorder].Color = System.Drawing.Color.Black;
                    hlavstylZ.Borders[BorderType.LeftBorder].Color = System.Drawing.Color.Black;
                    hlavstylZ.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.None;
                    hlavstylZ.Borders[BorderType.RightBorder].Color = System.Drawing.Color.Black;
                    hlavstylZ.Borders[BorderType.RightBorder].LineStyle = CellBorderType.None;
                    hlavstylZ.Borders[BorderType.BottomBorder].Color = System.Drawing.Color.Black;
                    hlavstylZ.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Thin;
                    hlavstylZ.Custom = nastavDesMista(0);

                    // Body-cell style: 9 pt regular Arial, right-aligned, not wrapped, white fill,
                    // with only a thin bottom border. The loop adds thin side borders just for the
                    // total cell in column 14 and then puts this state back.
                    Style bunstyl = new Style();
                    bunstyl.Font.Size = 9;
                    bunstyl.Font.IsBold = false;
                    bunstyl.HorizontalAlignment = TextAlignmentType.Right;
                    bunstyl.Font.Name = "Arial";
                    bunstyl.Pattern = BackgroundType.Solid;
                    bunstyl.ForegroundColor = lightgreen;
                    bunstyl.IsTextWrapped = false;
                    bunstyl.VerticalAlignment = TextAlignmentType.Center;
                    bunstyl.BackgroundColor = lightgreen;

                    bunstyl.Custom = nastavDesMista(2);
                    bunstyl.Borders[BorderType.TopBorder].LineStyle = CellBorderType.None;
                    bunstyl.Borders[BorderType.TopBorder].Color = System.Drawing.Color.Black;
                    bunstyl.Borders[BorderType.LeftBorder].Color = System.Drawing.Color.Black;
                    bunstyl.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.None;
                    bunstyl.Borders[BorderType.RightBorder].Color = System.Drawing.Color.Black;
                    bunstyl.Borders[BorderType.RightBorder].LineStyle = CellBorderType.None;
                    bunstyl.Borders[BorderType.BottomBorder].Color = System.Drawing.Color.Black;
                    bunstyl.Borders[BorderType.BottomBorder].LineStyle =CellBorderType.Thin;
                    bunstyl.Custom = nastavDesMista(2);
                    // SQL holds a DataTable column name, not a query. It is reused as the key for
                    // each month column.
                    String SQL;


                    // radek is the current zero-based sheet row. It is incremented before the
                    // title is written, so row 0 stays empty as the 6-point spacer set at the end.
                    int radek = 0;
                    String stavba = " ";
                    // The title falls back to a single space when "stavba" is null, DBNull or
                    // empty. For example, an empty value makes the title bracket read "[ ]".
                    if (ds.Tables["XLS_info"].Rows[0]["stavba"] != null && ds.Tables["XLS_info"].Rows[0]["stavba"] != DBNull.Value && ds.Tables["XLS_info"].Rows[0]["stavba"].ToString().Length != 0)
                        stavba = ds.Tables["XLS_info"].Rows[0]["stavba"].ToString();

                    // Title row (index 1). The text goes into column 1, where the merge of 14
                    // columns starts, which is columns 1 to 14.
                    radek++;
                    aspWorksheet.Cells[radek, 1].SetStyle(nadpisstyl);
                    aspWorksheet.Cells[radek, 1].PutValue("Rekapitulácia čerpania stavby [" + stavba + "] po mesiacoch");
                    aspWorksheet.Cells.Merge(radek, 1, 1, 14, false);
                    // Row 2 (sheet row 3) is the header row.
                    radek++;
                    hlavstyl.Font.IsBold = true;

                    // The header corner above the year column gets the green first-column style
                    // and a space as its text.
                    aspWorksheet.Cells[radek, 1].SetStyle(hlavstylZ);
                    aspWorksheet.Cells[radek, 1].PutValue(" ");
                    // Header columns 2 to 13 map to mesic_01 to mesic_12, so the column index is
                    // the month number plus one. The style is applied before the value check, so a
                    // cell keeps its header formatting even when its label is missing.
                    SQL = "mesic_01"; aspWorksheet.Cells[radek, 2].SetStyle(hlavstyl);

                    // A label is written only when the row 0 value of XLS_mesice is not null, not
                    // DBNull and not an empty string. Otherwise the cell stays styled but blank.
                    if (ds.Tables["XLS_mesice"].Rows[0][SQL] != null && ds.Tables["XLS_mesice"].Rows[0][SQL] != DBNull.Value && ds.Tables["XLS_mesice"].Rows[0][SQL].ToString().Length != 0)
                        aspWorksheet.Cells[radek, 2].PutValue(ds.Tables["XLS_mesice"].Rows[0][SQL]);

                    SQL = "mesic_02"; aspWorksheet.Cells[radek, 3].SetStyle(hlavstyl);
                    if (ds.Tables["XLS_mesice"].Rows[0][SQL] != null && ds.Tables["XLS_mesice"].Rows[0][SQL] != DBNull.Value && ds.Tables["XLS_mesice"].Rows[0][SQL].ToString().Length != 0)
                        aspWorksheet.Cells[radek, 3].PutValue(ds.Tables["XLS_mesice"].Rows[0][SQL]);

                    SQL = "mesic_03"; aspWorksheet.Cells[radek, 4].SetStyle(hlavstyl);
                    if (ds.Tables["XLS_mesice"].Rows[0][SQL] != null && ds.Tables["XLS_mesice"].Rows[0][SQL] != DBNull.Value && ds.Tables["XLS_mesice"].Rows[0][SQL].ToString().Length != 0)
                        aspWorksheet.Cells[radek, 4].PutValue(ds.Tables["XLS_mesice"].Rows[0][SQL]);

                    SQL = "mesic_04"; aspWorksheet.Cells[radek, 5].SetStyle(hlavstyl);
                    if (ds.Tables["XLS_mesice"].Rows[0][SQL] != null && ds.Tables["XLS_mesice"].Rows[0][SQL] != DBNull.Value && ds.Tables["XLS_mesice"].Rows[0][SQL].ToString().Length != 0)
                        aspWorksheet.Cells[radek, 5].PutValue(ds.Tables["XLS_mesice"].Rows[0][SQL]);

                    SQL = "mesic_05"; aspWorksheet.Cells[radek, 6].SetStyle(hlavstyl);
                    if (ds.Tables["XLS_mesice"].Rows[0][SQL] != null && ds.Tables["XLS_mesice"].Rows[0][SQL] != DBNull.Value && ds.Tables["XLS_mesice"].Rows[0][SQL].ToString().Length != 0)
                        aspWorksheet.Cells[radek, 6].PutValue(ds.Tables["XLS_mesice"].Rows[0][SQL]);

                    SQL = "mesic_06"; aspWorksheet.Cells[radek, 7].SetStyle(hlavstyl);
                    if (ds.Tables["XLS_mesice"].Rows[0][SQL] != null && ds.Tables["XLS_mesice"].Rows[0][SQL] != DBNull.Value && ds.Tables["XLS_mesice"].Rows[0][SQL].ToString().Length != 0)
                        aspWorksheet.Cells[radek, 7].PutValue(ds.Tables["XLS_mesice"].Rows[0][SQL]);

                    SQL = "mesic_07"; aspWorksheet.Cells[radek, 8].SetStyle(hlavstyl);
                    if (ds.Tables["XLS_mesice"].Rows[0][SQL] != null && ds.Tables["XLS_mesice"].Rows[0][SQL] != DBNull.Value && ds.Tables["XLS_mesice"].Rows[0][SQL].ToString().Length != 0)
                        aspWorksheet.Cells[radek, 8].PutValue(ds.Tables["XLS_mesice"].Rows[0][SQL]);

                    SQL = "mesic_08"; aspWorksheet.Cells[radek, 9].SetStyle(hlavstyl);
                    if (ds.Tables["XLS_mesice"].Rows[0][SQL] != null && ds.Tables["XLS_mesice"].Rows[0][SQL] != DBNull.Value && ds.Tables["XLS_mesice"].Rows[0][SQL].ToString().Length != 0)
                        aspWorksheet.Cells[radek, 9].PutValue(ds.Tables["XLS_mesice"].Rows[0][SQL]);

                    SQL = "mesic_09"; aspWorksheet.Cells[radek, 10].SetStyle(hlavstyl);
                    if (ds.Tables["XLS_mesice"].Rows[0][SQL] != null && ds.Tables["XLS_mesice"].Rows[0][SQL] != DBNull.Value && ds.Tables["XLS_mesice"].Rows[0][SQL].ToString().Length != 0)
                        aspWorksheet.Cells[radek, 10].PutValue(ds.Tables["XLS_mesice"].Rows[0][SQL]);


                    SQL = "mesic_10"; aspWorksheet.Cells[radek, 11].SetStyle(hlavstyl);
                    if (ds.Tables["XLS_mesice"].Rows[0][SQL] != null && ds.Tables["XLS_mesice"].Rows[0][SQL] != DBNull.Value && ds.Tables["XLS_mesice"].Rows[0][SQL].ToString().Length != 0)
                        aspWorksheet.Cells[radek, 11].PutValue(ds.Tables["XLS_mesice"].Rows[0][SQL]);

                    SQL = "mesic_11"; aspWorksheet.Cells[radek, 12].SetStyle(hlavstyl);
                    if (ds.Tables["XLS_mesice"].Rows[0][SQL] != null && ds.Tables["XLS_mesice"].Rows[0][SQL] != DBNull.Value && ds.Tables["XLS_mesice"].Rows[0][SQL].ToString().Length != 0)
                        aspWorksheet.Cells[radek, 12].PutValue(ds.Tables["XLS_mesice"].Rows[0][SQL]);

                    // mesic_12 in column 13 is the last month header. Column 14 follows as the
                    // total column.
                    SQL = "mesic_12"; aspWorksheet.Cells[radek, 13].SetStyle(hlavstyl);
                    if (ds.Tables["XLS_mesice"].Rows[0][SQL] != null && ds.Tables["XLS_mesice"].Rows[0][SQL] != DBNull.Value && ds.Tables["XLS_mesice"].Rows[0][SQL].ToString().Length != 0)
                        aspWorksheet.Cells[radek, 13].PutValue(ds.Tables["XLS_mesice"].Rows[0][SQL]);

                    // The side borders become medium just before the SPOLU cell is styled, so the
                    // total header is boxed on all four sides while the month headers have top and
                    // bottom lines only.
                    hlavstyl.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Medium;

                    hlavstyl.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Medium;
                    aspWorksheet.Cells[radek, 14].SetStyle(hlavstyl);
                    aspWorksheet.Cells[radek, 14].PutValue("SPOLU");


                    // The side borders go back to None, the state the month header cells were
                    // styled with.
                    hlavstyl.Borders[BorderType.RightBorder].LineStyle = CellBorderType.None;

                    hlavstyl.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.None;

                    // Body rows start at row index 3, which is sheet row 4.
                    radek++;
                    // Each XLS_vypocty row becomes one sheet row, in table order. With an empty
                    // table the sheet holds only the title and the header.
                    for (int i_excel = 0; i_excel < ds.Tables["XLS_vypocty"].Rows.Count; i_excel++)
                    {
                        bunstyl.Custom = nastavDesMista(0);
                        // From the second body row on, the first-column style loses its medium top
                        // border. Only the first year cell keeps a heavy top edge under the
                        // header. Nothing sets the border back, so the change holds for every
                        // later row.
                        if (i_excel == 1)
                            hlavstylZ.Borders[BorderType.TopBorder].LineStyle = CellBorderType.None;

                        aspWorksheet.Cells[radek, 1].SetStyle(hlavstylZ);
                        // The year cell is filled from "rok" under the same null, DBNull and
                        // empty-string check as the month cells.
                        if (ds.Tables["XLS_vypocty"].Rows[i_excel]["rok"] != null && ds.Tables["XLS_vypocty"].Rows[i_excel]["rok"] != DBNull.Value && ds.Tables["XLS_vypocty"].Rows[i_excel]["rok"].ToString().Length != 0)
                            aspWorksheet.Cells[radek, 1].PutValue(ds.Tables["XLS_vypocty"].Rows[i_excel]["rok"]);

                        // The month cells use the format that nastavDesMista(2) returns.
                        bunstyl.Custom = nastavDesMista(2);
                        aspWorksheet.Cells[radek, 2].SetStyle(bunstyl);
                        // Each month value goes to column month number plus one. A missing value
                        // leaves the styled cell blank. For example, a DBNull mesic_05 leaves
                        // column 6 empty but formatted.
                        if (ds.Tables["XLS_vypocty"].Rows[i_excel]["mesic_01"] != null && ds.Tables["XLS_vypocty"].Rows[i_excel]["mesic_01"] != DBNull.Value && ds.Tables["XLS_vypocty"].Rows[i_excel]["mesic_01"].ToString().Length != 0)
                            aspWorksheet.Cells[radek, 2].PutValue(ds.Tables["XLS_vypocty"].Rows[i_excel]["mesic_01"]);

                        SQL = "mesic_02";
                        aspWorksheet.Cells[radek, 3].SetStyle(bunstyl);
                        if (ds.Tables["XLS_vypocty"].Rows[i_excel][SQL] != null && ds.Tables["XLS_vypocty"].Rows[i_excel][SQL] != DBNull.Value && ds.Tables["XLS_vypocty"].Rows[i_excel][SQL].ToString().Length != 0)
                            aspWorksheet.Cells[radek, 3].PutValue(ds.Tables["XLS_vypocty"].Rows[i_excel][SQL]);

                        SQL = "mesic_03";
                        aspWorksheet.Cells[radek, 4].SetStyle(bunstyl);
                        if (ds.Tables["XLS_vypocty"].Rows[i_excel][SQL] != null && ds.Tables["XLS_vypocty"].Rows[i_excel][SQL] != DBNull.Value && ds.Tables["XLS_vypocty"].Rows[i_excel][SQL].ToString().Length != 0)
                            aspWorksheet.Cells[radek, 4].PutValue(ds.Tables["XLS_vypocty"].Rows[i_excel][SQL]);

                        SQL = "mesic_04";
                        aspWorksheet.Cells[radek, 5].SetStyle(bunstyl);
                        if (ds.Tables["XLS_vypocty"].Rows[i_excel][SQL] != null && ds.Tables["XLS_vypocty"].Rows[i_excel][SQL] != DBNull.Value && ds.Tables["XLS_vypocty"].Rows[i_excel][SQL].ToString().Length != 0)
                            aspWorksheet.Cells[radek, 5].PutValue(ds.Tables["XLS_vypocty"].Rows[i_excel][SQL]);

                        SQL = "mesic_05";
                        aspWorksheet.Cells[radek, 6].SetStyle(bunstyl);
                        if (ds.Tables["XLS_vypocty"].Rows[i_excel][SQL] != null && ds.Tables["XLS_vypocty"].Rows[i_excel][SQL] != DBNull.Value && ds.Tables["XLS_vypocty"].Rows[i_excel][SQL].ToString().Length != 0)
                            aspWorksheet.Cells[radek, 6].PutValue(ds.Tables["XLS_vypocty"].Rows[i_excel][SQL]);

                        SQL = "mesic_06";
                        aspWorksheet.Cells[radek, 7].SetStyle(bunstyl);
                        if (ds.Tables["XLS_vypocty"].Rows[i_excel][SQL] != null && ds.Tables["XLS_vypocty"].Rows[i_excel][SQL] != DBNull.Value && ds.Tables["XLS_vypocty"].Rows[i_excel][SQL].ToString().Length != 0)
                            aspWorksheet.Cells[radek, 7].PutValue(ds.Tables["XLS_vypocty"].Rows[i_excel][SQL]);

                        SQL = "mesic_07";
                        aspWorksheet.Cells[radek, 8].SetStyle(bunstyl);
                        if (ds.Tables["XLS_vypocty"].Rows[i_excel][SQL] != null && ds.Tables["XLS_vypocty"].Rows[i_excel][SQL] != DBNull.Value && ds.Tables["XLS_vypocty"].Rows[i_excel][SQL].ToString().Length != 0)
                            aspWorksheet.Cells[radek, 8].PutValue(ds.Tables["XLS_vypocty"].Rows[i_excel][SQL]);

                        SQL = "mesic_08";
                        aspWorksheet.Cells[radek, 9].SetStyle(bunstyl);
                        if (ds.Tables["XLS_vypocty"].Rows[i_excel][SQL] != null && ds.Tables["XLS_vypocty"].Rows[i_excel][SQL] != DBNull.Value && ds.Tables["XLS_vypocty"].Rows[i_excel][SQL].ToString().Length != 0)
                            aspWorksheet.Cells[radek, 9].PutValue(ds.Tables["XLS_vypocty"].Rows[i_excel][SQL]);

                        SQL = "mesic_09";
                        aspWorksheet.Cells[radek, 10].SetStyle(bunstyl);
                        if (ds.Tables["XLS_vypocty"].Rows[i_excel][SQL] != null && ds.Tables["XLS_vypocty"].Rows[i_excel][SQL] != DBNull.Value && ds.Tables["XLS_vypocty"].Rows[i_excel][SQL].ToString().Length != 0)
                            aspWorksheet.Cells[radek, 10].PutValue(ds.Tables["XLS_vypocty"].Rows[i_excel][SQL]);

                        SQL = "mesic_10";
                        aspWorksheet.Cells[radek, 11].SetStyle(bunstyl);
                        if (ds.Tables["XLS_vypocty"].Rows[i_excel][SQL] != null && ds.Tables["XLS_vypocty"].Rows[i_excel][SQL] != DBNull.Value && ds.Tables["XLS_vypocty"].Rows[i_excel][SQL].ToString().Length != 0)
                            aspWorksheet.Cells[radek, 11].PutValue(ds.Tables["XLS_vypocty"].Rows[i_excel][SQL]);

                        SQL = "mesic_11";
                        aspWorksheet.Cells[radek, 12].SetStyle(bunstyl);
                        if (ds.Tables["XLS_vypocty"].Rows[i_excel][SQL] != null && ds.Tables["XLS_vypocty"].Rows[i_excel][SQL] != DBNull.Value && ds.Tables["XLS_vypocty"].Rows[i_excel][SQL].ToString().Length != 0)
                            aspWorksheet.Cells[radek, 12].PutValue(ds.Tables["XLS_vypocty"].Rows[i_excel][SQL]);

                        SQL = "mesic_12";
                        aspWorksheet.Cells[radek, 13].SetStyle(bunstyl);
                        if (ds.Tables["XLS_vypocty"].Rows[i_excel][SQL] != null && ds.Tables["XLS_vypocty"].Rows[i_excel][SQL] != DBNull.Value && ds.Tables["XLS_vypocty"].Rows[i_excel][SQL].ToString().Length != 0)
                            aspWorksheet.Cells[radek, 13].PutValue(ds.Tables["XLS_vypocty"].Rows[i_excel][SQL]);

                        // The total cell gets thin left, right and bottom borders and no top
                        // border, so column 14 is ruled off from the month cells.
                        bunstyl.Borders[BorderType.TopBorder].LineStyle = CellBorderType.None;
                        bunstyl.Borders[BorderType.TopBorder].Color = System.Drawing.Color.Black;
                        bunstyl.Borders[BorderType.LeftBorder].Color = System.Drawing.Color.Black;
                        bunstyl.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Thin;
                        bunstyl.Borders[BorderType.RightBorder].Color = System.Drawing.Color.Black;
                        bunstyl.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Thin;
                        bunstyl.Borders[BorderType.BottomBorder].Color = System.Drawing.Color.Black;
                        bunstyl.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Thin;

                        
                        aspWorksheet.Cells[radek, 14].SetStyle(bunstyl);
                        // The total is a formula, not a computed value. It adds twelve references
                        // on the current row whose column letters come from vratPismeno for 3 to
                        // 14. radek is zero-based while A1 row numbers start at 1, hence radek +
                        // 1. For example, on the first body row radek is 3, so every reference
                        // ends in 4.
                        aspWorksheet.Cells[radek, 14].Formula = "=" + vratPismeno(3) + (radek + 1) + "+" + vratPismeno(4) + (radek + 1) + "+" + vratPismeno(5) + (radek + 1)  + "+" + vratPismeno(6) + (radek + 1) + "+" + vratPismeno(7) + (radek + 1) + "+" + vratPismeno(8) + (radek + 1) + "+" + vratPismeno(9) + (radek + 1) + "+" + vratPismeno(10) + (radek + 1) + "+" + vratPismeno(11) + (radek + 1) + "+" + vratPismeno(12) + (radek + 1) + "+" + vratPismeno(13) + (radek + 1) + "+" + vratPismeno(14) + (radek + 1);

                        // The borders go back to thin bottom only, so the next row's month cells
                        // get the same look as the first row's.
                        bunstyl.Borders[BorderType.TopBorder].LineStyle = CellBorderType.None;
                        bunstyl.Borders[BorderType.TopBorder].Color = System.Drawing.Color.Black;
                        bunstyl.Borders[BorderType.LeftBorder].Color = System.Drawing.Color.Black;
                        bunstyl.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.None;
                        bunstyl.Borders[BorderType.RightBorder].Color = System.Drawing.Color.Black;
                        bunstyl.Borders[BorderType.RightBorder].LineStyle = CellBorderType.None;
                        bunstyl.Borders[BorderType.BottomBorder].Color = System.Drawing.Color.Black;
                        bunstyl.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Thin;


                        // The row advances only at the end of the iteration, so all fourteen cells
                        // of one record share one sheet row.
                        radek++;
                    }

                    // Column 0 is a narrow spacer. Month columns 2 to 13 are 15 wide and the total
                    // column is 20 wide. Column 1, the year column, keeps the default width
                    // because it is not set.
                    aspWorksheet.Cells.SetColumnWidth(0, 0.5);
                    aspWorksheet.Cells.SetColumnWidth(2, 15.0);
                    aspWorksheet.Cells.SetColumnWidth(3, 15.0);
                    aspWorksheet.Cells.SetColumnWidth(4, 15.0);
                    aspWorksheet.Cells.SetColumnWidth(5, 15.0);
                    aspWorksheet.Cells.SetColumnWidth(6, 15.0);
                    aspWorksheet.Cells.SetColumnWidth(7, 15.0);
                    aspWorksheet.Cells.SetColumnWidth(8, 15.0);
                    aspWorksheet.Cells.SetColumnWidth(9, 15.0);
                    aspWorksheet.Cells.SetColumnWidth(10, 15.0);
                    aspWorksheet.Cells.SetColumnWidth(11, 15.0);
                    aspWorksheet.Cells.SetColumnWidth(12, 15.0);
                    aspWorksheet.Cells.SetColumnWidth(13, 15.0);
                    aspWorksheet.Cells.SetColumnWidth(14, 20.0);

                    // Row 0 is a 6-point spacer. The title row and the header row are 30 points
                    // high, and body rows keep the default height.
                    aspWorksheet.Cells.SetRowHeight(0, 6.0);
                    aspWorksheet.Cells.SetRowHeight(1, 30.0);
                    aspWorksheet.Cells.SetRowHeight(2, 30.0);
                    // With an empty path the method ends here, with nothing saved or opened and no
                    // message.
                    if (fileName != string.Empty)
                    {
                        try
                        {
                            // The format follows the filter index: 1 saves as Excel 97-2003, 2 as
                            // XLSX, 3 as ODS, and any other value also as Excel 97-2003.
                            switch (bfilterindex)
                            {
                                case 1: // XLS

                                    aspWorkbook.Save(fileName, new XlsSaveOptions(SaveFormat.Excel97To2003));
                                    break;
                                case 2: // XLSX
                                    aspWorkbook.Save(fileName, new XlsSaveOptions(SaveFormat.Xlsx));
                                    break;
                                case 3: // ODS
                                    aspWorkbook.Save(fileName, SaveFormat.Ods);
                                    break;
                                default:
                                    aspWorkbook.Save(fileName, new XlsSaveOptions(SaveFormat.Excel97To2003));
                                    break;
                            }
                        }
                        catch
                        {
                            // A failed save shows a message and ends the export. The exception is not
                            // passed on to the caller.
                            MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }


                        try
                        {

                            // The saved path is handed to Process.Start so the system opens it.
                            // This line runs only after a successful save, because the failure
                            // branch above returns.
                            System.Diagnostics.Process.Start(fileName);
                        }
                        catch
                        {
                            // A failure to open shows its own message. The file already written
                            // stays on disk.
                            System.Windows.Forms.MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), "Info", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        }
                    }

                }





            }
            else
            {
                MessageBox.Show(StringResource.GetString("strNejsouDataProSestavu"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

        }
    }
}
