/*
 * Builds a month-by-month drawing report for the objects of one construction job on two
 * worksheets, using a single DataSet. The first sheet lists every object with kod above zero. The
 * second lists only those objects that have at least one row in the Cerpani table. Exportuj6219
 * first defines the shared cell styles, then writes the same title, logo and two-row heading block
 * on both sheets, then walks the objects and, for each one, every month from Rok/Mesic to
 * Rok_do/Mesic_do. Each sheet has its own row cursor (odkud and posledniRadek) but they share the
 * column cursor sloupec, so the columns line up across both sheets. Row totals, remaining amounts
 * and the totals row are Excel formulas, not precomputed values.
 */
using System;
using System.Data;
using System.Drawing;
using Aspose.Cells;
using AspeClient.modulAspe;
using AspeClient.Properties;

namespace AspeClient.TiskyExcel
{
public partial class ExportExcel
{
    
   /// <summary>
   /// Reads its settings from the first row of the Zakazka and Parametry tables and its data from
   /// the Objekty and Cerpani tables. Column layout: A object mark, B object price, C amount for
   /// the earlier period, then one column per month starting at D, then the period total and the
   /// remaining amount. Zero-based row layout: 0 title, 1 label, 2 job name, 3 period, 4 thin
   /// spacer, 5–6 headings, then data from row 7 (Excel row 8).
   /// </summary>
   private void Exportuj6219(DataSet dataSet, Worksheet WVsechnylObjekty, Worksheet WCerpaneObjekty)
     {
         // Light grey fill shared by the heading style and the totals-row styles, so headings and
         // totals look alike.
         Color barevnePozadi = Color.FromArgb(231, 230, 230);
            // Decimal places for drawn amounts, read from the Zakazka row; cast to byte for
            // nastavDesMista further down.
            int dmCerp = GlobalObj.VratJakoIntIDBnull(dataSet.Tables["Zakazka"].Rows[0]["cerp_zaokr"]);
            // Decimal places for budget amounts (prices and remaining). Like dmCerp, it is cast to
            // byte, so values outside 0–255 wrap.
            int dmRozp = GlobalObj.VratJakoIntIDBnull(dataSet.Tables["Zakazka"].Rows[0]["rozpocet_zaokr"]);
         WVsechnylObjekty.IsGridlinesVisible = false;
            WCerpaneObjekty.IsGridlinesVisible = false;
            // Title style for the merged first row: 20 pt bold, centred both ways.
            Aspose.Cells.Style hlavniNadpis = new Aspose.Cells.Style();
         hlavniNadpis.Font.Size = 20;
         hlavniNadpis.Pattern = BackgroundType.Solid;
         hlavniNadpis.Font.IsBold = true;
         hlavniNadpis.Font.Name = font;
         hlavniNadpis.VerticalAlignment = TextAlignmentType.Center;
         hlavniNadpis.HorizontalAlignment = TextAlignmentType.Center;

         // Style for the job-name and period lines below the title: 11 pt, regular weight,
         // centred.
         Aspose.Cells.Style podHlavniNadpis = new Aspose.Cells.Style();
         podHlavniNadpis.Font.Size = 11;
         podHlavniNadpis.Pattern = BackgroundType.Solid;
         podHlavniNadpis.Font.IsBold = false;
         podHlavniNadpis.Font.Name = font;
         podHlavniNadpis.VerticalAlignment = TextAlignmentType.Center;
         podHlavniNadpis.HorizontalAlignment = TextAlignmentType.Center;

         // Totals-row style for the object price column: budget decimals, with medium top and
         // bottom borders that frame the totals row.
         Aspose.Cells.Style cenaCelkStyl = new Aspose.Cells.Style();
         cenaCelkStyl.Font.Size = 11;
         cenaCelkStyl.Font.IsBold = true;
         cenaCelkStyl.Font.Name = font;
         cenaCelkStyl.Pattern = BackgroundType.Solid;
         cenaCelkStyl.ForegroundColor = barevnePozadi;
         cenaCelkStyl.IsTextWrapped = false;
         cenaCelkStyl.VerticalAlignment = TextAlignmentType.Center;
         cenaCelkStyl.Custom = nastavDesMista((byte)dmRozp);
         cenaCelkStyl.SetBorder(BorderType.RightBorder, CellBorderType.Thin, System.Drawing.Color.Black);
         cenaCelkStyl.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, System.Drawing.Color.Black);
         cenaCelkStyl.SetBorder(BorderType.TopBorder, CellBorderType.Medium, System.Drawing.Color.Black);

         // Totals-row style for drawn amounts and for the mark caption in that row; uses the
         // drawing decimals, unlike cenaCelkStyl.
         Aspose.Cells.Style zbyvaSoucetStyl = new Aspose.Cells.Style();
         zbyvaSoucetStyl.Font.Size = 11;
         zbyvaSoucetStyl.Font.IsBold = true;
         zbyvaSoucetStyl.Font.Name = font;
         zbyvaSoucetStyl.Pattern = BackgroundType.Solid;
         zbyvaSoucetStyl.ForegroundColor = barevnePozadi;
         zbyvaSoucetStyl.IsTextWrapped = false;
         zbyvaSoucetStyl.VerticalAlignment = TextAlignmentType.Center;
         zbyvaSoucetStyl.Custom = nastavDesMista((byte)dmCerp);
         zbyvaSoucetStyl.SetBorder(BorderType.RightBorder, CellBorderType.Thin, System.Drawing.Color.Black);
         zbyvaSoucetStyl.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, System.Drawing.Color.Black);
         zbyvaSoucetStyl.SetBorder(BorderType.TopBorder, CellBorderType.Medium, System.Drawing.Color.Black);

         // Plain data-cell style for the earlier-period amount, monthly amounts and row totals,
         // formatted with the drawing decimals.
         Aspose.Cells.Style zbyvaProst = new Aspose.Cells.Style();
         zbyvaProst.Font.Size = 11;
         zbyvaProst.Font.IsBold = false;
         zbyvaProst.Font.Name = font;
         zbyvaProst.Pattern = BackgroundType.Solid;
         zbyvaProst.IsTextWrapped = false;
         zbyvaProst.VerticalAlignment = TextAlignmentType.Center;
         zbyvaProst.Custom = nastavDesMista((byte)dmCerp);
         zbyvaProst.SetBorder(BorderType.RightBorder, CellBorderType.Thin, System.Drawing.Color.Black);
         zbyvaProst.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, System.Drawing.Color.Black);

         // Plain data-cell style for object marks, prices and remaining amounts, formatted with
         // the budget decimals.
         Aspose.Cells.Style zbyvaProstRozp = new Aspose.Cells.Style();
         zbyvaProstRozp.Font.Size = 11;
         zbyvaProstRozp.Font.IsBold = false;
         zbyvaProstRozp.Font.Name = font;
         zbyvaProstRozp.Pattern = BackgroundType.Solid;
         zbyvaProstRozp.IsTextWrapped = false;
         zbyvaProstRozp.VerticalAlignment = TextAlignmentType.Center;
         zbyvaProstRozp.Custom = nastavDesMista((byte)dmRozp);
         zbyvaProstRozp.SetBorder(BorderType.RightBorder, CellBorderType.Thin, System.Drawing.Color.Black);
         zbyvaProstRozp.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, System.Drawing.Color.Black);

         // Heading style. Text wrapping is on so the "\n" in captions breaks lines, and every side
         // gets a medium border.
         Aspose.Cells.Style stylAR = new Aspose.Cells.Style();
         stylAR.Font.Size = 11;
         stylAR.Font.IsBold = true;
         stylAR.HorizontalAlignment = TextAlignmentType.Center;
         stylAR.Font.Name = font;
         stylAR.Pattern = BackgroundType.Solid;
         stylAR.IsTextWrapped = true;
         stylAR.ForegroundColor = barevnePozadi;
         stylAR.VerticalAlignment = TextAlignmentType.Center;
         stylAR.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, System.Drawing.Color.Black);
         stylAR.SetBorder(BorderType.TopBorder, CellBorderType.Medium, System.Drawing.Color.Black);
         stylAR.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, System.Drawing.Color.Black);
         stylAR.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);

         // With All set, SetStyle and ApplyStyle carry over every property of the given style, not
         // just a chosen subset.
         StyleFlag flag = new StyleFlag();
         flag.All = true;
         // Začátek tisku
         int odkud = 6;
         
            // Row 0 is tall for the 20 pt title, row 4 is a 6-point spacer, and rows 5 and 6 hold
            // the year and month headings.
            WVsechnylObjekty.Cells.Rows[0].Height = 36;
         WCerpaneObjekty.Cells.Rows[0].Height = 36;
         WVsechnylObjekty.Cells.Rows[4].Height = 6;
         WCerpaneObjekty.Cells.Rows[4].Height = 6;
         WVsechnylObjekty.Cells.Rows[5].Height = 16;
         WCerpaneObjekty.Cells.Rows[5].Height = 16;
         WVsechnylObjekty.Cells.Rows[6].Height = 16;
         WCerpaneObjekty.Cells.Rows[6].Height = 16;

            // The logo is saved into a stream and Position is rewound to 0 so Pictures.Add reads
            // the image from its start. Each sheet gets its own bitmap and stream.
            System.Drawing.Bitmap img = Resources.ApseBili;
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            img.Save(ms, img.RawFormat);
            ms.Position = 0;
            WVsechnylObjekty.Pictures.Add(0, 0, ms);
            // Pictures[0] resizes the logo only because it is the first picture added to this
            // sheet.
            WVsechnylObjekty.Pictures[0].Height = 25;
            WVsechnylObjekty.Pictures[0].Width = 50;
            System.Drawing.Bitmap img2 = Resources.ApseBili;
            System.IO.MemoryStream ms2 = new System.IO.MemoryStream();
            img2.Save(ms2, img2.RawFormat);
            ms2.Position = 0;
            WCerpaneObjekty.Pictures.Add(0, 0, ms2);
            WCerpaneObjekty.Pictures[0].Height = 25;
            WCerpaneObjekty.Pictures[0].Width = 50;

         // Dám parametry zvlášť kvůli smyčkám
         int rok = Convert.ToInt32(dataSet.Tables["Parametry"].Rows[0]["Rok"]);
         // Rok/Mesic is the first month shown and Rok_do/Mesic_do the last; the header, data and
         // totals loops all walk the months between them.
         int mesic = Convert.ToInt32(dataSet.Tables["Parametry"].Rows[0]["Mesic"]);
         int rokDo = Convert.ToInt32(dataSet.Tables["Parametry"].Rows[0]["Rok_do"]);
         int mesicDo = Convert.ToInt32(dataSet.Tables["Parametry"].Rows[0]["Mesic_do"]);
         // Number of month columns. Within one year, months 3 to 5 give 5 - 3 + 1 = 3. Across
         // years, month 11 to month 2 of the next year gives 12*1 - 11 + 2 + 1 = 4 (months 11, 12,
         // 1, 2).
         int sloupcu = (rokDo == rok ? (mesicDo-mesic + 1) : (12 * (rokDo-rok) - mesic + mesicDo + 1));
         // Currency code printed in brackets in every money caption; trailing spaces are trimmed.
         string mena = Convert.ToString(dataSet.Tables["Zakazka"].Rows[0]["mena"].ToString()).TrimEnd();

         // Název strany
         WVsechnylObjekty.Cells["A1"].PutValue("Rekapitulace čerpání objektů stavby za období");
         WVsechnylObjekty.Cells["A1"].SetStyle(hlavniNadpis, flag);
         // The title is merged from A to vratPismeno(sloupcu + 5). sloupcu + 5 counts all report
         // columns: three leading, the months, total and remaining. A medium bottom border runs
         // under the merge.
         Aspose.Cells.Range hlavniNadpisR = WVsechnylObjekty.Cells.CreateRange("A1", vratPismeno(sloupcu + 5) + "1");
         hlavniNadpisR.Merge();
         hlavniNadpisR.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
         
            WCerpaneObjekty.Cells["A1"].PutValue("Rekapitulace čerpání objektů stavby za období");
            WCerpaneObjekty.Cells["A1"].SetStyle(hlavniNadpis, flag);
            Aspose.Cells.Range hlavniNadpisRCerpane = WCerpaneObjekty.Cells.CreateRange("A1", vratPismeno(sloupcu + 5) + "1");
            hlavniNadpisRCerpane.Merge();
            hlavniNadpisRCerpane.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);

         // Šířka prvního sloupce
            WCerpaneObjekty.Cells.Columns[0].Width = 16;

         // 6.2.19
         WCerpaneObjekty.Cells["A2"].PutValue("'6.2.19");
         WVsechnylObjekty.Cells["A2"].PutValue("'6.2.19");
         // Bolds A2 by reading its current style, changing font and weight, and writing it back
         // with the all-properties flag. The same is then done on the other sheet.
         Aspose.Cells.Style vytucnit = WCerpaneObjekty.Cells["A2"].GetStyle();
         vytucnit.Font.Name = font;
         vytucnit.Font.IsBold = true;
         WCerpaneObjekty.Cells["A2"].SetStyle(vytucnit, flag);
         vytucnit = WVsechnylObjekty.Cells["A2"].GetStyle();
         vytucnit.Font.Name = font;
         vytucnit.Font.IsBold = true;
         WVsechnylObjekty.Cells["A2"].SetStyle(vytucnit, flag);

         // Název zakázky
         WVsechnylObjekty.Cells["A3"].PutValue("Stavba: " + dataSet.Tables["Zakazka"].Rows[0]["nzZak"].ToString());
         // The job name is merged across the full report width like the title, and column C of the
         // first sheet is widened.
         Aspose.Cells.Range nazevZak = WVsechnylObjekty.Cells.CreateRange("A3", vratPismeno(sloupcu + 5) + "3");
         nazevZak.Merge();
         nazevZak.ApplyStyle(podHlavniNadpis, flag);
         WVsechnylObjekty.Cells.Columns[2].Width = 16;
        
            WCerpaneObjekty.Cells["A3"].PutValue("Stavba: " + dataSet.Tables["Zakazka"].Rows[0]["nzZak"].ToString());
            Aspose.Cells.Range nazevZakCerpane = WCerpaneObjekty.Cells.CreateRange("A3", vratPismeno(sloupcu + 5) + "3");
            nazevZakCerpane.Merge();
            nazevZakCerpane.ApplyStyle(podHlavniNadpis, flag);
        

         // Název období
         WVsechnylObjekty.Cells["A4"].PutValue(MesiceVP[mesic-1] + " " + rok + " - " + MesiceVP[mesicDo-1] + " " + rokDo);
         // The period caption in A4 spans the full width. It is built from MesiceVP, indexed by
         // month minus one, so Mesic and Mesic_do must lie between 1 and 12.
         Aspose.Cells.Range nazevObdobi = WVsechnylObjekty.Cells.CreateRange("A4", vratPismeno(sloupcu + 5) + "4");
         nazevObdobi.Merge();
         nazevObdobi.ApplyStyle(podHlavniNadpis, flag);

            WVsechnylObjekty.Cells.Columns[2].Width = 16;
            WCerpaneObjekty.Cells["A4"].PutValue(MesiceVP[mesic-1] + " " + rok + " - " + MesiceVP[mesicDo-1] + " " + rokDo);
            Aspose.Cells.Range nazevObdobiCerpane = WCerpaneObjekty.Cells.CreateRange("A4", vratPismeno(sloupcu + 5) + "4");
            nazevObdobiCerpane.Merge();
            nazevObdobiCerpane.ApplyStyle(podHlavniNadpis, flag);
        

         // Rekapitulace stavby
         WVsechnylObjekty.Cells[5, 0].PutValue("Značka objektu");
         // The mark caption gets the heading style, then side borders are added to a copy of that
         // style and applied to the merged A6:A7, so one caption spans both heading rows.
         WVsechnylObjekty.Cells[5, 0].SetStyle(stylAR);
         vytucnit = WVsechnylObjekty.Cells[5, 0].GetStyle();
         vytucnit.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
         vytucnit.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, System.Drawing.Color.Black);
         Aspose.Cells.Range mrovnani = WVsechnylObjekty.Cells.CreateRange("A6", "A7");
         mrovnani.Merge();
         mrovnani.ApplyStyle(vytucnit, flag);
        
            WVsechnylObjekty.Cells.Columns[0].Width = 16;
         
            WCerpaneObjekty.Cells[5, 0].PutValue("Značka objektu");
            WCerpaneObjekty.Cells[5, 0].SetStyle(stylAR);
            vytucnit = WCerpaneObjekty.Cells[5, 0].GetStyle();
         vytucnit.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
         vytucnit.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, System.Drawing.Color.Black);
         WCerpaneObjekty.Cells[5, 0].SetStyle(vytucnit, flag);
         Aspose.Cells.Range mrovnaniCerpane = WCerpaneObjekty.Cells.CreateRange("A6", "A7");
         mrovnaniCerpane.Merge();
         mrovnaniCerpane.ApplyStyle(vytucnit, flag);
        
            WCerpaneObjekty.Cells.Columns[0].Width = 16;
         
            // The price caption is merged over B6:B7 the same way; only a right border is added on
            // top of the heading style.
            WVsechnylObjekty.Cells[5, 1].PutValue("Cena objektu [" + mena + "]");
            WVsechnylObjekty.Cells[5, 1].SetStyle(stylAR);
            vytucnit = WVsechnylObjekty.Cells[5, 1].GetStyle();
            vytucnit.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            WVsechnylObjekty.Cells[5, 1].SetStyle(vytucnit, flag);
            Aspose.Cells.Range mrovnaniDedek = WVsechnylObjekty.Cells.CreateRange("B6", "B7");
            mrovnaniDedek.Merge();
            mrovnaniDedek.ApplyStyle(vytucnit, flag);
            
            WVsechnylObjekty.Cells.Columns[1].Width = 16;

            WCerpaneObjekty.Cells[5, 1].PutValue("Cena objektu [" + mena + "]");
            WCerpaneObjekty.Cells[5, 1].SetStyle(stylAR);
            vytucnit = WCerpaneObjekty.Cells[5, 1].GetStyle();
            vytucnit.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            Aspose.Cells.Range mrovnaniDedekCerpane = WCerpaneObjekty.Cells.CreateRange("B6", "B7");
            mrovnaniDedekCerpane.Merge();
            mrovnaniDedekCerpane.ApplyStyle(vytucnit, flag);
            
            WCerpaneObjekty.Cells.Columns[1].Width = 16;

            // The earlier-period caption spans C6:C7. Its "\n" becomes a line break because stylAR
            // wraps text.
            WVsechnylObjekty.Cells[5, 2].PutValue("Za předchozí \n období [" + mena + "]");
            WVsechnylObjekty.Cells[5, 2].SetStyle(stylAR);
            vytucnit = WVsechnylObjekty.Cells[5, 2].GetStyle();
            vytucnit.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            Aspose.Cells.Range mrovnaniTetka = WVsechnylObjekty.Cells.CreateRange("C6", "C7");
            mrovnaniTetka.Merge();
            mrovnaniTetka.ApplyStyle(vytucnit, flag);
            
            WVsechnylObjekty.Cells.Columns[2].Width = 16;

            WCerpaneObjekty.Cells[5, 2].PutValue("Za předchozí \n období [" + mena + "]");
            WCerpaneObjekty.Cells[5, 2].SetStyle(stylAR);
            vytucnit = WCerpaneObjekty.Cells[5, 2].GetStyle();
            vytucnit.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            Aspose.Cells.Range mrovnaniTetkaCerpane = WCerpaneObjekty.Cells.CreateRange("C6", "C7");
            mrovnaniTetkaCerpane.Merge();
            mrovnaniTetkaCerpane.ApplyStyle(vytucnit, flag);
            mrovnaniTetkaCerpane.ApplyStyle(vytucnit, flag);
            
            
            WCerpaneObjekty.Cells.Columns[2].Width = 16;

         // Do kterého sloupce se vytvářejí nadpisy období
         int pR = rok;
         int pM = mesic;
         int sloupec = 3;
         int roka = 3;
         while (pR <= rokDo)
         {
            roka = sloupec;
            // For years before rokDo the loop runs up to December; in rokDo it stops at mesicDo.
            // Because pM is reset to 1 after each year, every later year starts in January. If
            // rokDo is below rok, no month column is written.
            while ((pR != rokDo && pM <= 12) || (pR == rokDo && pM <= mesicDo))
            {
               WVsechnylObjekty.Cells[6, sloupec].PutValue(MesiceVP[pM - 1]);
               WVsechnylObjekty.Cells[6, sloupec].SetStyle(stylAR);
               // December gets a medium right border so year boundaries stand out. The same test
               // appears in the data and totals loops.
               if (pM == 12)
               {
                  vytucnit = WVsechnylObjekty.Cells[6, sloupec].GetStyle();
                  vytucnit.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
                  WVsechnylObjekty.Cells[6, sloupec].SetStyle(vytucnit, flag);
               }
               WVsechnylObjekty.Cells.Columns[sloupec].Width = 16;
               
                   WCerpaneObjekty.Cells[6, sloupec].PutValue(MesiceVP[pM - 1]);
               WCerpaneObjekty.Cells[6, sloupec].SetStyle(stylAR);
                   if (pM == 12)
               {
                  vytucnit = WCerpaneObjekty.Cells[6, sloupec].GetStyle();
                  vytucnit.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
                  WCerpaneObjekty.Cells[6, sloupec].SetStyle(vytucnit, flag);
               }
               WCerpaneObjekty.Cells.Columns[sloupec].Width = 16;
                   sloupec++;
               pM++;
            }
            // The year goes into row index 5 above its first month and is merged across sloupec -
            // roka columns. A year that shows months 11 and 12 gets a merge two columns wide.
            WVsechnylObjekty.Cells[5, roka].PutValue(pR.ToString());
            WCerpaneObjekty.Cells[5, roka].PutValue(pR.ToString());
            
            Aspose.Cells.Range naRokV = WVsechnylObjekty.Cells.CreateRange(5, roka, 1, sloupec - roka);
            naRokV.Merge();
            naRokV.ApplyStyle(vytucnit, flag);

            Aspose.Cells.Range naRokCerpane = WCerpaneObjekty.Cells.CreateRange(5, roka, 1, sloupec - roka);
            naRokCerpane.Merge();
            naRokCerpane.ApplyStyle(vytucnit, flag);
            

            pR++;
            pM = 1;
         }
         // After the heading loop, sloupec is the first column past the last month. The
         // period-total caption goes there, merged over both heading rows.
         WVsechnylObjekty.Cells[5, sloupec].PutValue("Celkem za\nobdobí [" + mena + "]");
         WVsechnylObjekty.Cells[5, sloupec].SetStyle(stylAR);
         vytucnit = WVsechnylObjekty.Cells[5, sloupec].GetStyle();
         vytucnit.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
         vytucnit.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, System.Drawing.Color.Black);
         WVsechnylObjekty.Cells[5, sloupec].SetStyle(vytucnit, flag);
         Aspose.Cells.Range naObdobiV = WVsechnylObjekty.Cells.CreateRange(5, sloupec, 2, 1);
         naObdobiV.Merge();
         naObdobiV.ApplyStyle(vytucnit, flag);
         

         WVsechnylObjekty.Cells.Columns[sloupec].Width = 16;
            WCerpaneObjekty.Cells[5, sloupec].PutValue("Celkem za\nobdobí [" + mena + "]");
            WCerpaneObjekty.Cells[5, sloupec].SetStyle(stylAR);
            vytucnit = WCerpaneObjekty.Cells[5, sloupec].GetStyle();
            vytucnit.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            vytucnit.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            Aspose.Cells.Range naObdobiCerpane = WCerpaneObjekty.Cells.CreateRange(5, sloupec, 2, 1);
            naObdobiCerpane.Merge();
            naObdobiCerpane.ApplyStyle(vytucnit, flag);
            
            WCerpaneObjekty.Cells.Columns[sloupec].Width = 16;
            // Moves to the remaining-amount column, the last column of the report.
            sloupec++;
         WVsechnylObjekty.Cells[5, sloupec].PutValue("Zbývá [" + mena + "]");
         WVsechnylObjekty.Cells[5, sloupec].SetStyle(stylAR);
         vytucnit = WVsechnylObjekty.Cells[5, sloupec].GetStyle();
         vytucnit.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
         WVsechnylObjekty.Cells[5, sloupec].SetStyle(vytucnit, flag);
         Aspose.Cells.Range ZbyvaV = WVsechnylObjekty.Cells.CreateRange(5, sloupec, 2, 1);
         ZbyvaV.Merge();
         ZbyvaV.ApplyStyle(vytucnit, flag);
         

         WVsechnylObjekty.Cells.Columns[sloupec].Width = 16;

            WCerpaneObjekty.Cells[5, sloupec].PutValue("Zbývá [" + mena + "]");
            WCerpaneObjekty.Cells[5, sloupec].SetStyle(stylAR);
            vytucnit = WCerpaneObjekty.Cells[5, sloupec].GetStyle();
            vytucnit.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            WCerpaneObjekty.Cells[5, sloupec].SetStyle(vytucnit, flag);
            Aspose.Cells.Range ZbyvaCerpane = WCerpaneObjekty.Cells.CreateRange(5, sloupec, 2, 1);
            ZbyvaCerpane.Merge();
            ZbyvaCerpane.ApplyStyle(vytucnit, flag);
            
            WCerpaneObjekty.Cells.Columns[sloupec].Width = 16;

         // Zero-based row cursor of the second sheet. It starts at the first data row and advances
         // only for objects that have drawings.
         int posledniRadek = 7;

         // Cyklus pro postupné tvoření objektů
         int prvniSoucet = 8;
         odkud++;
         pR = rok;
         pM = mesic;
         
         // Objects with kod above zero, sorted by cesta_trid. This order fixes the row order on
         // both sheets.
         DataView dvCerpanHlav = new DataView(dataSet.Tables["Objekty"], "kod>0", "cesta_trid ASC", DataViewRowState.CurrentRows);

         foreach (DataRowView dhHVV in dvCerpanHlav)
         {
            // Drawing rows of this object, sorted by obdobi. The sort column is also the key
            // FindRows searches in the month loop.
            DataView dvCerpVV = new DataView(dataSet.Tables["Cerpani"], "kodObj=" + dhHVV["kod"], "obdobi ASC", DataViewRowState.CurrentRows);
            
                // The first sheet gets every object, whether or not it has drawings.
                WVsechnylObjekty.Cells[odkud, 0].PutValue(dhHVV["znacka"].ToString());
            WVsechnylObjekty.Cells[odkud, 0].SetStyle(zbyvaProstRozp);
            vytucnit = WVsechnylObjekty.Cells[odkud, 0].GetStyle();
            vytucnit.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            vytucnit.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            WVsechnylObjekty.Cells[odkud, 0].SetStyle(vytucnit);
            
            
            WVsechnylObjekty.Cells[odkud, 1].PutValue(dhHVV["OC"]);
            WVsechnylObjekty.Cells[odkud, 1].SetStyle(zbyvaProstRozp);
            vytucnit = WVsechnylObjekty.Cells[odkud, 1].GetStyle();
            vytucnit.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            WVsechnylObjekty.Cells[odkud, 1].SetStyle(vytucnit, flag);

            // ZakladDo is written only when it is a decimal; DBNull or any other type writes zero,
            // so the formulas that read column C still get a number.
            if (dhHVV["ZakladDo"] is decimal)
            { WVsechnylObjekty.Cells[odkud, 2].PutValue(dhHVV["ZakladDo"]); }
            else
            { WVsechnylObjekty.Cells[odkud, 2].PutValue(decimal.Zero); }
            WVsechnylObjekty.Cells[odkud, 2].SetStyle(zbyvaProst);

            vytucnit = WVsechnylObjekty.Cells[odkud, 2].GetStyle();
            vytucnit.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            WVsechnylObjekty.Cells[odkud, 2].SetStyle(vytucnit, flag);
            
                // The object appears on the second sheet only if Cerpani holds at least one row
                // for it; otherwise posledniRadek stays put and nothing is written in these
                // columns.
                if (dvCerpVV.Count > 0)
                {
                WCerpaneObjekty.Cells[posledniRadek, 0].PutValue(dhHVV["znacka"].ToString());
                WCerpaneObjekty.Cells[posledniRadek, 0].SetStyle(zbyvaProstRozp);
                vytucnit = WCerpaneObjekty.Cells[posledniRadek, 0].GetStyle();
                vytucnit.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, System.Drawing.Color.Black);
                vytucnit.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
                WCerpaneObjekty.Cells[posledniRadek, 0].SetStyle(vytucnit);


                WCerpaneObjekty.Cells[posledniRadek, 1].PutValue(dhHVV["OC"]);
                WCerpaneObjekty.Cells[posledniRadek, 1].SetStyle(zbyvaProstRozp);
                vytucnit = WCerpaneObjekty.Cells[posledniRadek, 1].GetStyle();
                vytucnit.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
                WCerpaneObjekty.Cells[posledniRadek, 1].SetStyle(vytucnit);

                if (dhHVV["ZakladDo"] is decimal)
                    { WCerpaneObjekty.Cells[posledniRadek, 2].PutValue(dhHVV["ZakladDo"]); }
                    else
                    { WCerpaneObjekty.Cells[posledniRadek, 2].PutValue(decimal.Zero); }
                WCerpaneObjekty.Cells[posledniRadek, 2].SetStyle(zbyvaProst);
                vytucnit = WCerpaneObjekty.Cells[posledniRadek, 2].GetStyle();
                vytucnit.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
                WCerpaneObjekty.Cells[posledniRadek, 2].SetStyle(vytucnit);

            }
                
            
            
            // The column cursor and month walk restart for each object, so its monthly values land
            // under the matching heading columns.
            sloupec = 3;
         
            roka = sloupec;
            pR = rok;
            pM = mesic;
            while (pR <= rokDo)
            {
               roka = sloupec;
               while ((pR != rokDo && pM <= 12) || (pR == rokDo && pM <= mesicDo))
               {
                  // Lookup key: the year padded to four digits followed by the month padded to
                  // two, so month 3 ends in "03". Only the first matching row is used; a month
                  // without a row writes zero.
                  DataRowView[] data = dvCerpVV.FindRows(pR.ToString().PadLeft(4, '0') + pM.ToString().PadLeft(2, '0'));
                  
                  if (data.Length > 0)
                        WVsechnylObjekty.Cells[odkud, sloupec].PutValue(data[0]["zaklad"]);
                  else
                        WVsechnylObjekty.Cells[odkud, sloupec].PutValue(decimal.Zero);
                  WVsechnylObjekty.Cells[odkud, sloupec].SetStyle(zbyvaProst);

                  if (pM == 12)
                  {
                     vytucnit = WVsechnylObjekty.Cells[odkud, sloupec].GetStyle();
                     vytucnit.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
                     WVsechnylObjekty.Cells[odkud, sloupec].SetStyle(vytucnit);
                  }

                  // Monthly values are mirrored on the second sheet only for objects that have
                  // drawings, in the row posledniRadek points to.
                  if (dvCerpVV.Count > 0)
                  {
                      if (data.Length > 0)
                          WCerpaneObjekty.Cells[posledniRadek, sloupec].PutValue(data[0]["zaklad"]);
                      else
                          WCerpaneObjekty.Cells[posledniRadek, sloupec].PutValue(decimal.Zero);
                      WCerpaneObjekty.Cells[posledniRadek, sloupec].SetStyle(zbyvaProst);

                      if (pM == 12)
                      {
                          vytucnit = WCerpaneObjekty.Cells[posledniRadek, sloupec].GetStyle();
                          vytucnit.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
                          WCerpaneObjekty.Cells[posledniRadek, sloupec].SetStyle(vytucnit);
                      }
                  }
                  sloupec++;
                  pM++;
               }
               pR++;
               pM = 1;
            }
            
            // Row total. sloupec is now the total column, and vratPismeno(sloupec) names the
            // column just left of it, the last month, with the same offset the totals row uses.
            // The sum runs from D to that column in Excel row odkud + 1. With four months in D–G,
            // sloupec is 7 and the range ends at G.
            WVsechnylObjekty.Cells[odkud, sloupec].Formula = "=SUM(D" + (odkud + 1) + ":" + vratPismeno(sloupec) + (odkud + 1) + ")";
            WVsechnylObjekty.Cells[odkud, sloupec].SetStyle(zbyvaProst);
            vytucnit = WVsechnylObjekty.Cells[odkud, sloupec].GetStyle();
            vytucnit.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            vytucnit.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            WVsechnylObjekty.Cells[odkud, sloupec].SetStyle(vytucnit);
            
            if (dvCerpanHlav.Count > 0)
                {
                WCerpaneObjekty.Cells[posledniRadek, sloupec].Formula = "=SUM(D" + (posledniRadek + 1) + ":" + vratPismeno(sloupec) + (posledniRadek + 1) + ")";
                WCerpaneObjekty.Cells[posledniRadek, sloupec].SetStyle(zbyvaProst);
                vytucnit = WCerpaneObjekty.Cells[posledniRadek, sloupec].GetStyle();
                vytucnit.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
                vytucnit.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, System.Drawing.Color.Black);
                WCerpaneObjekty.Cells[posledniRadek, sloupec].SetStyle(vytucnit);
            }
            
            
            sloupec++;
            // Remaining amount = price (B) - earlier period (C) - period total. sloupec now points
            // at the remaining column, so vratPismeno(sloupec) names the total column just left of
            // it.
            WVsechnylObjekty.Cells[odkud, sloupec].Formula = "=B" + (odkud + 1) + " - C" + (odkud + 1) + " - " + vratPismeno(sloupec) + (odkud + 1);
            WVsechnylObjekty.Cells[odkud, sloupec].SetStyle(zbyvaProstRozp);
            vytucnit = WVsechnylObjekty.Cells[odkud, sloupec].GetStyle();
            vytucnit.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            WVsechnylObjekty.Cells[odkud, sloupec].SetStyle(vytucnit);
            if (dvCerpanHlav.Count > 0)
            {
                WCerpaneObjekty.Cells[posledniRadek, sloupec].Formula = "=B" + (posledniRadek + 1) + " - C" + (posledniRadek + 1) + "-" + vratPismeno(sloupec) + (posledniRadek + 1);
                WCerpaneObjekty.Cells[posledniRadek, sloupec].SetStyle(zbyvaProstRozp);
                vytucnit = WCerpaneObjekty.Cells[posledniRadek, sloupec].GetStyle();
                vytucnit.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
                WCerpaneObjekty.Cells[posledniRadek, sloupec].SetStyle(vytucnit);
            }
            
            // The first sheet moves to a new row for every object; the second moves only when it
            // actually received this object.
            odkud++;
            if (dvCerpVV.Count > 0) { posledniRadek++; }
         }
         pR = rok;
         pM = mesic;


         // The totals row sits just below the last object. Its zero-based index equals the Excel
         // row number of the last data row, so B8:B{odkud} covers exactly the data rows.
         WVsechnylObjekty.Cells[odkud, 0].PutValue("Celkem[" + mena + "]");
         WVsechnylObjekty.Cells[odkud, 0].SetStyle(zbyvaSoucetStyl);
         vytucnit = WVsechnylObjekty.Cells[odkud, 0].GetStyle();
         vytucnit.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, System.Drawing.Color.Black);
         vytucnit.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
         WVsechnylObjekty.Cells[odkud, 0].SetStyle(vytucnit);
            WVsechnylObjekty.Cells[odkud, 1].Formula = "=SUM(B" + prvniSoucet + ":B" + odkud + ")";
         WVsechnylObjekty.Cells[odkud, 1].SetStyle(cenaCelkStyl);
         vytucnit = WVsechnylObjekty.Cells[odkud, 1].GetStyle();
         vytucnit.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
         WVsechnylObjekty.Cells[odkud, 1].SetStyle(vytucnit);

         WVsechnylObjekty.Cells[odkud, 2].Formula = "=SUM(C" + prvniSoucet + ":C" + odkud + ")";
         WVsechnylObjekty.Cells[odkud, 2].SetStyle(zbyvaSoucetStyl);
         vytucnit = WVsechnylObjekty.Cells[odkud, 2].GetStyle();
         vytucnit.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
         WVsechnylObjekty.Cells[odkud, 2].SetStyle(vytucnit);
         // Totals on the second sheet are written only if at least one object was listed there,
         // that is, when posledniRadek has moved past index 7.
         if (posledniRadek >= prvniSoucet)
            {
                // Celkem[mena]
                WCerpaneObjekty.Cells[posledniRadek, 0].PutValue("Celkem[" + mena + "]");
                WCerpaneObjekty.Cells[posledniRadek, 0].SetStyle(zbyvaSoucetStyl);
                vytucnit = WCerpaneObjekty.Cells[posledniRadek, 0].GetStyle();
                vytucnit.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
                vytucnit.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, System.Drawing.Color.Black);
                WCerpaneObjekty.Cells[posledniRadek, 0].SetStyle(vytucnit);

                WCerpaneObjekty.Cells[posledniRadek, 1].Formula = "=SUM(B" + prvniSoucet + ":B" + posledniRadek + ")";
                WCerpaneObjekty.Cells[posledniRadek, 1].SetStyle(cenaCelkStyl);
                vytucnit = WCerpaneObjekty.Cells[posledniRadek, 1].GetStyle();
                vytucnit.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
                WCerpaneObjekty.Cells[posledniRadek, 1].SetStyle(vytucnit);

                WCerpaneObjekty.Cells[posledniRadek, 2].Formula = "=SUM(C" + prvniSoucet + ":C" + posledniRadek + ")";
                WCerpaneObjekty.Cells[posledniRadek, 2].SetStyle(zbyvaSoucetStyl);
                vytucnit = WCerpaneObjekty.Cells[posledniRadek, 2].GetStyle();
                vytucnit.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
                WCerpaneObjekty.Cells[posledniRadek, 2].SetStyle(vytucnit);
            }
            
         // Totals pass over the month columns. pR and pM were reset just after the object loop,
         // and sloupec and roka restart at column D.
         sloupec = 3;
         roka = 3;
         while (pR <= rokDo)
         {
            roka = sloupec;
            while ((pR != rokDo && pM <= 12) || (pR == rokDo && pM <= mesicDo))
            {
               // Column total for one month. vratPismeno gets sloupec + 1, this cell's own column
               // counted from one, so the sum runs down the same column from Excel row 8 to the
               // last data row.
               WVsechnylObjekty.Cells[odkud, sloupec].Formula = "=SUM(" + vratPismeno(sloupec + 1) + prvniSoucet + ":" + vratPismeno(sloupec + 1) + odkud + ")";
               WVsechnylObjekty.Cells[odkud, sloupec].SetStyle(zbyvaSoucetStyl);
               if (pM == 12)
               {
                  vytucnit = WVsechnylObjekty.Cells[odkud, sloupec].GetStyle();
                  vytucnit.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
                  WVsechnylObjekty.Cells[odkud, sloupec].SetStyle(vytucnit);
               }
               // The month columns of the second sheet's totals row use that sheet's own last row,
               // posledniRadek, as the bottom of the range.
               if (posledniRadek >= prvniSoucet)
                {
                    WCerpaneObjekty.Cells[posledniRadek, sloupec].Formula = "=SUM(" + vratPismeno(sloupec + 1) + prvniSoucet + ":" + vratPismeno(sloupec + 1) + posledniRadek + ")";
                    WCerpaneObjekty.Cells[posledniRadek, sloupec].SetStyle(zbyvaSoucetStyl);
                    if (pM == 12)
                    {
                        vytucnit = WCerpaneObjekty.Cells[posledniRadek, sloupec].GetStyle();
                        vytucnit.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
                        WCerpaneObjekty.Cells[posledniRadek, sloupec].SetStyle(vytucnit);
                    }
                }

               sloupec++;
               pM++;
            }

            pR++;
            pM = 1;
         }

         // Grand total of the period, summed across this row's month columns in the same way as
         // each object's row total.
         WVsechnylObjekty.Cells[odkud, sloupec].Formula = "=SUM(D" + (odkud + 1) + ":" + vratPismeno(sloupec) + (odkud + 1) + ")";
         WVsechnylObjekty.Cells[odkud, sloupec].SetStyle(zbyvaSoucetStyl);
         vytucnit = WVsechnylObjekty.Cells[odkud, sloupec].GetStyle();
         vytucnit.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
         vytucnit.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, System.Drawing.Color.Black);
         WVsechnylObjekty.Cells[odkud, sloupec].SetStyle(vytucnit);
         if (posledniRadek >= prvniSoucet)
            {
                WCerpaneObjekty.Cells[posledniRadek, sloupec].Formula = "=SUM(D" + (posledniRadek + 1) + ":" + vratPismeno(sloupec) + (posledniRadek + 1) + ")";
                WCerpaneObjekty.Cells[posledniRadek, sloupec].SetStyle(zbyvaSoucetStyl);
                vytucnit = WCerpaneObjekty.Cells[posledniRadek, sloupec].GetStyle();
                vytucnit.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
                vytucnit.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, System.Drawing.Color.Black);
                WCerpaneObjekty.Cells[posledniRadek, sloupec].SetStyle(vytucnit);
            }
            
            sloupec++;
         // In the totals row the remaining amount is the sum of the column above it, not B - C -
         // total as in the object rows.
         WVsechnylObjekty.Cells[odkud, sloupec].Formula = "=SUM(" + vratPismeno(sloupec + 1) + prvniSoucet + ":" + vratPismeno(sloupec + 1) + odkud + ")";
         WVsechnylObjekty.Cells[odkud, sloupec].SetStyle(zbyvaSoucetStyl);
         vytucnit = WVsechnylObjekty.Cells[odkud, sloupec].GetStyle();
         vytucnit.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
         WVsechnylObjekty.Cells[odkud, sloupec].SetStyle(vytucnit);
         if (posledniRadek >= prvniSoucet)
            {
                WCerpaneObjekty.Cells[posledniRadek, sloupec].Formula = "=SUM(" + vratPismeno(sloupec + 1) + prvniSoucet + ":" + vratPismeno(sloupec + 1) + posledniRadek + ")";
                WCerpaneObjekty.Cells[posledniRadek, sloupec].SetStyle(zbyvaSoucetStyl);
                vytucnit = WCerpaneObjekty.Cells[posledniRadek, sloupec].GetStyle();
                vytucnit.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, System.Drawing.Color.Black);
                WCerpaneObjekty.Cells[posledniRadek, sloupec].SetStyle(vytucnit);
            }
            

         // Freezing at D8 keeps the seven heading rows and the mark, price and earlier-period
         // columns in view while scrolling.
         WVsechnylObjekty.FreezePanes("D8", 7, 3);
            WCerpaneObjekty.FreezePanes("D8", 7, 3);

            // Nastavení tisku
            WVsechnylObjekty.PageSetup.Orientation = PageOrientationType.Landscape;
         WVsechnylObjekty.PageSetup.PaperSize = PaperSizeType.PaperA4;

         WVsechnylObjekty.PageSetup.FitToPagesTall = 1;
         WVsechnylObjekty.PageSetup.FitToPagesWide = 1;
            WCerpaneObjekty.PageSetup.Orientation = PageOrientationType.Landscape;
            WCerpaneObjekty.PageSetup.PaperSize = PaperSizeType.PaperA4;

            WCerpaneObjekty.PageSetup.FitToPagesTall = 1;
            WCerpaneObjekty.PageSetup.FitToPagesWide = 1;

        }
        
        
    }
}
