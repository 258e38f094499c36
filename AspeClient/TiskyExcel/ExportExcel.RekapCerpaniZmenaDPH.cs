/*
 * Builds a one-sheet spreadsheet summarising spending per construction object and saves it to disk
 * in the xlsx format with GemBox.Spreadsheet. The single method reads two tables from the supplied
 * DataSet: table 1 supplies the reporting period for the header, and table 0 supplies the site
 * label, the decimal-place setting and one row per object. Rows 1 to 5 hold the title block and
 * column headings. From row 6 down, each object gets literal values in columns A–F and L, and
 * Excel formulas in G–K and M that chain off those cells. After saving, the user sees a
 * confirmation box naming the path.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AspeServer;
using C1.Win.C1FlexGrid;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.Shared;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using AspeClient.Rozpocet;
using System.Media;
using System.Data.OleDb;
using GemBox.Spreadsheet;
using Aspose.Cells;
using Excel = Microsoft.Office.Interop.Excel;
using AspeClient.SdileneCtrls;

namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {
        #region ex079
        /// <summary>
        /// Writes the recap workbook to path. It expects ds.Tables[0] and ds.Tables[1] each to hold
        /// at least one row, because their first rows are read before the data loop. An empty table
        /// throws here, before anything is saved.
        /// </summary>
        private void ExportSpendingRecap(DataSet ds, string path)
        {
            //vytvoreni workbooky k zapisu dat----------------------------
            GemBox.Spreadsheet.SpreadsheetInfo.SetLicense("YOUR-LICENSE-KEY");
            // The license is registered before the workbook is constructed, following the
            // library's required order; all styling and values below go into this in-memory file
            // until SaveXlsx.
            GemBox.Spreadsheet.ExcelFile ef = new GemBox.Spreadsheet.ExcelFile();
            // Every later access goes through Worksheets[0], so this is the only sheet and the one
            // that gets saved.
            ef.Worksheets.Add("List1");

            // GemBox row heights are in twentieths of a point: 800 gives the heading row 5 a 40 pt
            // height so the wrapped headings fit, and row 3 below gets 20 pt.
            ef.Worksheets[0].Rows[4].Height = 800;

            ef.Worksheets[0].Rows[2].Height = 400;

            //sirka jednotlivych sloupcu
            ef.Worksheets[0].Columns[0].Width = 3840;

            // Column widths are in 1/256 of a character: 3840 is 15 characters for column A and
            // 10752 is 42 for the object-name column B.
            ef.Worksheets[0].Columns[1].Width = 10752;

            // Covers column indexes 2 through 12, i.e. C to M, giving each numeric column 5888/256
            // = 23 characters.
            for (int i = 2; i < 13; i++)
            {
                ef.Worksheets[0].Columns[i].Width = 5888;
            }

            // Top-aligns the heading cells C5–M5 so their wrapped text of differing lengths starts
            // on the same line; A5 and B5 get the same setting further down with their values.
            ef.Worksheets[0].Cells["C5"].Style.VerticalAlignment = GemBox.Spreadsheet.VerticalAlignmentStyle.Top;
            ef.Worksheets[0].Cells["D5"].Style.VerticalAlignment = GemBox.Spreadsheet.VerticalAlignmentStyle.Top;
            ef.Worksheets[0].Cells["E5"].Style.VerticalAlignment = GemBox.Spreadsheet.VerticalAlignmentStyle.Top;
            ef.Worksheets[0].Cells["F5"].Style.VerticalAlignment = GemBox.Spreadsheet.VerticalAlignmentStyle.Top;
            ef.Worksheets[0].Cells["G5"].Style.VerticalAlignment = GemBox.Spreadsheet.VerticalAlignmentStyle.Top;
            ef.Worksheets[0].Cells["H5"].Style.VerticalAlignment = GemBox.Spreadsheet.VerticalAlignmentStyle.Top;
            ef.Worksheets[0].Cells["I5"].Style.VerticalAlignment = GemBox.Spreadsheet.VerticalAlignmentStyle.Top;
            ef.Worksheets[0].Cells["J5"].Style.VerticalAlignment = GemBox.Spreadsheet.VerticalAlignmentStyle.Top;
            ef.Worksheets[0].Cells["K5"].Style.VerticalAlignment = GemBox.Spreadsheet.VerticalAlignmentStyle.Top;
            ef.Worksheets[0].Cells["L5"].Style.VerticalAlignment = GemBox.Spreadsheet.VerticalAlignmentStyle.Top;
            ef.Worksheets[0].Cells["M5"].Style.VerticalAlignment = GemBox.Spreadsheet.VerticalAlignmentStyle.Top;
 
            ef.Worksheets[0].Cells["A1"].Value = "6.2.11";
            ef.Worksheets[0].Cells["A1"].Style.Font.Name = "Times New Roman";

            // Font weight 700 is bold and size 240 is in twentieths of a point, so the title is 12
            // pt bold Times New Roman.
            ef.Worksheets[0].Cells["A2"].Value = "Rekapitulace čerpání stavby - změna DPH";
            ef.Worksheets[0].Cells["A2"].Style.Font.Weight = 700;
            ef.Worksheets[0].Cells["A2"].Style.Font.Size=240;
            ef.Worksheets[0].Cells["A2"].Style.Font.Name = "Times New Roman";

            // B2 is styled like A2 so the merged A2:B2 region looks uniform whichever cell's style
            // the spreadsheet application shows.
            ef.Worksheets[0].Cells["B2"].Style.Font.Weight = 700;
            ef.Worksheets[0].Cells["B2"].Style.Font.Size = 240;
            ef.Worksheets[0].Cells["B2"].Style.Font.Name = "Times New Roman";

            ef.Worksheets[0].Cells.GetSubrange("A2", "B2").Merged = true;

            // Mesice is indexed by month minus one, so a Mesic value of 1 picks element 0. The
            // cast to int requires the column to hold a boxed Int32, and a month of 0 or null
            // throws. The text joins the start month and year to the end month and year with a
            // dash.
            ef.Worksheets[0].Cells["A3"].Value = "Za období: " + Mesice[(int)ds.Tables[1].Rows[0]["Mesic"] - 1] + " " + ds.Tables[1].Rows[0]["Rok"].ToString() + " - "
                                                + Mesice[(int)ds.Tables[1].Rows[0]["Mesic_do"] - 1] + " " + ds.Tables[1].Rows[0]["Rok_do"].ToString();
            ef.Worksheets[0].Cells["A3"].Style.Font.Weight = 700;
            ef.Worksheets[0].Cells["A3"].Style.Font.Name = "Times New Roman";

            ef.Worksheets[0].Cells.GetSubrange("A3", "B3").Merged = true;

            // The site label comes from the first object row of table 0, which implies every row
            // there shares the same site value.
            ef.Worksheets[0].Cells["A4"].Value = "Stavba: " + ds.Tables[0].Rows[0]["STAVBA_znacka"].ToString();
            ef.Worksheets[0].Cells["A4"].Style.Font.Weight = 700;
            ef.Worksheets[0].Cells["A4"].Style.Font.Name = "Times New Roman";

            // Row 5 is the heading row; cells A5–M5 are paired one to one with the per-object
            // columns written in the loop below.
            ef.Worksheets[0].Cells["A5"].Value = "Č. objektu";
            ef.Worksheets[0].Cells["A5"].Style.Font.Weight = 700;
            ef.Worksheets[0].Cells["A5"].Style.VerticalAlignment = GemBox.Spreadsheet.VerticalAlignmentStyle.Top;
            ef.Worksheets[0].Cells["A5"].Style.Font.Name = "Times New Roman";

            ef.Worksheets[0].Cells["B5"].Value = "Název objektu";
            ef.Worksheets[0].Cells["B5"].Style.Font.Weight = 700;
            ef.Worksheets[0].Cells["B5"].Style.VerticalAlignment = GemBox.Spreadsheet.VerticalAlignmentStyle.Top;
            ef.Worksheets[0].Cells["B5"].Style.Font.Name = "Times New Roman";

            ef.Worksheets[0].Cells["C5"].Value = "Cena k 01-2010 vč. DPH s 19%[Kč]";
            ef.Worksheets[0].Cells["C5"].Style.WrapText = true;
            ef.Worksheets[0].Cells["C5"].Style.Font.Weight = 700;
            ef.Worksheets[0].Cells["C5"].Style.Font.Color = System.Drawing.Color.Blue;
            ef.Worksheets[0].Cells["C5"].Style.Font.Name = "Times New Roman";

            ef.Worksheets[0].Cells["D5"].Value = "Čerpáno celkem vč. DPH[Kč] dosud";
            ef.Worksheets[0].Cells["D5"].Style.WrapText = true;
            ef.Worksheets[0].Cells["D5"].Style.Font.Weight = 700;
            ef.Worksheets[0].Cells["D5"].Style.Font.Color = System.Drawing.Color.Blue;
            ef.Worksheets[0].Cells["D5"].Style.Font.Name = "Times New Roman";

            ef.Worksheets[0].Cells["E5"].Value = "Čerpáno za období bez valorizace vč. DPH[Kč]";
            ef.Worksheets[0].Cells["E5"].Style.WrapText = true;
            ef.Worksheets[0].Cells["E5"].Style.Font.Weight = 700;
            ef.Worksheets[0].Cells["E5"].Style.Font.Color = System.Drawing.Color.Blue;
            ef.Worksheets[0].Cells["E5"].Style.Font.Name = "Times New Roman";

            ef.Worksheets[0].Cells["F5"].Value = "Čerpáno celkem vč. DPH k 12-2009[Kč]";
            ef.Worksheets[0].Cells["F5"].Style.WrapText = true;
            ef.Worksheets[0].Cells["F5"].Style.Font.Weight = 700;
            ef.Worksheets[0].Cells["F5"].Style.Font.Name = "Times New Roman";

            ef.Worksheets[0].Cells["G5"].Value = "Zbývá k čerpání celkem vč. DPH k 12-2009[Kč] 19%";
            ef.Worksheets[0].Cells["G5"].Style.WrapText = true;
            ef.Worksheets[0].Cells["G5"].Style.Font.Weight = 700;
            ef.Worksheets[0].Cells["G5"].Style.Font.Name = "Times New Roman";

            ef.Worksheets[0].Cells["H5"].Value = "Zbývá k čerpání celkem vč. DPH k 12-2009[Kč] 20%";
            ef.Worksheets[0].Cells["H5"].Style.WrapText = true;
            ef.Worksheets[0].Cells["H5"].Style.Font.Weight = 700;
            ef.Worksheets[0].Cells["H5"].Style.Font.Name = "Times New Roman";

            ef.Worksheets[0].Cells["I5"].Value = "Cena k 01-2010 vč. DPH s 19% a 20%[Kč]  (v příslušném období)";
            ef.Worksheets[0].Cells["I5"].Style.WrapText = true;
            ef.Worksheets[0].Cells["I5"].Style.Font.Weight = 700;
            ef.Worksheets[0].Cells["I5"].Style.Font.Color = System.Drawing.Color.Red;
            ef.Worksheets[0].Cells["I5"].Style.Font.Name = "Times New Roman";

            ef.Worksheets[0].Cells["J5"].Value = "Zaplaceno od počátku stavby vč. Přil. Fakt. V příslušném období";
            ef.Worksheets[0].Cells["J5"].Style.WrapText = true;
            ef.Worksheets[0].Cells["J5"].Style.Font.Weight = 700;
            ef.Worksheets[0].Cells["J5"].Style.Font.Color = System.Drawing.Color.Red;
            ef.Worksheets[0].Cells["J5"].Style.Font.Name = "Times New Roman";

            ef.Worksheets[0].Cells["K5"].Value = "Zbývá k zaplacení celkem vč. DPH k 01-2010[Kč] 20%";
            ef.Worksheets[0].Cells["K5"].Style.WrapText = true;
            ef.Worksheets[0].Cells["K5"].Style.Font.Weight = 700;
            ef.Worksheets[0].Cells["K5"].Style.Font.Name = "Times New Roman";

            ef.Worksheets[0].Cells["L5"].Value = "Pozastávky od začátku k příslušnému období bez DPH";
            ef.Worksheets[0].Cells["L5"].Style.WrapText = true;
            ef.Worksheets[0].Cells["L5"].Style.Font.Weight = 700;
            ef.Worksheets[0].Cells["L5"].Style.Font.Name = "Times New Roman";

            ef.Worksheets[0].Cells["M5"].Value = "Zbývá k profinancování celkem vč. DPH k 01-2010[Kč] 20%";
            ef.Worksheets[0].Cells["M5"].Style.WrapText = true;
            ef.Worksheets[0].Cells["M5"].Style.Font.Weight = 700;
            ef.Worksheets[0].Cells["M5"].Style.Font.Name = "Times New Roman";
            //zapis dat-----------------------------

            int Line = 6;
            // Line stays at 6, the first data row, and PridejKRadkum counts the objects written so
            // far. Their sum is the sheet row for the current object: 6, 7, 8, and so on.
            int PridejKRadkum = 0;

            // The same precision setting from the first row applies to every row, since the mask
            // is built once before the loop; the cast requires an Int32 value.
            int pocet_des_cm = (int)ds.Tables[0].Rows[0]["pocet_des_celk_oc_pr_cerp"];

            // In these masks the spaces group the digits in threes, and the count of zeros after
            // the point is the number of decimals shown. The default of two decimals stays when
            // the setting is outside 0–6.
            string mask = "### ### ##0.00";

            // Each branch pairs a setting with its mask; for example, 3 selects "### ### ##0.000",
            // which shows 1234.5 with three decimals and the digits grouped by spaces.
            if (pocet_des_cm == 0)
                mask = "### ### ##0";
            if (pocet_des_cm == 1)
                mask = "### ### ##0.0";
            if (pocet_des_cm == 2)
                mask = "### ### ##0.00";
            if (pocet_des_cm == 3)
                mask = "### ### ##0.000";
            if (pocet_des_cm == 4)
                mask = "### ### ##0.0000";
            if (pocet_des_cm == 5)
                mask = "### ### ##0.00000";
            if (pocet_des_cm == 6)
                mask = "### ### ##0.000000";


            // Each object row becomes one sheet row. If table 0 held no rows, the earlier Rows[0]
            // reads would already have thrown, so the loop always runs at least once.
            foreach (DataRow drow in ds.Tables[0].Rows)
            {
                // The raw cell value is assigned without conversion, so a DBNull or other type is
                // handed to GemBox as is.
                ef.Worksheets[0].Cells["A" + (Line + PridejKRadkum).ToString()].Value = drow["ZNACKA_objektu"];
                ef.Worksheets[0].Cells["A" + (Line + PridejKRadkum).ToString()].Style.Font.Name = "Times New Roman";
                ef.Worksheets[0].Cells["A" + (Line + PridejKRadkum).ToString()].Style.Font.Size = 180;



                ef.Worksheets[0].Cells["B" + (Line + PridejKRadkum).ToString()].Value = drow["NAZEV_objektu"];
                ef.Worksheets[0].Cells["B" + (Line + PridejKRadkum).ToString()].Style.Font.Name = "Times New Roman";
                ef.Worksheets[0].Cells["B" + (Line + PridejKRadkum).ToString()].Style.Font.Size = 180;



                // Column C multiplies OS_OC by 1.19 in decimal arithmetic: an OS_OC of 1000 gives
                // 1190.00, matching the 19% heading above.
                decimal dph1_ring = 1.19m;
                ef.Worksheets[0].Cells["C" + (Line + PridejKRadkum).ToString()].Value = Convert.ToDecimal(drow["OS_OC"]) * dph1_ring;
                ef.Worksheets[0].Cells["C" + (Line + PridejKRadkum).ToString()].Style.Font.Name = "Times New Roman";
                ef.Worksheets[0].Cells["C" + (Line + PridejKRadkum).ToString()].Style.Font.Color = System.Drawing.Color.Blue;
                ef.Worksheets[0].Cells["C" + (Line + PridejKRadkum).ToString()].Style.Font.Size = 180;
                ef.Worksheets[0].Cells["C" + (Line + PridejKRadkum).ToString()].Style.NumberFormat = mask;

                // D is the sum of the base amount and the three amounts in the related columns.
                // When the base amount is DBNull the cell keeps no value but still gets its style,
                // and the formulas in J and M then read it as zero.
                if (drow["dnesni_den_zaklad"] != DBNull.Value)
                    ef.Worksheets[0].Cells["D" + (Line + PridejKRadkum).ToString()].Value = Convert.ToDecimal(drow["dnesni_den_zaklad"]) +
                    Convert.ToDecimal(drow["dnesni_den_dph1_bezval"]) +
                    Convert.ToDecimal(drow["dnesni_den_dph2_bezval"]) +
                    Convert.ToDecimal(drow["dnesni_den_dph3_bezval"]);


                ef.Worksheets[0].Cells["D" + (Line + PridejKRadkum).ToString()].Style.Font.Name = "Times New Roman";
                ef.Worksheets[0].Cells["D" + (Line + PridejKRadkum).ToString()].Style.Font.Color = System.Drawing.Color.Blue;
                ef.Worksheets[0].Cells["D" + (Line + PridejKRadkum).ToString()].Style.Font.Size = 180;
                ef.Worksheets[0].Cells["D" + (Line + PridejKRadkum).ToString()].Style.NumberFormat = mask;

                // Column E follows the same rule as D, using the period amounts: it is filled only
                // when the period base is not DBNull.
                if (drow["OBDOBI_zaklad"] != DBNull.Value)

                    ef.Worksheets[0].Cells["E" + (Line + PridejKRadkum).ToString()].Value = Convert.ToDecimal(drow["OBDOBI_zaklad"])
                                                                                                    + Convert.ToDecimal(drow["OBDOBI_dph1_bezval"])
                                                                                                    + Convert.ToDecimal(drow["OBDOBI_dph2_bezval"])
                                                                                                    + Convert.ToDecimal(drow["OBDOBI_dph3_bezval"]);

                ef.Worksheets[0].Cells["E" + (Line + PridejKRadkum).ToString()].Style.Font.Name = "Times New Roman";
                ef.Worksheets[0].Cells["E" + (Line + PridejKRadkum).ToString()].Style.Font.Color = System.Drawing.Color.Blue;
                ef.Worksheets[0].Cells["E" + (Line + PridejKRadkum).ToString()].Style.Font.Size = 180;
                ef.Worksheets[0].Cells["E" + (Line + PridejKRadkum).ToString()].Style.NumberFormat = mask;

                if (drow["pred_2010_celkova_cena"] != DBNull.Value)
                    ef.Worksheets[0].Cells["F" + (Line + PridejKRadkum).ToString()].Value = Convert.ToDecimal(drow["pred_2010_celkova_cena"]);
                ef.Worksheets[0].Cells["F" + (Line + PridejKRadkum).ToString()].Style.Font.Name = "Times New Roman";

                ef.Worksheets[0].Cells["F" + (Line + PridejKRadkum).ToString()].Style.Font.Size = 180;
                ef.Worksheets[0].Cells["F" + (Line + PridejKRadkum).ToString()].Style.NumberFormat = mask;

                // G = C − F. With C = 1190 and F = 500, G is 690. Formulas are stored as text and
                // computed by the spreadsheet application, not by this code.
                ef.Worksheets[0].Cells["G" + (Line + PridejKRadkum).ToString()].Formula = "=C" + (Line + PridejKRadkum).ToString() + "-F" + (Line + PridejKRadkum);
                ef.Worksheets[0].Cells["G" + (Line + PridejKRadkum).ToString()].Style.Font.Name = "Times New Roman";
                ef.Worksheets[0].Cells["G" + (Line + PridejKRadkum).ToString()].Style.Font.Size = 180;
                ef.Worksheets[0].Cells["G" + (Line + PridejKRadkum).ToString()].Style.NumberFormat = mask;

                // H rescales G from the 19% rate to 20% and rounds to two places: 690 / 1.19 * 1.2
                // = 695.798…, which rounds to 695.80.
                ef.Worksheets[0].Cells["H" + (Line + PridejKRadkum).ToString()].Formula = "=ROUND(G" + (Line + PridejKRadkum).ToString() + "/1.19*1.2 ,2)";
                ef.Worksheets[0].Cells["H" + (Line + PridejKRadkum).ToString()].Style.Font.Name = "Times New Roman";
                ef.Worksheets[0].Cells["H" + (Line + PridejKRadkum).ToString()].Style.Font.Size = 180;
                ef.Worksheets[0].Cells["H" + (Line + PridejKRadkum).ToString()].Style.NumberFormat = mask;

                // I = F + H, which combines the two rates; in the example, 500 + 695.80 = 1195.80.
                ef.Worksheets[0].Cells["I" + (Line + PridejKRadkum).ToString()].Formula = "=F" + (Line + PridejKRadkum).ToString() + "+H" + (Line + PridejKRadkum);
                ef.Worksheets[0].Cells["I" + (Line + PridejKRadkum).ToString()].Style.Font.Name = "Times New Roman";
                ef.Worksheets[0].Cells["I" + (Line + PridejKRadkum).ToString()].Style.Font.Color = System.Drawing.Color.Red;
                ef.Worksheets[0].Cells["I" + (Line + PridejKRadkum).ToString()].Style.Font.Size = 180;
                ef.Worksheets[0].Cells["I" + (Line + PridejKRadkum).ToString()].Style.NumberFormat = mask;

                // J = D − L, so it refers to column L, which is written later in this same
                // iteration; the order of writing does not matter because the spreadsheet
                // evaluates the formula. With D = 800 and L = 100, J is 700.
                ef.Worksheets[0].Cells["J" + (Line + PridejKRadkum).ToString()].Formula = "=D" + (Line + PridejKRadkum).ToString() + "-L" + (Line + PridejKRadkum);
                ef.Worksheets[0].Cells["J" + (Line + PridejKRadkum).ToString()].Style.Font.Name = "Times New Roman";
                ef.Worksheets[0].Cells["J" + (Line + PridejKRadkum).ToString()].Style.Font.Color = System.Drawing.Color.Red;
                ef.Worksheets[0].Cells["J" + (Line + PridejKRadkum).ToString()].Style.Font.Size = 180;
                ef.Worksheets[0].Cells["J" + (Line + PridejKRadkum).ToString()].Style.NumberFormat = mask;

                // K = I − J; in the example, 1195.80 − 700 = 495.80.
                ef.Worksheets[0].Cells["K" + (Line + PridejKRadkum).ToString()].Formula = "=I" + (Line + PridejKRadkum).ToString() + "-J" + (Line + PridejKRadkum);
                ef.Worksheets[0].Cells["K" + (Line + PridejKRadkum).ToString()].Style.Font.Name = "Times New Roman";
                ef.Worksheets[0].Cells["K" + (Line + PridejKRadkum).ToString()].Style.Font.Size = 180;
                ef.Worksheets[0].Cells["K" + (Line + PridejKRadkum).ToString()].Style.NumberFormat = mask;

                // L takes the raw database value, with no DBNull check or conversion, unlike the
                // other value columns.
                ef.Worksheets[0].Cells["L" + (Line + PridejKRadkum).ToString()].Value = drow["dnesni_den_pozastavka"];
                ef.Worksheets[0].Cells["L" + (Line + PridejKRadkum).ToString()].Style.Font.Name = "Times New Roman";
                ef.Worksheets[0].Cells["L" + (Line + PridejKRadkum).ToString()].Style.Font.Size = 180;
                ef.Worksheets[0].Cells["L" + (Line + PridejKRadkum).ToString()].Style.NumberFormat = mask;

                // M = I − D rounded to two places; in the example, ROUND(1195.80 − 800, 2) =
                // 395.80.
                ef.Worksheets[0].Cells["M" + (Line + PridejKRadkum).ToString()].Formula = "=ROUND(I" + (Line + PridejKRadkum).ToString() + "-D" + (Line + PridejKRadkum) + " ,2)";
                ef.Worksheets[0].Cells["M" + (Line + PridejKRadkum).ToString()].Style.Font.Name = "Times New Roman";
                ef.Worksheets[0].Cells["M" + (Line + PridejKRadkum).ToString()].Style.Font.Size = 180;
                ef.Worksheets[0].Cells["M" + (Line + PridejKRadkum).ToString()].Style.NumberFormat = mask;


                // This advances the target row for the next object. It is the only place the sheet
                // row changes, so removing it would make every object overwrite row 6.
                PridejKRadkum++;
            }


            // The whole workbook is built in memory first, and this writes it out in the xlsx
            // format to the given path; an exception here stops the method before the message box
            // appears.
            ef.SaveXlsx(path);
            // The message text comes from a localised string resource, with the saved path
            // appended to it.
            MessageBox.Show(StringResource.GetString("strExportUlozenNewLine") + path, "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);

        }
        #endregion
    }
}
