/*
 * Builds the SELDARO cost report in an already open Excel workbook, after first showing any
 * collected errors in a modal dialog. It fills a header block (rows 3–6) with construction,
 * investor and year data, then writes one sheet row per row of data table 0, starting at row 9.
 * The three amount columns (9–11) come from tables 0, 1 and 2, matched by row position. It
 * finishes with column widths, borders and column captions in rows 7–8. It relies on the class
 * state `excel`, `Pro_Zobrazeni`, `_hlavni`, `Akt_rok` and `Nazev_formularu` being set beforehand.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using Excel = Microsoft.Office.Interop.Excel;

namespace AspeClient.modulSouhrnyRozpocet
{
    /// <summary>
    /// Zajišťuje tisk SELDARO
    /// </summary>
    public partial class Tisk_SELDARO
    {
        #region privatni_metody

        /// <summary>
        /// Načte tisk SELDARO
        /// </summary>
        private void Nacti_frm3d()
        {
            //nastaveni stylu nazvu listu
            if (Pro_Zobrazeni.Tables["chyby"].Rows.Count != 0)  //zobraz chybny 
            {
                // The dialog is disposed by the using block once it closes. The report is then
                // built anyway, so errors only inform the user and do not stop the output.
                using (chyby frmChyby = new chyby(Pro_Zobrazeni.Tables["chyby"], StringResource.GetString("strChybyPriVytvaraniSestavy")))
                frmChyby.ShowDialog();
            }  
            // Type.Missing fills the optional BasedOn argument of Styles.Add in COM interop calls.
            object missing = Type.Missing;                                          //vytvoreni obecne promenne
            int Pocet_Radku;
            // Data row count plus one. Later the expression Pocet_Radku + n - 2 gives the last
            // data row: with 5 rows, 6 + 9 - 2 = 13, so data fills rows 9 to 13.
            Pocet_Radku = Pro_Zobrazeni.Tables[0].Rows.Count + 1;                   //zjisteni poctu radku
            // The two styles are registered under the names "list" and "hlavni", and later code
            // fetches them by those names through Styles[...].
            Excel.Style Styl_list = excel.Workbooks[1].Styles.Add("list", missing);
            Styl_list.Font.Color = ColorTranslator.ToOle(Color.Black);
            Styl_list.Font.Bold = FontStyle.Regular;
            Styl_list.Font.Size = 8;
            Styl_list.HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;

            Excel.Style Styl_hlavni = excel.Workbooks[1].Styles.Add("hlavni", missing);
            Styl_hlavni.Font.Color = ColorTranslator.ToOle(Color.Black);
            Styl_hlavni.Font.Bold = FontStyle.Bold;
            Styl_hlavni.Font.Size = 10;
            Styl_hlavni.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;

            int n, pom2;
            // n is the fixed first data row; rows 7–8 hold the column captions. pom2 is the
            // running output row and advances once per data row.
            n = 9;                                                   //inicializace pocatecnich pozic
            pom2 = n;
            excel.Cells[1, 10] = Nazev_formularu;

            #region vykresleni rámu pro hlavičku

            excel.get_Range(excel.Cells[1, 1], excel.Cells[1, 8]).Style = excel.Workbooks[1].Styles["list"];

            // Item 0 is the construction code and item 1 its name, so the list needs at least two
            // items.
            ArrayList Akt_Stavba = modulSRControl.AktualniModulSR.VratNazevStavbyArray(_hlavni._kodVarianty);
            string nazev = Akt_Stavba[1].ToString().Trim();
            string kod = Akt_Stavba[0].ToString().Trim();

            // Header layout: labels sit in columns 1–2 and 6–7, and their values in the boxes of
            // columns 3–6 and 8–11 drawn by the loops below.
            excel.get_Range(excel.Cells[3, 1], excel.Cells[3, 11]).Style = excel.Workbooks[1].Styles["hlavni"];
            excel.Cells[3, 3] = StringResource.GetString("strNakladyStavby");
            excel.get_Range(excel.Cells[3, 1], excel.Cells[3, 6]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Yellow));

            excel.get_Range(excel.Cells[3, 8], excel.Cells[3, 11]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Yellow));
            excel.Cells[4, 1] = StringResource.GetString("strNazevStavby");
            excel.get_Range(excel.Cells[4, 1], excel.Cells[4, 2]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Yellow));
            excel.Cells[5, 1] = StringResource.GetString("strInvestor");
            excel.get_Range(excel.Cells[5, 1], excel.Cells[5, 2]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Yellow));
            excel.Cells[6, 1] = StringResource.GetString("strKraj");
            excel.get_Range(excel.Cells[6, 1], excel.Cells[6, 2]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Yellow));
            excel.Cells[4, 7] = StringResource.GetString("strCisloStavby");

            Excel.Range tmpExRange = excel.get_Range(excel.Cells[4, 7], excel.Cells[4, 7]);
            tmpExRange.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Yellow));
            tmpExRange.Columns.AutoFit();
            excel.Cells[5, 7] = StringResource.GetString("strICO");
            excel.get_Range(excel.Cells[5, 7], excel.Cells[5, 7]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Yellow));
            excel.Cells[6, 6] = StringResource.GetString("strKategorieDrahy");
            excel.get_Range(excel.Cells[6, 6], excel.Cells[6, 7]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Yellow));
            excel.Cells[3, 7] = StringResource.GetString("strCU");
            //vypsani jmena stavby, investora, ico, cisla stavby
            excel.Cells[4, 3] = nazev;
            // Draws value boxes in columns 3–6 for rows 4, 5 and 6 (the upper bound 7 is
            // exclusive).
            for (int i = 4; i < 7; i++)
            {
                excel.get_Range(excel.Cells[i, 3], excel.Cells[i, 6]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Yellow));
            }
            for (int i = 4; i < 7; i++)
            {
                excel.get_Range(excel.Cells[i, 8], excel.Cells[i, 11]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Yellow));
            }
            string inv = String.Empty;
            string ico = String.Empty;
            // The investor name and ICO come from the first c_utvary row with no k_predch. If the
            // query returns no rows, Rows[0] throws and the report stops here.
            DataSet dsTmp = _hlavni.ivar.ProvedPrikazVracejiciData("select nazev, ico from c_utvary where k_predch is null");          
            inv = dsTmp.Tables[0].Rows[0]["nazev"].ToString();
            ico = dsTmp.Tables[0].Rows[0]["ico"].ToString();

            excel.Cells[5, 3] = inv;
            excel.Cells[5, 9] = ico;
            excel.Cells[4, 9] = kod.ToString();
            // The year goes beside the strCU label placed at row 3, column 7.
            excel.Cells[3, 9] = Akt_rok.ToString();
            // The thick outline encloses the whole header block, rows 3–6 and columns 1–11.
            excel.get_Range(excel.Cells[3, 1], excel.Cells[6, 11]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Yellow));

            #endregion
            #region vykresleni rámu pro data

            // The "list" style covers rows 9 through Pocet_Radku + 9 in columns 1–8, which is two
            // rows past the last data row.
            excel.get_Range(excel.Cells[n, 1], excel.Cells[(Pocet_Radku + n), 8]).Style = excel.Workbooks[1].Styles["list"];
            int hod, oddil;             //pomocná promenna
            oddil = 1;
            int pom = 0;

            // hod is the level of the current row: 1 for a row without znacka, 2 for a row with
            // one. oddil holds the level of the previous row.
            foreach (DataRow row in Pro_Zobrazeni.Tables[0].Rows)
            {
                if (row["znacka"] == System.DBNull.Value)
                {
                    hod = 1;
                    excel.Cells[pom2, 1] = row["nazev"];
                }
                else
                {
                    hod = 2;
                    string dil = row["znacka"].ToString().Trim();
                    // Writes the strZToho caption only on the first level-2 row after a level-1
                    // row. Example: rows (null, "A", "B") produce the name in column 1 on row 9;
                    // strZToho, A and its name on row 10; and B with its name on row 11 without
                    // the caption, because oddil is already 2.
                    if (oddil < hod)
                    {
                        excel.Cells[pom2, 1] = StringResource.GetString("strZToho");
                    }
                    excel.Cells[pom2, 2] = row["znacka"];
                    // For level-2 rows, hod + 1 puts the name in column 3, and the thin box spans
                    // columns 2 through 9.
                    excel.Cells[pom2, hod + 1] = row["nazev"];
                    excel.get_Range(excel.Cells[pom2, hod], excel.Cells[pom2, 9]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Yellow));
                }
                // Table i, row pom goes to column 9 + i. Tables 1 and 2 must have at least as many
                // rows as table 0 and in the same order, or the amounts land on the wrong lines or
                // the index throws.
                for (int i = 0; i < 3; i++)
                {
                    excel.Cells[pom2, 9 + i] = Pro_Zobrazeni.Tables[i].Rows[pom]["castka"];
                }

                pom2 = pom2 + 1;
                pom = pom + 1;
                oddil = hod;
            }
            #endregion
            #region sirky sloupcu

            //nastaveni šířky sloupců
            excel.get_Range(excel.Cells[1, 9], excel.Cells[(Pocet_Radku + n - 2), 9]).Columns.ColumnWidth = 12;
            // ColumnWidth applies to whole columns, so the row span only selects the columns: 9
            // gets width 12 and 8 gets width 2.
            excel.get_Range(excel.Cells[1, 8], excel.Cells[(Pocet_Radku + n - 2), 8]).Columns.ColumnWidth = 2;
            //nastaveni ramecku  
            excel.get_Range(excel.Cells[n + 1, 1], excel.Cells[n + 2, 1]).Cells.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Yellow));
            excel.get_Range(excel.Cells[n + 4, 1], excel.Cells[n + 5, 1]).Cells.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Yellow));

            excel.get_Range(excel.Cells[n + 1, 2], excel.Cells[n + 2, 8]).Cells.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Yellow));
            excel.get_Range(excel.Cells[n + 4, 2], excel.Cells[n + 5, 8]).Cells.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Yellow));

            // Thin outlines around columns 2 and 3 over all data rows separate the znacka and name
            // columns.
            excel.get_Range(excel.Cells[n, 2], excel.Cells[(Pocet_Radku + n - 2), 2]).Cells.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Yellow));
            excel.get_Range(excel.Cells[n, 3], excel.Cells[(Pocet_Radku + n - 2), 3]).Cells.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Yellow));
            excel.get_Range(excel.Cells[n, 2], excel.Cells[(Pocet_Radku + n - 2), 8]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Yellow));
            // Every cell of the amount block (columns 9–11) gets thin inner borders first, and
            // then a medium outline is drawn over them.
            Excel.Range exR2 = excel.get_Range(excel.Cells[n, 9], excel.Cells[(Pocet_Radku + n - 2), 11]);
            exR2.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
            exR2.Borders.Weight = Excel.XlBorderWeight.xlThin;
            exR2.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Yellow));
            excel.get_Range(excel.Cells[n, 1], excel.Cells[(Pocet_Radku + n - 2), 11]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Yellow));
            // Same range as the previous line. The later call sets the final outline weight, so
            // the data block ends with a thick frame.
            excel.get_Range(excel.Cells[n, 1], excel.Cells[(Pocet_Radku + n - 2), 11]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Yellow));
            // Rows 7–8 above the amounts hold the unit caption and the three column captions
            // matching tables 0, 1 and 2.
            Excel.Range exR = excel.get_Range(excel.Cells[7, 9], excel.Cells[7, 11]);
            excel.Cells[7, 10] = StringResource.GetString("strNakladyVTis");
            exR.Font.Size = 8;
            exR.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Yellow));
            Excel.Range exR3 = excel.get_Range(excel.Cells[8, 9], excel.Cells[8, 11]);
            // Medium borders on every caption cell in row 8, then a thick outline around the three
            // cells.
            exR3.Cells.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
            exR3.Cells.Borders.Weight = Excel.XlBorderWeight.xlMedium;
            excel.Cells[8, 9] = StringResource.GetString("strMajSELDARO");
            excel.Cells[8, 10] = StringResource.GetString("strMajCD");
            excel.Cells[8, 11] = StringResource.GetString("strOstatniMaj");
            exR3.Font.Size = 8;
            exR3.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Yellow));
            // Rows 7–8 over columns 1–8 form the caption box for the descriptive part of the data
            // rows.
            Excel.Range exR4 = excel.get_Range(excel.Cells[7, 1], excel.Cells[8, 8]);
            excel.Cells[8, 1] = StringResource.GetString("strRealizaceStavby");
            exR4.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Yellow));
            excel.get_Range(excel.Cells[7, 1], excel.Cells[(Pocet_Radku + 6), 9]).get_Resize(12, 10);
            #endregion
        }
        #endregion        
    }
}
