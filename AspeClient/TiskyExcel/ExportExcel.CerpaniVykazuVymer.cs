/*
 * Builds Excel workbooks with Aspose.Cells from prepared DataSet tables.
 * ExportujObjektToExcelCerpaniVV adds one sheet to the shared AsposeBook for each item under a
 * given object. Each sheet is a protocol of actual measured quantities: a header block, the item
 * row, the item's draw history with running totals, formulas for the current draw and the
 * remainder, and signature boxes. ExportToExcelSZZmeny asks for a target path, sets the Aspose
 * licence and the decimal-place fields, then calls ExportujZmenuExcel once per row of "Zmeny".
 * Both methods rely on class state set elsewhere, such as font, logoASPE, the Stavba style and
 * AsposeBook.
 */
using System;
using System.IO;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Windows.Forms;
using Aspose.Cells;


using AspeClient.modulAspe;
using AspeClient.Rozpocet;

using AspeClient.modulCiselniky;


using Excel_cr = Microsoft.Office.Interop.Excel;
namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {
        #region Export Agregace-Objekt (čerpání VV)

        /// <summary>
        /// Exportuje data Z dataSetu do Excelu
        /// </summary>
        private void ExportujObjektToExcelCerpaniVV(DataSet dataSet, int kodObjekt)
        {
            // Decimal places for quantity cells. It feeds the number format of counter_right and
            // head_table, while ZaokrouhliOC on the next line feeds the three text styles. Both
            // are cast to byte for nastavDesMista.
            int ZaokrouhliMnozstvi = GlobalObj.VratJakoIntIDBnull(dataSet.Tables["Zakazka"].Rows[0]["mn_zaokr"]);
            int ZaokrouhliOC = GlobalObj.VratJakoIntIDBnull(dataSet.Tables["Zakazka"].Rows[0]["mn_zaokr_rozpocet"]);
            Style nadpis_1 = new Style();
            nadpis_1.Font.Size = 18;
            nadpis_1.Pattern = BackgroundType.Solid; //nastaví vzor na ploný se zvolenou barvou
            nadpis_1.Font.IsBold = true;//nastaví tuné písmo
            nadpis_1.Font.Name = font;
            nadpis_1.VerticalAlignment = TextAlignmentType.Center;
            nadpis_1.HorizontalAlignment = TextAlignmentType.Center;

            Style nadpis_2 = new Style();
            nadpis_2.Font.Size = 11;
            nadpis_2.Pattern = BackgroundType.Solid; //nastaví vzor na ploný se zvolenou barvou
            nadpis_2.Font.IsBold = true;//nastaví tuné písmo
            nadpis_2.Font.Name = font;
            nadpis_2.HorizontalAlignment = TextAlignmentType.Left;

            Style text_left = new Style();
            text_left.Font.Size = 11;
            text_left.Font.IsBold = false;
            text_left.Font.IsBold = false;
            text_left.Font.Name = font;
            text_left.Pattern = BackgroundType.Solid; //nastaví vzor na ploný se zvolenou barvou
            text_left.IsTextWrapped = false;
            text_left.VerticalAlignment = TextAlignmentType.Center;
            text_left.Custom = nastavDesMista((byte)ZaokrouhliOC);


            // Same settings as text_left plus a thin black border on all four sides. It is used
            // for the boxed cells of the period row and the item row.
            Style text_left_border = new Style();
            text_left_border.Font.Size = 11;
            text_left_border.Font.IsBold = false;
            text_left_border.Font.IsBold = false;
            text_left_border.Font.Name = font;
            text_left_border.Pattern = BackgroundType.Solid; //nastaví vzor na ploný se zvolenou barvou
            text_left_border.IsTextWrapped = false;
            text_left_border.VerticalAlignment = TextAlignmentType.Center;
            text_left_border.Custom = nastavDesMista((byte)ZaokrouhliOC);


            text_left_border.SetBorder(BorderType.TopBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            text_left_border.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            text_left_border.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            text_left_border.SetBorder(BorderType.RightBorder, CellBorderType.Thin, System.Drawing.Color.Black);

            Style text_right_border = new Style();
            text_right_border.Font.Size = 11;
            text_right_border.Font.IsBold = false;
            text_right_border.Font.IsBold = false;
            text_right_border.Font.Name = font;
            text_right_border.Pattern = BackgroundType.Solid; //nastaví vzor na ploný se zvolenou barvou
            text_right_border.IsTextWrapped = false;
            text_right_border.VerticalAlignment = TextAlignmentType.Center;
            text_right_border.HorizontalAlignment = TextAlignmentType.Center;
            text_right_border.Custom = nastavDesMista((byte)ZaokrouhliOC);

            text_right_border.SetBorder(BorderType.TopBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            text_right_border.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            text_right_border.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            text_right_border.SetBorder(BorderType.RightBorder, CellBorderType.Thin, System.Drawing.Color.Black);

            // Style for quantity and running-total cells. Its number format comes from
            // ZaokrouhliMnozstvi instead of ZaokrouhliOC.
            Style counter_right = new Style();
            counter_right.Font.Size = 11;
            counter_right.Font.IsBold = false;
            counter_right.Font.Name = font;
            counter_right.Pattern = BackgroundType.Solid; //nastaví vzor na ploný se zvolenou barvou
            counter_right.IsTextWrapped = false;
            counter_right.VerticalAlignment = TextAlignmentType.Center;
            counter_right.Custom = nastavDesMista((byte)ZaokrouhliMnozstvi);
            counter_right.SetBorder(BorderType.TopBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            counter_right.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            counter_right.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            counter_right.SetBorder(BorderType.RightBorder, CellBorderType.Thin, System.Drawing.Color.Black);

            Style head_table = new Style();
            head_table.Font.Size = 11;
            head_table.Font.IsBold = false;
            head_table.Font.Name = font;
            head_table.Font.IsItalic = true; //Napíše kurzívu
            head_table.Pattern = BackgroundType.Solid; //nastaví vzor na ploný se zvolenou barvou
            head_table.IsTextWrapped = false;
            head_table.VerticalAlignment = TextAlignmentType.Center;
            head_table.HorizontalAlignment = TextAlignmentType.Center;
            head_table.Custom = nastavDesMista((byte)ZaokrouhliMnozstvi);

            head_table.SetBorder(BorderType.TopBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            head_table.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            head_table.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            head_table.SetBorder(BorderType.RightBorder, CellBorderType.Thin, System.Drawing.Color.Black);

            // With All = true, every attribute of a style is applied when this flag is passed to
            // SetStyle or ApplyStyle. Calls made without the flag (for example on the table
            // header) go through the single-argument overload.
            StyleFlag styleF = new StyleFlag();
            styleF.All = true; //V6.1
            // Current row in one-based Excel numbering, as used by addresses like "B" + radek. The
            // zero-based Cells.Merge and CreateRange calls therefore use radek - 1.
            int radek = 3;
            // Sheet names already used in this export, so repeated por_cislo values get distinct
            // sheet names.
            ArrayList nazvyListu = new ArrayList();

            DataView dataVieww = new System.Data.DataView();
            // The filter string is built by concatenating kodObjekt, which is an int, into the
            // RowFilter expression. Only CurrentRows are shown.
            if (System.Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["pouze_cerpane"]))
            {
                dataVieww = new DataView(dataSet.Tables["Polozky"], "byla_cerpana = 1 and nadrizeny_objekt_pl = " + kodObjekt, "por_cislo ASC", DataViewRowState.CurrentRows);
            }
            else
            {
                dataVieww = new DataView(dataSet.Tables["Polozky"], "nadrizeny_objekt_pl = " + kodObjekt, "por_cislo ASC", DataViewRowState.CurrentRows);
            }


            foreach (DataRowView Row in dataVieww)
            {
                // Each sheet starts its layout at row 3, below the logo row and row 2.
                radek = 3;
                string nazevListu = Row["por_cislo"].ToString().TrimEnd();
                int i = 1;

                nazevListu = KontrolaNazvuListu(nazevListu);

                // Extends the name with "_" and a counter until it no longer matches a name used
                // earlier in this loop. The name is then recorded in nazvyListu and a sheet is
                // created under it.
                while (nazvyListu.Contains(nazevListu))
                {
                    nazevListu = nazevListu + "_" + i.ToString();
                }
                nazvyListu.Add(nazevListu);
                AsposeBook.Worksheets.Add(nazevListu);
                // The sheet is fetched back by the same name that was just added.
                Worksheet list = AsposeBook.Worksheets[nazevListu];
                list.IsGridlinesVisible = false;
                list.Cells.Columns[0].Width = 2.5D;
                list.Cells.Rows[0].Height = 16;

                // Places the logo at the top-left cell (row 0, column 0) and shrinks it to 20 by
                // 20 so it fits the 16-point first row.
                list.Pictures.Add(0, 0, logoASPE);
                list.Pictures[0].Height = 20;
                list.Pictures[0].Width = 20;

                list.Cells[0, 1].PutValue("Aspe");
                list.Cells[0, 1].SetStyle(Stavba, styleF);

                //nastavení horní linky podél celé tabulky
                list.Cells.CreateRange("A1", "K1").SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, System.Drawing.Color.Black);

                list.Cells[1, 0].Value = "6.9.2";

                list.Cells["B" + (radek)].Value = "Protokol o skutečné výměře provedených prací";
                list.Cells["B" + (radek)].SetStyle(nadpis_1, styleF);
                // Zero-based arguments (row 2, column 1, 1 row, 10 columns) merge B3:K3 for the
                // title.
                list.Cells.Merge((radek - 1), 1, 1, 10);
                list.Cells.Rows[radek - 1].Height = 24;

                radek++;

                
                list.Cells["B" + (radek)].PutValue("Období");
                list.Cells["B" + (radek)].SetStyle(text_left_border, styleF);
                
                // The period is written as month/year with zero padding: month 3 becomes "03", and
                // the year is padded to four digits. Values come from the first "UdajeZP" row.
                list.Cells["C" + (radek)].PutValue(dataSet.Tables["UdajeZP"].Rows[0]["mesic"].ToString().PadLeft(2, '0') + "/" + dataSet.Tables["UdajeZP"].Rows[0]["rok"].ToString().PadLeft(4, '0'));
                list.Cells["C" + (radek)].SetStyle(text_right_border, styleF);
                Range rng_obob1 = list.Cells.CreateRange((radek - 1), 2, 1, 7);
                rng_obob1.ApplyStyle(text_right_border, styleF);
                rng_obob1.Merge();

                list.Cells["J" + (radek)].PutValue("List číslo:");
                list.Cells["J" + (radek)].SetStyle(text_left_border, styleF);

                list.Cells["K" + (radek)].SetStyle(text_left_border, styleF);

                // Skips one blank row, so the building data starts at row 6, the object at row 7
                // and the construction part at row 8.
                radek++;
                radek++;



                list.Cells["C" + (radek)].PutValue("Stavba:");
                list.Cells["C" + (radek)].SetStyle(text_left, styleF);
                list.Cells["D" + (radek)].PutValue(dataSet.Tables["Zakazka"].Rows[0]["znacka"]);
                list.Cells["D" + (radek)].SetStyle(text_left, styleF);
                list.Cells["E" + (radek)].PutValue(dataSet.Tables["Zakazka"].Rows[0]["nazev"]);
                list.Cells["E" + (radek)].SetStyle(text_left, styleF);

                radek++;

                list.Cells["C" + (radek)].PutValue("Objekt:");
                list.Cells["C" + (radek)].SetStyle(text_left, styleF);

                // Takes the first "Objekty" row whose max_uroven equals kodObjekt, so such a row
                // must exist. The same Select is run again on the next line for the name.
                list.Cells["D" + (radek)].PutValue(dataSet.Tables["Objekty"].Select("max_uroven =" + kodObjekt)[0]["ZNACKA_max_objektu"]);
                list.Cells["D" + (radek)].SetStyle(text_left, styleF);
                list.Cells["E" + (radek)].PutValue(dataSet.Tables["Objekty"].Select("max_uroven =" + kodObjekt)[0]["NAZEV_max_objektu"]);
                list.Cells["E" + (radek)].SetStyle(text_left, styleF);
                radek++;

                list.Cells["C" + (radek)].PutValue("Stavební díl:");
                list.Cells["C" + (radek)].SetStyle(text_left, styleF);
                list.Cells["D" + (radek)].PutValue(Row["stav_dily_znacka"]);
                list.Cells["D" + (radek)].SetStyle(text_left, styleF);
                list.Cells["E" + (radek)].PutValue(Row["stav_dily_nazev"]);
                list.Cells["E" + (radek)].SetStyle(text_left, styleF);

                // The optional ZBV row sits at row 9. Both branches advance radek by two, so the
                // "Položka:" caption always ends up on row 11, the table header on row 12 and the
                // item row on row 13. The remainder formula below relies on this.
                if (Row["rPol_ZBV"] != DBNull.Value)
                {
                    radek++;

                    list.Cells["C" + (radek)].PutValue("ZBV č.:");
                    list.Cells["C" + (radek)].SetStyle(text_left, styleF);
                    list.Cells["D" + (radek)].PutValue(Row["rPol_ZBV"].ToString().TrimEnd());
                    list.Cells["D" + (radek)].SetStyle(text_left, styleF);
                    radek++;
                }
                else
                {
                    radek++;
                    radek++;
                }
                radek++;
                list.Cells["B" + (radek)].PutValue("Položka:");
                // B:K of the caption row is styled, given a thin top border and merged into one
                // cell.
                Range rn = list.Cells.CreateRange((radek - 1), 1, 1, 10);
                rn.ApplyStyle(nadpis_2, styleF);
                rn.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Thin, System.Drawing.Color.Black);
                rn.Merge();

                list.Cells.Merge((radek - 1), 1, 1, 10);

                radek++;
                list.Cells["B" + (radek)].PutValue("poř. č. pol.");
                list.Cells["B" + (radek)].SetStyle(head_table);
                list.Cells["C" + (radek)].PutValue("číslo položky");
                list.Cells["C" + (radek)].SetStyle(head_table);
                list.Cells["D" + (radek)].PutValue("název položky");
                // Columns D:I (zero-based 3, six columns) form one merged cell for the item name.
                // B, C, J and K stay single.
                Range rngd3 = list.Cells.CreateRange((radek - 1), 3, 1, 6);
                rngd3.ApplyStyle(head_table, styleF);
                rngd3.Merge();
                list.Cells["J" + (radek)].PutValue("množství dle SOD");
                list.Cells["J" + (radek)].SetStyle(head_table);
                list.Cells["K" + (radek)].PutValue("m.j.");
                list.Cells["K" + (radek)].SetStyle(head_table);

                radek++;
                list.Cells.Rows[radek - 1].Height = 26;
                // The ordinal number is written as a string with a leading apostrophe instead of
                // as a number.
                list.Cells["B" + (radek)].PutValue("'" + Row["por_cislo"].ToString());
                list.Cells["B" + (radek)].SetStyle(text_right_border);
                // Item code plus variant when the variant is non-empty. For example, code "12345"
                // with variant "A" gives "12345.A", and an empty variant gives "12345".
                list.Cells["C" + (radek)].PutValue(Row["znacka"].ToString().TrimEnd() + (Row["varianta"].ToString().TrimEnd() != string.Empty ? "." + Row["varianta"].ToString().TrimEnd() : ""));
                list.Cells["C" + (radek)].SetStyle(text_right_border);
                list.Cells["D" + (radek)].PutValue(Row["nazev"]);
                list.Cells["D" + (radek)].SetStyle(text_left_border);
                Range rng33 = list.Cells.CreateRange((radek - 1), 3, 1, 6);
                rng33.ApplyStyle(text_left_border, styleF);
                rng33.Merge();
                // J13 holds the contracted quantity, the base from which the remainder is computed
                // further down.
                list.Cells["J" + (radek)].PutValue(Row["mnozstvi"]);
                list.Cells["J" + (radek)].SetStyle(text_left_border);
                list.Cells["K" + (radek)].PutValue(Row["mj_znacka"]);
                list.Cells["K" + (radek)].SetStyle(text_right_border);                


                //Cerpani
                radek++;
                // Draw records of this item, joined on k_polozka = kod and ordered by year and
                // then month, so the running total accumulates in time order.
                DataView dataViewCerpani = new DataView(dataSet.Tables["PolozkyZP"], "k_polozka = " + Row["kod"], "rok, mesic ASC", DataViewRowState.CurrentRows);
                // Tracks the row of the last history line, where the cumulative total lives. It is
                // read only when the history is non-empty.
                int ceraktualne = radek;
                if (dataViewCerpani.Count > 0)
                {
                    list.Cells["B" + (radek)].PutValue("Historie čerpání položky");
                    list.Cells["B" + (radek)].SetStyle(nadpis_2);
                    // Section captions are merged across B:K (ten columns from zero-based column
                    // 1).
                    list.Cells.Merge((radek - 1), 1, 1, 10);
                    radek++;
                    list.Cells["B" + (radek)].PutValue("Měsíc");
                    // The month label spans B:I (eight columns), leaving J for the monthly amount
                    // and K for the cumulative one.
                    Range rnd11 = list.Cells.CreateRange((radek - 1), 1, 1, 8);
                    rnd11.ApplyStyle(counter_right, styleF);
                    rnd11.Merge();
                    list.Cells["J" + (radek)].PutValue("čerpáno");
                    list.Cells["J" + (radek)].SetStyle(counter_right);
                    list.Cells["K" + (radek)].PutValue("čerpáno celkem");
                    list.Cells["K" + (radek)].SetStyle(counter_right);
                    radek++;
                    bool prvni = true;
                    foreach (DataRowView Cerpani in dataViewCerpani)
                    {
                        // Month and year are not zero-padded here, unlike the period in the
                        // header.
                        list.Cells["B" + (radek)].PutValue(Cerpani["mesic"] + "/" + Cerpani["rok"].ToString());
                        Range rnd111 = list.Cells.CreateRange((radek - 1), 1, 1, 8);
                        rnd111.ApplyStyle(counter_right, styleF);
                        rnd111.Merge();
                        list.Cells["J" + (radek)].PutValue(Cerpani["mnozstvi"]); //Čerpáno
                        list.Cells["J" + (radek)].SetStyle(counter_right);
                        // Running total in column K. The first history row copies its own J, and
                        // each later row adds its J to the K above. For example, draws of 5 and 3
                        // give K values 5 and 8.
                        if (prvni) //Celkem Čerpáno
                        {
                            list.Cells["K" + (radek)].Formula = "= J" + (radek);
                            prvni = false;
                        }
                        else
                        {
                            list.Cells["K" + (radek)].Formula = "= J" + (radek) + "+ K" + (radek - 1);
                        }
                        list.Cells["K" + (radek)].SetStyle(counter_right);
                        ceraktualne = radek;
                        radek++;
                    }
                }
                //Čerpání v aktuálním měsíci
                list.Cells["B" + (radek)].PutValue("Aktuální čerpání");
                list.Cells["B" + (radek)].SetStyle(nadpis_2);
                list.Cells.Merge((radek - 1), 1, 1, 10);
                radek++;
                list.Cells["B" + (radek)].PutValue("Provedeno v aktuálním měsíci");
                // B:J are merged for the label. The K cell of this row is only styled and receives
                // no value, so the current month's amount is left to be filled into the sheet.
                Range rnd1 = list.Cells.CreateRange((radek - 1), 1, 1, 9);
                rnd1.ApplyStyle(counter_right, styleF);
                rnd1.Merge();
                list.Cells["K" + (radek)].SetStyle(counter_right);
                radek++;
                list.Cells["B" + (radek)].PutValue("Zůstatek");
                Range rnd2 = list.Cells.CreateRange((radek - 1), 1, 1, 9);
                rnd2.ApplyStyle(counter_right, styleF);
                rnd2.Merge();
                if (dataViewCerpani.Count > 0)
                {
                    // Remainder = contracted quantity (J13) minus this month's amount (K of the
                    // row above) minus the cumulative history total. For example, 100 contracted,
                    // 8 drawn before and 10 now gives 82. Without history, only the current amount
                    // is subtracted.
                    list.Cells["K" + (radek)].Formula = "= J13- K" + (radek - 1) + "- K" + (ceraktualne);
                }
                else
                {
                    list.Cells["K" + (radek)].Formula = "= J13- K" + (radek - 1);
                }
                list.Cells["K" + (radek)].SetStyle(counter_right);
                radek++;

                list.Cells["B" + (radek)].PutValue("Výpočet výměr");
                list.Cells["B" + (radek)].SetStyle(nadpis_2);
                list.Cells.Merge((radek - 1), 1, 1, 10);
                radek++;

                // Pushes the signature block down to at least row 63. A short sheet then keeps its
                // blank measurement area, and a longer one continues below its content.
                if (radek < 63)
                {
                    radek = 63;
                }


                list.Cells["B" + (radek)].PutValue("Vypracoval za organizaci:");
                // Each signature box spans four rows and five columns (B:F or G:K) with a thin
                // outline. Starting at row 63, the boxes are B63:F66 and G63:K66, then B67:F70 and
                // G67:K70.
                list.Cells.CreateRange("B" + (radek), "F" + (radek + 3)).SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);


                list.Cells["G" + (radek)].PutValue("Schválil za zhotovitele:");
                list.Cells.CreateRange("G" + (radek), "K" + (radek + 3)).SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);



                radek = radek + 4;

                list.Cells["B" + (radek)].PutValue("Schválil za objednatele:");
                list.Cells.CreateRange("B" + (radek), "F" + (radek + 3)).SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);

                list.Cells["G" + (radek)].PutValue("Datum a místo:");
                list.Cells.CreateRange("G" + (radek), "K" + (radek + 3)).SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);

                // After this step radek is the last row of the lower boxes, for example 70. The
                // medium frame then encloses B3 down to that row.
                radek = radek + 3;
                list.Cells.CreateRange("B" + (3), "K" + radek).SetOutlineBorders(CellBorderType.Medium, System.Drawing.Color.Black);
                list.Cells.Columns[1].Width = 11D;
                list.Cells.Columns[2].Width = 13D;

                list.Cells.Columns[3].Width = 8D;
                list.Cells.Columns[4].Width = 8D;
                list.Cells.Columns[5].Width = 8D;
                list.Cells.Columns[6].Width = 8D;
                list.Cells.Columns[7].Width = 8D;
                list.Cells.Columns[8].Width = 8D;
                list.Cells.Columns[9].Width = 14.43D;
                list.Cells.Columns[10].Width = 14D;

                list.PageSetup.Orientation = PageOrientationType.Portrait;
                list.PageSetup.PaperSize = PaperSizeType.PaperA4;
                // Portrait A4 scaled to fit the whole sheet on one page in both directions.
                list.PageSetup.FitToPagesTall = 1;
                list.PageSetup.FitToPagesWide = 1;
            }
        }

        #endregion Export Agregace-Objekt (čerpání VV)


        #region Export Slozkového Rozpočtu
        /// <summary>
        /// Exports changes only when ds is non-null, has tables and "Zmeny" has rows, and otherwise
        /// returns without any message. The target path comes from a dialog, and each change row is
        /// handed to ExportujZmenuExcel with its own sheet name and that path.
        /// </summary>
        public void ExportToExcelSZZmeny(DataSet ds)
        {
            if (ds != null && ds.Tables.Count > 0 && ds.Tables["Zmeny"].Rows.Count > 0 )
            {
                string nazev_souboru = "";
                //Zobrazení dialogu pro zadání umístění souboru 
                frmTiskyExcel_ASPOSEDirectory frmAspose = new frmTiskyExcel_ASPOSEDirectory();
                // Preselects the second file-type filter of the dialog.
                frmAspose.FilterIndex = 2;
                // The small logo is set before the dialog opens, ahead of any sheet being written.
                Nastav_logo_ASPE(this.nazevLogo_mini);

                // When the dialog is not confirmed, a stop message from the string resource is
                // shown and nothing is exported.
                if (frmAspose.ShowDialog() == DialogResult.OK)
                {
                    nazev_souboru = frmAspose.Path;
                    // The Aspose licence is applied after the path is chosen and before any
                    // workbook is built.
                    Nastav_licenci_ASPOSE();                
                    ArrayList list = new ArrayList();

                    try
                    {
                        // Decimal places for quantities, unit prices and total prices are read
                        // from the first "Zakazka" row into instance fields. They are set before
                        // the loop, so they hold these values for every ExportujZmenuExcel call.
                        this.ZaokrouhliMnozstvi = GlobalObj.VratJakoIntIDBnull(ds.Tables["Zakazka"].Rows[0]["pocet_des_mnoz_pr"]);
                        this.ZaokrouhliJOC = GlobalObj.VratJakoIntIDBnull(ds.Tables["Zakazka"].Rows[0]["pocet_des_jedn_oc_pr"]);
                        this.ZaokrouhliOCCelkovu = GlobalObj.VratJakoIntIDBnull(ds.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr"]);
                       
                        foreach (DataRow row in ds.Tables["Zmeny"].Rows)
                        {

                            int i = 0;
                            // The sheet name starts from the change's trimmed znacka passed
                            // through KontrolaNazvu. The loop below extends it while it is in
                            // list.
                            string nazevListu = KontrolaNazvu(row["znacka"].ToString().TrimEnd());
                            while (list.Contains(nazevListu))
                            {
                                nazevListu = nazevListu + "_" + i.ToString();
                            }
                            // Each change row is exported with the whole DataSet, its own sheet
                            // name and the chosen file path.
                            ExportujZmenuExcel(ds, row, nazevListu, nazev_souboru);
                        }


                       
                        // Reached only if every row was exported. An exception from any row stops
                        // the loop and its message is shown instead.
                        MessageBox.Show("Export dokončen", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageBox.Show(StringResource.GetString("strNejsouDataProSestavu"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
            }
        }
        #endregion Export Slozkového Rozpočtu

        
    }
}
