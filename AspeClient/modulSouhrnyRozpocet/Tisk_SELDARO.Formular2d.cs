/*
 * Builds an Excel sheet for a cost report. It fills a header block from the construction name and
 * number, the investor's name and ICO read from the database, and the current year. Below that is
 * a fixed seven-row cost table read from the "sestava" table of Pro_Zobrazeni, then borders are
 * drawn around the columns. Nacti_frm2d writes through the shared excel object and uses
 * Nazev_formularu as the sheet title. Vyber_Partneru sets that title when there is more than one
 * investor. It also fills Partneri_Pro_Tisk with zero, one or two chosen partner identifiers.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using System.Collections;

using Excel = Microsoft.Office.Interop.Excel;

namespace AspeClient.modulSouhrnyRozpocet
{
    /// <summary>
    /// Tisk sestavy doby realizace stavby.
    /// 
    /// </summary>
    public partial class Tisk_SELDARO
    {
        /// <summary>
        /// Row positions are fixed: "sestava" rows 0, 3 and 6 become group lines at sheet rows 8,
        /// 11 and 14. Rows 1–2 and 4–5 become sub-items under them. The table must therefore hold
        /// at least seven rows, or the indexing throws.
        /// </summary>
        private void Nacti_frm2d()
        {
            // Passed for the optional parameter of Styles.Add.
            object Zadne_Parametry = System.Type.Missing;           // zadne parametry
            int Radek_2;
            int Radek_3;
            int end_line;

            // Any collected errors are shown in a modal dialog first, but the report is still
            // built afterwards.
            if (Pro_Zobrazeni.Tables["chyby"].Rows.Count != 0)
            {
                chyby imp_ch = new chyby(Pro_Zobrazeni.Tables["chyby"], StringResource.GetString("strChybyPriVytvaraniSestavy"));
                imp_ch.ShowDialog(); imp_ch.Dispose();
            }

            // The table is sized from the row count. With seven rows, end_line is 8, so the
            // borders reach row 14 (end_line + 6), which is the last data row.
            end_line = Pro_Zobrazeni.Tables["sestava"].Rows.Count + 1;
            // ------------ Definice stylu -----------------
            //
            Excel.Style style_t_list = excel.Workbooks[1].Styles.Add("list", Zadne_Parametry);
            // Excel expects a packed colour integer with blue in the high byte: B*65536 + G*256 +
            // R. For black this gives 0.
            style_t_list.Font.Color = System.Drawing.Color.Black.B * 65536 + System.Drawing.Color.Black.G * 256 + System.Drawing.Color.Black.R;
            // The FontStyle enum converts to 0 for Regular and 1 for Bold, which Excel reads as
            // false and true.
            style_t_list.Font.Bold = System.Drawing.FontStyle.Regular;
            style_t_list.Font.Size = 8;
            style_t_list.HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;

            // "hlavni" is the bold, right-aligned 10-point style used for the header line in row
            // 3.
            Excel.Style style_t_hlavni = excel.Workbooks[1].Styles.Add("hlavni", Zadne_Parametry);
            style_t_hlavni.Font.Color = System.Drawing.Color.Black.B * 65536 + System.Drawing.Color.Black.G * 256 + System.Drawing.Color.Black.R;
            style_t_hlavni.Font.Bold = System.Drawing.FontStyle.Bold;
            style_t_hlavni.Font.Size = 10;
            style_t_hlavni.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
            // ------------ Definice stylu -----------------



            // ------------ Definice sloupcu -----------------
            //
            Radek_2 = 8;  //nazvy sloupcu
            // Radek_3 is a running row cursor that starts at the header row 8. Each sub-item is
            // written at Radek_3 + 1 and then the cursor advances.
            Radek_3 = Radek_2 ;  //hodnoty mat
            // ------------ Definice sloupcu -----------------
            //
            //
            // ------------ Hlavicka -----------------
            //
            //Nazev sestavy
            excel.Cells[1, 8] = Nazev_formularu;
            // The title goes in column 8, and the small left-aligned "list" style covers row 1
            // across columns 1–8.
            excel.Application.get_Range(excel.Cells[1, 1], excel.Cells[1, 8]).Style = excel.Workbooks[1].Styles["list"];
            //Radek 3
            ArrayList nazev_stavby_arr = modulSRControl.AktualniModulSR.VratNazevStavbyArray(_hlavni._kodVarianty);
            // The array returned for the variant holds the number at index 0 and the name at index
            // 1. Both are trimmed before they are written.
            String nazev_Stavby = nazev_stavby_arr[1].ToString().Trim();
            String cislo_Stavby = nazev_stavby_arr[0].ToString().Trim(); 
            // Row 3 gets the "hlavni" style across all nine columns before its labels are written.
            excel.Application.get_Range(excel.Cells[3,1],excel.Cells[3,9]).Style = excel.Workbooks[1].Styles["hlavni"];
            excel.Cells[3,3] = StringResource.GetString("strNakladyStavby");

            // The header uses label boxes in columns 1–2 (or 6–7 and 7) and value boxes in columns
            // 3–6 and 8–9. Each box is a thin BorderAround. The packed yellow colour is built the
            // same way as black.
            excel.Application.get_Range(excel.Cells[3,1], excel.Cells[3,6]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B * 65536 + System.Drawing.Color.Yellow.G * 256 + System.Drawing.Color.Yellow.R);
            excel.Application.get_Range(excel.Cells[3, 8], excel.Cells[3, 9]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B * 65536 + System.Drawing.Color.Yellow.G * 256 + System.Drawing.Color.Yellow.R);
            excel.Cells[4, 1] = StringResource.GetString("strNazevStavby");
            excel.Application.get_Range(excel.Cells[4, 1], excel.Cells[4, 2]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B * 65536 + System.Drawing.Color.Yellow.G * 256 + System.Drawing.Color.Yellow.R);

            excel.Cells[5, 1] = StringResource.GetString("strInvestor");
            excel.Application.get_Range(excel.Cells[5, 1], excel.Cells[5, 2]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B * 65536 + System.Drawing.Color.Yellow.G * 256 + System.Drawing.Color.Yellow.R);

            excel.Cells[6, 1] = StringResource.GetString("strKraj");
            excel.Application.get_Range(excel.Cells[6, 1], excel.Cells[6, 2]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B * 65536 + System.Drawing.Color.Yellow.G * 256 + System.Drawing.Color.Yellow.R);

            excel.Cells[4, 7] = StringResource.GetString("strCisloStavby");
            Excel.Range range2 = excel.Application.get_Range(excel.Cells[4, 7], excel.Cells[4, 7]);
            range2.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B * 65536 + System.Drawing.Color.Yellow.G * 256 + System.Drawing.Color.Yellow.R);
            range2.Columns.AutoFit();
            excel.Cells[5, 7] = StringResource.GetString("strICO");
            excel.Application.get_Range(excel.Cells[5, 7], excel.Cells[5, 7]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B * 65536 + System.Drawing.Color.Yellow.G * 256 + System.Drawing.Color.Yellow.R);

            excel.Cells[6, 6] = StringResource.GetString("strKategorieDrahy");
            excel.Application.get_Range(excel.Cells[6, 6], excel.Cells[6, 7]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B * 65536 + System.Drawing.Color.Yellow.G * 256 + System.Drawing.Color.Yellow.R);

            // The current-year label sits in column 7 of row 3, and its value goes into column 9
            // below.
            excel.Cells[3, 7] = StringResource.GetString("strCU");
            
            excel.Cells[4, 3] = nazev_Stavby;

            // Draws the value boxes for columns 3–6 on rows 4, 5 and 6.
            for (int cti = 4; cti < 7; cti++)
            {
                excel.Application.get_Range(excel.Cells[cti, 3], excel.Cells[cti, 6]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B * 65536 + System.Drawing.Color.Yellow.G * 256 + System.Drawing.Color.Yellow.R);
            }

            // Draws the value boxes for columns 8–9 on the same three rows.
            for (int cti = 4; cti < 7; cti++)
            {
                excel.Application.get_Range(excel.Cells[cti, 8], excel.Cells[cti, 9]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B * 65536 + System.Drawing.Color.Yellow.G * 256 + System.Drawing.Color.Yellow.R);
            }

            String Nazev_Investora = string.Empty;
            String Ico_Investora = string.Empty;

            // The investor is taken as the unit with no predecessor (k_predch is null). Only the
            // first returned row is read, so an empty result throws on Rows[0].
            DataSet resutlSet = _hlavni.ivar.ProvedPrikazVracejiciData("select nazev, ico from c_utvary where k_predch is null");

                Nazev_Investora = resutlSet.Tables[0].Rows[0]["nazev"].ToString();
                Ico_Investora = resutlSet.Tables[0].Rows[0]["ico"].ToString();

            excel.Cells[5, 3] = Nazev_Investora;
            excel.Cells[5, 9] = Ico_Investora;
            excel.Cells[4, 9] = cislo_Stavby;
            // Akt_rok fills the value cell of row 3, next to the strCU label.
            excel.Cells[3, 9] = Akt_rok;

            // The thick frame is drawn after the thin inner boxes so that the outer edge of rows
            // 3–6 ends up thick.
            excel.Application.get_Range(excel.Cells[3,1], excel.Cells[6,9]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B * 65536 + System.Drawing.Color.Yellow.G * 256 + System.Drawing.Color.Yellow.R);
            // ------------ Hlavicka -----------------
            //
            //         
            // ------------ Orámování tabulky -----------------
            //
            excel.Application.get_Range(excel.Cells[Radek_2, 1],excel.Cells[end_line + Radek_2, 9]).Style = excel.Workbooks[1].Styles["list"];

            // The first group line has its name in column 1 and its amount in column 9. Columns
            // 1–8 are then boxed with a medium border.
            excel.Cells[8, 1] = Pro_Zobrazeni.Tables["sestava"].Rows[0]["nazev"];
            excel.Cells[8, 9] = Pro_Zobrazeni.Tables["sestava"].Rows[0]["castka"];

            excel.Application.get_Range(excel.Cells[8, 1], excel.Cells[8, 8]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B * 65536 + System.Drawing.Color.Yellow.G * 256 + System.Drawing.Color.Yellow.R);
            // The "strZToho" label marks the first sub-item row, row 9.
            excel.Cells[Radek_3+1, 1] = StringResource.GetString("strZToho");
            // Tracing the cursor: it starts at 8, "sestava" rows 1 and 2 land on sheet rows 9 and
            // 10, and the cursor ends at 10. Sub-items start in column 2, and their amounts go in
            // column 9.
            for (int i = 1; i < 3; i++)
            {
                excel.Cells[Radek_3+1, 2] = Pro_Zobrazeni.Tables["sestava"].Rows[i]["znacka"];
                excel.Cells[Radek_3+1, 3] = Pro_Zobrazeni.Tables["sestava"].Rows[i]["nazev"].ToString().Trim();
                excel.Application.get_Range(excel.Cells[Radek_3 + 1, 2], excel.Cells[Radek_3 + 1, 9]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B * 65536 + System.Drawing.Color.Yellow.G * 256 + System.Drawing.Color.Yellow.R); 
                excel.Cells[Radek_3 + 1, 9] = Pro_Zobrazeni.Tables["sestava"].Rows[i]["castka"];
                Radek_3++;
            }
            // This extra step moves the cursor to 11, the row taken by the next group line. The
            // following sub-items therefore start at row 12.
            Radek_3++;

            // Row 11 is hard-coded here, and it matches where the cursor now points.
            excel.Cells[11, 1] = Pro_Zobrazeni.Tables["sestava"].Rows[3]["nazev"];
            excel.Cells[11, 9] = Pro_Zobrazeni.Tables["sestava"].Rows[3]["castka"];

            excel.Application.get_Range(excel.Cells[11, 1], excel.Cells[11, 8]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B * 65536 + System.Drawing.Color.Yellow.G * 256 + System.Drawing.Color.Yellow.R);
            // The label lands on row 12, which is Radek_3 + 1 after the step above.
            excel.Cells[Radek_3 + 1, 1] = StringResource.GetString("strZToho");
            // "sestava" rows 4 and 5 go to sheet rows 12 and 13, the same way as the first group.
            for (int i = 4; i < 6; i++) //cast SO02 dana
            {
                excel.Cells[Radek_3 + 1, 2] = Pro_Zobrazeni.Tables["sestava"].Rows[i]["znacka"];
                excel.Cells[Radek_3 + 1, 3] = Pro_Zobrazeni.Tables["sestava"].Rows[i]["nazev"].ToString().Trim();
                excel.Application.get_Range(excel.Cells[Radek_3 + 1, 2], excel.Cells[Radek_3 + 1, 9]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B * 65536 + System.Drawing.Color.Yellow.G * 256 + System.Drawing.Color.Yellow.R); 
                excel.Cells[Radek_3 + 1, 9] = Pro_Zobrazeni.Tables["sestava"].Rows[i]["castka"];
                Radek_3++;
            }


            // "sestava" row 6 is the last group line, at row 14, and it has no sub-items.
            excel.Cells[14, 1] = Pro_Zobrazeni.Tables["sestava"].Rows[6]["nazev"];
            excel.Cells[14, 9] = Pro_Zobrazeni.Tables["sestava"].Rows[6]["castka"];

            excel.Application.get_Range(excel.Cells[14, 1], excel.Cells[14, 8]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B * 65536 + System.Drawing.Color.Yellow.G * 256 + System.Drawing.Color.Yellow.R);


            // Column 9 holds the amounts at width 12, and column 8 is narrowed to 2 as a spacer
            // before it.
            excel.Application.get_Range(excel.Cells[1, 9], excel.Cells[end_line + 6, 9]).Columns.ColumnWidth = 12;
            excel.Application.get_Range(excel.Cells[1,8], excel.Cells[end_line + 6, 8]).Columns.ColumnWidth = 2;     
            // Vertical frames run from row 8 down to end_line + 6. Column 1 gets a medium frame,
            // columns 2 and 3 get thin ones, and columns 2–8 together get a medium box.
            excel.Application.get_Range(excel.Cells[Radek_2,1],excel.Cells[end_line + 6,1]).Cells.BorderAround(Excel.XlLineStyle.xlContinuous,Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B * 65536 + System.Drawing.Color.Yellow.G * 256 + System.Drawing.Color.Yellow.R);
            excel.Application.get_Range(excel.Cells[Radek_2,2],excel.Cells[end_line + 6,2]).Cells.BorderAround(Excel.XlLineStyle.xlContinuous,Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B * 65536 + System.Drawing.Color.Yellow.G * 256 + System.Drawing.Color.Yellow.R);
            excel.Application.get_Range(excel.Cells[Radek_2,3],excel.Cells[end_line + 6,3]).Cells.BorderAround(Excel.XlLineStyle.xlContinuous,Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B * 65536 + System.Drawing.Color.Yellow.G * 256 + System.Drawing.Color.Yellow.R);
            excel.Application.get_Range(excel.Cells[Radek_2, 2], excel.Cells[end_line + 6, 8]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B * 65536 + System.Drawing.Color.Yellow.G * 256 + System.Drawing.Color.Yellow.R);

            // The amount column gets a thin line around every cell and then a medium outline.
            Excel.Range range9 = excel.Application.get_Range(excel.Cells[Radek_2, 9], excel.Cells[end_line + 6, 9]);
            range9.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
            range9.Borders.Weight = Excel.XlBorderWeight.xlThin;
            range9.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B * 65536 + System.Drawing.Color.Yellow.G * 256 + System.Drawing.Color.Yellow.R);

            // Both calls frame the same block, so the later thick border is the one that remains.
            excel.Application.get_Range(excel.Cells[Radek_2, 1], excel.Cells[end_line + 6, 9]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B * 65536 + System.Drawing.Color.Yellow.G * 256 + System.Drawing.Color.Yellow.R);
            excel.Application.get_Range(excel.Cells[Radek_2, 1], excel.Cells[end_line + 6, 9]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B * 65536 + System.Drawing.Color.Yellow.G * 256 + System.Drawing.Color.Yellow.R);

    
            // Row 7 carries the column headings: strNakladyVTis above the amounts in 8-point font,
            // and strRealizaceStavby across columns 1–8. Each heading has a thick box.
            Excel.Range range5 = excel.Application.get_Range(excel.Cells[7, 9], excel.Cells[7, 9]);
            excel.Cells[7, 9] = StringResource.GetString("strNakladyVTis");
            range5.Font.Size = 8;
            range5.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B * 65536 + System.Drawing.Color.Yellow.G * 256 + System.Drawing.Color.Yellow.R);
            Excel.Range range1 = excel.Application.get_Range(excel.Cells[7, 1], excel.Cells[7, 8]);
            excel.Cells[7, 1] = StringResource.GetString("strRealizaceStavby");
            range1.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B * 65536 + System.Drawing.Color.Yellow.G * 256 + System.Drawing.Color.Yellow.R);

            excel.Application.get_Range(excel.Cells[7, 1], excel.Cells[end_line + 6, 9]).get_Resize(12, 10);

            // ------------ Orámování tabulky -----------------
        }
        
        #region partneri
        /// <summary>
        /// Returns false only when the selection dialog is closed without OK, and true otherwise.
        /// On every true path it replaces Partneri_Pro_Tisk.
        /// </summary>
        private bool Vyber_Partneru()
        {
            System.Data.DataTable partneri;

            partneri = modulSRControl.AktualniModulSR.VratInvestory(_hlavni._kodVarianty);

            // A selection dialog is needed only when the variant has two or more investors.
            if (partneri.Rows.Count > 1)
            { // více než jeden partner - spustí se form s výběrem partnerů
                using (Vyber_Partneru form_partneri = new Vyber_Partneru(partneri))
                {
                    // The title for the report is set only on this path, before the dialog opens.
                    Nazev_formularu = StringResource.GetString("strForm3a");

                    form_partneri.ShowDialog();
                    // Only the first two selected partners are copied, so Vybrane_Partneri must
                    // hold at least two entries.
                    if (form_partneri.DialogResult == DialogResult.OK)
                    {
                        Partneri_Pro_Tisk = new ArrayList(2);

                        Partneri_Pro_Tisk.Add(form_partneri.Vybrane_Partneri[0]);
                        Partneri_Pro_Tisk.Add(form_partneri.Vybrane_Partneri[1]);
                        return true;
                    }
                    // The using block disposes the form on both the OK and the cancelled return.
                    return false;
                }
            }
            //v ostatnich pripadech pokracuje tisk bez partneru
                Partneri_Pro_Tisk = new ArrayList();
                // With exactly one investor, the first column of its row is unboxed to int. With
                // none, the list stays empty and printing still goes ahead.
                if (partneri.Rows.Count == 1)
                {
                    Partneri_Pro_Tisk.Add((int)partneri.Rows[0][0]);
                }
                return true;    
        }
        #endregion
    }
}
