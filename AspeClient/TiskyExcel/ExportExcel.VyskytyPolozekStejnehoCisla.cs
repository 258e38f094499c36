/*
 * Builds a one-sheet, landscape Aspose.Cells workbook that lists budget item rows grouped by item
 * number, or by number plus variant. Each group has a header row, detail rows and a "Celkem za
 * stavbu" total row. ExportToExcel367ST reads number formats and filter settings from row 0 of
 * ZakazkaVarianta and Parametry and draws a title block. It then walks a sorted DataView of
 * PolozkyRozpoctu, looking up StavebniDily for each row and, when cerpani_dodatku is set,
 * PolozkyDodatku. The result stays in the shared AsposeBook and wsRekapitulace members; nothing is
 * saved here.
 */
using Aspose.Cells;
using AspeClient.modulAspe;
using System;
using System.Data;

namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {
        /// <summary>
        /// Expects dataSet to hold ZakazkaVarianta, Parametry, PolozkyRozpoctu and StavebniDily,
        /// plus PolozkyDodatku when cerpani_dodatku is true; only row 0 of ZakazkaVarianta and of
        /// Parametry is read. Whatever AsposeBook held before is replaced by a new workbook.
        /// </summary>
        public void ExportToExcel367ST(DataSet dataSet)
        {
            // A decimal count of 1 to 6 picks a pattern with that many zeros after the point; 0, a
            // negative value or anything above 6 keeps the integer pattern. For example
            // pocet_des_jedn_oc_pr = 2 gives "### ### ### ##0.00". This pattern is applied to the
            // unit price column H.
            string celkemFormat = "### ### ### ##0";
            int pocetDesJednOcPr = Convert.ToInt32(dataSet.Tables["ZakazkaVarianta"].Rows[0]["pocet_des_jedn_oc_pr"]);
            if (pocetDesJednOcPr == 1)
            {
                celkemFormat = "### ### ### ##0.0";
            }
            if (pocetDesJednOcPr == 2)
            {
                celkemFormat = "### ### ### ##0.00";
            }
            if (pocetDesJednOcPr == 3)
            {
                celkemFormat = "### ### ### ##0.000";
            }
            if (pocetDesJednOcPr == 4)
            {
                celkemFormat = "### ### ### ##0.0000";
            }
            if (pocetDesJednOcPr == 5)
            {
                celkemFormat = "### ### ### ##0.00000";
            }
            if (pocetDesJednOcPr == 6)
            {
                celkemFormat = "### ### ### ##0.000000";
            }

            // Same decimal-count mapping, driven by pocet_des_mnoz_pr; this pattern goes on the
            // quantity column G in detail, subtotal and total rows.
            string jednaCenaFormat = "### ### ### ##0";
            int pocetDesMnozPr = Convert.ToInt32(dataSet.Tables["ZakazkaVarianta"].Rows[0]["pocet_des_mnoz_pr"]);
            if (pocetDesMnozPr == 1)
            {
                jednaCenaFormat = "### ### ### ##0.0";
            }
            if (pocetDesMnozPr == 2)
            {
                jednaCenaFormat = "### ### ### ##0.00";
            }
            if (pocetDesMnozPr == 3)
            {
                jednaCenaFormat = "### ### ### ##0.000";
            }
            if (pocetDesMnozPr == 4)
            {
                jednaCenaFormat = "### ### ### ##0.0000";
            }
            if (pocetDesMnozPr == 5)
            {
                jednaCenaFormat = "### ### ### ##0.00000";
            }
            if (pocetDesMnozPr == 6)
            {
                jednaCenaFormat = "### ### ### ##0.000000";
            }

            // Driven by pocet_des_celk_oc_pr and applied to price column I. The same count is
            // passed to Round5 when an amendment row's price is computed further down.
            string celkemCenaFormat = "### ### ### ##0";
            int pocetDesCelkOcPr = Convert.ToInt32(dataSet.Tables["ZakazkaVarianta"].Rows[0]["pocet_des_celk_oc_pr"]);
            if (pocetDesCelkOcPr == 1)
            {
                celkemCenaFormat = "### ### ### ##0.0";
            }
            if (pocetDesCelkOcPr == 2)
            {
                celkemCenaFormat = "### ### ### ##0.00";
            }
            if (pocetDesCelkOcPr == 3)
            {
                celkemCenaFormat = "### ### ### ##0.000";
            }
            if (pocetDesCelkOcPr == 4)
            {
                celkemCenaFormat = "### ### ### ##0.0000";
            }
            if (pocetDesCelkOcPr == 5)
            {
                celkemCenaFormat = "### ### ### ##0.00000";
            }
            if (pocetDesCelkOcPr == 6)
            {
                celkemCenaFormat = "### ### ### ##0.000000";
            }

            // Driven by pocet_des_celk_oc_pr_cerp and applied to column J, the column under the
            // "fakturace (doposud)" heading.
            string celkemCenaCerpFormat = "### ### ### ##0";
            int pocetDesCelkOcPrCerp = Convert.ToInt32(dataSet.Tables["ZakazkaVarianta"].Rows[0]["pocet_des_celk_oc_pr_cerp"]);
            if (pocetDesCelkOcPrCerp == 1)
            {
                celkemCenaCerpFormat = "### ### ### ##0.0";
            }
            if (pocetDesCelkOcPrCerp == 2)
            {
                celkemCenaCerpFormat = "### ### ### ##0.00";
            }
            if (pocetDesCelkOcPrCerp == 3)
            {
                celkemCenaCerpFormat = "### ### ### ##0.000";
            }
            if (pocetDesCelkOcPrCerp == 4)
            {
                celkemCenaCerpFormat = "### ### ### ##0.0000";
            }
            if (pocetDesCelkOcPrCerp == 5)
            {
                celkemCenaCerpFormat = "### ### ### ##0.00000";
            }
            if (pocetDesCelkOcPrCerp == 6)
            {
                celkemCenaCerpFormat = "### ### ### ##0.000000";
            }

            // Bold 9 pt centred style used for the "Aspe" label and the report code in column B.
            Style zahlaviTabulkyPolozek = new Style();
            zahlaviTabulkyPolozek.Font.Size = 9;
            zahlaviTabulkyPolozek.Font.IsBold = true;
            zahlaviTabulkyPolozek.HorizontalAlignment = TextAlignmentType.Center;
            zahlaviTabulkyPolozek.Font.Name = "Arial";
            zahlaviTabulkyPolozek.Pattern = BackgroundType.Solid;
            zahlaviTabulkyPolozek.VerticalAlignment = TextAlignmentType.Center;

            // Used for the merged subtitle rows: item range, price interval, fixed-price note and
            // unit list.
            Style podbarveni = new Style();
            podbarveni.Font.Size = 11;
            podbarveni.Font.IsBold = false;
            podbarveni.HorizontalAlignment = TextAlignmentType.Center;
            podbarveni.Font.Name = "Arial";
            podbarveni.Pattern = BackgroundType.Solid;
            podbarveni.VerticalAlignment = TextAlignmentType.Center;

            // hlavni and hlavni2 differ only in horizontal alignment: hlavni (left) is used for
            // the Stavba line, hlavni2 (centred) for the report title.
            Style hlavni = new Style();
            hlavni.Font.Size = 12;
            hlavni.Font.IsBold = true;
            hlavni.HorizontalAlignment = TextAlignmentType.Left;
            hlavni.Font.Name = "Arial";
            hlavni.IsTextWrapped = true;
            hlavni.VerticalAlignment = TextAlignmentType.Top;

            Style hlavni2 = new Style();
            hlavni2.Font.Size = 12;
            hlavni2.Font.IsBold = true;
            hlavni2.HorizontalAlignment = TextAlignmentType.Center;
            hlavni2.Font.Name = "Arial";
            hlavni2.IsTextWrapped = true;
            hlavni2.VerticalAlignment = TextAlignmentType.Top;

            Style celkemSazba = new Style();
            celkemSazba.Font.Size = 11;
            celkemSazba.Font.IsBold = true;
            celkemSazba.HorizontalAlignment = TextAlignmentType.Right;
            celkemSazba.Font.Name = "Arial";
            celkemSazba.Pattern = BackgroundType.Solid;
            celkemSazba.VerticalAlignment = TextAlignmentType.Center;

            // Bold, wrapped 9 pt style applied to each merged "Položka:" group header.
            Style normal = new Style();
            normal.Font.Size = 9;
            normal.HorizontalAlignment = TextAlignmentType.Left;
            normal.Font.Name = "Arial";
            normal.IsTextWrapped = true;
            normal.Font.IsBold = true;

            Style jedPol = new Style();
            jedPol.Font.Size = 9;
            jedPol.HorizontalAlignment = TextAlignmentType.Left;
            jedPol.Font.Name = "Arial";

            Style cisla = new Style();
            cisla.Font.Size = 8;
            cisla.HorizontalAlignment = TextAlignmentType.Center;
            cisla.Font.Name = "Arial";
            cisla.IsTextWrapped = true;
            cisla.VerticalAlignment = TextAlignmentType.Center;

            Style cisla2 = new Style();
            cisla2.Font.Size = 9;
            cisla2.HorizontalAlignment = TextAlignmentType.Center;
            cisla2.Font.Name = "Arial";

            // zkratka styles the left-aligned text cells of data rows. zkratkaC is its
            // right-aligned counterpart for numbers, and its Custom format is reassigned before
            // every numeric ApplyStyle. zkratkaCV centres both ways and is used for the column
            // headings.
            Style zkratka = new Style();
            zkratka.Font.Size = 9;
            zkratka.HorizontalAlignment = TextAlignmentType.Left;
            zkratka.Font.Name = "Arial";
            zkratka.IsTextWrapped = true;
            zkratka.VerticalAlignment = TextAlignmentType.Top;

            Style zkratkaC = new Style();
            zkratkaC.Font.Size = 9;
            zkratkaC.HorizontalAlignment = TextAlignmentType.Right;
            zkratkaC.Font.Name = "Arial";
            zkratkaC.IsTextWrapped = true;
            zkratkaC.VerticalAlignment = TextAlignmentType.Top;

            Style zkratkaCV = new Style();
            zkratkaCV.Font.Size = 9;
            zkratkaCV.HorizontalAlignment = TextAlignmentType.Center;
            zkratkaCV.Font.Name = "Arial";
            zkratkaCV.IsTextWrapped = true;
            zkratkaCV.VerticalAlignment = TextAlignmentType.Center;

            // Clearing the new workbook's sheets and adding one makes the report sheet index 0,
            // which wsRekapitulace is taken from, and leaves the logo as its only picture,
            // Pictures[0].
            AsposeBook = new Aspose.Cells.Workbook();
            AsposeBook.Worksheets.Clear();

            // With All set, every ApplyStyle call below applies all attributes of the given style
            // to the range, including its Custom number format.
            StyleFlag allAttrs = new StyleFlag();
            allAttrs.All = true;

            // row is a 1-based Excel row number used in A1 references such as "B" + row; where the
            // 0-based Rows collection or GroupRows is indexed, offsets like row - 1 convert it.
            int row = 1;

            // Konfig záhlaví listu rozpočtu
            AsposeBook.Worksheets.Add();
            // wsRekapitulace and AsposeBook are members shared with the rest of the partial class;
            // after this method they hold the finished sheet.
            wsRekapitulace = AsposeBook.Worksheets[0];
            wsRekapitulace.Name = "Výskyty položek stejného čísla";
            row = 1;

            // Runs before Pictures.Add, which inserts logoASPE at the top-left cell; the picture
            // is then sized to 60 by 16 and column A is narrowed to width 2.
            Nastav_logo_ASPE(nazevLogo_mini);

            wsRekapitulace.IsGridlinesVisible = false;
            wsRekapitulace.Pictures.Add(0, 0, logoASPE);
            wsRekapitulace.Pictures[0].Height = 16;
            wsRekapitulace.PageSetup.Orientation = PageOrientationType.Landscape;
            wsRekapitulace.Pictures[0].Width = 60;
            wsRekapitulace.Cells.Columns[0].Width = 2;
            wsRekapitulace.Cells.Rows[0].Height = 15;
            // Cells[0, row] with row = 1 is row index 0, column index 1, which is the same cell B1
            // that the next line styles.
            wsRekapitulace.Cells[0, row].PutValue(" Aspe");
            wsRekapitulace.Cells["B" + row].SetStyle(zahlaviTabulkyPolozek);

            // A medium bottom border across A1:K1 draws a rule under the first header line.
            Aspose.Cells.Range pruh = wsRekapitulace.Cells.CreateRange("A" + row, "K" + row);
            pruh.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            row++;

            // The report code goes on row 2 and the title on row 3; the title is merged across
            // B:K.
            wsRekapitulace.Cells["B" + row].PutValue("3.6.7");
            wsRekapitulace.Cells["B" + row].SetStyle(zahlaviTabulkyPolozek);
            row++;

            wsRekapitulace.Cells["B" + row].PutValue("Výskyty položek stejného čísla");
            Aspose.Cells.Range hlavicka = wsRekapitulace.Cells.CreateRange("B" + row, "K" + row);
            hlavicka.Merge();
            // Rows is 0-based, so Rows[row - 1] is the 1-based row currently being written.
            wsRekapitulace.Cells.Rows[row - 1].Height = 20.25;
            hlavicka.ApplyStyle(hlavni2, allAttrs);
            row++;

            // When both upper bounds are "*", the report covers a single item and shows only the
            // lower bound as znacka.varianta; otherwise it shows the from/to range.
            if (dataSet.Tables["Parametry"].Rows[0]["znacka_do"].ToString() == "*" && dataSet.Tables["Parametry"].Rows[0]["varianta_do"].ToString() == "*")
            {
                wsRekapitulace.Cells["B" + row].PutValue("Položky: " + dataSet.Tables["Parametry"].Rows[0]["znacka_od"].ToString() + "." + dataSet.Tables["Parametry"].Rows[0]["varianta_od"].ToString());
            }
            else
            {
                wsRekapitulace.Cells["B" + row].PutValue("od Položky: " + dataSet.Tables["Parametry"].Rows[0]["znacka_od"].ToString() + "." + dataSet.Tables["Parametry"].Rows[0]["varianta_od"].ToString()
                                    + " do Položky: " + dataSet.Tables["Parametry"].Rows[0]["znacka_do"].ToString() + "." + dataSet.Tables["Parametry"].Rows[0]["varianta_do"].ToString());
            }
            Aspose.Cells.Range podnadpisPrace = wsRekapitulace.Cells.CreateRange("B" + row, "K" + row);
            podnadpisPrace.ApplyStyle(podbarveni, allAttrs);
            podnadpisPrace.Merge();
            podnadpisPrace.RowHeight = 30;
            row++;

            // Flags are compared as strings, so only the exact text "true" adds this line.
            // Ceny_v_intervalech must hold a boxed int for the (int) unboxing cast. A value of 0
            // words the interval as a unit price, 1 as the price of one occurrence, and any other
            // value as the price of the whole occurrence.
            if (dataSet.Tables["Parametry"].Rows[0]["Tisk_v_intervalech"].ToString() == "true")
            {
                string interval = dataSet.Tables["Parametry"].Rows[0]["Ceny_od"].ToString() + " - " + dataSet.Tables["Parametry"].Rows[0]["Ceny_do"].ToString();
                if ((int)dataSet.Tables["Parametry"].Rows[0]["Ceny_v_intervalech"] == 0)
                {
                    wsRekapitulace.Cells["B" + row].PutValue("Jednotková cena se pohybuje v intervalu " + interval);
                }
                else
                {
                    if ((int)dataSet.Tables["Parametry"].Rows[0]["Ceny_v_intervalech"] == 1)
                    {
                        wsRekapitulace.Cells["B" + row].PutValue("Celková cena za jeden výskyt položky se pohybuje v intervalu " + interval);
                    }
                    else
                    {
                        wsRekapitulace.Cells["B" + row].PutValue("Celková cena celého výskytu položky se pohybuje v intervalu " + interval);
                    }
                }
                Aspose.Cells.Range podnadpisPrace3 = wsRekapitulace.Cells.CreateRange("B" + row, "K" + row);
                podnadpisPrace3.ApplyStyle(podbarveni, allAttrs);
                podnadpisPrace3.Merge();
                row++;
            }

            // Added only when Tisk_jen_fixni reads exactly "1".
            if (dataSet.Tables["Parametry"].Rows[0]["Tisk_jen_fixni"].ToString() == "1")
            {
                wsRekapitulace.Cells["B" + row].PutValue("Zobrazovány pouze fixní ceny");
                Aspose.Cells.Range podnadpisPrace1 = wsRekapitulace.Cells.CreateRange("B" + row, "K" + row);
                podnadpisPrace1.ApplyStyle(podbarveni, allAttrs);
                podnadpisPrace1.Merge();
                row++;
            }

            // A DBNull or empty SeznamMJ gives an empty string here, so the measure-unit line is
            // skipped.
            if (dataSet.Tables["Parametry"].Rows[0]["SeznamMJ"].ToString().Length != 0)
            {
                wsRekapitulace.Cells["B" + row].PutValue("S měrnou jednotkou: " + dataSet.Tables["Parametry"].Rows[0]["SeznamMJ"].ToString());
                Aspose.Cells.Range podnadpisPrace2 = wsRekapitulace.Cells.CreateRange("B" + row, "K" + row);
                podnadpisPrace2.ApplyStyle(podbarveni, allAttrs);
                podnadpisPrace2.Merge();
                row++;
            }

            // The Stavba line joins znacka_zak and nazev_zak with " - ", merged across B:K with a
            // 21-point row.
            wsRekapitulace.Cells["B" + row].PutValue("Stavba: " + dataSet.Tables["ZakazkaVarianta"].Rows[0]["znacka_zak"] + " - " + dataSet.Tables["ZakazkaVarianta"].Rows[0]["nazev_zak"]);
            Aspose.Cells.Range podnadpisPrace22 = wsRekapitulace.Cells.CreateRange("B" + row, "K" + row);
            podnadpisPrace22.Merge();
            podnadpisPrace22.ApplyStyle(hlavni, allAttrs);
            wsRekapitulace.Cells.Rows[row - 1].Height = 21;
            row++;

            // This label sits one row above the column headings and spans J:K, over the two
            // invoicing columns "z ceny" and "v %".
            wsRekapitulace.Cells["J" + row].PutValue("fakturace (doposud)");
            Aspose.Cells.Range podnadpisPrace23 = wsRekapitulace.Cells.CreateRange("J" + row, "K" + row);
            podnadpisPrace23.Merge();
            podnadpisPrace23.ApplyStyle(zkratkaCV, allAttrs);
            row++;

            //Konec konfigu záhlaví
            wsRekapitulace.Cells["B" + row].PutValue("Objektová cesta");
            // Every heading cell gets zkratkaCV, which wraps text, so the "\n" in the D and H
            // headings splits them over two lines; the currency label comes from ASPEmena.
            wsRekapitulace.Cells.CreateRange("B" + row, "B" + row).ApplyStyle(zkratkaCV, allAttrs);
            wsRekapitulace.Cells["C" + row].PutValue("Stav.díl");
            wsRekapitulace.Cells.CreateRange("C" + row, "C" + row).ApplyStyle(zkratkaCV, allAttrs);
            wsRekapitulace.Cells["D" + row].PutValue("Pův.rozp./\nZBV");
            wsRekapitulace.Cells.CreateRange("D" + row, "D" + row).ApplyStyle(zkratkaCV, allAttrs);
            if (dataSet.Tables["Parametry"].Rows[0]["Kontrola_varianty"].ToString() == "true")
            {
                wsRekapitulace.Cells["E" + row].PutValue("Název položky");
            }
            else
            {
                wsRekapitulace.Cells["E" + row].PutValue("Název položky");
            }
            wsRekapitulace.Cells.CreateRange("E" + row, "E" + row).ApplyStyle(zkratkaCV, allAttrs);
            wsRekapitulace.Cells["F" + row].PutValue("MJ");
            wsRekapitulace.Cells.CreateRange("F" + row, "F" + row).ApplyStyle(zkratkaCV, allAttrs);
            wsRekapitulace.Cells["G" + row].PutValue("množství");
            wsRekapitulace.Cells.CreateRange("G" + row, "G" + row).ApplyStyle(zkratkaCV, allAttrs);
            wsRekapitulace.Cells["H" + row].PutValue("jedn.cena" + "\n[" + dataSet.Tables["Parametry"].Rows[0]["ASPEmena"] + "]");
            wsRekapitulace.Cells.CreateRange("H" + row, "H" + row).ApplyStyle(zkratkaCV, allAttrs);
            wsRekapitulace.Cells["I" + row].PutValue("cena" + "[" + dataSet.Tables["Parametry"].Rows[0]["ASPEmena"] + "]");
            wsRekapitulace.Cells.CreateRange("I" + row, "I" + row).ApplyStyle(zkratkaCV, allAttrs);
            wsRekapitulace.Cells["J" + row].PutValue("z ceny" + "[" + dataSet.Tables["Parametry"].Rows[0]["ASPEmena"] + "]");
            wsRekapitulace.Cells.CreateRange("J" + row, "J" + row).ApplyStyle(zkratkaCV, allAttrs);
            wsRekapitulace.Cells["K" + row].PutValue("v %");
            wsRekapitulace.Cells.CreateRange("K" + row, "K" + row).ApplyStyle(zkratkaCV, allAttrs);
            // A medium bottom border under B:K separates the headings from the data.
            wsRekapitulace.Cells.CreateRange("B" + row, "K" + row).SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            wsRekapitulace.Cells.Rows[row - 1].Height = 22.5;
            row++;

            // zacatekTabulkyPolozek marks the first data row and is used again by AutoFitRow at
            // the end.
            int zacatekTabulkyPolozek = row;
            // The sort always starts with znacka, so rows of one item number are contiguous and
            // each group header is written once. Kontrola_varianty "false" together with
            // Setridit_podle "false" adds cena ascending. Any other Kontrola_varianty value adds
            // varianta ascending, which matches the znacka.varianta group key built in the loop.
            string sort = "znacka";
            if (dataSet.Tables["Parametry"].Rows[0]["Kontrola_varianty"].ToString() == "false")
            {
                if (dataSet.Tables["Parametry"].Rows[0]["Setridit_podle"].ToString() == "false")
                {
                    sort += ",cena ASC";
                }
            }
            else
            {
                sort += ", varianta  ASC";
            }

            // Only current rows with k_stav_dil greater than 0 are listed; each of them must find
            // its kod in StavebniDily further down.
            DataView dlkyOrdered = new DataView(dataSet.Tables["PolozkyRozpoctu"], "k_stav_dil>0", sort, DataViewRowState.CurrentRows);
            // cerpani_dodatku switches between two layouts. When false, each budget row is one
            // sheet row and group totals are SUM ranges. When true, each budget row is followed by
            // its amendment rows and a Celkem subtotal, and group totals add only those subtotal
            // cells.
            bool aktualizovaneDodatkem = Convert.ToBoolean(dataSet.Tables["ZakazkaVarianta"].Rows[0]["cerpani_dodatku"]);
            // varianta holds the key of the group being written and is null before the first row;
            // zacVarianty is that group's header row. The three "=" strings collect "+G12"-style
            // references to subtotal rows for the amendment layout and are reset after each group
            // total.
            string varianta = null;
            int zacVarianty = row;
            string objKUplnCenySNedokoncOC = "=";
            string objKCerpCenySOUpuvRozp = "=";
            string dokonCenaOCPlusdokonCenaDod = "=";
            foreach (DataRowView resource in dlkyOrdered)
            {
                string onepricerp = null;
                // The group key is znacka alone when Kontrola_varianty is "false", otherwise
                // znacka and varianta joined by a dot, e.g. znacka 123 with varianta 1 gives
                // "123.1".
                onepricerp = dataSet.Tables["Parametry"].Rows[0]["Kontrola_varianty"].ToString() == "false" ? resource["znacka"].ToString() : resource["znacka"].ToString() + "." + resource["varianta"].ToString();

                // A new key closes the previous group, if there is one, and writes a new header;
                // rows with the same key go straight to the detail part.
                if (varianta == null || (varianta != null && varianta != onepricerp))
                {
                    if (varianta != null)
                    {
                        // GroupRows takes 0-based indexes, so zacVarianty as an index is the
                        // 1-based row just below the header and row - 2 is the row just above this
                        // total. Only the detail rows collapse. For example, header in row 10,
                        // details in 11–14 and total in 15 gives GroupRows(10, 13).
                        wsRekapitulace.Cells.GroupRows(zacVarianty, row - 2, true);
                        wsRekapitulace.Cells["E" + row].PutValue("Celkem za stavbu ");
                        wsRekapitulace.Cells.CreateRange("E" + row, "E" + row).ApplyStyle(zkratka, allAttrs);
                        if (aktualizovaneDodatkem)
                        {
                            // In the amendment layout the total adds only the Celkem subtotals
                            // collected for the group, e.g. "=+G13+G17"; a range SUM would add the
                            // original and amendment rows as well as their subtotal.
                            wsRekapitulace.Cells["G" + row].Formula = objKUplnCenySNedokoncOC;
                        }
                        else
                        {
                            // Without amendments the group's detail rows are exactly zacVarianty +
                            // 1 through row - 1, so a SUM over that range gives the total.
                            wsRekapitulace.Cells["G" + row].Formula = "= SUM(G" + (zacVarianty + 1) + ":G" + (row - 1) + ")";
                        }
                        Aspose.Cells.Range mnozstviCelkem = wsRekapitulace.Cells.CreateRange("G" + row, "G" + row);
                        // zkratkaC.Custom is reassigned before each ApplyStyle so that G, I, J and
                        // K each get their own decimal pattern. After K it is set to "" so that
                        // the next use of zkratkaC does not carry a leftover format.
                        zkratkaC.Custom = jednaCenaFormat;
                        mnozstviCelkem.ApplyStyle(zkratkaC, allAttrs);

                        if (aktualizovaneDodatkem)
                        {
                            wsRekapitulace.Cells["I" + row].Formula = objKCerpCenySOUpuvRozp;
                        }
                        else
                        {
                            wsRekapitulace.Cells["I" + row].Formula = "= SUM(I" + (zacVarianty + 1) + ":I" + (row - 1) + ")";
                        }
                        Aspose.Cells.Range jedCenaCelkem = wsRekapitulace.Cells.CreateRange("I" + row, "I" + row);
                        zkratkaC.Custom = celkemCenaFormat;
                        jedCenaCelkem.ApplyStyle(zkratkaC, allAttrs);

                        if (aktualizovaneDodatkem)
                        {
                            wsRekapitulace.Cells["J" + row].Formula = dokonCenaOCPlusdokonCenaDod;
                        }
                        else
                        {
                            wsRekapitulace.Cells["J" + row].Formula = "= SUM(J" + (zacVarianty + 1) + ":J" + (row - 1) + ")";
                        }
                        Aspose.Cells.Range cenaCelkem = wsRekapitulace.Cells.CreateRange("J" + row, "J" + row);
                        zkratkaC.Custom = celkemCenaCerpFormat;
                        cenaCelkem.ApplyStyle(zkratkaC, allAttrs);

                        wsRekapitulace.Cells["K" + row].Formula = "= IF(I" + row + "=0,0,J" + row + "/I" + row + ")*100.00";
                        Aspose.Cells.Range cenaCelkemVProc = wsRekapitulace.Cells.CreateRange("K" + row, "K" + row);
                        zkratkaC.Custom = "### ### ### ##0.00";
                        cenaCelkemVProc.ApplyStyle(zkratkaC, allAttrs);
                        zkratkaC.Custom = "";
                        row++;
                        // The next group's header goes on the new row, so zacVarianty points at it
                        // and the reference lists start again from "=".
                        zacVarianty = row;
                        objKUplnCenySNedokoncOC = "=";
                        objKCerpCenySOUpuvRozp = "=";
                        dokonCenaOCPlusdokonCenaDod = "=";
                    }
                    // Header row for the group, merged across B:K in the bold normal style.
                    wsRekapitulace.Cells["B" + row].PutValue("Položka: " + onepricerp);
                    Aspose.Cells.Range odOddilu = wsRekapitulace.Cells.CreateRange("B" + row, "K" + row);
                    odOddilu.Merge();
                    odOddilu.ApplyStyle(normal, allAttrs);
                    row++;
                }

                // Select returns the StavebniDily rows whose kod equals k_stav_dil; indexing [0]
                // needs at least one match, otherwise an IndexOutOfRangeException is thrown. The
                // matching row's cesta_nadr and znacka fill columns B and C.
                DataRow nadrazOC = dataSet.Tables["StavebniDily"].Select("kod =" + resource["k_stav_dil"])[0];
                wsRekapitulace.Cells["B" + row].PutValue(nadrazOC["cesta_nadr"]);
                wsRekapitulace.Cells.CreateRange("B" + row, "B" + row).ApplyStyle(zkratka, allAttrs);
                wsRekapitulace.Cells["C" + row].PutValue(nadrazOC["znacka"]);
                wsRekapitulace.Cells.CreateRange("C" + row, "C" + row).ApplyStyle(zkratka, allAttrs);
                // This row shows the original budget values mnozstvi_puv and cena_puv; the Celkem
                // line of the amendment layout uses mnozstvi and cena instead.
                wsRekapitulace.Cells["D" + row].PutValue("pův.rozp.");
                wsRekapitulace.Cells.CreateRange("D" + row, "D" + row).ApplyStyle(zkratka, allAttrs);
                wsRekapitulace.Cells["E" + row].PutValue(resource["nazev"]);
                wsRekapitulace.Cells.CreateRange("E" + row, "E" + row).ApplyStyle(zkratka, allAttrs);
                wsRekapitulace.Cells["F" + row].PutValue(resource["mj"]);
                wsRekapitulace.Cells.CreateRange("F" + row, "F" + row).ApplyStyle(zkratka, allAttrs);
                wsRekapitulace.Cells["G" + row].PutValue(resource["mnozstvi_puv"]);
                Aspose.Cells.Range mnozstviRadek = wsRekapitulace.Cells.CreateRange("G" + row, "G" + row);
                zkratkaC.Custom = jednaCenaFormat;
                mnozstviRadek.ApplyStyle(zkratkaC, allAttrs);
                wsRekapitulace.Cells["H" + row].PutValue(resource["joc"]);
                Aspose.Cells.Range jedCenaRadek = wsRekapitulace.Cells.CreateRange("H" + row, "H" + row);
                zkratkaC.Custom = celkemFormat;
                jedCenaRadek.ApplyStyle(zkratkaC, allAttrs);
                wsRekapitulace.Cells["I" + row].PutValue(resource["cena_puv"]);
                Aspose.Cells.Range cenaRadek = wsRekapitulace.Cells.CreateRange("I" + row, "I" + row);
                zkratkaC.Custom = celkemCenaFormat;
                cenaRadek.ApplyStyle(zkratkaC, allAttrs);
                wsRekapitulace.Cells["J" + row].PutValue(resource["cerpana_cena_n"]);
                Aspose.Cells.Range cenaRadekSProc = wsRekapitulace.Cells.CreateRange("J" + row, "J" + row);
                zkratkaC.Custom = celkemCenaCerpFormat;
                cenaRadekSProc.ApplyStyle(zkratkaC, allAttrs);

                if (aktualizovaneDodatkem)
                {
                    wsRekapitulace.Cells["K" + row].Formula = "= IF(I" + row + "=0,0,J" + row + "/I" + row + "*100.00)";
                }
                else
                {
                    wsRekapitulace.Cells["K" + row].PutValue(resource["procento"]);
                }

                Aspose.Cells.Range cenaRadekSProc1 = wsRekapitulace.Cells.CreateRange("K" + row, "K" + row);
                zkratkaC.Custom = "### ### ### ##0.00";
                cenaRadekSProc1.ApplyStyle(zkratkaC, allAttrs);
                zkratkaC.Custom = "";
                row++;

                if (aktualizovaneDodatkem)
                {
                    // Amendment rows for this budget row are matched on rp_kod; if there are none,
                    // no rows are written here but the Celkem line still follows.
                    DataRow[] polDodatku = dataSet.Tables["PolozkyDodatku"].Select("rp_kod =" + resource["rp_kod"].ToString());
                    foreach (DataRow polozkaDodatku in polDodatku)
                    {
                        wsRekapitulace.Cells["B" + row].PutValue(nadrazOC["cesta_nadr"]);
                        wsRekapitulace.Cells.CreateRange("B" + row, "B" + row).ApplyStyle(zkratka, allAttrs);
                        wsRekapitulace.Cells["C" + row].PutValue(nadrazOC["znacka"]);
                        wsRekapitulace.Cells.CreateRange("C" + row, "C" + row).ApplyStyle(zkratka, allAttrs);
                        // Column D shows the amendment's dod_znacka where the original row shows
                        // "pův.rozp.".
                        wsRekapitulace.Cells["D" + row].PutValue(polozkaDodatku["dod_znacka"]);
                        wsRekapitulace.Cells.CreateRange("D" + row, "D" + row).ApplyStyle(zkratka, allAttrs);
                        wsRekapitulace.Cells["E" + row].PutValue(resource["nazev"]);
                        wsRekapitulace.Cells.CreateRange("E" + row, "E" + row).ApplyStyle(zkratka, allAttrs);
                        wsRekapitulace.Cells["F" + row].PutValue(resource["mj"]);
                        wsRekapitulace.Cells.CreateRange("F" + row, "F" + row).ApplyStyle(zkratka, allAttrs);
                        wsRekapitulace.Cells["G" + row].PutValue(polozkaDodatku["mnozstvi"]);
                        Aspose.Cells.Range mnozstviRadek1 = wsRekapitulace.Cells.CreateRange("G" + row, "G" + row);
                        zkratkaC.Custom = jednaCenaFormat;
                        mnozstviRadek1.ApplyStyle(zkratkaC, allAttrs);
                        wsRekapitulace.Cells["H" + row].PutValue(resource["joc"]);
                        Aspose.Cells.Range jedCenaRadek1 = wsRekapitulace.Cells.CreateRange("H" + row, "H" + row);
                        zkratkaC.Custom = celkemFormat;
                        jedCenaRadek1.ApplyStyle(zkratkaC, allAttrs);
                        // The price is computed here rather than read from the data. The amendment
                        // quantity is multiplied by the budget row's unit price joc and passed to
                        // Round5 with pocetDesCelkOcPr; e.g. 3 × 12.5 gives 37.5 before Round5.
                        wsRekapitulace.Cells["I" + row].PutValue(AspeShared.Dodatky.Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(polozkaDodatku["mnozstvi"]) * GlobalObj.VratJakoDecimalIDBnull(resource["joc"]), pocetDesCelkOcPr));
                        Aspose.Cells.Range cenaRadek1 = wsRekapitulace.Cells.CreateRange("I" + row, "I" + row);
                        zkratkaC.Custom = celkemCenaFormat;
                        cenaRadek1.ApplyStyle(zkratkaC, allAttrs);
                        wsRekapitulace.Cells["J" + row].PutValue(polozkaDodatku["cerpana_cena"]);
                        Aspose.Cells.Range cenaRadekSProc11 = wsRekapitulace.Cells.CreateRange("J" + row, "J" + row);
                        zkratkaC.Custom = celkemCenaCerpFormat;
                        cenaRadekSProc11.ApplyStyle(zkratkaC, allAttrs);
                        wsRekapitulace.Cells["K" + row].Formula = "= IF(I" + row + "=0,0,J" + row + "/I" + row + "*100.00)";
                        Aspose.Cells.Range cenaRadekSProc21 = wsRekapitulace.Cells.CreateRange("K" + row, "K" + row);
                        zkratkaC.Custom = "### ### ### ##0.00";
                        cenaRadekSProc21.ApplyStyle(zkratkaC, allAttrs);
                        zkratkaC.Custom = "";
                        row++;
                    }
                    wsRekapitulace.Cells["F" + row].PutValue("Celkem");
                    Aspose.Cells.Range odOddilu1apolApart = wsRekapitulace.Cells.CreateRange("E" + row, "F" + row);
                    odOddilu1apolApart.Merge();
                    // zkratka is switched to right alignment only for this merged E:F label and
                    // then set back to Left, because the same style object formats the
                    // left-aligned text cells of every other row.
                    zkratka.HorizontalAlignment = TextAlignmentType.Right;
                    odOddilu1apolApart.ApplyStyle(zkratka, allAttrs);
                    zkratka.HorizontalAlignment = TextAlignmentType.Left;
                    wsRekapitulace.Cells["G" + row].PutValue(resource["mnozstvi"]);
                    objKUplnCenySNedokoncOC += "+G" + row;
                    Aspose.Cells.Range mnozstviRadek12 = wsRekapitulace.Cells.CreateRange("G" + row, "G" + row);
                    zkratkaC.Custom = jednaCenaFormat;
                    mnozstviRadek12.ApplyStyle(zkratkaC, allAttrs);
                    wsRekapitulace.Cells["I" + row].PutValue(resource["cena"]);
                    objKCerpCenySOUpuvRozp = objKCerpCenySOUpuvRozp + "+I" + row;
                    Aspose.Cells.Range cenaRadek12 = wsRekapitulace.Cells.CreateRange("I" + row, "I" + row);
                    zkratkaC.Custom = celkemCenaFormat;
                    cenaRadek12.ApplyStyle(zkratkaC, allAttrs);
                    wsRekapitulace.Cells["J" + row].PutValue(resource["cerpana_cena"]);
                    dokonCenaOCPlusdokonCenaDod += "+J" + row;
                    Aspose.Cells.Range cenaRadekSProc12 = wsRekapitulace.Cells.CreateRange("J" + row, "J" + row);
                    zkratkaC.Custom = celkemCenaCerpFormat;
                    cenaRadekSProc12.ApplyStyle(zkratkaC, allAttrs);
                    wsRekapitulace.Cells["K" + row].Formula = "= IF(I" + row + "=0,0,J" + row + "/I" + row + "*100.00)";
                    Aspose.Cells.Range cenaRadekSProc13 = wsRekapitulace.Cells.CreateRange("K" + row, "K" + row);
                    zkratkaC.Custom = "### ### ### ##0.00";
                    cenaRadekSProc13.ApplyStyle(zkratkaC, allAttrs);
                    zkratka.Custom = "";
                    // A medium bottom border under E:K closes each item's block of original and
                    // amendment rows.
                    Aspose.Cells.Range rmeckovani = wsRekapitulace.Cells.CreateRange("E" + row, "K" + row);
                    rmeckovani.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, System.Drawing.Color.Black);
                    row++;
                }
                // Remembering the key lets the next row decide whether it continues this group or
                // starts a new one.
                varianta = onepricerp;
            }
            // After the loop the last group is closed the same way as inside it. With an empty
            // view no header is written, but this total row is still added below the headings.
            wsRekapitulace.Cells.GroupRows(zacVarianty, row - 2, true);
            wsRekapitulace.Cells["E" + row].PutValue("Celkem za stavbu ");
            wsRekapitulace.Cells.CreateRange("E" + row, "E" + row).ApplyStyle(zkratka, allAttrs);
            if (aktualizovaneDodatkem)
            {
                wsRekapitulace.Cells["G" + row].Formula = objKUplnCenySNedokoncOC;
            }
            else
            {
                wsRekapitulace.Cells["G" + row].Formula = "= SUM(G" + (zacVarianty + 1) + ":G" + (row - 1) + ")";
            }
            Aspose.Cells.Range mnozstviCelkem1 = wsRekapitulace.Cells.CreateRange("G" + row, "G" + row);
            zkratkaC.Custom = jednaCenaFormat;
            mnozstviCelkem1.ApplyStyle(zkratkaC, allAttrs);
            if (aktualizovaneDodatkem)
            {
                wsRekapitulace.Cells["I" + row].Formula = objKCerpCenySOUpuvRozp;
            }
            else
            {
                wsRekapitulace.Cells["I" + row].Formula = "= SUM(I" + (zacVarianty + 1) + ":I" + (row - 1) + ")";
            }
            Aspose.Cells.Range cenaCelkem1 = wsRekapitulace.Cells.CreateRange("I" + row, "I" + row);
            zkratkaC.Custom = celkemCenaFormat;
            cenaCelkem1.ApplyStyle(zkratkaC, allAttrs);
            if (aktualizovaneDodatkem)
            {
                wsRekapitulace.Cells["J" + row].Formula = dokonCenaOCPlusdokonCenaDod;
            }
            else
            {
                wsRekapitulace.Cells["J" + row].Formula = "= SUM(J" + (zacVarianty + 1) + ":J" + (row - 1) + ")";
            }
            Aspose.Cells.Range cenaCelkem12 = wsRekapitulace.Cells.CreateRange("J" + row, "J" + row);
            zkratkaC.Custom = celkemCenaCerpFormat;
            cenaCelkem12.ApplyStyle(zkratkaC, allAttrs);

            // Same zero-guarded percentage as the group total inside the loop.
            wsRekapitulace.Cells["K" + row].Formula = "= IF(I" + row + "=0,0,J" + row + "/I" + row + ")*100.00";
            Aspose.Cells.Range cenaCelkemVProc1 = wsRekapitulace.Cells.CreateRange("K" + row, "K" + row);
            zkratkaC.Custom = "### ### ### ##0.00";
            cenaCelkemVProc1.ApplyStyle(zkratkaC, allAttrs);
            zkratkaC.Custom = "";

            // Fixed widths for columns B (index 1) through K (index 10); column A was narrowed at
            // the top.
            wsRekapitulace.Cells.Columns[1].Width = 13.57;
            wsRekapitulace.Cells.Columns[2].Width = 4.29;
            wsRekapitulace.Cells.Columns[3].Width = 7.86;
            wsRekapitulace.Cells.Columns[4].Width = 35.29;
            wsRekapitulace.Cells.Columns[5].Width = 4.57;
            wsRekapitulace.Cells.Columns[6].Width = 12.86;
            wsRekapitulace.Cells.Columns[7].Width = 8.29;
            wsRekapitulace.Cells.Columns[8].Width = 13.57;
            wsRekapitulace.Cells.Columns[9].Width = 14.14;
            wsRekapitulace.Cells.Columns[10].Width = 6.71;

            // Fits row heights from zacatekTabulkyPolozek to row, with column index 4 (column E,
            // the wrapped item names) as both column bounds, so the name text sets each row's
            // height.
            wsRekapitulace.AutoFitRow(zacatekTabulkyPolozek, row, 4, 4);
        }
    }
}
