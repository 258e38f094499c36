/*
 * Writes a one-sheet Aspose.Cells workbook into the AsposeBook and wsRekapitulace fields,
 * replacing whatever they held, that lists change amounts per item in five categories and compares
 * their totals with a contract price. ExportToExcel3139 first picks a number format from the
 * decimal count in the "Stavba" table and builds every Style from it. It then writes the title,
 * the legend texts and the labels in rows 2–13. One loop turns each row of Tables[2] into a sheet
 * row from 15 down, writing raw values in the paired positive/negative columns and formulas for
 * the row sums. The totals in row 14 and the summary ratios in rows 4–9 come after the loop,
 * because their ranges depend on where it stopped. Fill colours go on last through GetStyle
 * copies, so the base styles set earlier cannot overwrite them.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using Aspose.Cells;

namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {


            /// <summary>
            /// Builds the single-sheet change overview from dataSet. It reads the "Stavba" table by
            /// name and other tables by position (Tables[0] for the name, Tables[2] for the item
            /// rows), so that table order must stay as it is. Needs at least one row in "Stavba"
            /// and one in Tables[0], or Rows[0] throws.
            /// </summary>
            private void ExportToExcel3139(DataSet dataSet)
            {
                // One fill colour per column group: pink G–I, green J–M, orange N–Q, yellow R–U,
                // light grey V–X. The same colour is used in the summary cells above each group,
                // so the block at the top and the columns below it must be changed together.
                System.Drawing.Color barvaBuňkyOranžová = System.Drawing.Color.FromArgb(255, 199, 00);
                // Three-argument FromArgb gives fully opaque colours. These five are the only fill
                // colours the method assigns. Each is applied by copying a cell's style, changing
                // ForegroundColor and setting the copy back. The fill shows because every Style
                // built below sets a Solid pattern.
                System.Drawing.Color barvaBuňkyRůžová = System.Drawing.Color.FromArgb(255, 0, 102);
                System.Drawing.Color barvaBuňkyŽlutáNormální = System.Drawing.Color.FromArgb(255, 255, 00);
                System.Drawing.Color barvaBuňkyZelená = System.Drawing.Color.FromArgb(146, 208, 80);
                System.Drawing.Color barvaBuňkyŠedáSvětlá = System.Drawing.Color.FromArgb(217, 217, 217);

                // styl_cena is the single source of the amount format. Six styles take it: the
                // three ZBV text styles, stylZelenáSklonuText and the two stylĎáblovéBuňky amount
                // styles. The title, heading, legend, column-number and percent styles do not use
                // it.
                String styl_cena;
                // The spaces are literal separators between digit groups, e.g. 1234567 shows as "1
                // 234 567".
                styl_cena = "### ### ### ##0";
                // Only 1 to 6 switch to decimal places. Any other value, including 0, negative or
                // above 6, keeps the integer format. Convert.ToInt32 throws on DBNull, so the
                // column must be filled.
                int decimalCena = System.Convert.ToInt32(dataSet.Tables["Stavba"].Rows[0]["pocet_des_celk_oc_pr"]);
                // The comparisons are separate and the values are distinct, so at most one branch
                // runs. Example: decimalCena = 3 skips the first two tests and sets "### ### ###
                // ##0.000", so amounts show three decimal places.
                if (decimalCena == 1)
                {
                    styl_cena = "### ### ### ##0.0";
                }
                if (decimalCena == 2)
                {
                    styl_cena = "### ### ### ##0.00";
                }
                if (decimalCena == 3)
                {
                    styl_cena = "### ### ### ##0.000";
                }
                if (decimalCena == 4)
                {
                    styl_cena = "### ### ### ##0.0000";
                }
                if (decimalCena == 5)
                {
                    styl_cena = "### ### ### ##0.00000";
                }
                if (decimalCena == 6)
                {
                    styl_cena = "### ### ### ##0.000000";
                }

                // Title style for the merged A2:X2 row: 16 pt bold, centred both ways, with a
                // medium black border on all four sides. It sets a Solid pattern but no
                // ForegroundColor, and no fill is added to row 2 later.
                Style stylHlavičky = new Style();
                stylHlavičky.Font.Size = 16;
                stylHlavičky.Font.IsBold = true;
                stylHlavičky.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                stylHlavičky.Font.Name = "Arial";
                stylHlavičky.Pattern = Aspose.Cells.BackgroundType.Solid;
                stylHlavičky.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                stylHlavičky.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
                stylHlavičky.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
                stylHlavičky.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
                stylHlavičky.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
                
                // Same font as the title, but left-aligned and without borders. It is used only
                // for the A3:C3 label block and for the project name in D3.
                Style stylNadpisu = new Style();
                stylNadpisu.Font.Size = 16;
                stylNadpisu.Font.IsBold = true;
                stylNadpisu.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
                stylNadpisu.Font.Name = "Arial";
                stylNadpisu.Pattern = Aspose.Cells.BackgroundType.Solid;
                stylNadpisu.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;

                // Small right-aligned style with no borders and no number format, for the legend
                // texts in column B and in F4, J4–J6, O4–O9 and U4. Those cells hold strings such
                // as "2=1+19+20", so no number format is needed.
                Style stylČíslovánídosloupce = new Style();
                stylČíslovánídosloupce.Font.Size = 9;
                stylČíslovánídosloupce.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                stylČíslovánídosloupce.Font.Name = "Arial";
                stylČíslovánídosloupce.Pattern = Aspose.Cells.BackgroundType.Solid;
                stylČíslovánídosloupce.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;

                // Bold, left-aligned, wrapping style for the long labels in C4–C6, G4:H4 and
                // K4:L4. It carries the amount format, although the cells it is applied to hold
                // text.
                Style stylPoložkyZBVuTextu = new Style();
                stylPoložkyZBVuTextu.Font.Size = 11;
                stylPoložkyZBVuTextu.Font.IsBold = true;
                stylPoložkyZBVuTextu.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
                stylPoložkyZBVuTextu.Font.Name = "Arial";
                stylPoložkyZBVuTextu.Pattern = Aspose.Cells.BackgroundType.Solid;
                stylPoložkyZBVuTextu.IsTextWrapped = true;
                stylPoložkyZBVuTextu.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                // Every style that sets Custom = styl_cena inherits the project's decimal count.
                // Build these styles after the if-chain above, or they keep the integer format.
                stylPoložkyZBVuTextu.Custom = styl_cena;
                // Medium black borders on all four sides, as in every boxed style here.
                // stylNadpisu and stylČíslovánídosloupce are the only two styles without them.
                stylPoložkyZBVuTextu.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
                stylPoložkyZBVuTextu.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
                stylPoložkyZBVuTextu.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
                stylPoložkyZBVuTextu.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);

                // Centred counterpart of stylPoložkyZBVuTextu, used for the P4:R9 label blocks and
                // the two-row V4:W5 block. Their texts are long and rely on wrapping inside the
                // merged area.
                Style stylPoložkyZBVuTextředu = new Style();
                stylPoložkyZBVuTextředu.Font.Size = 11;
                stylPoložkyZBVuTextředu.Font.IsBold = true;
                stylPoložkyZBVuTextředu.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                stylPoložkyZBVuTextředu.Font.Name = "Arial";
                stylPoložkyZBVuTextředu.Custom = styl_cena;
                stylPoložkyZBVuTextředu.Pattern = Aspose.Cells.BackgroundType.Solid;
                stylPoložkyZBVuTextředu.IsTextWrapped = true;
                stylPoložkyZBVuTextředu.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                stylPoložkyZBVuTextředu.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
                stylPoložkyZBVuTextředu.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
                stylPoložkyZBVuTextředu.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
                stylPoložkyZBVuTextředu.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);

                // Heading style for rows 11 and 12: 9 pt bold, centred and wrapped. It has no
                // number format because those cells hold category names and multi-line column
                // titles. The colour loops at the end recolour these rows per column group.
                Style stylPoložkyZBVuTextuZaproces = new Style();
                stylPoložkyZBVuTextuZaproces.Font.Size = 9;
                stylPoložkyZBVuTextuZaproces.Font.IsBold = true;
                stylPoložkyZBVuTextuZaproces.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                stylPoložkyZBVuTextuZaproces.Font.Name = "Arial";
                stylPoložkyZBVuTextuZaproces.Pattern = Aspose.Cells.BackgroundType.Solid;
                stylPoložkyZBVuTextuZaproces.IsTextWrapped = true;
                stylPoložkyZBVuTextuZaproces.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                stylPoložkyZBVuTextuZaproces.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
                stylPoložkyZBVuTextuZaproces.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
                stylPoložkyZBVuTextuZaproces.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
                stylPoložkyZBVuTextuZaproces.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);

                // Amount style for the summary cells D4, D5, M5, M6, S6, S7 and S9. Each of them
                // holds a sum of money or a threshold that is shown with the Kč suffix.
                Style stylPoložkyZBVuNapocty = new Style();
                stylPoložkyZBVuNapocty.Font.Size = 11;
                stylPoložkyZBVuNapocty.Font.IsBold = true;
                stylPoložkyZBVuNapocty.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                stylPoložkyZBVuNapocty.Font.Name = "Arial";
                stylPoložkyZBVuNapocty.Pattern = Aspose.Cells.BackgroundType.Solid;
                // Amount cells carry the currency suffix in the format only, so the cell still
                // holds a plain number that the formulas can sum.
                stylPoložkyZBVuNapocty.Custom = styl_cena + " Kč";
                stylPoložkyZBVuNapocty.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                stylPoložkyZBVuNapocty.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
                stylPoložkyZBVuNapocty.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
                stylPoložkyZBVuNapocty.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
                stylPoložkyZBVuNapocty.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);

                // Percent style for the summary ratios D6, I4, M4, S4, S5, S8 and X4. Each of
                // those formulas returns a plain ratio such as 0.12, not a value already
                // multiplied by 100.
                Style stylZelenáSklon50 = new Style();
                stylZelenáSklon50.Font.Size = 11;
                stylZelenáSklon50.Font.IsBold = true;
                stylZelenáSklon50.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                stylZelenáSklon50.Font.Name = "Arial";
                stylZelenáSklon50.Custom = "### ### ### ##0.00";
                // Number 10 is Excel's built-in "0.00%" format. These cells hold ratios, so 0.15
                // displays as 15.00 %.
                stylZelenáSklon50.Number = 10;
                stylZelenáSklon50.Pattern = Aspose.Cells.BackgroundType.Solid;
                stylZelenáSklon50.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                stylZelenáSklon50.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
                stylZelenáSklon50.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
                stylZelenáSklon50.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
                stylZelenáSklon50.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);

                // Style for the column numbers in row 13. Those cells hold strings like
                // "24=22+23", so only the font, wrapping and borders matter, and no number format
                // is set.
                Style stylZelenáSklonProcen = new Style();
                stylZelenáSklonProcen.Font.Size = 10;
                stylZelenáSklonProcen.Font.IsBold = true;
                stylZelenáSklonProcen.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                stylZelenáSklonProcen.Font.Name = "Arial";
                stylZelenáSklonProcen.Pattern = Aspose.Cells.BackgroundType.Solid;
                stylZelenáSklonProcen.IsTextWrapped = true;
                stylZelenáSklonProcen.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                stylZelenáSklonProcen.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
                stylZelenáSklonProcen.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
                stylZelenáSklonProcen.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
                stylZelenáSklonProcen.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);

                // Right-aligned bold style for the limit labels K5:L5 and K6:L6 and for the X4:X5
                // block. It is also used for K4, Q4–Q6, W4 and W5, which are restyled near the
                // end. It keeps the amount format from styl_cena.
                Style stylZelenáSklonuText = new Style();
                stylZelenáSklonuText.Font.Size = 11;
                stylZelenáSklonuText.Font.IsBold = true;
                stylZelenáSklonuText.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                stylZelenáSklonuText.Font.Name = "Arial";
                stylZelenáSklonuText.Custom = styl_cena;
                stylZelenáSklonuText.Pattern = Aspose.Cells.BackgroundType.Solid;
                stylZelenáSklonuText.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                stylZelenáSklonuText.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
                stylZelenáSklonuText.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
                stylZelenáSklonuText.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
                stylZelenáSklonuText.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);

                // Right-aligned 9 pt style with the amount format, for the text columns A–C of
                // each item row and for A14–C14. Column C gets a wrapped copy of it inside the
                // loop.
                Style stylĎáblovéBuňky = new Style();
                stylĎáblovéBuňky.Font.Size = 9;
                stylĎáblovéBuňky.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                stylĎáblovéBuňky.Font.Name = "Arial";
                stylĎáblovéBuňky.Pattern = Aspose.Cells.BackgroundType.Solid;
                stylĎáblovéBuňky.Custom = styl_cena;
                stylĎáblovéBuňky.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                stylĎáblovéBuňky.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
                stylĎáblovéBuňky.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
                stylĎáblovéBuňky.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
                stylĎáblovéBuňky.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);

                // Centred 9 pt amount style for every numeric cell in the item rows and in totals
                // row 14, whether the cell holds a raw value or a formula. Column L and L14 are
                // the exceptions. The per-column colour is added afterwards on copies of this
                // style.
                Style stylĎáblovéBuňkyuText = new Style();
                stylĎáblovéBuňkyuText.Font.Size = 9;
                stylĎáblovéBuňkyuText.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                stylĎáblovéBuňkyuText.Font.Name = "Arial";
                stylĎáblovéBuňkyuText.Pattern = Aspose.Cells.BackgroundType.Solid;
                stylĎáblovéBuňkyuText.Custom = styl_cena;
                stylĎáblovéBuňkyuText.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                stylĎáblovéBuňkyuText.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
                stylĎáblovéBuňkyuText.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
                stylĎáblovéBuňkyuText.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
                stylĎáblovéBuňkyuText.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);

                Style stylĎáblovéBuňkyuTextprocenta = new Style();
                stylĎáblovéBuňkyuTextprocenta.Font.Size = 9;
                stylĎáblovéBuňkyuTextprocenta.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                stylĎáblovéBuňkyuTextprocenta.Font.Name = "Arial";
                stylĎáblovéBuňkyuTextprocenta.Pattern = Aspose.Cells.BackgroundType.Solid;
                stylĎáblovéBuňkyuTextprocenta.Custom = "### ### ### ##0.00";
                // The percentage counterpart for per-row cells, used by column L and L14 (ratio to
                // D4).
                stylĎáblovéBuňkyuTextprocenta.Number = 10;
                stylĎáblovéBuňkyuTextprocenta.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                stylĎáblovéBuňkyuTextprocenta.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
                stylĎáblovéBuňkyuTextprocenta.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
                stylĎáblovéBuňkyuTextprocenta.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
                stylĎáblovéBuňkyuTextprocenta.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);

                // All = true makes ApplyStyle/SetStyle copy every attribute of the style,
                // including borders, fill and number format, not only selected ones.
                StyleFlag ctverecek = new StyleFlag();
                // The same flag object is passed to every ApplyStyle call and to most SetStyle
                // calls below, so those calls copy the full style.
                ctverecek.All = true;

                // A new Workbook replaces whatever AsposeBook held before, so each call starts
                // from an empty book and no earlier sheet is kept.
                AsposeBook = new Workbook();
                // The workbook starts with a default sheet. It is cleared so that "PŘEHLED ZBV" is
                // the only sheet and Worksheets[0] refers to it.
                AsposeBook.Worksheets.Clear();
                AsposeBook.Worksheets.Add("PŘEHLED ZBV");
                // wsRekapitulace is the sheet that every later write in this method goes through.
                // Because it is a field, it still points at this sheet after the method returns.
                wsRekapitulace = AsposeBook.Worksheets[0];
                // Label for the project identification. The value goes into D3, next to the merged
                // A3:C3 block.
                wsRekapitulace.Cells["A3"].PutValue("Název a evidenční číslo Stavby:");
                // Merge takes zero-based row, column, row count and column count. Here row 2 is
                // sheet row 3 and columns 0–2 are A–C. The A1-style strings elsewhere are 1-based,
                // so the two notations differ by one.
                wsRekapitulace.Cells.Merge(2, 0, 1, 3);
                // The style goes onto the whole range before merging, so every merged cell gets
                // the style, not just the top-left one.
                wsRekapitulace.Cells.CreateRange("A3", "C3").ApplyStyle(stylNadpisu, ctverecek);
                // The label text sits in A3, the top-left cell of merged A3:C3. D3 then holds "znacka-nazev",
                // with trailing spaces trimmed from both parts.
                wsRekapitulace.Cells["D3"].PutValue(dataSet.Tables["Stavba"].Rows[0]["znacka"].ToString().TrimEnd() + "-" + dataSet.Tables[0].Rows[0]["nazev"].ToString().TrimEnd());
                // D3 gets the same unbordered style as the label block. It is not merged, so the
                // combined name stays in that one cell.
                wsRekapitulace.Cells["D3"].SetStyle(stylNadpisu);
                // Sheet title, written to A2. A2 is the top-left cell of the A2:X2 block merged
                // below, and that cell is where a merged block keeps its value.
                wsRekapitulace.Cells["A2"].PutValue("PŘEHLED ZMĚN STAVBY");
                // The range object is created before the merge and used after it, still naming all
                // 24 cells A2 to X2.
                Range rangeModraCenzelena = wsRekapitulace.Cells.CreateRange("A2", "X2");
                // Covers 24 columns, A through X: the full width of the table.
                wsRekapitulace.Cells.Merge(1, 0, 1, 24);
                // Here the style comes after the merge. The range still covers every cell of the
                // block, so each cell gets the header pattern and borders, not only A2.
                rangeModraCenzelena.ApplyStyle(stylHlavičky, ctverecek);

                ////SPOČTY
                wsRekapitulace.Cells["B4"].PutValue("1");
                // Column B and cells F4, J4–J6, O4–O9 and U4 hold text legends, not formulas. Each
                // legend describes, by column number (the numbers written in row 13, with 1 = D4),
                // how the value next to it is computed. If you change a formula below, update its
                // legend to match.
                wsRekapitulace.Cells["B4"].SetStyle(stylČíslovánídosloupce); 
                // Trace: 1 is D4, and 19 and 20 are columns D and E in row 13. So this legend
                // describes D5 = D4 + D14 + E14, the price after all changes.
                wsRekapitulace.Cells["B5"].PutValue("2=1+19+20");
                wsRekapitulace.Cells["B5"].SetStyle(stylČíslovánídosloupce);
                // Describes D6 = D5/D4. The percent format does the multiplication by 100, so the
                // formula does not.
                wsRekapitulace.Cells["B6"].PutValue("3=(2/1)*100");
                wsRekapitulace.Cells["B6"].SetStyle(stylČíslovánídosloupce);
                // B7 gets the legend style but no text, so the column-B legend block has four
                // styled cells.
                wsRekapitulace.Cells["B7"].SetStyle(stylČíslovánídosloupce);

              
                wsRekapitulace.Cells["F4"].PutValue("5=(24/1)*100");
                wsRekapitulace.Cells["F4"].SetStyle(stylČíslovánídosloupce);

                // 28 is column M, so this describes M4 = M14/D4, which is compared with the 15 %
                // limit named in K4.
                wsRekapitulace.Cells["J4"].PutValue("6=(28/1)*100");
                wsRekapitulace.Cells["J4"].SetStyle(stylČíslovánídosloupce);

                // Describes M5, which simply repeats the row-14 total M14.
                wsRekapitulace.Cells["J5"].PutValue("7=28");
                wsRekapitulace.Cells["J5"].SetStyle(stylČíslovánídosloupce);

                // The amount in this legend must match the literal in the M6 formula and the K5
                // label.
                wsRekapitulace.Cells["J6"].PutValue("8=149 224 000-28");
                wsRekapitulace.Cells["J6"].SetStyle(stylČíslovánídosloupce);

                // 36 is column U, so this describes S4 = U14/D4, the absolute category-3 volume
                // against the price.
                wsRekapitulace.Cells["O4"].PutValue("9=(36/1)*100");
                wsRekapitulace.Cells["O4"].SetStyle(stylČíslovánídosloupce);

                // 32 is column Q, so this describes S5 = Q14/D4 for category 2.
                wsRekapitulace.Cells["O5"].PutValue("10=(32/1)*100");
                wsRekapitulace.Cells["O5"].SetStyle(stylČíslovánídosloupce);

                // Describes S6 = D4*0.5. The comma is a decimal comma in this text only; the
                // formula itself uses 0.5.
                wsRekapitulace.Cells["O6"].PutValue("11=1*0,5");
                wsRekapitulace.Cells["O6"].SetStyle(stylČíslovánídosloupce);

                // 31 and 35 are columns P and T, so this describes S7 = P14 + T14.
                wsRekapitulace.Cells["O7"].PutValue("12=31+35");
                wsRekapitulace.Cells["O7"].SetStyle(stylČíslovánídosloupce);

                // Describes S8 = S7/D4, using legend number 12 to stand for S7.
                wsRekapitulace.Cells["O8"].PutValue("13=(12/1)*100");
                wsRekapitulace.Cells["O8"].SetStyle(stylČíslovánídosloupce);

                // Describes S9 = D4*0.3, the 30 % threshold as an amount.
                wsRekapitulace.Cells["O9"].PutValue("14=1*0,3");
                wsRekapitulace.Cells["O9"].SetStyle(stylČíslovánídosloupce);

                // 39 is column X, so this describes X4 = X14/D4 for category 4. It uses the signed
                // sum, not an absolute volume.
                wsRekapitulace.Cells["U4"].PutValue("15=(39/1)*100");
                wsRekapitulace.Cells["U4"].SetStyle(stylČíslovánídosloupce);

                ////NAZVY
                wsRekapitulace.Cells["C4"].PutValue("Přijatá smluvní částka bez rezervy a DPH");
                wsRekapitulace.Cells["C4"].SetStyle(stylPoložkyZBVuTextu);

                // D4 holds the contract price that every ratio on the sheet divides by. The
                // IF(D4=0, …) guards in the formulas depend on this cell.
                wsRekapitulace.Cells["D4"].PutValue(dataSet.Tables["Stavba"].Rows[0]["cena_puv"]);
                wsRekapitulace.Cells["D4"].SetStyle(stylPoložkyZBVuNapocty);

                // Label for D5. The D5 formula is written only after totals row 14 exists.
                wsRekapitulace.Cells["C5"].PutValue("Aktuální smluvní částka (cena stavby)");
                wsRekapitulace.Cells["C5"].SetStyle(stylPoložkyZBVuTextu);

                // Label for D6, which shows D5 as a percentage of D4.
                wsRekapitulace.Cells["C6"].PutValue("Procento změny přijaté smluvní částky");
                wsRekapitulace.Cells["C6"].SetStyle(stylPoložkyZBVuTextu);

                // G4:H4 labels the ratio in I4. All three cells are coloured pink later to match
                // columns G–I.
                wsRekapitulace.Cells["G4"].PutValue("Sledování vyhrazených změn dle §100 zákona č. 134/2016 Sb.");
                wsRekapitulace.Cells.CreateRange("G4", "H4").ApplyStyle(stylPoložkyZBVuTextu, ctverecek);
                // Zero-based: row 3 is sheet row 4, and columns 6–7 are G and H.
                wsRekapitulace.Cells.Merge(3, 6, 1, 2);

                // K4:L4 labels the ratio in M4. K4 keeps its text even though its style is
                // replaced near the end, because SetStyle does not touch cell values.
                wsRekapitulace.Cells["K4"].PutValue("Sledování limitu 15 %");
                wsRekapitulace.Cells.CreateRange("K4", "L4").ApplyStyle(stylPoložkyZBVuTextu, ctverecek);
                wsRekapitulace.Cells.Merge(3, 10, 1, 2);

                // This text must match the literal used in the M6 formula.
                wsRekapitulace.Cells["K5"].PutValue("Sledování limitu 149 224 000 Kč");
                wsRekapitulace.Cells.CreateRange("K5", "L5").ApplyStyle(stylZelenáSklonuText, ctverecek);
                wsRekapitulace.Cells.Merge(4, 10, 1, 2);

                // K6:L6 labels M6, the amount left before the fixed limit named in K5.
                wsRekapitulace.Cells["K6"].PutValue("Zbývá do limitu");
                wsRekapitulace.Cells.CreateRange("K6", "L6").ApplyStyle(stylZelenáSklonuText, ctverecek);
                wsRekapitulace.Cells.Merge(5, 10, 1, 2);

                // P4:R4 labels S4, which holds U14/D4, the category-3 ratio. This row is later
                // filled with the yellow of columns R–U.
                wsRekapitulace.Cells["P4"].PutValue("Sledování limitu 50 % - Změny dle §222 odst. (6) zákona č. 134/2016 Sb.");
                wsRekapitulace.Cells.CreateRange("P4", "R4").ApplyStyle(stylPoložkyZBVuTextředu, ctverecek);
                wsRekapitulace.Cells.Merge(3, 15, 1, 3);

                // P5:R5 labels S5, which holds Q14/D4, the category-2 ratio. It is later filled
                // orange, like columns N–Q.
                wsRekapitulace.Cells["P5"].PutValue("Sledování limitu 50 % - Změny dle §222 odst. (5) zákona č. 134/2016 Sb.");
                wsRekapitulace.Cells.CreateRange("P5", "R5").ApplyStyle(stylPoložkyZBVuTextředu, ctverecek);
                wsRekapitulace.Cells.Merge(4, 15, 1, 3);

                // P6:R6 labels S6, half of D4.
                wsRekapitulace.Cells["P6"].PutValue("Zákonný limit 50 % -  Změny dle §222 odst. (5) a (6) zákona č. 134/2016 Sb.");
                wsRekapitulace.Cells.CreateRange("P6", "R6").ApplyStyle(stylPoložkyZBVuTextředu, ctverecek);
                wsRekapitulace.Cells.Merge(5, 15, 1, 3);

                // P7:R7 labels S7, the signed sum P14 + T14.
                wsRekapitulace.Cells["P7"].PutValue("Suma Změn kladných a Změn záporných dle §222 odst. (5) a (6) č. 134/2016 Sb.");
                wsRekapitulace.Cells.CreateRange("P7", "R7").ApplyStyle(stylPoložkyZBVuTextředu, ctverecek);
                wsRekapitulace.Cells.Merge(6, 15, 1, 3);

                // P8:R8 labels S8, which is S7 as a share of D4.
                wsRekapitulace.Cells["P8"].PutValue("Sledování limitu 30 % - součet Změn dle §222 odst. (5) a (6) zákona č. 134/2016 Sb.");
                wsRekapitulace.Cells.CreateRange("P8", "R8").ApplyStyle(stylPoložkyZBVuTextředu, ctverecek);
                wsRekapitulace.Cells.Merge(7, 15, 1, 3);

                // P9:R9 labels S9, 30 % of D4. Rows 6 to 9 of this block get no fill colour later.
                wsRekapitulace.Cells["P9"].PutValue("Zákonný limit 30 % pro Změny dle §222 odst. (5) a (6) zákona č. 134/2016 Sb.");
                wsRekapitulace.Cells.CreateRange("P9", "R9").ApplyStyle(stylPoložkyZBVuTextředu, ctverecek);
                wsRekapitulace.Cells.Merge(8, 15, 1, 3);

                // V4:W5 labels the merged X4:X5 cell, which holds X14/D4.
                wsRekapitulace.Cells["V4"].PutValue("Sledování záměny položek změn dle §222 odst. (7) zákona č. 134/2016 Sb.");
                // V4:W5 spans two rows and two columns. Merge(3, 21, 2, 2) must describe the same
                // block.
                wsRekapitulace.Cells.CreateRange("V4", "W5").ApplyStyle(stylPoložkyZBVuTextředu, ctverecek);
                wsRekapitulace.Cells.Merge(3, 21, 2, 2);

                //HLAVY POLOZEK
                foreach (DataRow dataRow in dataSet.Tables["Skupiny"].Select("hodnota = 0"))
                {
                    // Each matching Skupiny row overwrites G11. With several rows where hodnota is
                    // 0, the last one in Select order wins; with none, G11 stays empty. The same
                    // pattern fills J11, N11, R11 and V11 for hodnota 1 to 4.
                    wsRekapitulace.Cells["G11"].PutValue(dataRow["vyct_popis"].ToString().TrimEnd());
                }
                 // The block is styled here and merged by the next call. G11:I11 titles the
                 // category-0 columns G–I.
                 wsRekapitulace.Cells.CreateRange("G11", "I11").ApplyStyle(stylPoložkyZBVuTextuZaproces, ctverecek);
                // Zero-based: row 10 is sheet row 11, and columns 6–8 are G–I.
                wsRekapitulace.Cells.Merge(10, 6, 1, 3);


                // Category 1 goes over J–M, category 2 over N–Q, category 3 over R–U and category
                // 4 over V–X. These are the same column groups that the data loop fills from the
                // jedna/dva/tri/ctyri fields.
                foreach (DataRow dataRow in dataSet.Tables["Skupiny"].Select("hodnota = 1"))
                {
                    // Title for the category-1 columns J–M.
                    wsRekapitulace.Cells["J11"].PutValue(dataRow["vyct_popis"].ToString().TrimEnd());
                }
              // Styled over J11:M11, then merged by the next call, which covers columns 9–12.
              wsRekapitulace.Cells.CreateRange("J11", "M11").ApplyStyle(stylPoložkyZBVuTextuZaproces, ctverecek);
                wsRekapitulace.Cells.Merge(10, 9, 1, 4);
                // Merges N11:Q11 (zero-based columns 13–16) ahead of its own styling in the next
                // block.
                wsRekapitulace.Cells.Merge(10, 13, 1, 4);


                foreach (DataRow dataRow in dataSet.Tables["Skupiny"].Select("hodnota = 2"))
                {
                    // Title for category 2, columns N–Q. N11:Q11 is already merged at this point.
                    wsRekapitulace.Cells["N11"].PutValue(dataRow["vyct_popis"].ToString().TrimEnd());
                }
              // The style comes after the merge, as in the title row. The range still covers all
              // four cells, so the whole merged block gets the style.
              wsRekapitulace.Cells.CreateRange("N11", "Q11").ApplyStyle(stylPoložkyZBVuTextuZaproces, ctverecek);
                // Merges R11:U11 (zero-based columns 17–20).
                wsRekapitulace.Cells.Merge(10, 17, 1, 4);
                

                foreach (DataRow dataRow in dataSet.Tables["Skupiny"].Select("hodnota = 3"))
                {
                    // Title for category 3, columns R–U. R11:U11 was merged just before.
                    wsRekapitulace.Cells["R11"].PutValue(dataRow["vyct_popis"].ToString().TrimEnd());
                }
               wsRekapitulace.Cells.CreateRange("R11", "U11").ApplyStyle(stylPoložkyZBVuTextuZaproces, ctverecek);
                // Merges V11:X11 (zero-based columns 21–23). The V11:X11 range below is styled but
                // not merged again.
                wsRekapitulace.Cells.Merge(10, 21, 1, 3);
               

                foreach (DataRow dataRow in dataSet.Tables["Skupiny"].Select("hodnota = 4"))
                {
                    // Title for category 4, columns V–X. V11:X11 was merged just before.
                    wsRekapitulace.Cells["V11"].PutValue(dataRow["vyct_popis"].ToString().TrimEnd());
                }
              wsRekapitulace.Cells.CreateRange("V11", "X11").ApplyStyle(stylPoložkyZBVuTextuZaproces, ctverecek);
              

                //PODNADPIS
                wsRekapitulace.Cells["B12"].PutValue("č. SO");
                // B12 and A12 head the two identifier columns, which each item row fills from
                // cesta (B) and znacka (A).
                wsRekapitulace.Cells["B12"].SetStyle(stylPoložkyZBVuTextuZaproces);

                wsRekapitulace.Cells["A12"].PutValue("ZBV č.");
                wsRekapitulace.Cells["A12"].SetStyle(stylPoložkyZBVuTextuZaproces);

                // Heads column C, which each row fills from nazev_et and sets to wrap.
                wsRekapitulace.Cells["C12"].PutValue("Název SO/PS / předmět Změny");
                wsRekapitulace.Cells["C12"].SetStyle(stylPoložkyZBVuTextuZaproces);

                // Negative changes are expected to be entered as negative numbers. The sums in E,
                // I, P, T and X add them directly, and M, Q and U take ABS of them.
                wsRekapitulace.Cells["E12"].PutValue("Změny záporné\n(zadávat se\nznaménkem\nmínus)");
                wsRekapitulace.Cells["E12"].SetStyle(stylPoložkyZBVuTextuZaproces);

                // D12 heads the per-row sum of the positive columns G, J, N, R and V. E12 heads
                // the matching sum of the negative columns.
                wsRekapitulace.Cells["D12"].PutValue("změny kladné");
                wsRekapitulace.Cells["D12"].SetStyle(stylPoložkyZBVuTextuZaproces);

                // F12 heads D + E, the net value of each item.
                wsRekapitulace.Cells["F12"].PutValue("Hodnota ZBV");
                wsRekapitulace.Cells["F12"].SetStyle(stylPoložkyZBVuTextuZaproces);

                wsRekapitulace.Cells["H12"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
                wsRekapitulace.Cells["H12"].SetStyle(stylPoložkyZBVuTextuZaproces);

                wsRekapitulace.Cells["G12"].PutValue("Změny kladné");
                wsRekapitulace.Cells["G12"].SetStyle(stylPoložkyZBVuTextuZaproces);

                wsRekapitulace.Cells["I12"].PutValue("Suma Změn\nzáporných a\nZměn kladných");
                wsRekapitulace.Cells["I12"].SetStyle(stylPoložkyZBVuTextuZaproces);


                // Category 1, columns J–M, is the only group with a per-row ratio column, L.
                wsRekapitulace.Cells["K12"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
                wsRekapitulace.Cells["K12"].SetStyle(stylPoložkyZBVuTextuZaproces);

                wsRekapitulace.Cells["J12"].PutValue("Změny kladné");
                wsRekapitulace.Cells["J12"].SetStyle(stylPoložkyZBVuTextuZaproces);

                wsRekapitulace.Cells["L12"].PutValue("limit 15 %");
                wsRekapitulace.Cells["L12"].SetStyle(stylPoložkyZBVuTextuZaproces);

                wsRekapitulace.Cells["M12"].PutValue("Suma abs. hodnot\nZměn záporných a\nZměn kladných");
                wsRekapitulace.Cells["M12"].SetStyle(stylPoložkyZBVuTextuZaproces);

                // Category 2, columns N–Q: N positive, O negative, P the signed sum and Q the sum
                // of absolute values.
                wsRekapitulace.Cells["N12"].PutValue("Změny kladné");
                wsRekapitulace.Cells["N12"].SetStyle(stylPoložkyZBVuTextuZaproces);

                wsRekapitulace.Cells["O12"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
                wsRekapitulace.Cells["O12"].SetStyle(stylPoložkyZBVuTextuZaproces);

                wsRekapitulace.Cells["P12"].PutValue("Suma \nZměn\nzáporných a\nZměn\nkladných");
                wsRekapitulace.Cells["P12"].SetStyle(stylPoložkyZBVuTextuZaproces);

                wsRekapitulace.Cells["Q12"].PutValue("Suma abs\nhodnot Změn\nzáporných a\nZměn kladných");
                wsRekapitulace.Cells["Q12"].SetStyle(stylPoložkyZBVuTextuZaproces);


                // Category 3, columns R–U, has the same four-column layout as category 2.
                wsRekapitulace.Cells["R12"].PutValue("Změny kladné");
                wsRekapitulace.Cells["R12"].SetStyle(stylPoložkyZBVuTextuZaproces);

                wsRekapitulace.Cells["S12"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
                wsRekapitulace.Cells["S12"].SetStyle(stylPoložkyZBVuTextuZaproces);

                wsRekapitulace.Cells["T12"].PutValue("Suma \nZměn\nzáporných a\nZměn\nkladných");
                wsRekapitulace.Cells["T12"].SetStyle(stylPoložkyZBVuTextuZaproces);

                wsRekapitulace.Cells["U12"].PutValue("Suma abs\nhodnot Změn\nzáporných a\nZměn kladných");
                wsRekapitulace.Cells["U12"].SetStyle(stylPoložkyZBVuTextuZaproces);


                // Category 4, columns V–X, has no absolute-sum column; X is only the signed sum.
                wsRekapitulace.Cells["V12"].PutValue("Změny kladné");
                wsRekapitulace.Cells["V12"].SetStyle(stylPoložkyZBVuTextuZaproces);

                wsRekapitulace.Cells["W12"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
                wsRekapitulace.Cells["W12"].SetStyle(stylPoložkyZBVuTextuZaproces);

                wsRekapitulace.Cells["X12"].PutValue("Suma \nZměn\nzáporných a\nZměn\nkladných");
                wsRekapitulace.Cells["X12"].SetStyle(stylPoložkyZBVuTextuZaproces);

                //CISLACISLA
                wsRekapitulace.Cells["A13"].PutValue("16");
                // Row 13 continues the legend numbering from 16, after the numbers 1–15 used in
                // rows 4–9. Columns A, B and C show plain numbers, and calculated columns show
                // their definition.
                wsRekapitulace.Cells["A13"].SetStyle(stylZelenáSklonProcen);

                wsRekapitulace.Cells["B13"].PutValue("17");
                wsRekapitulace.Cells["B13"].SetStyle(stylZelenáSklonProcen);

                wsRekapitulace.Cells["C13"].PutValue("18");
                wsRekapitulace.Cells["C13"].SetStyle(stylZelenáSklonProcen);

                // Row 13 numbers each column. The legend texts refer to these numbers, e.g. "28"
                // is column M and "1" is D4.
                wsRekapitulace.Cells["D13"].PutValue("19=22+25+29+33+37");
                wsRekapitulace.Cells["D13"].SetStyle(stylZelenáSklonProcen);

                // Matches the E formula H + K + O + S + W in each item row.
                wsRekapitulace.Cells["E13"].PutValue("20=23+26+30+34+38");
                wsRekapitulace.Cells["E13"].SetStyle(stylZelenáSklonProcen);

                // Matches F = D + E in the item rows and F14 = D14 + E14 in the totals row.
                wsRekapitulace.Cells["F13"].PutValue("21=19+20");
                wsRekapitulace.Cells["F13"].SetStyle(stylZelenáSklonProcen);

                wsRekapitulace.Cells["G13"].PutValue("22");
                wsRekapitulace.Cells["G13"].SetStyle(stylZelenáSklonProcen);

                wsRekapitulace.Cells["H13"].PutValue("23");
                wsRekapitulace.Cells["H13"].SetStyle(stylZelenáSklonProcen);

                // Matches I = G + H in each row.
                wsRekapitulace.Cells["I13"].PutValue("24=22+23");
                wsRekapitulace.Cells["I13"].SetStyle(stylZelenáSklonProcen);

                wsRekapitulace.Cells["J13"].PutValue("25");
                wsRekapitulace.Cells["J13"].SetStyle(stylZelenáSklonProcen);

                wsRekapitulace.Cells["K13"].PutValue("26");
                wsRekapitulace.Cells["K13"].SetStyle(stylZelenáSklonProcen);

                // Matches L = M/D4 in each row. The percent format supplies the multiplication by
                // 100.
                wsRekapitulace.Cells["L13"].PutValue("27=(28/1)*100");
                wsRekapitulace.Cells["L13"].SetStyle(stylZelenáSklonProcen);

                // Column M adds absolute values, so positive and negative changes both count
                // toward the 15 % limit. Example: +600 000 and −400 000 give 1 000 000, not 200
                // 000.
                wsRekapitulace.Cells["M13"].PutValue("28= 25+|26|");
                wsRekapitulace.Cells["M13"].SetStyle(stylZelenáSklonProcen);

                wsRekapitulace.Cells["N13"].PutValue("29");
                wsRekapitulace.Cells["N13"].SetStyle(stylZelenáSklonProcen);

                wsRekapitulace.Cells["O13"].PutValue("30");
                wsRekapitulace.Cells["O13"].SetStyle(stylZelenáSklonProcen);

                // Matches P = O + N.
                wsRekapitulace.Cells["P13"].PutValue("31=29+30");
                wsRekapitulace.Cells["P13"].SetStyle(stylZelenáSklonProcen);

                // Matches Q = ABS(O) + N.
                wsRekapitulace.Cells["Q13"].PutValue("32=29+|30|");
                wsRekapitulace.Cells["Q13"].SetStyle(stylZelenáSklonProcen);

                wsRekapitulace.Cells["R13"].PutValue("33");
                wsRekapitulace.Cells["R13"].SetStyle(stylZelenáSklonProcen);

                wsRekapitulace.Cells["S13"].PutValue("34");
                wsRekapitulace.Cells["S13"].SetStyle(stylZelenáSklonProcen);

                // Matches T = S + R.
                wsRekapitulace.Cells["T13"].PutValue("35=33+34");
                wsRekapitulace.Cells["T13"].SetStyle(stylZelenáSklonProcen);

                // Matches U = ABS(S) + R.
                wsRekapitulace.Cells["U13"].PutValue("36=33+|34|");
                wsRekapitulace.Cells["U13"].SetStyle(stylZelenáSklonProcen);

                wsRekapitulace.Cells["V13"].PutValue("37");
                wsRekapitulace.Cells["V13"].SetStyle(stylZelenáSklonProcen);

                wsRekapitulace.Cells["W13"].PutValue("38");
                wsRekapitulace.Cells["W13"].SetStyle(stylZelenáSklonProcen);

                // Matches X = V + W. Category 4 has no absolute column.
                wsRekapitulace.Cells["X13"].PutValue("39=37+38");
                wsRekapitulace.Cells["X13"].SetStyle(stylZelenáSklonProcen);
                
              
                //length
                wsRekapitulace.Cells.Columns[0].Width = 7.71;
                // Columns[i] is the column i places to the right of A, so Columns[1] is B and
                // Columns[23] is X, the last table column.
                wsRekapitulace.Cells.Columns[1].Width = 13;
                wsRekapitulace.Cells.Columns[2].Width = 42.71;
                wsRekapitulace.Cells.Columns[3].Width = 22;
                wsRekapitulace.Cells.Columns[4].Width = 16.4;
                wsRekapitulace.Cells.Columns[5].Width = 14;
                wsRekapitulace.Cells.Columns[6].Width = 16;//změny kladně
                wsRekapitulace.Cells.Columns[7].Width = 16;//změny záporné
                wsRekapitulace.Cells.Columns[8].Width = 16;
                wsRekapitulace.Cells.Columns[9].Width = 19.14;
                wsRekapitulace.Cells.Columns[10].Width = 19.14;
                wsRekapitulace.Cells.Columns[11].Width = 19.14;
                wsRekapitulace.Cells.Columns[12].Width = 20;
                wsRekapitulace.Cells.Columns[13].Width = 14.86;
                wsRekapitulace.Cells.Columns[14].Width = 12.43;
                wsRekapitulace.Cells.Columns[15].Width = 13.71;
                wsRekapitulace.Cells.Columns[16].Width = 16.14;
                wsRekapitulace.Cells.Columns[17].Width = 14.57;
                wsRekapitulace.Cells.Columns[18].Width = 20;
                wsRekapitulace.Cells.Columns[19].Width = 13.86;
                wsRekapitulace.Cells.Columns[20].Width = 16.29;
                wsRekapitulace.Cells.Columns[21].Width = 15;
                wsRekapitulace.Cells.Columns[22].Width = 16;
                wsRekapitulace.Cells.Columns[23].Width = 13;
                // Columns[24] is column Y, just right of the table.
                wsRekapitulace.Cells.Columns[24].Width = 16;

                // Row indices are zero-based: Rows[1] is sheet row 2 and Rows[12] is sheet row 13
                // (the column-number row).
                wsRekapitulace.Cells.Rows[1].Height = 40;
                // Rows[2] is sheet row 3, which holds the project name. Rows[3] to Rows[8] are the
                // summary rows 4–9.
                wsRekapitulace.Cells.Rows[2].Height = 31.50;
                wsRekapitulace.Cells.Rows[3].Height = 29.25;
                wsRekapitulace.Cells.Rows[4].Height = 29.25;
                wsRekapitulace.Cells.Rows[5].Height = 29.25;
                wsRekapitulace.Cells.Rows[6].Height = 29.25;
                wsRekapitulace.Cells.Rows[7].Height = 29.25;
                wsRekapitulace.Cells.Rows[8].Height = 30;
                // Rows[9] is sheet row 10, which gets no content and serves as a gap above the
                // category titles.
                wsRekapitulace.Cells.Rows[9].Height = 64.25;
                wsRekapitulace.Cells.Rows[10].Height = 64.25;
                // Rows[11] is heading row 12, whose titles wrap to as many as five lines.
                wsRekapitulace.Cells.Rows[11].Height = 64;
                wsRekapitulace.Cells.Rows[12].Height = 32;

                // Data rows start at sheet row 15. Row 14 is kept for the totals written after the
                // loop. The totals' SUM ranges use rad − 1, the last row written.
                int rad = 15;
                // Tables[2] is read by position. Each of its rows becomes one sheet row, using the
                // columns znacka, cesta and nazev_et plus ten amounts: the nula, jedna, dva, tri
                // and ctyri fields, each with a _kl and a _zap suffix.
                foreach (DataRow dataRow in dataSet.Tables[2].Rows)
                {                  
                    // ToString turns a DBNull into an empty string, so the text columns A–C do not
                    // throw on missing values. The amount columns below pass the raw value
                    // instead.
                    wsRekapitulace.Cells["A" + rad].PutValue(dataRow["znacka"].ToString());
                    wsRekapitulace.Cells["A" + rad].SetStyle(stylĎáblovéBuňky);

                    wsRekapitulace.Cells["B" + rad].PutValue(dataRow["cesta"].ToString());
                    wsRekapitulace.Cells["B" + rad].SetStyle(stylĎáblovéBuňky);

                    // Item name. Column C is the only item column set to wrap.
                    wsRekapitulace.Cells["C" + rad].PutValue(dataRow["nazev_et"].ToString());
                    // The shared style is set first, then wrap is switched on through a copy. This
                    // way the shared stylĎáblovéBuňky keeps IsTextWrapped off for columns A and B.
                    wsRekapitulace.Cells["C" + rad].SetStyle(stylĎáblovéBuňky, ctverecek);
                    var cellRow2 = wsRekapitulace.Cells["C" + rad].GetStyle();
                    cellRow2.IsTextWrapped = true;
                    wsRekapitulace.Cells["C" + rad].SetStyle(cellRow2, ctverecek);
                    // AutoFitRow is zero-based, so rad − 1 is the current sheet row. It runs after
                    // wrapping is on, so long names make the row taller.
                    wsRekapitulace.AutoFitRow(rad - 1);
                    // D collects all positive parts (categories 0–4) and E collects all negative
                    // parts, so F = D + E is the net change of the item.
                    wsRekapitulace.Cells["D" + rad].Formula = ("=G" + rad + "+J" + rad + "+N" + rad + "+R" + rad + "+V" + rad);
                    // Each formula in the row refers only to its own row and to D4. Only the
                    // row-14 SUM ranges depend on how many rows there are.
                    wsRekapitulace.Cells["D" + rad].SetStyle(stylĎáblovéBuňkyuText, ctverecek);

                    // E sums H, K, O, S and W, the five negative-part columns.
                    wsRekapitulace.Cells["E" + rad].Formula = ("=H" + rad + "+K" + rad + "+O" + rad + "+S" + rad + "+W" + rad);
                    wsRekapitulace.Cells["E" + rad].SetStyle(stylĎáblovéBuňkyuText, ctverecek);

                    // Example: D = 800 000 and E = −300 000 give F = 500 000.
                    wsRekapitulace.Cells["F" + rad].Formula = ("=D" + rad + "+E" + rad);
                    wsRekapitulace.Cells["F" + rad].SetStyle(stylĎáblovéBuňkyuText, ctverecek);

                    // These values are written as they come from the row. A DBNull leaves the cell
                    // empty, and the formulas then treat it as 0.
                    wsRekapitulace.Cells["G" + rad].PutValue(dataRow["nula_kl"]);
                    wsRekapitulace.Cells["G" + rad].SetStyle(stylĎáblovéBuňkyuText, ctverecek);
                    
                    // Category-0 negative part, taken from nula_zap.
                    wsRekapitulace.Cells["H" + rad].PutValue(dataRow["nula_zap"]);
                    wsRekapitulace.Cells["H" + rad].SetStyle(stylĎáblovéBuňkyuText, ctverecek);
                   
                    // Example: G = 500 000 and H = −200 000 give I = 300 000.
                    wsRekapitulace.Cells["I" + rad].Formula = ("=G" + rad + "+H" + rad);
                    wsRekapitulace.Cells["I" + rad].SetStyle(stylĎáblovéBuňkyuText, ctverecek);
                    // Fill colour is added on top of the base style afterwards. Setting the base
                    // style again after this line would remove the colour.
                    var barvaI = wsRekapitulace.Cells["I" + rad].GetStyle();
                    barvaI.ForegroundColor = barvaBuňkyRůžová;
                    wsRekapitulace.Cells["I" + rad].SetStyle(barvaI, false);

                    // The category-1 parts go to J and K. L and M are formulas built from them.
                    wsRekapitulace.Cells["J" + rad].PutValue(dataRow["jedna_kl"]);
                    wsRekapitulace.Cells["J" + rad].SetStyle(stylĎáblovéBuňkyuText, ctverecek);

                    wsRekapitulace.Cells["K" + rad].PutValue(dataRow["jedna_zap"]);
                    wsRekapitulace.Cells["K" + rad].SetStyle(stylĎáblovéBuňkyuText, ctverecek);
                    
                    // Share of this item's absolute category-1 changes in the contract price. The
                    // guard shows 0 instead of #DIV/0! when D4 is 0. Example: M = 1 500 000 and D4
                    // = 10 000 000 give 0.15, shown as 15.00 %.
                    wsRekapitulace.Cells["L" + rad].Formula = ("=IF(D4 = 0, 0, (M" + rad + " / D4))");
                    wsRekapitulace.Cells["L" + rad].SetStyle(stylĎáblovéBuňkyuTextprocenta, ctverecek);
                    
                    // Example: J = 250 000 and K = −50 000 give M = 300 000. L then divides this
                    // by D4.
                    wsRekapitulace.Cells["M" + rad].Formula =("=ABS(K" + rad + ")+J" + rad);
                    wsRekapitulace.Cells["M" + rad].SetStyle(stylĎáblovéBuňkyuText, ctverecek);

                    // The category-2 parts go to N and O.
                    wsRekapitulace.Cells["N" + rad].PutValue(dataRow["dva_kl"]);
                    wsRekapitulace.Cells["N" + rad].SetStyle(stylĎáblovéBuňkyuText, ctverecek);

                    // O gets its value here, but its style is set only after L and M are coloured.
                    // The value stays in the cell whenever the style is applied.
                    wsRekapitulace.Cells["O" + rad].PutValue(dataRow["dva_zap"]);
                    // Colours L and M here, after both have their base style. The per-row green
                    // fill depends on that order.
                    var barvaL = wsRekapitulace.Cells["L" + rad].GetStyle();
                    barvaL.ForegroundColor = barvaBuňkyZelená;
                    wsRekapitulace.Cells["L" + rad].SetStyle(barvaL, false);

                    var barvaM = wsRekapitulace.Cells["M" + rad].GetStyle();
                    barvaM.ForegroundColor = barvaBuňkyZelená;
                    wsRekapitulace.Cells["M" + rad].SetStyle(barvaM, false);
                    // O gets its base style only now. Because of that, the orange fill for O comes
                    // from the loop over rows 11–14 only when that range covers it, so O data rows
                    // stay uncoloured.
                    wsRekapitulace.Cells["O" + rad].SetStyle(stylĎáblovéBuňkyuText, ctverecek);
                    
                    // Signed category-2 sum. Example: N = 400 000 and O = −100 000 give P = 300
                    // 000 and Q = 500 000.
                    wsRekapitulace.Cells["P" + rad].Formula = ( "=O" + rad + "+N" + rad);
                    wsRekapitulace.Cells["P" + rad].SetStyle(stylĎáblovéBuňkyuText, ctverecek);
                    // The orange on P and Q matches the N–Q block colour used in rows 11–14 and in
                    // P5:S5.
                    var barvaP = wsRekapitulace.Cells["P" + rad].GetStyle();
                    barvaP.ForegroundColor = barvaBuňkyOranžová;
                    wsRekapitulace.Cells["P" + rad].SetStyle(barvaP, false);
                    
                    // Q, like M and U, adds ABS of the negative column to the positive one: this
                    // is the absolute volume of change for the category.
                    wsRekapitulace.Cells["Q" + rad].Formula = ("=ABS(O" + rad + ")+N" + rad);
                    wsRekapitulace.Cells["Q" + rad].SetStyle(stylĎáblovéBuňkyuText, ctverecek);
                    var barvaQ = wsRekapitulace.Cells["Q" + rad].GetStyle();
                    barvaQ.ForegroundColor = barvaBuňkyOranžová;
                    wsRekapitulace.Cells["Q" + rad].SetStyle(barvaQ, false);
                    
                    // The category-3 parts go to R and S.
                    wsRekapitulace.Cells["R" + rad].PutValue(dataRow["tri_kl"]);
                    wsRekapitulace.Cells["R" + rad].SetStyle(stylĎáblovéBuňkyuText, ctverecek);

                    wsRekapitulace.Cells["S" + rad].PutValue(dataRow["tri_zap"]);
                    wsRekapitulace.Cells["S" + rad].SetStyle(stylĎáblovéBuňkyuText, ctverecek);
                    
                    // Signed category-3 sum, shown yellow and bold, like U.
                    wsRekapitulace.Cells["T" + rad].Formula = ("=S" + rad + "+R" + rad);
                    wsRekapitulace.Cells["T" + rad].SetStyle(stylĎáblovéBuňkyuText, ctverecek);
                    var barvaT = wsRekapitulace.Cells["T" + rad].GetStyle();
                    barvaT.ForegroundColor = barvaBuňkyŽlutáNormální;
                    // Bold is added only for the sum columns T, U and X. The base style is not
                    // bold.
                    barvaT.Font.IsBold = true;
                    wsRekapitulace.Cells["T" + rad].SetStyle(barvaT, false);
                    
                    // Absolute category-3 volume. Its total, U14, feeds the ratio in S4.
                    wsRekapitulace.Cells["U" + rad].Formula = ("=ABS(S" + rad + ")+R" + rad);
                    wsRekapitulace.Cells["U" + rad].SetStyle(stylĎáblovéBuňkyuText, ctverecek);
                    var barvaU = wsRekapitulace.Cells["U" + rad].GetStyle();
                    barvaU.ForegroundColor = barvaBuňkyŽlutáNormální;
                    barvaU.Font.IsBold = true;
                    wsRekapitulace.Cells["U" + rad].SetStyle(barvaU, false);
                    
                    // The category-4 parts go to V and W, followed only by the signed sum X.
                    wsRekapitulace.Cells["V" + rad].PutValue(dataRow["ctyri_kl"]);
                    wsRekapitulace.Cells["V" + rad].SetStyle(stylĎáblovéBuňkyuText, ctverecek);

                    wsRekapitulace.Cells["W" + rad].PutValue( dataRow["ctyri_zap"]);
                    wsRekapitulace.Cells["W" + rad].SetStyle(stylĎáblovéBuňkyuText, ctverecek);
                    
                    // Grey and bold, matching the V–X block colour.
                    wsRekapitulace.Cells["X" + rad].Formula =("=V"+ rad  + "+W" + rad);
                    wsRekapitulace.Cells["X" + rad].SetStyle(stylĎáblovéBuňkyuText, ctverecek);
                    var barvaX = wsRekapitulace.Cells["X" + rad].GetStyle();
                    barvaX.ForegroundColor = barvaBuňkyŠedáSvětlá;
                    barvaX.Font.IsBold = true;
                    wsRekapitulace.Cells["X" + rad].SetStyle(barvaX, false);
                    
                    // rad moves on only after the whole row is written. Example: three item rows
                    // fill sheet rows 15, 16 and 17 and leave rad at 18. The totals then sum
                    // 15:17, and the note lands in row 20.
                    rad = rad + 1;
                }
                // Runs after the loop so column B fits the longest "cesta" value. This replaces
                // the width 13 set earlier.
                wsRekapitulace.AutoFitColumn(1);

                // The note goes two rows below the last item, leaving one blank row.
                int poslednirad = rad + 2;
                // Note label in column A. Only its font changes, through a copy of the style the
                // cell already has.
                wsRekapitulace.Cells["A" + poslednirad].PutValue("Poznámka:");
                var cellPoznámka = wsRekapitulace.Cells["A" + poslednirad].GetStyle();
                cellPoznámka.Font.IsBold = true;
                cellPoznámka.Font.Size = 12;
                wsRekapitulace.Cells["A" + poslednirad].SetStyle(cellPoznámka, false);

                // The note text starts in column C, in bold 10 pt and without wrapping.
                wsRekapitulace.Cells["C" + poslednirad].PutValue("Formulář má informativní charakter a zobrazuje stav k datu předložení Evidenčního listu Změny stavby ke schválení");
                var cellPoznámka2 = wsRekapitulace.Cells["C" + poslednirad].GetStyle();
                cellPoznámka2.Font.IsBold = true;
                cellPoznámka2.Font.Size = 10;
                wsRekapitulace.Cells["C" + poslednirad].SetStyle(cellPoznámka2, false);

                // Row 14 is written only now, after the loop, because its SUM ranges need the
                // final value of rad.
                wsRekapitulace.Cells["A14"].SetStyle(stylĎáblovéBuňky);
                wsRekapitulace.Cells["B14"].SetStyle(stylĎáblovéBuňky);
                // Total label, right-aligned so that it sits next to the totals that start in D14.
                wsRekapitulace.Cells["C14"].PutValue("celkem");
                wsRekapitulace.Cells["C14"].SetStyle(stylĎáblovéBuňky);
                var cell = wsRekapitulace.Cells["C14"].GetStyle();
                cell.Font.IsBold = true;
                cell.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                // Re-applies the copy with bold text and right alignment on top of the base style
                // set two lines earlier.
                wsRekapitulace.Cells["C14"].SetStyle(cell, true);
                // Totals sit above the items in row 14 and sum rows 15 to rad − 1. Adding rows
                // between 14 and the items, or moving the start row from 15, means changing both
                // this range and the loop start.
                wsRekapitulace.Cells["D14"].Formula = "=SUM(D15:D" + (rad - 1) + ")";
                wsRekapitulace.Cells["D14"].SetStyle(stylĎáblovéBuňkyuText, ctverecek);
                wsRekapitulace.Cells["E14"].Formula = "=SUM(E15:E" + (rad - 1) + ")";
                wsRekapitulace.Cells["E14"].SetStyle(stylĎáblovéBuňkyuText, ctverecek);
                // Adding the two totals gives the same result as summing column F, because every F
                // row is D + E.
                wsRekapitulace.Cells["F14"].Formula = "=D14+E14";
                wsRekapitulace.Cells["F14"].SetStyle(stylĎáblovéBuňkyuText, ctverecek);

                wsRekapitulace.Cells["G14"].Formula = "=SUM(G15:G" + (rad - 1) + ")";
                wsRekapitulace.Cells["G14"].SetStyle(stylĎáblovéBuňkyuText, ctverecek);
                wsRekapitulace.Cells["H14"].Formula = "=SUM(H15:H" + (rad - 1) + ")";
                wsRekapitulace.Cells["H14"].SetStyle(stylĎáblovéBuňkyuText, ctverecek);
                wsRekapitulace.Cells["I14"].Formula = "=H14+G14";
                wsRekapitulace.Cells["I14"].SetStyle(stylĎáblovéBuňkyuText, ctverecek);

                wsRekapitulace.Cells["J14"].Formula = "=SUM(J15:J" + (rad - 1) + ")";
                wsRekapitulace.Cells["J14"].SetStyle(stylĎáblovéBuňkyuText, ctverecek);
                wsRekapitulace.Cells["K14"].Formula = "=SUM(K15:K" + (rad - 1) + ")";
                wsRekapitulace.Cells["K14"].SetStyle(stylĎáblovéBuňkyuText, ctverecek);
                // Row 14 computes M from the totals (J14 + |K14|), not as SUM of column M. Both
                // give the same result only while every K value is zero or negative.
                wsRekapitulace.Cells["M14"].Formula = "=J14+ABS(K14)";
                wsRekapitulace.Cells["M14"].SetStyle(stylĎáblovéBuňkyuText, ctverecek);
                // Same guarded ratio as in the rows, applied to the total.
                wsRekapitulace.Cells["L14"].Formula = "= IF(D4=0,0, (M14/D4))";
                wsRekapitulace.Cells["L14"].SetStyle(stylĎáblovéBuňkyuTextprocenta, ctverecek);

                // Category-2 totals. P14 = O14 + N14 equals the sum of column P, because P is
                // additive.
                wsRekapitulace.Cells["N14"].Formula = ("=SUM(N15:N" + (rad - 1) + ")");
                wsRekapitulace.Cells["N14"].SetStyle(stylĎáblovéBuňkyuText, ctverecek);
                wsRekapitulace.Cells["O14"].Formula = ("=SUM(O15:O" + (rad - 1) + ")");
                wsRekapitulace.Cells["O14"].SetStyle(stylĎáblovéBuňkyuText, ctverecek);
                wsRekapitulace.Cells["P14"].Formula = "=O14+N14";
                wsRekapitulace.Cells["P14"].SetStyle(stylĎáblovéBuňkyuText, ctverecek);
                // Q14 is built from the totals in the same way as M14.
                wsRekapitulace.Cells["Q14"].Formula = "=ABS(O14)+N14";
                wsRekapitulace.Cells["Q14"].SetStyle(stylĎáblovéBuňkyuText, ctverecek);

                // The category-3 totals follow the category-2 pattern, and U14 feeds S4.
                wsRekapitulace.Cells["R14"].Formula = ("=SUM(R15:R" + (rad - 1) + ")");
                wsRekapitulace.Cells["R14"].SetStyle(stylĎáblovéBuňkyuText, ctverecek);
                wsRekapitulace.Cells["S14"].Formula = ("=SUM(S15:S" + (rad - 1) + ")");
                wsRekapitulace.Cells["S14"].SetStyle(stylĎáblovéBuňkyuText, ctverecek);
                wsRekapitulace.Cells["T14"].Formula = "=S14+R14";
                wsRekapitulace.Cells["T14"].SetStyle(stylĎáblovéBuňkyuText, ctverecek);
                wsRekapitulace.Cells["U14"].Formula = "=ABS(S14)+R14";
                wsRekapitulace.Cells["U14"].SetStyle(stylĎáblovéBuňkyuText, ctverecek);

                // Category-4 totals. X14 feeds the ratio in X4.
                wsRekapitulace.Cells["V14"].Formula = ("=SUM(V15:V" + (rad - 1) + ")");
                wsRekapitulace.Cells["V14"].SetStyle(stylĎáblovéBuňkyuText, ctverecek);
                wsRekapitulace.Cells["W14"].Formula = ("=SUM(W15:W" + (rad - 1) + ")");
                wsRekapitulace.Cells["W14"].SetStyle(stylĎáblovéBuňkyuText, ctverecek);
                wsRekapitulace.Cells["X14"].Formula = "= W14+V14";
                wsRekapitulace.Cells["X14"].SetStyle(stylĎáblovéBuňkyuText, ctverecek);

                //NAPOCTY

                wsRekapitulace.Cells["D5"].Formula = "= D4+D14+E14";
                // Shows the current amount as a ratio of the original. In the example above, 1.05
                // shows as 105.00 %. Shows 0 when D4 is 0.
                wsRekapitulace.Cells["D6"].Formula = ("= IF(D4=0,0,  D5/D4)");

                // Net category-0 change relative to the contract price.
                wsRekapitulace.Cells["I4"].Formula = "= IF(D4=0,0,  I14/D4)";
                // Example: M14 = 1 200 000 and D4 = 10 000 000 give 0.12, shown as 12.00 % against
                // the 15 % limit named in K4. The same M14 leaves M6 at 148 024 000.
                wsRekapitulace.Cells["M4"].Formula = "= IF(D4=0,0,  M14/D4)";

                // Repeats M14 in the Kč style, next to the K5 limit label.
                wsRekapitulace.Cells["M5"].Formula = "= M14";
                // Remaining headroom below the fixed amount from the K5 label. It becomes negative
                // once M14 exceeds that amount.
                wsRekapitulace.Cells["M6"].Formula = "= 149224000-M14";

                // S4 uses the absolute volume of category 3 (U14) and S5 uses that of category 2
                // (Q14), each divided by D4.
                wsRekapitulace.Cells["S4"].Formula = "= IF(D4=0,0,  U14/D4)";
                // Example: Q14 = 600 000 and D4 = 10 000 000 give 6.00 %.
                wsRekapitulace.Cells["S5"].Formula = "= IF(D4=0,0,  Q14/D4)";
                // The 50 % threshold as an amount. S9 below is the 30 % threshold, also computed
                // from D4.
                wsRekapitulace.Cells["S6"].Formula = ("= D4*0.5");

                // The signed sum of categories 2 and 3. S8 compares it with D4, to be read against
                // the 30 % limit in S9.
                wsRekapitulace.Cells["S7"].Formula = "= P14+T14";
                // Example: P14 = 300 000 and T14 = −100 000 make S7 = 200 000. With D4 = 10 000
                // 000, S8 shows 2.00 % and S9 holds 3 000 000.
                wsRekapitulace.Cells["S8"].Formula = ("= IF(D4=0,0,  S7/D4)");
                wsRekapitulace.Cells["S9"].Formula = ("= D4*0.3");

                // Uses X14, the signed category-4 sum, because this category has no
                // absolute-volume column.
                wsRekapitulace.Cells["X4"].Formula = "= IF(D4=0,0,  X14/D4)";

                // X4:X5 is styled as a whole and then merged into one cell over rows 4–5. X4
                // carries the category-4 ratio.
                wsRekapitulace.Cells.CreateRange("X4", "X5").ApplyStyle(stylZelenáSklonuText, ctverecek);
                // Zero-based row 3 and column 23 (X), two rows by one column: the same block as
                // the X4:X5 range above.
                wsRekapitulace.Cells.Merge(3, 23, 2, 1);


                // Styles are set after the formulas. SetStyle does not touch the formula, so the
                // two orders give the same result, but the percentage style must stay on ratio
                // cells and the Kč style on amount cells.
                wsRekapitulace.Cells["S4"].SetStyle(stylZelenáSklon50, ctverecek);
                wsRekapitulace.Cells["S5"].SetStyle(stylZelenáSklon50, ctverecek);
                wsRekapitulace.Cells["S6"].SetStyle(stylPoložkyZBVuNapocty, ctverecek);
                wsRekapitulace.Cells["S7"].SetStyle(stylPoložkyZBVuNapocty, ctverecek);
                wsRekapitulace.Cells["S8"].SetStyle(stylZelenáSklon50, ctverecek);
                wsRekapitulace.Cells["S9"].SetStyle(stylPoložkyZBVuNapocty, ctverecek);


                // Example: D4 = 10 000 000, D14 = 700 000 and E14 = −200 000 make D5 = 10 500 000,
                // shown in the Kč style. D6 next gets the percent style.
                wsRekapitulace.Cells["D5"].SetStyle(stylPoložkyZBVuNapocty, ctverecek);
                wsRekapitulace.Cells["D6"].SetStyle(stylZelenáSklon50, ctverecek);

                // I4 gets its percent style here, and its pink fill further down.
                wsRekapitulace.Cells["I4"].SetStyle(stylZelenáSklon50, ctverecek);


                // K4–K6 are the left cells of merged label blocks. Their style is replaced here
                // and then recoloured further down.
                wsRekapitulace.Cells["K4"].SetStyle(stylZelenáSklonuText);
                // Re-applies the label style to K5, which the range call before its merge already
                // set. The copy on the next lines then adds the percent format.
                wsRekapitulace.Cells["K5"].SetStyle(stylZelenáSklonuText);
                // Adds the percent number format on top of the label style. Nothing is computed in
                // this cell: it holds label text.
                var cell2 = wsRekapitulace.Cells["K5"].GetStyle();
                cell2.Number = 10;
                wsRekapitulace.Cells["K5"].SetStyle(cell2, true);

                wsRekapitulace.Cells["K6"].SetStyle(stylZelenáSklonuText);


                // M4 is a ratio, while M5 and M6 are amounts.
                wsRekapitulace.Cells["M4"].SetStyle(stylZelenáSklon50, ctverecek);
                wsRekapitulace.Cells["M5"].SetStyle(stylPoložkyZBVuNapocty, ctverecek);
                wsRekapitulace.Cells["M6"].SetStyle(stylPoložkyZBVuNapocty, ctverecek);



                // X4 is the top-left cell of the merged X4:X5 block. This percent style replaces
                // the label style it got from the range call.
                wsRekapitulace.Cells["X4"].SetStyle(stylZelenáSklon50, ctverecek);
                // Q4, Q5 and Q6 lie inside the merged P:R label blocks. These calls format the
                // middle part of each block, not a separate value cell; the text stays in P.
                wsRekapitulace.Cells["Q4"].SetStyle(stylZelenáSklonuText);
                var cell3 = wsRekapitulace.Cells["Q4"].GetStyle();
                cell3.Number = 10;
                wsRekapitulace.Cells["Q4"].SetStyle(cell3, true);

                wsRekapitulace.Cells["Q5"].SetStyle(stylZelenáSklonuText);
                var cell4 = wsRekapitulace.Cells["Q5"].GetStyle();
                cell4.Number = 10;
                wsRekapitulace.Cells["Q5"].SetStyle(cell4, true);

                wsRekapitulace.Cells["Q6"].SetStyle(stylZelenáSklonuText);

                // W4 and W5 lie inside the merged V4:W5 label block. As with Q4–Q6, these calls
                // format part of the block, not a separate value cell.
                wsRekapitulace.Cells["W4"].SetStyle(stylZelenáSklonuText);
                var cell5 = wsRekapitulace.Cells["W4"].GetStyle();
                cell5.Number = 10;
                wsRekapitulace.Cells["W4"].SetStyle(cell5, true);

                wsRekapitulace.Cells["W5"].SetStyle(stylZelenáSklonuText);


                ////// NASTAVIT, BARVY, BORDERY

                //2 bordery
                var cellA4 = wsRekapitulace.Cells["A4"].GetStyle();
                // Adds only a top border to A4 and B4, on top of what they already have.
                // GetStyle/SetStyle keeps the rest of their formatting.
                cellA4.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
                wsRekapitulace.Cells["A4"].SetStyle(cellA4, true);

                var cellB4 = wsRekapitulace.Cells["B4"].GetStyle();
                cellB4.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
                wsRekapitulace.Cells["B4"].SetStyle(cellB4, true);


                // The summary cells are recoloured to match the column group below them. This must
                // run after the styles above, which would otherwise replace the fill.
                var cellG4 = wsRekapitulace.Cells["G4"].GetStyle();
                // G4 and H4 form the merged label and I4 holds the value. All three take the pink
                // of columns G–I.
                cellG4.ForegroundColor = barvaBuňkyRůžová;
                wsRekapitulace.Cells["G4"].SetStyle(cellG4, true);

                var cellH4 = wsRekapitulace.Cells["H4"].GetStyle();
                cellH4.ForegroundColor = barvaBuňkyRůžová;
                wsRekapitulace.Cells["H4"].SetStyle(cellH4, true);

                var cellI4 = wsRekapitulace.Cells["I4"].GetStyle();
                cellI4.ForegroundColor = barvaBuňkyRůžová;
                wsRekapitulace.Cells["I4"].SetStyle(cellI4, true);


                // K4 to M6 is the nine-cell summary block for category 1, with labels in K:L and
                // values in M, all green like J–M.
                var cellK4 = wsRekapitulace.Cells["K4"].GetStyle();
                cellK4.ForegroundColor = barvaBuňkyZelená;
                wsRekapitulace.Cells["K4"].SetStyle(cellK4, true);

                var cellL4 = wsRekapitulace.Cells["L4"].GetStyle();
                cellL4.ForegroundColor = barvaBuňkyZelená;
                wsRekapitulace.Cells["L4"].SetStyle(cellL4, true);

                var cellM4 = wsRekapitulace.Cells["M4"].GetStyle();
                cellM4.ForegroundColor = barvaBuňkyZelená;
                wsRekapitulace.Cells["M4"].SetStyle(cellM4, true);


                var cellK5 = wsRekapitulace.Cells["K5"].GetStyle();
                cellK5.ForegroundColor = barvaBuňkyZelená;
                wsRekapitulace.Cells["K5"].SetStyle(cellK5, true);

                var cellL5 = wsRekapitulace.Cells["L5"].GetStyle();
                cellL5.ForegroundColor = barvaBuňkyZelená;
                wsRekapitulace.Cells["L5"].SetStyle(cellL5, true);

                var cellM5 = wsRekapitulace.Cells["M5"].GetStyle();
                cellM5.ForegroundColor = barvaBuňkyZelená;
                wsRekapitulace.Cells["M5"].SetStyle(cellM5, true);

                var cellK6 = wsRekapitulace.Cells["K6"].GetStyle();
                cellK6.ForegroundColor = barvaBuňkyZelená;
                wsRekapitulace.Cells["K6"].SetStyle(cellK6, true);

                var cellL6 = wsRekapitulace.Cells["L6"].GetStyle();
                cellL6.ForegroundColor = barvaBuňkyZelená;
                wsRekapitulace.Cells["L6"].SetStyle(cellL6, true);

                var cellM6 = wsRekapitulace.Cells["M6"].GetStyle();
                cellM6.ForegroundColor = barvaBuňkyZelená;
                wsRekapitulace.Cells["M6"].SetStyle(cellM6, true);


                // Row 4 of the P:S block pairs with S4 = U14/D4, a category-3 figure, so it takes
                // the yellow used for R–U.
                var cellP4 = wsRekapitulace.Cells["P4"].GetStyle();
                cellP4.ForegroundColor = barvaBuňkyŽlutáNormální;
                wsRekapitulace.Cells["P4"].SetStyle(cellP4, true);

                var cellQ4 = wsRekapitulace.Cells["Q4"].GetStyle();
                cellQ4.ForegroundColor = barvaBuňkyŽlutáNormální;
                wsRekapitulace.Cells["Q4"].SetStyle(cellQ4, true);

                var cellR4 = wsRekapitulace.Cells["R4"].GetStyle();
                cellR4.ForegroundColor = barvaBuňkyŽlutáNormální;
                wsRekapitulace.Cells["R4"].SetStyle(cellR4, true);

                var cellS4 = wsRekapitulace.Cells["S4"].GetStyle();
                cellS4.ForegroundColor = barvaBuňkyŽlutáNormální;
                wsRekapitulace.Cells["S4"].SetStyle(cellS4, true);


                // Row 5 pairs with S5 = Q14/D4, a category-2 figure, so it takes the orange of
                // N–Q.
                var cellP5 = wsRekapitulace.Cells["P5"].GetStyle();
                cellP5.ForegroundColor = barvaBuňkyOranžová;
                wsRekapitulace.Cells["P5"].SetStyle(cellP5, true);

                var cellQ5 = wsRekapitulace.Cells["Q5"].GetStyle();
                cellQ5.ForegroundColor = barvaBuňkyOranžová;
                wsRekapitulace.Cells["Q5"].SetStyle(cellQ5, true);

                var cellR5 = wsRekapitulace.Cells["R5"].GetStyle();
                cellR5.ForegroundColor = barvaBuňkyOranžová;
                wsRekapitulace.Cells["R5"].SetStyle(cellR5, true);

                var cellS5 = wsRekapitulace.Cells["S5"].GetStyle();
                cellS5.ForegroundColor = barvaBuňkyOranžová;
                wsRekapitulace.Cells["S5"].SetStyle(cellS5, true);


                // V4, W4 and X4 take the grey of V–X. Row 5 of the V and X blocks is not
                // recoloured here.
                var cellV4 = wsRekapitulace.Cells["V4"].GetStyle();
                cellV4.ForegroundColor = barvaBuňkyŠedáSvětlá;
                wsRekapitulace.Cells["V4"].SetStyle(cellV4, true);

                var cellW4 = wsRekapitulace.Cells["W4"].GetStyle();
                cellW4.ForegroundColor = barvaBuňkyŠedáSvětlá;
                wsRekapitulace.Cells["W4"].SetStyle(cellW4, true);

                var cellX4 = wsRekapitulace.Cells["X4"].GetStyle();
                cellX4.ForegroundColor = barvaBuňkyŠedáSvětlá;
                wsRekapitulace.Cells["X4"].SetStyle(cellX4, true);

                //cycly jednotlive

                for (int i = 11; i < 15; i++)
                {
                    // Rows 11–14 of G–I (category title, headings, column numbers and totals) get
                    // pink fill on a copy of each cell's current style, so fonts, borders and
                    // formats from earlier passes stay. In the item rows, colours are set only on
                    // I, L, M, P, Q, T, U and X inside the loop.
                    var cellJ = wsRekapitulace.Cells["G" + i + ""].GetStyle();
                    cellJ.ForegroundColor = barvaBuňkyRůžová;
                    wsRekapitulace.Cells["G" + i + ""].SetStyle(cellJ, ctverecek);

                    var cellK = wsRekapitulace.Cells["H" + i + ""].GetStyle();
                    cellK.ForegroundColor = barvaBuňkyRůžová;
                    wsRekapitulace.Cells["H" + i + ""].SetStyle(cellK, ctverecek);

                    var cellL = wsRekapitulace.Cells["I" + i + ""].GetStyle();
                    cellL.ForegroundColor = barvaBuňkyRůžová;
                    wsRekapitulace.Cells["I" + i + ""].SetStyle(cellL, ctverecek);

                }

                // Green fill for the category-1 block J–M.
                for (int i = 11; i < 15; i++)
                {
                    // The same pass for category 1, columns J–M, in green.
                    var cellN = wsRekapitulace.Cells["J" + i + ""].GetStyle();
                    cellN.ForegroundColor = barvaBuňkyZelená;
                    wsRekapitulace.Cells["J" + i + ""].SetStyle(cellN, ctverecek);

                    var cellO = wsRekapitulace.Cells["K" + i + ""].GetStyle();
                    cellO.ForegroundColor = barvaBuňkyZelená;
                    wsRekapitulace.Cells["K" + i + ""].SetStyle(cellO, ctverecek);

                    var cellP = wsRekapitulace.Cells["L" + i + ""].GetStyle();
                    cellP.ForegroundColor = barvaBuňkyZelená;
                    wsRekapitulace.Cells["L" + i + ""].SetStyle(cellP, ctverecek);

                    var cellQ = wsRekapitulace.Cells["M" + i + ""].GetStyle();
                    cellQ.ForegroundColor = barvaBuňkyZelená;
                    wsRekapitulace.Cells["M" + i + ""].SetStyle(cellQ, ctverecek);

                }
                // Orange fill for the category-2 block N–Q.
                for (int i = 11; i < 15; i++)
                {
                    // The same pass for category 2, columns N–Q, in orange. Rows 11–14 of column O
                    // get their fill here.
                    var cellS = wsRekapitulace.Cells["N" + i + ""].GetStyle();
                    cellS.ForegroundColor = barvaBuňkyOranžová;
                    wsRekapitulace.Cells["N" + i + ""].SetStyle(cellS, ctverecek);

                    var cellT = wsRekapitulace.Cells["O" + i + ""].GetStyle();
                    cellT.ForegroundColor = barvaBuňkyOranžová;
                    wsRekapitulace.Cells["O" + i + ""].SetStyle(cellT, ctverecek);

                    var cellU = wsRekapitulace.Cells["P" + i + ""].GetStyle();
                    cellU.ForegroundColor = barvaBuňkyOranžová;
                    wsRekapitulace.Cells["P" + i + ""].SetStyle(cellU, ctverecek);

                    var cellV = wsRekapitulace.Cells["Q" + i + ""].GetStyle();
                    cellV.ForegroundColor = barvaBuňkyOranžová;
                    wsRekapitulace.Cells["Q" + i + ""].SetStyle(cellV, ctverecek);
                }

                // Yellow fill for the category-3 block R–U.
                for (int i = 11; i < 15; i++)
                {
                    // The same pass for category 3, columns R–U, in yellow.
                    var cellW = wsRekapitulace.Cells["R" + i + ""].GetStyle();
                    cellW.ForegroundColor = barvaBuňkyŽlutáNormální;
                    wsRekapitulace.Cells["R" + i + ""].SetStyle(cellW, ctverecek);

                    var cellX = wsRekapitulace.Cells["S" + i + ""].GetStyle();
                    cellX.ForegroundColor = barvaBuňkyŽlutáNormální;
                    wsRekapitulace.Cells["S" + i + ""].SetStyle(cellX, ctverecek);

                    var cellY = wsRekapitulace.Cells["T" + i + ""].GetStyle();
                    cellY.ForegroundColor = barvaBuňkyŽlutáNormální;
                    wsRekapitulace.Cells["T" + i + ""].SetStyle(cellY, ctverecek);

                    var cellZ = wsRekapitulace.Cells["U" + i + ""].GetStyle();
                    cellZ.ForegroundColor = barvaBuňkyŽlutáNormální;
                    wsRekapitulace.Cells["U" + i + ""].SetStyle(cellZ, ctverecek);
                }

                // Grey fill for the category-4 block V–X.
                for (int i = 11; i < 15; i++)
                {
                    // The same pass for category 4, columns V–X, in grey. This is the last style
                    // change the method makes.
                    var cellAA = wsRekapitulace.Cells["V" + i + ""].GetStyle();
                    cellAA.ForegroundColor = barvaBuňkyŠedáSvětlá;
                    wsRekapitulace.Cells["V" + i + ""].SetStyle(cellAA, ctverecek);

                    var cellAB = wsRekapitulace.Cells["W" + i + ""].GetStyle();
                    cellAB.ForegroundColor = barvaBuňkyŠedáSvětlá;
                    wsRekapitulace.Cells["W" + i + ""].SetStyle(cellAB, ctverecek);

                    var cellAC = wsRekapitulace.Cells["X" + i + ""].GetStyle();
                    cellAC.ForegroundColor = barvaBuňkyŠedáSvětlá;
                    wsRekapitulace.Cells["X" + i + ""].SetStyle(cellAC, ctverecek);
                }
            }
    }

}
