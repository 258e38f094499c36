/*
 * Builds a recapitulation of drawn amounts as an Excel workbook from a report DataSet, then saves
 * the file and opens it. It first checks the dataset and asks for a target path and format. Report
 * options come from the Parametry table and decimal counts from the Zakazka table, and from these
 * it prepares Aspose.Cells styles. Rows of sum_ZP_objekt are grouped by k_firma, and each group
 * gets its own worksheet with a heading block, a column header row, one row per object, a SUM row
 * and, when valorization is set, a valorization row and a grand-total row. Running totals are kept
 * across all sheets and, with dle_Investora set, are appended to the last sheet before the
 * workbook is saved in the chosen format and opened.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using AspeClient.modulAspe;
using AspeClient.TiskyExcel;
using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeShared.Dodatky;
using Aspose.Cells;

namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {
        /// <summary>
        /// Expects a dataset holding the Parametry, Zakazka, Firma, Varianta and sum_ZP_objekt
        /// tables, each read through its first row or its rows below; every outcome reaches the
        /// user as a message box, a saved file or an opened file. All cell positions are zero-based
        /// Aspose.Cells indexes, so column 1 is the sheet's second column and row 3 is the fourth
        /// row.
        /// </summary>
        public void ExportReportToExcel(DataSet ds)
        {
            // A null dataset stops here with an information message; no workbook is created and
            // nothing is saved.
            if (ds == null)
            {
                MessageBox.Show(Resource.VratString("resource_PS", "strSouborPrazdny"),
                   "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Work continues only when the dataset has tables, its second table has rows, and the
            // first Parametry row names this report's class in Trida_sestavy; in every other case
            // the final else branch shows a no-data message and returns.
            if (ds != null && ds.Tables.Count > 0 &&
                ds.Tables[1] != null && ds.Tables[1].Rows.Count > 0 && ds.Tables["Parametry"].Rows[0]["Trida_sestavy"].ToString() == "AspeClient.CostRecapReport")
            {
                // pathName starts empty and takes the dialog's Path only after OK; the save near
                // the end is skipped while it stays empty.
                String ss = "";
                String pathName = ss;
                frmTiskyExcel_ASPOSE saveDlg = new frmTiskyExcel_ASPOSE();
                
                // FilterIndex is set to 2 before the dialog opens and read back after OK; the save
                // switch maps 1 to Excel 97-2003, 2 to xlsx, 3 to ODS and any other value to Excel
                // 97-2003.
                saveDlg.FilterIndex = 2;

                if (saveDlg.ShowDialog() == DialogResult.OK)
                {
                    pathName = saveDlg.Path;
                    int filterIndex = saveDlg.FilterIndex;
                    // In developer mode the dialog's path and format are replaced by a fixed path
                    // and format 2, so the file is written as xlsx to that location whatever the
                    // user picked.
                    if (ModulASPESpravce.developer)
                    {
                        pathName = @"C:\HOME\Desktop\y.xlsx";
                        filterIndex = 2;
                    }
                    // A new workbook already has one sheet; that sheet and the one added next are
                    // removed again by Worksheets.Clear before any content is written.
                    Workbook workbook = new Workbook();
                    // Adding a sheet to the workbook
                    Worksheet sheet = workbook.Worksheets[0];
                    workbook.Worksheets.Add("");

                    Nastav_licenci_ASPOSE();

                    DataTable tbParametry = ds.Tables["Parametry"];
                    // Rounding is on only when the trimmed Zaokrouhlit text equals lowercase
                    // "true" exactly, so "True" or "1" leave it off; the same exact-string test is
                    // used for V_mene, Pouze_Cerpane and zahlavi below.
                    Boolean zaokrouhlit = tbParametry.Rows[0]["Zaokrouhlit"].ToString().Trim() == "true";

                    // cisDesMistSoucetOC is the value of pocet_des_celk_oc_pr; when rounding is
                    // off, each row's drawn figures are rounded with this count before being added
                    // to the running totals.
                    int cisDesMistSoucetOC = Convert.ToInt32(ds.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr"]);
                    int cisDesMistCerpani = Convert.ToInt32(ds.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr_cerp"]);
                    Color clCerpane = Color.FromArgb(255, 204, 204);
                    Color clOstatni = Color.FromArgb(255, 255, 204);
                    Color clBile =  Color.FromArgb(255, 255, 255);

                    // sty_basic, 11 pt bold and centred, is used for the title and period lines;
                    // style_normal, 9 pt bold and left-aligned, for the Stavba and Investor lines
                    // and the captions of the total rows.
                    Style sty_basic = new Style();
                    sty_basic.Font.Size = 11;
                    sty_basic.Pattern = BackgroundType.Solid;
                    sty_basic.Font.IsBold = true;
                    sty_basic.Font.Name = "Arial";
                    sty_basic.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                    sty_basic.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;

                    Style style_normal = new Style();
                    style_normal.Font.Size = 9;
                    style_normal.Pattern = BackgroundType.Solid;
                    style_normal.Font.IsBold = true;
                    style_normal.Font.Name = "Arial";
                    style_normal.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                    style_normal.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;

                    // The s_lev1 styles share Arial, a solid white fill and black borders where
                    // set, and differ in size, boldness, border weight and the Zakazka column that
                    // sets their number format; with rounding on, nastavDesMista(0) is used so the
                    // format matches values rounded to 0 in the row loop.
                    Style s_lev1 = new Style();
                    s_lev1.Font.Size = 11;
                    s_lev1.Font.IsBold = false;
                    s_lev1.Font.Name = "Arial";
                    s_lev1.Pattern = BackgroundType.Solid;
                    s_lev1.ForegroundColor = clBile;
                    s_lev1.IsTextWrapped = false;
                    s_lev1.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                    s_lev1.BackgroundColor = clBile;
                    int cis = Convert.ToInt32(ds.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr"]);
                    if (zaokrouhlit)
                    {
                        s_lev1.Custom = nastavDesMista(0);
                    }
                    else
                    {
                        // Convert.ToByte throws an OverflowException for a value outside 0..255
                        // and a FormatException for non-numeric text, which would end the export
                        // before anything is saved.
                        s_lev1.Custom = nastavDesMista(Convert.ToByte(ds.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr"]));

                    }
                    s_lev1.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Hair;
                    s_lev1.Borders[BorderType.TopBorder].Color = Color.Black;
                    s_lev1.Borders[BorderType.LeftBorder].Color = Color.Black;
                    s_lev1.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Hair;
                    s_lev1.Borders[BorderType.RightBorder].Color = Color.Black;
                    s_lev1.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Hair;
                    s_lev1.Borders[BorderType.BottomBorder].Color = Color.Black;
                    s_lev1.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Hair;

                    // Built like s_lev1, but the number format comes from
                    // pocet_des_celk_oc_pr_cerp, the count used for the drawn-amount columns.
                    Style s_lev1_cerp = new Style();
                    s_lev1_cerp.Font.Size = 11;
                    s_lev1_cerp.Font.IsBold = false;
                    s_lev1_cerp.Font.Name = "Arial";
                    s_lev1_cerp.Pattern = BackgroundType.Solid;
                    s_lev1_cerp.ForegroundColor = clBile;
                    s_lev1_cerp.IsTextWrapped = false;
                    s_lev1_cerp.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                    s_lev1_cerp.BackgroundColor = clBile;
                    cis = Convert.ToInt32(ds.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr_cerp"]);
                    if (zaokrouhlit)
                    {
                        s_lev1_cerp.Custom = nastavDesMista(0);
                    }
                    else
                    {
                        s_lev1_cerp.Custom = nastavDesMista(Convert.ToByte(ds.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr_cerp"]));
                    }
                    s_lev1_cerp.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Hair;
                    s_lev1_cerp.Borders[BorderType.TopBorder].Color = Color.Black;
                    s_lev1_cerp.Borders[BorderType.LeftBorder].Color = Color.Black;
                    s_lev1_cerp.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Hair;
                    s_lev1_cerp.Borders[BorderType.RightBorder].Color = Color.Black;
                    s_lev1_cerp.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Hair;
                    s_lev1_cerp.Borders[BorderType.BottomBorder].Color = Color.Black;
                    s_lev1_cerp.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Hair;

                    // s_lev1_bol is the header-row style: bold, left-aligned, medium borders and
                    // wrapped text, so the embedded newline in each header caption breaks onto two
                    // lines before AutoFitRow sizes the row.
                    Style s_lev1_bol = new Style();
                    s_lev1_bol.Font.Size = 9;
                    s_lev1_bol.Font.IsBold = true;
                    s_lev1_bol.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
                    s_lev1_bol.Font.Name = "Arial";
                    s_lev1_bol.Pattern = BackgroundType.Solid;
                    s_lev1_bol.IsTextWrapped = true;
                    s_lev1_bol.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                    s_lev1_bol.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Medium;
                    s_lev1_bol.Borders[BorderType.TopBorder].Color = Color.Black;
                    s_lev1_bol.Borders[BorderType.LeftBorder].Color = Color.Black;
                    s_lev1_bol.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Medium;
                    s_lev1_bol.Borders[BorderType.RightBorder].Color = Color.Black;
                    s_lev1_bol.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Medium;
                    s_lev1_bol.Borders[BorderType.BottomBorder].Color = Color.Black;
                    s_lev1_bol.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Medium;

                    // s_lev1_norm is applied to the object number, object name and price cells of
                    // each data row; its number format follows pocet_des_celk_oc_pr.
                    Style s_lev1_norm = new Style();
					s_lev1_norm.Font.Size = 9;
					s_lev1_norm.Font.IsBold = false;
					s_lev1_norm.Font.Name = "Arial";
					s_lev1_norm.Pattern = BackgroundType.Solid;
					s_lev1_norm.ForegroundColor = clBile;
					s_lev1_norm.IsTextWrapped = false;
					s_lev1_norm.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
					s_lev1_norm.BackgroundColor = clBile;
                    cis = Convert.ToInt32(ds.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr"]);
                    if (zaokrouhlit)
                    {
                        s_lev1_norm.Custom = nastavDesMista(0);
                    }
                    else
                    {
                        s_lev1_norm.Custom = nastavDesMista(Convert.ToByte(ds.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr"]));
                    }   
					s_lev1_norm.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Medium;
					s_lev1_norm.Borders[BorderType.TopBorder].Color = Color.Black;
					s_lev1_norm.Borders[BorderType.LeftBorder].Color = Color.Black;
					s_lev1_norm.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Medium;
					s_lev1_norm.Borders[BorderType.RightBorder].Color = Color.Black;
					s_lev1_norm.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Medium;
					s_lev1_norm.Borders[BorderType.BottomBorder].Color = Color.Black;
					s_lev1_norm.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Medium;


					// s_lev1_norm_cerp is applied to the four drawn-amount cells of each data row,
					// columns 4 to 7, with the format from pocet_des_celk_oc_pr_cerp.
					Style s_lev1_norm_cerp = new Style();
					s_lev1_norm_cerp.Font.Size = 9;
					s_lev1_norm_cerp.Font.IsBold = false;
					s_lev1_norm_cerp.Font.Name = "Arial";
					s_lev1_norm_cerp.Pattern = BackgroundType.Solid;
					s_lev1_norm_cerp.ForegroundColor = clBile;
					s_lev1_norm_cerp.IsTextWrapped = false;
					s_lev1_norm_cerp.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
					s_lev1_norm_cerp.BackgroundColor = clBile;
                    cis = Convert.ToInt32(ds.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr_cerp"]);
                    if (zaokrouhlit)
                    {
                        s_lev1_norm_cerp.Custom = nastavDesMista(0);
                    }
                    else
                    {
                        s_lev1_norm_cerp.Custom = nastavDesMista(Convert.ToByte(ds.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr_cerp"]));
                    }
					s_lev1_norm_cerp.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Medium;
					s_lev1_norm_cerp.Borders[BorderType.TopBorder].Color = Color.Black;
					s_lev1_norm_cerp.Borders[BorderType.LeftBorder].Color = Color.Black;
					s_lev1_norm_cerp.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Medium;
					s_lev1_norm_cerp.Borders[BorderType.RightBorder].Color = Color.Black;
					s_lev1_norm_cerp.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Medium;
					s_lev1_norm_cerp.Borders[BorderType.BottomBorder].Color = Color.Black;
					s_lev1_norm_cerp.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Medium;


					Style s_lev1_norm_right = new Style();
					s_lev1_norm_right.Font.Size = 9;
					s_lev1_norm_right.Font.IsBold = false;
                    s_lev1_norm_right.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
					s_lev1_norm_right.Font.Name = "Arial";
					s_lev1_norm_right.Pattern = BackgroundType.Solid;
					s_lev1_norm_right.ForegroundColor = clBile;
					s_lev1_norm_right.IsTextWrapped = false;
					s_lev1_norm_right.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
					s_lev1_norm_right.BackgroundColor = clBile;
                    if (zaokrouhlit)
                    {
                        s_lev1_norm_right.Custom = nastavDesMista(0);
                    }
                    else
                    {
                        s_lev1_norm_right.Custom = nastavDesMista(Convert.ToByte(ds.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr"]));

                    }
					s_lev1_norm_right.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Medium;
					s_lev1_norm_right.Borders[BorderType.TopBorder].Color = Color.Black;
					s_lev1_norm_right.Borders[BorderType.LeftBorder].Color = Color.Black;
					s_lev1_norm_right.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Medium;
					s_lev1_norm_right.Borders[BorderType.RightBorder].Color = Color.Black;
					s_lev1_norm_right.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Medium;
					s_lev1_norm_right.Borders[BorderType.BottomBorder].Color = Color.Black;
					s_lev1_norm_right.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Medium;


					Style s_lev1_norm_right_cerp = new Style();
					s_lev1_norm_right_cerp.Font.Size = 9;
					s_lev1_norm_right_cerp.Font.IsBold = false;
					s_lev1_norm_right_cerp.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
					s_lev1_norm_right_cerp.Font.Name = "Arial";
					s_lev1_norm_right_cerp.Pattern = BackgroundType.Solid;
					s_lev1_norm_right_cerp.ForegroundColor = clBile;
					s_lev1_norm_right_cerp.IsTextWrapped = false;
					s_lev1_norm_right_cerp.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
					s_lev1_norm_right_cerp.BackgroundColor = clBile;
                    if (zaokrouhlit)
                    {
                        s_lev1_norm_right.Custom = nastavDesMista(0);
                    }
                    else
                    {
                        s_lev1_norm_right.Custom = nastavDesMista(Convert.ToByte(ds.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr_cerp"]));
                    }
					s_lev1_norm_right_cerp.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Medium;
					s_lev1_norm_right_cerp.Borders[BorderType.TopBorder].Color = Color.Black;
					s_lev1_norm_right_cerp.Borders[BorderType.LeftBorder].Color = Color.Black;
					s_lev1_norm_right_cerp.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Medium;
					s_lev1_norm_right_cerp.Borders[BorderType.RightBorder].Color = Color.Black;
					s_lev1_norm_right.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Medium;
					s_lev1_norm_right_cerp.Borders[BorderType.BottomBorder].Color = Color.Black;
					s_lev1_norm_right_cerp.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Medium;

                    // The two suma styles are bold with no borders set; s_lev1_suma_bol_cerp goes
                    // on the drawn-amount and valorization cells, s_lev1_suma_bol on the price
                    // column of the total rows.
                    Style s_lev1_suma_bol_cerp = new Style();
                    s_lev1_suma_bol_cerp.Font.Size = 9;
                    s_lev1_suma_bol_cerp.Font.IsBold = true;
                    s_lev1_suma_bol_cerp.Font.Name = "Arial";
                    s_lev1_suma_bol_cerp.Pattern = BackgroundType.Solid;
                    s_lev1_suma_bol_cerp.ForegroundColor = clBile;
                    s_lev1_suma_bol_cerp.IsTextWrapped = false;
                    s_lev1_suma_bol_cerp.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                    s_lev1_suma_bol_cerp.BackgroundColor = clBile;
                    cis = Convert.ToInt32(ds.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr_cerp"]);
                    if (zaokrouhlit)
                    {
                        s_lev1_suma_bol_cerp.Custom = nastavDesMista(0);
                    }
                    else
                    {
                        s_lev1_suma_bol_cerp.Custom = nastavDesMista(Convert.ToByte(ds.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr_cerp"]));
                    }
                    Style s_lev1_suma_bol = new Style();
                    s_lev1_suma_bol.Font.Size = 9;
                    s_lev1_suma_bol.Font.IsBold = true;
                    s_lev1_suma_bol.Font.Name = "Arial";
                    s_lev1_suma_bol.Pattern = BackgroundType.Solid;
                    s_lev1_suma_bol.ForegroundColor = clBile;

                    s_lev1_suma_bol.IsTextWrapped = false;
                    s_lev1_suma_bol.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                    s_lev1_suma_bol.BackgroundColor = clBile;
                    cis = Convert.ToInt32(ds.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr"]);
                    if (zaokrouhlit)
                    {
                        s_lev1_suma_bol.Custom = nastavDesMista(0);
                    }
                    else
                    {
                        s_lev1_suma_bol.Custom = nastavDesMista(Convert.ToByte(ds.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr"]));
                    }


                    #region inicializace
                    // page is both the number of sheets written so far and the index of the
                    // current sheet, which holds because the workbook is cleared before the loop
                    // and one sheet is added per k_firma; zac is the zero-based row cursor, reset
                    // for each sheet.
                    int page = 0;
                    int zac = 0;
                    string nazevRekapitulace = string.Empty;
                    // These four totals accumulate over every data row of every sheet and are
                    // written, on the last sheet only, when dle_Investora is set.
                    decimal tot_OS_oc = 0;
                    decimal tot_ko_zaklad_s_valorizaci = 0;
                    decimal tot_oo_zaklad = 0;
                    decimal tot_oo_zaklad_s_valorizaci = 0;
                    // inv changes the sheet names, adds the Investor line, drops the price-column
                    // total and adds the closing grand-total row; typcerpani equal to 1 selects
                    // the day-precise period text, any other value the month text.
                    Boolean inv = System.Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["dle_Investora"]);
                    Int32 typcerpani = System.Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["typ_obdobi_cerpani"]);
                    //------------------------
                    #endregion

                    #region kolekceSupInvestoru
                    ArrayList pocInvestoru = new ArrayList();
                    // Gathers the distinct k_firma values in first-seen order; ArrayList.Contains
                    // compares with Equals, so equal boxed numbers are kept once, and each kept
                    // value becomes one worksheet.
                    foreach (DataRow dr in ds.Tables["sum_ZP_objekt"].Rows)
                    {
                        if (!pocInvestoru.Contains(dr["k_firma"]))
                            pocInvestoru.Add(dr["k_firma"]);
                    }
                    #endregion

                    #region nastaveniDPH
                    // vcDPH chooses between sums that add the dph1..dph3 columns and the base
                    // column alone; employMena selects the _mena column variants and puts the
                    // Varianta currency into the header captions.
                    Boolean vcDPH = System.Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["tisk_s_DPH"]);
                    Boolean employMena = ds.Tables["Parametry"].Rows[0]["V_mene"].ToString().Trim() == "true";
                    //--------------------------------------
                    #endregion

                    #region valorizace
                    Int32 valo = System.Convert.ToInt32(ds.Tables["Zakazka"].Rows[0]["typ_valorizace"]);
                    // A non-zero typ_valorizace adds the valorization and grand-total rows on each
                    // sheet; pouzeCerpane only changes the caption of that grand-total row.
                    Boolean pouzeCerpane = ds.Tables["Parametry"].Rows[0]["Pouze_Cerpane"].ToString().Trim() == "true";
                    #endregion

                    // Clearing here removes the default sheet and the one added earlier, so sheet
                    // indexes start at 0 with the first k_firma and line up with page.
                    workbook.Worksheets.Clear();
                    #region vytvoreniStran
                    // The foreach casts each stored k_firma to int, so the column must hold boxed
                    // Int32 values; any other type raises an InvalidCastException and ends the
                    // export before anything is saved.
                    foreach (int firmaSuInvestora in pocInvestoru)
                    {
                        // Select with the filter "k_firma =" plus the id returns this group's
                        // object rows; every one of them becomes a data row on the sheet.
                        DataRow[] vsechnASupInv = ds.Tables["sum_ZP_objekt"].Select("k_firma =" + firmaSuInvestora);
                        // With inv the sheets are named Inv1, Inv2 and so on; otherwise the first
                        // is 6.2.5 and later ones 6.2.5 (2), 6.2.5 (3), keeping each name unique
                        // within the workbook.
                        if (inv)
                        workbook.Worksheets.Add("Inv" + (page + 1));
                        else
                            workbook.Worksheets.Add(page == 0 ? "6.2.5" : "6.2.5 (" + (page + 1) + ")");
                     
                        // Each sheet writes from row 0: rows 0 and 1 hold identification texts,
                        // row 2 stays empty and the title starts at row 3.
                        zac = 0;

                        #region logo
                        workbook.Worksheets[page].Cells[zac, 1].PutValue("Aspe");
                        workbook.Worksheets[page].Cells[zac + 1, 1].PutValue("6.2.5");
                        #endregion
                        #region firma
                        // The company name always comes from the first Firma row, so every sheet
                        // shows the same company.
                        workbook.Worksheets[page].Cells[zac, 2].PutValue("Firma: " + 
                        ds.Tables["Firma"].Rows[0]["nazev"].ToString()
                        );
                        #endregion

                        
                        #region datum
                        // Date and time are written only when zahlavi is exactly "true"; both come
                        // from the moment of export in the current culture's short formats.
                        if (ds.Tables["Parametry"].Rows[0]["zahlavi"].ToString().Trim() == "true")
                        {
                             workbook.Worksheets[page].Cells[zac + 1, 4].PutValue("Datum:");
                             workbook.Worksheets[page].Cells[zac + 1, 5].PutValue(DateTime.Now.ToShortDateString());

                             workbook.Worksheets[page].Cells[zac + 1, 6].PutValue("Čas:");
                             workbook.Worksheets[page].Cells[zac + 1, 7].PutValue(DateTime.Now.ToShortTimeString());
                            
                        }
                        #endregion
                        #region parametr
                        zac += 3;
                        string _bezDPH = "Rekapitulace čerpání";
                        string _stavby = " stavby ";
                        string _cerpObj = " čerpaných objektů ";
                        string _sDPH = "s DPH";
                        string _bezDPH2 = "bez DPH";
                        
                       // Picks one of four titles from the tisk_s_DPH flag and the Pouze_cerpane
                       // text; if Pouze_cerpane is neither "true" nor "false", no branch matches
                       // and nazevRekapitulace keeps the previous sheet's title, or stays empty on
                       // the first sheet.
                       if (Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["tisk_s_DPH"]) == true &&
                           Convert.ToString(ds.Tables["Parametry"].Rows[0]["Pouze_cerpane"]) == "true")
                       {
                           nazevRekapitulace = _bezDPH + _cerpObj + _sDPH;
                       }
                       else if (Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["tisk_s_DPH"]) == false &&
                            ds.Tables["Parametry"].Rows[0]["Pouze_cerpane"].ToString().Trim() == "true")
                       {
                           nazevRekapitulace = _bezDPH + _cerpObj + _bezDPH2;
                       }
                       else if (Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["tisk_s_DPH"]) == true &&
                            ds.Tables["Parametry"].Rows[0]["Pouze_cerpane"].ToString().Trim() == "false")
                       {
                            nazevRekapitulace = _bezDPH + _stavby + _sDPH;
                                    }
                       else if (Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["tisk_s_DPH"]) == false &&
                           ds.Tables["Parametry"].Rows[0]["Pouze_cerpane"].ToString().Trim() == "false")
                       {
                           nazevRekapitulace = _bezDPH + _stavby + _bezDPH2;
                                   }
                       s_lev1_bol.Font.IsBold = true;
                       workbook.Worksheets[page].Cells[zac, 1].SetStyle(sty_basic);
                       workbook.Worksheets[page].Cells[zac, 1].PutValue(nazevRekapitulace.ToString());
                       // The style and value go into column 1, which is the top-left cell of the
                       // merged columns 1–7, so the text shows across the merged area.
                       workbook.Worksheets[page].Cells.Merge(zac, 1, 1, 7, false);
                        zac++;
                        
                       
                       // The period line reuses sty_basic, set on the cell before its value is
                       // put, and is merged across columns 1 to 7 like the title.
                       workbook.Worksheets[page].Cells[zac, 1].SetStyle(sty_basic);


                     // typcerpani 1 prints day, MesiceSDatumem entry and year for both ends of the
                     // range; other values print a Mesice entry and year. Months are taken as
                     // 1-based and indexed with month - 1, so mesic 3 reads element 2, and a month
                     // of 0 or one above the array length throws.
                     if (typcerpani == 1)//to jest na den			
                       workbook.Worksheets[page].Cells[zac, 1].PutValue("Za období: "+ds.Tables["Parametry"].Rows[0]["Day"].ToString()+"."+MesiceSDatumem[Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["mesic"])-1]+" "+ds.Tables["Parametry"].Rows[0]["rok"]
                       + " - " + ds.Tables["Parametry"].Rows[0]["Day_do"].ToString()+"."+MesiceSDatumem[Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["mesic_do"])-1]+" "+ds.Tables["Parametry"].Rows[0]["rok_do"]);

                       else //na mesic
                        workbook.Worksheets[page].Cells[zac, 1].PutValue("Za období: " + Mesice[Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["mesic"])-1] + " " + ds.Tables["Parametry"].Rows[0]["rok"]
                        + " - " + Mesice[Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["mesic_do"])-1] + " " + ds.Tables["Parametry"].Rows[0]["rok_do"]);
                        workbook.Worksheets[page].Cells.Merge(zac, 1, 1, 7, false);
                        zac++;
                        workbook.Worksheets[page].Cells[zac, 1].SetStyle(style_normal);
                        // The table is named "zakazka" here and "Zakazka" elsewhere; DataSet table
                        // lookup by name ignores case when only one table matches, so both reach
                        // the same table.
                        workbook.Worksheets[page].Cells[zac, 1].PutValue("Stavba: " + ds.Tables["zakazka"].Rows[0]["znacka"].ToString().Trim() + " - " + ds.Tables["zakazka"].Rows[0]["nazev"].ToString().Trim());
                        workbook.Worksheets[page].Cells.Merge(zac, 1, 1, 7, false);
                        zac++;
                        // vsechnASupInv[0] is present because every k_firma in the list was taken
                        // from at least one row of sum_ZP_objekt.
                        if (inv)
                        {
                            workbook.Worksheets[page].Cells[zac, 1].SetStyle(style_normal);
                            workbook.Worksheets[page].Cells[zac, 1].PutValue("Investor: " + vsechnASupInv[0]["k_firma_znacka"].ToString().Trim() + " - " + vsechnASupInv[0]["k_firma_nazev"].ToString().Trim());
                            workbook.Worksheets[page].Cells.Merge(zac, 1, 1, 7, false);
                        }
                        
                        // The cursor moves on even when no Investor line is written, so the header
                        // row sits at the same row on both kinds of sheet.
                        zac++;

                        #endregion

                        #region zacitek
                        
                        #region cisObj
                        workbook.Worksheets[page].Cells[zac, 1].PutValue("Č.objektu");
                        s_lev1_bol.Font.IsBold = true;
                        workbook.Worksheets[page].Cells[zac, 1].SetStyle(s_lev1_bol);
                        #endregion
                        #region nazev Obj
                        workbook.Worksheets[page].Cells[zac, 2].PutValue("Název objektu");
                        s_lev1_bol.Font.IsBold = true;
                        workbook.Worksheets[page].Cells[zac, 2].SetStyle(s_lev1_bol);
                        #endregion
                        #region cena
                        // cen is the unit suffix shared by every amount header: the Varianta
                        // currency in brackets when V_mene is "true", otherwise [Kč]; a currency
                        // of EUR gives "Cena [EUR]".
                        string tmpcena = "Cena ";
                        string cen = "[";
                        
                        if (ds.Tables["Parametry"].Rows[0]["V_mene"].ToString().Trim() == "true")
                        {
                            cen = cen + ds.Tables["Varianta"].Rows[0]["mena"].ToString().Trim() + "]";
                        
                        }
                        else
                        { cen = cen + "Kč]"; }

                        tmpcena = tmpcena + cen;

                        workbook.Worksheets[page].Cells[zac, 3].PutValue(tmpcena);
                        s_lev1_bol.Font.IsBold = true;
                        workbook.Worksheets[page].Cells[zac, 3].SetStyle(s_lev1_bol);
                        #endregion
                        #region cerpaniBezvalo
                        // The newline splits the caption inside the cell; with wrapped text in
                        // s_lev1_bol and the AutoFitRow call below, the header shows on two lines.
                        string tmpcerpano = "Čerpáno celkem\nbez valorizace";
                        tmpcerpano = tmpcerpano + cen;

                        workbook.Worksheets[page].Cells[zac, 4].PutValue(tmpcerpano);
                        s_lev1_bol.Font.IsBold = true;
                        workbook.Worksheets[page].Cells[zac, 4].SetStyle(s_lev1_bol);
                        #endregion
                        #region cerpaniSvalo
                        String tmpcerpanoS = "Čerpáno celkem\npo valorizaci";
                        tmpcerpanoS = tmpcerpanoS + cen;

                        workbook.Worksheets[page].Cells[zac, 5].PutValue(tmpcerpanoS);
                        s_lev1_bol.Font.IsBold = true;
                        workbook.Worksheets[page].Cells[zac, 5].SetStyle(s_lev1_bol);
                        #endregion
                        #region ovvybBezval
                        String tmpcerpanoO = "Čerpáno za období\nbez valorizace";
                        tmpcerpanoO = tmpcerpanoO + cen;

                        workbook.Worksheets[page].Cells[zac, 6].PutValue(tmpcerpanoO);
                        s_lev1_bol.Font.IsBold = true;
                        workbook.Worksheets[page].Cells[zac, 6].SetStyle(s_lev1_bol);
                        #endregion
                        #region ovvybSvalo
                        String tmpcerpanoOS = "Čerpáno za období\npo valorizaci";
                        tmpcerpanoOS = tmpcerpanoOS + cen;
                        

                        workbook.Worksheets[page].Cells[zac, 7].PutValue(tmpcerpanoOS);
                        s_lev1_bol.Font.IsBold = true;
                        workbook.Worksheets[page].Cells[zac, 7].SetStyle(s_lev1_bol);

                        // AutoFitRow runs after every header caption is in place, so the row
                        // height fits the tallest wrapped caption.
                        workbook.Worksheets[page].AutoFitRow(zac);
                        zac++;
                        #endregion
                        #endregion
                        #region  PopisDodo
                        #region ReuseFceSoucet
                        // zacSoucet turns the zero-based index of the first data row into the
                        // 1-based row number that Excel formulas use; a header at index 7 makes
                        // the first data row 8 and zacSoucet 9.
                        int zacSoucet = zac + 1;
                        #endregion
                        // Each object row gets its number and name in columns 1 and 2, the price
                        // in column 3, drawn-in-total figures without and with valorization in
                        // columns 4 and 5, and drawn-for-period figures without and with
                        // valorization in columns 6 and 7; soucObj is reused for each figure in
                        // turn.
                        foreach (DataRow dr in vsechnASupInv)
                        {

                            workbook.Worksheets[page].Cells[zac, 1].PutValue(dr["znacka_objektu"]);
                            workbook.Worksheets[page].Cells[zac, 1].SetStyle(s_lev1_norm);

                            workbook.Worksheets[page].Cells[zac, 2].PutValue(dr["NAZEV_objektu"]);
                            workbook.Worksheets[page].Cells[zac, 2].SetStyle(s_lev1_norm);

                            #region cena
                            // The price is never added to a running total, so the closing
                            // grand-total row leaves column 3 with a style but no value.
                            decimal soucObj = 0;
                            if (vcDPH)
                            {
                                if (employMena)
                                    soucObj = GlobalObj.VratJakoDecimalIDBnull(dr["OS_oc_dph_mena"]);
                                else
                                    soucObj = GlobalObj.VratJakoDecimalIDBnull(dr["OS_oc_dph"]);

                            }
                            else
                            {
                                if (employMena)
                                    soucObj = GlobalObj.VratJakoDecimalIDBnull(dr["OS_oc_mena"]);
                                else
                                    soucObj = GlobalObj.VratJakoDecimalIDBnull(dr["OS_oc"]);
                             }

                                // With rounding on, the price is passed through Znacky.Round5 with
                                // 0 before it is written.
                                if (zaokrouhlit)
                                    soucObj = Znacky.Round5(soucObj, 0);

                          workbook.Worksheets[page].Cells[zac, 3].PutValue(soucObj);
                            workbook.Worksheets[page].Cells[zac, 3].SetStyle(s_lev1_norm);
                            #endregion
                      

                           
                            #region cerp z OS

                            // With vcDPH the figure is the ko_ base plus the three ko_dph columns
                            // ending in _bezval; without it, the base alone.
                            if (vcDPH)
                            {
                                if (employMena)
                                { soucObj = GlobalObj.VratJakoDecimalIDBnull(dr["ko_zaklad_mena"]) + GlobalObj.VratJakoDecimalIDBnull(dr["ko_dph1_bezval_mena"]) + GlobalObj.VratJakoDecimalIDBnull(dr["ko_dph2_bezval_mena"]) + GlobalObj.VratJakoDecimalIDBnull(dr["ko_dph3_bezval_mena"]); }
                                else
                                    soucObj = GlobalObj.VratJakoDecimalIDBnull(dr["ko_zaklad"]) + GlobalObj.VratJakoDecimalIDBnull(dr["ko_dph1_bezval"]) + GlobalObj.VratJakoDecimalIDBnull(dr["ko_dph2_bezval"]) + GlobalObj.VratJakoDecimalIDBnull(dr["ko_dph3_bezval"]);
                            }
                            else
                            {
                                if (employMena)
                                    soucObj = GlobalObj.VratJakoDecimalIDBnull(dr["ko_zaklad_mena"]);
                                else
                                    soucObj = GlobalObj.VratJakoDecimalIDBnull(dr["ko_zaklad"]);

                            }
                            // With rounding on, the cell and the total get the same number,
                            // rounded with 0; with rounding off the cell keeps the full value
                            // while the total adds it rounded with cisDesMistSoucetOC, so the
                            // totals can differ from a sum of the displayed cells.
                            if (zaokrouhlit)
                            {
                                soucObj = Znacky.Round5(soucObj, 0);
                                tot_OS_oc += soucObj;
                            }
                            else
                                tot_OS_oc += Znacky.Round5(soucObj, cisDesMistSoucetOC);

                            workbook.Worksheets[page].Cells[zac, 4].PutValue(soucObj);
                            
                            workbook.Worksheets[page].Cells[zac, 4].SetStyle(s_lev1_norm_cerp);



                            #endregion
                            #region cerp z OS S VALO

                            // Built like column 4, but from the base with valorization and the
                            // dph1..dph3 columns that lack the _bezval suffix.
                            if (vcDPH)
                            {
                                if (employMena)
                                    soucObj = GlobalObj.VratJakoDecimalIDBnull(dr["ko_zaklad_s_valorizaci_mena"]) + GlobalObj.VratJakoDecimalIDBnull(dr["ko_dph1_mena"]) + GlobalObj.VratJakoDecimalIDBnull(dr["ko_dph2_mena"]) + GlobalObj.VratJakoDecimalIDBnull(dr["ko_dph3_mena"]);
                                else
                                    soucObj = GlobalObj.VratJakoDecimalIDBnull(dr["ko_zaklad_s_valorizaci"]) + GlobalObj.VratJakoDecimalIDBnull(dr["ko_dph1"]) + GlobalObj.VratJakoDecimalIDBnull(dr["ko_dph2"]) + GlobalObj.VratJakoDecimalIDBnull(dr["ko_dph3"]);
                            }
                            else
                            {
                                if (employMena)
                                    soucObj = GlobalObj.VratJakoDecimalIDBnull(dr["ko_zaklad_s_valorizaci_mena"]);
                                else
                                    soucObj = GlobalObj.VratJakoDecimalIDBnull(dr["ko_zaklad_s_valorizaci"]);
                            }

                            // Rounding and accumulation follow the same rule as column 4, here
                            // into tot_ko_zaklad_s_valorizaci.
                            if (zaokrouhlit)
                            {
                                soucObj = Znacky.Round5(soucObj, 0);
                                tot_ko_zaklad_s_valorizaci += soucObj;
                            }
                            else
                                tot_ko_zaklad_s_valorizaci += Znacky.Round5(soucObj, cisDesMistSoucetOC);
                            workbook.Worksheets[page].Cells[zac, 5].PutValue(soucObj);
                            workbook.Worksheets[page].Cells[zac, 5].SetStyle(s_lev1_norm_cerp);
                            #endregion
                            #region obnybdobi BEZ VALO
                            // Period figures come from the oo_ columns and are built, rounded and
                            // totalled the same way as the ko_ figures above.
                            if (vcDPH)
                            {
                                if (employMena)
                                    soucObj = GlobalObj.VratJakoDecimalIDBnull(dr["oo_zaklad_mena"]) + GlobalObj.VratJakoDecimalIDBnull(dr["oo_dph1_bezval_mena"]) + GlobalObj.VratJakoDecimalIDBnull(dr["oo_dph2_bezval_mena"]) + GlobalObj.VratJakoDecimalIDBnull(dr["oo_dph3_bezval_mena"]);
                                else
                                    soucObj = GlobalObj.VratJakoDecimalIDBnull(dr["oo_zaklad"]) + GlobalObj.VratJakoDecimalIDBnull(dr["oo_dph1_bezval"]) + GlobalObj.VratJakoDecimalIDBnull(dr["oo_dph2_bezval"]) + GlobalObj.VratJakoDecimalIDBnull(dr["oo_dph3_bezval"]);
                            }
                            else
                            {
                                if (employMena)
                                    soucObj = GlobalObj.VratJakoDecimalIDBnull(dr["oo_zaklad_mena"]);
                                else
                                    soucObj = GlobalObj.VratJakoDecimalIDBnull(dr["oo_zaklad"]);
                            }

                            if (zaokrouhlit)
                            {
                                soucObj = Znacky.Round5(soucObj, 0);
                                tot_oo_zaklad += soucObj;
                            }
                            else
                                tot_oo_zaklad += Znacky.Round5(soucObj, cisDesMistSoucetOC);
                            workbook.Worksheets[page].Cells[zac, 6].PutValue(soucObj);

                            workbook.Worksheets[page].Cells[zac, 6].SetStyle(s_lev1_norm_cerp);
                            #endregion
                            #region obnybdobi S VALO
                            if (vcDPH)
                            {
                                if (employMena)
                                    soucObj = GlobalObj.VratJakoDecimalIDBnull(dr["oo_zaklad_s_valorizaci_mena"]) + GlobalObj.VratJakoDecimalIDBnull(dr["oo_dph1_mena"]) + GlobalObj.VratJakoDecimalIDBnull(dr["oo_dph2_mena"]) + GlobalObj.VratJakoDecimalIDBnull(dr["oo_dph3_mena"]);
                                else
                                    soucObj = GlobalObj.VratJakoDecimalIDBnull(dr["oo_zaklad_s_valorizaci"]) + GlobalObj.VratJakoDecimalIDBnull(dr["oo_dph1"]) + GlobalObj.VratJakoDecimalIDBnull(dr["oo_dph2"]) + GlobalObj.VratJakoDecimalIDBnull(dr["oo_dph3"]);
                            }
                            else
                            {
                                if (employMena)
                                    soucObj = GlobalObj.VratJakoDecimalIDBnull(dr["oo_zaklad_s_valorizaci_mena"]);
                                else
                                    soucObj = GlobalObj.VratJakoDecimalIDBnull(dr["oo_zaklad_s_valorizaci"]);
                            }

                            if (zaokrouhlit)
                            {
                                soucObj = Znacky.Round5(soucObj, 0);
                                tot_oo_zaklad_s_valorizaci += soucObj;
                            }
                            else
                                tot_oo_zaklad_s_valorizaci += Znacky.Round5(soucObj, cisDesMistSoucetOC);
                            
                            workbook.Worksheets[page].Cells[zac, 7].PutValue(soucObj);
                            workbook.Worksheets[page].Cells[zac, 7].SetStyle(s_lev1_norm_cerp);

                            #endregion



                            // After the last object zac is the index of the first row below the
                            // data, where the sum row goes.
                            zac++;
                        }
                        #endregion
                        #region SUM
                        #region predchSoucetem
                        #region SoucetVsechn
                        workbook.Worksheets[page].Cells[zac, 2].PutValue("Čerpané objekty celkem:");
                        workbook.Worksheets[page].Cells[zac, 2].SetStyle(style_normal);
                        #endregion
                        #endregion
                        // Each formula in cell column c passes c + 1 to vratPismeno. The range
                        // runs from zacSoucet to zac, and zac as a zero-based index equals the
                        // 1-based number of the last data row; data at indexes 8 to 10 gives the
                        // sum row at 11 and the range 9:11.
                        workbook.Worksheets[page].Cells[zac, 3].Formula = "=SUM(" + vratPismeno(4) + (zacSoucet).ToString() + ":" + (vratPismeno(4)) + zac.ToString() + ")";
                        workbook.Worksheets[page].Cells[zac, 4].Formula = "=SUM(" + vratPismeno(5) + (zacSoucet).ToString() + ":" + (vratPismeno(5)) + zac.ToString() + ")";
                        workbook.Worksheets[page].Cells[zac, 5].Formula = "=SUM(" + vratPismeno(6) + (zacSoucet).ToString() + ":" + (vratPismeno(6)) + zac.ToString() + ")";
                        workbook.Worksheets[page].Cells[zac, 6].Formula = "=SUM(" + vratPismeno(7) + (zacSoucet).ToString() + ":" + (vratPismeno(7)) + zac.ToString() + ")";
                        workbook.Worksheets[page].Cells[zac, 7].Formula = "=SUM(" + vratPismeno(8) + (zacSoucet).ToString() + ":" + (vratPismeno(8)) + zac.ToString() + ")";

                      



                        // Sum cells use the bold suma styles, the price column with the
                        // pocet_des_celk_oc_pr format and columns 4 to 7 with the _cerp format.
                        workbook.Worksheets[page].Cells[zac, 3].SetStyle(s_lev1_suma_bol);
                        workbook.Worksheets[page].Cells[zac, 4].SetStyle(s_lev1_suma_bol_cerp);
                        workbook.Worksheets[page].Cells[zac, 5].SetStyle(s_lev1_suma_bol_cerp);
                        workbook.Worksheets[page].Cells[zac, 6].SetStyle(s_lev1_suma_bol_cerp);
                        workbook.Worksheets[page].Cells[zac, 7].SetStyle(s_lev1_suma_bol_cerp);
                        zac++;
                        #endregion
                        #region Vale
                        // The valorization and grand-total rows are written only when
                        // typ_valorizace is non-zero; otherwise the sheet ends with the sum row.
                        if (valo != 0)
                        {
                            workbook.Worksheets[page].Cells[zac, 2].PutValue("Valorizace:");
                            workbook.Worksheets[page].Cells[zac, 2].SetStyle(style_normal);
                            // Column 5 gets the whole valorization from the _celkem columns of
                            // Varianta row 0, plus the matching dph column when vcDPH is set,
                            // rounded with 0 when rounding is on; because Varianta row 0 is always
                            // used, every sheet shows the same values. The (decimal) casts throw
                            // InvalidCastException if a column holds DBNull or another type.
                            decimal sumVale = 0;
                            if (valo == 0)
                                sumVale = 0;
                            else if (vcDPH)
                            {
                                if (employMena)
                                {
                                    if (zaokrouhlit)
                                        sumVale = Znacky.Round5((decimal)ds.Tables["Varianta"].Rows[0]["val_zaklad_celkem_mena"] + (decimal)ds.Tables["Varianta"].Rows[0]["val_dph_celkem_mena"], 0);
                                    else 
                                        sumVale = (decimal)ds.Tables["Varianta"].Rows[0]["val_zaklad_celkem_mena"] + (decimal)ds.Tables["Varianta"].Rows[0]["val_dph_celkem_mena"];
                                }
                                else if (zaokrouhlit)
                                    sumVale = Znacky.Round5((decimal)ds.Tables["Varianta"].Rows[0]["val_zaklad_celkem"] + (decimal)ds.Tables["Varianta"].Rows[0]["val_dph_celkem"], 0);
                                else 
                                    sumVale = (decimal)ds.Tables["Varianta"].Rows[0]["val_zaklad_celkem"] + (decimal)ds.Tables["Varianta"].Rows[0]["val_dph_celkem"];
                            }
                            else
                            {
                                if (employMena)
                                    if (zaokrouhlit)
                                        sumVale =  Znacky.Round5((decimal)ds.Tables["Varianta"].Rows[0]["val_zaklad_celkem_mena"], 0);
                                    else 
                                        sumVale =  (decimal)ds.Tables["Varianta"].Rows[0]["val_zaklad_celkem_mena"];
                                else if (zaokrouhlit)
                                        sumVale =  Znacky.Round5((decimal)ds.Tables["Varianta"].Rows[0]["val_zaklad_celkem"], 0);
                                       
                                   else
                                        sumVale =  (decimal)ds.Tables["Varianta"].Rows[0]["val_zaklad_celkem"];
                            }
                            

                            workbook.Worksheets[page].Cells[zac, 5].PutValue(sumVale);
                            workbook.Worksheets[page].Cells[zac, 5].SetStyle(s_lev1_suma_bol_cerp);

                            // Column 7 gets the figure from the same Varianta row, using the
                            // columns without _celkem, with the same VAT, currency and rounding
                            // choices.
                            if (valo == 0)
                                sumVale = 0;
                            else if (vcDPH)
                            {
                                if (employMena)
                                    if (zaokrouhlit)
                                        sumVale = Znacky.Round5((decimal)ds.Tables["Varianta"].Rows[0]["val_zaklad_mena"] + (decimal)ds.Tables["Varianta"].Rows[0]["val_dph_mena"], 0);
                                    else
                                        sumVale = (decimal)ds.Tables["Varianta"].Rows[0]["val_zaklad_mena"] + (decimal)ds.Tables["Varianta"].Rows[0]["val_dph_mena"];
                                else if (zaokrouhlit)
                                        sumVale = Znacky.Round5((decimal)ds.Tables["Varianta"].Rows[0]["val_zaklad"] + (decimal)ds.Tables["Varianta"].Rows[0]["val_dph"], 0);
                                else
                                        sumVale = (decimal)ds.Tables["Varianta"].Rows[0]["val_zaklad"] + (decimal)ds.Tables["Varianta"].Rows[0]["val_dph"];
                            }
                            else
                            {
                                if (employMena)
                                    if (zaokrouhlit)
                                        sumVale = Znacky.Round5((decimal)ds.Tables["Varianta"].Rows[0]["val_zaklad_mena"], 0);
                                    else
                                        sumVale = (decimal)ds.Tables["Varianta"].Rows[0]["val_zaklad_mena"];
                                else if (zaokrouhlit)
                                        sumVale = Znacky.Round5((decimal)ds.Tables["Varianta"].Rows[0]["val_zaklad"], 0);
                                else         
                                    sumVale = (decimal)ds.Tables["Varianta"].Rows[0]["val_zaklad"];
                            }
                            
                            workbook.Worksheets[page].Cells[zac, 7].PutValue(sumVale);
                            workbook.Worksheets[page].Cells[zac, 7].SetStyle(s_lev1_suma_bol_cerp);
                            // Moves to the grand-total row; zac stays on this row until the sheet
                            // is finished.
                            zac++;
                            string pouzeCerp = string.Empty;
                            if (valo == 0)
                            {
                                if (pouzeCerpane)
                                    pouzeCerp = "Čerpané objekty celkem:";
                                else
                                    pouzeCerp = "Celkem:";
                            }
                            else
                            {
                                if (pouzeCerpane)
                                    pouzeCerp = "Čerpané objekty celkem včetně valorizace:";
                                else 
                                    pouzeCerp = "Celkem včetně valorizace:";
                            }
                            workbook.Worksheets[page].Cells[zac, 2].PutValue(pouzeCerp);
                            workbook.Worksheets[page].Cells[zac, 2].SetStyle(style_normal);

                            // With the sum row at 11 and valorization at 12, zac is 13. Columns 4
                            // and 6 sum rows zacSoucet to zac - 2 (9:11, the data rows), while
                            // columns 5 and 7 sum zac - 1 to zac (12:13, the sum row and the
                            // valorization row). The price column gets a total only without
                            // dle_Investora.
                            if (inv == false)
                            {
                                workbook.Worksheets[page].Cells[zac, 3].Formula = "=SUM(" + vratPismeno(4) + (zacSoucet).ToString() + ":" + (vratPismeno(4)) + (zac - 2).ToString() + ")";
                            }
                            workbook.Worksheets[page].Cells[zac, 4].Formula = "=SUM(" + vratPismeno(5) + (zacSoucet).ToString() + ":" + (vratPismeno(5)) + (zac - 2).ToString() + ")";
                            workbook.Worksheets[page].Cells[zac, 5].Formula = "=SUM(" + vratPismeno(6) + (zac - 1).ToString() + ":" + (vratPismeno(6)) + zac.ToString() + ")";
                            workbook.Worksheets[page].Cells[zac, 6].Formula = "=SUM(" + vratPismeno(7) + (zacSoucet).ToString() + ":" + (vratPismeno(7)) + (zac - 2).ToString() + ")";
                            workbook.Worksheets[page].Cells[zac, 7].Formula = "=SUM(" + vratPismeno(8) + (zac - 1).ToString() + ":" + (vratPismeno(8)) + zac.ToString() + ")";

                            workbook.Worksheets[page].Cells[zac, 3].SetStyle(s_lev1_suma_bol);
                            workbook.Worksheets[page].Cells[zac, 4].SetStyle(s_lev1_suma_bol_cerp);
                            workbook.Worksheets[page].Cells[zac, 5].SetStyle(s_lev1_suma_bol_cerp);
                            workbook.Worksheets[page].Cells[zac, 6].SetStyle(s_lev1_suma_bol_cerp);
                            workbook.Worksheets[page].Cells[zac, 7].SetStyle(s_lev1_suma_bol_cerp);


                        }
                        #endregion
                        // Columns are fitted once every value on this sheet is written; page then
                        // moves on to the next sheet.
                        workbook.Worksheets[page].AutoFitColumns();
                        page++;
                    }
                    // page - 1 is the last sheet and zac still points at its final position.
                    // Without valorization zac is already below the sum row, so a blank row is
                    // left; with valorization the totals go directly under the grand-total row.
                    // The totals are fixed values built from per-row rounded figures, not
                    // formulas.
                    if (inv)
                    {
                        zac++;
                        workbook.Worksheets[page - 1].Cells[zac, 2].PutValue("Celkem za celou sestavu:");
                        workbook.Worksheets[page - 1].Cells[zac, 2].SetStyle(style_normal);
                        workbook.Worksheets[page - 1].Cells[zac, 4].PutValue(tot_OS_oc);


                        workbook.Worksheets[page - 1].Cells[zac, 5].PutValue(tot_ko_zaklad_s_valorizaci);
                        workbook.Worksheets[page - 1].Cells[zac, 6].PutValue(tot_oo_zaklad);
                        workbook.Worksheets[page - 1].Cells[zac, 7].PutValue(tot_oo_zaklad_s_valorizaci);
                        workbook.Worksheets[page - 1].Cells[zac, 3].SetStyle(s_lev1_suma_bol);
                        workbook.Worksheets[page - 1].Cells[zac, 4].SetStyle(s_lev1_suma_bol_cerp);
                        workbook.Worksheets[page - 1].Cells[zac, 5].SetStyle(s_lev1_suma_bol_cerp);
                        workbook.Worksheets[page - 1].Cells[zac, 6].SetStyle(s_lev1_suma_bol_cerp);
                        workbook.Worksheets[page - 1].Cells[zac, 7].SetStyle(s_lev1_suma_bol_cerp);


                    }

                    #endregion

                    // An empty path skips both saving and opening without any message.
                    if (pathName != string.Empty)
                    {
                        try
                        {
                            // The format follows the dialog's filter index, or format 2 in
                            // developer mode; an unknown index falls back to Excel 97-2003.
                            switch (filterIndex)
                            {
                                case 1:
                                    workbook.Save(pathName, new XlsSaveOptions(SaveFormat.Excel97To2003));


                                    break;
                                case 2:
                                    workbook.Save(pathName, new XlsSaveOptions(SaveFormat.Xlsx));
                                    break;
                                case 3:
                                    workbook.Save(pathName, SaveFormat.ODS);
                                    break;
                                default:
                                    workbook.Save(pathName, new XlsSaveOptions(SaveFormat.Excel97To2003));
                                    break;
                            }

                        }
                        catch
                        {
                            // Any exception thrown by Save ends the export with this message.
                            MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"),
                              "Info", MessageBoxButtons.OK,
                              MessageBoxIcon.Stop); //for error status .
                            return;
                        }
                        // Opening runs only after a successful save; a failed save returns
                        // above.
                        try
                        {


                            // Process.Start is given the saved file's path so the system opens it;
                            // a failure here only shows a message and leaves the saved file in
                            // place.
                            Process.Start(pathName);
                        }
                        catch
                        {
                            MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"),
                                "Info", MessageBoxButtons.OK,
                                MessageBoxIcon.Stop); //for error status  
                        }
                    }


                }
            }
            else
            {
                // Reached when the dataset has no tables, its second table has no rows, or
                // Trida_sestavy names another report class.
                MessageBox.Show(StringResource.GetString("strNejsouDataProSestavu"),
              "Aspe", MessageBoxButtons.OK,
              MessageBoxIcon.Stop); 
                return;
            }

        }


    }
}
