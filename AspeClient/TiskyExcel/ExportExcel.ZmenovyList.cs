/*
 * Builds one Aspose.Cells workbook for the change list in ddr and saves it as an .Xlsx file when a
 * folder path is given. The workbook starts with the two summary sheets Zatřidění1 and Zatřidění2,
 * followed by one sheet for each Dodatky row of the change list. Each change sheet lists its
 * existing items grouped by Díl with subtotal rows, then its new items with a total of their own.
 * Every subtotal is added into header cells M4 and N4. Each summary sheet gets one row per change,
 * made of formulas that point back into that change's sheet; the rows are tracked by the instance
 * counters radekZatrideni1 and radekZatrideni2 and the group map htSkupinyPoradi.
 */
using System;
using AspeServer;
using System.Data;
using AspeClient.modulCiselniky;
using AspeClient.modulAspe;
using System.Collections;
using WinForms = System.Windows.Forms;
using wfcc = System.Windows.Forms.Control;
using Excel = Microsoft.Office.Interop.Excel;
using System.Windows.Forms;
using System.Drawing;
using Color = System.Drawing.Color;
using AspeClient.SdileneCtrls;
using TextBox = System.Windows.Forms.TextBox;
using CheckBox = System.Windows.Forms.CheckBox;
using Label = System.Windows.Forms.Label;
using AspeClient.Rozpocet;
using WpfAspeControls;
using Aspose.Cells;
using AspeClient.TiskyExcel;
using GemBox.Spreadsheet;


namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {

        /// <summary>
        /// dataSet supplies every table read here. ddr is the change-list row: its kod selects the
        /// Dodatky rows, and its znacka and dates go into the sheet headers. znacka names the
        /// output file and path is the target folder; an empty path skips saving, so the result is
        /// left only in AsposeBook. Several style objects are shared across cells and sheets and
        /// are changed while writing, so the order of style changes and SetStyle calls below
        /// matters.
        /// </summary>
        private void ExportujZmenuExcel(DataSet dataSet, DataRow ddr, String znacka, string path)
        {   /*font*/
            // The two blue tones fill header, column-caption and Díl cells; barvaTXT is the fill
            // of subtotal rows, which carry white bold text.
            Color barvaHlavicky = System.Drawing.Color.FromArgb(149, 200, 255);
            Color barvaHlavicky2 = System.Drawing.Color.FromArgb(213, 233, 255);
            Color barvaTXT = System.Drawing.Color.FromArgb(255, 82, 0);
            // Money format shared by most styles below: the pattern nastavDesMistaInt returns for
            // the total-price rounding, a space, then the ASPEmena value from the first Parametry
            // row. On text cells it has no visible effect.
            string formatMnozstvi = nastavDesMistaInt(ZaokrouhliOCCelkovu) + " " + dataSet.Tables["Parametry"].Rows[0]["ASPEmena"].ToString();
            // font is an instance field; inside the loop it is also put on the shared Stavba style
            // before that style is used.
            font = "Verdana";

            //**************************** styléééééééééééééé

            //***  velký titulek styl
            Aspose.Cells.Style styleNazev = new Style();
            // styleNazev changes several times on each sheet: 18 and centred for the title, 14 and
            // left for the labelled rows, then 16 and centred after the change name. Its state at
            // any SetStyle call therefore depends on where in the loop it is.
            styleNazev.Font.Size = 18;
            styleNazev.Font.Name = font;
            styleNazev.Font.IsBold = true;
            styleNazev.VerticalAlignment = TextAlignmentType.Center;
            styleNazev.HorizontalAlignment = TextAlignmentType.Center;
            //*** titulek Celková cena po změně - horizontalni zarovnani doleva
            Aspose.Cells.Style styleCenaPoZmene = new Style();
            styleCenaPoZmene.Font.Size = 18;
            styleCenaPoZmene.Font.Name = font;
            styleCenaPoZmene.Font.IsBold = true;
            styleCenaPoZmene.VerticalAlignment = TextAlignmentType.Center;
            styleCenaPoZmene.HorizontalAlignment = TextAlignmentType.Left;
            //*** titulek Práce Cena po změně horní 
            Aspose.Cells.Style styleCenaPoZmene2 = new Style();
            // Style of the price captions in row 3 (CENA DLE SOD, VÍCEPRÁCE, MÉNĚPRÁCE, CENA PO
            // ZMĚNĚ) and of the J4 label. It is also used on the row-4 value cells beneath the
            // captions, with bold switched off, so those sums appear with the currency suffix.
            styleCenaPoZmene2.Font.Size = 10;
            styleCenaPoZmene2.Pattern = BackgroundType.Solid;
            styleCenaPoZmene2.Font.IsBold = true;
            styleCenaPoZmene2.ForegroundColor = barvaHlavicky;
            styleCenaPoZmene2.Font.Name = font;
            styleCenaPoZmene2.Custom = formatMnozstvi;
            styleCenaPoZmene2.HorizontalAlignment = TextAlignmentType.Center;
            styleCenaPoZmene2.SetBorder(BorderType.TopBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleCenaPoZmene2.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleCenaPoZmene2.SetBorder(BorderType.RightBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleCenaPoZmene2.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            
            //*** titulek Práce Cena po změně dolní 
            Aspose.Cells.Style styleCenaPoZmene3 = new Style();
            styleCenaPoZmene3.Font.Size = 10;
            styleCenaPoZmene3.Pattern = BackgroundType.Solid;
            styleCenaPoZmene3.Font.IsBold = true;
            styleCenaPoZmene3.BackgroundColor = barvaHlavicky;
            styleCenaPoZmene3.Font.Name = font;
            styleCenaPoZmene3.Custom = formatMnozstvi;
            styleCenaPoZmene3.HorizontalAlignment = TextAlignmentType.Left;
            //*** titulek Název SO styl
            Aspose.Cells.Style styleNazevSO = new Style();
            // Style of the three-row column-caption block; wrapping and double centring let long
            // captions fit inside the merged cells.
            styleNazevSO.Font.Size = 10;
            styleNazevSO.Pattern = BackgroundType.Solid;
            styleNazevSO.ForegroundColor = barvaHlavicky2;
            styleNazevSO.Font.Name = font;
            styleNazevSO.Custom = formatMnozstvi;
            styleNazevSO.IsTextWrapped = true;
            styleNazevSO.HorizontalAlignment = TextAlignmentType.Center;
            styleNazevSO.VerticalAlignment = TextAlignmentType.Center;
            styleNazevSO.SetBorder(BorderType.TopBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleNazevSO.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleNazevSO.SetBorder(BorderType.RightBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleNazevSO.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            
            //*** titulek Díl 
            Aspose.Cells.Style styleNazevDil = new Style();
            // Band style for each Díl heading row and for the rows that open and close the
            // new-items section. Only top and bottom borders are set, so a band reads as one strip
            // across B..K and M..O.
            styleNazevDil.Font.Size = 10;
            styleNazevDil.Pattern = BackgroundType.Solid;
            styleNazevDil.ForegroundColor = barvaHlavicky;
            styleNazevDil.Font.Name = font;
            styleNazevDil.Custom = formatMnozstvi;
            styleNazevDil.HorizontalAlignment = TextAlignmentType.Left;
            styleNazevDil.VerticalAlignment = TextAlignmentType.Center;
            styleNazevDil.SetBorder(BorderType.TopBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleNazevDil.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, System.Drawing.Color.Black);

         


            //*** titulek Součet 
            Aspose.Cells.Style styleSoucet = new Style();
            // Subtotal and total rows: white bold text on the barvaTXT fill, with the money format
            // for the sums in K, M, N and O.
            styleSoucet.Font.Size = 10;
            styleSoucet.Font.Color = System.Drawing.Color.White;
            styleSoucet.Pattern = BackgroundType.Solid;
            styleSoucet.Font.IsBold = true;
            styleSoucet.ForegroundColor = barvaTXT;
            styleSoucet.Font.Name = font;
            styleSoucet.Custom = formatMnozstvi;
            styleSoucet.VerticalAlignment = TextAlignmentType.Center;
            styleSoucet.SetBorder(BorderType.TopBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleSoucet.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, System.Drawing.Color.Black);

         
            // formát textu 
            String formatJednotkovaCena = nastavDesMistaInt(ZaokrouhliJOC);
            String formatMnozstviSoucet = nastavDesMistaInt(ZaokrouhliMnozstvi);
            String formatCenaCelkem = nastavDesMistaInt(ZaokrouhliOCCelkovu);
            // nastaven text 
            //*** obsah 
            Aspose.Cells.Style obsah = new Style();
            // obsah is the single style used for every item cell. Its alignment, Custom format,
            // colour and italic flag are changed just before each SetStyle call, and every change
            // carries over to later cells until it is set again.
            obsah.Font.Size = 10;
            obsah.Font.Color = System.Drawing.Color.Black;
            obsah.Pattern = BackgroundType.Solid;
            obsah.Font.Name = font;
            obsah.Custom = formatMnozstvi;
            obsah.IsTextWrapped = true;
            obsah.VerticalAlignment = TextAlignmentType.Center;
            obsah.SetBorder(BorderType.TopBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            obsah.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            obsah.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            obsah.SetBorder(BorderType.RightBorder, CellBorderType.Thin, System.Drawing.Color.Black);


            //*** Číslo zakázky styl 
            Aspose.Cells.Style cisloZakazky = new Style();
            cisloZakazky.Font.Size = 11;
            cisloZakazky.Font.IsBold = false;
            cisloZakazky.Font.IsBold = false;
            cisloZakazky.Font.Name = font;
            cisloZakazky.Pattern = BackgroundType.Solid;
            cisloZakazky.IsTextWrapped = false;
            cisloZakazky.VerticalAlignment = TextAlignmentType.Center;
            cisloZakazky.SetBorder(BorderType.TopBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            cisloZakazky.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            cisloZakazky.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            cisloZakazky.SetBorder(BorderType.RightBorder, CellBorderType.Thin, System.Drawing.Color.Black);

          

            // text styl
            Aspose.Cells.Style Text = new Style();
            Text.Font.Size = 11;
            Text.Font.IsBold = false;
            Text.Font.IsBold = false;
            Text.Font.Name = font;
            Text.Pattern = BackgroundType.Solid;
            Text.IsTextWrapped = false;
            Text.VerticalAlignment = TextAlignmentType.Center;
            Text.SetBorder(BorderType.TopBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            Text.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            Text.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            Text.SetBorder(BorderType.RightBorder, CellBorderType.Thin, System.Drawing.Color.Black);

      

            // text Centr
            Aspose.Cells.Style TextCentrPolohovany = new Style();
            TextCentrPolohovany.Font.Size = 11;
            TextCentrPolohovany.Font.IsBold = false;
            TextCentrPolohovany.Font.IsBold = false;
            TextCentrPolohovany.Font.Name = font; 
            TextCentrPolohovany.Pattern = BackgroundType.Solid;
            TextCentrPolohovany.IsTextWrapped = false;
            TextCentrPolohovany.VerticalAlignment = TextAlignmentType.Center;
            TextCentrPolohovany.HorizontalAlignment = TextAlignmentType.Center;
            TextCentrPolohovany.SetBorder(BorderType.TopBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            TextCentrPolohovany.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            TextCentrPolohovany.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            TextCentrPolohovany.SetBorder(BorderType.RightBorder, CellBorderType.Thin, System.Drawing.Color.Black);

          


            // text Centr Polohovany a tucne
            Aspose.Cells.Style TextCentrPolohovanyTucne = new Style
            {
                Font = { Size = 11, IsBold = false, Name = font },
                Pattern = BackgroundType.Solid,
                IsTextWrapped = false,
                VerticalAlignment = TextAlignmentType.Center
            };
            TextCentrPolohovanyTucne.SetBorder(BorderType.TopBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            TextCentrPolohovanyTucne.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            TextCentrPolohovanyTucne.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            TextCentrPolohovanyTucne.SetBorder(BorderType.RightBorder, CellBorderType.Thin, System.Drawing.Color.Black);

            




            //dz
            Aspose.Cells.Style dz = new Style
            {
                Font = { Size = 11, IsBold = false, IsItalic = true, Name = font },
                Pattern = BackgroundType.Solid,
                IsTextWrapped = false,
                VerticalAlignment = TextAlignmentType.Center,
                HorizontalAlignment = TextAlignmentType.Center
            };
            dz.SetBorder(BorderType.TopBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            dz.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            dz.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            dz.SetBorder(BorderType.RightBorder, CellBorderType.Thin, System.Drawing.Color.Black);

            
            // With All set, every SetStyle and ApplyStyle call below applies all properties of the
            // given style, not only a selected subset.
            StyleFlag flag = new StyleFlag();
            flag.All = true;
            // i is the 1-based sheet row used in A1-style addresses such as "B" + i. Calls that
            // take zero-based indexes (Merge, Rows, AutoFitRow, AddComboBox) are given i - 1.
            int i = 3;
            // Names already given to change sheets, used to keep every sheet name unique within
            // the workbook.
            System.Collections.ArrayList nazvyListu = new ArrayList();
            DataView dataview = new DataView();

            //uživatelské nastaven IKX z číselníku
            var bastlUkx1 = Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["IKX1"]);
            var bastlUkx2 = Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["IKX2"]);

            // A new Aspose workbook contains one default sheet. Clearing it puts the two summary
            // sheets first, ahead of every change sheet added in the loop.
            AsposeBook = new Workbook();
            AsposeBook.Worksheets.Clear();
            AsposeBook.Worksheets.Add("Zatřidění1");
            AsposeBook.Worksheets.Add("Zatřidění2");
            // Kept in fields because both the change loop and the closing totals write into these
            // two sheets, and the header helpers are called only after the fields point at them.
            this.wsZatrideni1 = AsposeBook.Worksheets["Zatřidění1"];
            this.wsZatrideni2 = AsposeBook.Worksheets["Zatřidění2"];     
            HlavickaZatrideni1(dataSet,ddr);
            HlavickaZatrideni2(dataSet,ddr);
            //přidani IKX1
            if (bastlUkx1){PridejIKX1(dataSet);}
            //přidani IKX2
            if (bastlUkx2){PridejIKX2(dataSet);}

            int radekZmenVybran = 1;
            // One sheet per Dodatky row whose k_zmena_stavby equals ddr["kod"], taken in ascending
            // znacka order. The filter text is built by concatenating the kod value into the
            // expression.
            foreach (DataRow dr in dataSet.Tables["Dodatky"].Select("k_zmena_stavby = " + ddr["kod"], "znacka ASC"))
            {
                // The row counter restarts for each sheet: row 1 holds the logo banner, row 2 a
                // fixed label, and the header begins at row 3.
                i = 3;
                string nazevListu = "Změna č. " + dr["zn_etapa"].ToString().TrimEnd();
                int pomocnyPoradiListu = 1;

                nazevListu = KontrolaNazvuListu(nazevListu); //vyřazení nepovolených znaků
                // A clash appends a suffix to the already suffixed name. If "Změna č. A" is taken
                // it becomes "Změna č. A_1"; if that is taken too, "Změna č. A_1_2", and so on
                // until the name is free.
                while (nazvyListu.Contains(nazevListu))
                {
                    nazevListu = nazevListu + "_" + pomocnyPoradiListu;
                    pomocnyPoradiListu = pomocnyPoradiListu + 1;
                }
                nazvyListu.Add(nazevListu);

                // The final name is also embedded as 'name'!cell in the summary-sheet formulas, so
                // it must be settled before the sheet is added.
                AsposeBook.Worksheets.Add(nazevListu);
                Worksheet workSheet = AsposeBook.Worksheets[nazevListu];
                workSheet.IsGridlinesVisible = false;
                // Column A stays narrow because it only carries the logo.
                workSheet.Cells.Columns[0].Width = 2.5d;
                workSheet.Cells.Rows[0].Height = 16d;

                //Nastavení loga
                //Přidání obrázku pro Titul listu...nemá alternativní text při importu
                workSheet.Pictures.Add(0, 0, logoASPE);
                //2. Locate picture.

                workSheet.Pictures[0].Height = 20;
                workSheet.Pictures[0].Width = 20;
                //to z výkazu kvůli barvám
                workSheet.Cells[0, 1].PutValue("Aspe");
                Stavba.Font.Name = font;
                workSheet.Cells[0, 1].SetStyle(Stavba, flag);
                workSheet.Cells.CreateRange("A1", "O1").SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, System.Drawing.Color.Black);

                workSheet.Cells[1, 0].Value = "3.21.3";

                // Sets the title size back to 18 because the previous sheet left styleNazev at 16.
                // Its centring was restored at the end of that sheet's header.
                styleNazev.Font.Size = 18;

                // DZ rows shared by all changes (k_dodatek < 0) or owned by this one, written in
                // order to X1, X2 and so on. index1 ends one past the last written row. Column X
                // (index 23) is then hidden at width 0 and serves as the value list for the
                // new-item dropdowns.
                DataRow[] drZav = dataSet.Tables["DZ"].Select("k_dodatek<0 or k_dodatek = " + dr["kod"], "k_dodatek, dz ASC");
                int index1 = 1;
                foreach (DataRow drZ in drZav)
                {
                    workSheet.Cells["X" + index1].PutValue(drZ["dz"].ToString().TrimEnd());
                    index1++;
                }
                workSheet.Cells.Columns[23].Width = 0;

                // Row 3: the title is merged across B..J (zero-based row i - 1, column 1, one row,
                // nine columns), and the four price captions sit in K, M, N and O. Column L is
                // left empty as a gap.
                workSheet.Cells["B" + i].Value = "SOUPIS PRACÍ / ROZPOČET";
                workSheet.Cells["B" + i].SetStyle(styleNazev, flag);
                workSheet.Cells.Merge(i - 1, 1, 1, 9);
                workSheet.Cells.Rows[i - 1].Height = 24d;

                workSheet.Cells["K" + i].Value = "CENA DLE SOD";
                workSheet.Cells["K" + i].SetStyle(styleCenaPoZmene2, flag);
                workSheet.Cells["M" + i].Value = "VÍCEPRÁCE";
                workSheet.Cells["M" + i].SetStyle(styleCenaPoZmene2, flag);
                workSheet.Cells["N" + i].Value = "MÉNĚPRÁCE";
                workSheet.Cells["N" + i].SetStyle(styleCenaPoZmene2, flag);
                workSheet.Cells["O" + i].Value = "CENA PO ZMĚNĚ";
                workSheet.Cells["O" + i].SetStyle(styleCenaPoZmene2, flag);
                i++;
                // Row 4 value cells reuse the caption style without bold. Bold is switched back on
                // straight after, because the next sheet's row 3 captions expect it.
                styleCenaPoZmene2.Font.IsBold = false;
                workSheet.Cells["K" + i].SetStyle(styleCenaPoZmene2, flag);
                workSheet.Cells["M" + i].SetStyle(styleCenaPoZmene2, flag);
                workSheet.Cells["N" + i].SetStyle(styleCenaPoZmene2, flag);
                workSheet.Cells["O" + i].SetStyle(styleCenaPoZmene2, flag);
                styleCenaPoZmene2.Font.IsBold = true;
                styleNazev.Font.Size = 14;
                styleNazev.HorizontalAlignment = TextAlignmentType.Left;
                // Row 4: the project name comes from the first Zakazka row, and J4 labels the
                // totals in K4, M4, N4 and O4.
                workSheet.Cells["B" + i].Value = "Název stavby:";
                workSheet.Cells["B" + i].SetStyle(styleNazev, flag);
                workSheet.Cells["E" + i].Value = dataSet.Tables["Zakazka"].Rows[0]["nazev"];
                workSheet.Cells.Rows[i - 1].Height = 24d;
                workSheet.Cells["E" + i].SetStyle(styleNazev, flag);
                workSheet.Cells["J" + i].Value = "Celkem";
                workSheet.Cells["J" + i].SetStyle(styleCenaPoZmene2, flag);

                // K4 takes the original price oc_puv of the DodatkyUdaje rows whose kod equals
                // kod_etapa. With several matches the last one wins; with none, K4 stays empty. O4
                // = K4 + M4 - N4, where M4 and N4 are built later from the subtotal rows.
                DataRow[] zmeny = dataSet.Tables["DodatkyUdaje"].Select("kod = " + dr["kod_etapa"]);
                foreach (DataRow drZmeny in zmeny)
                {
                    workSheet.Cells["K" + i].Value = drZmeny["oc_puv"];
                }
                workSheet.Cells["O" + i].Formula = "=K" + i + "+M" + i + "-N" + i;
                i++;

                workSheet.Cells["B" + i].Value = "Název SO/PS:";
                // Row 5: the SO/PS code and name, each trimmed and joined by a space.
                workSheet.Cells["E" + i].Value = dr["zn_etapa"].ToString().TrimEnd() + " " + dr["nz_etapa"].ToString().TrimEnd();
                workSheet.Cells["E" + i].SetStyle(styleNazev, flag);
                workSheet.Cells.Rows[i - 1].Height = 24d;
                i++;

                workSheet.Cells["B" + i].Value = "Název změny:";
                // Row 6: the change-list znacka from ddr, then this change's znacka and name.
                workSheet.Cells["E" + i].Value = "ZL č. " + ddr["znacka"].ToString().TrimEnd() + " , Změna č." + dr["znacka"].ToString().TrimEnd() + " " + dr["nazev"].ToString().TrimEnd();
                workSheet.Cells["E" + i].SetStyle(styleNazev, flag);
                // Leaving styleNazev centred here carries the centring over to the next sheet's
                // title; only its size is reset, at the top of the loop.
                styleNazev.HorizontalAlignment = TextAlignmentType.Center;
                styleNazev.Font.Size = 16;
                workSheet.Cells.Rows[i - 1].Height = 24d;
                i++;

                workSheet.Cells["B" + i].Value = "Datum zpracování / aktualizace:";
                workSheet.Cells.Rows[i - 1].Height = 24d;

                // Row 7: the processing date as day.month.year without leading zeros. When
                // schvaleno is not DBNull, its date is appended after a slash. dat_vyprac is
                // converted without a DBNull check.
                var dt = Convert.ToDateTime(ddr["dat_vyprac"]);
                var datum1 = dt.Date;
                var zaub = datum1.Day + "." + datum1.Month + "." + datum1.Year;
                if (ddr["schvaleno"] != DBNull.Value)
                {
                    dt = Convert.ToDateTime(ddr["schvaleno"]);
                    datum1 = dt.Date;
                    zaub = zaub + "/" + datum1.Day + "." + datum1.Month + "." + datum1.Year;
                }
                workSheet.Cells["E" + i].Value = zaub;
                i++;


                // Column captions fill rows 8 to 10 (i to i + 2). Single columns are merged over
                // all three rows. H..I and J..K are merged over the first two rows, with their
                // sub-captions in the third.
                workSheet.Cells["B" + i].Value = "Poř. číslo";
                Aspose.Cells.Cells CellsMerged = workSheet.Cells;

                CellsMerged.CreateRange("B" + i, "B" + (i + 2)).Merge();
                CellsMerged.CreateRange("B" + i, "B" + (i + 2)).ApplyStyle(styleNazevSO, flag);

                workSheet.Cells["C" + i].Value = "Kód položky";
                Aspose.Cells.Cells CellsMerged1 = workSheet.Cells;
                CellsMerged1.CreateRange("C" + i, "C" + (i + 2)).Merge();
                CellsMerged1.CreateRange("C" + i, "C" + (i + 2)).ApplyStyle(styleNazevSO, flag);


                workSheet.Cells["D" + i].Value = "Cenová soustava / Zdroj položky";
                Aspose.Cells.Cells CellsMerged2 = workSheet.Cells;
                CellsMerged2.CreateRange("D" + i, "D" + (i + 2)).Merge();
                CellsMerged2.CreateRange("D" + i, "D" + (i + 2)).ApplyStyle(styleNazevSO, flag);

                workSheet.Cells["E" + i].Value = "Název položky/dílu";
                Aspose.Cells.Cells CellsMerged3 = workSheet.Cells;
                CellsMerged3.CreateRange("E" + i, "E" + (i + 2)).Merge();
                CellsMerged3.CreateRange("E" + i, "E" + (i + 2)).ApplyStyle(styleNazevSO, flag);

                workSheet.Cells["F" + i].Value = "MJ";
                Aspose.Cells.Cells CellsMerged4 = workSheet.Cells;
                CellsMerged4.CreateRange("F" + i, "F" + (i + 2)).Merge();
                CellsMerged4.CreateRange("F" + i, "F" + (i + 2)).ApplyStyle(styleNazevSO, flag);

                workSheet.Cells["G" + i].Value = "Množství";
                Aspose.Cells.Cells CellsMerged5 = workSheet.Cells;
                CellsMerged5.CreateRange("G" + i, "G" + (i + 2)).Merge();
                CellsMerged5.CreateRange("G" + i, "G" + (i + 2)).ApplyStyle(styleNazevSO, flag);

                workSheet.Cells["H" + i].Value = "množství";
                Aspose.Cells.Cells CellsMerged7 = workSheet.Cells;
                CellsMerged7.CreateRange("H" + i, "I" + (i + 1)).Merge();
                CellsMerged7.CreateRange("H" + i, "I" + (i + 1)).ApplyStyle(styleNazevSO, flag);

                workSheet.Cells["H" + (i + 2)].Value = "změna";
                workSheet.Cells["H" + (i + 2)].SetStyle(styleNazevSO, flag);

                workSheet.Cells["I" + (i + 2)].Value = "po změně";
                workSheet.Cells["I" + (i + 2)].SetStyle(styleNazevSO, flag);

                workSheet.Cells["J" + i].Value = "Cena";
                Aspose.Cells.Cells CellsMerged6 = workSheet.Cells;
                CellsMerged6.CreateRange("J" + i, "K" + (i + 1)).Merge();
                CellsMerged6.CreateRange("J" + i, "K" + (i + 1)).ApplyStyle(styleNazevSO, flag);

                workSheet.Cells["J" + (i + 2)].Value = "Jednotková";
                workSheet.Cells["J" + (i + 2)].SetStyle(styleNazevSO, flag);

                workSheet.Cells["K" + (i + 2)].Value = "Celkem";
                workSheet.Cells["K" + (i + 2)].SetStyle(styleNazevSO, flag);

                workSheet.Cells["M" + i].Value = "vícepráce";
                Aspose.Cells.Cells CellsMerged8 = workSheet.Cells;
                CellsMerged8.CreateRange("M" + i, "M" + (i + 2)).Merge();
                CellsMerged8.CreateRange("M" + i, "M" + (i + 2)).ApplyStyle(styleNazevSO, flag);

                workSheet.Cells["N" + i].Value = "méněpráce";
                Aspose.Cells.Cells CellsMerged9 = workSheet.Cells;
                CellsMerged9.CreateRange("N" + i, "N" + (i + 2)).Merge();
                CellsMerged9.CreateRange("N" + i, "N" + (i + 2)).ApplyStyle(styleNazevSO, flag);

                workSheet.Cells["O" + i].Value = "Cena po změně";
                Aspose.Cells.Cells CellsMerged10 = workSheet.Cells;
                CellsMerged10.CreateRange("O" + i, "O" + (i + 2)).Merge();
                CellsMerged10.CreateRange("O" + i, "O" + (i + 2)).ApplyStyle(styleNazevSO, flag);

                // Item rows start directly under the caption block, at row 11.
                i = i + 3;

                //******************************************

                DataRow[] polozky = dataSet.Tables["PolozkyVsechny"].Select("nova_pol = 0 and k_dodatek =" + dr["kod"], "znackaSD, por_cislo ASC");


                // znackaSDPom holds the kodSD of the open group (-1 before the first item). iPom
                // holds the first item row of that group, which is the start of its SUM ranges.
                int znackaSDPom = -1;
                int iPom = -1;
                // Zatřidění1 row for this change, addressed by the 1-based row radekZatrideni1. D,
                // E and F link to K4, M4 and N4 of this sheet, and G = D - F + E. For example,
                // 1000 original, 200 extra work and 50 less work give 1150.
                this.wsZatrideni1.Cells["B" + this.radekZatrideni1].Value = dr["znacka"];
                this.wsZatrideni1.Cells["C" + this.radekZatrideni1].Value = dr["zn_etapa"];
                wsZatrideni1.Cells["D" + this.radekZatrideni1].Formula = "='" + nazevListu + "'!K4";
                wsZatrideni1.Cells["E" + this.radekZatrideni1].Formula = "='" + nazevListu + "'!M4";
                wsZatrideni1.Cells["F" + this.radekZatrideni1].Formula = "='" + nazevListu + "'!N4";
                wsZatrideni1.Cells["G" + this.radekZatrideni1].Formula = "=D" + this.radekZatrideni1 + "-F" + this.radekZatrideni1 + "+E" + this.radekZatrideni1;

                //Oznaceni prace
                foreach (DataRow drZmeny in zmeny)
                {
                    wsZatrideni1.Cells["H" + this.radekZatrideni1].Value = drZmeny["NK"];
                }
                // This counter advances once per change. The Zatřidění2 counter advances only at
                // the end of the change, because item formulas keep appending to its row until
                // then.
                this.radekZatrideni1++;

                // Zatřidění2 is addressed with zero-based Cells[row, column]. znacka and zn_etapa
                // go into columns B and C and are repeated at the offset PrvniPismenoMenePrace,
                // where the second block of group columns begins.
                this.wsZatrideni2.Cells[this.radekZatrideni2, 1].Value = dr["znacka"];
                this.wsZatrideni2.Cells[this.radekZatrideni2, 1].SetStyle(StyleZatrideni2, flag);
                this.wsZatrideni2.Cells[this.radekZatrideni2, 2].Value = dr["zn_etapa"];
                this.wsZatrideni2.Cells[this.radekZatrideni2, 2].SetStyle(StyleZatrideni2, flag);
                this.wsZatrideni2.Cells[this.radekZatrideni2, 1 + PrvniPismenoMenePrace].Value = dr["znacka"];
                this.wsZatrideni2.Cells[this.radekZatrideni2, 1 + PrvniPismenoMenePrace].SetStyle(StyleZatrideni2, flag);
                this.wsZatrideni2.Cells[this.radekZatrideni2, 2 + PrvniPismenoMenePrace].Value = dr["zn_etapa"];
                this.wsZatrideni2.Cells[this.radekZatrideni2, 2 + PrvniPismenoMenePrace].SetStyle(StyleZatrideni2, flag);

                // Remembers the last written item so the subtotal row that closes its group can
                // show that group's Díl code and name.
                DataRow predchoziPolozka = null;
                foreach (DataRow drP in polozky)
                {
                    // A new kodSD first closes the previous group with a subtotal row, then writes
                    // the new Díl heading. On the first item the close is skipped, because
                    // znackaSDPom is still -1.
                    if (znackaSDPom != Convert.ToInt32(drP["kodSD"]))
                    {
                        if (znackaSDPom > 0)
                        {
                          

                            workSheet.Cells["B" + i].Value = "Součet za Díl";
                            workSheet.Cells["D" + i].Value = predchoziPolozka["znackaSD"];
                            workSheet.Cells["E" + i].Value = predchoziPolozka["nazevSD"];
                            // The subtotal covers iPom to the row above it. For example, items in
                            // rows 12 to 15 put the subtotal in row 16 with SUM(K12:K15).
                            workSheet.Cells["K" + i].Formula = "=SUM(K" + iPom + ":K" + (i - 1) + ")";
                            workSheet.Cells["M" + i].Formula = "=SUM(M" + iPom + ":M" + (i - 1) + ")";
                            workSheet.Cells["N" + i].Formula = "=SUM(N" + iPom + ":N" + (i - 1) + ")";
                            workSheet.Cells["O" + i].Formula = "=SUM(O" + iPom + ":O" + (i - 1) + ")";

                            // M4 and N4 grow with each subtotal: the first one sets "=M16", a
                            // later one extends it to "=M16 + M21".
                            workSheet.Cells["M4"].Formula = (workSheet.Cells["M4"].Formula == null) ? "=M" + i : workSheet.Cells["M4"].Formula + " + M" + i;
                            workSheet.Cells["N4"].Formula = (workSheet.Cells["N4"].Formula == null) ? "=N" + i : workSheet.Cells["N4"].Formula + " + N" + i;

                            workSheet.Cells.CreateRange("B" + i, "K" + i).ApplyStyle(styleSoucet, flag);
                            workSheet.Cells.CreateRange("M" + i, "O" + i).ApplyStyle(styleSoucet, flag);
                            i++;

                        }
                        znackaSDPom = Convert.ToInt32(drP["kodSD"]);

                        workSheet.Cells["B" + i].Value = "Díl";
                        workSheet.Cells["D" + i].Value = drP["znackaSD"];
                        workSheet.Cells["E" + i].Value = drP["nazevSD"];
                        workSheet.Cells.CreateRange("B" + i, "K" + i).ApplyStyle(styleNazevDil, flag);
                        workSheet.Cells.CreateRange("M" + i, "O" + i).ApplyStyle(styleNazevDil, flag);

                        i++;
                        // iPom now points at the first item row of the new group.
                        iPom = i;
                    }

                    // Reset to black because new items on the previous sheet may have left obsah
                    // blue or red.
                    obsah.Font.Color = System.Drawing.Color.Black;
                    workSheet.Cells["B" + i].Value = drP["por_cislo"].ToString();
                    obsah.HorizontalAlignment = TextAlignmentType.Center;
                    workSheet.Cells["B" + i].SetStyle(obsah, flag);

                    workSheet.Cells["C" + i].Value = drP["zn_pol"];
                    obsah.HorizontalAlignment = TextAlignmentType.Left;
                    workSheet.Cells["C" + i].SetStyle(obsah, flag);

                    workSheet.Cells["D" + i].Value = drP["dz"];
                    workSheet.Cells["D" + i].SetStyle(obsah, flag);

                    workSheet.Cells["E" + i].Value = drP["nz_pol"];
                    workSheet.Cells["E" + i].SetStyle(obsah, flag);

                    workSheet.Cells["F" + i].Value = drP["znacka_mj"];
                    obsah.HorizontalAlignment = TextAlignmentType.Center;
                    workSheet.Cells["F" + i].SetStyle(obsah, flag);

                    workSheet.Cells["G" + i].Value = drP["mn_puv"];
                    obsah.Custom = formatMnozstviSoucet;
                    workSheet.Cells["G" + i].SetStyle(obsah, flag);

                    workSheet.Cells["H" + i].Value = drP["mn_dod"];
                    workSheet.Cells["H" + i].SetStyle(obsah, flag);

                    workSheet.Cells["I" + i].Formula = "=G" + i + "+H" + i;
                    workSheet.Cells["I" + i].SetStyle(obsah, flag);

                    workSheet.Cells["J" + i].Value = drP["joc"];
                    obsah.Custom = formatJednotkovaCena;
                    workSheet.Cells["J" + i].SetStyle(obsah, flag);

                    // K, the original total, is ROUND(ROUND(G, ZaokrouhliMnozstvi) * ROUND(J,
                    // ZaokrouhliJOC), ZaokrouhliOCCelkovu). For example, G 3 and J 1.25 with a
                    // total rounding of 0 give ROUND(3.75, 0) = 4.
                    workSheet.Cells["K" + i].Formula = "=round((round(G" + i + "," + ZaokrouhliMnozstvi + ")*round( J" + i + ", " + ZaokrouhliJOC + "))," + ZaokrouhliOCCelkovu + ")";
                    obsah.Custom = formatMnozstvi;
                    obsah.HorizontalAlignment = TextAlignmentType.Right;
                    workSheet.Cells["K" + i].SetStyle(obsah, flag);

                    // M, the extra work: the sign test uses the rounded H and J, but the amount is
                    // H*J, rounded only by the outer ROUND. For example, H 2 and J 10 give M 20; H
                    // -2 gives M 0.
                    workSheet.Cells["M" + i].Formula = "=round(if(round(H" + i + ", " + ZaokrouhliMnozstvi + ")*round(J" + i + "," + ZaokrouhliJOC + ")>0,H" + i + "*J" + i + ",0), " + ZaokrouhliOCCelkovu + ")";
                    obsah.Custom = formatMnozstvi;
                    workSheet.Cells["M" + i].SetStyle(obsah, flag);

                    // N, the less work: the absolute value of a negative change. H -2 and J 10
                    // give N 20, so O = K + M - N lowers the price by 20.
                    workSheet.Cells["N" + i].Formula = "=round(ABS(if(round(H" + i + ", " + ZaokrouhliMnozstvi + ")*round(J" + i + "," + ZaokrouhliJOC + ")<0,H" + i + "*J" + i + ",0)), " + ZaokrouhliOCCelkovu + ")";
                    obsah.Custom = formatMnozstvi;
                    workSheet.Cells["N" + i].SetStyle(obsah, flag);

                    workSheet.Cells["O" + i].Formula = "=K" + i + "+M" + i + "-N" + i;
                    obsah.Custom = formatMnozstvi;
                    workSheet.Cells["O" + i].SetStyle(obsah, flag);

                    //Oznaceni prace
                    if (Convert.ToDecimal(drP["mn_dod"]) > 0)
                    {
                        this.wsZatrideni2.Cells[this.radekZatrideni2, Convert.ToInt32(this.htSkupinyPoradi[drP["kod_sk"]]) + 2].Formula = this.wsZatrideni2.Cells[this.radekZatrideni2, Convert.ToInt32(this.htSkupinyPoradi[drP["kod_sk"]]) + 2].Formula == null ? "='" + nazevListu + "'!M" + i : this.wsZatrideni2.Cells[this.radekZatrideni2, Convert.ToInt32(this.htSkupinyPoradi[drP["kod_sk"]]) + 2].Formula + "+'" + nazevListu + "'!M" + i;
                        this.wsZatrideni2.Cells[this.radekZatrideni2, Convert.ToInt32(this.htSkupinyPoradi[drP["kod_sk"]]) + 2].SetStyle(StyleZatrideni2, flag);
                    }
                    //Oznaceni Méněpráce
                    if (Convert.ToDecimal(drP["mn_dod"]) != 0)
                    {
                        this.wsZatrideni2.Cells[this.radekZatrideni2, Convert.ToInt32(this.htSkupinyPoradi[drP["kod_sk"]]) + this.PrvniPismenoMenePrace + 2].Formula = (this.wsZatrideni2.Cells[this.radekZatrideni2, Convert.ToInt32(this.htSkupinyPoradi[drP["kod_sk"]]) + 2 + this.PrvniPismenoMenePrace].Formula == null) ? ("='" + nazevListu + "'!N" + i) : (this.wsZatrideni2.Cells[this.radekZatrideni2, Convert.ToInt32(this.htSkupinyPoradi[drP["kod_sk"]]) + 2 + this.PrvniPismenoMenePrace].Formula + "+'" + nazevListu + "'!N" + i);
                    }


                    i++;
                    predchoziPolozka = drP;

                }
                
                // The loop never closes the last group, so its subtotal row is written here, using
                // the last item for the Díl labels. Adding 2 leaves one blank row, and the medium
                // outlines then frame rows 3 down to this subtotal in B..K and M..O.
                if (polozky.Length != 0)
                {
                    workSheet.Cells["B" + i].Value = "Součet za Díl";
                    workSheet.Cells["D" + i].Value = polozky[polozky.Length - 1]["znackaSD"];
                    workSheet.Cells["E" + i].Value = polozky[polozky.Length - 1]["nazevSD"];
                    workSheet.Cells["K" + i].Formula = "=SUM(K" + iPom + ":K" + (i - 1) + ")";
                    workSheet.Cells["M" + i].Formula = "=SUM(M" + iPom + ":M" + (i - 1) + ")";
                    workSheet.Cells["N" + i].Formula = "=SUM(N" + iPom + ":N" + (i - 1) + ")";
                    workSheet.Cells["O" + i].Formula = "=SUM(O" + iPom + ":O" + (i - 1) + ")";

                    workSheet.Cells["M4"].Formula = (workSheet.Cells["M4"].Formula == null) ? "=M" + i : workSheet.Cells["M4"].Formula + "+M" + i;
                    workSheet.Cells["N4"].Formula = (workSheet.Cells["N4"].Formula == null) ? "=N" + i : workSheet.Cells["N4"].Formula + "+N" + i;

                    workSheet.Cells.CreateRange("B" + i, "K" + i).ApplyStyle(styleSoucet, flag);
                    workSheet.Cells.CreateRange("M" + i, "O" + i).ApplyStyle(styleSoucet, flag);
                    i = i + 2;
                    workSheet.Cells.CreateRange("B3", "K" + (i - 2)).SetOutlineBorders(CellBorderType.Medium, System.Drawing.Color.Black);
                    workSheet.Cells.CreateRange("M3", "O" + (i - 2)).SetOutlineBorders(CellBorderType.Medium, System.Drawing.Color.Black);
                }
                // The new-items section starts three rows further down. Because i only grows once
                // items are written, the check i == iPom below is true only for the first new
                // item.
                i = i + 3;
                iPom = i;

                // New items (nova_pol = 1) of this change, in the same sort order as the existing
                // items but without Díl grouping.
                DataRow[] polozkyNova = dataSet.Tables["PolozkyVsechny"].Select("nova_pol = 1 and k_dodatek =" + dr["kod"], "znackaSD, por_cislo ASC");
                foreach (DataRow drPNova in polozkyNova)
                {
                    //kontrola jestli je naplněn název sekci
                    if (i == iPom)
                    {
                        // Section header: "Nové položky" in bold, two rows above the first new
                        // item, and the row in between styled as a Díl band. The band row also
                        // becomes the top of the section's outline.
                        workSheet.Cells["C" + (i - 2)].Value = "Nové položky";
                        Aspose.Cells.Style style = workSheet.Cells["C" + (i - 2)].GetStyle();
                        style.Font.IsBold = true;
                        style.Font.Name = font;
                        workSheet.Cells["C" + (i - 2)].SetStyle(style, flag);
                        workSheet.Cells.CreateRange("B" + (i - 1), "K" + (i - 1)).ApplyStyle(styleNazevDil, flag);
                        workSheet.Cells.CreateRange("M" + (i - 1), "O" + (i - 1)).ApplyStyle(styleNazevDil, flag);
                    }

                    //kontrola jestli je poř. číslo v DZ duplicitní - pokud ano modrá barva, jinak červená s výběrem DZ
                    if (Convert.ToInt32(drPNova["jsou_duplicity"]) == 1)
                    {
                        obsah.Font.Color = System.Drawing.Color.FromArgb(0, 112, 192);
                        obsah.HorizontalAlignment = TextAlignmentType.Left;
                        workSheet.Cells["D" + i].Value = drPNova["dz"];
                        workSheet.Cells["D" + i].SetStyle(obsah, flag);
                    }
                    else
                    {
                        
                        obsah.Font.Color = System.Drawing.Color.Red;
                        obsah.HorizontalAlignment = TextAlignmentType.Left;
                        workSheet.Cells["D" + i].Value = drPNova["dz"];

                        // The combo box is anchored at zero-based row i - 1, column 3 (cell D of
                        // this row), 17 high and 64 wide. It lists X1 to X(index1 - 1), the DZ
                        // values written at the top of the sheet, and is linked to D of this row.
                        Aspose.Cells.Drawing.ComboBox dropDown = workSheet.Shapes.AddComboBox(i - 1, 0, 3, 0, 17, 64);
                        dropDown.Font.Color = System.Drawing.Color.Red;
                        dropDown.InputRange = "X" + 1 + ":X" + (index1 - 1);
                        dropDown.LinkedCell = "D" + i;
                        // selectedindex counts the drZav rows before the first one whose trimmed
                        // dz equals this item's dz; a match in the third row gives 2. drZav was
                        // written to column X in the same order, so the index points at the same
                        // value in the dropdown list.
                        int selectedindex = 0;
                        foreach (DataRow drZa in drZav)
                        {
                            if (drZa["dz"].ToString().TrimEnd() == drPNova["dz"].ToString().TrimEnd()) { break; }
                            selectedindex++;
                        }
                        dropDown.SelectedIndex = selectedindex;
                    }

                    workSheet.Cells["B" + i].Value = drPNova["por_cislo"].ToString();
                    obsah.HorizontalAlignment = TextAlignmentType.Center;
                    workSheet.Cells["B" + i].SetStyle(obsah, flag);

                    workSheet.Cells["C" + i].Value = drPNova["zn_pol"];
                    obsah.HorizontalAlignment = TextAlignmentType.Left;
                    workSheet.Cells["C" + i].SetStyle(obsah, flag);

                    workSheet.Cells["E" + i].Value = drPNova["nz_pol"];
                    workSheet.Cells["E" + i].SetStyle(obsah, flag);

                    workSheet.Cells["F" + i].Value = drPNova["znacka_mj"];
                    obsah.HorizontalAlignment = TextAlignmentType.Center;
                    workSheet.Cells["F" + i].SetStyle(obsah, flag);

                    workSheet.Cells["G" + i].Value = drPNova["mn_puv"];
                    obsah.Custom = formatMnozstviSoucet;
                    workSheet.Cells["G" + i].SetStyle(obsah, flag);

                    workSheet.Cells["H" + i].Value = drPNova["mn_dod"];
                    workSheet.Cells["H" + i].SetStyle(obsah, flag);

                    // Quantity and price formulas follow the same rules as for the existing items.
                    workSheet.Cells["I" + i].Formula = " = G" + i + " + H" + i;
                    workSheet.Cells["I" + i].SetStyle(obsah, flag);

                    workSheet.Cells["J" + i].Value = drPNova["joc"];
                    obsah.Custom = formatJednotkovaCena;
                    workSheet.Cells["J" + i].SetStyle(obsah, flag);

                    workSheet.Cells["K" + i].Formula = " =round((round(G" + i + "," + ZaokrouhliMnozstvi + ") * round( J" + i + ", " + ZaokrouhliJOC + "))," + ZaokrouhliOCCelkovu + ")";
                    obsah.Custom = formatMnozstvi;
                    obsah.HorizontalAlignment = TextAlignmentType.Right;
                    workSheet.Cells["K" + i].SetStyle(obsah, flag);

                    workSheet.Cells["M" + i].Formula = " =round(if(round(H" + i + ", " + ZaokrouhliMnozstvi + ")*round(J" + i + "," + ZaokrouhliJOC + ")>0,H" + i + "*J" + i + ",0), " + ZaokrouhliOCCelkovu + ")";
                    workSheet.Cells["M" + i].SetStyle(obsah, flag);

                    workSheet.Cells["N" + i].Formula = " =round(ABS(if(round(H" + i + ", " + ZaokrouhliMnozstvi + ")*round(J" + i + "," + ZaokrouhliJOC + ")<0,H" + i + "*J" + i + ",0)), " + ZaokrouhliOCCelkovu + ")";
                    workSheet.Cells["N" + i].SetStyle(obsah, flag);

                    workSheet.Cells["O" + i].Formula = "=K" + i + "+M" + i + "-N" + i;
                    workSheet.Cells["O" + i].SetStyle(obsah, flag);

                    //Oznaceni prace
                    if (Convert.ToDecimal(drPNova["mn_dod"]) > 0)
                    {
                        this.wsZatrideni2.Cells[this.radekZatrideni2, Convert.ToInt32(this.htSkupinyPoradi[drPNova["kod_sk"]]) + 2].Formula = this.wsZatrideni2.Cells[this.radekZatrideni2, Convert.ToInt32(this.htSkupinyPoradi[drPNova["kod_sk"]]) + 2].Formula == null ? "='" + nazevListu + "'!M" + i : this.wsZatrideni2.Cells[this.radekZatrideni2, Convert.ToInt32(this.htSkupinyPoradi[drPNova["kod_sk"]]) + 2].Formula + "+'" + nazevListu + "'!M" + i;
                        this.wsZatrideni2.Cells[this.radekZatrideni2, Convert.ToInt32(this.htSkupinyPoradi[drPNova["kod_sk"]]) + 2].SetStyle(StyleZatrideni2, flag);
                    }
                    
                    else if (Convert.ToDecimal(drPNova["mn_dod"]) != 0)
                    {
                        this.wsZatrideni2.Cells[this.radekZatrideni2, Convert.ToInt32(this.htSkupinyPoradi[drPNova["kod_sk"]]) + 2 + this.PrvniPismenoMenePrace].Formula = this.wsZatrideni2.Cells[this.radekZatrideni2, Convert.ToInt32(this.htSkupinyPoradi[drPNova["kod_sk"]]) + 2 + this.PrvniPismenoMenePrace].Formula == null ? "='" + nazevListu + "'!N" + i : this.wsZatrideni2.Cells[this.radekZatrideni2, Convert.ToInt32(this.htSkupinyPoradi[drPNova["kod_sk"]]) + 2 + this.PrvniPismenoMenePrace].Formula + "+'" + nazevListu + "'!N" + i;
                    }

                    i++;

                    // A non-empty vymera adds an italic row under the item, in column E.
                    // AutoFitRow takes the zero-based index, so i - 1 is this row. Italic is
                    // switched off again so the next item is not italic.
                    if (drPNova["vymera"].ToString().TrimEnd() != string.Empty)
                    { 
                        obsah.Font.Color = System.Drawing.Color.Black;
                        obsah.Font.IsItalic = true;
                        obsah.HorizontalAlignment = TextAlignmentType.Left;
                        workSheet.Cells["E" + i].Value = drPNova["vymera"].ToString();
                        workSheet.Cells["E" + i].SetStyle(obsah, flag);
                        workSheet.AutoFitRow(i - 1);
                        obsah.Font.Color = System.Drawing.Color.Black;
                        obsah.Font.IsItalic = false;
                        i++;
                    }
                }

                // Closes the section with a band row, then a "Součet" row that sums iPom to i - 2,
                // skipping the band. The totals are added to M4 and N4, and the outlines run from
                // the band above the first new item (iPom - 1) down to the Součet row.
                if (polozkyNova.Length != 0)
                {
                    workSheet.Cells.CreateRange("B" + i, "K" + i).ApplyStyle(styleNazevDil, flag);
                    workSheet.Cells.CreateRange("M" + i, "O" + i).ApplyStyle(styleNazevDil, flag);
                    i++;

                    workSheet.Cells["B" + i].Value = "Součet";
                    workSheet.Cells["K" + i].Formula = "=SUM(K" + iPom + ":K" + (i - 2) + ")";
                    workSheet.Cells["M" + i].Formula = "=SUM(M" + iPom + ":M" + (i - 2) + ")";
                    workSheet.Cells["N" + i].Formula = "=SUM(N" + iPom + ":N" + (i - 2) + ")";
                    workSheet.Cells["O" + i].Formula = "=SUM(O" + iPom + ":O" + (i - 2) + ")";

                    workSheet.Cells["M4"].Formula = (workSheet.Cells["M4"].Formula == null) ? "=M" + i : workSheet.Cells["M4"].Formula + "+M" + i;
                    workSheet.Cells["N4"].Formula = (workSheet.Cells["N4"].Formula == null) ? "=N" + i : workSheet.Cells["N4"].Formula + "+N" + i;

                    workSheet.Cells.CreateRange("B" + i, "K" + i).ApplyStyle(styleSoucet, flag);
                    workSheet.Cells.CreateRange("M" + i, "O" + i).ApplyStyle(styleSoucet, flag);
                    workSheet.Cells.CreateRange("B" + (iPom - 1), "K" + i).SetOutlineBorders(CellBorderType.Medium, System.Drawing.Color.Black);
                    workSheet.Cells.CreateRange("M" + (iPom - 1), "O" + i).SetOutlineBorders(CellBorderType.Medium, System.Drawing.Color.Black);

                }

                // The Zatřidění2 row advances once per change, after every item formula for this
                // change has been appended to it.
                radekZmenVybran++;
                this.radekZatrideni2++;

                //워크시트 세팅
                workSheet.Cells.Columns[1].Width = 5;
                workSheet.Cells.Columns[2].Width = 7;
                workSheet.Cells.Columns[3].Width = 13;
                workSheet.Cells.Columns[4].Width = 48;
                workSheet.Cells.Columns[5].Width = 8;
                workSheet.Cells.Columns[6].Width = 15;
                workSheet.Cells.Columns[7].Width = 15;
                workSheet.Cells.Columns[8].Width = 15;
                workSheet.Cells.Columns[9].Width = 18;
                workSheet.Cells.Columns[10].Width = 25;
                workSheet.Cells.Columns[11].Width = 4;
                workSheet.Cells.Columns[12].Width = 25;
                workSheet.Cells.Columns[13].Width = 25;
                workSheet.Cells.Columns[14].Width = 25;


                // Prints on landscape A4, scaled to fit on one page in both directions.
                workSheet.PageSetup.Orientation = PageOrientationType.Landscape;
                workSheet.PageSetup.PaperSize = PaperSizeType.PaperA4;
                workSheet.PageSetup.FitToPagesTall = 1;
                workSheet.PageSetup.FitToPagesWide = 1;

            }
            /////////////////
            //Zatřídění1
            /////////////////

            this.wsZatrideni1.Cells["B" + this.radekZatrideni1].Value = "Celkem:";
            // Totals row below the last change row. Each column sums from row 8 down to the row
            // above, so every row written for the changes is included.
            this.wsZatrideni1.Cells["D" + this.radekZatrideni1].Formula = "=SUM(D8:D" + (this.radekZatrideni1 - 1) + ")";
            this.wsZatrideni1.Cells["E" + this.radekZatrideni1].Formula = "=SUM(E8:E" + (this.radekZatrideni1 - 1) + ")";
            this.wsZatrideni1.Cells["F" + this.radekZatrideni1].Formula = "=SUM(F8:F" + (this.radekZatrideni1 - 1) + ")";
            this.wsZatrideni1.Cells["G" + this.radekZatrideni1].Formula = "=SUM(G8:G" + (this.radekZatrideni1 - 1) + ")";

            // Saves only when a folder is given, as path\znacka.Xlsx. Any failure while saving is
            // caught and reported in a message box with a resource string, and the method then
            // returns normally.
            if(path != string.Empty)
            {
                try
                {
                    AsposeBook.Save($"{path}\\{znacka}.Xlsx", new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Xlsx));
                }
                catch 
                {
                    MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

               
            }
        }
    }
}
