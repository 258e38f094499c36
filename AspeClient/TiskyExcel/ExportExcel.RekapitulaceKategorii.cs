/*
 * Builds the "Rekapitulace kategorií položek" sheet of the Aspose workbook from a DataSet. The top
 * of the sheet is a gray heading band with the logo, the company and the construction name. Below
 * it is a table of categories with NC and OC amounts. The Zakazka table supplies the decimal
 * places and the construction label, and Utvar supplies the company name. SUMKategorie gives one
 * row per category, while SUMBezKat and SUMVsechny give the uncategorised and grand totals, and
 * each of these except SUMKategorie is read only from its first row. The row counter radek moves
 * down as each block is written; the shared field radek2 keeps the header row so the subtotal
 * formula can locate the category rows, and the sheet is kept in the shared field wsRekapitulace.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Aspose.Cells;
using AspeShared;

namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {
        // AsposeBook, wsRekapitulace, radek2 and Stavba are the fields of ExportExcel.HistorieCerpani1.cs (QuareNia/TiskyExcel)

        #region RekapitulacePod317
        /// <summary>
        /// Datové sestavy pro rekapitulace s NC a Celkem
        /// </summary>
        /// <param name="dataSet">DataSet s definicí vazeb a načtenými tabulkami</param>
        private void Rekapitulace317(DataSet dataSet)
        {
            // formát pro buňky celkové ceny
            string formatCeny = "### ### ### ##0";
            // The number of decimal places for total prices comes from the first Zakazka row.
            // Values 1 to 6 pick a format with that many zeros after the point, so 2 gives "###
            // ### ### ##0.00". Any other value, including 0, keeps the integer format above.
            int pocDesetinnychMist = System.Convert.ToInt32(
            dataSet.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr"]);

            if (pocDesetinnychMist == 1)
                formatCeny = "### ### ### ##0.0";

            if (pocDesetinnychMist == 2)
                formatCeny = "### ### ### ##0.00";

            if (pocDesetinnychMist == 3)
                formatCeny = "### ### ### ##0.000";

            if (pocDesetinnychMist == 4)
                formatCeny = "### ### ### ##0.0000";

            if (pocDesetinnychMist == 5)
                formatCeny = "### ### ### ##0.00000";

            if (pocDesetinnychMist == 6)
                formatCeny = "### ### ### ##0.000000";

            // Each style below is built once and reused for many cells. Every one except the table
            // header style uses the same gray fill 217,217,217 as the heading band.
            Style StyleStavba = new Style();
            StyleStavba.Font.Size = 9;
            StyleStavba.Font.IsBold = true;
            StyleStavba.HorizontalAlignment = TextAlignmentType.Left;
            StyleStavba.Font.Name = "Arial";
            StyleStavba.Pattern = BackgroundType.Solid;
            StyleStavba.ForegroundColor = Color.FromArgb(217, 217, 217);
            StyleStavba.VerticalAlignment = TextAlignmentType.Center;

            Style StyleNadpis = new Style();
            StyleNadpis.Font.Size = 16;
            StyleNadpis.Font.IsBold = true;
            StyleNadpis.HorizontalAlignment = TextAlignmentType.Left;
            StyleNadpis.Font.Name = "Arial";
            StyleNadpis.Pattern = BackgroundType.Solid;
            StyleNadpis.VerticalAlignment = TextAlignmentType.Center;
            StyleNadpis.ForegroundColor = Color.FromArgb(217, 217, 217);

            Style StyleNadpisStavba = new Style();
            StyleNadpisStavba.Font.Size = 12;
            StyleNadpisStavba.Font.IsBold = true;
            StyleNadpisStavba.HorizontalAlignment = TextAlignmentType.Left;
            StyleNadpisStavba.Font.Name = "Arial";
            StyleNadpisStavba.IsTextWrapped = true;
            StyleNadpisStavba.VerticalAlignment = TextAlignmentType.Center;
            StyleNadpisStavba.Pattern = BackgroundType.Solid;
            StyleNadpisStavba.ForegroundColor = Color.FromArgb(217, 217, 217);

            Style StyleSumTabulky = new Style();
            StyleSumTabulky.Font.Size = 11;
            StyleSumTabulky.Pattern = BackgroundType.Solid;
            StyleSumTabulky.ForegroundColor = Color.FromArgb(217, 217, 217);
            StyleSumTabulky.HorizontalAlignment = TextAlignmentType.Left;
            StyleSumTabulky.Font.Name = "Arial";
            StyleSumTabulky.IsTextWrapped = true;
            StyleSumTabulky.Font.IsBold = true;
            StyleSumTabulky.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
            StyleSumTabulky.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);

            Style StyleTabulka = new Style();
            StyleTabulka.Font.Size = 11;
            StyleTabulka.Pattern = BackgroundType.Solid;
            StyleTabulka.ForegroundColor = Color.FromArgb(217, 217, 217);
            StyleTabulka.HorizontalAlignment = TextAlignmentType.Left;
            StyleTabulka.Font.Name = "Arial";
            StyleTabulka.IsTextWrapped = true;
            StyleTabulka.Font.IsBold = false;
            StyleTabulka.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
            StyleTabulka.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);

            // The table header style is the one style with white bold text on an orange fill,
            // centred both ways.
            Style StyleHlavickaTabulky = new Style();
            StyleHlavickaTabulky.Font.Size = 10;
            StyleHlavickaTabulky.HorizontalAlignment = TextAlignmentType.Center;
            StyleHlavickaTabulky.Font.Name = "Arial";
            StyleHlavickaTabulky.Font.IsBold = true;
            StyleHlavickaTabulky.Font.Color = Color.White;
            StyleHlavickaTabulky.IsTextWrapped = true;
            StyleHlavickaTabulky.Pattern = BackgroundType.Solid;
            StyleHlavickaTabulky.ForegroundColor = Color.FromArgb(203, 68, 26);
            StyleHlavickaTabulky.VerticalAlignment = TextAlignmentType.Center;

            // With All set, ApplyStyle copies every attribute of the given style onto the range.
            // This replaces any fill, font, borders and alignment the cells had before.
            StyleFlag ColumnStyleFlagHlavickaBold = new StyleFlag();
            ColumnStyleFlagHlavickaBold.All = true;
           
            // radek is the one-based sheet row currently being written; radek2 is reset here and
            // set to the header row further down.
            int radek = 1;
            radek2 = 1;


            //***Tisk rekapitulace 3.1.7
            AsposeBook.Worksheets.Add();
            // The recap is written into the workbook's first worksheet, index 0, and stored in the
            // shared field wsRekapitulace.
            wsRekapitulace = AsposeBook.Worksheets[0];
            wsRekapitulace.Name = "Rekapitulace kategorií položek";
            
            radek = 1;
            // Rows 1 to 3 across B:E are filled gray first, so the logo, company and construction
            // heading sit on one continuous band.
            Aspose.Cells.Range rangeBarva = wsRekapitulace.Cells.CreateRange("B1", "E3");
            Style StyleBarva = new Style();
            StyleBarva.ForegroundColor = Color.FromArgb(217, 217, 217);
            StyleBarva.Pattern = BackgroundType.Solid;
            rangeBarva.ApplyStyle(StyleBarva, ColumnStyleFlagHlavickaBold);

            //telo
            wsRekapitulace.Cells.Columns[1].Width = 15;
            // Width 0 hides column A, so the visible table starts at column B and every reference
            // below uses B to E.
            wsRekapitulace.Cells.Columns[0].Width = 0;
            // The Rows collection is zero-based, so Rows[0] to Rows[2] are sheet rows 1 to 3 of
            // the heading band.
            wsRekapitulace.Cells.Rows[0].Height = 14;
            wsRekapitulace.Cells.Rows[1].Height = 22;
            wsRekapitulace.Cells.Rows[2].Height = 23;

            Image imageTisk = Properties.Resources.logo_aspe_tisk;
            MemoryStream capestMS = new MemoryStream();

            // The logo is saved into a memory stream in its own format. The position is reset to 0
            // so Pictures.Add reads the image from its start, not from the end where Save left it;
            // the picture is anchored at row 0, column 1, which is cell B1.
            imageTisk.Save(capestMS, imageTisk.RawFormat);
            capestMS.Position = 0;
            wsRekapitulace.Pictures.Add(0, 1, capestMS);
            // Pictures[0] is taken as the logo, which holds only while no other picture was added
            // to this sheet earlier.
            Aspose.Cells.Drawing.Picture capestr = wsRekapitulace.Pictures[0];
            capestr.Left = 3;
            capestr.Top = 3;
            capestr.HeightCM = 1.09;
            capestr.WidthCM = 2.83;

            wsRekapitulace.PageSetup.Orientation = PageOrientationType.Portrait;
            // One page wide with 0 pages tall fits all columns onto the page width and lets the
            // rows run over as many pages as needed.
            wsRekapitulace.PageSetup.FitToPagesWide = 1;
            wsRekapitulace.PageSetup.FitToPagesTall = 0;


            wsRekapitulace.Cells["B" + radek.ToString()].SetStyle(StyleStavba);
            // Row 1 shows the company name from the first Utvar row. B1 is styled too so the gray
            // band has no gap.
            wsRekapitulace.Cells["C" + radek].PutValue("Firma: " + dataSet.Tables["Utvar"].Rows[0]["nazev"]);
            wsRekapitulace.Cells["C" + radek.ToString()].SetStyle(StyleStavba, ColumnStyleFlagHlavickaBold);

            radek++;
            wsRekapitulace.Cells["C" + radek.ToString()].PutValue("Rekapitulace kategorií prací");
            // The title is merged over C2:E2 so it spans the full table width.
            Aspose.Cells.Range rangeZhotovitel = wsRekapitulace.Cells.CreateRange("C" + radek.ToString(), "E" + radek.ToString());
            rangeZhotovitel.Merge();
            rangeZhotovitel.ApplyStyle(StyleNadpis, ColumnStyleFlagHlavickaBold);

            radek++;
            wsRekapitulace.Cells["B" + radek.ToString()].PutValue("Stavba: ");
            // Row 3 joins the construction code and name as "code - name". The style covers B3:E3,
            // but only C3:E3 is merged, so the "Stavba: " label stays in its own cell B3.
            wsRekapitulace.Cells["C" + radek.ToString()].PutValue(dataSet.Tables["Zakazka"].Rows[0]["znacka"] + " - " + dataSet.Tables["Zakazka"].Rows[0]["nazev"]);
            wsRekapitulace.Cells.CreateRange("B" + radek.ToString(), "E" + radek.ToString()).ApplyStyle(StyleNadpisStavba, ColumnStyleFlagHlavickaBold);
            wsRekapitulace.Cells.CreateRange("C" + radek.ToString(), "E" + radek.ToString()).Merge();

            radek++;
            // Row 4 is the table header. Each of the four header cells gets the orange style and
            // its own thin outline.
            wsRekapitulace.Cells["B" + radek.ToString()].PutValue("Značka");
            Aspose.Cells.Range rangeRozpocetSumHeader1 = wsRekapitulace.Cells.CreateRange("B" + radek.ToString(), "B" + radek.ToString());
            rangeRozpocetSumHeader1.ApplyStyle(StyleHlavickaTabulky, ColumnStyleFlagHlavickaBold);
            rangeRozpocetSumHeader1.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);

            wsRekapitulace.Cells["C" + radek.ToString()].PutValue("Název");
            Aspose.Cells.Range rangeRozpocetSumHeader2 = wsRekapitulace.Cells.CreateRange("C" + radek.ToString(), "C" + radek.ToString());
            rangeRozpocetSumHeader2.ApplyStyle(StyleHlavickaTabulky, ColumnStyleFlagHlavickaBold);
            rangeRozpocetSumHeader2.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);

            wsRekapitulace.Cells["D" + radek.ToString()].PutValue("NC");
            Aspose.Cells.Range rangeRozpocetSumHeader3 = wsRekapitulace.Cells.CreateRange("D" + radek.ToString(), "D" + radek.ToString());
            rangeRozpocetSumHeader3.ApplyStyle(StyleHlavickaTabulky, ColumnStyleFlagHlavickaBold);
            rangeRozpocetSumHeader3.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);

            wsRekapitulace.Cells["E" + radek.ToString()].PutValue("OC");
            Aspose.Cells.Range rangeRozpocetSumHeader4 = wsRekapitulace.Cells.CreateRange("E" + radek.ToString(), "E" + radek.ToString());
            rangeRozpocetSumHeader4.ApplyStyle(StyleHlavickaTabulky, ColumnStyleFlagHlavickaBold);
            rangeRozpocetSumHeader4.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);
            // Rows[radek - 1] turns the one-based radek into the zero-based row index; here it
            // sets the height of sheet row 4.
            wsRekapitulace.Cells.Rows[radek - 1].Height = 20;
            // With SummaryRowBelow false, any grouping outline on this sheet places its summary
            // row above the detail rows.
            wsRekapitulace.Outline.SummaryRowBelow = false;

            //kategorie

            DataRow[] dataRo1 = dataSet.Tables["SUMKategorie"].Select("k_kategorie>0", "z_kat ASC");


            // radek2 keeps the header row number, 4, and the subtotal formula derives its start
            // from it.
            radek2 = radek;
            foreach (DataRow dataRow in dataRo1)
            {
                radek++;
                // The gray table style with bottom and left borders is applied to the whole row
                // first. The price cells then read that style back, add the number format and
                // right alignment, and write it back with SetStyle, so the borders and fill are
                // kept.
                wsRekapitulace.Cells.CreateRange("B" + radek, "E" + radek).ApplyStyle(StyleTabulka, ColumnStyleFlagHlavickaBold);

                wsRekapitulace.Cells["B" + radek].Value = dataRow["z_kat"];
                wsRekapitulace.Cells["C" + radek].Value = dataRow["n_kat"];
                // NC and OC are stored as raw values rather than text, so formatCeny controls how
                // many decimals are shown.
                wsRekapitulace.Cells["D" + radek].PutValue(dataRow["NC"]);
                
                Style styleCena = wsRekapitulace.Cells["D" + radek].GetStyle();
                styleCena.Custom = formatCeny;
                styleCena.HorizontalAlignment = TextAlignmentType.Right;
                wsRekapitulace.Cells["D" + radek].SetStyle(styleCena);

                wsRekapitulace.Cells["E" + radek].PutValue(dataRow["OC"]);
                styleCena = wsRekapitulace.Cells["E" + radek].GetStyle();
                styleCena.Custom = formatCeny;
                styleCena.HorizontalAlignment = TextAlignmentType.Right;
                wsRekapitulace.Cells["E" + radek].SetStyle(styleCena);

                wsRekapitulace.Cells.Rows[radek - 1].Height = 20;
            }


            //souhrn
            radek++;
            // The "Kategorie celkem" row is bold, with its label merged across B and C.
            wsRekapitulace.Cells.CreateRange("B" + radek, "E" + radek).ApplyStyle(StyleSumTabulky, ColumnStyleFlagHlavickaBold);
            wsRekapitulace.Cells["B" + radek].Value = "Kategorie celkem";
            wsRekapitulace.Cells.CreateRange("B" + radek, "C" + radek).Merge();

            // The subtotal is a formula running from row radek2 - 1 to the row above it. With
            // three categories in rows 5 to 7, radek is 8 and radek2 is 4, which gives
            // =SUM(D3:D7). Rows 3 and 4 hold only text or nothing in D, which SUM ignores, so the
            // result equals the category sum; with no categories it becomes =SUM(D3:D4) and shows
            // 0.
            wsRekapitulace.Cells["D" + radek].Formula ="=SUM(" + "D" + (radek2-1) + ":" + "D" + (radek-1) + ")";
            Style styleCena1 = wsRekapitulace.Cells["D" + radek].GetStyle();
            styleCena1.Custom = formatCeny;
            styleCena1.HorizontalAlignment = TextAlignmentType.Right;
            wsRekapitulace.Cells["D" + radek].SetStyle(styleCena1);

            wsRekapitulace.Cells["E" + radek].Formula = "=SUM(" + "E" + (radek2 - 1) + ":" + "E" + (radek - 1) + ")";
            styleCena1 = wsRekapitulace.Cells["E" + radek].GetStyle();
            styleCena1.Custom = formatCeny;
            styleCena1.HorizontalAlignment = TextAlignmentType.Right;
            wsRekapitulace.Cells["E" + radek].SetStyle(styleCena1);

            wsRekapitulace.Cells.Rows[radek - 1].Height = 20;

            // bez kategorie
            radek++;
            wsRekapitulace.Cells.CreateRange("B" + radek, "E" + radek).ApplyStyle(StyleSumTabulky, ColumnStyleFlagHlavickaBold);
            wsRekapitulace.Cells["B" + radek].Value = "Nezatříděno";
            wsRekapitulace.Cells.CreateRange("B" + radek, "C" + radek).Merge();

            // The uncategorised amounts come from the first row of SUMBezKat, so that table needs
            // at least one row or the row indexer throws.
            wsRekapitulace.Cells["D" + radek].PutValue(dataSet.Tables["SUMBezKat"].Rows[0]["NC"]);
            Style styleCena2 = wsRekapitulace.Cells["D" + radek].GetStyle();
            styleCena2.Custom = formatCeny;
            styleCena2.HorizontalAlignment = TextAlignmentType.Right;
            wsRekapitulace.Cells["D" + radek].SetStyle(styleCena2);

            wsRekapitulace.Cells["E" + radek].PutValue(dataSet.Tables["SUMBezKat"].Rows[0]["OC"]);
            styleCena2 = wsRekapitulace.Cells["E" + radek].GetStyle();
            styleCena2.Custom = formatCeny;
            styleCena2.HorizontalAlignment = TextAlignmentType.Right;
            wsRekapitulace.Cells["E" + radek].SetStyle(styleCena2);

            wsRekapitulace.Cells.Rows[radek - 1].Height = 20;

            //celkem
            radek++;
            wsRekapitulace.Cells.CreateRange("B" + radek, "E" + radek).ApplyStyle(StyleSumTabulky, ColumnStyleFlagHlavickaBold);
            wsRekapitulace.Cells["B" + radek].Value = "Celkem";
            Aspose.Cells.Range rangeSum = wsRekapitulace.Cells.CreateRange("B" + radek, "C" + radek);
            rangeSum.Merge();


            // The grand total is the stored value from SUMVsechny, not a formula over the two rows
            // above, so it shows exactly what that table holds.
            wsRekapitulace.Cells["D" + radek].PutValue(dataSet.Tables["SUMVsechny"].Rows[0]["NC"]);
            Style styleCena3 = wsRekapitulace.Cells["D" + radek].GetStyle();
            styleCena3.Custom = formatCeny;
            styleCena3.HorizontalAlignment = TextAlignmentType.Right;
            wsRekapitulace.Cells["D" + radek].SetStyle(styleCena3);

            wsRekapitulace.Cells["E" + radek].PutValue(dataSet.Tables["SUMVsechny"].Rows[0]["OC"]);
            styleCena3 = wsRekapitulace.Cells["E" + radek].GetStyle();
            styleCena3.Custom = formatCeny;
            styleCena3.HorizontalAlignment = TextAlignmentType.Right;
            wsRekapitulace.Cells["E" + radek].SetStyle(styleCena3);

            wsRekapitulace.Cells.Rows[radek - 1].Height = 20;


            // These borders go on the merged B:C label of the Celkem row, which already has bottom
            // and left borders from StyleSumTabulky.
            rangeSum.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
            rangeSum.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
            rangeSum.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
            // Widths are set after filling: the name column C gets 60, and the amount columns D
            // and E get 20 each.
            wsRekapitulace.Cells.Columns[2].Width = 60;
            wsRekapitulace.Cells.Columns[3].Width = 20;
            wsRekapitulace.Cells.Columns[4].Width = 20;
            // kotvení zpracováno
            wsRekapitulace.FreezePanes("F5", 5, 5);
            // A medium frame from B1 to the last written row encloses the heading band and the
            // whole table.
            wsRekapitulace.Cells.CreateRange("B" + 1, "E" + radek).SetOutlineBorders(CellBorderType.Medium, System.Drawing.Color.Black);

        }

        #endregion



    }




}
