/*
 * Builds the headers of two summary worksheets for a single change record (ddr): wsZatrideni1, a
 * recap of the change's prices, and wsZatrideni2, a breakdown by classification group split into
 * Vícepráce and Méněpráce blocks. Both methods read the Dodatky, Zakazka and SkupinyAll tables
 * from the same DataSet and filter rows by the change's kod. Each method styles cells by changing
 * one shared Style object step by step, so every property set earlier carries into later SetStyle
 * calls until it is reset. The row counters radekZatrideni1 and radekZatrideni2, the group tables
 * htSkupiny and htSkupinyPoradi and PrvniPismenoMenePrace are class fields that these methods fill
 * in.
 */
using System;

using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.IO;

namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {
        //Přednastavení Rekapitulace změn ZL
        private void HlavickaZatrideni1(DataSet ds, DataRow ddr)
        {
            // Sets the shared font field so later style calls in this class also use Verdana.
            font = "Verdana";
            //Nastaveni sloupcu a uvodu - radky0
            wsZatrideni1.IsGridlinesVisible = false;
            wsZatrideni1.Cells.Columns[0].Width = 2.5;

            //Radek 1
            wsZatrideni1.Cells.Rows[0].Height = 16;
            // The ASPE logo becomes picture index 0; the SZ image added below becomes index 1, so
            // the Pictures[0] and Pictures[1] lookups depend on this order.
            wsZatrideni1.Pictures.Add(0, 0, logoASPE);
            wsZatrideni1.Pictures[0].Height = 20;
            wsZatrideni1.Pictures[0].Width = 20;
            wsZatrideni1.Cells[0, 1].PutValue("Aspe");
            //Nastaveni fontu celeho radku
            Aspose.Cells.StyleFlag sc1 = new Aspose.Cells.StyleFlag(); //vycisti styl vsech vlastnosti
            sc1.All = true;
            // style1 starts as a copy of B1's style and is then reused for every later cell in
            // this method, so each font, colour, border and alignment change adds to what came
            // before.
            Aspose.Cells.Style style1 = wsZatrideni1.Cells[0, 1].GetStyle();
            style1.Font.Name = font;
            wsZatrideni1.Cells[0, 1].SetStyle(style1, sc1);
            // Draws only a medium left outline border on A1:H1, forming the left edge of the
            // header row.
            wsZatrideni1.Cells.CreateRange("A1", "H1").SetOutlineBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);

            //Radek 2
            wsZatrideni1.Cells.Rows[1].Height = 2;
            wsZatrideni1.Cells.Rows[2].Height = 30;

            //Bitmap pro export loga SZ
            System.Drawing.Bitmap bmpImg = Properties.Resources.SZ;
            MemoryStream imageStreamSZ = new MemoryStream();
            // The bitmap is saved to a stream in its own format, and the stream is rewound to
            // position 0 so Pictures.Add reads it from the start.
            bmpImg.Save(imageStreamSZ, bmpImg.RawFormat);
            imageStreamSZ.Position = 0;
            //bitmap obrazku SZ a jeho vlozeni
            wsZatrideni1.Pictures.Add(2, 0, imageStreamSZ);
            wsZatrideni1.Pictures[1].Height = 30;
            wsZatrideni1.Pictures[1].Width = 60;

            //vypis verze do bunky C3
            wsZatrideni1.Cells[2, 2].Value = "3.21.3";

            //nastaveni vertical alignment - nemuze byt stav pred obrazkem, protoze SetStyle prepise vsechny nastavene hodnoty
            style1.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;
            wsZatrideni1.Cells[2, 2].SetStyle(style1, sc1);

            //Radek 3
            radekZatrideni1 = 3;
            wsZatrideni1.Cells[radekZatrideni1, 1].Value = "Název stavby:";
            style1.Font.Color = System.Drawing.Color.FromArgb(0, 43, 89);
            style1.Font.Size = 24;
            wsZatrideni1.Cells[radekZatrideni1, 1].SetStyle(style1, sc1);
            // Takes the project name from the first row of Zakazka, so that table must have at
            // least one row.
            wsZatrideni1.Cells[radekZatrideni1, 3].Value = ds.Tables["Zakazka"].Rows[0]["nazev"].ToString();
            // Wrapping is turned on only for the name cell and turned off again so it does not
            // carry into the cells styled later.
            style1.IsTextWrapped = true;
            wsZatrideni1.Cells[radekZatrideni1, 3].SetStyle(style1, sc1);
            style1.IsTextWrapped = false;
            wsZatrideni1.Cells.CreateRange("D4", "H4").Merge();
            
            //Radek 4
            radekZatrideni1++;
            wsZatrideni1.Cells[radekZatrideni1, 1].Value = "Příloha č. 2 k ZL č. " + ddr["znacka"].ToString().TrimEnd() + " - Souhrné vyjádření změny";
            style1.Font.Color = System.Drawing.Color.FromArgb(255, 82, 0);
            style1.Font.Size = 18;
            style1.Font.IsBold = true;
            wsZatrideni1.Cells[radekZatrideni1, 1].SetStyle(style1, sc1);

            // The counter jumps to 6, but the date label and value are written at radekZatrideni1
            // - 1, which is index 5, Excel row 6.
            radekZatrideni1 = radekZatrideni1 + 2;
            // dat_vyprac must be convertible to a date. Day and month are written without zero
            // padding and joined with dots.
            DateTime dt1 = Convert.ToDateTime(ddr["dat_vyprac"]);
            string datumZpracovani = dt1.Day + "." + dt1.Month + "." + dt1.Year;
            // When an approval date exists, it is appended after a slash; otherwise only the
            // processing date is shown.
            if (ddr["schvaleno"] != DBNull.Value)
            {
                dt1 = Convert.ToDateTime(ddr["schvaleno"]);
                datumZpracovani = datumZpracovani + "/" + dt1.Day + "." + dt1.Month + "." + dt1.Year;
            }
            style1.Font.Color = System.Drawing.Color.Black;
            style1.Font.Size = 11;
            // This label is still bold from the title row above; bold is switched off only after
            // it, so the date value is plain.
            wsZatrideni1.Cells[radekZatrideni1 - 1, 1].Value = "Datum zpracování / aktualizace:";
            wsZatrideni1.Cells[radekZatrideni1 - 1, 1].SetStyle(style1, sc1);
            style1.Font.IsBold = false;

            wsZatrideni1.Cells[radekZatrideni1 - 1, 3].Value = datumZpracovani;
            wsZatrideni1.Cells[radekZatrideni1 - 1, 3].SetStyle(style1, sc1);

            //Radek 6
            radekZatrideni1++;
            // Index 7 is Excel row 8, the column header row that the B8:H8 range below styles.
            wsZatrideni1.Cells[radekZatrideni1, 1].Value = "Změna č.";
            wsZatrideni1.Cells[radekZatrideni1, 2].Value = "PS, SO, JV";
            wsZatrideni1.Cells[radekZatrideni1, 3].Value = "Cena v SOD";
            wsZatrideni1.Cells[radekZatrideni1, 4].Value = "Vícepráce";
            wsZatrideni1.Cells[radekZatrideni1, 5].Value = "Méněpráce";
            wsZatrideni1.Cells[radekZatrideni1, 6].Value = "Cena po změně";
            wsZatrideni1.Cells[radekZatrideni1, 7].Value = "N/K";

            //Radek 7-8
            //Nastylovani radku 8
            Aspose.Cells.Range rg1 = wsZatrideni1.Cells.CreateRange("B8", "H8");
            style1.Font.IsBold = true;
            style1.Font.Size = 12;
            style1.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
            style1.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
            style1.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
            style1.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
            style1.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
            // Applies the number format returned by nastavDesMistaInt for ZaokrouhliOCCelkovu to
            // the header, total and data ranges styled from here on.
            style1.Custom = nastavDesMistaInt(ZaokrouhliOCCelkovu);
            rg1.ApplyStyle(style1, sc1);
            rg1.RowHeight = 18;
            //Nastylovani radku 8 + (počet změn)
            Aspose.Cells.Range rg2 = wsZatrideni1.Cells.CreateRange("B" + (8 + ds.Tables["Dodatky"].Select("k_zmena_stavby =" + ddr["kod"].ToString()).Length + 1), "H" + (8 + ds.Tables["Dodatky"].Select("k_zmena_stavby =" + ddr["kod"].ToString()).Length + 1));
            rg2.ApplyStyle(style1, sc1);
            rg2.RowHeight = 18;

            //Nastylovani radku 9 + 
            Aspose.Cells.Range rg3 = wsZatrideni1.Cells.CreateRange("B" + 9, "H" + (8 + ds.Tables["Dodatky"].Select("k_zmena_stavby =" + ddr["kod"].ToString()).Length));
            // Bold is turned off after the header and total rows are styled, so only the data rows
            // come out non-bold.
            style1.Font.IsBold = false;
            rg3.ApplyStyle(style1, sc1);
            rg3.RowHeight = 18;

            radekZatrideni1++;
            radekZatrideni1++;
            // The counter is now 9, so the filter covers B8:H9, the header row and the first row
            // below it.
            wsZatrideni1.AutoFilter.Range = "B" + 8 + ":H" + radekZatrideni1;

            //VYROVNANI SLOUPCU
            wsZatrideni1.AutoFitRow(3);
            wsZatrideni1.AutoFitRow(4);
            wsZatrideni1.AutoFitRow(5);
            //Namanualni nastaveni šířek
            wsZatrideni1.Cells.Columns[1].Width = 24;
            wsZatrideni1.Cells.Columns[2].Width = 24;
            wsZatrideni1.Cells.Columns[3].Width = 24;
            wsZatrideni1.Cells.Columns[4].Width = 24;
            wsZatrideni1.Cells.Columns[5].Width = 24;
            wsZatrideni1.Cells.Columns[6].Width = 24;
            wsZatrideni1.Cells.Columns[7].Width = 10;
            wsZatrideni1.Cells.Columns[8].Width = 5;
            //Tisk na šířku
            wsZatrideni1.PageSetup.Orientation = Aspose.Cells.PageOrientationType.Landscape;
            // Both fit settings equal 1, so the sheet is scaled to print on a single landscape
            // page.
            wsZatrideni1.PageSetup.FitToPagesWide = 1; //na pocet stran sirka       
            wsZatrideni1.PageSetup.FitToPagesTall = 1; //na pocet stran vyska
        }


        //Přednastavení rekapitulace navrženého způsobu
        private void HlavickaZatrideni2(DataSet ds, DataRow ddr)
        {
            font = "Verdana";
            Aspose.Cells.StyleFlag sc1 = new Aspose.Cells.StyleFlag(); //vycisti styl vsech vlastnosti
            sc1.All = true;
            // StyleZatrideni2 is a class field that is changed step by step through this method,
            // so property changes persist for every later SetStyle and ApplyStyle.
            StyleZatrideni2.Font.Name = font;
            StyleZatrideni2.Custom = nastavDesMistaInt(ZaokrouhliOCCelkovu);
            //Nastaveni sloupcu a uvodu - radky0
            wsZatrideni2.IsGridlinesVisible = false;
            wsZatrideni2.Cells.Columns[0].Width = 2.5;
           
            //Radek 1
            wsZatrideni2.Cells.Rows[0].Height = 16;
            wsZatrideni2.Pictures.Add(0, 0, logoASPE);
            wsZatrideni2.Pictures[0].Height = 20;
            wsZatrideni2.Pictures[0].Width = 20;
            wsZatrideni2.Cells[0, 1].PutValue("Aspe");
            //Nastaveni fontu prvniho radku
            wsZatrideni2.Cells[0, 1].SetStyle(StyleZatrideni2, sc1);

            //Radek 2
            wsZatrideni2.Cells[1, 0].Value = "3.21.3";
            wsZatrideni2.Cells[1, 0].SetStyle(StyleZatrideni2, sc1);

            //Radek 3 Text
            radekZatrideni2 = 3;
            // The number of Dodatky rows for this change. It sets how many data rows lie between
            // the header row (Excel row 8) and the summary block below.
            int poctynemenici = ds.Tables["Dodatky"].Select("k_zmena_stavby = " + ddr["kod"]).Length;
            wsZatrideni2.Cells["B" + radekZatrideni2].Value = "Rekapitulace navrženého způsobu zatřídení změn";
            //Nastaveni fontu prvniho radku
            StyleZatrideni2.Font.Color = System.Drawing.Color.FromArgb(0, 43, 89);
            StyleZatrideni2.Font.Size = 12;
            StyleZatrideni2.Font.IsBold = true;
            wsZatrideni2.Cells["B" + radekZatrideni2].SetStyle(StyleZatrideni2, sc1);

            //Radek 7-8
            //Nastylovani radku 8
            radekZatrideni2 = radekZatrideni2 + 3;
            // Reads the groups used by this change, sorted by name. The first occurrence of each
            // k_skupina_dod is kept and later duplicates are skipped. htSkupiny maps the key to
            // its name and htSkupinyPoradi maps it to a 1-based order, so groups are numbered
            // alphabetically.
            DataRow[] dr1 = ds.Tables["SkupinyAll"].Select("k_zmena_stavby = " + ddr["kod"].ToString(), "skNazev ASC");
            htSkupiny = new Hashtable();
            htSkupinyPoradi = new Hashtable();
            int poradi = 1;
            StyleZatrideni2.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            StyleZatrideni2.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            StyleZatrideni2.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            StyleZatrideni2.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            StyleZatrideni2.Font.Color = System.Drawing.Color.Black;
            StyleZatrideni2.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;

            foreach (DataRow drow in dr1)
            {
                if (!htSkupiny.ContainsKey(drow["k_skupina_dod"]))
                {
                    htSkupiny.Add(drow["k_skupina_dod"],drow["skNazev"]);
                    htSkupinyPoradi.Add(drow["k_skupina_dod"],poradi);
                    poradi ++;
                }
            }

            //Pridam titulky
            StyleZatrideni2.Font.Size = 11;
            StyleZatrideni2.Font.IsBold = true;
            //Odhadnu pismeno ktere bude na prvni titulek meneprací
            PrvniPismenoMenePrace = htSkupiny.Count + 3;
            //Nastavim border celeho radku
            wsZatrideni2.Cells.CreateRange("A1", vratPismeno(PrvniPismenoMenePrace + 3 + htSkupiny.Count) + "1").SetOutlineBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            
            wsZatrideni2.Cells[radekZatrideni2 , PrvniPismenoMenePrace + 1].Value = "Méněpráce";
            // Merges the Méněpráce title across row 7 of that block. With 2 groups it spans
            // vratPismeno(7) to vratPismeno(10), four columns, just as the Vícepráce merge below
            // spans vratPismeno(2 + 3) from B.
            Aspose.Cells.Range rg1 = wsZatrideni2.Cells.CreateRange(vratPismeno(PrvniPismenoMenePrace + 2) + (radekZatrideni2 + 1), vratPismeno(htSkupinyPoradi.Count + 6 + htSkupinyPoradi.Count) + (1 + radekZatrideni2));
            rg1.Merge();
            rg1.ApplyStyle(StyleZatrideni2, sc1);
            wsZatrideni2.Cells[radekZatrideni2, 1].Value = "Vícepráce";
            Aspose.Cells.Range rg2 = wsZatrideni2.Cells.CreateRange("B" + (radekZatrideni2 + 1), vratPismeno(htSkupinyPoradi.Count + 3) + (radekZatrideni2 + 1));
            rg2.Merge();
            // After this increment, radekZatrideni2 is 7, Excel row 8, which holds the column
            // headers. Data rows are Excel 9 through poctynemenici + 8.
            radekZatrideni2++;
            rg2.ApplyStyle(StyleZatrideni2, sc1);
            // Index 7 + n + 3 is Excel row n + 11. With 3 changes the summary block header is row
            // 14, two rows after the data rows end at 11. rg3 merges B:C on the same row.
            wsZatrideni2.Cells[radekZatrideni2 + poctynemenici + 3, 1].Value = "Celkem dle způsobu zatřídění:";
          
            Aspose.Cells.Range rg3 = wsZatrideni2.Cells.CreateRange("B" + (radekZatrideni2 + poctynemenici + 4), "C" + (radekZatrideni2 + poctynemenici + 4));
            rg3.ApplyStyle(StyleZatrideni2, sc1);
            rg3.Merge();
            StyleZatrideni2.Font.IsBold = false;
            //První Změna PS,SO
            wsZatrideni2.Cells[radekZatrideni2 , 1].Value = "Změna č.";
            wsZatrideni2.Cells[radekZatrideni2 , 1].SetStyle(StyleZatrideni2, sc1);
            wsZatrideni2.Cells[radekZatrideni2 , 2].Value = "PS, SO, JV";
            wsZatrideni2.Cells[radekZatrideni2 , 2].SetStyle(StyleZatrideni2, sc1);
            int si=1;
            wsZatrideni2.Cells[radekZatrideni2 , PrvniPismenoMenePrace+si].Value = "Změna č.";
            wsZatrideni2.Cells[radekZatrideni2 , PrvniPismenoMenePrace+si].SetStyle(StyleZatrideni2, sc1);
            wsZatrideni2.Cells.Columns[1].Width = 19;
            wsZatrideni2.Cells.Columns[PrvniPismenoMenePrace + 1].Width = 19;
            si++;
            wsZatrideni2.Cells[radekZatrideni2 , PrvniPismenoMenePrace + si].Value = "PS, SO, JV";
            wsZatrideni2.Cells[radekZatrideni2, PrvniPismenoMenePrace + si].SetStyle(StyleZatrideni2, sc1);
            wsZatrideni2.Cells.Columns[2].Width = 19;
            wsZatrideni2.Cells.Columns[PrvniPismenoMenePrace + si].Width = 19;
            si++;
            // Vícepráce and Méněpráce totals for each group sit in columns D and E of the summary
            // block.
            wsZatrideni2.Cells[radekZatrideni2 + poctynemenici + 3, 3].Value = "Vícepráce";
            wsZatrideni2.Cells[radekZatrideni2 + poctynemenici + 3, 3].SetStyle(StyleZatrideni2, sc1);
            wsZatrideni2.Cells.Columns[3].Width = 19;
            wsZatrideni2.Cells[radekZatrideni2 + poctynemenici + 3, 4].Value = "Méněpráce";
            wsZatrideni2.Cells[radekZatrideni2 + poctynemenici + 3, 4].SetStyle(StyleZatrideni2, sc1);
            wsZatrideni2.Cells.Columns[4].Width = 19;
            //Ostatni Změny
            StyleZatrideni2.Font.IsBold = false;
            StyleZatrideni2.IsTextWrapped = true;
            // Repeats the same Dodatky count as poctynemenici. It bounds the data rows that get
            // bordered under each group column.
            int pocet2 = ds.Tables["Dodatky"].Select("k_zmena_stavby = " + ddr["kod"].ToString()).Length;
            
            // Hashtable enumeration order is not fixed. Each group's columns and summary row come
            // from htSkupinyPoradi, though, so placement does not depend on this loop's order.
            foreach (DictionaryEntry nazev in htSkupiny)
            {
                StyleZatrideni2.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                // A group with order p gets its Vícepráce column at 0-based index p + 2 (D for p =
                // 1) and its Méněpráce column at p + PrvniPismenoMenePrace + 2.
                wsZatrideni2.Cells[radekZatrideni2 , Convert.ToInt32(htSkupinyPoradi[nazev.Key]) + 2].Value = nazev.Value;
                wsZatrideni2.Cells[radekZatrideni2 , Convert.ToInt32(htSkupinyPoradi[nazev.Key]) + 2].SetStyle(StyleZatrideni2, sc1);
                for (int i = 1; i <= pocet2; i++)
                {
                    // Pre-styles the empty data cells under the group so the borders are drawn
                    // before any values are filled in.
                    wsZatrideni2.Cells[radekZatrideni2 + i, Convert.ToInt32(htSkupinyPoradi[nazev.Key]) + 2].SetStyle(StyleZatrideni2, sc1);
                }
                wsZatrideni2.Cells.Columns[Convert.ToInt32(htSkupinyPoradi[nazev.Key]) + 2].Width = 19;
                wsZatrideni2.Cells[radekZatrideni2, Convert.ToInt32(htSkupinyPoradi[nazev.Key]) + PrvniPismenoMenePrace + 2].Value = nazev.Value;
                wsZatrideni2.Cells[radekZatrideni2, Convert.ToInt32(htSkupinyPoradi[nazev.Key]) + PrvniPismenoMenePrace + 2].SetStyle(StyleZatrideni2, sc1);
                wsZatrideni2.Cells.Columns[Convert.ToInt32(htSkupinyPoradi[nazev.Key]) + 2+PrvniPismenoMenePrace].Width = 19;
                for (int i = 1; i <= pocet2; i++)
                {
                    wsZatrideni2.Cells[radekZatrideni2 + i, Convert.ToInt32(htSkupinyPoradi[nazev.Key]) + PrvniPismenoMenePrace + 2].SetStyle(StyleZatrideni2, sc1);
                }
                // Summary row for group p is Excel row n + 11 + p. The group name is in B and is
                // merged with C.
                wsZatrideni2.Cells[radekZatrideni2 + poctynemenici + Convert.ToInt32(htSkupinyPoradi[nazev.Key]) + 3, 1].Value = nazev.Value;
                wsZatrideni2.Cells[radekZatrideni2 + poctynemenici + Convert.ToInt32(htSkupinyPoradi[nazev.Key]) + 3, 1].SetStyle(StyleZatrideni2, sc1);
                Aspose.Cells.Range rg4 = wsZatrideni2.Cells.CreateRange("B" + (radekZatrideni2 + poctynemenici + Convert.ToInt32(htSkupinyPoradi[nazev.Key]) + 4), "C" + (radekZatrideni2 + poctynemenici + Convert.ToInt32(htSkupinyPoradi[nazev.Key]) + 4));
                rg4.Merge();
                rg4.ApplyStyle(StyleZatrideni2, sc1);
                StyleZatrideni2.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                // The column letter is built from p + 3, one more than the 0-based index p + 2
                // where the group's values sit. The sum runs over data rows 9 to poctynemenici +
                // 8; with 3 changes, rows 9 to 11.
                wsZatrideni2.Cells[radekZatrideni2 + poctynemenici + Convert.ToInt32(htSkupinyPoradi[nazev.Key]) + 3, 3].Formula = " = SUM(" + vratPismeno(Convert.ToInt32(htSkupinyPoradi[nazev.Key]) + 3) + "9:" + vratPismeno(Convert.ToInt32(htSkupinyPoradi[nazev.Key]) + 3) + (poctynemenici + 8) + ")";
                wsZatrideni2.Cells[radekZatrideni2 + poctynemenici + Convert.ToInt32(htSkupinyPoradi[nazev.Key]) + 3, 3].SetStyle(StyleZatrideni2, sc1);
                // Same sum for the group's Méněpráce column, shifted right by
                // PrvniPismenoMenePrace.
                wsZatrideni2.Cells[radekZatrideni2 + poctynemenici + Convert.ToInt32(htSkupinyPoradi[nazev.Key]) + 3, 4].Formula = " = SUM(" + vratPismeno(Convert.ToInt32(htSkupinyPoradi[nazev.Key]) + PrvniPismenoMenePrace + 3) + "9:" + vratPismeno(Convert.ToInt32(htSkupinyPoradi[nazev.Key]) + 3 + PrvniPismenoMenePrace) + (poctynemenici + 8) + ")";
                wsZatrideni2.Cells[radekZatrideni2 + poctynemenici + Convert.ToInt32(htSkupinyPoradi[nazev.Key]) + 3, 4].SetStyle(StyleZatrideni2, sc1);
                // Alignment is restored to centred because the totals switched it to right, and
                // the next group's header and name cells expect centred text.
                StyleZatrideni2.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
            }
            // Leaves radekZatrideni2 at 8, the 0-based index of Excel row 9, the first data row
            // under the headers.
            radekZatrideni2++;
        }
    }
}
