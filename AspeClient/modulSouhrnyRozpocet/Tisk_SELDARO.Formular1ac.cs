/*
 * Fills the open Excel workbook held in the shared `excel` object with a summary cost form. The
 * form has a bordered header block in rows 3–6, column captions in row 7 and an indented item
 * table from row 8 down. Rows come from `Pro_Zobrazeni.Tables[0]`, and each further table in that
 * set adds an amount column read at the same row index. Rows of the "chyby" table are shown in a
 * modal dialog first, and generation then carries on. The two named styles are added to workbook 1
 * before any range refers to them by name.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using System.Reflection;
using Excel = Microsoft.Office.Interop.Excel;

namespace AspeClient.modulSouhrnyRozpocet
{
    public partial class Tisk_SELDARO
    {

       

        #region Zkrácený tisk v Excelu

        //Tato metoda vytiskne standardní formulář pro SELDARO.
        private void Nacti_frm1ac()
        {
            // The error dialog only reports problems; the method does not stop after it is closed
            // and always goes on to build the sheet.
            if (Pro_Zobrazeni.Tables["chyby"].Rows.Count > 0)
            {
                using (chyby f = new chyby(Pro_Zobrazeni.Tables["chyby"], StringResource.GetString("strChybyPriVytvaraniSestavy")))
                {
                    f.ShowDialog();
                    f.Dispose();
                }                
            }
            // `Type.Missing` stands in for the optional "based on" argument of `Styles.Add`.
            object misValue = System.Type.Missing;
            // `pocitadlo` is the data row count plus one, so `pocitadlo + radek0 - 2` is the last
            // data row. For example, 5 rows gives 6 + 8 - 2 = 12, and the table covers rows 8–12.
            Int32 pocitadlo = Pro_Zobrazeni.Tables[0].Rows.Count + 1;
            
            // The style is registered under the name "list" and fetched later through
            // `Styles["list"]`, so this must run before any range uses it.
            Excel.Style xF1 = excel.Workbooks[1].Styles.Add("list", misValue);
            xF1.Font.Color = ColorTranslator.ToOle(System.Drawing.Color.Black);
            xF1.Font.Bold = FontStyle.Regular;
            xF1.Font.Size = 8;
            xF1.HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;
            
            // "hlavni" is the bold 10-point right-aligned style used for header row 3.
            Excel.Style xF2 = excel.Workbooks[1].Styles.Add("hlavni", misValue);
            xF2.Font.Color = ColorTranslator.ToOle(System.Drawing.Color.Black);
            xF2.Font.Bold = FontStyle.Bold;
            xF2.Font.Size = 10;
            xF2.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
            
            // `radek0` stays fixed as the first table row and serves as the base of every range,
            // while `radek1` advances once per data row.
            Int32 radek0 = 8;
            Int32 radek1 = radek0;

            excel.Cells[1, 10] = Nazev_formularu;
            excel.Application.get_Range(excel.Cells[1, 1], excel.Cells[1, 8]).Style = excel.Workbooks[1].Styles["list"];                                      
            

            //tabulka_1
            ArrayList pole_hodnot = modulSRControl.AktualniModulSR.VratNazevStavbyArray(_hlavni._kodVarianty);
            // Index 1 of the returned list is used as the project name in cell C4, and index 0 is
            // written to cell I4 further down.
            string nazev=pole_hodnot[1].ToString().Trim();
            string ico = pole_hodnot[0].ToString().Trim();

            excel.Application.get_Range(excel.Cells[3, 1], excel.Cells[3, 9]).Style = excel.Workbooks[1].Styles["hlavni"];            
            

            excel.Cells[3, 3] = StringResource.GetString("strNakladyStavby");
            // In the header, a caption sits in the left cells and a matching value box sits in
            // columns 8–9, each with its own thin frame.
            excel.Application.get_Range(excel.Cells[3, 1], excel.Cells[3, 6]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(System.Drawing.Color.Yellow));
            excel.Application.get_Range(excel.Cells[3, 8], excel.Cells[3, 9]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(System.Drawing.Color.Yellow));
            
            excel.Cells[4, 1] = StringResource.GetString("strNazevStavby");
            excel.Application.get_Range(excel.Cells[4, 1], excel.Cells[4, 2]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(System.Drawing.Color.Yellow));
            
            excel.Cells[5, 1] = StringResource.GetString("strInvestor");//investor
            excel.Application.get_Range(excel.Cells[5, 1], excel.Cells[5, 2]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(System.Drawing.Color.Yellow));
            
            excel.Cells[6, 1] = StringResource.GetString("strKraj"); //kraj

            excel.Application.get_Range(excel.Cells[6, 1], excel.Cells[6, 2]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(System.Drawing.Color.Yellow));
            
            excel.Cells[4, 7] = StringResource.GetString("strCisloStavby");
            Excel.Range vle_1 = excel.Application.get_Range(excel.Cells[4, 7], excel.Cells[4, 7]);
            vle_1.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(System.Drawing.Color.Yellow));            
            vle_1.Columns.AutoFit();
            excel.Cells[5, 7] = StringResource.GetString("strICO");
            excel.Application.get_Range(excel.Cells[5, 7], excel.Cells[5, 7]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(System.Drawing.Color.Yellow));
            
            excel.Cells[6, 6] = StringResource.GetString("strKategorieDrahy");
            excel.Application.get_Range(excel.Cells[6, 6], excel.Cells[6, 7]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(System.Drawing.Color.Yellow));
            excel.Cells[3, 7] = StringResource.GetString("strCU");
            

            
            excel.Cells[4, 3] = nazev;
            // This frames the value boxes in columns 3–6 of rows 4–6. The next loop does the same
            // for columns 8–9.
            for (int i = 4; i < 7; i++)
            {
                excel.Application.get_Range(excel.Cells[i, 3], excel.Cells[i, 6]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(System.Drawing.Color.Yellow));                
            }
            for (int i = 4; i < 7; i++)
            {
                excel.Application.get_Range(excel.Cells[i, 8], excel.Cells[i, 9]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(System.Drawing.Color.Yellow));
            }

            #region ič a kraj nefunguje            
            string investor_nazev=string.Empty;
            string investor_ico=string.Empty;
            // The investor comes from the `c_utvary` rows without a predecessor, and only the
            // first returned row is read.
            DataSet rowData = _hlavni.ivar.ProvedPrikazVracejiciData(
                    "select nazev, ico from c_utvary where k_predch is null");
                investor_nazev = rowData.Tables[0].Rows[0]["nazev"].ToString();
                investor_ico = rowData.Tables[0].Rows[0]["ico"].ToString();
            excel.Cells[5, 3] = investor_nazev;
            excel.Cells[5, 9] = investor_ico;
            excel.Cells[4, 9] = pole_hodnot[0];
            excel.Cells[3, 9] = Akt_rok;
            // The thick outer frame drawn over rows 3–6 and columns 1–9 encloses all the smaller
            // thin frames drawn above.
            excel.Application.get_Range(excel.Cells[3, 1], excel.Cells[6, 9]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(System.Drawing.Color.Yellow));            

            #endregion

            //tabulka           
            excel.Application.get_Range(excel.Cells[radek0, 1], excel.Cells[pocitadlo + radek0, 8]).Style = excel.Workbooks[1].Styles["list"];
            
            // Columns 2 and 3 of the table body each get a separate full-height frame.
            excel.Application.get_Range(excel.Cells[radek0, 2], excel.Cells[pocitadlo + radek0 - 2, 2]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(System.Drawing.Color.Yellow));
            excel.Application.get_Range(excel.Cells[radek0, 3], excel.Cells[pocitadlo + radek0 - 2, 3]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(System.Drawing.Color.Yellow));
                        

            //naplni pocet bunek            
            int posledniznacka = 1;
            // Despite its name, `odsazeni` is the current row index. It reads `castka` from every
            // table at that position, so each table has to be row-aligned with `Tables[0]`.
            int odsazeni = 0;
            foreach (DataRow odstavec in Pro_Zobrazeni.Tables[0].Rows)
            {                                   
               
                excel.Cells[radek1, 1] = odstavec["znacka"];

                // The level is the trimmed code length divided by two using integer division, with
                // a floor of 1. For example, "0102" gives 2, "01" gives 1 and "1" gives 0, which
                // is raised to 1. The name goes in column level+1, so deeper codes shift right.
                Int32 OdsazeniZnacka = Convert.ToInt32(odstavec["znacka"].ToString().Trim().Length / 2);
                if (OdsazeniZnacka < 1)
                    OdsazeniZnacka = 1;

                // When the level rises compared with the previous row, the "strZToho" caption goes
                // in the column just left of the name. For example, a previous level of 1 and a
                // current level of 2 puts the caption in B and the name in C.
                if (posledniznacka < OdsazeniZnacka)
                    if (OdsazeniZnacka != 1)                    
                        excel.Cells[radek1, OdsazeniZnacka] = StringResource.GetString("strZToho");                                                        

                excel.Cells[radek1, OdsazeniZnacka + 1] = odstavec["nazev"];

          

                // For nested rows the frame starts at the name column, so the caption column stays
                // outside it. Level-1 rows are framed from column 1 instead. Inner borders are
                // cleared first so only the outline remains.
                if (OdsazeniZnacka > 1)
                {

                    Excel.Range vle3 = excel.Application.get_Range(excel.Cells[radek1, OdsazeniZnacka + 1], excel.Cells[radek1, 8]);
                    vle3.Cells.Borders.LineStyle = Excel.XlLineStyle.xlNone;
                    vle3.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(System.Drawing.Color.Yellow));
                }
                else
                {
                    Excel.Range vle3 = excel.Application.get_Range(excel.Cells[radek1, OdsazeniZnacka], excel.Cells[radek1, 8]);
                    vle3.Cells.Borders.LineStyle = Excel.XlLineStyle.xlNone;
                    vle3.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(System.Drawing.Color.Yellow));
                }

                for (int i = 0; i < Pro_Zobrazeni.Tables.Count-1; i++)
                {
                    excel.Cells[radek1, 9 + i] = Pro_Zobrazeni.Tables[i].Rows[odsazeni]["castka"];
                }                

                // All three counters move together, so the sheet row, the source row index and the
                // previous level stay in step.
                radek1++;
                odsazeni++;
                posledniznacka = OdsazeniZnacka;
            }
            excel.Application.get_Range(excel.Cells[1, 9], excel.Cells[pocitadlo + radek0 - 2, 9]).Columns.ColumnWidth = 12;
            excel.Application.get_Range(excel.Cells[1, 8], excel.Cells[pocitadlo + radek0 - 2, 8]).Columns.ColumnWidth = 2;

            // Column A, the code column, gets a full cell grid plus a medium outline.
            Excel.Range vle = excel.Application.get_Range(excel.Cells[radek0, 1], excel.Cells[pocitadlo + radek0 - 2, 1]);
            vle.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
            vle.Cells.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(System.Drawing.Color.Yellow));
               
            excel.Application.get_Range(excel.Cells[radek0, 2], excel.Cells[pocitadlo + radek0 - 2, 8]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(System.Drawing.Color.Yellow));

            Excel.Range vle2 = excel.Application.get_Range(excel.Cells[radek0, 9], excel.Cells[pocitadlo + radek0 - 2, 9]);
            vle2.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
            vle2.Borders.Weight = Excel.XlBorderWeight.xlThin;
            vle2.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(System.Drawing.Color.Yellow));
            // The whole table is outlined twice, and the later thick outline is the one that stays
            // on the outer edge.
            excel.Application.get_Range(excel.Cells[radek0, 1], excel.Cells[pocitadlo + radek0 - 2, 9]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(System.Drawing.Color.Yellow));
            excel.Application.get_Range(excel.Cells[radek0, 1], excel.Cells[pocitadlo + radek0 - 2, 9]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(System.Drawing.Color.Yellow));
            

            //naplneni cen

            Excel.Range startCell2 = excel.Application.get_Range(excel.Cells[7, 9], excel.Cells[7, 9]);
            // The unit caption in row 7 heads column I. Its upper cell, I3, already holds
            // `Akt_rok`.
            excel.Cells[7, 9] = StringResource.GetString("strNakladyVTis");
            startCell2.Font.Size = 8;            
            startCell2.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(System.Drawing.Color.Yellow));            

            for (int i = 1; i < Pro_Zobrazeni.Tables.Count-1; i++)
            {
                excel.Cells[3, 9 + i] = Pro_Zobrazeni.Tables[i].TableName;
                Excel.Range startCell = excel.Application.get_Range(excel.Cells[3, 9 + i], excel.Cells[7, 9 + i]);
                startCell.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(System.Drawing.Color.Yellow));
                startCell.Font.Bold = true;
                startCell.Font.Size = 10;
                Excel.Range vle5 = excel.Application.get_Range(excel.Cells[8, 9 + i], excel.Cells[pocitadlo + radek0 - 2, 9 + i]);
                vle5.Cells.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                vle5.Cells.Borders.Weight = Excel.XlBorderWeight.xlThin;
                vle5.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(System.Drawing.Color.Yellow));
            }

            // Row 7 over columns A–H carries the caption for the item part of the table.
            Excel.Range nadpisRok = excel.Application.get_Range(excel.Cells[7, 1], excel.Cells[7, 8]);
            excel.Cells[7, 1] = StringResource.GetString("strRealizaceStavby");
            nadpisRok.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(System.Drawing.Color.Yellow));                   

            excel.Application.get_Range(excel.Cells[7, 1], excel.Cells[pocitadlo + 6, 9]).get_Resize(12,10);
            excel.Application.get_Range(excel.Cells[3, 9], excel.Cells[3 + Pro_Zobrazeni.Tables[0].Rows.Count, 9 + Pro_Zobrazeni.Tables.Count]).Columns.AutoFit();
                    
        }
       

        #endregion

      

    }
}
