/*
 * Builds the "Rozpis akcí" Excel sheet with Aspose.Cells from the first table of a DataSet and
 * leaves the finished workbook in AsposeBook. It first counts the distinct k_varianta values to
 * get psc, the zero-based index of the last action row. The header, column numbers, formulas,
 * footer declarations, styles and borders are all placed relative to psc. It then pairs
 * consecutive rows that share a variant, orders the pairs by id_externi and writes one sheet row
 * per pair from row 9. Each row's values are compared with its pair through porovnej and colored
 * by status. Finally it writes the overall, code 50 and code 60 cost totals below the table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {
        #region Export 11.5
        /// <summary>
        /// Requires at least one row in Tables[0], because the recipient, ISPROFOND value and year
        /// are read from Rows[0]. The result is not returned; it is stored in AsposeBook at the
        /// end.
        /// </summary>
        private void ExportToExcel115(DataSet dataSet)
        {
            // Counts the distinct k_varianta values. Every group has at least one row, so the
            // Where keeps every group. Adding 8 in total gives the last data row index. Example: 3
            // variants give 3 - 1 + 9 = 11, so actions fill zero-based rows 9, 10 and 11 (Excel
            // rows 10–12), and the totals row is psc + 1 = 12.
            int psc = dataSet.Tables[0].AsEnumerable().GroupBy(row => row["k_varianta"]).Where(group => group.Count() == 1 || group.Count() > 1).Select(g => g.Key).Count() - 1;
            psc += 9;
            // r is a row cursor reused by every section below. sheet_data is an object so that it
            // can hold both ints and strings such as "7a".
            int r = 0; object sheet_data = ""; String metadata_formula = "";

            // _excelApp is the Aspose Workbook and _workBook is its first worksheet, so ws and
            // _workBook point at the same sheet throughout.
            var _excelApp = new Aspose.Cells.Workbook();
            var _workBook = _excelApp.Worksheets[0]; _workBook.Name = "Rozpis akcí";
            // The unboxing cast only succeeds if the column holds an int. The year is inserted
            // into both declaration texts in the footer.
            var vybrany_rok = (int)dataSet.Tables[0].Rows[0]["vybrany_rok"];
            var ws = _workBook;

            // Nastaveni sirky sloupcu
            ws.Cells.Columns[0].Width = 6.71; ws.Cells.Columns[1].Width = 4.86; ws.Cells.Columns[2].Width = 4.43; ws.Cells.Columns[3].Width = 24.29; ws.Cells.Columns[4].Width = 12.43; ws.Cells.Columns[5].Width = 13.29; ws.Cells.Columns[6].Width = 10.29; ws.Cells.Columns[7].Width = 10.29; ws.Cells.Columns[8].Width = 6.86; ws.Cells.Columns[9].Width = 6.86;
            // Column 14 (O) is never sized, numbered or filled. It separates the A–N block from
            // the P–Q block, and the borders below treat those two blocks separately.
            ws.Cells.Columns[10].Width = 94.71; ws.Cells.Columns[11].Width = 17.00; ws.Cells.Columns[12].Width = 17.71; ws.Cells.Columns[13].Width = 13.29; ws.Cells.Columns[15].Width = 15; ws.Cells.Columns[16].Width = 15;

            // Aspose's Merge takes first row, first column, row count and column count. Here the
            // label spans A1:B1 and the value starts at column C.
            ws.Cells[0, 0].Value = "Příjemce:"; ws.Cells.Merge(0, 0, 1, 2);
            ws.Cells[0, 2].Value = dataSet.Tables[0].Rows[0]["prijemce"];

            ws.Cells[1, 0].Value = "ISPROFOND:"; ws.Cells.Merge(1, 0, 1, 2);
            ws.Cells.Merge(1, 2, 1, 2); ws.Cells[1, 2].Value = dataSet.Tables[0].Rows[0]["isprofin"];

            ws.Cells[2, 0].Value = "Rozpis akcí";
            ws.Cells.Merge(2, 0, 1, 13);

            ws.Cells[3, 0].Value = "financování na silnicích II. a III. třídy z rozpočtu VELNEVIO předložený k odsouhlasení Centrální komisi";
            ws.Cells.Merge(3, 0, 1, 13);

            // Today's date is formatted as day, month and four-digit year without leading zeros,
            // separated by ". ".
            ws.Cells[4, 0].Value = "dne " + System.DateTime.Now.Date.ToString("d. M. yyyy");
            ws.Cells.Merge(4, 0, 1, 13);

            // Row 6 (Excel row 7) numbers the columns. Columns G–H and I–J share numbers 7 and 8
            // with a/b suffixes, so the footer legend can refer to "sloupec 2" and "sloupec 3".
            r = 6; sheet_data = "";
            for (int col = 0; col < 17; ++col)
            {
                switch (col)
                {
                    case 0:
                        sheet_data = 1;
                        break;
                    case 1:
                        sheet_data = 2;
                        break;
                    case 2:
                        sheet_data = 3;
                        break;
                    case 3:
                        sheet_data = 4;
                        break;
                    case 4:
                        sheet_data = 5;
                        break;
                    case 5:
                        sheet_data = 6;
                        break;
                    case 6:
                        sheet_data = "7a";
                        break;
                    case 7:
                        sheet_data = "7b";
                        break;
                    case 8:
                        sheet_data = "8a";
                        break;
                    case 9:
                        sheet_data = "8b";
                        break;
                    case 10:
                        sheet_data = 9;
                        break;
                    case 11:
                        sheet_data = 10;
                        break;
                    case 12:
                        sheet_data = 11;
                        break;
                    case 13:
                        sheet_data = 12;
                        break;
                    case 15:
                        sheet_data = 13;
                        break;
                    case 16:
                        sheet_data = 14;
                        break;
                    // Column 14 falls through to here and stays empty, which keeps the spacer
                    // column blank.
                    default:
                        sheet_data = "";
                        break;
                }
                ws.Cells[r, col].Value = sheet_data;
            }

            // Row 7 holds the column titles. Most are merged down over rows 7–8; cost and
            // realization term are merged across two columns instead, so that row 8 can carry
            // their sub-headings.
            r = 7; sheet_data = "";
            for (int col = 0; col < 17; ++col)
            {
                switch (col)
                {
                    case 0:
                        sheet_data = "ID"; ws.Cells.Merge(r, col, 2, 1);
                        break;
                    case 1:
                        sheet_data = "Typ akce"; ws.Cells.Merge(r, col, 2, 1);
                        break;
                    case 2:
                        sheet_data = "Kód"; ws.Cells.Merge(r, col, 2, 1);
                        break;
                    case 3:
                        sheet_data = "Název akce"; ws.Cells.Merge(r, col, 2, 1);
                        break;
                    case 4:
                        sheet_data = "Označení komunikace"; ws.Cells.Merge(r, col, 2, 1);
                        break;
                    case 5:
                        sheet_data = "Staničení"; ws.Cells.Merge(r, col, 2, 1);
                        break;
                    case 6:
                        sheet_data = "Předpokládaná výše nákladů v tis. Kč"; ws.Cells.Merge(r, col, 1, 2);
                        break;
                    case 8:
                        sheet_data = "Termín realizace"; ws.Cells.Merge(r, col, 1, 2);
                        break;
                    case 10:
                        sheet_data = "Stručný popis vč. ekonomického zdůvodnění"; ws.Cells.Merge(r, col, 2, 1);
                        break;
                    case 11:
                        sheet_data = "Objízdné trasy"; ws.Cells.Merge(r, col, 2, 1);
                        break;
                    case 12:
                        sheet_data = "Investiční akce s náklady nad 30 mil. Kč bez DPH"; ws.Cells.Merge(r, col, 2, 1);
                        break;
                    case 13:
                        sheet_data = "Datum zrušení akce"; ws.Cells.Merge(r, col, 2, 1);
                        break;
                    case 15:
                        sheet_data = "Původně schválené náklady"; ws.Cells.Merge(r, col, 2, 1);
                        break;
                    case 16:
                        sheet_data = "Změna v %"; ws.Cells.Merge(r, col, 2, 1);
                        break;
                    // Columns 7, 9 and 14 get an empty value. Columns 7 and 9 lie inside the
                    // two-column merges made at columns 6 and 8.
                    default:
                        sheet_data = "";
                        break;
                }
                ws.Cells[r, col].Value = sheet_data;
            }

            // Sub-headings under the merged cost header (without / with VAT) and the merged term
            // header (from / to).
            ws.Cells[8, 6].Value = "bez DPH";
            ws.Cells[8, 7].Value = "s DPH";
            ws.Cells[8, 8].Value = "od";
            ws.Cells[8, 9].Value = "do";

            // The formula uses 1-based Excel rows, hence i + 1. Example: for zero-based row 9 it
            // tests G10 and C10 and shows "ANO" in M10 when the cost without VAT exceeds 30000000
            // and the code is 60.
            for (int i = 9; i < psc + 1; ++i)
            {
                metadata_formula = "=IF(AND(G" + (i + 1) + ">30000000, C" + (i + 1) + "=60),\"ANO\",\"\")";
                ws.Cells[i, 12].Formula = metadata_formula;
            }

            for (int i = 9; i < psc + 1; ++i)
            {
                // Column Q shows the relative change of the current cost with VAT (H) against the
                // value in P. Example: H = 120, P = 100 gives 0.2, which the percent style below
                // shows as 20.00%.
                metadata_formula = string.Format("=(H{0}/P{0})-1", (i + 1));
                ws.Cells[i, 16].Formula = metadata_formula;
            }

            // Legend for the codes in numbered column 2 (action type), starting five rows below
            // the totals row.
            r = psc + 6; ws.Cells[r, 0].Value = "sloupec 2";
            ws.Cells[r, 2].Value = "N - nehodová lokalita"; ws.Cells.Rows[r].Height = 14.25;
            r = psc + 7; ws.Cells[r, 2].Value = "M - mostní konstrukce"; ws.Cells.Rows[r].Height = 14.25;
            r = psc + 8; ws.Cells[r, 2].Value = "P - pozemky"; ws.Cells.Rows[r].Height = 14.25;
            r = psc + 9; ws.Cells[r, 2].Value = "O - ostatní"; ws.Cells.Rows[r].Height = 14.25;

            // Legend for numbered column 3: code 50 and code 60, the same codes that get separate
            // totals at psc + 3 and psc + 4.
            r = psc + 11; ws.Cells[r, 0].Value = "sloupec 3";
            ws.Cells[r, 2].Value = "50 - neinvestice"; ws.Cells.Rows[r].Height = 14.25;
            r = psc + 12; ws.Cells[r, 2].Value = "60 - investice"; ws.Cells.Rows[r].Height = 14.25;

            r = psc + 15; ws.Cells[r, 0].Value = "Prohlášení o dodržení principu 3E"; ws.Cells.Rows[r].Height = 12.75;
            // The declaration text is followed by a merge of 3 rows by 11 columns, so the long
            // sentence wraps inside the merged block. The wrap comes from the top-aligned wrapped
            // style set at psc + 17.
            r = psc + 17; ws.Cells[r, 0].Value = "Já, níže podepsaný……….(statutární zástupce příjemce), tímto čestným prohlášením osvědčuji, že při výběru akcí určených k financování na silnicích II. a III. třídy z rozpočtu Státního fondu dopravní infrastruktury v roce " + vybrany_rok + " bylo postupováno s péčí řádného hospodáře a byl dodržen princip 3E tj. hospodárnost, efektivnost, účelnost."; ws.Cells.Rows[r].Height = 12.75;
            ws.Cells.Rows[r + 1].Height = 12.75; ws.Cells.Rows[r + 2].Height = 12.75; ws.Cells.Merge(r, 0, 3, 11);
            // Place-and-date line, then a signature caption four rows lower. A thin top border is
            // drawn above that caption further down.
            r = psc + 22; ws.Cells[r, 0].Value = "V …………………….. dne………..."; ws.Cells.Rows[r].Height = 14.25; ws.Cells.Merge(r, 0, 1, 5);
            r = psc + 26; ws.Cells[r, 0].Value = "statutární zástupce příjemce"; ws.Cells.Merge(r, 0, 1, 5); ws.Cells.Rows[r].Height = 14.25;

            // Second block, the founder's consent, laid out the same way as the declaration but 19
            // rows lower.
            r = psc + 34; ws.Cells[r, 0].Value = "Souhlas zřizovatele příjemce:"; ws.Cells.Rows[r].Height = 12.75;
            r = psc + 36; ws.Cells[r, 0].Value = "Já, níže podepsaný…….(statutární zástupce zřizovatele příjemce), tímto souhlasím s výběrem akcí určených k financování na silnicích II. a III. třídy z rozpočtu Státního fondu dopravní infrastruktury v roce " + vybrany_rok; ws.Cells.Rows[r].Height = 12.75;
            ws.Cells.Rows[r].Height = 14.25; ws.Cells.Merge(r, 0, 2, 11);
            r = psc + 41; ws.Cells[r, 0].Value = "V …………………….. dne………..."; ws.Cells.Rows[r].Height = 14.25; ws.Cells.Merge(r, 0, 1, 5);
            r = psc + 45; ws.Cells[r, 0].Value = "statutární zástupce příjemce"; ws.Cells.Rows[r].Height = 14.25; ws.Cells.Merge(r, 0, 1, 5);

            // Gives rows before psc a 15 pt default, with special heights for the title row (Excel
            // row 3) and the three header rows (Excel rows 7–9). Action rows get their own heights
            // later in the data loop.
            for (int row = 0; row < psc; ++row)
            {
                ws.Cells.Rows[row].Height = 15;
                if (row + 1 == 3)
                {
                    ws.Cells.Rows[row].Height = 18;
                }
                if (row + 1 == 7)
                {
                    ws.Cells.Rows[row].Height = 12;
                }
                if (row + 1 == 8)
                {
                    ws.Cells.Rows[row].Height = 31.5;
                }
                if (row + 1 == 9)
                {
                    ws.Cells.Rows[row].Height = 28.5;
                }
            }

            // Title style: bold, 14 pt, centered. It is applied to A3 only, which is the top-left
            // cell of the merged title.
            var style = new Aspose.Cells.Style();
            style.Font.IsBold = true; style.Font.Size = 14; style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center; ws.Cells["A3"].SetStyle(style);

            style = new Aspose.Cells.Style();
            style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center; ws.Cells["A4"].SetStyle(style);

            style = new Aspose.Cells.Style();
            style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center; ws.Cells["A5"].SetStyle(style);

            // Small centered font for the column-number row. O7 is skipped, matching the unused
            // column 14.
            style = new Aspose.Cells.Style();
            style.Font.Size = 8;
            style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
            ws.Cells["A7"].SetStyle(style);
            ws.Cells["B7"].SetStyle(style);
            ws.Cells["C7"].SetStyle(style);
            ws.Cells["D7"].SetStyle(style);
            ws.Cells["E7"].SetStyle(style);
            ws.Cells["F7"].SetStyle(style);
            ws.Cells["G7"].SetStyle(style);
            ws.Cells["H7"].SetStyle(style);
            ws.Cells["I7"].SetStyle(style);
            ws.Cells["J7"].SetStyle(style);
            ws.Cells["K7"].SetStyle(style);
            ws.Cells["L7"].SetStyle(style);
            ws.Cells["M7"].SetStyle(style);
            ws.Cells["N7"].SetStyle(style);
            ws.Cells["P7"].SetStyle(style);
            ws.Cells["Q7"].SetStyle(style);


            // Bold, wrapped, centered header style for the merged titles in row 8 and the four
            // sub-headings in G9:J9.
            style = new Aspose.Cells.Style();
            style.Font.Size = 10; style.Font.IsBold = true;
            style.IsTextWrapped = true;
            style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
            style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            ws.Cells["A8"].SetStyle(style);
            ws.Cells["B8"].SetStyle(style);
            ws.Cells["C8"].SetStyle(style);
            ws.Cells["D8"].SetStyle(style);
            ws.Cells["E8"].SetStyle(style);
            ws.Cells["F8"].SetStyle(style);
            ws.Cells["G8"].SetStyle(style);
            ws.Cells["H8"].SetStyle(style);
            ws.Cells["I8"].SetStyle(style);
            ws.Cells["J8"].SetStyle(style);
            ws.Cells["K8"].SetStyle(style);
            ws.Cells["L8"].SetStyle(style);
            ws.Cells["M8"].SetStyle(style);
            ws.Cells["N8"].SetStyle(style);
            ws.Cells["P8"].SetStyle(style);
            ws.Cells["Q8"].SetStyle(style);
            ws.Cells["G9"].SetStyle(style);
            ws.Cells["H9"].SetStyle(style);
            ws.Cells["I9"].SetStyle(style);
            ws.Cells["J9"].SetStyle(style);

            style = new Aspose.Cells.Style();
            style.Font.Size = 10;
            style.Font.IsBold = true;
            // The trailing comma in this custom format divides the shown value by 1000. Example:
            // 1234567 is displayed as 1,234.57, matching the "v tis. Kč" header.
            style.Custom = "#,##0.00,";
            // Applies that style to the totals row at psc + 1: its "Celkem" label and both cost
            // columns.
            r = psc + 1;
            ws.Cells[r, 3].SetStyle(style);
            ws.Cells[r, 6].SetStyle(style);
            ws.Cells[r, 7].SetStyle(style);

            style = new Aspose.Cells.Style();
            style.Font.Size = 8;
            style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
            r = psc + 6;
            ws.Cells[r, 0].SetStyle(style);
            r = psc + 11;
            ws.Cells[r, 0].SetStyle(style);

            style = new Aspose.Cells.Style();
            style.Font.Size = 10;
            style.Font.IsBold = true;
            r = psc + 15;
            ws.Cells[r, 0].SetStyle(style);
            r = psc + 34;
            ws.Cells[r, 0].SetStyle(style);

            style = new Aspose.Cells.Style();
            style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top; style.IsTextWrapped = true;
            r = psc + 17;
            ws.Cells[r, 0].SetStyle(style);
            r = psc + 36;
            ws.Cells[r, 0].SetStyle(style);

            style = new Aspose.Cells.Style();
            style.Font.Size = 10;
            style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
            r = psc + 26;
            ws.Cells[r, 0].SetStyle(style);
            r = psc + 45;
            ws.Cells[r, 0].SetStyle(style);

            // Per-column styles for the action rows. Costs in G, H and P use the thousands format,
            // and Q uses a percentage.
            var style_center = new Aspose.Cells.Style();
            var style_number2 = new Aspose.Cells.Style();
            var style_number22 = new Aspose.Cells.Style();
            var style_texts = new Aspose.Cells.Style();
            var style_percent = new Aspose.Cells.Style();
            // The custom format "000" pads numeric content to three digits, so 7 shows as 007. It
            // is right-aligned in the ID column.
            style_center.Custom = "000"; style_center.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right; style_center.IsTextWrapped = true;
            style_number2.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center; style_number2.IsTextWrapped = true;
            style_number22.Custom = "#,##0.00,"; style_number22.IsTextWrapped = false;
            style_texts.IsTextWrapped = true;
            style_percent.IsTextWrapped = true; style_percent.Custom = "0.00%"; style_percent.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
            // Inclusive bound: rows 9 through psc are exactly the action rows counted by psc.
            for (int j = 9; j <= psc; j++)
            {
                ws.Cells[j, 0].SetStyle(style_center);
                ws.Cells[j, 1].SetStyle(style_number2);
                ws.Cells[j, 2].SetStyle(style_number2);
                ws.Cells[j, 3].SetStyle(style_texts);
                ws.Cells[j, 4].SetStyle(style_number2);
                ws.Cells[j, 5].SetStyle(style_number2);
                ws.Cells[j, 6].SetStyle(style_number22);
                ws.Cells[j, 7].SetStyle(style_number22);
                ws.Cells[j, 8].SetStyle(style_number2);
                ws.Cells[j, 9].SetStyle(style_number2);
                ws.Cells[j, 10].SetStyle(style_texts);
                ws.Cells[j, 11].SetStyle(style_number2);
                ws.Cells[j, 12].SetStyle(style_number2);
                ws.Cells[j, 13].SetStyle(style_number2);
                ws.Cells[j, 15].SetStyle(style_number22);
                ws.Cells[j, 16].SetStyle(style_percent);
            }

            // Each pass draws a thin outline around a range that grows by one row. Only the outer
            // edges of the last, largest range, A8 to row psc + 1 in Excel notation, are new;
            // earlier passes redraw inner lines.
            for (int j = 8; j <= psc + 1; j++)
            {
                ws.Cells.CreateRange("A8", "N" + j).SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
                ws.Cells.CreateRange("P8", "Q" + j).SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
            }

            // Because range addresses are 1-based, psc + 2 here is the Excel number of zero-based
            // row psc + 1, the totals row. Each column then gets a thin outline from the header
            // down to the totals.
            r = psc + 2;
            ws.Cells.CreateRange("A8", "A" + r).SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
            ws.Cells.CreateRange("B8", "B" + r).SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
            ws.Cells.CreateRange("C8", "C" + r).SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
            ws.Cells.CreateRange("D8", "D" + r).SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
            ws.Cells.CreateRange("E8", "E" + r).SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
            ws.Cells.CreateRange("F8", "F" + r).SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
            ws.Cells.CreateRange("G8", "G" + r).SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
            ws.Cells.CreateRange("H8", "H" + r).SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
            ws.Cells.CreateRange("I8", "I" + r).SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
            ws.Cells.CreateRange("J8", "J" + r).SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
            ws.Cells.CreateRange("K8", "K" + r).SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
            ws.Cells.CreateRange("L8", "L" + r).SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
            ws.Cells.CreateRange("M8", "M" + r).SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
            ws.Cells.CreateRange("N8", "N" + r).SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
            ws.Cells.CreateRange("P8", "P" + r).SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
            ws.Cells.CreateRange("Q8", "Q" + r).SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
            // Medium outlines are drawn after the thin ones so that the header block, the totals
            // row and the outer frame end up medium where their edges meet.
            ws.Cells.CreateRange("A8", "N9").SetOutlineBorders(Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            ws.Cells.CreateRange("P8", "Q9").SetOutlineBorders(Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            ws.Cells.CreateRange("A" + r, "N" + r).SetOutlineBorders(Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            ws.Cells.CreateRange("P" + r, "Q" + r).SetOutlineBorders(Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            ws.Cells.CreateRange("A8", "N" + r).SetOutlineBorders(Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            ws.Cells.CreateRange("P8", "Q" + r).SetOutlineBorders(Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);

            // In 1-based terms psc + 27 is zero-based row psc + 26, the signature caption. A top
            // border on A:E there forms the signature line above it; the same is done for psc +
            // 46.
            r = psc + 27;
            ws.Cells.CreateRange("A" + r, "E" + r).SetOutlineBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
            r = psc + 46;
            ws.Cells.CreateRange("A" + r, "E" + r).SetOutlineBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);

            #region insert AKCE 50, 60, Celkem
            // Per-action values, overwritten for each pair and reset after each row. A field that
            // is DBNull in the current row is simply not assigned, so without the reset the
            // previous action's value would leak into the next row.
            string typ_akce = "";
            string kod_akce = "";
            int kod_akce_int = 0;
            string nazev = "";
            string oznac_komunikace = "";
            string staniceni = "";
            decimal predp_vys_naklad = 0;
            decimal predp_vys_naklad_dph = 0;
            decimal predp_vys_naklad_dph_update_nove_akce = 0;
            // Running totals for cost without and with VAT, by code 50, code 60 and overall.
            // Struck-out actions are not added.
            decimal predp_vys_naklad_50 = 0;
            decimal predp_vys_naklad_60 = 0;
            decimal predp_vys_naklad_50_dph = 0;
            decimal predp_vys_naklad_60_dph = 0;
            decimal predp_vys_naklad_celkem = 0;
            decimal predp_vys_naklad_celkem_dph = 0;
            int? kontrola_stav = 0;
            string termin_real_od = "";
            string termin_real_do = "";
            string strucny_popis = "";
            string objizd_trasa = "";
            string id_externi = "";
            string datum_zruseni_akce = "";
            bool? akce_vyrazena = null;
            double radek_height = 15.0;
            string verze_datum = "";
            string kontrola_datum = "";
            bool? je_pres_rok = null;
            // Action rows start at zero-based row 9, directly under the two header rows. s is the
            // column cursor within the row.
            r = 9; //start index of axtion in sheet is 9
            int s = 0; //axis s            
            // Maps each row to its partner. If the following row has the same k_varianta, it
            // becomes the partner and is skipped as a key; otherwise the row is paired with
            // itself. Only adjacent rows are paired, so data with more than two adjacent rows per
            // variant, or with a variant's rows not adjacent, would produce more keys than psc
            // allows for.
            Dictionary<DataRow, DataRow> dataRowDictionary = new Dictionary<DataRow, DataRow>();
            for (int dtr = 0; dtr < dataSet.Tables[0].Rows.Count; dtr++)
            {
                DataRow currentDataRow = dataSet.Tables[0].Rows[dtr];
                DataRow nextDataRow = null;
                // The last row, or a single-row table, has no following row and is paired with
                // itself.
                if (dataSet.Tables[0].Rows.Count > 1 && dtr + 1 < dataSet.Tables[0].Rows.Count)
                {
                    nextDataRow = dataSet.Tables[0].Rows[dtr + 1];
                    if (currentDataRow["k_varianta"].Equals(nextDataRow["k_varianta"]))
                    {
                        dtr++;
                    }
                    else
                    {
                        nextDataRow = currentDataRow;
                    }
                }
                else
                {
                    nextDataRow = currentDataRow;
                }
                dataRowDictionary.Add(currentDataRow, nextDataRow);
            }
            // Orders the pairs by the key row's id_externi, which sets the order of rows on the
            // sheet. The partner is still looked up in dataRowDictionary, since both dictionaries
            // hold the same pairs.
            var dataRowDictionarySorted = dataRowDictionary.OrderBy(X => X.Key["id_externi"]).ToDictionary(Y => Y.Key, Y => Y.Value);
            List<String> existingIdVarExternalValues = new List<String>();
            foreach (DataRow currentDataRow in dataRowDictionarySorted.Keys)
            {
                DataRow nextDataRow = dataRowDictionary[currentDataRow];
                int rowIdNumerator = 1; int maxMergedRowCells = 0;
                if (currentDataRow["id_externi"] != DBNull.Value) { id_externi = (string)currentDataRow["id_externi"]; }
                // IDs already written this export are kept in existingIdVarExternalValues. A
                // repeat gets _2, _3 and so on appended to the original value. Example: three
                // actions with ID "A1" are written as "A1", "A1_2" and "A1_3".
                int idNumerator = 2;
                string id_externi_copy = id_externi;
                while (existingIdVarExternalValues.Contains(id_externi)) { id_externi = id_externi_copy + "_" + idNumerator; idNumerator++; }
                existingIdVarExternalValues.Add(id_externi);
                // Writes the possibly suffixed ID back into the DataRow, so the later porovnej
                // call for the ID compares this rewritten value with the partner's value.
                currentDataRow["id_externi"] = id_externi;

                if (currentDataRow["typ_akce"] != DBNull.Value) { typ_akce = (string)currentDataRow["typ_akce"]; }
                // int.TryParse leaves kod_akce_int at 0 when the text is not a number. Such an
                // action then matches neither the 50 nor the 60 branch and is counted only in the
                // overall total.
                if (currentDataRow["kod_akce"] != DBNull.Value) { kod_akce = (string)currentDataRow["kod_akce"]; int.TryParse(kod_akce, out kod_akce_int); }
                if (currentDataRow["nazev"] != DBNull.Value) { nazev = (string)currentDataRow["nazev"]; }
                if (currentDataRow["oznaceni_komunikace"] != DBNull.Value) { oznac_komunikace = (string)currentDataRow["oznaceni_komunikace"]; }
                if (currentDataRow["staniceni"] != DBNull.Value) { staniceni = (string)currentDataRow["staniceni"]; }

                // decimal.Round with two digits uses banker's rounding (midpoint to even) by
                // default.
                if (currentDataRow["predpoklad_vyse_nakladu"] != DBNull.Value) { predp_vys_naklad = decimal.Round((decimal)currentDataRow["predpoklad_vyse_nakladu"], 2); }
                if (currentDataRow["predpoklad_vyse_nakladu_dph"] != DBNull.Value) { predp_vys_naklad_dph = decimal.Round((decimal)currentDataRow["predpoklad_vyse_nakladu_dph"], 2); }
                if (currentDataRow["termin_real_od"] != DBNull.Value) { termin_real_od = getDateMMYYsLomitkem((System.DateTime)currentDataRow["termin_real_od"]); }
                if (currentDataRow["termin_real_do"] != DBNull.Value) { termin_real_do = getDateMMYYsLomitkem((System.DateTime)currentDataRow["termin_real_do"]); }
                if (currentDataRow["strucny_popis"] != DBNull.Value) { strucny_popis = (string)currentDataRow["strucny_popis"]; }
                if (currentDataRow["objizdne_trasy"] != DBNull.Value) { objizd_trasa = (string)currentDataRow["objizdne_trasy"]; }
                // Keeps the text before the first space of the culture-formatted value, which
                // drops the time part of a DateTime.
                if (currentDataRow["datum_zruseni_akce"] != DBNull.Value) { datum_zruseni_akce = currentDataRow["datum_zruseni_akce"].ToString().Split(' ')[0]; }
                if (currentDataRow["akce_vyrazena"] != DBNull.Value) { akce_vyrazena = (bool?)currentDataRow["akce_vyrazena"]; }
                if (currentDataRow["verze_datum"] != DBNull.Value) { verze_datum = currentDataRow["verze_datum"].ToString(); }
                if (currentDataRow["kontrola_datum"] != DBNull.Value) { kontrola_datum = currentDataRow["kontrola_datum"].ToString(); }
                if (currentDataRow["kontrola_stav"] != DBNull.Value) { kontrola_stav = (int?)currentDataRow["kontrola_stav"]; }
                if (currentDataRow["je_pres_rok"] != DBNull.Value) { je_pres_rok = (bool?)currentDataRow["je_pres_rok"]; }

                // Both dates are rebuilt from their ToString text with DateTime.Parse in the
                // current culture. An empty string, either from a DBNull value or from the reset,
                // becomes null.
                DateTime? datum_kontrola = string.IsNullOrEmpty(kontrola_datum) ? (DateTime?)null : DateTime.Parse(kontrola_datum);
                DateTime? datum_verze = string.IsNullOrEmpty(verze_datum) ? (DateTime?)null : DateTime.Parse(verze_datum);
                // A pair is compared cell by cell only when it really has two rows, both dates are
                // present and the check date is not later than the version date. A self-paired row
                // is never compared.
                bool bool_datum = currentDataRow != nextDataRow && datum_kontrola != null && datum_verze != null && datum_kontrola <= datum_verze ? true : false;
                // A null or 0 kontrola_stav leaves the compared amount at 0, which later
                // suppresses the Q coloring and turns the row's font red. Otherwise the partner's
                // cost with VAT is used; for a self-paired row that is the row's own value.
                if (!kontrola_stav.HasValue || kontrola_stav == 0)
                {
                    predp_vys_naklad_dph_update_nove_akce = 0;
                }
                else
                {
                    if (nextDataRow["predpoklad_vyse_nakladu_dph"] != DBNull.Value) { predp_vys_naklad_dph_update_nove_akce = decimal.Round((decimal)nextDataRow["predpoklad_vyse_nakladu_dph"], 2); }
                }

                //nastavení řádku dle akce
                _workBook.Cells[r, s].Value = getShortSubString32K(id_externi);
                // Each cell follows the same order: write the value, call porovnej with both rows'
                // raw values, the sheet and the position when bool_datum holds, then move s to the
                // next column.
                if (bool_datum) { porovnej(currentDataRow["id_externi"], nextDataRow["id_externi"], false, (Aspose.Cells.Worksheet)(_workBook), r, s); } s++;
                _workBook.Cells[r, s].Value = getShortSubString32K(typ_akce);
                if (bool_datum) { porovnej(currentDataRow["typ_akce"], nextDataRow["typ_akce"], false, (Aspose.Cells.Worksheet)(_workBook), r, s); } s++;
                // Code 60 (investment) cells get a light green fill before the value is written.
                // Both branches write the parsed int, so unparsable codes appear as 0.
                if (kod_akce_int.Equals(60)) { nastavObarveni((Aspose.Cells.Cell)_workBook.Cells[r, s], System.Drawing.Color.FromArgb(216, 228, 188)); _workBook.Cells[r, s].Value = kod_akce_int; }
                else _workBook.Cells[r, s].Value = kod_akce_int;
                if (bool_datum) { porovnej(currentDataRow["kod_akce"], nextDataRow["kod_akce"], false, (Aspose.Cells.Worksheet)(_workBook), r, s); } s++;
                _workBook.Cells[r, s].Value = getShortSubString32K(nazev);
                // The line count returned for the name is kept as a maximum in rowIdNumerator and
                // later sets the row height. The name column is not passed to porovnej.
                maxMergedRowCells = vratPocetRadkuProString(_workBook, r, s, radek_height, nazev);
                rowIdNumerator = maxMergedRowCells > rowIdNumerator ? maxMergedRowCells : rowIdNumerator;
                s++;
                _workBook.Cells[r, s].Value = getShortSubString32K(oznac_komunikace);
                if (bool_datum) { porovnej(currentDataRow["oznaceni_komunikace"], nextDataRow["oznaceni_komunikace"], false, (Aspose.Cells.Worksheet)(_workBook), r, s); } s++;
                _workBook.Cells[r, s].Value = getShortSubString32K(staniceni);
                if (bool_datum) { porovnej(currentDataRow["staniceni"], nextDataRow["staniceni"], true, (Aspose.Cells.Worksheet)(_workBook), r, s); } s++;
                _workBook.Cells[r, s].Value = predp_vys_naklad;
                if (bool_datum) { porovnej(currentDataRow["predpoklad_vyse_nakladu"], nextDataRow["predpoklad_vyse_nakladu"], false, (Aspose.Cells.Worksheet)(_workBook), r, s); } s++;
                // Called while writing each qualifying action, with the current row and the whole
                // workbook. The test uses >= 30000000 on the rounded cost without VAT and a string
                // compare with "60".
                if (predp_vys_naklad >= 30000000 && kod_akce.Equals("60")) pridejListOAkciNad30mil(currentDataRow, _excelApp);
                _workBook.Cells[r, s].Value = predp_vys_naklad_dph;
                if (bool_datum) { porovnej(currentDataRow["predpoklad_vyse_nakladu_dph"], nextDataRow["predpoklad_vyse_nakladu_dph"], false, (Aspose.Cells.Worksheet)(_workBook), r, s); } s++;
                _workBook.Cells[r, s].Value = termin_real_od;
                if (bool_datum) { porovnej(currentDataRow["termin_real_od"], nextDataRow["termin_real_od"], false, (Aspose.Cells.Worksheet)(_workBook), r, s); } s++;
                _workBook.Cells[r, s].Value = termin_real_do;
                if (bool_datum) { porovnej(currentDataRow["termin_real_do"], nextDataRow["termin_real_do"], false, (Aspose.Cells.Worksheet)(_workBook), r, s); } s++;
                _workBook.Cells[r, s].Value = getShortSubString32K(strucny_popis);
                if (bool_datum) { porovnej(currentDataRow["strucny_popis"], nextDataRow["strucny_popis"], true, (Aspose.Cells.Worksheet)(_workBook), r, s); }
                // Same line-count maximum as for the name, now for the description text in column
                // K.
                maxMergedRowCells = vratPocetRadkuProString(_workBook, r, s, radek_height, strucny_popis);
                rowIdNumerator = maxMergedRowCells > rowIdNumerator ? maxMergedRowCells : rowIdNumerator;
                s++;
                _workBook.Cells[r, s].Value = getShortSubString32K(objizd_trasa);
                // Advancing by two skips column 12 (M), which holds the "ANO" formula, and lands
                // on column 13 for the cancellation date.
                if (bool_datum) { porovnej(currentDataRow["objizdne_trasy"], nextDataRow["objizdne_trasy"], true, (Aspose.Cells.Worksheet)(_workBook), r, s); } s = s + 2;
                _workBook.Cells[r, s].Value = datum_zruseni_akce;
                if (bool_datum) { porovnej(currentDataRow["datum_zruseni_akce"], nextDataRow["datum_zruseni_akce"], true, (Aspose.Cells.Worksheet)(_workBook), r, s); } s++;
                // At this point s is 14, so the compared amount goes to column 15 (P) and the
                // coloring targets column 16 (Q), where the percentage formula sits.
                _workBook.Cells[r, s + 1].Value = predp_vys_naklad_dph_update_nove_akce;
                if (predp_vys_naklad_dph_update_nove_akce != 0 && predp_vys_naklad_dph != 0)
                {
                    // The sign matches the sheet formula H/P - 1. Example: own cost 120 and
                    // compared 100 give 1 - 100/120 ≈ 0.17 > 0, so Q is filled red. Compared 150
                    // gives -0.25, so Q is filled green. Equal values give 0 and no coloring.
                    decimal percentageUpdate = 1 - (predp_vys_naklad_dph_update_nove_akce / predp_vys_naklad_dph);
                    if (percentageUpdate > 0) // percenta increase to red
                    { //255, 199, 206
                        nastavObarveni((Aspose.Cells.Cell)_workBook.Cells[r, s + 2], System.Drawing.Color.FromArgb(255, 199, 206));
                        Aspose.Cells.Style redTextStyle = _workBook.Cells[r, s + 2].GetStyle();
                        redTextStyle.Font.Color = System.Drawing.Color.Red;
                        _workBook.Cells[r, s + 2].SetStyle(redTextStyle);
                    }
                    if (percentageUpdate < 0) // percenta decrease to green
                    { //196, 215, 155
                        nastavObarveni((Aspose.Cells.Cell)_workBook.Cells[r, s + 2], System.Drawing.Color.FromArgb(196, 215, 155));
                        Aspose.Cells.Style greenTextStyle = _workBook.Cells[r, s + 2].GetStyle();
                        greenTextStyle.Font.Color = System.Drawing.Color.Green;
                        _workBook.Cells[r, s + 2].SetStyle(greenTextStyle);
                    }
                }
                // Leaves s at 15, so the loops below that run to s + 2 cover columns 0–16.
                s++;

                // Struck-out actions stay visible but are excluded from every total.
                if (akce_vyrazena.HasValue && akce_vyrazena.Value)
                {
                    preskrtniRadek(_workBook.Cells, r);
                }
                else
                {
                    if (kod_akce_int.Equals(50))
                    {
                        predp_vys_naklad_50 += predp_vys_naklad;
                        predp_vys_naklad_50_dph += predp_vys_naklad_dph;
                    }
                    if (kod_akce_int.Equals(60))
                    {
                        predp_vys_naklad_60 += predp_vys_naklad;
                        predp_vys_naklad_60_dph += predp_vys_naklad_dph;
                    }
                    predp_vys_naklad_celkem += predp_vys_naklad;
                    predp_vys_naklad_celkem_dph += predp_vys_naklad_dph;
                }
                if (!kontrola_stav.HasValue || kontrola_stav == 0)
                {
                    // Each cell's current style is read and modified, so the fills and formats set
                    // above are kept and only the font turns red.
                    for (int k = 0; k < s + 2; k++) { Aspose.Cells.Style cellStyle_20 = _workBook.Cells[r, k].GetStyle(); cellStyle_20.Font.Color = System.Drawing.Color.Red; _workBook.Cells[r, k].SetStyle(cellStyle_20); }
                }
                if (je_pres_rok.HasValue && je_pres_rok.Value)
                {
                    // The yellow fill is applied on top of any earlier fill, including the green
                    // code 60 cell and the red or green Q cell, while the font colors are kept.
                    for (int k = 0; k < s + 2; k++) { Aspose.Cells.Style cellStyle_21 = _workBook.Cells[r, k].GetStyle(); cellStyle_21.ForegroundColor = System.Drawing.Color.Yellow; cellStyle_21.Pattern = Aspose.Cells.BackgroundType.Solid; _workBook.Cells[r, k].SetStyle(cellStyle_21); }
                }

                // Height is 15 pt times the largest line count, capped at 409 pt, Excel's maximum
                // row height. Example: 4 lines give 60; 30 lines would give 450 and are cut to
                // 409.
                double everyRowSize = radek_height * rowIdNumerator; _workBook.Cells.SetRowHeight(r, everyRowSize > 409 ? 409.00 : everyRowSize);

                // s and r move to the next sheet row, and every per-action field is cleared for
                // the reason given where the fields are declared.
                s = 0;
                r++;
                id_externi = "";
                typ_akce = "";
                kod_akce = "";
                kod_akce_int = 0;
                nazev = "";
                oznac_komunikace = "";
                staniceni = "";
                predp_vys_naklad = 0;
                predp_vys_naklad_dph = 0;
                predp_vys_naklad_dph_update_nove_akce = 0;
                termin_real_od = "";
                termin_real_do = "";
                strucny_popis = "";
                objizd_trasa = "";
                akce_vyrazena = null;
                datum_zruseni_akce = "";
                je_pres_rok = null;
                verze_datum = "";
                kontrola_datum = "";
                // Resetting to 0 means an action whose kontrola_stav is DBNull is treated like
                // status 0.
                kontrola_stav = 0;
                radek_height = 15.0;
            }
            #endregion
            #region fomrule and style celkemy
            // Totals block. The overall sums go to the totals row psc + 1, directly under the last
            // action row and inside the bordered table.
            Aspose.Cells.Style styleTotalPrice = new Aspose.Cells.Style();
            r = psc + 1;
            ws.Cells[r, 3].Value = "Celkem";
            ws.Cells[r, 6].Value = predp_vys_naklad_celkem;
            ws.Cells[r, 7].Value = predp_vys_naklad_celkem_dph;
            // The code 50 and code 60 subtotals go one and two rows below the table, with the code
            // in column C and "Celkem" in column D.
            r = psc + 3; ws.Cells[r, 2].Value = 50; ws.Cells[r, 3].Value = "Celkem";
            ws.Cells[r, 6].Value = predp_vys_naklad_50;
            ws.Cells[r, 7].Value = predp_vys_naklad_50_dph;
            // The thousands format and 10 pt font are applied only when the VAT subtotal is
            // positive; otherwise the cells keep their default style.
            if (predp_vys_naklad_50_dph > 0)
            {
                styleTotalPrice = ws.Cells[r, 6].GetStyle();
                styleTotalPrice.Custom = "#,##0.00,";
                styleTotalPrice.Font.Size = 10;
                ws.Cells[r, 6].SetStyle(styleTotalPrice);
                ws.Cells[r, 7].SetStyle(styleTotalPrice);
            }
            r = psc + 4; ws.Cells[r, 2].Value = 60; ws.Cells[r, 3].Value = "Celkem";
            ws.Cells[r, 6].Value = predp_vys_naklad_60;
            ws.Cells[r, 7].Value = predp_vys_naklad_60_dph;
            if (predp_vys_naklad_60_dph > 0)
            {
                styleTotalPrice = ws.Cells[r, 6].GetStyle();
                styleTotalPrice.Custom = "#,##0.00,";
                styleTotalPrice.Font.Size = 10;
                ws.Cells[r, 6].SetStyle(styleTotalPrice);
                ws.Cells[r, 7].SetStyle(styleTotalPrice);
            }
            // psc + 5 in 1-based terms is zero-based row psc + 4, so these ranges frame columns
            // C–H of the two subtotal rows. They end with a medium outline around the whole block.
            r = psc + 5;
            ws.Cells.CreateRange("C" + (r - 1), "C" + r).SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
            ws.Cells.CreateRange("D" + (r - 1), "D" + r).SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
            ws.Cells.CreateRange("E" + (r - 1), "E" + r).SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
            ws.Cells.CreateRange("F" + (r - 1), "F" + r).SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
            ws.Cells.CreateRange("G" + (r - 1), "G" + r).SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
            ws.Cells.CreateRange("H" + (r - 1), "H" + r).SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
            ws.Cells.CreateRange("C" + (r - 1), "H" + (r - 1)).SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
            ws.Cells.CreateRange("C" + r, "H" + r).SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
            ws.Cells.CreateRange("C" + (r - 1), "H" + r).SetOutlineBorders(Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            #endregion
            // The workbook is handed over through the AsposeBook member; the method itself returns
            // nothing.
            _workBook = ws; AsposeBook = _excelApp;
        }
        #endregion
    }
}
