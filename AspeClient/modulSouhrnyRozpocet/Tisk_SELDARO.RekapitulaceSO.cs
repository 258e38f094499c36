/*
 * Builds a cost recapitulation sheet through the Excel interop object `excel`, filling cells,
 * labels and yellow-coloured borders from the DataSet `Pro_Zobrazeni`. The rows of `Tables[0]`
 * define the data columns: each row gives a column heading from `znacka` and `nazev`, and its
 * `castka` is written into that same column. `RekapitulaceSO` draws a header block shifted down by
 * `posun` and writes one data row per table, leaving out the last table. `Kontrolni_Soucet` adds a
 * single row at `9 + posun`. `SestavaSO` draws an unshifted header that sits one column further
 * right. `RekapitulaceSO` (with `posun` 0) and `Kontrolni_Soucet` (with `posun` 3) both write into
 * the fixed block of rows 16 to 19 in columns 9 to 10.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Text;
using Excel = Microsoft.Office.Interop.Excel;
using Aspose.Cells;
using Aspose.Cells.Rendering;
using AspeServer;
using AspeClient;

namespace AspeClient.modulSouhrnyRozpocet
{
    public partial class Tisk_SELDARO
    {
        /// <summary>
        /// Every row here is offset by `posun`, except the block in rows 14 to 19 of columns 9 and
        /// 10, which is written only when `posun` is 0. Data columns start at 8, so N rows in
        /// `Tables[0]` fill columns 8 to N + 7. For example, N = 5 gives columns 8 to 12.
        /// </summary>
        private void RekapitulaceSO(int posun)
        {
            object misValue = System.Reflection.Missing.Value;
            

            //Ursim sloupce
            excel.get_Range(excel.Cells[(7 + posun), (8)], excel.Cells[(7 + posun), (24)]).Style = excel.Workbooks[1].Styles["list"];
            /// Ursim, jaky tento data budou mit sloupce z DataSetu
            int pocetRCobjektu = Pro_Zobrazeni.Tables[0].Rows.Count;

            int pocetCelkem = Pro_Zobrazeni.Tables[0].Rows.Count;

            // The building name comes from `modulSRControl.AktualniModulSR` and is keyed by the
            // variant code held in `_hlavni`.
            string nazev_stavby = modulSRControl.AktualniModulSR.VratNazevStavby(_hlavni._kodVarianty);


            //Ziskam nazev provozovatele
             string nazev_provozovatele = string.Empty;
             // Only the `nazev` of the first returned row is used. If the query returns no rows,
             // `Rows[0]` throws, and by then only the style on row 7 has been applied.
             nazev_provozovatele = _hlavni.ivar.ProvedPrikazVracejiciData("select nazev, ico from c_utvary where k_predch is null").Tables[0].Rows[0]["nazev"].ToString();



            //Nastavim informace o stavbe
            excel.Cells[(3 + posun), (3)] = nazev_provozovatele;
            // Rows 2 and 3 pair a label in column 1 with its value in column 3; the labels are
            // written further down.
            excel.Cells[(2 + posun), (3)] = nazev_stavby;


            //Pridam udaje a upravex

            excel.Cells[(1 + posun), (1)] = StringResource.GetString("strRekapitulaceNakladu");
            //voduoroviny
            Excel.Range rngVodorovneCary = excel.get_Range(excel.Cells[(1 + posun), 1], excel.Cells[(1 + posun), (pocetRCobjektu + 7)]);
              // The colour argument packs yellow's components as B << 16 | G << 8 | R, which is
              // the BGR ordering Excel uses for colour integers. Yellow (R 255, G 255, B 0)
              // therefore gives 0x00FFFF.
              rngVodorovneCary.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);
            // Rows 2 to 4 are boxed. Rows 2 and 3 are split into a label box (columns 1 to 2) and
            // a value box (columns 3 to 8). Row 4 gets a single box over columns 1 to 8. All three
            // rows also get a box from column 9 to the last data column.
            for (int i = 2; i < 5; i++)
            {

                if (i < 4)
                {
                    Excel.Range rngVodoravne = excel.get_Range(excel.Cells[(i + posun), 1], excel.Cells[(i + posun), 2]);
                    rngVodoravne.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);

                    Excel.Range rngVodoravne1 = excel.get_Range(excel.Cells[(i + posun), 3], excel.Cells[(i + posun), 8]);
                    rngVodoravne1.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);


                }
                else
                {
                    Excel.Range rngVodoravne = excel.get_Range(excel.Cells[(i + posun), 1], excel.Cells[(i + posun), 8]);
                    rngVodoravne.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);

                }
                Excel.Range rngVodoravne2 = excel.get_Range(excel.Cells[(i + posun), 9], excel.Cells[(i + posun), (pocetRCobjektu + 7)]);
                rngVodoravne2.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);


            }
            //Sloupce
            excel.get_Range(excel.Cells[(9 + posun), (8)], excel.Cells[((Pro_Zobrazeni.Tables.Count - 1) + 9 + posun), ((Pro_Zobrazeni.Tables[0]).Rows.Count + 7)]).Borders.Weight = Excel.XlBorderWeight.xlThin;
            // `cntu` widens the box on each pass. On the first pass (i = 1, cntu = 0) it covers
            // column 1 alone; on the second (i = 2, cntu = 1) it covers columns 2 to 3. The boxes
            // are drawn for rows 5 to 6 and again for row 7.
            int cntu = 0;
            //For the data
            for (int i = 1; i < 3; i++)
            {
                Excel.Range rngVodoravne1 = excel.get_Range(excel.Cells[(5 + posun), i], excel.Cells[(6 + posun), (i + cntu)]);
                rngVodoravne1.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);
                

                Excel.Range rngVodoravne2 = excel.get_Range(excel.Cells[(7 + posun), i], excel.Cells[(7 + posun), (i + cntu)]);
                rngVodoravne2.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);
                cntu++;

                
            }

            // Row 8 gets a box over columns 2 to 3, where the structures label goes. Then it gets
            // a thin grid from column 4 to the last data column.
            Excel.Range rngVodoravnes3 = excel.get_Range(excel.Cells[(8 + posun), 2], excel.Cells[(8 + posun), 3]);
            rngVodoravnes3.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);
            excel.get_Range(excel.Cells[(8 + posun), 4], excel.Cells[(8 + posun), ((Pro_Zobrazeni.Tables[0]).Rows.Count + 7)]).Borders.Weight = Excel.XlBorderWeight.xlThin;

            // These fixed columns line up with the data columns at 7 + i1. Columns 10 to 13 hold
            // rows 3 to 6 of `Tables[0]`, and columns 15 to 16 hold rows 8 to 9. This matches the
            // column groups chosen in the heading loop below.
            Excel.Range rngVodoravne5 = excel.get_Range(excel.Cells[(5 + posun), (10)], excel.Cells[(5 + posun), (13)]);
            rngVodoravne5.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);
         
            Excel.Range rngVodoravne6 = excel.get_Range(excel.Cells[(5 + posun), (15)], excel.Cells[(5 + posun), (16)]);
            rngVodoravne6.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);


            // Columns 4 to 8 each get one box spanning rows 5 to 7.
            for (int i = 4; i < 9; i++)
            {
                Excel.Range rngSloupce = excel.get_Range(excel.Cells[(5 + posun), i], excel.Cells[(7 + posun), i]);
                rngSloupce.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);
            }



            //Pridani textu
            
            excel.Cells[(2 + posun), 1] = StringResource.GetString("strNazevStavby1") + ":";
            excel.Cells[(3 + posun), 1] = StringResource.GetString("strInvestor");
          
           
            excel.Cells[(1 + posun), 15] = StringResource.GetString("strCU");
            excel.Cells[(4 + posun), 3] = StringResource.GetString("strDilciNaklad");
            excel.Cells[(4 + posun), 12] = StringResource.GetString("strNakladyVTis");



            excel.Cells[(5 + posun), 1] = StringResource.GetString("strDruh");
            excel.Cells[(6 + posun), 1] = StringResource.GetString("strNakladu");

            excel.Cells[(6 + posun), 2] = StringResource.GetString("strPopis");

            excel.Cells[(7 + posun), 2] = StringResource.GetString("strPraceZhotovitele");


            excel.Cells[(7 + posun), 4] = StringResource.GetString("strDeleniMajetku");

            // The text in row 7, columns 4 to 6, is rotated 90 degrees so it reads vertically in
            // the narrow cells.
            excel.get_Range(excel.Cells[(7 + posun), 4], excel.Cells[(7 + posun), 6]).Orientation = 90;
            excel.Cells[(7 + posun), 5] = StringResource.GetString("strspusobFinancovani");

          
            excel.Cells[(6 + posun), 6] = StringResource.GetString("strJKPOV");
            excel.Cells[(7 + posun), 6] = StringResource.GetString("strJKSO");
            excel.Cells[(6 + posun), 7] = StringResource.GetString("strSKP");
            excel.Cells[(7 + posun), 7] = StringResource.GetString("strKSD");
           



            // These literal codes sit in row 5 above the two grouped boxes drawn earlier, at
            // columns 11 and 15.
            excel.Cells[(5 + posun), 11] = "B.1.1.1";
            excel.Cells[(5 + posun), 15] = "B.1.1.2";

            excel.Cells[(8 + posun), 3] = StringResource.GetString("strStavebniObjekty");



            // `i1` is a 1-based column counter for the rows of `Tables[0]`, so the first row lands
            // in column 8.
            int i1 = 1;

         
            Excel.Range rngVodorovnep = excel.get_Range(excel.Cells[(8 + posun), 1], excel.Cells[(8 + posun), 1]);
            rngVodorovnep.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);
            // The loop writes one row per table except the last. Table i goes to row 9 + posun +
            // i, with its `TableName` in column 3. With four tables and `posun` 0, this fills rows
            // 9 to 11.
            for (int i = 0; i < (Pro_Zobrazeni.Tables.Count - 1); i++)
            {
                Excel.Range rngVodorovne22 = excel.get_Range(excel.Cells[(9 + posun + i), (1)], excel.Cells[(9 + posun + i), (8)]);
                rngVodorovne22.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);
               
                
                excel.Cells[(9 + posun + i), (3)] = Pro_Zobrazeni.Tables[i].TableName;
            }
            //VLOzeni udaju
            foreach (DataRow dr in Pro_Zobrazeni.Tables[0].Rows)
            {
                // Each row of `Tables[0]` becomes a column heading: `znacka` goes in row 6 and
                // `nazev` in row 7.
                excel.Cells[(6 + posun), (7 + i1)] = dr["znacka"];
                excel.Cells[(7 + posun), (7 + i1)] = dr["nazev"];

                // When i1 is 3 to 6 or 8 to 9, the box covers only rows 6 to 7, so row 5 keeps the
                // group boxes. Every other column gets its own box spanning rows 5 to 7. For
                // example, i1 = 4 is column 11, boxed over rows 6 to 7 only.
                if (((i1 > 2) && (i1 < 7)) || (((i1 > 7) && (i1 < 10))))
                {
                    Excel.Range rngSloupce = excel.get_Range(excel.Cells[(6 + posun), (7 + i1)], excel.Cells[(7 + posun), (7 + i1)]);
                    rngSloupce.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);

                }
                else
                {
                    Excel.Range rngSloupce = excel.get_Range(excel.Cells[(5 + posun), (7 + i1)], excel.Cells[(7 + posun), (7 + i1)]);
                    rngSloupce.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);

                }

                i1++;
            }

            //Sloupec - textu
            Excel.Range rngSloupce22 = excel.get_Range(excel.Cells[16, (9)], excel.Cells[19, (10)]);
            // `rngSloupce1` is the same range object. The cells get an outline and then an inner
            // grid over rows 16 to 19, columns 9 to 10. These are fixed rows that ignore `posun`.
            Excel.Range rngSloupce1 = rngSloupce22;
            rngSloupce1.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);
             rngSloupce22.Borders.Weight = Excel.XlBorderWeight.xlThin;
        
            // These labels are written only for `posun` 0. Row 15 is then fixed too, because
            // `posun` adds nothing.
            if (posun == 0)
            {
                excel.Cells[(14), 9] = StringResource.GetString("strZakladB5");
                excel.Cells[(15 + posun), 9] = StringResource.GetString("strSOEK");
            }

            //udaje
            for (int j2 = 0; j2 < Pro_Zobrazeni.Tables.Count - 1; j2++)
            {
                // `i2` restarts at column 8 for each table, so the k-th row of table j2 lands in
                // column 7 + k. This lines up with the headings only if each table's rows follow
                // the order of `Tables[0]`.
                int i2 = 8;
                foreach (DataRow dr in Pro_Zobrazeni.Tables[j2].Rows)
                {
                    excel.Cells[(9 + posun + j2), i2] = dr["castka"];

                    // With `posun` 0, the value in column 9 (each table's second row) is also
                    // copied to row 16 + j2. Four tables fill rows 16 to 18; row 19 is left for
                    // `Kontrolni_Soucet`.
                    if (posun == 0)
                    {
                        if (i2 == 9)
                        {
                            excel.Cells[(16 + posun + j2), i2] = dr["castka"];

                        }
                    }



                    i2++;
                }
            }

        }
        /// <summary>
        /// Writes one labelled row at 9 + posun, putting each `castka` of `Tables[0]` in order from
        /// column 8. The row is boxed in columns 1 to 8.
        /// </summary>
        private void Kontrolni_Soucet(int posun)
        {
            int lord = 9 + posun;
            Excel.Range rngVodoravne5 = excel.get_Range(excel.Cells[(lord), 1], excel.Cells[(lord), (8)]);
            rngVodoravne5.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);

            excel.Cells[(lord), 3] = StringResource.GetString("strKontrolniSoucet");

            // Row index i goes to column 8 + i. For example, the third row (i = 2) lands in column
            // 10.
            int j = 8;
            for (int i = 0; i < Pro_Zobrazeni.Tables[0].Rows.Count; i++)
            {

                excel.Cells[(lord), j + i] = Pro_Zobrazeni.Tables[0].Rows[i]["castka"];
                // Only when `posun` is 3 is the value that falls in column 9 (row index 1) also
                // copied to the fixed cell at row 19, column 9. That cell is the last row of the
                // block boxed in `RekapitulaceSO`.
                if (posun == 3)
                {
                    if ((j + i) == 9)
                    {
                        excel.Cells[19, 9] = Pro_Zobrazeni.Tables[0].Rows[i]["castka"];
                    }
                }


               
            }
        }
        /// <summary>
        /// Draws the same kind of header as `RekapitulaceSO`, but fixed to the top rows and one
        /// column further right. Data columns run from 9 to N + 8 for N rows in `Tables[0]`. It
        /// also adds a row 9 heading, a thin grid down to row 60, and boxed rows 61 to 65. The
        /// building name is stored in the class field `nazev_stavby`, so it stays available after
        /// this call.
        /// </summary>
        private void SestavaSO()
        {
            //Ziskam nazev provozovatele
            string nazev_provozovatele = string.Empty;

            // The first row's `nazev` is used here too, and the same exception is thrown if the
            // query returns no rows.
            nazev_provozovatele = _hlavni.ivar.ProvedPrikazVracejiciData("select nazev, ico from c_utvary where k_predch is null").Tables[0].Rows[0]["nazev"].ToString();

            nazev_stavby = modulSRControl.AktualniModulSR.VratNazevStavby(_hlavni._kodVarianty);

            //Nastavim informace o stavbe
        
            excel.Cells[(3), 3] = nazev_provozovatele;
            excel.Cells[(2), 3] = nazev_stavby;



            object misValue = System.Reflection.Missing.Value;
            //Ursim sloupce
            excel.get_Range(excel.Cells[(7), (9)], excel.Cells[(7), (25)]).Style = excel.Workbooks[1].Styles["list"];
            /// Ursim, jaky tento data budou mit sloupce z DataSetu
            int pocetRCobjektu = Pro_Zobrazeni.Tables[0].Rows.Count;

            //Pridam udaje a upravex
            excel.Cells[1, 1] = StringResource.GetString("strRekapitulaceNakladu");

            //Ctverce
            Excel.Range rngVodorovneCary = excel.get_Range(excel.Cells[(1), 1], excel.Cells[(1 ), (Pro_Zobrazeni.Tables[0].Rows.Count + 8)]);
            // The thick title border runs to column N + 8, one column further than in
            // `RekapitulaceSO`, because the data starts at column 9.
            rngVodorovneCary.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);
            for (int i = 2; i < 5; i++)
            {

                if (i < 4)
                {
                    Excel.Range rngVodoravne = excel.get_Range(excel.Cells[(i ), 1], excel.Cells[(i ), 2]);
                    rngVodoravne.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);

                    Excel.Range rngVodoravne1 = excel.get_Range(excel.Cells[(i ), 3], excel.Cells[(i ), 8]);
                    rngVodoravne1.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);

                }
                else
                {
                    Excel.Range rngVodoravne = excel.get_Range(excel.Cells[(i ), 1], excel.Cells[(i), 8]);
                    rngVodoravne.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);

                }
                Excel.Range rngVodoravne2 = excel.get_Range(excel.Cells[(i ), 9], excel.Cells[(i ), (Pro_Zobrazeni.Tables[0].Rows.Count + 8)]);
                rngVodoravne2.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);


            }
            // The thin grid always runs to row 60, however many tables there are, so the body has
            // a fixed height.
            excel.get_Range(excel.Cells[(9), (1)], excel.Cells[60, ((Pro_Zobrazeni.Tables[0]).Rows.Count + 8)]).Borders.Weight = Excel.XlBorderWeight.xlThin;
            int cntu1 = 0;
            //For the data
            for (int i = 1; i < 3; i++)
            {
                // `cntu1` widens the box the same way as `cntu` above: first column 1, then
                // columns 2 to 3.
                Excel.Range rngVodoravne1 = excel.get_Range(excel.Cells[5, i], excel.Cells[6, (i + cntu1)]);
                rngVodoravne1.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);


                Excel.Range rngVodoravne7 = excel.get_Range(excel.Cells[7, i], excel.Cells[7, (i + cntu1)]);
                rngVodoravne7.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);

                cntu1++;

            }
            Excel.Range rngVodorovneGHJ = excel.get_Range(excel.Cells[(8), 2], excel.Cells[(8), 3]);
            rngVodorovneGHJ.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);
            excel.get_Range(excel.Cells[(8), 4], excel.Cells[(8), ((Pro_Zobrazeni.Tables[0].Rows.Count + 8))]).Borders.Weight = Excel.XlBorderWeight.xlThin;

            // These group boxes are shifted one column right compared with `RekapitulaceSO`.
            // Columns 11 to 14 match i1 = 3 to 6, and columns 16 to 17 match i1 = 8 to 9, because
            // data columns here are 8 + i1.
            Excel.Range rngVodoravne5b = excel.get_Range(excel.Cells[(5), (11)], excel.Cells[(5), (14)]);
            rngVodoravne5b.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);
            Excel.Range rngVodoravne6b = excel.get_Range(excel.Cells[(5), (16)], excel.Cells[(5), (17)]);
            rngVodoravne6b.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);


            // Rows 61 to 65 sit just below the grid. Each gets a box over columns 1 to 8, and the
            // data columns get a thin grid.
            for (int j = 61; j < 66; j++)
            {

                Excel.Range rngVodoravneHHJ = excel.get_Range(excel.Cells[(j ), 1], excel.Cells[(j), (8)]);
                rngVodoravneHHJ.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);

            }
            excel.get_Range(excel.Cells[(61), (9)], excel.Cells[(65), ((Pro_Zobrazeni.Tables[0]).Rows.Count + 8)]).Borders.Weight = Excel.XlBorderWeight.xlThin;




            for (int i = 4; i < 9; i++)
            {
                Excel.Range rngSloupce = excel.get_Range(excel.Cells[(5), i], excel.Cells[(7), i]);
                rngSloupce.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);

            }
            excel.Cells[(2 ), 1] = StringResource.GetString("strNazevStavby1") + ":";
            excel.Cells[(3 ), 1] = StringResource.GetString("strInvestor");


         

            excel.Cells[(1 ), 15] = StringResource.GetString("strCU");
            excel.Cells[(4 ), 3] = StringResource.GetString("strDilciNaklad");
            excel.Cells[(4), 12] = StringResource.GetString("strNakladyVTis");

            excel.Cells[(5 ), 1] = StringResource.GetString("strDruh");
            excel.Cells[(6 ), 1] = StringResource.GetString("strNakladu");

            excel.Cells[(6 ), 2] = StringResource.GetString("strPopis");

            excel.Cells[(7 ), 2] = StringResource.GetString("strPraceZhotovitele");


            excel.Cells[(7), 4] = StringResource.GetString("strDeleniMajetku");

            excel.get_Range(excel.Cells[(7), 4], excel.Cells[(7 ), 6]).Orientation = 90;
            excel.Cells[(7), 5] = StringResource.GetString("strspusobFinancovani");

            // This extra label in column 6 pushes the four code labels one column right of where
            // `RekapitulaceSO` puts them.
            excel.Cells[7, 6] = StringResource.GetString("strRok1");
            excel.Cells[(6), 7] = StringResource.GetString("strJKPOV");
            excel.Cells[(7), 7] = StringResource.GetString("strJKSO");
            excel.Cells[(6), 8] = StringResource.GetString("strSKP");
            excel.Cells[(7), 8] = StringResource.GetString("strKSD");




            // The codes are placed above the shifted group boxes at columns 11 and 15 of this
            // layout, in cells 12 and 16.
            excel.Cells[5, 12] = "B.1.1.1";
            excel.Cells[5, 16] = "B.1.1.2";
            excel.Cells[8, 3] = StringResource.GetString("strStavebniObjekty");

            // Row 9 holds column headings, so the grid from row 9 down starts with a heading row.
            excel.Cells[9, 1] = StringResource.GetString("strTyp");
            excel.Cells[9, 2] = StringResource.GetString("strCislo");
            excel.Cells[9, 3] = StringResource.GetString("strNazevMAl");
            int i1 = 1;
            //VLOzeni udaju
            foreach (DataRow dr in Pro_Zobrazeni.Tables[0].Rows)
            {
                // Headings start at column 9 because of the 8 + i1 offset, one column right of the
                // other layout.
                excel.Cells[(6), (8 + i1)] = dr["znacka"];
                string text = dr["nazev"].ToString();
                // Each space becomes a space plus a line break, so a multi-word name stacks into
                // lines inside its narrow heading cell. For example, "A B" becomes "A \nB".
                text = text.Replace(" ", " \n");
                excel.Cells[(7), (8 + i1)] = text;
                Excel.Range rngString = excel.get_Range(excel.Cells[(7), (8 + i1)], excel.Cells[(7), (8 + i1)]);
                // This uses the same grouping as the heading loop in `RekapitulaceSO`. Columns for
                // i1 = 3 to 6 and 8 to 9 are boxed over rows 6 to 7 under the group boxes; the
                // others span rows 5 to 7.
                if (((i1 > 2) && (i1 < 7)) || (((i1 > 7) && (i1 < 10))))
                {

                    Excel.Range rngSloupce = excel.get_Range(excel.Cells[(6), (8 + i1)], excel.Cells[(7), (8 + i1)]);
                    rngSloupce.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);
                
                
                }
                else
                {
                    Excel.Range rngSloupce = excel.get_Range(excel.Cells[(5), (8 + i1)], excel.Cells[(7), (8 + i1)]);
                    rngSloupce.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);

                }

                i1++;
            }

        }
    }
}
