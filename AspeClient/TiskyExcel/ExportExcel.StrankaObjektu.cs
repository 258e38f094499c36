/*
 * Builds one Aspose.Cells worksheet for a parent building object, listing its items and how their
 * quantities and prices changed across contract amendments. Data comes from the DataSet tables
 * Zakazka (project code, name and currency), Dodatky (amendments for this object), Polozky
 * (items), MnDodatky (item quantities per amendment) and Parametry (item sort order). The sheet
 * name is made unique against the class-level Unikat set, which all sheets in the workbook share.
 * The header pass fills two lists, amendment codes and price column letters, and the item rows and
 * total row use them to look up quantities and build formulas, so the header must be written
 * first.
 */
using System;
using System.Linq;
using System.Data;
using Aspose.Cells;
using AspeClient.TiskyExcel;
using System.Collections;
using System.Windows.Forms;

namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {
        /// <summary>
        /// metoda vytváří stránku se stavebním objektem (nadřazeným)
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="drObjektu">drObjektu </param>
        private void StrankaObjektu(DataSet ds, DataRow drObjektu, Workbook wb)
        {
            // A StyleFlag with All set makes every SetStyle and ApplyStyle call below apply all
            // attributes of the given style, not only some of them.
            Aspose.Cells.StyleFlag s = new Aspose.Cells.StyleFlag();

            // ošetření dulpicity
            s.All = true;
            // The sheet is named after the trimmed item code of the object's row. Two objects with
            // the same code would otherwise ask for the same sheet name.
            string listName = drObjektu["znacka"].ToString().TrimEnd();
            if (Unikat.Contains(listName))
            {
                // Counts up from 1 to the first free suffix. For example, if "SO01" and "SO01_1"
                // are already in Unikat, this sheet becomes "SO01_2".
                int c = 1;
                while (Unikat.Contains(listName + "_" + c.ToString()))
                {
                    c = c + 1;
                }
                listName = listName + "_" + c.ToString();
                // The chosen name is recorded in both branches, so later sheets in the same export
                // cannot take it again.
                Unikat.Add(listName);
            }
            else
            {
                Unikat.Add(listName);
            }
            // rowPos is a 0-based row index. The formulas below add 1 to it, because Excel
            // references count rows from 1.
            Worksheet wsObjekt = wb.Worksheets.Add(listName);
            int rowPos = 0;
            wsObjekt.Cells.Rows[0].Height = 17;
            wsObjekt.Cells.Columns[0].Width = 4;
            // mřížky zrušit
            wsObjekt.IsGridlinesVisible = false;

            // logo do excelu
            wsObjekt.Pictures.Add(0, 0, logoASPE);
            // Pictures[0] is the logo just added; it is placed at cell A1 and sized to fit the
            // short first row.
            wsObjekt.Pictures[0].Height = 20;
            wsObjekt.Pictures[0].Width = 20;
            wsObjekt.Cells[0, 1].PutValue("Aspe");
            wsObjekt.Cells[0, 1].SetStyle(Stavba, s);
            wsObjekt.Cells[1, 0].Value = "3.10.3";

            // Row 1 holds only the fixed text in A2, so the title starts on row 2.
            rowPos++;
            rowPos++;

            wsObjekt.Cells[rowPos, 0].Value = "Rekapitulace změn na položkách";
            // The title is merged across columns A to F on row 2. That row is later made 30 units
            // high.
            wsObjekt.Cells.Merge(rowPos, 0, 1, 6);
            wsObjekt.Cells[rowPos, 0].SetStyle(Hlavicka, s);

            rowPos++;



            wsObjekt.Cells[rowPos, 1].Value = "Stavba:";
            wsObjekt.Cells[rowPos, 1].SetStyle(Stavba, s);
            // The project line joins the code and name of the first Zakazka row, and that same row
            // supplies the currency in every price header.
            wsObjekt.Cells[rowPos, 3].Value = ds.Tables["Zakazka"].Rows[0]["zn_zakazka"] + "-" + ds.Tables["Zakazka"].Rows[0]["nz_zakazka"];
            wsObjekt.Cells[rowPos, 3].SetStyle(Stavba, s);


            rowPos++;
            // procedura objektu
            wsObjekt.Cells[rowPos, 1].Value = "Objekt:";
            wsObjekt.Cells[rowPos, 1].SetStyle(Stavba, s);
            wsObjekt.Cells[rowPos, 3].Value = drObjektu["nadr_zn"] + " - " + drObjektu["nadr_nz"];
            wsObjekt.Cells[rowPos, 3].SetStyle(Stavba, s);

            rowPos++;
            // procedura rozpočtu
            wsObjekt.Cells[rowPos, 1].Value = "Rozpočet:";
            wsObjekt.Cells[rowPos, 1].SetStyle(Stavba, s);
            wsObjekt.Cells[rowPos, 3].Value = drObjektu["znacka"] + " - " + drObjektu["nazev"];
            wsObjekt.Cells[rowPos, 3].SetStyle(Stavba, s);

            // A blank row follows, so the table header takes rows 7 and 8 and row 9 holds the
            // column numbers.
            rowPos++;
            rowPos++;
            // jedu hlavičku
            wsObjekt.Cells[rowPos, 1].Value = "P.č.";
            wsObjekt.Cells[rowPos, 1].SetStyle(HlavickaTabulky, s);
            wsObjekt.Cells[rowPos + 1, 1].SetStyle(HlavickaTabulky, s);
            // Each fixed column header is merged over rows 7 and 8. Its third row holds the column
            // number, which the header formulas such as "7=5*6" refer to.
            wsObjekt.Cells.Merge(rowPos, 1, 2, 1);
            wsObjekt.Cells[rowPos + 2, 1].Value = "1";
            wsObjekt.Cells[rowPos + 2, 1].SetStyle(HlavickaTabulky, s);

            wsObjekt.Cells[rowPos, 2].Value = "Kód položky";
            wsObjekt.Cells[rowPos, 2].SetStyle(HlavickaTabulky, s);
            wsObjekt.Cells[rowPos + 1, 2].SetStyle(HlavickaTabulky, s);
            wsObjekt.Cells[rowPos + 2, 2].Value = "2";
            wsObjekt.Cells[rowPos + 2, 2].SetStyle(HlavickaTabulky, s);
            wsObjekt.Cells.Merge(rowPos, 2, 2, 1);

            wsObjekt.Cells[rowPos, 3].Value = "Název položky";
            wsObjekt.Cells[rowPos, 3].SetStyle(HlavickaTabulky, s);
            wsObjekt.Cells[rowPos + 1, 3].SetStyle(HlavickaTabulky, s);
            wsObjekt.Cells.Merge(rowPos, 3, 2, 1);
            wsObjekt.Cells[rowPos + 2, 3].Value = "3";
            wsObjekt.Cells[rowPos + 2, 3].SetStyle(HlavickaTabulky, s);

            wsObjekt.Cells[rowPos, 4].Value = "MJ";
            wsObjekt.Cells[rowPos, 4].SetStyle(HlavickaTabulky, s);
            wsObjekt.Cells[rowPos + 1, 4].SetStyle(HlavickaTabulky, s);
            wsObjekt.Cells.Merge(rowPos, 4, 2, 1);
            wsObjekt.Cells[rowPos + 2, 4].Value = "4";
            wsObjekt.Cells[rowPos + 2, 4].SetStyle(HlavickaTabulky, s);

            // The currency code from the project row is trimmed and added to the price headers.
            wsObjekt.Cells[rowPos, 5].Value = "Jednotková\n cena [" + ds.Tables["Zakazka"].Rows[0]["mena"].ToString().TrimEnd() + "]";
            wsObjekt.Cells[rowPos, 5].SetStyle(HlavickaTabulky, s);
            wsObjekt.Cells[rowPos + 1, 5].SetStyle(HlavickaTabulky, s);
            wsObjekt.Cells.Merge(rowPos, 5, 2, 1);
            wsObjekt.Cells[rowPos + 2, 5].Value = "5";
            wsObjekt.Cells[rowPos + 2, 5].SetStyle(HlavickaTabulky, s);

            wsObjekt.Cells[rowPos, 6].Value = "Množství dle\nSOD";
            wsObjekt.Cells[rowPos, 6].SetStyle(HlavickaTabulky, s);
            wsObjekt.Cells[rowPos + 1, 6].SetStyle(HlavickaTabulky, s);
            wsObjekt.Cells.Merge(rowPos, 6, 2, 1);
            wsObjekt.Cells[rowPos + 2, 6].Value = "6";
            wsObjekt.Cells[rowPos + 2, 6].SetStyle(HlavickaTabulky, s);

            wsObjekt.Cells[rowPos, 7].Value = "Cena celkem\ndle SoD [" + ds.Tables["Zakazka"].Rows[0]["mena"].ToString().TrimEnd() + "]";
            wsObjekt.Cells[rowPos, 7].SetStyle(HlavickaTabulky, s);
            wsObjekt.Cells[rowPos + 1, 7].SetStyle(HlavickaTabulky, s);
            wsObjekt.Cells.Merge(rowPos, 7, 2, 1);
            wsObjekt.Cells[rowPos + 2, 7].Value = "7=5*6";
            wsObjekt.Cells[rowPos + 2, 7].SetStyle(HlavickaTabulky, s);

            wsObjekt.Cells[rowPos, 8].Value = "Množství\nZBV celkem";
            wsObjekt.Cells[rowPos, 8].SetStyle(HlavickaTabulky, s);
            wsObjekt.Cells[rowPos + 1, 8].SetStyle(HlavickaTabulky, s);
            wsObjekt.Cells.Merge(rowPos, 8, 2, 1);
            wsObjekt.Cells[rowPos + 2, 8].Value = "8";
            wsObjekt.Cells[rowPos + 2, 8].SetStyle(HlavickaTabulky, s);

            wsObjekt.Cells[rowPos, 9].Value = "Množství\naktuální";
            wsObjekt.Cells[rowPos, 9].SetStyle(HlavickaTabulky, s);
            wsObjekt.Cells[rowPos + 1, 9].SetStyle(HlavickaTabulky, s);
            wsObjekt.Cells.Merge(rowPos, 9, 2, 1);
            wsObjekt.Cells[rowPos + 2, 9].Value = "9";
            wsObjekt.Cells[rowPos + 2, 9].SetStyle(HlavickaTabulky, s);

            wsObjekt.Cells[rowPos, 10].Value = "Cena celkem\naktuální [" + ds.Tables["Zakazka"].Rows[0]["mena"].ToString().TrimEnd() + "]";
            wsObjekt.Cells[rowPos, 10].SetStyle(HlavickaTabulky, s);
            wsObjekt.Cells[rowPos + 1, 10].SetStyle(HlavickaTabulky, s);
            wsObjekt.Cells.Merge(rowPos, 10, 2, 1);
            wsObjekt.Cells[rowPos + 2, 10].Value = "10=9*5";
            wsObjekt.Cells[rowPos + 2, 10].SetStyle(HlavickaTabulky, s);

            // Amendment columns start at index 11 (Excel column L), right after the ten fixed
            // columns.
            int colPos = 11;
            // Selects only the amendments whose etapa matches this object's k_vety, sorted by code
            // and then name. This sets the left-to-right order of the amendment column pairs.
            DataRow[] drsDoda = ds.Tables["Dodatky"].Select("etapa =" + drObjektu["k_vety"], "znacka, nazev ASC");

            // dod holds the amendment codes in column order; the item loop uses them to find each
            // item's quantity per amendment.
            ArrayList dod = new ArrayList();
            // MJ collects column letters: the price column of each amendment, then the Méněpráce
            // and Vícepráce columns. Its last two entries must stay those two, because the item
            // loop stops there.
            ArrayList MJ = new ArrayList();

            int startSum = colPos;
            foreach (DataRow drDoda in drsDoda)
            {
                wsObjekt.Cells[rowPos, colPos].Value = drDoda["znacka"].ToString().TrimEnd() + " - " + drDoda["nazev"].ToString().TrimEnd();
                wsObjekt.Cells[rowPos, colPos].SetStyle(HlavickaTabulky, s);
                wsObjekt.Cells[rowPos, colPos + 1].SetStyle(HlavickaTabulky, s);
                // The amendment title spans its quantity and price columns on row 7; row 8 splits
                // them into the two sub-headers.
                wsObjekt.Cells.Merge(rowPos, colPos, 1, 2);
                wsObjekt.Cells[rowPos + 1, colPos].Value = "Množství ZBV";
                wsObjekt.Cells[rowPos + 1, colPos].SetStyle(HlavickaTabulky, s);
                wsObjekt.Cells[rowPos + 1, colPos + 1].Value = "Cena ZBV [" + ds.Tables["Zakazka"].Rows[0]["mena"].ToString().TrimEnd() + "]";
                wsObjekt.Cells[rowPos + 1, colPos + 1].SetStyle(HlavickaTabulky, s);

                wsObjekt.Cells[rowPos + 2, colPos].Value = colPos.ToString();
                wsObjekt.Cells[rowPos + 2, colPos].SetStyle(HlavickaTabulky, s);
                // The label formula for the price column reads as quantity times column 5, the
                // unit price. For the first amendment it is "12=11*5".
                wsObjekt.Cells[rowPos + 2, colPos + 1].Value = (colPos + 1).ToString() + "=" + colPos + "*5";
                wsObjekt.Cells[rowPos + 2, colPos + 1].SetStyle(HlavickaTabulky, s);
                dod.Add(drDoda["kod"]);
                // colPos + 2 is the 0-based index of this amendment's price column plus one. For
                // the first amendment, colPos 11 gives 13, the price column at index 12.
                MJ.Add(vratPismeno(colPos + 2));

                colPos = colPos + 2;
                startSum++;
            }


            // The less-work and extra-work columns come right after the last amendment pair. With
            // two amendments they sit at indexes 15 and 16.
            wsObjekt.Cells[rowPos, colPos].Value = "Méněpráce\n[Kč]";
            wsObjekt.Cells[rowPos, colPos].SetStyle(HlavickaTabulky, s);
            wsObjekt.Cells[rowPos + 1, colPos].SetStyle(HlavickaTabulky, s);
            wsObjekt.Cells.Merge(rowPos, colPos, 2, 1);
            wsObjekt.Cells[rowPos + 2, colPos].Value = colPos.ToString();
            wsObjekt.Cells[rowPos + 2, colPos].SetStyle(HlavickaTabulky, s);
            wsObjekt.Cells.SetColumnWidth(colPos, 16);
            // These two letters are added after all amendment price letters. The total row sums
            // them, but the item loop skips them.
            MJ.Add(vratPismeno(colPos + 1));
            colPos++;

            wsObjekt.Cells[rowPos, colPos].Value = "Vícepráce\n[Kč]";
            wsObjekt.Cells[rowPos, colPos].SetStyle(HlavickaTabulky, s);
            wsObjekt.Cells[rowPos + 1, colPos].SetStyle(HlavickaTabulky, s);
            wsObjekt.Cells.Merge(rowPos, colPos, 2, 1);
            wsObjekt.Cells[rowPos + 2, colPos].Value = colPos.ToString();
            wsObjekt.Cells[rowPos + 2, colPos].SetStyle(HlavickaTabulky, s);
            wsObjekt.Cells.SetColumnWidth(colPos, 16);
            MJ.Add(vratPismeno(colPos + 1));
            colPos++;
            // ohraničení
            wsObjekt.Cells.CreateRange(1, 0, 1, colPos).SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Double, System.Drawing.Color.Black);
            // POLOZKY 
            // projedu všechny položky a zapíšu
            DataRow[] items = ds.Tables["Polozky"].Select("minObjekt =" + drObjektu["k_vety"], System.Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["TridZnacka"]) ? "cesta_trid ASC" : "por_cislo ASC");
            // Skips the two header rows and the numbering row, so the first item goes to row index
            // 10, which is Excel row 11.
            rowPos = rowPos + 3;
            foreach (DataRow drPolozky in items)
            {
                wsObjekt.Cells[rowPos, 1].Value = drPolozky["por_cislo"].ToString();
                wsObjekt.Cells[rowPos, 1].SetStyle(TextTabulky, s);
                // The variant is added after a dot only when it is not blank, so "123" with
                // variant "A" becomes "123.A".
                wsObjekt.Cells[rowPos, 2].Value = drPolozky["znacka"].ToString().TrimEnd() + (drPolozky["varianta"].ToString().Trim().Length > 0 ? "." + drPolozky["varianta"] : "");
                wsObjekt.Cells[rowPos, 2].SetStyle(TextTabulky, s);
                wsObjekt.Cells[rowPos, 3].Value = drPolozky["nazev"];
                wsObjekt.Cells[rowPos, 3].SetStyle(TextTabulky, s);
                wsObjekt.Cells[rowPos, 4].Value = drPolozky["MJ"];
                wsObjekt.Cells[rowPos, 4].SetStyle(TextTabulky, s);
                wsObjekt.Cells[rowPos, 5].Value = drPolozky["joc"];
                wsObjekt.Cells[rowPos, 5].SetStyle(TextTabulkyJOC, s);
                wsObjekt.Cells[rowPos, 6].Value = drPolozky["mnozstvi_puv"];
                wsObjekt.Cells[rowPos, 6].SetStyle(TextTabulkyMnoz, s);

                // Contract total equals unit price (F) times contract quantity (G) on the same
                // Excel row. For index 10 this is "= F11* G11".
                wsObjekt.Cells[rowPos, 7].Formula = "= F" + (rowPos + 1).ToString() + "* G" + (rowPos + 1).ToString();
                wsObjekt.Cells[rowPos, 7].SetStyle(TextTabulky, s);

                if (drPolozky["celkemDod"] != DBNull.Value)
                {
                    wsObjekt.Cells[rowPos, 8].Value = drPolozky["celkemDod"];
                }
                wsObjekt.Cells[rowPos, 8].SetStyle(TextTabulkyMnoz, s);
                wsObjekt.Cells[rowPos, 9].Value = drPolozky["mnozstvi"];
                wsObjekt.Cells[rowPos, 9].SetStyle(TextTabulkyMnoz, s);
                // Current total equals unit price (F) times current quantity (J).
                wsObjekt.Cells[rowPos, 10].Formula = "= F" + (rowPos + 1).ToString() + "* J" + (rowPos + 1).ToString();
                wsObjekt.Cells[rowPos, 10].SetStyle(TextTabulky, s);


                // colPos is reset for each item so the amendment cells line up with the header
                // pairs built in the same dod order.
                colPos = 11;
                foreach (object obj in dod)
                {
                    // Finds this item's quantity in this amendment. If nothing matches, the
                    // quantity cell stays empty; if several rows match, only the first is used.
                    DataRow[] MnDods = ds.Tables["MnDodatky"].Select("k_dodatek =" + obj + " and k_vety = " + drPolozky["k_vety"]);
                    if (MnDods.Length != 0)
                    {
                        wsObjekt.Cells[rowPos, colPos].Value = MnDods[0]["mnozstvi"];
                    }
                    wsObjekt.Cells.SetColumnWidth(colPos, 16);
                    wsObjekt.Cells.SetColumnWidth(colPos + 1, 16);
                    wsObjekt.Cells[rowPos, colPos].SetStyle(TextTabulkyMnoz, s);
                    // Amendment price equals unit price times the quantity cell to its left.
                    // vratPismeno gets that column's 0-based index plus one.
                    wsObjekt.Cells[rowPos, colPos + 1].Formula = " = F" + (rowPos + 1).ToString() + "* " + vratPismeno(colPos + 1).ToString() + (rowPos + 1).ToString();
                    wsObjekt.Cells[rowPos, colPos + 1].SetStyle(TextTabulky, s);
                    colPos = colPos + 2;
                }
                // Both summary cells start as "=0" so that each amendment term can be added with
                // "+IF(...)". With no amendments they stay zero.
                wsObjekt.Cells[rowPos, colPos].Formula = "=0";
                wsObjekt.Cells[rowPos, colPos + 1].Formula = "=0";
                foreach (object obj in MJ)
                {
                    // The loop stops when it reaches the Méněpráce letter, the second-to-last
                    // entry, so only amendment price columns are added up. The check compares
                    // references; the element at that position is the same object.
                    if (obj == MJ[MJ.Count - 2])
                    {
                        break;
                    }
                    // Negative amendment prices go to Méněpráce and positive ones go to Vícepráce.
                    // For prices -100 and 250 these give -100 and 250.
                    wsObjekt.Cells[rowPos, colPos].Formula = wsObjekt.Cells[rowPos, colPos].Formula + "+IF(" + obj.ToString().Trim() + (rowPos + 1).ToString() + "<0, " + obj.ToString().Trim() + (rowPos + 1).ToString() + ",0)";
                    wsObjekt.Cells[rowPos, colPos + 1].Formula = wsObjekt.Cells[rowPos, colPos + 1].Formula + "+IF(" + obj.ToString().Trim() + (rowPos + 1).ToString() + ">0, " + obj.ToString().Trim() + (rowPos + 1).ToString() + ",0)";

                }
                wsObjekt.Cells[rowPos, colPos].SetStyle(TextTabulky, s);
                wsObjekt.Cells[rowPos, colPos + 1].SetStyle(TextTabulky, s);
                // After this step colPos has the same value as after the header, one past the
                // Vícepráce column, and the total row's range uses it.
                colPos = colPos + 2;

                rowPos++;
            }

            // super řádek tabulky. Součty.
            rowPos++;
            // After the increment, rowPos is used directly as a 1-based Excel row number. With
            // three items at indexes 10 to 12, rowPos becomes 14, so the total goes to B14, just
            // below the last item.
            wsObjekt.Cells["B" + rowPos].Value = "Celkem:";
            // The merge uses the 0-based index rowPos - 1, which is the same row, and covers
            // columns B to F.
            wsObjekt.Cells.Merge(rowPos - 1, 1, 1, 5);
            // These sums end at the last item row, Excel row rowPos - 1.
            wsObjekt.Cells["H" + rowPos].Formula = " = SUM(H10:H" + (rowPos - 1) + ")";
            wsObjekt.Cells["K" + rowPos].Formula = " = SUM(K10:K" + (rowPos - 1) + ")";

            // The total row's style covers columns B through the Vícepráce column.
            Range r3 = wsObjekt.Cells.CreateRange(rowPos - 1, 1, 1, colPos - 1);
            // Freezes the 10 rows above row 11 and columns A to H, so the headers and the item
            // identity columns stay visible while scrolling.
            wsObjekt.FreezePanes("I11",10,8);
            r3.ApplyStyle(DoleTabulka, s);
            foreach (object obj in MJ)
            {
                // Each amendment price column and both summary columns are summed from the first
                // item row (11) to the last.
                wsObjekt.Cells[obj.ToString() + rowPos.ToString()].Formula = " = SUM(" + obj + "11:" + obj + (rowPos - 1) + ")";
            }

            // nastavení sloupců, potřebuji velikost tabulky. 
            wsObjekt.Cells.SetColumnWidth(1, 5);
            // The fixed columns get set widths here; the amendment and summary columns were
            // already set to 16.
            wsObjekt.Cells.SetColumnWidth(2, 15);
            wsObjekt.Cells.SetColumnWidth(3, 40);
            wsObjekt.Cells.SetColumnWidth(4, 14);
            wsObjekt.Cells.SetColumnWidth(5, 14);
            wsObjekt.Cells.SetColumnWidth(6, 16);
            wsObjekt.Cells.SetColumnWidth(7, 16);
            wsObjekt.Cells.SetColumnWidth(8, 16);
            wsObjekt.Cells.SetColumnWidth(9, 16);
            wsObjekt.Cells.SetColumnWidth(10, 16);
            // výška buněk na hlavičce....
            wsObjekt.Cells.SetRowHeight(2, 30);
            // Rows 7 and 8 are the two header rows and row 9 is the column numbering row.
            wsObjekt.Cells.SetRowHeight(7, 20);
            wsObjekt.Cells.SetRowHeight(8, 20);
            wsObjekt.Cells.SetRowHeight(9, 15);
        }
    }
}
