/*
 * Fills Excel worksheets with amount summaries. ZobrazDataPS drives the work: it loads one data
 * set after another from modulSRControl.AktualniModulSR into the shared field Pro_Zobrazeni, then
 * calls a writer that reads that field and fills cells through the shared excel object. The
 * writers take no data parameter, so each load must come right before the writer that uses it.
 * RekapitulacePS draws a header block with data rows at a row offset, and Kontrolni_SoucetPS adds
 * one check-sum row. The Pridat_data methods append one row per non-empty table, chaining their
 * positions through the shared counter pocet_pridanych_radku. The flag hotovo is false while the
 * work runs and becomes true only if every step finishes without an exception.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using Excel = Microsoft.Office.Interop.Excel;
using System.Drawing;
using System.Text;
using System.Runtime.Remoting.Messaging;

namespace AspeClient.modulSouhrnyRozpocet
{
    public partial class Tisk_SELDARO
    {
        #region Plugin methods

        /// <summary>
        /// Writes two summary pages, then one page per object code in OBJ, then a final page for
        /// the investor's deliveries. Each summary page has a block at offset 0 and a block at
        /// offset 28 that share one worksheet. Writing begins on the page that is active when this
        /// is called, and each later page starts with PridatStranku. The casts (int)Arr_Year[0] and
        /// (int)OBJ[c] unbox ArrayList items, so they throw unless the items are boxed ints.
        /// </summary>
        private void ZobrazDataPS(object context, object status)
        {
            hotovo = false;
            // Puts the context in the logical call context under "ASPE", so code called later on
            // this thread can read it.
            CallContext.SetData("ASPE", context);

            // Uses whatever Pro_Zobrazeni holds on entry, so it must already be loaded before this
            // method runs.
            RekapitulacePS(0);

            Pro_Zobrazeni = modulSRControl.AktualniModulSR.VratData_Formular_1a(_hlavni._kodVarianty, (int)_hlavni._invRozpocet[0], (int)Arr_Year[0], Arr_Year, 5);
            // DataTableCollection.Remove(string) throws ArgumentException when no table has that
            // name, so the set must contain both "Do roku <first year>" and "cely". After these
            // removals, RekapitulacePS sees only the remaining tables as data rows.
            Pro_Zobrazeni.Tables.Remove("Do roku " + Arr_Year[0].ToString());
            Pro_Zobrazeni.Tables.Remove("cely");
            // Offset 28 moves the second block down the same sheet, so its title row is row 29.
            RekapitulacePS(28);

            Pro_Zobrazeni = modulSRControl.AktualniModulSR.VratData_Formular_2a(_hlavni._kodVarianty, (int)_hlavni._invRozpocet[0], (int)Arr_Year[0], Arr_Year, 5, 0);
            // The first check sum goes to row 12 (9 + 3). Its column-9 value is also copied to row
            // 19, which closes the box at rows 16 to 19.
            Kontrolni_SoucetPS(3);
            // The second check sum's row depends on the year count: with 3 years it goes to row 9
            // + 28 + 3 = 40.
            Kontrolni_SoucetPS(28 + Arr_Year.Count);

            PridatStranku(StringResource.GetString("strRekapitulacePS"));
            Pro_Zobrazeni = modulSRControl.AktualniModulSR.VratData_Formular_3a(_hlavni._kodVarianty, (int)_hlavni._invRozpocet[0], Partneri_Pro_Tisk, Inv, (int)Arr_Year[0], Arr_Year, 7);
            RekapitulacePS(0);

            Pro_Zobrazeni = modulSRControl.AktualniModulSR.VratData_Formular_1a(_hlavni._kodVarianty, (int)_hlavni._invRozpocet[0], (int)Arr_Year[0], Arr_Year, 7);
            Pro_Zobrazeni.Tables.Remove("Do roku " + Arr_Year[0].ToString());
            Pro_Zobrazeni.Tables.Remove("cely");
            RekapitulacePS(28);

            Pro_Zobrazeni = modulSRControl.AktualniModulSR.VratData_Formular_2a(_hlavni._kodVarianty, (int)_hlavni._invRozpocet[0], (int)Arr_Year[0], Arr_Year, 7, 0);
            Kontrolni_SoucetPS(3);
            Kontrolni_SoucetPS(28 + Arr_Year.Count);

            int i, j;
            for (int c = 0; c < OBJ.Count; c++)
            {
                // DataTable.Select returns an empty array when no row has this kod, and the [0]
                // index then throws, so every code in OBJ must exist in objekty.Tables[0]. The
                // same lookup runs twice, once for each column.
                string nazev = objekty.Tables[0].Select("kod=" + OBJ[c].ToString())[0]["nazev"].ToString();
                string znacka = objekty.Tables[0].Select("kod=" + OBJ[c].ToString())[0]["znacka"].ToString();

                znacka_Obj = znacka + " - " + nazev;
                cislo_Obj = OBJ[c].ToString();
                // Quotes are doubled for the Select filter. If more than one object has the same
                // mark and name, the loop index is appended so that each of these objects gets a
                // different page title.
                if (objekty.Tables[0].Select("znacka='" + znacka.Replace("'", "''") + "' and nazev='" + nazev.Replace("'", "''") + "'").Length > 1)
                {
                    znacka_Obj += c.ToString();
                }

                PridatStranku(znacka_Obj);
                SestavaPS();
                // i holds the worksheet row offset for the next year's rows. It and the shared
                // counter restart at zero for each object page.
                i = 0;
                pocet_pridanych_radku = 0;
                for (int z = 0; z < Arr_Year.Count; z++)
                {
                    ArrayList year = new ArrayList();
                    year.Add(Arr_Year[z]);
                    // Loads data for a one-year list, so each call to Pridat_dataPS writes only
                    // that year's rows.
                    Pro_Zobrazeni = modulSRControl.AktualniModulSR.VratData_Formular_PS(_hlavni._kodVarianty, (int)_hlavni._invRozpocet[0], Partneri_Pro_Tisk, Inv, (int)Arr_Year[0], year, (int)OBJ[c]);
                    Pridat_dataPS(i, (int)Arr_Year[z]);
                    // Pridat_dataPS adds to pocet_pridanych_radku, so the next year continues
                    // directly below. For example, if year one writes 2 rows (rows 9 and 10), the
                    // next year starts at offset 2, which is row 11.
                    i = pocet_pridanych_radku;
                }

                // Reloads the same object's data for all years. Its rows are written from row 61
                // (9 + 52) onward.
                Pro_Zobrazeni = modulSRControl.AktualniModulSR.VratData_Formular_PS(_hlavni._kodVarianty, (int)_hlavni._invRozpocet[0], Partneri_Pro_Tisk, Inv, (int)Arr_Year[0], Arr_Year, (int)OBJ[c]);
                Pridat_dataKontrolaPS(52);
                Pro_Zobrazeni = modulSRControl.AktualniModulSR.VratData_Formular_2a(_hlavni._kodVarianty, (int)_hlavni._invRozpocet[0], (int)Arr_Year[0], Arr_Year, 5, (int)OBJ[c]);
                // Renaming the first table makes "Kontrolní součet" appear as the row label in
                // column 4 of row 64 (9 + 55).
                Pro_Zobrazeni.Tables[0].TableName = "Kontrolní součet";
                Pridat_dataKontrolaPS(55);
            }

            PridatStranku(StringResource.GetString("strSouboryDodavkyInvestora"));

            j = 0;
            pocet_pridanych_radku = 0;
            for (int z = 0; z < Arr_Year.Count; z++)
            {
                ArrayList year = new ArrayList();
                year.Add(Arr_Year[z]);
                Pro_Zobrazeni = modulSRControl.AktualniModulSR.VratData_Formular_3a(_hlavni._kodVarianty, (int)_hlavni._invRozpocet[0], Partneri_Pro_Tisk, Inv, (int)Arr_Year[0], year, 7);
                // SestavaPS runs only once, after the first year's data is loaded and before any
                // rows are written on this page.
                if (z == 0)
                    SestavaPS();

                // Works the same way as the per-object year loop above. j tracks the running row
                // offset through pocet_pridanych_radku.
                Pridat_dataPS_rekapit(j, (int)Arr_Year[z]);
                j = pocet_pridanych_radku;
            }

            Pro_Zobrazeni = modulSRControl.AktualniModulSR.VratData_Formular_3a(_hlavni._kodVarianty, (int)_hlavni._invRozpocet[0], Partneri_Pro_Tisk, Inv, (int)Arr_Year[0], Arr_Year, 7);
            Pridat_dataKontrola(52);

            Pro_Zobrazeni = modulSRControl.AktualniModulSR.VratData_Formular_2a(_hlavni._kodVarianty, (int)_hlavni._invRozpocet[0], (int)Arr_Year[0], Arr_Year, 7, 0);
            Pro_Zobrazeni.Tables[0].TableName = "Kontrolní součet";
            Pridat_dataKontrola(55);
            // This is reached only if no earlier step threw an exception.
            hotovo = true;
   }

        /// <summary>
        /// Writes one worksheet row per table whose castka column has at least one non-zero,
        /// non-null value. Every table except the last is checked. Each row goes to 9 + posunj +
        /// the number of rows already written in this call, and it holds "SO", the object code, the
        /// object label, the table name, the year in column 6, and the amounts from column 9
        /// onward. The shared counter pocet_pridanych_radku grows by one per row, and the caller
        /// passes it back as the next posunj.
        /// </summary>
        private void Pridat_dataPS(int posunj, int rok)
        {
            int posunk = 0;


            // The loop stops one short of Tables.Count, so the last table in the set is never
            // written as a data row.
            for (int i = 0; i < Pro_Zobrazeni.Tables.Count - 1; i++)
            {
                // Tables whose amounts are all zero or null are skipped, so no empty rows appear
                // and later rows move up.
                if (Pro_Zobrazeni.Tables[i].Select("castka<>0 and castka is not null").Length != 0)
                {
                    excel.Cells[9 + posunj + posunk, 3] = znacka_Obj;//nazev objektu - znacka
                    excel.Cells[9 + posunj + posunk, 2] = cislo_Obj;//code objektu
                    excel.Cells[9 + posunj + posunk, 1] = "SO";
                    excel.Cells[9 + posunj + posunk, 4] = Pro_Zobrazeni.Tables[i].TableName;//rozpocet
                    excel.Cells[9 + posunj + posunk, 6] = rok;

                    int j = 9;
                    // Each data row of the table becomes one column, starting at column 9. Column
                    // order therefore follows the row order of the table.
                    foreach (DataRow dRow1 in Pro_Zobrazeni.Tables[i].Rows)
                    {
                        excel.Cells[9 + posunj + posunk, j] = dRow1["castka"];
                        j++;
                    }
                    posunk++;

                    pocet_pridanych_radku += 1;
                }
            }
        }
        /// <summary>
        /// Works like Pridat_dataPS, but the label in column 3 is nazev_stavby and columns 1 and 2
        /// are left empty. Only the first call in a sequence, where posunj is 0, writes the section
        /// heading into row 8.
        /// </summary>
        private void Pridat_dataPS_rekapit(int posunj, int rok)
        {
            if (posunj == 0)
            {
                excel.Cells[8, 3] = StringResource.GetString("strProvSDZajistovaneInv");
            }
            int posunk = 0;


            for (int i = 0; i < Pro_Zobrazeni.Tables.Count - 1; i++)
            {
                if (Pro_Zobrazeni.Tables[i].Select("castka<>0 and castka is not null").Length != 0)
                {
                    excel.Cells[9 + posunj + posunk, 3] = nazev_stavby;
                    excel.Cells[9 + posunj + posunk, 4] = Pro_Zobrazeni.Tables[i].TableName;//rozpocet
                    excel.Cells[9 + posunj + posunk, 6] = rok;
                    
                    

                    int j = 9;
                    foreach (DataRow dRow1 in Pro_Zobrazeni.Tables[i].Rows)
                    {
                        excel.Cells[9 + posunj + posunk, j] = dRow1["castka"];
                        j++;
                    }
                    posunk++;

                    pocet_pridanych_radku += 1;
                }
            }
        }
        /// <summary>
        /// Writes every table except the last, with no zero filter. Row i goes to 9 + posun + i and
        /// holds the table name in column 4 and the amounts from column 9 onward. Because nothing
        /// is skipped, the rows stay in the same order as the tables.
        /// </summary>
        private void Pridat_dataKontrolaPS(int posun)
        {
            for (int i = 0; i < Pro_Zobrazeni.Tables.Count - 1; i++)
            {
                excel.Cells[9 + posun + i, 4] = Pro_Zobrazeni.Tables[i].TableName;//rozpocet
                int j = 9;
                foreach (DataRow dRow1 in Pro_Zobrazeni.Tables[i].Rows)
                {
                    excel.Cells[9 + posun + i, j] = dRow1["castka"];
                    j++;
                }
            }
        }
        /// <summary>
        /// Draws one header and data block whose top row is 1 + posun. The block's width comes from
        /// the first table: its row count n fills columns 8 to n + 7. For example, 10 rows span
        /// columns 8 to 17. Every other table except the last adds one data row from row 9 + posun
        /// onward, with its name in column 3 and its amounts from column 8.
        /// </summary>
        private void RekapitulacePS(int posun)
        {
            excel.Application.get_Range(excel.Cells[7 + posun, 8], excel.Cells[7 + posun, 24]).Style = excel.Workbooks[1].Styles["list"];
            // Takes element 1 of the returned array, trimmed, as the name written in row 2 +
            // posun.
            string nazevStavby = modulSRControl.AktualniModulSR.VratNazevStavbyArray(_hlavni._kodVarianty)[1].ToString().Trim();
            string dodavatelStavby = string.Empty;
            // Reads the first row of c_utvary that has no k_predch. Rows[0] throws if the query
            // returns no rows.
            dodavatelStavby = _hlavni.ivar.ProvedPrikazVracejiciData("select nazev, ico from c_utvary where k_predch is null").Tables[0].Rows[0]["nazev"].ToString();

            excel.Cells[3 + posun, 3] = dodavatelStavby;
            excel.Cells[2 + posun, 3] = nazevStavby;
            excel.Cells[1 + posun, 1] = StringResource.GetString("strRekapitulaceNakladu");
            // The color is packed blue-high and red-low, which is the order Excel's color value
            // uses. For yellow (R 255, G 255, B 0) the value is 65535.
            excel.Application.get_Range(excel.Cells[1 + posun, 1], excel.Cells[1 + posun, Pro_Zobrazeni.Tables[0].Rows.Count + 7]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);
            // Rows 2 and 3 get two boxes (columns 1 to 2 and 3 to 8). Row 4 gets one box across
            // columns 1 to 8. All three rows also get a box from column 9 to the last amount
            // column.
            for (int i = 2; i < 5; i++)
            {
                if (i < 4)
                {
                    excel.Application.get_Range(excel.Cells[i + posun, 1], excel.Cells[i + posun, 2]).BorderAround(Excel.XlLineStyle.xlContinuous, Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);//obrys
                    excel.Application.get_Range(excel.Cells[i + posun, 3], excel.Cells[i + posun, 8]).BorderAround(Excel.XlLineStyle.xlContinuous, Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);//obrys
                }
                else
                {
                    excel.Application.get_Range(excel.Cells[i + posun, 1], excel.Cells[i + posun, 8]).BorderAround(Excel.XlLineStyle.xlContinuous, Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);//obrys
                }
                excel.Application.get_Range(excel.Cells[i + posun, 9], excel.Cells[i + posun, Pro_Zobrazeni.Tables[0].Rows.Count + 7]).BorderAround(Excel.XlLineStyle.xlContinuous, Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);//obrys
            }
            //obrys pro data    
            excel.Application.get_Range(excel.Cells[9 + posun, 8], excel.Cells[Pro_Zobrazeni.Tables.Count - 1 + 9 + posun, Pro_Zobrazeni.Tables[0].Rows.Count + 7]).Borders.Weight = Excel.XlBorderWeight.xlThin;

            int posunj = 0;
            // posunj widens the second pass. Column 1 is boxed alone, and columns 2 to 3 are boxed
            // together, in both rows 5 to 6 and row 7.
            for (int j = 1; j < 3; j++)
            {
                excel.Application.get_Range(excel.Cells[5 + posun, j], excel.Cells[6 + posun, j + posunj]).BorderAround(Excel.XlLineStyle.xlContinuous, Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);//sloupec 1,2 hlavicky
                excel.Application.get_Range(excel.Cells[7 + posun, j], excel.Cells[7 + posun, j + posunj]).BorderAround(Excel.XlLineStyle.xlContinuous, Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);//sloupec 1,2 hlavicky            
                posunj += 1;
            }    //sloupec 1,2 hlavicky
            excel.Application.get_Range(excel.Cells[8 + posun, 2], excel.Cells[8 + posun, 3]).BorderAround(Excel.XlLineStyle.xlContinuous, Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);//radek 8 hlavicky        
            excel.Application.get_Range(excel.Cells[8 + posun, 4], excel.Cells[8 + posun, Pro_Zobrazeni.Tables[0].Rows.Count + 7]).Borders.Weight = Excel.XlBorderWeight.xlThin;//radek 8 hlavicky        
            // These row-5 boxes span columns 10 to 13 and 15 to 16. The column loop below leaves
            // row 5 open for exactly these columns, so each group shares one box under its code in
            // column 11 or 15.
            excel.Application.get_Range(excel.Cells[5 + posun, 10], excel.Cells[5 + posun, 13]).BorderAround(Excel.XlLineStyle.xlContinuous, Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);//sloupec 5 hlavicky
            excel.Application.get_Range(excel.Cells[5 + posun, 15], excel.Cells[5 + posun, 16]).BorderAround(Excel.XlLineStyle.xlContinuous, Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);//sloupec 5 hlavicky
            for (int i = 4; i < 9; i++)
            {//sloupec 5 hlavicky
                excel.Application.get_Range(excel.Cells[5 + posun, i], excel.Cells[7 + posun, i]).BorderAround(Excel.XlLineStyle.xlContinuous, Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);//sloupec 5 hlavicky
            }
            excel.Cells[2 + posun, 1] = StringResource.GetString("strNazevStavby1") + ":";
            excel.Cells[3 + posun, 1] = StringResource.GetString("strInvestor");            

            excel.Cells[1 + posun, 15] = StringResource.GetString("strCU");
            excel.Cells[4 + posun, 3] = StringResource.GetString("strDilciNaklad");
            excel.Cells[4 + posun, 12] = StringResource.GetString("strNakladyVTis");
            excel.Cells[5 + posun, 1] = StringResource.GetString("strDruh");
            excel.Cells[6 + posun, 1] = StringResource.GetString("strNakladu");
            excel.Cells[6 + posun, 2] = StringResource.GetString("strPopis");
            excel.Cells[7 + posun, 2] = StringResource.GetString("strPraceZhotovitele");
            excel.Cells[7 + posun, 4] = StringResource.GetString("strDeleniMajetku");
            excel.Application.get_Range(excel.Cells[7 + posun, 4], excel.Cells[7 + posun, 6]).Orientation = 90;
            excel.Cells[7 + posun, 5] = StringResource.GetString("strspusobFinancovani");
            excel.Cells[6 + posun, 6] = StringResource.GetString("strJKPOV");
            excel.Cells[7 + posun, 6] = StringResource.GetString("strJKSO");
            excel.Cells[6 + posun, 7] = StringResource.GetString("strSKP");
            excel.Cells[7 + posun, 7] = StringResource.GetString("strKSD");
            excel.Cells[5 + posun, 11] = "B.2.1.1";
            excel.Cells[5 + posun, 15] = "B.2.1.2";

            excel.Cells[8 + posun, 3] = StringResource.GetString("strProvozniSoubory");
            int posunk = 1;
            excel.Application.get_Range(excel.Cells[8 + posun, 1], excel.Cells[8 + posun, 1]).BorderAround(Excel.XlLineStyle.xlContinuous, Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);//radek 8 hlavicky
            for (int i = 0; i < Pro_Zobrazeni.Tables.Count - 1; i++)
            {
                excel.Application.get_Range(excel.Cells[9 + posun + i, 1], excel.Cells[9 + posun + i, 8]).BorderAround(Excel.XlLineStyle.xlContinuous, Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);//radek 8 hlavicky
                excel.Cells[9 + posun + i, 3] = Pro_Zobrazeni.Tables[i].TableName;
            }
            // Each row of the first table labels one amount column, starting at column 8: znacka
            // goes in row 6 and nazev in row 7.
            foreach (DataRow dRow1 in Pro_Zobrazeni.Tables[0].Rows)
            {
                excel.Cells[6 + posun, 7 + posunk] = dRow1["znacka"];
                excel.Cells[7 + posun, 7 + posunk] = dRow1["nazev"];

                // posunk 3 to 6 and 8 to 9 are columns 10 to 13 and 15 to 16. These columns are
                // boxed only in rows 6 to 7 so they join the grouped row-5 headers. All other
                // columns are boxed from row 5.
                if ((posunk > 2 && posunk < 7) || (posunk > 7 && posunk < 10))
                    excel.Application.get_Range(excel.Cells[6 + posun, 7 + posunk], excel.Cells[7 + posun, 7 + posunk]).BorderAround(Excel.XlLineStyle.xlContinuous, Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);//sloupec 5 hlavicky
                else
                    excel.Application.get_Range(excel.Cells[5 + posun, 7 + posunk], excel.Cells[7 + posun, 7 + posunk]).BorderAround(Excel.XlLineStyle.xlContinuous, Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);//sloupec 5 hlavicky
                
                posunk += 1;
            }
            // These rows are fixed and not shifted by posun, so every call redraws the same box at
            // rows 16 to 19, columns 9 to 10.
            excel.Application.get_Range(excel.Cells[16, 9], excel.Cells[19, 10]).BorderAround(Excel.XlLineStyle.xlContinuous, Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);//hlavicky
            excel.Application.get_Range(excel.Cells[16, 9], excel.Cells[19, 10]).Borders.Weight = Excel.XlBorderWeight.xlThin;
            if (posun == 0)
            {
                excel.Cells[14, 9] = StringResource.GetString("strZakladB5");
                excel.Cells[15, 9] = StringResource.GetString("strSOEK");
            }
            // Amounts start at column 8 here, while the Pridat_data methods start at column 9.
            for (int j = 0; j < Pro_Zobrazeni.Tables.Count - 1; j++)
            {
                int posunjj = 8;

                foreach (DataRow dRow1 in Pro_Zobrazeni.Tables[j].Rows)
                {
                    excel.Cells[9 + posun + j, posunjj] = dRow1["castka"];
                    // Only the block at offset 0 copies its column-9 amount of each data table
                    // into column 9, from row 16 down. Kontrolni_SoucetPS(3) then fills row 19.
                    if (posun == 0 && posunjj == 9)
                        excel.Cells[16 + posun + j, posunjj] = dRow1["castka"];
                    posunjj += 1;
                }
            }
        }
        /// <summary>
        /// Writes one check-sum row at 9 + posun. It boxes columns 1 to 8, puts a label in column
        /// 3, and places the amounts of the first table's rows from column 8 onward, in the same
        /// column layout as RekapitulacePS.
        /// </summary>
        private void Kontrolni_SoucetPS(int posun)
        {
            int posuni = 9 + posun;
            int posunj = 8;
            
            excel.Application.get_Range(excel.Cells[posuni, 1], excel.Cells[posuni, 8]).BorderAround(Excel.XlLineStyle.xlContinuous, Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);//zahlavi
            excel.Cells[posuni, 3] = StringResource.GetString("strKontrolniSoucet");
            for (int i = 0; i < Pro_Zobrazeni.Tables[0].Rows.Count; i++)
            {
                excel.Cells[posuni, posunj + i] = Pro_Zobrazeni.Tables[0].Rows[i]["castka"];

                // This applies only to the call with offset 3. The column-9 amount is copied to
                // row 19, below the per-table copies that RekapitulacePS(0) placed from row 16.
                if (posun == 3 && posunj + i == 9)
                    excel.Cells[19, 9] = Pro_Zobrazeni.Tables[0].Rows[i]["castka"];
            }
        }

        #endregion
    }
}
