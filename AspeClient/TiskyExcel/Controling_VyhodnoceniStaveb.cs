/*
 * Builds an Excel evaluation of a construction job for the tree node passed to the constructor.
 * The constructor asks for a month and a period in a dialog, then loads the controlling rows for
 * the node and that month. PridejLevelRekurz gives each row its depth in the parent tree, and
 * UpravDataset merges in job, investor and unit data and sets the stredisko and investor fields.
 * ZobrazExcel then reads those fields and the merged tables to lay out the sheet, so the three
 * steps must run in this order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using static AspeClient.Tools.SdileneObjekty;
using Microsoft.Office.Interop.Excel;
using Excel = Microsoft.Office.Interop.Excel;

namespace AspeClient.TiskyExcel
{
    public class Controling_VyhodnoceniStaveb
    {
        /// <summary>
        /// Maps a 1-based column number to its letter; index 0 is a placeholder so that 1 gives
        /// "A". Only A to Z exist, so the widest column used, col_popis + 7, must stay at or below
        /// 26, which allows a tree depth of at most 17. A higher index throws, and the catch in
        /// ZobrazExcel shows the error.
        /// </summary>
        private string[] chr_sloupec = new string[] { "0", "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };

        /// <summary>
        /// Header texts built by UpravDataset as "znacka - nazev" and printed by ZobrazExcel; they
        /// stay empty when the source row is missing or both parts are null.
        /// </summary>
        private string stredisko = "";
        private string investor = "";
        private string zakazka = "";

        /// <summary>
        /// The whole report runs from the constructor; prvek must be an IRstrom, because the cast
        /// below throws for any other node type.
        /// </summary>
        public Controling_VyhodnoceniStaveb(AspeServer.Interface.IPrvek prvek)
        {
           
            int kod = ((AspeServer.Interface.IRstrom)prvek).KodVety;

            object[] parametry = new object[3];

            int mesic;
            DateTime obdobi_od = DateTime.Now, obdobi_do = DateTime.Now;
            bool zobraz_excel = false;
            DataRow[] selRows;
            int k_predch;
            int level = 0;
            DataSet ds = null;

            // Zobrazení dialogu
            AspeClient.TiskyExcel.ParametryTiskXLS.Controlin_VyhodnoceniStaveb frmParams =
                            new AspeClient.TiskyExcel.ParametryTiskXLS.Controlin_VyhodnoceniStaveb(kod);
            // The dialog can already carry Cancel before it is shown; in that case nothing is
            // loaded and the wait cursor is never set.
            if (frmParams.DialogResult == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }
            frmParams.ShowDialog();

            if (frmParams.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                System.Windows.Forms.Application.DoEvents();
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                // The dialog must return exactly three values (month as int, period start, period
                // end); any other length skips the report without a message.
                parametry = frmParams.param;
                if (parametry.Length == 3)
                {
                    mesic = (int)parametry[0];
                    obdobi_od = (DateTime)parametry[1];
                    obdobi_do = (DateTime)parametry[2];

                    AspeServer.Interface.ImodulControling skp = ModulASPESpravce.VratModulControling();

                    // The month selects the controlling data; the period dates are used only for
                    // the header text, through the obdobi table built below.
                    ds = skp.TiskVratVyhodnoceniStaveb(kod, mesic);

                    if (ds != null)
                    {
                        // Holds each row's depth in the tree, which ZobrazExcel turns into an
                        // indent column.
                        ds.Tables[0].Columns.Add("level", typeof(System.Int32));

                        // The root is the row with no parent, and the report is built only when
                        // there is exactly one such row; zero or several roots leave zobraz_excel
                        // false.
                        selRows = ds.Tables[0].Select("k_predch is null");
                        if (selRows.Length == 1)
                        {
                            selRows[0]["level"] = level;
                            k_predch = (int)selRows[0]["kod"];
                            // Numbers every row reachable from the root with its depth, starting
                            // below the root's level 0.
                            PridejLevelRekurz(ref ds, k_predch, level);
                            zobraz_excel = true;
                        }
                    }
                }
            }
            
            else
            {
                zobraz_excel = false;
            }
            if (zobraz_excel)
            {
                UpravDataset(ref ds, prvek);

                // Carries the period into the DataSet as a table named "obdobi", because
                // ZobrazExcel receives only the DataSet and reads the dates from this table's
                // first row.
                DataTable dtObdobi = new DataTable("obdobi");

                dtObdobi.Columns.Add("Od", typeof(DateTime));
                dtObdobi.Columns.Add("Do", typeof(DateTime));

                DataRow dr = dtObdobi.NewRow();
                dr["Od"] = obdobi_od;
                dr["Do"] = obdobi_do;

                dtObdobi.Rows.Add(dr);

                ds.Merge(dtObdobi);
                ZobrazExcel(ref ds);
            }
            // Reached on every path except the early return, so the wait cursor set above is
            // always cleared.
            Cursor.Current = System.Windows.Forms.Cursors.Default;
            System.Windows.Forms.Application.DoEvents();
        }


        /// <summary>
        /// Names the controlling table "pkv" and merges in the job ("stavba"), its investor
        /// ("investor") and the owning unit ("utvar"). It then builds the stredisko and investor
        /// header strings from znacka and nazev; for example, znacka "12" and nazev "North" give
        /// "12 - North", and a null znacka gives "North" alone.
        /// </summary>
        private void UpravDataset(ref DataSet ds, AspeServer.Interface.IPrvek prvek)
        {

            DataSet dsSet;
            string dorrivo_cislo = "";

            ds.Tables[0].TableName = "pkv";
            // The parent of the node is the job; only its first row is used, and ZobrazExcel later
            // reads nazev and dorrivo_cislo from it.
            DataSet dsStaveb = prvek.Parent.VratVlastnosti(new string[] { "*" });

            if (dsStaveb != null)
            {
                dsStaveb.Tables[0].TableName = "stavba";
                // The contract number for printing is added as an extra column on the job row, so
                // the sheet title can show it next to the name.
                dorrivo_cislo = ModulASPESpravce.VratZakazku((int)dsStaveb.Tables[0].Rows[0]["kod"]).DorrivoVratCisloZakazkyProTisk();
                dsStaveb.Tables[0].Columns.Add("dorrivo_cislo", typeof(string));
                dsStaveb.Tables[0].Rows[0]["dorrivo_cislo"] = dorrivo_cislo;
                dsStaveb.AcceptChanges();

                if (dsStaveb.Tables[0].Rows[0]["k_investor"] != DBNull.Value)
                {
                    // The investor code is cast to int before it is formatted into the query, so
                    // only a number enters the SQL text.
                    dsSet = ((AspeServer.Interface.IVarianta)prvek).ProvedPrikazVracejiciData(String.Format("select * from c_partneri where kod = {0}", (int)dsStaveb.Tables[0].Rows[0]["k_investor"]));
                    if (dsSet != null)
                    {
                        dsSet.Tables[0].TableName = "investor";
                        ds.Merge(dsSet);
                    }
                }
            }
            // The grandparent of the node is the unit, and only its znacka and nazev are
            // requested.
            DataSet dsUtvar = prvek.Parent.Parent.VratVlastnosti(new string[] { "znacka", "nazev" });
            if (dsUtvar != null)
            {
                dsUtvar.Tables[0].TableName = "utvar";
            }
            // The tables are merged only after renaming, so each one arrives in ds under the name
            // that the code below and ZobrazExcel look up.
            if (dsStaveb != null) ds.Merge(dsStaveb);
            if (dsUtvar != null) ds.Merge(dsUtvar);

            // Both header strings are filled only when their table holds exactly one row;
            // otherwise the field keeps its earlier value.
            if (ds.Tables.Contains("utvar") && ds.Tables["utvar"].Rows.Count == 1)
            {
                if (ds.Tables["utvar"].Rows[0]["znacka"] != DBNull.Value)
                {
                    stredisko = ds.Tables["utvar"].Rows[0]["znacka"].ToString().Trim(); 
                }
                if (ds.Tables["utvar"].Rows[0]["nazev"] != DBNull.Value)
                {
                    if (stredisko == "")
                    {
                        stredisko = ds.Tables["utvar"].Rows[0]["nazev"].ToString().Trim(); 
                    }
                    else
                    {
                        stredisko = stredisko + " - " + ds.Tables["utvar"].Rows[0]["nazev"].ToString().Trim();
                    }
                }
            }

            if (ds.Tables.Contains("investor") && ds.Tables["investor"].Rows.Count == 1)
            {
                if (ds.Tables["investor"].Rows[0]["znacka"] != DBNull.Value)
                {
                    investor = ds.Tables["investor"].Rows[0]["znacka"].ToString().Trim();
                }
                if (ds.Tables["investor"].Rows[0]["nazev"] != DBNull.Value)
                {
                    if (investor == "")
                    {
                        investor = ds.Tables["investor"].Rows[0]["nazev"].ToString().Trim();
                    }
                    else
                    {
                        investor = investor + " - " + ds.Tables["investor"].Rows[0]["nazev"].ToString().Trim();
                    }
                }
            }
            
        }

      

        /// <summary>
        /// Zobraz Excel
        /// </summary>
        private void ZobrazExcel(ref DataSet ds)
        {
            // Lays out the sheet in two passes over "pkv": the first writes each row's znacka
            // indented by depth and records the sheet row in radek_xls, and the second writes the
            // value columns. Header rows sit at fixed offsets above the first data row, and column
            // positions depend on the deepest level found.
            ApplicationClass excel = null;
            
            try
            {
                excel = new ApplicationClass();
                Workbook wbook = excel.Workbooks.Add(true);
                // Screen updates stay off while cells are written and are turned back on just
                // before Excel is made visible.
                excel.ScreenUpdating = false;

                Worksheet wsheet;

                wsheet = (Worksheet)wbook.Worksheets[1];
                wsheet.Name = "List 1";
                wsheet.Cells.Font.Size = 8;

                // hlavička
                // První sloupec s hlavičkou
                const int col_start = 2;
                // Ends as the rightmost indent column, 2 plus the maximum level. The description
                // goes two columns further right, leaving col_popis + 1 as a narrow gap.
                int col_popis = 2;



                // Data starts at row 13, leaving rows 2 to 11 for the title block and row 12 as a
                // spacer. After the loop, row_start is one past the last data row.
                int row_start = 13;
                int row_povinna = row_start;
                int radek;
                
                // Stores the sheet row of each record so the second pass can write values on the
                // same line as its znacka.
                ds.Tables["pkv"].Columns.Add("radek_xls", typeof(System.Int32));

                for (int i = 0; i < ds.Tables["pkv"].Rows.Count; i++)
                {
                
                    // The depth moves the text right: level 0 lands in column B and level 2 in
                    // column D.
                    wsheet.Cells[row_start, col_start + (int)ds.Tables["pkv"].Rows[i]["level"]] = ds.Tables["pkv"].Rows[i]["znacka"].ToString().Trim();
                    ds.Tables["pkv"].Rows[i]["radek_xls"] = row_start;
                    if (col_start + (int)ds.Tables["pkv"].Rows[i]["level"] > col_popis)
                    {
                        col_popis = col_start + (int)ds.Tables["pkv"].Rows[i]["level"];
                    }
                    row_start++;
                }


               
                // Column headings sit two rows above the data. With a maximum level of 2,
                // col_popis is 4, so the headings span F to K.
                wsheet.Cells[row_povinna - 2, col_start] = StringResource.GetString("strPKV");

                wsheet.Cells[row_povinna - 2, col_popis + 2] = StringResource.GetString("strPopis");
                wsheet.Cells[row_povinna - 2, col_popis + 3] = StringResource.GetString("strPlan");
                wsheet.Cells[row_povinna - 2, col_popis + 4] = StringResource.GetString("strVyrobniFaktura");
                wsheet.Cells[row_povinna - 2, col_popis + 5] = "%";
                wsheet.Cells[row_povinna - 2, col_popis + 6] = StringResource.GetString("strSkutecnost");
                wsheet.Cells[row_povinna - 2, col_popis + 7] = "%";
                Excel.Range rngHlavicka = wsheet.get_Range(chr_sloupec[col_start] + (row_povinna - 2).ToString(),
                                                           chr_sloupec[col_popis + 7] + (row_povinna - 2).ToString());
                rngHlavicka.Cells.Font.Bold = true;
                rngHlavicka.Interior.Color = ColorTranslator.ToOle(Color.LightGray);
                rngHlavicka.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Black));

                wsheet.get_Range(chr_sloupec[col_popis + 3] + (row_povinna - 2).ToString(),
                                 chr_sloupec[col_popis + 7] + (row_povinna - 2).ToString()).Cells.HorizontalAlignment = XlHAlign.xlHAlignCenter;

                Excel.Range cell;

                cell = wsheet.get_Range(chr_sloupec[col_start] + (row_povinna - 4).ToString(), chr_sloupec[col_popis + 7] + (row_povinna - 4).ToString());
                cell.Cells.MergeCells = true;
                cell.Font.Size = 9;
                cell.Font.Bold = true;
                // Investor line four rows above the data, merged across the full table width.
                wsheet.Cells[row_povinna - 4, col_start] = StringResource.GetString("strInvestor") + investor.Trim();


                cell = wsheet.get_Range(chr_sloupec[col_start] + (row_povinna - 5).ToString(), chr_sloupec[col_popis + 7] + (row_povinna - 5).ToString());
                cell.Cells.MergeCells = true;
                cell.Font.Size = 9;
                cell.Font.Bold = true;
                cell.Cells.Value2 = StringResource.GetString("strStredisko") + stredisko.Trim();



                cell = wsheet.get_Range(chr_sloupec[col_start] + (row_povinna - 7).ToString(), chr_sloupec[col_popis + 7] + (row_povinna - 7).ToString());
                cell.Cells.MergeCells = true;
                cell.Font.Size = 9;
                cell.Font.Bold = true;

                // The period is shown as month/year from each date, with no leading zero on the
                // month.
                cell.Cells.Value2 = StringResource.GetString("strZaObdobi") +
                                    Convert.ToDateTime(ds.Tables["obdobi"].Rows[0]["od"]).Month.ToString() + "/" +
                                    Convert.ToDateTime(ds.Tables["obdobi"].Rows[0]["od"]).Year.ToString() + " - " +
                                    Convert.ToDateTime(ds.Tables["obdobi"].Rows[0]["do"]).Month.ToString() + "/" +
                                    Convert.ToDateTime(ds.Tables["obdobi"].Rows[0]["do"]).Year.ToString();

                cell = wsheet.get_Range(chr_sloupec[col_start] + (row_povinna - 9).ToString(), chr_sloupec[col_popis + 7] + (row_povinna - 9).ToString());
                cell.Cells.MergeCells = true;
                cell.Font.Size = 9;
                cell.Cells.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                cell.Cells.Interior.Color = ColorTranslator.ToOle(Color.LightGray);
                cell.Cells.Font.Bold = true;
                cell.EntireRow.RowHeight = 17.25;
                cell.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Black));

                // Needs the "stavba" table merged by UpravDataset; if it is missing, this lookup
                // throws and the catch reports it.
                string cislo = ds.Tables["stavba"].Rows[0]["dorrivo_cislo"].ToString().Trim();
                string nazev = ds.Tables["stavba"].Rows[0]["nazev"].ToString().Trim();

                cell.Cells.Value2 = cislo + " - " + nazev;


                // The report title sits eleven rows above the data, at row 2, with a medium bottom
                // border.
                cell = wsheet.get_Range(chr_sloupec[col_start] + (row_povinna - 11).ToString(), chr_sloupec[col_popis + 7] + (row_povinna - 11).ToString());
                cell.Cells.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                cell.MergeCells = true;
                cell.Cells.Font.Size = 10;
                cell.Cells.Font.Bold = true;
                cell.Cells.Value2 = StringResource.GetString("strVyhodnoceniStavby");

                cell.Borders[XlBordersIndex.xlEdgeBottom].LineStyle = Excel.XlLineStyle.xlContinuous;
                cell.Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlMedium;

                // Second pass: writes the description, plan, invoice, actual and both ratio
                // columns into the row stored in radek_xls.
                for (int i = 0; i < ds.Tables["pkv"].Rows.Count; i++)
                {
                    
                    radek = (int)ds.Tables["pkv"].Rows[i]["radek_xls"];
                    wsheet.Cells[radek, col_popis + 2] = ds.Tables["pkv"].Rows[i]["nazev"].ToString().Trim();
                    wsheet.Cells[radek, col_popis + 3] = ds.Tables["pkv"].Rows[i]["planovano"];
                    wsheet.Cells[radek, col_popis + 4] = ds.Tables["pkv"].Rows[i]["v_faktura"];
                    // Ratios are written as they come and shown with the percent format set below,
                    // so a stored 0.25 displays as 25,00%.
                    wsheet.Cells[radek, col_popis + 5] = ds.Tables["pkv"].Rows[i]["proc1"];
                    wsheet.Cells[radek, col_popis + 6] = ds.Tables["pkv"].Rows[i]["skutecnost"];
                    wsheet.Cells[radek, col_popis + 7] = ds.Tables["pkv"].Rows[i]["proc2"];
                }

                // Pokud jde o zákaznickou variantu prostředí

                if (ModulASPESpravce.Renvevo == true)
                {
                    wsheet.get_Range(chr_sloupec[2] + (row_start + 1).ToString(), chr_sloupec[2] + (row_start + 1).ToString()).Font.Size = 10;
                    wsheet.get_Range(chr_sloupec[2] + (row_start + 3).ToString(), chr_sloupec[2] + (row_start + 3).ToString()).Font.Size = 10;

                    wsheet.Cells[row_start + 1, 2] = StringResource.GetString("strVypracoval");
                    wsheet.Cells[row_start + 3, 2] = StringResource.GetString("strOdsouhlasil"); ;
                }
                
                // Natavení obsahu tabulky

                Excel.Range rngProvedenoTabulka = wsheet.get_Range(
                        chr_sloupec[col_start] + row_povinna.ToString(),
                        chr_sloupec[col_popis] + (row_start - 1).ToString());

                rngProvedenoTabulka.Cells.Font.Size = 8;
                rngProvedenoTabulka.Cells.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;




                Excel.Range rngCenaZaKus = wsheet.get_Range(
                       chr_sloupec[col_popis + 2] + row_povinna.ToString(),
                       chr_sloupec[col_popis + 7] + (row_start - 1).ToString());

                rngCenaZaKus.Cells.Font.Size = 8;
                rngCenaZaKus.Cells.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;

                wsheet.get_Range(chr_sloupec[col_popis + 2] + row_povinna.ToString(),
                                 chr_sloupec[col_popis + 2] + (row_start - 1).ToString()).Columns.AutoFit();

                // Narrows column B, the root's znacka column, to width 4.
                wsheet.get_Range(chr_sloupec[col_start] + "1",
                                 chr_sloupec[col_start] + "1").ColumnWidth = 4;

                wsheet.get_Range(chr_sloupec[col_start + 1] + row_povinna.ToString(),
                                 chr_sloupec[col_popis] + (row_start - 1).ToString()).Columns.AutoFit();

                wsheet.get_Range(chr_sloupec[col_popis + 5] + row_povinna.ToString(),
                                 chr_sloupec[col_popis + 5] + (row_start - 1).ToString()).ColumnWidth = 9;

                wsheet.get_Range(chr_sloupec[col_popis + 7] + row_povinna.ToString(),
                                 chr_sloupec[col_popis + 7] + (row_start - 1).ToString()).ColumnWidth = 9;

                wsheet.get_Range(chr_sloupec[col_popis + 3] + "1",
                                 chr_sloupec[col_popis + 4] + "1").ColumnWidth = 14;

                wsheet.get_Range(chr_sloupec[col_popis + 6] + "1",
                                 chr_sloupec[col_popis + 6] + "1").ColumnWidth = 14;

                // Money columns (plan, invoice, actual) get a grouped format with two decimals.
                wsheet.get_Range(chr_sloupec[col_popis + 3] + row_povinna.ToString(),
                                 chr_sloupec[col_popis + 4] + (row_start - 1).ToString()).Cells.NumberFormat
                                    = "### ### ### ###0,00";

                wsheet.get_Range(chr_sloupec[col_popis + 6] + row_povinna.ToString(),
                                 chr_sloupec[col_popis + 6] + (row_start - 1).ToString()).Cells.NumberFormat
                                    = "### ### ### ###0,00";

                wsheet.get_Range(chr_sloupec[col_popis + 5] + row_povinna.ToString(),
                                 chr_sloupec[col_popis + 5] + (row_start - 1).ToString()).Cells.NumberFormat
                                    = "0,00%";

                wsheet.get_Range(chr_sloupec[col_popis + 7] + row_povinna.ToString(),
                                 chr_sloupec[col_popis + 7] + (row_start - 1).ToString()).Cells.NumberFormat
                                    = "0,00%";

                // The gap column between the indent columns and the description is made almost
                // invisible.
                wsheet.get_Range(chr_sloupec[col_popis + 1] + "1",
                                 chr_sloupec[col_popis + 1] + "1").ColumnWidth = 0.4;

                wsheet.get_Range(chr_sloupec[col_start - 1] + "1",
                                 chr_sloupec[col_start - 1] + "1").ColumnWidth = 0.8;

                // Row 12 becomes a thin spacer between the headings and the data.
                wsheet.get_Range("A" + (row_povinna - 1).ToString(),
                                 "A" + (row_povinna - 1).ToString()).RowHeight = 3;

                wsheet.PageSetup.Orientation = XlPageOrientation.xlPortrait;
                wsheet.PageSetup.Zoom = false;
                // FitToPagesTall = false with FitToPagesWide = 1 fits the width on one page and
                // lets the height run over any number of pages.
                wsheet.PageSetup.FitToPagesTall = false;
                wsheet.PageSetup.FitToPagesWide = 1;

                wsheet.PageSetup.CenterHorizontally = true;
                wsheet.PageSetup.CenterVertically = false;

                wsheet.PageSetup.LeftMargin = 25d;
                wsheet.PageSetup.RightMargin = 25d;
                wsheet.PageSetup.TopMargin = 45d;
                wsheet.PageSetup.BottomMargin = 45d;

                wsheet.PageSetup.LeftHeader = "Aspe";
                // &P and &N are Excel header codes for the current page and the page count.
                wsheet.PageSetup.RightFooter = "Strana &P / &N";


                excel.ScreenUpdating = true;

                // The workbook is left open and visible for the user; this method does not close
                // or save it.
                excel.Visible = true;

            }
            catch (Exception e)
            {
                // Any failure during the build, including out-of-range column letters, is shown as
                // the full exception text.
                MessageBox.Show(e.ToString(),
                                "Aspe",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Walks the tree depth first and sets each child to its parent's level plus one, so the
        /// root's children get 1 and their children get 2. It relies on the k_predch links forming
        /// a tree below the root.
        /// </summary>
        private void PridejLevelRekurz(ref DataSet ds, int kod_predch, int level)
        {
            DataRow[] rows;
            // A leaf returns no rows, which ends the recursion for that branch.
            rows = ds.Tables[0].Select(string.Format("k_predch = {0}", kod_predch));
            if (rows.Length > 0)
            {
                for (int j = 0; j < rows.Length; j++)
                {
                    rows[j]["level"] = level + 1;
                    // Passes the level just stored on the child, so its own children are numbered
                    // one deeper.
                    PridejLevelRekurz(ref ds, (int)rows[j]["kod"], (int)rows[j]["level"]);
                }
            }
        }
    }
}
