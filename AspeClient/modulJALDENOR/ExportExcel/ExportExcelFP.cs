/*
 * Builds a one-sheet Aspose.Cells workbook from a financial-plan grid and returns it as a byte
 * array. Export sets the Aspose license from an embedded resource, creates a workbook with a
 * single sheet, and calls VytvorExcel. VytvorExcel loads the embedded logo into logoASPE10 and
 * then picks one of two writers by ns.ZobrazitSkutecneCeny. Each writer walks ns.data twice: a
 * first pass writes values, styles, the header, merges and column groups, and a second pass adds
 * outline row groups by each row's nodeLevel plus difference and total formulas. Both writers read
 * the shared AsposeBook and logoASPE10 fields, so these must be set first, as Export and
 * VytvorExcel do.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using Aspose.Cells;
using AspeServer.Interface.SharedDTO;
using WpfAspeControls.FinPlan.FinancniPlan;
using AspeClient.Tools;
using Style = Aspose.Cells.Style;
using System.Drawing;
using System.IO;

namespace modulJALDENOR.ExportExcel
{
    /// <summary>
    /// Keeps the workbook and logo in fields between calls, so one instance serves one export at a
    /// time; each Export call replaces AsposeBook.
    /// </summary>
    class ExportExcelFP
    {
        /// <summary>
        /// Workbook being built; Export creates a new one per call, and the writers write only its
        /// first worksheet.
        /// </summary>
        private Workbook AsposeBook;

        /// <summary>
        /// Embedded logo stream opened by Nastav_logo_ASPE and passed to Pictures.Add by both
        /// writers.
        /// </summary>
        private Stream logoASPE10;

        /// <summary>
        /// Substring used to find the logo among the assembly's manifest resource names.
        /// </summary>
        private string nazevLogo = "logoASPE10.bmp";

        /// <summary>
        /// Nastavení loga
        /// </summary>
        protected void Nastav_logo_ASPE(String nazev_bmp_souboru)
        {
            //Logo- ASPE
            Assembly thisExe = Assembly.GetExecutingAssembly();
            // Resource names are full dotted paths, so the match is by substring; if several names
            // contain it, the last one in the list is used.
            String[] res2 = thisExe.GetManifestResourceNames();
            String nazev = "";
            foreach (String r in res2)
            {
                if (r.Contains(nazev_bmp_souboru))
                    nazev = r;
            }
            logoASPE10 = thisExe.GetManifestResourceStream(nazev);
        }

        /// <summary>
        /// Vytvoří excel
        /// </summary>
        /// <param name="ns">Nastavení</param>
        private void VytvorExcel(NastaveniTiskuFP ns)
        {
            // The logo has to be loaded before either writer runs, because both add logoASPE10 as
            // the sheet's first picture.
            Nastav_logo_ASPE(nazevLogo);
            // True selects the layout with two sheet rows per item, planned and real values; false
            // selects the layout with planned values only and one row per item.
            if (ns.ZobrazitSkutecneCeny)
            {
                VytiskniSrealnouCenou(ns);
            }
            else
            {
                VytiskniBezRealCeny(ns);
            }
        }

        /// <summary>
        /// Writes each item on two sheet rows: row i holds planned values (Cislo) and row i+1 holds
        /// real values (RealCislo). The header item data[0] takes rows 3-4 (zero-based), and i
        /// grows by 2 per item, so item n lands on rows 3+2n and 4+2n. Rows 0-2 hold the logo,
        /// company, title and construction name.
        /// </summary>
        public void VytiskniSrealnouCenou(NastaveniTiskuFP ns)
        {
            // Digits are grouped by three with spaces between the groups; plans that are not
            // rounded show two decimals.
            string format = "### ### ### ##0";

            if (!ns.IsZaokrouhleno)
                format = "### ### ### ##0.00";

            ObservableCollection<ObservableCollection<FinPlanCellDto>> data = ns.data;
            // maxlevel ends as the deepest nodeLevel plus one and sizes radky; previousLvl and
            // spPodstyl start at -1, meaning nothing has been seen yet.
            int maxlevel = 0, previousLvl = -1, spPodstyl = -1;
            // Text2 of the previous header column, compared to find where a new column group
            // begins.
            string textPrevSl = "";
            // Shared scratch style. Each restyle reads the cell's current style, changes it and
            // writes it back, so settings applied earlier to that cell are kept.
            Style styl = null;

            // Header cells: white 10 pt centred text on the orange fill, boxed by thin black
            // borders.
            Style stylHlavicka = new Style();
            stylHlavicka.Font.Size = 10;
            stylHlavicka.Font.Color = Color.White;
            stylHlavicka.ForegroundColor = Color.FromArgb(0xCB, 0x44, 0x1A);
            stylHlavicka.Pattern = BackgroundType.Solid;
            stylHlavicka.HorizontalAlignment = TextAlignmentType.Center;
            stylHlavicka.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
            stylHlavicka.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
            stylHlavicka.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
            stylHlavicka.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);

            // Plain value cells have no border here; the bottom border is added only to the lower
            // (real) row, so each item reads as one two-row block.
            Style stylBunky = new Style();
            stylBunky.Font.Size = 9;
            stylBunky.HorizontalAlignment = TextAlignmentType.Right;
            stylBunky.Custom = format;

            // Total cells are bold italic with left and right borders, so sum columns stand out as
            // vertical strips.
            Style stylSoucet = new Style();
            stylSoucet.Font.Size = 9;
            stylSoucet.Font.IsBold = true;
            stylSoucet.Font.IsItalic = true;
            stylSoucet.HorizontalAlignment = TextAlignmentType.Right;
            stylSoucet.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
            stylSoucet.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
            stylSoucet.Custom = format;

            // Description cells, used for columns 1 and 2, are left-aligned with a bottom border.
            Style stylPopisek = new Style();
            stylPopisek.Font.Size = 9;
            stylPopisek.HorizontalAlignment = TextAlignmentType.Left;
            stylPopisek.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);

            // Export clears the workbook and adds exactly one sheet, so index 0 is that sheet.
            Worksheet MyWorksheet = AsposeBook.Worksheets[0];
            // Outline summary rows sit above their details, which matches the grid, where a parent
            // item comes before its children.
            MyWorksheet.Outline.SummaryRowBelow = false;
            // Logo at row 0, column 1; the size and offset settings below refer to this first
            // picture.
            MyWorksheet.Pictures.Add(0, 1, logoASPE10);
            MyWorksheet.Pictures[0].Height = 35;
            MyWorksheet.Pictures[0].Width = 120;
            MyWorksheet.Pictures[0].Y = 3;
            MyWorksheet.Pictures[0].X = 2;

            // Header cells of columns 1-5 and 7 are merged over rows 3-4. Column 6 stays split
            // because its lower header cell gets its own label.
            MyWorksheet.Cells.Merge(3, 1, 2, 1);
            MyWorksheet.Cells.Merge(3, 2, 2, 1);
            MyWorksheet.Cells.Merge(3, 3, 2, 1);
            MyWorksheet.Cells.Merge(3, 4, 2, 1);
            MyWorksheet.Cells.Merge(3, 5, 2, 1);
            MyWorksheet.Cells.Merge(3, 7, 2, 1);

            //Naplneni excelu
            int j = 0;
            // Zero-based sheet row of the current item, starting at the header.
            int i = 3;
            // Construction name, collected from the first data item and written to C3 after the
            // loop.
            string textSl1 = "";
            // While true, the next non-sum header column at index 8 or higher gets a black left
            // border. Every sum header column sets it to true again.
            bool hraniceTabulkyPravo = true;

            // Marks the current item as inconsistent; its cells then get red text.
            bool jeZaporna = false;

            foreach (ObservableCollection<FinPlanCellDto> row in data)
            {
                // Tracks the deepest outline level so radky can be sized before the second pass.
                if (row[0].nodeLevel + 1 > maxlevel)
                    maxlevel = row[0].nodeLevel + 1;//zjištění nejvyšší úrovně přednastavení grafického zobrazení

                // Reset for each item; only the checks below can set it.
                jeZaporna = false;

                // An amount still left to distribute flags the item, but only if it stays nonzero
                // under the node's rounding rule.
                if (row[0].ZbyvaRozepsat != null && row[0].ZbyvaRozepsat.Value != 0)
                {
                    // factor is 10^0 = 1, so zaor rounds to a whole number with halves going away
                    // from zero: 2.5 gives Truncate(3.0) = 3, and -0.4 gives Truncate(-0.9) = 0.
                    decimal factor = Convert.ToDecimal(Math.Pow(10, 0));
                    int sign = Math.Sign(row[0].ZbyvaRozepsat.Value);
                    decimal zaor = decimal.Truncate((row[0].ZbyvaRozepsat.Value * factor) + (0.5m * sign)) / factor;

                    // A FZaokrouhleniCeny of 1 or 1000 compares the rounded amount; 0 or any other
                    // value compares the raw one. So a leftover of 0.3 flags the item only in the
                    // raw case.
                    if (row[0].ZbyvaRozepsat != null && (row[0].Node.FZaokrouhleniCeny == 0 ? row[0].ZbyvaRozepsat.Value : row[0].Node.FZaokrouhleniCeny == 1 ? zaor : row[0].Node.FZaokrouhleniCeny == 1000 ? zaor : row[0].ZbyvaRozepsat.Value) != 0)
                    {
                        jeZaporna = true;
                    }
                }

                // Any SpodniRadek or VrchniRadek key outside the node's span also flags the item.
                if (row[0].Node != null)
                {
                    foreach (KeyValuePair<DateTime, DecimalEx> pair in row[0].Node.SpodniRadek)
                    {
                        // The span runs from the first day of the Zahajeni month to the last day
                        // of the Dokonceni month. Keys inside it are skipped, and the first key
                        // outside it ends the search.
                        if (!(pair.Key < new DateTime(row[0].Node.Zahajeni.Year, row[0].Node.Zahajeni.Month, 1)) && !(pair.Key > new DateTime(row[0].Node.Dokonceni.Year, row[0].Node.Dokonceni.Month, DateTime.DaysInMonth(row[0].Node.Dokonceni.Year, row[0].Node.Dokonceni.Month))))
                            continue;

                        jeZaporna = true;
                        break;
                    }

                    // Same check over the upper row's keys. The flag is never cleared here, so
                    // this loop can only add to the result of the loop above.
                    foreach (KeyValuePair<DateTime, DecimalEx> pair in row[0].Node.VrchniRadek)
                    {
                        if (!(pair.Key < new DateTime(row[0].Node.Zahajeni.Year, row[0].Node.Zahajeni.Month, 1)) && !(pair.Key > new DateTime(row[0].Node.Dokonceni.Year, row[0].Node.Dokonceni.Month, DateTime.DaysInMonth(row[0].Node.Dokonceni.Year, row[0].Node.Dokonceni.Month))))
                            continue;

                        jeZaporna = true;
                        break;
                    }
                }

                // Column index within the source row. It equals the sheet column, except where
                // columns 5 and 7 change places.
                j = 0;
                foreach (var e in row)
                {
                    // Numeric cells: source columns 5 and 7 change places on the sheet; all other
                    // columns keep their index.
                    if (e.Cislo != null)
                    {
                        if (j == 5)
                        {
                            MyWorksheet.Cells[i, 7].PutValue(e.Cislo);
                        }
                        else if (j == 7)
                        {
                            MyWorksheet.Cells[i, 5].PutValue(e.Cislo);
                        }
                        else
                        {
                            MyWorksheet.Cells[i, j].PutValue(e.Cislo);
                        }

                        // The real value is handled only inside the Cislo branch, so a real value
                        // without a planned one is not written. Source column 7 goes to sheet
                        // column 6 on the lower row, while its planned value sits in column 5
                        // above.
                        if (e.RealCislo != null)
                        {
                            if (j == 5)
                            {
                                MyWorksheet.Cells[i + 1, 7].PutValue(e.RealCislo);
                            }
                            else if (j == 7)
                            {
                                MyWorksheet.Cells[i + 1, 6].PutValue(e.RealCislo);
                            }
                            else
                            {
                                MyWorksheet.Cells[i + 1, j].PutValue(e.RealCislo);
                            }
                        }
                    }
                    else if (e.Text != null)
                    {
                        // Frozen columns, and the header of column 7, put Text over Text2. All
                        // other columns put Text2 on top and Text beneath.
                        if (j < ns.PocetZmrzlychSoupcu || (j == 7 && i == 3))
                        {
                            if (j == 5)
                            {
                                MyWorksheet.Cells[i, 7].PutValue(e.Text);
                                MyWorksheet.Cells[i + 1, 7].PutValue(e.Text2);
                            }
                            else if (j == 7)
                            {
                                // The top cell falls back to Text when Text2 is empty.
                                MyWorksheet.Cells[i, 5].PutValue(e.Text2 != "" ? e.Text2 : e.Text);
                                MyWorksheet.Cells[i + 1, 5].PutValue(e.Text);
                            }
                            else
                            {
                                MyWorksheet.Cells[i, j].PutValue(e.Text);
                                MyWorksheet.Cells[i + 1, j].PutValue(e.Text2);
                            }
                        }
                        else
                        {
                            // Unlike the numeric branch, no 5/7 swap happens for these columns.
                            MyWorksheet.Cells[i, j].PutValue(e.Text2);
                            MyWorksheet.Cells[i + 1, j].PutValue(e.Text);
                        }

                        // The header of column 6 gets a fixed label in its lower cell, which is
                        // why column 6 was not merged over rows 3-4.
                        if (j == 6 && i == 3)
                        {
                            MyWorksheet.Cells[i + 1, j].PutValue("Čerpáno");
                        }
                    }

                    // From the first data item, column 1 and column 2 are joined with " - "; texts
                    // A and B give "A - B".
                    if (i == 5 && j == 1)
                    {
                        textSl1 = e.Text;
                    }
                    if (i == 5 && j == 2)
                    {
                        textSl1 += " - " + e.Text;
                    }

                    // In data rows, columns 0-5 are merged over both sheet rows because they hold
                    // one value per item. Columns from 6 on keep separate planned and real cells.
                    if (i >= 5 && j < 6)
                        MyWorksheet.Cells.Merge(i, j, 2, 1);

                    //souctove sloupce
                    if (e.JeSouctovySloupec)
                    {
                        // Data-row sum cells: the total style goes on both rows, then the fill and
                        // red text are applied to each row by reading and rewriting its style.
                        if (i >= 5)
                        {
                            MyWorksheet.Cells[i, j].SetStyle(stylSoucet);
                            MyWorksheet.Cells[i + 1, j].SetStyle(stylSoucet);

                            styl = MyWorksheet.Cells[i + 1, j].GetStyle();
                            styl.Font.IsItalic = true;
                            MyWorksheet.Cells[i + 1, j].SetStyle(styl);
                            // Sum cells of parent items get a lighter grey than those of leaf
                            // items; both rows get a bottom border to close the block.
                            if (e.HasChildren)
                            {
                                styl = MyWorksheet.Cells[i, j].GetStyle();
                                styl.ForegroundColor = Color.FromArgb(0xE7, 0xE6, 0xE6);
                                styl.Pattern = BackgroundType.Solid;
                                if (jeZaporna)
                                {
                                    styl.Font.Color = Color.Red;
                                }
                                MyWorksheet.Cells[i, j].SetStyle(styl);

                                styl = MyWorksheet.Cells[i + 1, j].GetStyle();
                                styl.ForegroundColor = Color.FromArgb(0xE7, 0xE6, 0xE6);
                                styl.Pattern = BackgroundType.Solid;
                                styl.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
                                if (jeZaporna)
                                {
                                    styl.Font.Color = Color.Red;
                                }
                                MyWorksheet.Cells[i + 1, j].SetStyle(styl);
                            }
                            else
                            {
                                styl = MyWorksheet.Cells[i, j].GetStyle();
                                styl.ForegroundColor = Color.FromArgb(0xD9, 0xD9, 0xD9);
                                styl.Pattern = BackgroundType.Solid;
                                if (jeZaporna)
                                {
                                    styl.Font.Color = Color.Red;
                                }
                                MyWorksheet.Cells[i, j].SetStyle(styl);

                                styl = MyWorksheet.Cells[i + 1, j].GetStyle();
                                styl.ForegroundColor = Color.FromArgb(0xD9, 0xD9, 0xD9);
                                styl.Pattern = BackgroundType.Solid;
                                styl.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
                                if (jeZaporna)
                                {
                                    styl.Font.Color = Color.Red;
                                }
                                MyWorksheet.Cells[i + 1, j].SetStyle(styl);
                            }


                            //Vzorec
                            string pos1 = CellsHelper.CellIndexToName(i, j);
                            // Sums at most 11 columns to the left of the sum column, starting no
                            // further left than the first non-frozen column. Example: j=20 with
                            // PocetZmrzlychSoupcu=8 gives dalsi=8 and "= SUM(I6:T6)" for i=5. j=14
                            // gives dalsi=2, which is raised to 8.
                            string start_stop = CellsHelper.ColumnIndexToName(j - 1);

                            int dalsi = j - 1 - 11;
                            if (dalsi <= ns.PocetZmrzlychSoupcu)
                                dalsi = ns.PocetZmrzlychSoupcu;

                            string start_stop1 = CellsHelper.ColumnIndexToName(dalsi);

                            // Row numbers are i+1 and i+2 because Excel rows are 1-based while i
                            // is zero-based.
                            MyWorksheet.Cells[i, j].Formula = "= SUM(" + start_stop1 + (i + 1) + ":" + start_stop + (i + 1) + ")";
                            // The real row gets its own sum only when the item has a real value in
                            // this column.
                            if (e.RealCislo != null)
                                MyWorksheet.Cells[i + 1, j].Formula = "= SUM(" + start_stop1 + (i + 2) + ":" + start_stop + (i + 2) + ")";
                        }
                        else if (i == 3)
                        {
                            // Each sum header sets the flag again, so the first ordinary column
                            // after it gets the black left border.
                            hraniceTabulkyPravo = true;

                            MyWorksheet.Cells.Columns[j].Width = 15.0;

                            //hlavicka
                            MyWorksheet.Cells[i, j].SetStyle(stylHlavicka);
                            MyWorksheet.Cells[i + 1, j].SetStyle(stylHlavicka);

                            // Borders in the header fill colour hide the left and bottom lines of
                            // the top header cell; the lower cell becomes bold and right-aligned.
                            styl = MyWorksheet.Cells[i, j].GetStyle();
                            styl.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.FromArgb(203, 68, 26));
                            styl.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.FromArgb(203, 68, 26));
                            styl.HorizontalAlignment = TextAlignmentType.Left;
                            MyWorksheet.Cells[i, j].SetStyle(styl);

                            styl = MyWorksheet.Cells[i + 1, j].GetStyle();
                            styl.HorizontalAlignment = TextAlignmentType.Right;
                            styl.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.FromArgb(203, 68, 26));
                            styl.Font.IsBold = true;
                            MyWorksheet.Cells[i + 1, j].SetStyle(styl);
                        }

                        // The first data item's sum cells are forced to the darker grey on both
                        // rows, replacing the parent shade set above.
                        if (i == 5)
                        {
                            styl = MyWorksheet.Cells[i, j].GetStyle();
                            styl.ForegroundColor = Color.FromArgb(0xD9, 0xD9, 0xD9);
                            styl.Pattern = BackgroundType.Solid;
                            if (jeZaporna)
                            {
                                styl.Font.Color = Color.Red;
                            }

                            MyWorksheet.Cells[i, j].SetStyle(styl);

                            styl = MyWorksheet.Cells[i + 1, j].GetStyle();
                            styl.Font.IsItalic = true;
                            styl.ForegroundColor = Color.FromArgb(0xD9, 0xD9, 0xD9);
                            styl.Pattern = BackgroundType.Solid;
                            styl.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
                            if (jeZaporna)
                            {
                                styl.Font.Color = Color.Red;
                            }
                            MyWorksheet.Cells[i + 1, j].SetStyle(styl);
                        }
                    }
                    else if (i == 3)
                    {
                        // Non-sum header cells get a fixed width and the header style on both
                        // rows.
                        MyWorksheet.Cells.Columns[j].Width = 15.0;

                        //hlavicka
                        MyWorksheet.Cells[i, j].SetStyle(stylHlavicka);
                        MyWorksheet.Cells[i + 1, j].SetStyle(stylHlavicka);

                        // While column 1 of the header is handled, rows 0-2 across all row.Count
                        // columns get a grey fill. The title cells styled after the loop start
                        // from this grey style.
                        if (j == 1)
                        {
                            styl = MyWorksheet.Cells[0, 1].GetStyle();
                            styl.ForegroundColor = Color.FromArgb(0xD9, 0xD9, 0xD9);
                            styl.Pattern = BackgroundType.Solid;
                            for (int s = 0; s < 3; s++)
                            {
                                for (int k = 0; k < row.Count; k++)
                                {
                                    MyWorksheet.Cells[s, k].SetStyle(styl);
                                }
                            }
                        }

                        // Lower header cells from column 8 on are bold and right-aligned, with
                        // orange top and left borders.
                        if (j >= 8)
                        {
                            styl = MyWorksheet.Cells[i + 1, j].GetStyle();
                            styl.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.FromArgb(203, 68, 26));
                            styl.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.FromArgb(203, 68, 26));
                            // The left border is made black on the first such column after a sum
                            // column, and on the very first one, since the flag starts true.
                            if (hraniceTabulkyPravo)
                            {
                                styl.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
                                hraniceTabulkyPravo = false;
                            }
                            styl.HorizontalAlignment = TextAlignmentType.Right;
                            styl.Font.IsBold = true;
                            MyWorksheet.Cells[i + 1, j].SetStyle(styl);
                        }
                    }
                    else
                    {
                        // Non-sum data cells: columns 1 and 2 are descriptions, the rest are
                        // values. The lower row gets the bottom border (and italics for values)
                        // that closes the item block.
                        if (j == 1 || j == 2)
                        {
                            MyWorksheet.Cells[i, j].SetStyle(stylPopisek);

                            styl = MyWorksheet.Cells[i + 1, j].GetStyle();
                            styl.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
                            if (jeZaporna)
                            {
                                styl.Font.Color = Color.Red;
                            }
                            MyWorksheet.Cells[i + 1, j].SetStyle(styl);
                        }
                        else
                        {
                            MyWorksheet.Cells[i, j].SetStyle(stylBunky);
                            MyWorksheet.Cells[i + 1, j].SetStyle(stylBunky);

                            styl = MyWorksheet.Cells[i + 1, j].GetStyle();
                            styl.Font.IsItalic = true;
                            styl.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
                            if (jeZaporna)
                            {
                                styl.Font.Color = Color.Red;
                            }
                            MyWorksheet.Cells[i + 1, j].SetStyle(styl);
                        }

                        // The top row of the first data item is enlarged to 11 pt and bold.
                        if (i == 5)
                        {
                            styl = MyWorksheet.Cells[i, j].GetStyle();
                            styl.Font.Size = 11;
                            styl.Font.IsBold = true;
                            if (jeZaporna)
                            {
                                styl.Font.Color = Color.Red;
                            }
                            MyWorksheet.Cells[i, j].SetStyle(styl);
                        }

                        // Deeper items: parents get a grey fill on both rows and a bold top row;
                        // leaves change only their top-row colour, and only when flagged.
                        if (i > 5)
                        {
                            if (e.HasChildren)
                            {
                                styl = MyWorksheet.Cells[i, j].GetStyle();
                                styl.ForegroundColor = Color.FromArgb(0xD9, 0xD9, 0xD9);
                                styl.Pattern = BackgroundType.Solid;
                                styl.Font.IsBold = true;
                                if (jeZaporna)
                                {
                                    styl.Font.Color = Color.Red;
                                }
                                MyWorksheet.Cells[i, j].SetStyle(styl);

                                styl = MyWorksheet.Cells[i + 1, j].GetStyle();
                                styl.ForegroundColor = Color.FromArgb(0xD9, 0xD9, 0xD9);
                                styl.Pattern = BackgroundType.Solid;
                                if (jeZaporna)
                                {
                                    styl.Font.Color = Color.Red;
                                }
                                MyWorksheet.Cells[i + 1, j].SetStyle(styl);
                            }
                            else
                            {
                                if (jeZaporna)
                                {
                                    styl = MyWorksheet.Cells[i, j].GetStyle();
                                    styl.Font.Color = Color.Red;
                                    MyWorksheet.Cells[i, j].SetStyle(styl);
                                }
                            }
                        }
                    }

                    // A change of Text2 at column 8 or higher closes the previous run. Example: a
                    // run starts at 8 and Text2 changes at j=21. Columns 8-19 are then grouped and
                    // hidden, and row 3 is merged over 12 columns (21-1-8). Column 20, just before
                    // the change, stays outside the group.
                    if (i == 3 && j >= 8 && textPrevSl != e.Text2)
                    {
                        if (spPodstyl != -1)
                        {
                            MyWorksheet.Cells.GroupColumns(spPodstyl, j - 2, true);
                            MyWorksheet.Cells.Merge(3, spPodstyl, 1, j - 1 - spPodstyl);
                        }

                        // Start column and label of the new run.
                        spPodstyl = j;
                        textPrevSl = e.Text2;
                    }

                    j++;
                }

                // After the header row j equals row.Count, so the last run is closed the same way,
                // and the final column stays outside the group.
                if (i == 3 && j >= 8 && spPodstyl != -1)
                {
                    MyWorksheet.Cells.GroupColumns(spPodstyl, j - 2, true);
                    MyWorksheet.Cells.Merge(3, spPodstyl, 1, j - 1 - spPodstyl);
                }

                // Each item takes two sheet rows.
                i += 2;
            }

            // The title block is written after the loop into the grey band; Trim throws if
            // ns.Firma is null.
            MyWorksheet.Cells["C1"].PutValue("Firma: " + ns.Firma.Trim());
            MyWorksheet.Cells["C2"].PutValue("Finanční plán stavby");

            MyWorksheet.Cells["B3"].PutValue("Stavba:");
            MyWorksheet.Cells["C3"].PutValue(textSl1);

            styl = MyWorksheet.Cells["C2"].GetStyle();
            styl.Font.IsBold = true;
            styl.Font.Size = 16;
            styl.Font.Color = Color.Black;
            styl.HorizontalAlignment = TextAlignmentType.Left;
            styl.VerticalAlignment = TextAlignmentType.Center;
            MyWorksheet.Cells["C2"].SetStyle(styl);

            styl = MyWorksheet.Cells["B3"].GetStyle();
            styl.Font.IsBold = true;
            MyWorksheet.Cells["B3"].SetStyle(styl);
            MyWorksheet.Cells["C3"].SetStyle(styl);

            // Freezes the first 8 columns (A-H) and no rows, so the descriptive columns stay
            // visible while scrolling sideways.
            MyWorksheet.FreezePanes(0, 8, 0, 8);

            // Column 0 is hidden by zero width. These widths replace the 15 set for every header
            // column in the loop.
            MyWorksheet.Cells.Columns[0].Width = 0.0;
            MyWorksheet.Cells.Columns[1].Width = 16.0;
            MyWorksheet.Cells.Columns[2].Width = 42.0;
            MyWorksheet.Cells.Columns[3].Width = 11.0;
            MyWorksheet.Cells.Columns[4].Width = 11.0;

            MyWorksheet.Cells.Rows[5].Height = 15.0;
            MyWorksheet.Cells.Rows[1].Height = 20.0;

            // radky[level] holds i+2 for the row where that level was entered, or -1 while no
            // group is open at that level.
            int[] radky = new int[maxlevel];
            for (int k = 0; k < maxlevel; k++)
            {
                radky[k] = -1;
            }

            // The second pass repeats the first pass's row numbering (3, then +2 per item), so
            // groups and formulas hit the same rows.
            i = 3;
            foreach (ObservableCollection<FinPlanCellDto> row in data)
            {
                // A row at level L closes every open deeper level, deepest first. Example: level-1
                // children start at i=7 (radky[1]=9), and a level-0 item at i=11 groups rows 7-10,
                // which are both sheet rows of two children.
                for (int k = maxlevel - 1; k >= row[0].nodeLevel + 1; k--)
                {
                    if (radky[k] != -1)
                    {
                        MyWorksheet.Cells.GroupRows(radky[k] - 2, i - 1, true);
                        radky[k] = -1;
                    }
                }

                // Only a step to a deeper level opens a group; rows at the same level keep the
                // start already stored.
                if (previousLvl < row[0].nodeLevel)
                    radky[row[0].nodeLevel] = i + 2;

                previousLvl = row[0].nodeLevel;

                // The header row gets no formulas.
                if (i > 3)
                {
                    j = 0;
                    string vzorec1 = "= SUM(";
                    foreach (var e in row)
                    {
                        // Column 7 becomes column F minus column G. The top row uses both from its
                        // own row; the lower row uses F from the top row and G from its own row.
                        // For i=5 this gives "= SUM(F6-G6)" and "= SUM(F6-G7)".
                        if (j == 7)
                        {
                            string start2 = CellsHelper.ColumnIndexToName(j - 1);
                            string start3 = CellsHelper.ColumnIndexToName(j - 2);

                            MyWorksheet.Cells[i, j].Formula = "= SUM(" + start3 + (i + 1) + "-" + start2 + (i + 1) + ")";
                            MyWorksheet.Cells[i + 1, j].Formula = "= SUM(" + start3 + (i + 1) + "-" + start2 + (i + 2) + ")";
                        }

                        // Each sum column adds one term to the column 6 total, joined with " + ".
                        // Only the row's last column gets no trailing separator.
                        if (e.JeSouctovySloupec)
                        {
                            if (j + 1 == row.Count())
                            {
                                string pos1 = CellsHelper.ColumnIndexToName(j);
                                vzorec1 = vzorec1 + pos1 + (i + 1);
                            }
                            else
                            {
                                string pos1 = CellsHelper.ColumnIndexToName(j);
                                vzorec1 = vzorec1 + pos1 + (i + 1) + " + ";
                            }
                        }

                        j++;
                    }
                    vzorec1 = vzorec1 + ")";
                    // Top-row column 6 becomes the sum of the item's sum columns, e.g. "= SUM(T6 +
                    // AG6)", replacing any value the first pass wrote there.
                    MyWorksheet.Cells[i, 6].Formula = vzorec1;
                }

                i += 2;
            }

            // Groups still open at the end are closed down to the last written row, but only for
            // level 2 and deeper.
            for (int k = 2; k < maxlevel; k++)
            {
                if (radky[k] != -1)
                {
                    MyWorksheet.Cells.GroupRows(radky[k] - 2, i - 1, true);
                }
            }
        }

        /// <summary>
        /// Single-row variant: the header still uses rows 3-4, but each data item takes one sheet
        /// row, so item n lands on row 4+n. Only planned values (Cislo) are written; RealCislo is
        /// not read.
        /// </summary>
        public void VytiskniBezRealCeny(NastaveniTiskuFP ns)
        {
            // Same number formats as the two-row variant.
            string format = "### ### ### ##0";

            if (!ns.IsZaokrouhleno)
                format = "### ### ### ##0.00";

            ObservableCollection<ObservableCollection<FinPlanCellDto>> data = ns.data;
            int maxlevel = 0, previousLvl = -1, spPodstyl = -1;
            string textPrevSl = "";
            Style styl = null;

            Style stylHlavicka = new Style();
            stylHlavicka.Font.Size = 10;
            stylHlavicka.Font.Color = Color.White;
            stylHlavicka.ForegroundColor = Color.FromArgb(0xCB, 0x44, 0x1A);
            stylHlavicka.Pattern = BackgroundType.Solid;
            stylHlavicka.HorizontalAlignment = TextAlignmentType.Center;
            stylHlavicka.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
            stylHlavicka.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
            stylHlavicka.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
            stylHlavicka.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);

            // Value cells carry their own bottom border here, since each item is only one row
            // high.
            Style stylBunky = new Style();
            stylBunky.Font.Size = 9;
            stylBunky.HorizontalAlignment = TextAlignmentType.Right;
            stylBunky.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
            stylBunky.Custom = format;

            // Totals get a bottom border as well, for the same reason.
            Style stylSoucet = new Style();
            stylSoucet.Font.Size = 9;
            stylSoucet.Font.IsBold = true;
            stylSoucet.Font.IsItalic = true;
            stylSoucet.HorizontalAlignment = TextAlignmentType.Right;
            stylSoucet.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
            stylSoucet.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
            stylSoucet.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
            stylSoucet.Custom = format;

            Style stylPopisek = new Style();
            stylPopisek.Font.Size = 9;
            stylPopisek.HorizontalAlignment = TextAlignmentType.Left;
            stylPopisek.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);


            // Writes into the single sheet that Export created.
            Worksheet MyWorksheet = AsposeBook.Worksheets[0];
            MyWorksheet.Outline.SummaryRowBelow = false;
            // Same logo placement as the two-row variant.
            MyWorksheet.Pictures.Add(0, 1, logoASPE10);
            MyWorksheet.Pictures[0].Height = 35;
            MyWorksheet.Pictures[0].Width = 120;
            MyWorksheet.Pictures[0].Y = 3;
            MyWorksheet.Pictures[0].X = 2;

            // Column 6 is merged too, because this layout puts no label under its header.
            MyWorksheet.Cells.Merge(3, 1, 2, 1);
            MyWorksheet.Cells.Merge(3, 2, 2, 1);
            MyWorksheet.Cells.Merge(3, 3, 2, 1);
            MyWorksheet.Cells.Merge(3, 4, 2, 1);
            MyWorksheet.Cells.Merge(3, 5, 2, 1);
            MyWorksheet.Cells.Merge(3, 6, 2, 1);
            MyWorksheet.Cells.Merge(3, 7, 2, 1);

            //Naplneni excelu
            int j = 0;
            int i = 3;
            string textSl1 = "";
            bool hraniceTabulkyPravo = true;
            // Flags the current item for red text.
            bool jeZaporna = false;

            foreach (ObservableCollection<FinPlanCellDto> row in data)
            {
                // Deepest outline level plus one, used to size radky.
                if ((row[0].nodeLevel + 1) > maxlevel)
                    maxlevel = row[0].nodeLevel + 1;//zjištění nejvyšší úrovně přednastavení grafického zobrazení

                jeZaporna = false;

                // Same rounding test: a FZaokrouhleniCeny of 1 or 1000 compares ZbyvaRozepsat
                // rounded to a whole number. For example, -0.6 gives Truncate(-1.1) = -1, which
                // flags the item.
                if (row[0].ZbyvaRozepsat != null && row[0].ZbyvaRozepsat.Value != 0)
                {
                    decimal factor = Convert.ToDecimal(Math.Pow(10, 0));
                    int sign = Math.Sign(row[0].ZbyvaRozepsat.Value);
                    decimal zaor = decimal.Truncate((row[0].ZbyvaRozepsat.Value * factor) + (0.5m * sign)) / factor;

                    if (row[0].ZbyvaRozepsat != null && (row[0].Node.FZaokrouhleniCeny == 0 ? row[0].ZbyvaRozepsat.Value : row[0].Node.FZaokrouhleniCeny == 1 ? zaor : row[0].Node.FZaokrouhleniCeny == 1000 ? zaor : row[0].ZbyvaRozepsat.Value) != 0)
                    {
                        jeZaporna = true;
                    }
                }

                // Any SpodniRadek or VrchniRadek key outside the node's month span also flags the
                // item.
                if (row[0].Node != null)
                {
                    foreach (KeyValuePair<DateTime, DecimalEx> pair in row[0].Node.SpodniRadek)
                    {
                        if (!(pair.Key < new DateTime(row[0].Node.Zahajeni.Year, row[0].Node.Zahajeni.Month, 1)) && !(pair.Key > new DateTime(row[0].Node.Dokonceni.Year, row[0].Node.Dokonceni.Month, DateTime.DaysInMonth(row[0].Node.Dokonceni.Year, row[0].Node.Dokonceni.Month))))
                            continue;

                        jeZaporna = true;
                        break;
                    }

                    foreach (KeyValuePair<DateTime, DecimalEx> pair in row[0].Node.VrchniRadek)
                    {
                        if (!(pair.Key < new DateTime(row[0].Node.Zahajeni.Year, row[0].Node.Zahajeni.Month, 1)) && !(pair.Key > new DateTime(row[0].Node.Dokonceni.Year, row[0].Node.Dokonceni.Month, DateTime.DaysInMonth(row[0].Node.Dokonceni.Year, row[0].Node.Dokonceni.Month))))
                            continue;

                        jeZaporna = true;
                        break;
                    }
                }

                j = 0;
                foreach (var e in row)
                {
                    // Numbers only, with the 5/7 column swap.
                    if (e.Cislo != null)
                    {
                        if (j == 5)
                        {
                            MyWorksheet.Cells[i, 7].PutValue(e.Cislo);
                        }
                        else if (j == 7)
                        {
                            MyWorksheet.Cells[i, 5].PutValue(e.Cislo);
                        }
                        else
                        {
                            MyWorksheet.Cells[i, j].PutValue(e.Cislo);
                        }
                    }
                    else if (e.Text != null)
                    {
                        // Frozen columns and header column 7 put Text over Text2; other columns
                        // put Text2 over Text.
                        if (j < ns.PocetZmrzlychSoupcu || (j == 7 && i == 3))
                        {
                            if (j == 5)
                            {
                                MyWorksheet.Cells[i, 7].PutValue(e.Text);
                                MyWorksheet.Cells[i + 1, 7].PutValue(e.Text2);
                            }
                            else if (j == 7)
                            {
                                MyWorksheet.Cells[i, 5].PutValue(e.Text2 != "" ? e.Text2 : e.Text);
                                MyWorksheet.Cells[i + 1, 5].PutValue(e.Text);
                            }
                            else
                            {
                                MyWorksheet.Cells[i, j].PutValue(e.Text);
                                MyWorksheet.Cells[i + 1, j].PutValue(e.Text2);
                            }
                        }
                        else
                        {
                            // Unlike the two-row variant, texts in non-frozen columns swap columns
                            // 5 and 7 as well.
                            if (j == 5)
                            {
                                MyWorksheet.Cells[i, 7].PutValue(e.Text2);
                                MyWorksheet.Cells[i + 1, 7].PutValue(e.Text);
                            }
                            else if (j == 7)
                            {
                                MyWorksheet.Cells[i, 5].PutValue(e.Text2);
                                MyWorksheet.Cells[i + 1, 5].PutValue(e.Text);
                            }
                            else
                            {
                                MyWorksheet.Cells[i, j].PutValue(e.Text2);
                                MyWorksheet.Cells[i + 1, j].PutValue(e.Text);
                            }
                        }
                    }

                    // The construction name comes from the first data item, columns 1 and 2.
                    if (i == 5 && j == 1)
                    {
                        textSl1 = e.Text;
                    }
                    if (i == 5 && j == 2)
                    {
                        textSl1 += " - " + e.Text;
                    }

                    //souctove sloupce
                    if (e.JeSouctovySloupec)
                    {
                        // Data-row sum cells get the total style, then a parent or leaf grey and
                        // red text when flagged.
                        if (i >= 5)
                        {
                            MyWorksheet.Cells[i, j].SetStyle(stylSoucet);

                            if (e.HasChildren)
                            {
                                styl = MyWorksheet.Cells[i, j].GetStyle();
                                styl.ForegroundColor = Color.FromArgb(0xE7, 0xE6, 0xE6);
                                styl.Pattern = BackgroundType.Solid;
                                if (jeZaporna)
                                {
                                    styl.Font.Color = Color.Red;
                                }
                                MyWorksheet.Cells[i, j].SetStyle(styl);
                            }
                            else
                            {
                                styl = MyWorksheet.Cells[i, j].GetStyle();
                                styl.ForegroundColor = Color.FromArgb(0xD9, 0xD9, 0xD9);
                                styl.Pattern = BackgroundType.Solid;
                                if (jeZaporna)
                                {
                                    styl.Font.Color = Color.Red;
                                }
                                MyWorksheet.Cells[i, j].SetStyle(styl);
                            }


                            //Vzorec
                            string pos1 = CellsHelper.CellIndexToName(i, j);
                            // Same window of up to 11 columns as the two-row variant, written to
                            // the single row only.
                            string start_stop = CellsHelper.ColumnIndexToName(j - 1);

                            int dalsi = j - 1 - 11;
                            if (dalsi <= ns.PocetZmrzlychSoupcu)
                                dalsi = ns.PocetZmrzlychSoupcu;

                            string start_stop1 = CellsHelper.ColumnIndexToName(dalsi);

                            // Row i+1 is the 1-based Excel row of zero-based sheet row i.
                            MyWorksheet.Cells[i, j].Formula = "= SUM(" + start_stop1 + (i + 1) + ":" + start_stop + (i + 1) + ")";
                        }
                        else if (i == 3)
                        {
                            // Each sum header sets the black-border flag again for the next
                            // ordinary column.
                            hraniceTabulkyPravo = true;

                            MyWorksheet.Cells.Columns[j].Width = 15.0;

                            //hlavicka
                            MyWorksheet.Cells[i, j].SetStyle(stylHlavicka);
                            MyWorksheet.Cells[i + 1, j].SetStyle(stylHlavicka);

                            styl = MyWorksheet.Cells[i, j].GetStyle();
                            styl.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.FromArgb(203, 68, 26));
                            styl.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.FromArgb(203, 68, 26));
                            styl.HorizontalAlignment = TextAlignmentType.Left;
                            MyWorksheet.Cells[i, j].SetStyle(styl);

                            styl = MyWorksheet.Cells[i + 1, j].GetStyle();
                            styl.HorizontalAlignment = TextAlignmentType.Right;
                            styl.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.FromArgb(203, 68, 26));
                            styl.Font.IsBold = true;
                            MyWorksheet.Cells[i + 1, j].SetStyle(styl);
                        }

                        // The first data item's sum cells are forced to the darker grey. No red is
                        // applied here, unlike the two-row variant.
                        if (i == 5)
                        {
                            styl = MyWorksheet.Cells[i, j].GetStyle();
                            styl.ForegroundColor = Color.FromArgb(0xD9, 0xD9, 0xD9);
                            styl.Pattern = BackgroundType.Solid;
                            MyWorksheet.Cells[i, j].SetStyle(styl);
                        }
                    }
                    else if (i == 3)
                    {
                        // Non-sum header cells get a fixed width and the header style on rows 3-4.
                        MyWorksheet.Cells.Columns[j].Width = 15.0;

                        //hlavicka
                        MyWorksheet.Cells[i, j].SetStyle(stylHlavicka);
                        MyWorksheet.Cells[i + 1, j].SetStyle(stylHlavicka);

                        // The grey title band over rows 0-2 is painted while column 1 of the
                        // header is handled.
                        if (j == 1)
                        {
                            styl = MyWorksheet.Cells[0, 1].GetStyle();
                            styl.ForegroundColor = Color.FromArgb(0xD9, 0xD9, 0xD9);
                            styl.Pattern = BackgroundType.Solid;
                            for (int s = 0; s < 3; s++)
                            {
                                for (int k = 0; k < row.Count; k++)
                                {
                                    MyWorksheet.Cells[s, k].SetStyle(styl);
                                }
                            }
                        }

                        // Lower header cells from column 8 on: bold, right-aligned, with orange
                        // borders, and black on the left after a sum column.
                        if (j >= 8)
                        {
                            styl = MyWorksheet.Cells[i + 1, j].GetStyle();
                            styl.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.FromArgb(203, 68, 26));
                            styl.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.FromArgb(203, 68, 26));
                            if (hraniceTabulkyPravo)
                            {
                                styl.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
                                hraniceTabulkyPravo = false;
                            }
                            styl.HorizontalAlignment = TextAlignmentType.Right;
                            styl.Font.IsBold = true;
                            MyWorksheet.Cells[i + 1, j].SetStyle(styl);
                        }
                    }
                    else
                    {
                        // Non-sum data cells get one style each, since this layout has no lower
                        // row.
                        if (j == 1 || j == 2)
                        {
                            MyWorksheet.Cells[i, j].SetStyle(stylPopisek);
                        }
                        else
                        {
                            MyWorksheet.Cells[i, j].SetStyle(stylBunky);
                        }

                        // The first data item is enlarged to 11 pt and bold.
                        if (i == 5)
                        {
                            styl = MyWorksheet.Cells[i, j].GetStyle();
                            styl.Font.Size = 11;
                            styl.Font.IsBold = true;
                            if (jeZaporna)
                            {
                                styl.Font.Color = Color.Red;
                            }
                            MyWorksheet.Cells[i, j].SetStyle(styl);
                        }

                        // Deeper parents get a grey, bold cell; leaves change only when flagged.
                        if (i > 5)
                        {
                            if (e.HasChildren)
                            {
                                styl = MyWorksheet.Cells[i, j].GetStyle();
                                styl.ForegroundColor = Color.FromArgb(0xD9, 0xD9, 0xD9);
                                styl.Pattern = BackgroundType.Solid;
                                styl.Font.IsBold = true;
                                if (jeZaporna)
                                {
                                    styl.Font.Color = Color.Red;
                                }
                                MyWorksheet.Cells[i, j].SetStyle(styl);
                            }
                            else
                            {
                                if (jeZaporna)
                                {
                                    styl = MyWorksheet.Cells[i, j].GetStyle();
                                    styl.Font.Color = Color.Red;
                                    MyWorksheet.Cells[i, j].SetStyle(styl);
                                }
                            }

                        }
                    }

                    // Column runs by Text2 are grouped and merged as in the two-row variant,
                    // leaving the column before each change ungrouped.
                    if (i == 3 && j >= 8 && textPrevSl != e.Text2)
                    {
                        if (spPodstyl != -1)
                        {
                            MyWorksheet.Cells.GroupColumns(spPodstyl, j - 2, true);
                            MyWorksheet.Cells.Merge(3, spPodstyl, 1, j - 1 - spPodstyl);
                        }

                        spPodstyl = j;
                        textPrevSl = e.Text2;
                    }

                    j++;
                }

                // Closes the last column run with j equal to row.Count.
                if (i == 3 && j >= 8 && spPodstyl != -1)
                {
                    MyWorksheet.Cells.GroupColumns(spPodstyl, j - 2, true);
                    MyWorksheet.Cells.Merge(3, spPodstyl, 1, j - 1 - spPodstyl);
                }

                // The header takes two sheet rows, so i jumps from 3 to 5; every data item then
                // adds one.
                if (i == 3)
                    i++;

                i++;
            }

            // Trim throws if ns.Firma is null.
            MyWorksheet.Cells["C1"].PutValue("Firma: " + ns.Firma.Trim());
            MyWorksheet.Cells["C2"].PutValue("Finanční plán stavby");

            MyWorksheet.Cells["B3"].PutValue("Stavba:");
            MyWorksheet.Cells["C3"].PutValue(textSl1);

            styl = MyWorksheet.Cells["C2"].GetStyle();
            styl.Font.IsBold = true;
            styl.Font.Size = 16;
            styl.Font.Color = Color.Black;
            styl.HorizontalAlignment = TextAlignmentType.Left;
            styl.VerticalAlignment = TextAlignmentType.Center;
            MyWorksheet.Cells["C2"].SetStyle(styl);

            styl = MyWorksheet.Cells["B3"].GetStyle();
            styl.Font.IsBold = true;
            MyWorksheet.Cells["B3"].SetStyle(styl);
            MyWorksheet.Cells["C3"].SetStyle(styl);

            // Freezes columns A-H and no rows.
            MyWorksheet.FreezePanes(0, 8, 0, 8);

            // Hides column 0 and overrides the width of 15 set for columns 1-4 in the loop.
            MyWorksheet.Cells.Columns[0].Width = 0.0;
            MyWorksheet.Cells.Columns[1].Width = 16.0;
            MyWorksheet.Cells.Columns[2].Width = 42.0;
            MyWorksheet.Cells.Columns[3].Width = 11.0;
            MyWorksheet.Cells.Columns[4].Width = 11.0;

            MyWorksheet.Cells.Rows[5].Height = 15.0;
            MyWorksheet.Cells.Rows[1].Height = 20.0;

            // Open-group start per level, or -1 when none is open.
            int[] radky = new int[maxlevel];
            for (int k = 0; k < maxlevel; k++)
            {
                radky[k] = -1;
            }

            // The row counting here has to match the first pass: i goes from 3 to 5 after the
            // header, then one per row. Groups and formulas use their own indices.
            i = 3;
            foreach (ObservableCollection<FinPlanCellDto> row in data)
            {
                // Example with one row per item: level-1 children start at i=6 (radky[1]=8), and a
                // level-0 item at i=9 groups rows 6-8.
                for (int k = maxlevel - 1; k >= row[0].nodeLevel + 1; k--)
                {
                    if (radky[k] != -1)
                    {
                        // The group runs from the row stored when the group was opened (minus 2)
                        // to the row just above the current row i.
                        MyWorksheet.Cells.GroupRows(radky[k] - 2, i - 1, true);
                        radky[k] = -1;
                    }
                }

                // A step to a deeper level stores where its group begins.
                if (previousLvl < row[0].nodeLevel)
                    radky[row[0].nodeLevel] = i + 2;

                previousLvl = row[0].nodeLevel;

                // The header row gets no formulas.
                if (i > 3)
                {
                    j = 0;
                    string vzorec1 = "= SUM(";
                    foreach (var e in row)
                    {
                        // Column 7 is column F minus column G on the same row, e.g. "= SUM(F6-G6)"
                        // for i=5.
                        if (j == 7)
                        {
                            string start2 = CellsHelper.ColumnIndexToName(j - 1);
                            string start3 = CellsHelper.ColumnIndexToName(j - 2);

                            MyWorksheet.Cells[i, j].Formula = "= SUM(" + start3 + (i + 1) + "-" + start2 + (i + 1) + ")";
                        }

                        // Each sum column adds a term to the total, with no trailing " + " after
                        // the row's last column.
                        if (e.JeSouctovySloupec)
                        {
                            if (j + 1 == row.Count())
                            {
                                string pos1 = CellsHelper.ColumnIndexToName(j);
                                vzorec1 = vzorec1 + pos1 + (i + 1);
                            }
                            else
                            {
                                string pos1 = CellsHelper.ColumnIndexToName(j);
                                vzorec1 = vzorec1 + pos1 + (i + 1) + " + ";
                            }
                        }

                        j++;
                    }
                    vzorec1 = vzorec1 + ")";
                    // Column 6 holds the total of the item's sum columns.
                    MyWorksheet.Cells[i, 6].Formula = vzorec1;
                }

                if (i == 3)
                    i++;

                i++;
            }

            // Only levels 2 and deeper are closed at the end, down to the last written row.
            for (int k = 2; k < maxlevel; k++)
            {
                if (radky[k] != -1)
                {
                    MyWorksheet.Cells.GroupRows(radky[k] - 2, i - 1, true);
                }
            }
        }

        /// <summary>
        /// Export FP do Excelu
        /// </summary>
        /// <param name="data">Data k exportu</param>
        /// <returns></returns>
        public ResultBinData Export(NastaveniTiskuFP data)
        {
            var ret = new ResultBinData();
            // Null input fails the type test and an empty grid fails the count; both return
            // InvalidData without creating a workbook.
            if (data is NastaveniTiskuFP && data.data.Count > 0)
            {
                // The license is set before any Workbook is created.
                Nastav_licenci_ASPOSE();
                AsposeBook = new Workbook();
                // Removes the default sheets so the one added sheet has index 0, which both
                // writers use.
                AsposeBook.Worksheets.Clear();
                AsposeBook.Worksheets.Add("Financni plan");
                VytvorExcel(data);

                if (AsposeBook.Worksheets.Count > 0)
                {
                    MemoryStream m_stream = new MemoryStream();
                    // The saved workbook is read back into a byte array sized to the stream's
                    // length.
                    m_stream = AsposeBook.SaveToStream();
                    byte[] data2 = new byte[m_stream.Length];
                    // Rewinds the stream so the read starts at the first byte.
                    m_stream.Seek(0, SeekOrigin.Begin);
                    m_stream.Read(data2, 0, data2.Length);
                    m_stream.Close();

                    // On success the result carries only the bytes; Error is set only on the
                    // failure paths.
                    ret.Data = data2;
                }
                else
                {
                    ret.Error = ResultBinDataErr.InvalidData;
                }
            }
            else
            {
                ret.Error = ResultBinDataErr.InvalidData;
            }
            return ret;
        }

        /// <summary>
        /// Nastavení licence ASPOSE
        /// </summary>
        protected void Nastav_licenci_ASPOSE()
        {
            // The license XML is read from a resource embedded in the assembly that defines
            // Resource, not from this assembly.
            Stream str = Assembly.GetAssembly(typeof(Resource)).GetManifestResourceStream("AspeClient.Tools.Resources.Aspose.Cells.xml");
            License licenc = new License();
            licenc.SetLicense(str);
        }
    }

}
