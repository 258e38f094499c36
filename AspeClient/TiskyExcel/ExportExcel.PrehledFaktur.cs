/*
 * Builds the "Přehled faktur" Excel sheet from a DataSet with Aspose.Cells and leaves the finished
 * workbook in AsposeBook rather than returning it. It first groups the rows of Zdroje_faktur by
 * year and by znacka. Each (year, znacka) pair becomes one extra column after the 18 fixed invoice
 * columns. Then it writes one sheet row per row of Prehled_FA_Silnic_2_3, starting at row index 13
 * (Excel row 14). Afterwards it writes the title block, the two header rows, the SUBTOTAL and SUM
 * footer rows, styles, borders, frozen panes and a logo, all placed with the row counts and column
 * counts gathered while writing the data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Aspose.Cells;
using Aspose.Cells.Drawing;
using System.Drawing;
using AspeClient.Properties;

namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {
        /// <summary>
        /// Nearly every position in the sheet rests on fixed indexes: columns 0–17 are the invoice,
        /// contract and subaction fields, columns from 18 hold the funding sources, rows 11–12 are
        /// headers and data starts at row 13. Moving any of these means updating the widths,
        /// styles, borders and formula strings that repeat the same numbers.
        /// </summary>
        private void ExportToExcel116(DataSet dataSet)
        {
            int rowNr = 0;
            // The number of data rows. The footer position (lastRowNr), the style loops and the
            // border ranges all depend on it, because the data loop writes exactly one sheet row
            // per table row.
            int cntMax = dataSet.Tables["Prehled_FA_Silnic_2_3"].Rows.Count;

            Aspose.Cells.Workbook excelWorkbook = new Aspose.Cells.Workbook();
            // Clearing first makes the newly added named sheet the only one, so index 0 on the
            // next lines is that sheet.
            excelWorkbook.Worksheets.Clear();
            excelWorkbook.Worksheets.Add("Přehled faktur");
            Aspose.Cells.Worksheet excelWorksheet = excelWorkbook.Worksheets[0];

            DateTime? dtOd = null;
            DateTime? dtDo = null;
            string isprofond = "";
            string investor = "";
            // The period, ISPROFOND and investor tables are optional. Only their first row is
            // read, and when a table is missing or empty the header keeps the default (no period
            // line, or an empty value after the label).
            if (dataSet.Tables.Contains("od_do") && dataSet.Tables["od_do"].Rows.Count > 0)
            {
                dtOd = (DateTime?)dataSet.Tables["od_do"].Rows[0]["od"];
                dtDo = (DateTime?)dataSet.Tables["od_do"].Rows[0]["do"];
            }
            if (dataSet.Tables.Contains("isprofond") && dataSet.Tables["isprofond"].Rows.Count > 0)
            {
                isprofond = dataSet.Tables["isprofond"].Rows[0]["isprofond"].ToString();
            }
            if (dataSet.Tables.Contains("investor") && dataSet.Tables["investor"].Rows.Count > 0)
            {
                investor = dataSet.Tables["investor"].Rows[0]["investor"].ToString();
            }

            // Year → znacka → entries. This nested map decides which funding-source columns exist
            // and in what order, and each entry ties one invoice (KFaktura) to the amount shown in
            // that column.
            Dictionary<int, Dictionary<string, List<ZdrojVELNEVIO>>> zdroje = new Dictionary<int, Dictionary<string, List<ZdrojVELNEVIO>>>();
            foreach (DataRow dataRow in dataSet.Tables["Zdroje_faktur"].Rows)
            {
                ZdrojVELNEVIO zdrojVELNEVIO = new ZdrojVELNEVIO
                {
                    KFaktura = (int)dataRow["k_faktura"],
                    Cena = dataRow["cena_DPH"] == DBNull.Value ? (decimal?)null : (decimal)dataRow["cena_DPH"],
                    Rok = dataRow["rok"] == DBNull.Value ? (int?)null : (int)dataRow["rok"],
                    Znacka = dataRow["znacka"] == DBNull.Value ? "" : dataRow["znacka"].ToString()
                };

                // Entries without a year are dropped completely, so they never get a column and
                // their amounts never appear in the sheet.
                if (zdrojVELNEVIO.Rok != null)
                {
                    if (!zdroje.Keys.Contains(zdrojVELNEVIO.Rok.Value))
                        zdroje.Add(zdrojVELNEVIO.Rok.Value, new Dictionary<string, List<ZdrojVELNEVIO>>());

                    // A null znacka was turned into an empty string above, so all entries with no
                    // znacka for a year share one group and one column.
                    if (!zdroje[zdrojVELNEVIO.Rok.Value].Keys.Contains(zdrojVELNEVIO.Znacka))
                        zdroje[zdrojVELNEVIO.Rok.Value].Add(zdrojVELNEVIO.Znacka, new List<ZdrojVELNEVIO>());

                    zdroje[zdrojVELNEVIO.Rok.Value][zdrojVELNEVIO.Znacka].Add(zdrojVELNEVIO);
                }
            }
            // Sorts znacky ascending inside each year and then years descending. The data loop,
            // the header loop and the border loop all walk zdroje in this order, which is what
            // keeps each amount under its own header. Example: 2021 {B, A} and 2022 {C} give
            // columns 18 = 2022/C, 19 = 2021/A, 20 = 2021/B.
            zdroje.Keys.ToList().ForEach(X =>
            {
                zdroje[X] = zdroje[X].OrderBy(Y => Y.Key).ToDictionary(Z => Z.Key, W => W.Value);
            });
            zdroje = zdroje.OrderByDescending(X => X.Key).ToDictionary(X => X.Key, Y => Y.Value);
            
            // Per-row holding values. They are filled only from non-null fields and are reset at
            // the end of each row, so a null field shows as empty or zero-less instead of carrying
            // over the previous invoice's value.
            int k_faktura0 = 0;
            string znacka0 = "";
            string var_symbol0 = "";
            string ico0 = "";
            string dodavatel0 = "";
            DateTime? dat_platby0 = null;
            string zprava0 = "";
            decimal? cena_zaklad0 = null;
            decimal? cena_dph0 = null;
            decimal? cena_velnevio0 = null;
            string smlouva0 = "";
            string typ_smlouvy0 = "";
            string predmet_smlouvy0 = "";
            DateTime? datum_podpisu0 = null;
            string id_externi0 = "";
            string typ_podakce0 = "";
            string kod_podakce0 = "";
            string nazev0 = "";

            // Row indexes 0–12 hold the logo, title, period, investor, ISPROFOND and the two
            // header rows, so data starts at index 13, which is Excel row 14. The footer formulas
            // count on that start.
            rowNr = 13;
            int maxColCnt = 0;
            // Running 1-based sequence number written into column A of each data row.
            int counter = 1;

            foreach (DataRow dataRow in dataSet.Tables["Prehled_FA_Silnic_2_3"].Rows)
            {
                // k_faktura0 is the key used below to find this invoice's amounts in zdroje. When
                // it is null the value stays 0, and no funding-source amount will match.
                if (dataRow["k_faktura"] != DBNull.Value)
                    k_faktura0 = (int)dataRow["k_faktura"]; 
                if (dataRow["znacka"] != DBNull.Value)
                    znacka0 = dataRow["znacka"].ToString();
                if (dataRow["var_symbol"] != DBNull.Value)
                    var_symbol0 = dataRow["var_symbol"].ToString();
                if (dataRow["ico"] != DBNull.Value)
                    ico0 = dataRow["ico"].ToString();
                if (dataRow["dodavatel"] != DBNull.Value)
                    dodavatel0 = dataRow["dodavatel"].ToString();
                if (dataRow["dat_platby"] != DBNull.Value)
                    dat_platby0 = (DateTime)dataRow["dat_platby"];
                if (dataRow["zprava_velnevio"] != DBNull.Value)
                {
                    // Only the month and year are shown, as text in the form MM.yyyy.
                    var Year_month = (DateTime)dataRow["zprava_velnevio"];
                    zprava0 = Year_month.ToString("MM.yyyy");
                }
                if (dataRow["cena_zaklad"] != DBNull.Value)
                    cena_zaklad0 = (decimal)dataRow["cena_zaklad"];
                if (dataRow["cena_dph"] != DBNull.Value)
                    cena_dph0 = (decimal)dataRow["cena_dph"];
                if (dataRow["cena_velnevio"] != DBNull.Value)
                    cena_velnevio0 = (decimal)dataRow["cena_velnevio"];
                if (dataRow["smlouva"] != DBNull.Value)
                    smlouva0 = dataRow["smlouva"].ToString();
                if (dataRow["typ_smlouvy"] != DBNull.Value)
                    typ_smlouvy0 = dataRow["typ_smlouvy"].ToString();
                if (dataRow["predmet_smlouvy"] != DBNull.Value)
                    predmet_smlouvy0 = dataRow["predmet_smlouvy"].ToString();
                if (dataRow["datum_podpisu"] != DBNull.Value)
                    datum_podpisu0 = (DateTime)dataRow["datum_podpisu"];
                if (dataRow["id_externi"] != DBNull.Value)
                    id_externi0 = dataRow["id_externi"].ToString();
                if (dataRow["typ_podakce"] != DBNull.Value)
                    typ_podakce0 = dataRow["typ_podakce"].ToString();
                if (dataRow["kod_podakce"] != DBNull.Value)
                    kod_podakce0 = dataRow["kod_podakce"].ToString();
                if (dataRow["nazev"] != DBNull.Value)
                    nazev0 = dataRow["nazev"].ToString();

                //generovani tela tabulky
                int colNr = 0;

                // Column order 0–17 must match the header texts written at row 12 and the formats
                // chosen per column index in the style loop further down.
                excelWorksheet.Cells[rowNr, colNr].Value = counter;
                colNr++;

                excelWorksheet.Cells[rowNr, colNr].Value = znacka0;
                colNr++;

                excelWorksheet.Cells[rowNr, colNr].Value = var_symbol0;
                colNr++;

                excelWorksheet.Cells[rowNr, colNr].Value = ico0;
                colNr++;

                excelWorksheet.Cells[rowNr, colNr].Value = dodavatel0;
                colNr++;

                excelWorksheet.Cells[rowNr, colNr].Value = dat_platby0;
                colNr++;

                excelWorksheet.Cells[rowNr, colNr].Value = zprava0;
                colNr++;

                excelWorksheet.Cells[rowNr, colNr].Value = cena_zaklad0;
                colNr++;

                excelWorksheet.Cells[rowNr, colNr].Value = cena_dph0;
                colNr++;

                excelWorksheet.Cells[rowNr, colNr].Value = cena_velnevio0;
                colNr++;

                excelWorksheet.Cells[rowNr, colNr].Value = smlouva0;
                colNr++;

                excelWorksheet.Cells[rowNr, colNr].Value = typ_smlouvy0;
                colNr++;

                excelWorksheet.Cells[rowNr, colNr].Value = predmet_smlouvy0;
                colNr++;

                excelWorksheet.Cells[rowNr, colNr].Value = datum_podpisu0;
                colNr++;

                excelWorksheet.Cells[rowNr, colNr].Value = id_externi0;
                colNr++;

                excelWorksheet.Cells[rowNr, colNr].Value = typ_podakce0;
                colNr++;

                excelWorksheet.Cells[rowNr, colNr].Value = kod_podakce0;
                colNr++;

                excelWorksheet.Cells[rowNr, colNr].Value = nazev0;
                colNr++;

                // Every (year, znacka) pair gets a column whether or not this invoice has an
                // amount in it. colNr moves forward in both cases, so the amounts stay lined up
                // with the header. SingleOrDefault throws if one group holds two entries for the
                // same invoice.
                foreach (KeyValuePair<int, Dictionary<string, List<ZdrojVELNEVIO>>> zdroj in zdroje)
                {
                    foreach (KeyValuePair<string, List<ZdrojVELNEVIO>> zdrojVELNEVIO in zdroj.Value)
                    {
                        ZdrojVELNEVIO X = zdrojVELNEVIO.Value.SingleOrDefault(Y => Y.KFaktura == k_faktura0);
                        if(X != null)
                            excelWorksheet.Cells[rowNr, colNr].Value = X.Cena;

                        colNr++;
                    }
                }

                // After the loop this is 18 plus the number of funding-source columns. With no
                // data rows it stays 0, and the loops bounded by maxColCnt then do nothing.
                if (maxColCnt < colNr)
                    maxColCnt = colNr;

                //vynulování
                k_faktura0 = 0;
                znacka0 = "";
                var_symbol0 = "";
                ico0 = "";
                dodavatel0 = "";
                dat_platby0 = null;
                zprava0 = null;
                cena_zaklad0 = null;
                cena_dph0 = null;
                cena_velnevio0 = null;
                smlouva0 = "";
                typ_smlouvy0 = "";
                predmet_smlouvy0 = "";
                datum_podpisu0 = null;
                id_externi0 = "";
                typ_podakce0 = "";
                kod_podakce0 = "";
                nazev0 = "";

                //číslování řádků
                counter++;
                rowNr++;

            }

            //nastavení šířky sloupců
            excelWorksheet.Cells.Columns[0].Width = 1.71;
            // Fixed widths for the 18 invoice, contract and subaction columns. Column 0 is kept
            // narrow because it holds only the sequence number.
            excelWorksheet.Cells.Columns[1].Width = 13.29;
            excelWorksheet.Cells.Columns[2].Width = 15.71;
            excelWorksheet.Cells.Columns[3].Width = 11.29;
            excelWorksheet.Cells.Columns[4].Width = 24.71;
            excelWorksheet.Cells.Columns[5].Width = 11.29;
            excelWorksheet.Cells.Columns[6].Width = 11.29;
            excelWorksheet.Cells.Columns[7].Width = 25;
            excelWorksheet.Cells.Columns[8].Width = 25;
            excelWorksheet.Cells.Columns[9].Width = 25;
            excelWorksheet.Cells.Columns[10].Width = 3.86;
            excelWorksheet.Cells.Columns[11].Width = 17.71;
            excelWorksheet.Cells.Columns[12].Width = 17.86;
            excelWorksheet.Cells.Columns[13].Width = 11.57;
            excelWorksheet.Cells.Columns[14].Width = 7.43;
            excelWorksheet.Cells.Columns[15].Width = 5.29;
            excelWorksheet.Cells.Columns[16].Width = 5.43;
            excelWorksheet.Cells.Columns[17].Width = 35.57;
            // Default width for the funding-source columns. The header loop below may overwrite
            // it.
            for (int j = 18; j < maxColCnt; j++)
            {
                excelWorksheet.Cells.Columns[j].Width = 18;
            }

            //nadpis tabulky
            rowNr = 2;
            excelWorksheet.Cells[rowNr, 0].Value = "Přehled faktur z Financování silnic II. a III. třídy";
            // Merge(row, column, rows, columns) joins A3:X3, so the title is centred over 24
            // columns.
            excelWorksheet.Cells.Merge(rowNr, 0, 1, 24);

            //období přehledu od do
            rowNr = 4;
            // The period line is written only when both dates are present. The merge below is done
            // either way, so the row keeps its layout when it is blank.
            if (dtOd != null && dtDo != null)
            {
                excelWorksheet.Cells[rowNr, 0].Value = string.Format("Od {0} do {1} - stav k datu {2}", dtOd.Value.Date.ToString("dd.MM.yyyy"), dtDo.Value.Date.ToString("dd.MM.yyyy"), DateTime.Now.Date.ToString("dd.MM.yyyy"));
            }
            excelWorksheet.Cells.Merge(rowNr, 0, 1, 24);

            //investor
            rowNr = 6;
            excelWorksheet.Cells[rowNr, 0].Value = "Investor: " + investor;
            excelWorksheet.Cells.Merge(rowNr, 0, 1, 24);

            //záhlaví tabulky
            rowNr = 8;
            excelWorksheet.Cells[rowNr, 0].Value = "ISPROFOND: " + isprofond;
            excelWorksheet.Cells.Merge(rowNr, 0, 1, 24);

            // Row 12 (Excel 13) carries the column captions. Group captions such as contract,
            // subaction and source year go one row above, on row 11.
            rowNr = 12;

            excelWorksheet.Cells[rowNr, 1].Value = "ID faktury";
            excelWorksheet.Cells[rowNr, 2].Value = "Faktura VS";
            excelWorksheet.Cells[rowNr, 3].Value = "IČ";
            excelWorksheet.Cells[rowNr, 4].Value = "Dodavatel";
            excelWorksheet.Cells[rowNr, 5].Value = "Uhrazeno";
            excelWorksheet.Cells[rowNr, 6].Value = "Zpráva";
            excelWorksheet.Cells[rowNr, 7].Value = "Kč bez DPH";
            excelWorksheet.Cells[rowNr, 8].Value = "Kč s DPH";
            excelWorksheet.Cells[rowNr, 9].Value = "Z toho VELNEVIO";

            // The contract caption spans K12:N12, over the four contract columns 10–13. The
            // subaction caption below spans O12:R12, over columns 14–17.
            excelWorksheet.Cells[rowNr - 1, 10].Value = "S M L O U V A";
            excelWorksheet.Cells.Merge(rowNr - 1, 10, 1, 4);
            excelWorksheet.Cells[rowNr, 10].Value = "ID";
            excelWorksheet.Cells[rowNr, 11].Value = "Typ";
            excelWorksheet.Cells[rowNr, 12].Value = "Předmět";
            excelWorksheet.Cells[rowNr, 13].Value = "Datum podpisu";

            excelWorksheet.Cells[rowNr - 1, 14].Value = "P O D A K C E";
            excelWorksheet.Cells.Merge(rowNr - 1, 14, 1, 4);
            excelWorksheet.Cells[rowNr, 14].Value = "Externí ID";
            excelWorksheet.Cells[rowNr, 15].Value = "Typ";
            excelWorksheet.Cells[rowNr, 16].Value = "Kód";
            excelWorksheet.Cells[rowNr, 17].Value = "Název";

            // Starts at the same column 18 as the data loop and walks zdroje in the same order, so
            // each znacka caption sits above its amounts.
            int colNrHeader = 18;
            int newPageCounter = 0;

            foreach (KeyValuePair<int, Dictionary<string, List<ZdrojVELNEVIO>>> zdroj in zdroje)
            {
                var rok = zdroj.Key;
                int znackyCount = zdroj.Value.Keys.Count;
                // After the loop this is the total number of funding-source columns. The footer
                // formulas and footer styles use it to reach exactly those columns.
                newPageCounter += znackyCount;

                excelWorksheet.Cells[rowNr - 1, colNrHeader].Value = string.Format("F I N A N Č N Í  Z D R O J E  {0} v Kč", rok);
                // For a year with 1 or 2 znacky (1*18 = 18 and 2*18 = 36 are both below 50), all
                // source columns from 18 on are set to 50 / count, which is 50 or 25 with integer
                // division. Each such year rewrites the whole range, so the last qualifying year
                // in the loop sets the final width.
                if (zdroj.Value.Keys.Count * 18 < 50)
                {
                    int newColWidth = 50 / zdroj.Value.Keys.Count;
                    for (int i = 18; i < maxColCnt; i++)
                    {
                        excelWorksheet.Cells.Columns[i].Width = newColWidth;
                    }
                }
                // A single-znacka year needs no merge, because its caption already sits in its
                // only column.
                if (zdroj.Value.Keys.Count > 1)
                {
                    excelWorksheet.Cells.Merge(rowNr - 1, colNrHeader, 1, znackyCount);
                }

                foreach (KeyValuePair<string, List<ZdrojVELNEVIO>> keyValueZdrojeVELNEVIO in zdroj.Value)
                {
                    var znacka = keyValueZdrojeVELNEVIO.Key;
                    excelWorksheet.Cells[rowNr, colNrHeader].Value = znacka;
                    colNrHeader++;
                }
            }

            //vytvoření zápatí tabulek
            rowNr = 13;
            // With data at indexes 13..13+cntMax-1, lastRowNr is one past the last data index. It
            // also equals the Excel number of the last data row. Example: cntMax = 5 gives data in
            // Excel rows 14–18 and lastRowNr = 18, so the ranges read H14:H18. The footers go to
            // indexes 19 and 22 (Excel 20 and 23).
            int lastRowNr = rowNr + cntMax;

            excelWorksheet.Cells[lastRowNr + 1, 5].Value = "Celkem za výběr";
            excelWorksheet.Cells.Merge(lastRowNr + 1, 5, 1, 2);
            // SUBTOTAL with function 9 sums only the rows that a filter leaves visible, which
            // gives the "Celkem za výběr" value. The "Celkem" row below uses SUM, which always
            // covers every data row.
            excelWorksheet.Cells[lastRowNr + 1, 7].Formula = "=SUBTOTAL(9,H14:H" + lastRowNr + ")";
            excelWorksheet.Cells[lastRowNr + 1, 8].Formula = "=SUBTOTAL(9,I14:I" + lastRowNr + ")";
            excelWorksheet.Cells[lastRowNr + 1, 9].Formula = "=SUBTOTAL(9,J14:J" + lastRowNr + ")";

            excelWorksheet.Cells[lastRowNr + 4, 5].Value = "Celkem";
            excelWorksheet.Cells.Merge(lastRowNr + 4, 5, 1, 2);
            excelWorksheet.Cells[lastRowNr + 4, 7].Formula = "=SUM(H14:H" + lastRowNr + ")";
            excelWorksheet.Cells[lastRowNr + 4, 8].Formula = "=SUM(I14:I" + lastRowNr + ")";
            excelWorksheet.Cells[lastRowNr + 4, 9].Formula = "=SUM(J14:J" + lastRowNr + ")";

            excelWorksheet.Cells[lastRowNr + 1, 17].Value = "Celkem za výběr";
            excelWorksheet.Cells[lastRowNr + 4, 17].Value = "Celkem";

            for (int i = 18; i < (18 + newPageCounter); i++)
            {
                // Cell.Name is an A1 address such as "S20". Splitting on a capturing group keeps
                // the letters, so "S20" gives "", "S" and "20". After the blank parts are removed,
                // the first element is the column letters. This also works for two-letter columns
                // such as "AB".
                string newRange = Regex.Split(excelWorksheet.Cells[lastRowNr + 1, i].Name, "([A-Z]+)").Where(X => !string.IsNullOrWhiteSpace(X)).ToArray()[0];
                excelWorksheet.Cells[lastRowNr + 1, i].Formula = string.Format("=SUBTOTAL(9,{0}14:{0}{1})", newRange, lastRowNr);
                excelWorksheet.Cells[lastRowNr + 4, i].Formula = string.Format("=SUM({0}14:{0}{1})", newRange, lastRowNr);
            }

            //nastavení výšky řádků
            excelWorksheet.Cells.Rows[1].Height = 0; //horeni mezera
            excelWorksheet.Cells.Rows[2].Height = 35.25;
            excelWorksheet.Cells.Rows[3].Height = 8.25; //dolni mezera
            excelWorksheet.Cells.Rows[4].Height = 19.5;
            excelWorksheet.Cells.Rows[5].Height = 19.5;
            excelWorksheet.Cells.Rows[6].Height = 19.5;
            excelWorksheet.Cells.Rows[7].Height = 19.5;
            excelWorksheet.Cells.Rows[8].Height = 19.5;
            excelWorksheet.Cells.Rows[9].Height = 19.5;
            excelWorksheet.Cells.Rows[10].Height = 14.75;
            excelWorksheet.Cells.Rows[11].Height = 21; //sablona
            excelWorksheet.Cells.Rows[12].Height = 33; //sablona

            //nastavení obecných stylů pro všechny bunýky tabulky
            Style styleSheet = new Style();

            //použité styly - nadpis
            styleSheet.Font.Size = 22;
            styleSheet.Font.Name = "Arial";
            styleSheet.HorizontalAlignment = TextAlignmentType.Center;
            styleSheet.VerticalAlignment = TextAlignmentType.Center;
            // A3 is the top-left cell of the merged title row. Styling it styles the whole merged
            // caption.
            excelWorksheet.Cells["A3"].SetStyle(styleSheet);

            //použité styly - od-do
            styleSheet = new Style();
            styleSheet.Font.IsBold = true;
            styleSheet.Font.Size = 12;
            styleSheet.HorizontalAlignment = TextAlignmentType.Center;
            styleSheet.VerticalAlignment = TextAlignmentType.Center;
            // The same bold centred style is applied to the period, investor and ISPROFOND rows
            // (A5, A7, A9).
            excelWorksheet.Cells["A5"].SetStyle(styleSheet);

            //použité styly - investor
            excelWorksheet.Cells["A7"].SetStyle(styleSheet);

            //použité styly - isprofond
            excelWorksheet.Cells["A9"].SetStyle(styleSheet);

            //použité styly - tabulka - šedý nadpis
            styleSheet = new Style();
            styleSheet.Font.Size = 10;
            styleSheet.Font.IsBold = true;
            styleSheet.HorizontalAlignment = TextAlignmentType.Center;
            styleSheet.VerticalAlignment = TextAlignmentType.Center;
            styleSheet.Pattern = BackgroundType.Solid;
            styleSheet.IsTextWrapped = true;

            //použité styly - tabulka - zelený nadpis
            Style styleSheet2 = new Style();
            styleSheet2.Font.Size = 10;
            styleSheet2.Font.IsBold = true;
            styleSheet2.HorizontalAlignment = TextAlignmentType.Center;
            styleSheet2.VerticalAlignment = TextAlignmentType.Center;
            styleSheet2.Pattern = BackgroundType.Solid;
            styleSheet2.ForegroundColor = Color.FromArgb(226, 239, 218);

            // Styles the group caption row (row 11). Columns 10–13 are grey, 14–17 are beige, and
            // every funding-source column from 18 on gets the green styleSheet2. Columns 0–9 have
            // no group caption and are not styled here.
            rowNr = 11;
            for (int i = 10; i < maxColCnt; i++)
            {
                //dodefinování nadpisů v horní tabulce
                if (i >= 10 && i <= 13) styleSheet.ForegroundColor = Color.FromArgb(217, 217, 217);
                // The colour is set on the shared style object just before the cell that uses it,
                // so the else branch picks up whichever colour the current column range calls for.
                if (i > 13 && i <= 17) styleSheet.ForegroundColor = Color.FromArgb(221, 217, 196);

                if (i > 17 && i <= maxColCnt)
                    excelWorksheet.Cells[rowNr, i].SetStyle(styleSheet2);
                else
                    excelWorksheet.Cells[rowNr, i].SetStyle(styleSheet);
            }

            styleSheet = new Style();
            styleSheet.Font.Size = 10;
            styleSheet.Font.IsBold = true;
            styleSheet.HorizontalAlignment = TextAlignmentType.Center;
            styleSheet.VerticalAlignment = TextAlignmentType.Center;
            styleSheet.Pattern = BackgroundType.Solid;
            styleSheet.IsTextWrapped = true;

            // Caption row 12 uses the same colour bands, plus beige for the invoice columns 0–9.
            rowNr = 12;
            for (int i = 0; i < maxColCnt; i++)
            {
                //dodefinování nadpisů ve spodní části tabulky
                if (i <= 9)
                    styleSheet.ForegroundColor = Color.FromArgb(221, 217, 196);
                else if (i > 9 && i <= 13)
                    styleSheet.ForegroundColor = Color.FromArgb(217, 217, 217);
                else if (i > 13 && i <= 17)
                    styleSheet.ForegroundColor = Color.FromArgb(221, 217, 196);
                else if (i > 17 && i <= maxColCnt)
                    styleSheet.ForegroundColor = Color.FromArgb(226, 239, 218);

                excelWorksheet.Cells[rowNr, i].SetStyle(styleSheet);
            }

            //styl z dolní části tabulky
            rowNr = 13;
            for (int i = 0; i < maxColCnt; i++)
            {
                // A new style is built for each column and then applied to every data row of that
                // column. Columns 7–9 get a Kč currency format with negatives in red. The source
                // columns from 18 on first match the currency rule, and the next rule then sets
                // them to a plain number format. Columns 14–16 are centred, and columns 5, 6 and
                // 13 get a date format.
                styleSheet = new Style();
                for (int j = rowNr; j < rowNr + cntMax; j++)
                {
                    if (i == 7 || i == 8 || i == 9 || i > 17)
                        styleSheet.Custom = "#,##0.00 Kč;[Red]-#,##0.00 Kč"; //format buňky

                    if (i > 17)
                        styleSheet.Custom = "#,##0.00"; //format buňky

                    if (i == 14 || i == 15 || i == 16)
                        styleSheet.HorizontalAlignment = TextAlignmentType.Center;

                    if (i == 5 || i == 6 || i == 13)
                    {
                        styleSheet.Custom = "dd.MM.yyyy"; //format buňky
                        styleSheet.HorizontalAlignment = TextAlignmentType.Center;
                    }
                    excelWorksheet.Cells[j, i].SetStyle(styleSheet);
                }
            }

            //zápatí - styl
            Style styleSheetZ1 = new Style();
            styleSheetZ1.Font.IsBold = true;
            styleSheetZ1.Pattern = BackgroundType.Solid;
            styleSheetZ1.Custom = "#,##0.00 Kč";
            styleSheetZ1.ForegroundColor = Color.FromArgb(172, 185, 202);

            Style styleSheetZ2 = new Style();
            styleSheetZ2.Font.IsBold = true;
            styleSheetZ2.Pattern = BackgroundType.Solid;
            styleSheetZ2.Custom = "#,##0.00";
            styleSheetZ2.ForegroundColor = Color.FromArgb(172, 185, 202);

            //nastavení pozadí u buněk s poslední tabulkou v zápatí - styl 1
            excelWorksheet.Cells[lastRowNr + 1, 5].SetStyle(styleSheetZ1);
            excelWorksheet.Cells[lastRowNr + 1, 7].SetStyle(styleSheetZ1);
            excelWorksheet.Cells[lastRowNr + 1, 8].SetStyle(styleSheetZ1);
            excelWorksheet.Cells[lastRowNr + 1, 9].SetStyle(styleSheetZ1);
            excelWorksheet.Cells[lastRowNr + 4, 5].SetStyle(styleSheetZ1);
            excelWorksheet.Cells[lastRowNr + 4, 7].SetStyle(styleSheetZ1);
            excelWorksheet.Cells[lastRowNr + 4, 8].SetStyle(styleSheetZ1);
            excelWorksheet.Cells[lastRowNr + 4, 9].SetStyle(styleSheetZ1);
            excelWorksheet.Cells[lastRowNr + 1, 17].SetStyle(styleSheetZ1);
            excelWorksheet.Cells[lastRowNr + 4, 17].SetStyle(styleSheetZ1);

            for (int i = 18; i < (18 + newPageCounter); i++)
            {
                excelWorksheet.Cells[lastRowNr + 1, i].SetStyle(styleSheetZ2);
                excelWorksheet.Cells[lastRowNr + 4, i].SetStyle(styleSheetZ2);
            }

            //nastavení rámečků
            rowNr = 13;
            // A thin outline around every data row and then around every data column produces the
            // cell grid of the table body.
            for (int i = rowNr; i < rowNr + cntMax; i++)
            {
                Range rangeRow = excelWorksheet.Cells.CreateRange(i, 0, 1, maxColCnt);
                rangeRow.SetOutlineBorders(CellBorderType.Thin, Color.Black); //orámování tabulky horní
            }

            rowNr = 13;
            for (int i = 0; i < maxColCnt; i++)
            {
                Range rangeRow = excelWorksheet.Cells.CreateRange(rowNr, i, cntMax, 1);
                rangeRow.SetOutlineBorders(CellBorderType.Thin, Color.Black); //orámování tabulky horní
            }

            rowNr = 11;
            for (int i = 10; i < maxColCnt; i++)
            {
                Range rangeRow = excelWorksheet.Cells.CreateRange(rowNr, i, 1, 1);
                rangeRow.SetOutlineBorders(CellBorderType.Thin, Color.Black); //orámování tabulky horní
            }

            rowNr = 12;
            for (int i = 0; i < maxColCnt; i++)
            {
                Range rangeRow = excelWorksheet.Cells.CreateRange(rowNr, i, 1, 1);
                rangeRow.SetOutlineBorders(CellBorderType.Thin, Color.Black); //orámování tabulky horní
            }

            // A13:R13 is the caption row across the 18 fixed columns, outlined as one block.
            Range rangeRow1 = excelWorksheet.Cells.CreateRange("A13", "R13");
            rangeRow1.SetOutlineBorders(CellBorderType.Thin, Color.Black);

            for (int i = 0; i < maxColCnt; i++)
            {
                // The footer cells that hold text, a formula or part of a merge get a medium box,
                // so blank footer cells stay unframed. The check for the "Celkem" row below is
                // built the same way.
                if (excelWorksheet.Cells[lastRowNr + 1, i].Value != null || (excelWorksheet.Cells[lastRowNr + 1, i].IsMerged) || (excelWorksheet.Cells[lastRowNr + 1, i].IsFormula))
                {
                    Range rangeRow = excelWorksheet.Cells.CreateRange(lastRowNr + 1, i, 1, 1);
                    rangeRow.SetOutlineBorders(CellBorderType.Medium, Color.Black);//orámování zápatí celkem za výběr
                }

                if (excelWorksheet.Cells[lastRowNr + 4, i].Value != null || (excelWorksheet.Cells[lastRowNr + 1, i].IsMerged) || (excelWorksheet.Cells[lastRowNr + 1, i].IsFormula))
                {
                    Range rangeRow = excelWorksheet.Cells.CreateRange(lastRowNr + 4, i, 1, 1);
                    rangeRow.SetOutlineBorders(CellBorderType.Medium, Color.Black);//orámování zápatí celkem
                }
            }

            Range rangeRow2 = excelWorksheet.Cells.CreateRange("K12", "N12");
            rangeRow2.SetOutlineBorders(CellBorderType.Medium, Color.Black);

            Range rangeRow3 = excelWorksheet.Cells.CreateRange("O12", "R12");
            rangeRow3.SetOutlineBorders(CellBorderType.Medium, Color.Black);

            // Medium left borders at columns K and O run from the caption row to the last data row
            // and separate the contract and subaction blocks.
            Range rangeCol2 = excelWorksheet.Cells.CreateRange("K13", "K" + lastRowNr);
            rangeCol2.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);

            Range rangeCol3 = excelWorksheet.Cells.CreateRange("O13", "O" + lastRowNr);
            rangeCol3.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);

            //orámování pro jednotlivé druhy finančních zdrojů
            int skip = 18;
            foreach (KeyValuePair<int, Dictionary<string, List<ZdrojVELNEVIO>>> zdroj in zdroje)
            {
                Range nazevFinZdroj = excelWorksheet.Cells.CreateRange(11, skip, 1, zdroj.Value.Keys.Count);
                nazevFinZdroj.SetOutlineBorders(CellBorderType.Medium, Color.Black);

                // The left border of each year block runs from the caption row through the last
                // data row (cntMax + 1 rows).
                Range sillFinZdroj = excelWorksheet.Cells.CreateRange(12, skip, cntMax + 1, 1);
                sillFinZdroj.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);

                skip += zdroj.Value.Keys.Count;
            }

            // A left border on the column just after the last source column acts as the right edge
            // of the table.
            Range finZdrojReight = excelWorksheet.Cells.CreateRange(11, maxColCnt, cntMax + 2, 1);
            finZdrojReight.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);

            //uprostřed
            Range selTopC = excelWorksheet.Cells.CreateRange(12, 0, 1, maxColCnt);
            selTopC.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
            selTopC.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);

            //dole
            Range selBottomC = excelWorksheet.Cells.CreateRange(lastRowNr - 1, 0, 1, maxColCnt);
            selBottomC.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);

            //vlevo
            Range selLeft = excelWorksheet.Cells.CreateRange(12, 0, (cntMax + 1), 1);
            selLeft.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);

            rowNr = 13;
            // Freezes the rows above index 13, so the title and the two caption rows stay in view
            // while the data is scrolled.
            excelWorksheet.FreezePanes(rowNr, 0, rowNr, maxColCnt);

            //nastavení vložení obrázků
            Image image = Resources.VELNEVIO;
            MemoryStream stream = new MemoryStream();
            // Saving into the stream leaves its position at the end, so it is rewound before
            // Aspose reads the image.
            image.Save(stream, image.RawFormat);
            stream.Position = 0;
            // The logo is anchored at A1 and then offset by the upper deltas. Index 0 is the
            // picture just added, because the sheet was created empty.
            excelWorksheet.Pictures.Add(0, 0, stream);
            var picture = excelWorksheet.Pictures[0];
            picture.UpperDeltaX = 100;
            picture.UpperDeltaY = 100;

            excelWorksheet.Zoom = 90;

            AsposeBook = excelWorkbook;
        }
    }
}
