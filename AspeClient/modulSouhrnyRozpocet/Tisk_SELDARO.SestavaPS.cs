/*
 * Builds the header and grid of a cost recapitulation sheet in an open Excel workbook. It writes
 * the investor and building name, then draws borders around the fixed caption block in columns 1–8
 * and around the data area. It fills localized captions and then adds one column per row of the
 * first table in Pro_Zobrazeni, starting at column 9. The excel object and that table must be
 * ready before SestavaPS runs, because most right-hand range edges are computed from the table's
 * row count.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using Excel = Microsoft.Office.Interop.Excel;
using AspeClient.modulCiselniky;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using AspeShared;

namespace AspeClient.modulSouhrnyRozpocet
{
    public partial class Tisk_SELDARO
    {
        private void SestavaPS()
        {
            string invertor = string.Empty;

            // Takes the name of the first organisational unit that has no predecessor; indexing
            // Rows[0] throws if the query returns no rows. The value lands beside the strInvestor
            // caption written later.
            invertor = _hlavni.ivar.ProvedPrikazVracejiciData("select nazev, ico from c_utvary where k_predch is null").Tables[0].Rows[0]["nazev"].ToString();

            ArrayList strings = modulSRControl.AktualniModulSR.VratNazevStavbyArray(_hlavni._kodVarianty);

            // Uses the element at index 1, so the returned list must hold at least two items; the
            // result is kept in the nazev_stavby field, not a local.
            nazev_stavby = strings[1].ToString().Trim();

            excel.Cells[3, 3] = invertor;
            excel.Cells[2, 3] = nazev_stavby;

            // The styled span is fixed at columns 9–25, whatever the number of data rows.
            excel.Application.get_Range(excel.Cells[7, 9], excel.Cells[7, 25]).Style = excel.Workbooks[1].Styles[("list")];

            excel.Cells[1, 1] = StringResource.GetString("strRekapitulaceNakladu");

            // The right edge is row count plus 8, one column per data row after the eight caption
            // columns; with 5 rows the thick frame spans columns 1–13.
            excel.Application.get_Range(excel.Cells[1, 1], excel.Cells[1, (Pro_Zobrazeni.Tables[0].Rows.Count + 8)]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Yellow));

            // Rows 2 and 3 get separate boxes for the caption (columns 1–2) and the value (3–8),
            // row 4 one box over columns 1–8, and each of the three also gets a box over the data
            // columns.
            for (int i = 2; i < 5; i++)
            {
                 if (i < 4)
                 {
                     excel.Application.get_Range(excel.Cells[i, 1], excel.Cells[i, 2]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Yellow));
                     excel.Application.get_Range(excel.Cells[i, 3], excel.Cells[i, 8]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Yellow));
                 }
                 else
                 {
                     excel.Application.get_Range(excel.Cells[i, 1], excel.Cells[i, 8]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Yellow));
                 }

                 excel.Application.get_Range(excel.Cells[i, 9], excel.Cells[i, (Pro_Zobrazeni.Tables[0].Rows.Count + 8)]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Yellow));
            }

            // Weight 2 matches the thin line weight and gives gridlines to every cell of the body
            // rows 9–60.
            excel.Application.get_Range(excel.Cells[9, 1], excel.Cells[60, (Pro_Zobrazeni.Tables[0].Rows.Count + 8)]).Borders.Weight = 2;

            int x = 0;

            // x grows with i, so the first pass boxes column 1 alone and the second boxes columns
            // 2–3 together, each as a rows 5–6 box and a row 7 box.
            for (int i = 1; i < 3; i++)
            {
                excel.Application.get_Range(excel.Cells[5, i], excel.Cells[6, i + x]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Yellow));
                excel.Application.get_Range(excel.Cells[7, i], excel.Cells[7, i + x]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Yellow));
                x++;
            }
            excel.Application.get_Range(excel.Cells[8, 2], excel.Cells[8, 3]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Yellow));
            excel.Application.get_Range(excel.Cells[8, 4], excel.Cells[8, (Pro_Zobrazeni.Tables[0].Rows.Count + 8)]).Borders.Weight = 2;
            excel.Application.get_Range(excel.Cells[5, 11], excel.Cells[5, 14]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Yellow));
            excel.Application.get_Range(excel.Cells[5, 16], excel.Cells[5, 17]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Yellow));

            // Footer rows 61–65 get one box per row over the caption columns and gridlines over
            // the data columns.
            for (int i = 61; i < 66; i++)
            {

                excel.Application.get_Range(excel.Cells[i, 1], excel.Cells[i, 8]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Yellow));

            }

            excel.Application.get_Range(excel.Cells[61, 9], excel.Cells[65, (Pro_Zobrazeni.Tables[0].Rows.Count + 8)]).Borders.Weight = 2;

            // Columns 4–8 are each framed separately from row 5 to row 7.
            for (int i = 4; i < 9; i++)
            {

                excel.Application.get_Range(excel.Cells[5, i], excel.Cells[7, i]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Yellow));

            }


            excel.Cells[2, 1] = StringResource.GetString("strNazevStavby1") + ":";
            excel.Cells[3, 1] = StringResource.GetString("strInvestor");
            excel.Cells[1, 15] = StringResource.GetString("strCU");
            excel.Cells[4, 3] = StringResource.GetString("strDilciNaklad");
            excel.Cells[4, 12] = StringResource.GetString("strNakladyVTis");
            excel.Cells[5, 1] = StringResource.GetString("strDruh");
            excel.Cells[6, 1] = StringResource.GetString("strNakladu");
            excel.Cells[6, 2] = StringResource.GetString("strPopis");
            excel.Cells[7, 2] = StringResource.GetString("strPraceZhotovitele");
            excel.Cells[7, 4] = StringResource.GetString("strDeleniMajetku");
            // Turns the row 7 captions in columns 4–6 to vertical text.
            excel.Application.get_Range(excel.Cells[7, 4], excel.Cells[7, 6]).Orientation = 90;
            excel.Cells[7, 5] = StringResource.GetString("strspusobFinancovani");
            excel.Cells[7, 6] = StringResource.GetString("strRok1");
            excel.Cells[6, 7] = StringResource.GetString("strJKPOV");
            excel.Cells[7, 7] = StringResource.GetString("strJKSO");
            excel.Cells[6, 8] = StringResource.GetString("strSKP");
            excel.Cells[7, 8] = StringResource.GetString("strKSD");
            // These codes sit in the first cells of the row-5 group boxes drawn earlier (columns
            // 11–14 and 16–17).
            excel.Cells[5, 12] = "B.2.1.1";
            excel.Cells[5, 16] = "B.2.1.2";
            excel.Cells[8, 3] = StringResource.GetString("strProvozniSoubory");
            excel.Cells[9, 1] = StringResource.GetString("strTyp");
            excel.Cells[9, 2] = StringResource.GetString("strCislo");
            excel.Cells[9, 3] = StringResource.GetString("strNazevMAl");

            // y is 1-based, so table row y is written to column 8 + y.
            int y = 1;
            foreach (DataRow radka in Pro_Zobrazeni.Tables[0].Rows)
            {
                excel.Cells[6, 8 + y] = radka["znacka"];

                string nazev = radka["nazev"].ToString();

                // Each space gets a newline after it, so multi-word names stack one word per line
                // in the narrow column.
                nazev = nazev.Replace(" ", " \n");

                excel.Cells[7, 8 + y] = nazev;

                excel.Application.get_Range(excel.Cells[7, 8 + y], excel.Cells[7, 8 + y]);

                // Columns 8 + y for y = 3–6 are 11–14 and for y = 8–9 are 16–17, which lie under
                // the row-5 group boxes, so only rows 6–7 are framed there. Other columns are
                // framed from row 5 down to row 7.
                if ((y > 2 && y < 7) || (y > 7 && y<10))
                {
                    excel.Application.get_Range(excel.Cells[6, 8 + y], excel.Cells[7, 8 + y]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Yellow));
                }
                else
                {
                    excel.Application.get_Range(excel.Cells[5, 8 + y], excel.Cells[7, 8 + y]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Yellow));
                }


                y++;
            }
        }

    }

}
