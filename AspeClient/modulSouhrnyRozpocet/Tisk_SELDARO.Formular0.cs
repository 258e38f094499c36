/*
 * Builds report worksheets through Excel Interop on the active `excel` application object.
 * Nacti_frm0 registers named cell styles, draws a bordered header block, fills it with captions,
 * construction data and the top-level unit's name, ICO and DIC, then writes the first ten rows of
 * the "sestava" table and the signature boxes. ZobrazDataSO fills a sequence of sheets: summaries,
 * one sheet per object in OBJ, and an investor sheet. It keeps replacing the shared Pro_Zobrazeni
 * data set and passes row offsets to the Pridat_data* writers through the shared
 * pocet_pridanych_radku counter. DoSomeWork drives a progress window by polling the shared hotovo
 * flag, which ZobrazDataSO clears at its start and sets at its end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using System.Data.OleDb;
using Excel=Microsoft.Office.Interop.Excel;
using System.Reflection;
using System.Text;
using System.Drawing;
using AspeClient.modulCiselniky;


namespace AspeClient.modulSouhrnyRozpocet
{
    /// <summary>
    /// Tato třída se bude stát součástí dynamicky linkované knihovny modulSouhrnyRozpočet.dll
    /// </summary>
    public partial class Tisk_SELDARO
    {
        /// <summary>
        /// Vygeneruje a zobrazí rekapitulaci SO
        /// </summary>
        private void Nacti_frm0()
        {
            Object oMissing;
            Excel.Range rng;
            int o = 11;
            string nazev;
            string ico;
            string dic;

            // Any rows in the "chyby" table are shown in a modal dialog first. The sheet is then
            // built regardless; the using block disposes the form after it closes.
            if (Pro_Zobrazeni.Tables["chyby"].Rows.Count != 0)
            {
                using (chyby _fchyby = new chyby(Pro_Zobrazeni.Tables["chyby"], StringResource.GetString("strChybyPriVytvaraniSestavy")))
                {
                    _fchyby.ShowDialog();
                }
            }

            oMissing = Type.Missing;
            int pocet_zaznamu = Pro_Zobrazeni.Tables["sestava"].Rows.Count;
           
            // Style pro tělo tabulky
            Excel.Style normalStyle = excel.Workbooks[1].Styles.Add("list", oMissing);

            // Excel expects an OLE colour with red in the low byte, so the components are packed
            // as B<<16 | G<<8 | R. Black packs to 0; yellow (R=255, G=255, B=0) packs to 0x00FFFF
            // = 65535.
            normalStyle.Font.Color = System.Drawing.Color.Black.B << 16 | System.Drawing.Color.Black.G << 8 | System.Drawing.Color.Black.R;
            normalStyle.Font.Size = 10;
    
            // Styl hlavni
            Excel.Style hlavniStyle = excel.Workbooks[1].Styles.Add("hlavni", oMissing);
            hlavniStyle.Font.Color = System.Drawing.Color.Black.B << 16 | System.Drawing.Color.Black.G << 8 | System.Drawing.Color.Black.R;
            // FontStyle.Bold has the value 1 and FontStyle.Regular the value 0, so the COM
            // property receives a nonzero or zero value for bold or not bold.
            hlavniStyle.Font.Bold = System.Drawing.FontStyle.Bold;
            hlavniStyle.Font.Size = 15;
            hlavniStyle.HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;
        
            // Styl poznamky
            Excel.Style poznamkyStyle = excel.Workbooks[1].Styles.Add("poznamky", oMissing);
            poznamkyStyle.Font.Color = System.Drawing.Color.Black.B << 16 | System.Drawing.Color.Black.G << 8 | System.Drawing.Color.Black.R;
            poznamkyStyle.Font.Bold = System.Drawing.FontStyle.Regular;
            poznamkyStyle.Font.Size = 8;
            poznamkyStyle.HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;

            o = 11;
            // The form title goes to row 2, column 8, and rows 1–3 across columns 1–8 take the
            // small "poznamky" style.
            excel.Cells.Item[2, 8] = Nazev_formularu;
            rng = excel.get_Range(excel.Cells.Item[1,1], excel.Cells.Item[3,8]);
            rng.Style = excel.Workbooks[1].Styles["poznamky"];

            // Index 0 of the returned list is written as the construction number (row 6) and index
            // 1 as its name (row 5), so the list needs at least two entries.
            ArrayList nazev_invest = modulSRControl.AktualniModulSR.VratNazevStavbyArray(_hlavni._kodVarianty);
            string nazev_stavby = nazev_invest[1].ToString().Trim();
            string cislo_stavby = nazev_invest[0].ToString().Trim();

            rng = excel.get_Range(excel.Cells.Item[4, 2], excel.Cells.Item[4, 2]);
            rng.Style = excel.Workbooks[1].Styles["hlavni"];
            rng.Borders.Weight = Excel.XlBorderWeight.xlThin;
            // ColumnWidth applies to the whole of column B, which holds every caption in the
            // header and the item names of the data rows below.
            rng.ColumnWidth = 23.45;
            rng.HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;
            rng.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;

            // Rows 5–9 of column B hold the captions written further down. Each row is set to a
            // height of 26.
            rng = excel.get_Range(excel.Cells.Item[5, 2], excel.Cells.Item[9, 2]);
            rng.Borders.Weight = Excel.XlBorderWeight.xlThin;
            rng.HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;
            rng.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
            rng.RowHeight = 26;

            // Row 5, columns C–K, is one framed box that receives the construction name.
            rng = excel.get_Range(excel.Cells.Item[5,3], excel.Cells.Item[5, 11]);
            rng.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);
            rng.HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;
            rng.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;

            // Draws thin boxes for rows 6–9. Rows 6 and 7 get a C–D box plus a single-cell box in
            // E. Row 7 also gets three two-column boxes (F–G, H–I, J–K) for the ownership options.
            // Rows 8 and 9 get one E–K box.
            for (int i = 6; i < 10; i++)
            {
            rng = excel.get_Range(excel.Cells.Item[i, 3], excel.Cells.Item[i, 4]);
            rng.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);
            rng.HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;
            rng.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;

            if (i < 8)
            {
                rng = excel.get_Range(excel.Cells.Item[i, 5], excel.Cells.Item[i, 5]);
                rng.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);
                rng.HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;
                rng.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
            }
            if (i == 7)
            {
                for (int r = 6; r < 11; r += 2)
                {
                    rng = excel.get_Range(excel.Cells.Item[i, r], excel.Cells.Item[i, r + 1]);
                    rng.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);
                    rng.HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;
                    rng.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
                }
            }
            if (i >= 8)
            {
                rng = excel.get_Range(excel.Cells.Item[i, 5], excel.Cells.Item[i, 11]);

                rng.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);
                rng.HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;
                rng.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
                if (i == 10)
                {
                    rng.RowHeight = 24.5;
                }
            }                   

            }

            excel.Cells.Item[4, 2] = StringResource.GetString("strNakladyStavby");
            excel.Cells.Item[5, 2] = StringResource.GetString("strNazevStavby");
            excel.Cells.Item[6, 2] = StringResource.GetString("strCisloStavby");
            excel.Cells.Item[7, 2] = StringResource.GetString("strInvestor");
            excel.Cells.Item[8, 2] = StringResource.GetString("strICO");

            excel.Cells.Item[6, 5] = StringResource.GetString("strKraj");
            excel.Cells.Item[8, 5] = StringResource.GetString("strDIC");
            excel.Cells.Item[9, 2] = StringResource.GetString("strPredpokladanaDobaReal");

            // The start and end of the realisation period are taken from the first and last
            // entries of Arr_Year. With an empty list, only the captions followed by " : " are
            // written.
            if (Arr_Year.Count != 0)
            {
                 excel.Cells.Item[9, 3] = StringResource.GetString("strZahajeni") + " : " + Arr_Year[0].ToString().Trim();
                 excel.Cells.Item[9, 5] = StringResource.GetString("strUkonceni") + " : " + Arr_Year[Arr_Year.Count - 1].ToString().Trim();
            }
            else
            {
                excel.Cells.Item[9, 3] = StringResource.GetString("strZahajeni") + " : ";
                excel.Cells.Item[9, 5] = StringResource.GetString("strUkonceni") + " : ";
            }
            // The "*)" marker ties this caption to the footnote written in row 31.
            excel.Cells.Item[7, 5] = StringResource.GetString("strMajetek") + "*)";
            excel.Cells.Item[7, 6] = StringResource.GetString("strSELDARO");
            excel.Cells.Item[7, 8] = StringResource.GetString("strCD");
            excel.Cells.Item[7, 10] = StringResource.GetString("strOstatni");
            rng = excel.get_Range(excel.Cells.Item[4, 5], excel.Cells.Item[4, 5]);
            rng.Style = excel.Workbooks[1].Styles["poznamky"];
            rng.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
            // The "x)" marker ties this caption to the footnote written in row 30.
            excel.Cells.Item[4, 5] = StringResource.GetString("strVeStadiu") + " x)"; //"ve stadiu x)";
            rng = excel.get_Range(excel.Cells.Item[1, 1], excel.Cells.Item[1, 1]);
            rng.ColumnWidth = 2;

            // Writes the stage numbers 1–6 into row 4, columns F–K, as narrow bordered cells. The
            // numbers match the numbered stage legend written in rows 25–27.
            for (int h = 1; h <= 6; h++)
            {
                excel.Cells.Item[4, 5 + h] = h;
                rng = excel.get_Range(excel.Cells.Item[4, 5 + h], excel.Cells.Item[4, 5 + h]);
                rng.ColumnWidth = 3.43;
                rng.VerticalAlignment = Excel.XlVAlign.xlVAlignTop;
                rng.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
                rng.RowHeight = 23.25;
                rng.Borders.Weight = Excel.XlBorderWeight.xlThin;
            }

            // Rows 23–32 take the small notes style before the stage legend and footnotes are
            // written. Legend items 1–3 go in column B and items 4–6 in column E.
            rng = excel.get_Range(excel.Cells.Item[23, 2], excel.Cells.Item[32, 11]);
            rng.Style = excel.Workbooks[1].Styles["poznamky"];
            excel.Cells.Item[23, 2] = StringResource.GetString("strStadiaPripravy");
            excel.Cells.Item[25, 2] = "1.  " + StringResource.GetString("strZamerInvestora"); //"1.   Záměr investora";
            excel.Cells.Item[26, 2] = "2.  " + StringResource.GetString("strPoZpracovaniDok"); //"2.   Po zpracování dokumentace v potřebném rozsahu";
            excel.Cells.Item[27, 2] = "3.  " + StringResource.GetString("strZpracovaniObjektu"); //"3.   Při zpracování projektu pro dokončení objektu";
            excel.Cells.Item[28, 2] = "     " + StringResource.GetString("strPoZpracovaniReseni"); //"       po zpracování celkového řešení";
            excel.Cells.Item[25, 5] = "4.  " + StringResource.GetString("strPoZadavcaimRizeni"); //"4.   Po zadávacím řízení na výběr dodavatele";
            excel.Cells.Item[26, 5] = "5.  " + StringResource.GetString("strPriZmeneRealizace"); //"5.   Při změně realizace stavby";
            excel.Cells.Item[27, 5] = "6.  " + StringResource.GetString("strPoUkonceniStavby"); //"6.   Po ukončení stavby, kolaudaci a převzetí";
            excel.Cells.Item[30, 2] = "×)  …... " + StringResource.GetString("strPodtrhneStadiumStavby"); //"×)  …... Podtrhněte stadium  stavby";
            excel.Cells.Item[31, 2] = "*)  ……. " + StringResource.GetString("strPOdtrhneHmotnyMajetek"); //"*)  ……. Podtrhněte hmotný majetek";
            excel.Cells.Item[34, 2] = StringResource.GetString("strVypracoval") + " :";
            excel.Cells.Item[37, 2] = StringResource.GetString("strDatum") + " :";
            excel.Cells.Item[37, 4] = StringResource.GetString("strDatum") + " :";
            excel.Cells.Item[34, 4] = StringResource.GetString("strZastupceInvestora") + " :";

            // A thick frame is drawn around the whole header block, B4:K9, after the inner thin
            // boxes, so it sits on their outer edges.
            rng = excel.get_Range(excel.Cells.Item[4, 2], excel.Cells.Item[9, 11]);
            rng.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);

            excel.Cells.Item[5, 3] = nazev_stavby;

            nazev = string.Empty;
            ico = string.Empty;

            // Reads the name, ICO and DIC of the c_utvary row with no predecessor (k_predch is
            // null). Only the first returned row is used, and the query must return at least one
            // row or Rows[0] throws.
            DataSet pom=_hlavni.ivar.ProvedPrikazVracejiciData("select nazev, ico, dic from c_utvary where k_predch is null");
            nazev = pom.Tables[0].Rows[0]["nazev"].ToString();
            ico = pom.Tables[0].Rows[0]["ico"].ToString();
            dic = pom.Tables[0].Rows[0]["dic"].ToString();

            excel.Cells.Item[7, 3] = nazev;
            excel.Cells.Item[8, 3] = ico;
            excel.Cells.Item[6, 3] = cislo_stavby;
            excel.Cells.Item[8, 6] = dic;

            // Writes exactly ten rows from the "sestava" table, so that table must hold at least
            // ten rows. Row o starts at 11 and ends at 21 after the loop.
            for (int c = 0; c < 10; c++)
            {
                excel.Cells.Item[o, 2] = Pro_Zobrazeni.Tables["sestava"].Rows[c]["znacka"].ToString().Trim() + "  " + Pro_Zobrazeni.Tables["sestava"].Rows[c]["nazev"].ToString().Trim();
                rng = excel.get_Range(excel.Cells.Item[o, 8], excel.Cells.Item[o, 8]);
                // The leading apostrophe makes Excel store the amount as the text received instead
                // of converting it to a number.
                excel.Cells.Item[o, 8] = "'" + Pro_Zobrazeni.Tables["sestava"].Rows[c]["castka"].ToString().Trim();
                rng = excel.get_Range(excel.Cells.Item[o, 2], excel.Cells.Item[o, 7]);
                rng.Style = excel.Workbooks[1].Styles["list"];
                rng.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);
                rng.RowHeight = 25;
                rng.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
                rng.HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;

                rng = excel.get_Range(excel.Cells.Item[o, 8], excel.Cells.Item[o, 11]);
                rng.Style = excel.Workbooks[1].Styles["list"];
                rng.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);
                rng.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
                rng.HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;
                o++;
            }

            // Because o ends at 21, this frames rows 11–20 (B11:K20), the block just written.
            rng = excel.get_Range(excel.Cells.Item[11, 2], excel.Cells.Item[o - 1, 11]);
            rng.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);
            
            // Row 10 is the column header row: a framed B–G area, and an H–K area captioned with
            // the cost unit.
            rng = excel.get_Range(excel.Cells.Item[10, 8], excel.Cells.Item[10, 11]);
            rng.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);
            rng = excel.get_Range(excel.Cells.Item[10, 2], excel.Cells.Item[10, 7]);
            rng.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);
            excel.Cells.Item[10, 8] = StringResource.GetString("strNakladyVTis"); //"Náklady v tis. Kč";

            // The four thick boxes form the signature grid. B–C holds the preparer and date, D–K
            // the investor representative and date. Each box is three rows tall: 34–36 and 37–39.
            rng = excel.get_Range(excel.Cells.Item[34, 2], excel.Cells.Item[36, 3]);
            rng.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);

            rng = excel.get_Range(excel.Cells.Item[37, 2], excel.Cells.Item[39, 3]);
            rng.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);
            rng = excel.get_Range(excel.Cells.Item[34, 4], excel.Cells.Item[36, 11]);
            rng.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);
            rng = excel.get_Range(excel.Cells.Item[37, 4], excel.Cells.Item[39, 11]);
            rng.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, System.Drawing.Color.Yellow.B << 16 | System.Drawing.Color.Yellow.G << 8 | System.Drawing.Color.Yellow.R);

        }
        

        /// <summary>
        /// Nastaví styly formátování
        /// </summary>
        private void styly()
        {
            // Registers a second style set: "list" (8 pt), "hlavni" (10 pt bold, right-aligned),
            // "navic" (9 pt) and "hlavicka" (9 pt, right-aligned). All use distributed vertical
            // alignment. "list" and "hlavni" are also the names Nacti_frm0 adds.
            Object oMissing;
            oMissing = Type.Missing;

            Excel.Style normalStyle = excel.Workbooks[1].Styles.Add("list", oMissing);

            normalStyle.Font.Color = System.Drawing.Color.Black.B << 16 | System.Drawing.Color.Black.G << 8 | System.Drawing.Color.Black.R;
            normalStyle.Font.Bold = System.Drawing.FontStyle.Regular;
            normalStyle.Font.Size = 8;
            normalStyle.HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;
            normalStyle.VerticalAlignment = Excel.XlVAlign.xlVAlignDistributed;

            Excel.Style hlavniStyle = excel.Workbooks[1].Styles.Add("hlavni", oMissing);
            hlavniStyle.Font.Color = System.Drawing.Color.Black.B << 16 | System.Drawing.Color.Black.G << 8 | System.Drawing.Color.Black.R;
            hlavniStyle.Font.Bold = System.Drawing.FontStyle.Bold;
            hlavniStyle.Font.Size = 10;
            hlavniStyle.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
            hlavniStyle.VerticalAlignment = Excel.XlVAlign.xlVAlignDistributed;            

            Excel.Style navicStyle = excel.Workbooks[1].Styles.Add("navic", oMissing);
            navicStyle.Font.Color = System.Drawing.Color.Black.B << 16 | System.Drawing.Color.Black.G << 8 | System.Drawing.Color.Black.R;
            navicStyle.Font.Bold = System.Drawing.FontStyle.Regular;
            navicStyle.Font.Size = 9;
            navicStyle.HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;
            navicStyle.VerticalAlignment = Excel.XlVAlign.xlVAlignDistributed;

            Excel.Style hlavickaStyle = excel.Workbooks[1].Styles.Add("hlavicka", oMissing);
            hlavickaStyle.Font.Color = System.Drawing.Color.Black.B << 16 | System.Drawing.Color.Black.G << 8 | System.Drawing.Color.Black.R;
            hlavickaStyle.Font.Bold = System.Drawing.FontStyle.Regular;
            hlavickaStyle.Font.Size = 9;
            hlavickaStyle.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
            hlavickaStyle.VerticalAlignment = Excel.XlVAlign.xlVAlignDistributed;

        }

        /// <summary>
        /// Sets the shared hotovo flag that DoSomeWork polls. The object parameter lets it serve as
        /// a callback.
        /// </summary>
        private void OperaceHotova(object status)
        {
            hotovo = true;
        }

        /// <summary>
        /// Keeps a progress window open while the report is generated. The status argument is cast
        /// to IProgressCallback. The loop checks every 500 ms and returns on the first pass where
        /// the user has aborted or hotovo is true. The finally block ends the progress display on
        /// every exit path, including thread abort or interrupt.
        /// </summary>
        private void DoSomeWork(object status)
        {
            //Získání reference na SdileneCtrls.Progress.IProgressCallback
            AspeClient.SdileneCtrls.Progress.IProgressCallback ipg = 
                status as AspeClient.SdileneCtrls.Progress.IProgressCallback;

            try
            {
                ipg.Begin();
                ipg.SetText(StringResource.GetString("strDeletingInProgress"));

                
                while (true)
                {
                    //Delší proces. nebude opuštěn do velikosti dat, ale pouze na základě signálu           
                    if (ipg.IsAborting)
                        return;
                    else if (hotovo)
                    {
                        return;
                    }
                    else
                        System.Threading.Thread.Sleep(500);
                }
            }
            catch (ThreadAbortException)
            {
                return;
            }
            catch (ThreadInterruptedException)
            {
                return;
            }
            finally
            {
                if (ipg != null)
                {
                    ipg.End();
                }
            }
        }

        private void ZobrazDataSO(object context, object status)
        {
            // Clears hotovo so a progress loop started now keeps running until the end of this
            // method.
            hotovo = false;
            // The context object is stored under "ASPE" in the logical call context of this
            // thread, so calls made from here can read it.
            System.Runtime.Remoting.Messaging.CallContext.SetData("ASPE", context);

            RekapitulaceSO(0);
            
            // Fetches Formular_1a data with parameter 4. Before the second block is written at
            // offset 28, the tables named "Do roku <first year>" and "cely" are removed.
            // DataTableCollection.Remove(string) throws if either table is missing.
            Pro_Zobrazeni = modulSRControl.AktualniModulSR.VratData_Formular_1a(_hlavni._kodVarianty, (int)_hlavni._invRozpocet[0], (int)Arr_Year[0], Arr_Year, 4);
            Pro_Zobrazeni.Tables.Remove("Do roku " + Arr_Year[0].ToString());
            Pro_Zobrazeni.Tables.Remove("cely");
            RekapitulaceSO(28);
            Pro_Zobrazeni = modulSRControl.AktualniModulSR.VratData_Formular_2a(_hlavni._kodVarianty, (int)_hlavni._invRozpocet[0], (int)Arr_Year[0], Arr_Year, 4, 0);

            // Runs the check sums at offset 3 and at offset 28 plus the year count. For example,
            // three years put the second at 31.
            Kontrolni_Soucet(3);
            Kontrolni_Soucet(28 + Arr_Year.Count);

            // Starts a new sheet and repeats the same summary sequence with parameter 6 instead of
            // 4.
            PridatStranku("Rekapitulace SO Investorem");

            Pro_Zobrazeni = Pro_Zobrazeni = modulSRControl.AktualniModulSR.VratData_Formular_3a(_hlavni._kodVarianty, (int)_hlavni._invRozpocet[0], Partneri_Pro_Tisk, Inv, (int)Arr_Year[0], Arr_Year, 6);
            RekapitulaceSO(0);

            Pro_Zobrazeni = modulSRControl.AktualniModulSR.VratData_Formular_1a(_hlavni._kodVarianty, (int)_hlavni._invRozpocet[0], (int)Arr_Year[0], Arr_Year, 6);
            Pro_Zobrazeni.Tables.Remove("Do roku " + Arr_Year[0].ToString());
            Pro_Zobrazeni.Tables.Remove("cely");
            RekapitulaceSO(28);
            Pro_Zobrazeni = modulSRControl.AktualniModulSR.VratData_Formular_2a(_hlavni._kodVarianty, (int)_hlavni._invRozpocet[0], (int)Arr_Year[0], Arr_Year, 6, 0);
            
            Kontrolni_Soucet(3);
            Kontrolni_Soucet(28 + Arr_Year.Count);

            DataSet Pro_zobrazeni_Kontrola = new DataSet();
            DataTable tab = new DataTable();
            tab.Columns.Add("znacka");
            tab.Columns.Add("nazev");
            tab.Columns.Add("castka", typeof(decimal));
            Pro_zobrazeni_Kontrola.Tables.Add(tab);

            // One sheet is produced per entry in OBJ. The name and sign are looked up in objekty
            // by kod, so each code must match at least one row or Select(...)[0] throws.
            for (int i = 0; i < OBJ.Count; i++)
            {
                string nazev_so_prvni = objekty.Tables[0].Select("kod=" + OBJ[i].ToString())[0]["nazev"].ToString(); //nazev SO pro korektne vyhledani znaceni
                string znacka_so = objekty.Tables[0].Select("kod=" + OBJ[i].ToString())[0]["znacka"].ToString();  //znaceni SO
                znacka_Obj = znacka_so + " - " + nazev_so_prvni;
                cislo_Obj = OBJ[i].ToString();

                // Quotes are doubled for the DataTable filter syntax. When another row has the
                // same sign and name, the loop index is appended to make the sheet name distinct.
                // For example, "SO 01 - Most" at i=2 becomes "SO 01 - Most2".
                if (objekty.Tables[0].Select("znacka='" + znacka_so.Replace("'", "''") + "' and nazev='" + nazev_so_prvni.Replace("'", "''") + "'").Length > 1)
                    znacka_Obj = znacka_Obj + i.ToString();
                PridatStranku(znacka_Obj);
                SestavaSO();
                int posunj_ = 0;
                pocet_pridanych_radku = 0;
                // Data is fetched one year at a time. Each year's rows start where the previous
                // year stopped, because posunj_ takes the running pocet_pridanych_radku. If year
                // one writes 3 rows from row 9, year two starts at row 12. The counter is reset
                // before the loop so each sheet starts at row 9.
                for (int j = 0; j < Arr_Year.Count; j++)
                {
                    ArrayList Rok = new ArrayList();
                    Rok.Add(Arr_Year[j]);
                    Pro_Zobrazeni = modulSRControl.AktualniModulSR.VratData_Formular_SO(_hlavni._kodVarianty, (int)_hlavni._invRozpocet[0], Partneri_Pro_Tisk, Inv, (int)Arr_Year[0], Rok, (int)OBJ[i]);
                    Pridat_dataSO(posunj_, (int)Arr_Year[j]);
                    posunj_ = pocet_pridanych_radku;
                }
                // Totals over all years go to offset 52 (from row 61). The check sum from
                // Formular_2a with parameter 4 for this object goes to offset 55 (from row 64).
                // That table is renamed so column D shows "Kontrolní součet".
                Pro_Zobrazeni = modulSRControl.AktualniModulSR.VratData_Formular_SO(_hlavni._kodVarianty, (int)_hlavni._invRozpocet[0], Partneri_Pro_Tisk, Inv, (int)Arr_Year[0], Arr_Year, (int)OBJ[i]);
                Pridat_dataKontrola(52);
                Pro_Zobrazeni = modulSRControl.AktualniModulSR.VratData_Formular_2a(_hlavni._kodVarianty, (int)_hlavni._invRozpocet[0], (int)Arr_Year[0], Arr_Year, 4, (int)OBJ[i]);
                Pro_Zobrazeni.Tables[0].TableName = "Kontrolní součet";
                Pridat_dataKontrola(55);                
            }

            // The investor sheet uses the same per-year stacking. SestavaSO runs only after the
            // first year's data has been fetched.
            PridatStranku("Stav. prace a dodavky INVESTORA"); int posunj2 = 0;
            pocet_pridanych_radku = 0;
            for (int j = 0; j < Arr_Year.Count; j++)
            {
                ArrayList Rok = new ArrayList();
                Rok.Add(Arr_Year[j]);
                Pro_Zobrazeni = modulSRControl.AktualniModulSR.VratData_Formular_3a(_hlavni._kodVarianty, (int)_hlavni._invRozpocet[0], Partneri_Pro_Tisk, Inv, (int)Arr_Year[0], Rok, 6);
                if (j == 0)
                    SestavaSO();
                Pridat_dataSO_rekapit(posunj2, (int)Arr_Year[j]);
                posunj2 = pocet_pridanych_radku;
            }
            
            Pro_Zobrazeni = modulSRControl.AktualniModulSR.VratData_Formular_3a(_hlavni._kodVarianty, (int)_hlavni._invRozpocet[0], Partneri_Pro_Tisk, Inv, (int)Arr_Year[0], Arr_Year, 6);
            Pridat_dataKontrola(52);
            // The closing check sum for the investor sheet uses Formular_2a with parameter 8 and
            // object 0. It is then written at offset 55 like the per-object sheets.
            Pro_Zobrazeni = modulSRControl.AktualniModulSR.VratData_Formular_2a(_hlavni._kodVarianty, (int)_hlavni._invRozpocet[0], (int)Arr_Year[0], Arr_Year, 8, 0);
            Pro_Zobrazeni.Tables[0].TableName = "Kontrolní součet";
            Pridat_dataKontrola(55);

            // Setting hotovo lets DoSomeWork leave its polling loop and close the progress
            // display.
            hotovo = true;            
        }
        private void Pridat_dataSO(int posunj, int rok)
        {
            int pocet_pridanych_radku_ = 0;
            
            for (int i = 0; i < Pro_Zobrazeni.Tables.Count - 1; i++)
            {
                if (Pro_Zobrazeni.Tables[i].Select("castka<>0 and castka is not null").Length != 0)
                {
                    excel.Cells.Item[9 + posunj + pocet_pridanych_radku_, 3] = znacka_Obj;
                    excel.Cells.Item[9 + posunj + pocet_pridanych_radku_, 2] = cislo_Obj;
                    excel.Cells.Item[9 + posunj + pocet_pridanych_radku_, 1] = "SO";
                    excel.Cells.Item[9 + posunj + pocet_pridanych_radku_, 4] = Pro_Zobrazeni.Tables[i].TableName;
                    excel.Cells.Item[9 + posunj + pocet_pridanych_radku_, 6] = rok;
                    
                    int j = 9;

                    foreach (DataRow row in Pro_Zobrazeni.Tables[i].Rows) 
                    {                     
                        excel.Cells.Item[9 + posunj + pocet_pridanych_radku_, j] = row["castka"];
                        
                        j+=1;
                    }

                    pocet_pridanych_radku_ += 1;
                    pocet_pridanych_radku += 1;
                }
            }

        }

        private void Pridat_dataSO_rekapit(int posunj, int rok)
        {
            // The heading in row 8 is written when posunj is 0. That holds on the first call, and
            // also on later calls when earlier years added no rows; in that case the same text is
            // written again.
            if (posunj == 0)
                excel.Cells.Item[8, 3] = StringResource.GetString("strZajistovaniInvestorem");

            int pocet_pridanych_radku_ = 0;

            // Follows the same row rules as Pridat_dataSO, except that column C gets the
            // construction name and columns A and B are left empty.
            for (int i = 0; i < Pro_Zobrazeni.Tables.Count - 1; i++)
            {
                if (Pro_Zobrazeni.Tables[i].Select("castka<>0 and castka is not null").Length != 0)
                {
                    excel.Cells.Item[9 + posunj + pocet_pridanych_radku_, 3] = nazev_stavby;
                    excel.Cells.Item[9 + posunj + pocet_pridanych_radku_, 4] = Pro_Zobrazeni.Tables[i].TableName;
                    excel.Cells.Item[9 + posunj + pocet_pridanych_radku_, 6] = rok;
                    int j = 9;

                    foreach (DataRow row in Pro_Zobrazeni.Tables[i].Rows)
                    {
                        excel.Cells.Item[9 + posunj + pocet_pridanych_radku_, j] = row["castka"];
                        j += 1;
                    }

                    pocet_pridanych_radku_ += 1;
                    pocet_pridanych_radku += 1;
                }
            }

        }

        private void Pridat_dataKontrola(int posun)
        {
            for (int i = 0; i < Pro_Zobrazeni.Tables.Count - 1; i++)
            {
                excel.Cells.Item[9 + posun + i, 4] = Pro_Zobrazeni.Tables[i].TableName;
                int j = 9;

                foreach (DataRow row in Pro_Zobrazeni.Tables[i].Rows)
                {
                    excel.Cells.Item[9 + posun + i, j] = row["castka"];
                    j += 1;
                }

            }
        }
    }
    
}
