/*
 * Builds Excel workbooks with Aspose.Cells. ExportReport4 asks for a target path and format, then
 * creates one worksheet for each Objekty row with kod_strom above zero, gives it a unique name
 * from the row's znacka, and fills it through ExportujNaStranku6218. Sheet indexes are counted
 * from zero after the workbook's default sheets are cleared, and the result is saved and then
 * opened. ExportujNaStranku643 lays out the sheet for one object: a logo and a month/year title,
 * the Zakazka and object headings, a header row, then each SD group with its Polozky rows below
 * it. Item rows mix source values with Excel formulas, and rows that fail the overdraw check are
 * painted red; both methods work on the shared AsposeBook field, which must exist before a sheet
 * method runs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using AspeClient.modulAspe;
using System.Drawing;
using AspeClient.modulCiselniky;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using System.Diagnostics;
using AspeClient.Rozpocet;
using Aspose.Cells;


namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {
        /// <summary>
        /// Kontrola přečerpání SoD na množství
        /// </summary>
        private void ExportujNaStranku643(DataSet dataSet, string wsName, int cisloListu, int kod_zpracovavaneho_OBJEKTU)
        {
            #region

            // Bold 11-point heading style, used for the title in A2, the Stavba and object lines
            // in column C, and the group name cells in C and D.
            Aspose.Cells.Style styleStavba = new Style();
            styleStavba.Font.Size = 11;
            styleStavba.Pattern = BackgroundType.Solid;
            styleStavba.Font.IsBold = true;
            styleStavba.Font.Name = "Arial";
            styleStavba.VerticalAlignment = TextAlignmentType.Center;
            styleStavba.HorizontalAlignment = TextAlignmentType.Left;

            Aspose.Cells.Style styleHlavicky = new Style();
            styleHlavicky.Font.Size = 10;
            styleHlavicky.Font.IsBold = true;
            styleHlavicky.Font.Name = "Arial";
            styleHlavicky.Pattern = BackgroundType.Solid;
            styleHlavicky.IsTextWrapped = false;
            styleHlavicky.VerticalAlignment = TextAlignmentType.Center;
            styleHlavicky.Custom = nastavDesMista(2);
            styleHlavicky.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);

            // Header cell style: centred, wrapped and top-aligned, with medium borders on all four
            // sides, so each two-line caption built with \n shows in full in row 6.
            Aspose.Cells.Style styleNazvySloupcuExcelPosit = new Style();
            styleNazvySloupcuExcelPosit.Font.Size = 9;
            styleNazvySloupcuExcelPosit.Font.IsBold = false;
            styleNazvySloupcuExcelPosit.HorizontalAlignment = TextAlignmentType.Center;
            styleNazvySloupcuExcelPosit.Font.Name = "Arial";
            styleNazvySloupcuExcelPosit.Pattern = BackgroundType.Solid;
            styleNazvySloupcuExcelPosit.IsTextWrapped = true;
            styleNazvySloupcuExcelPosit.VerticalAlignment = TextAlignmentType.Top;
            styleNazvySloupcuExcelPosit.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
            styleNazvySloupcuExcelPosit.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            styleNazvySloupcuExcelPosit.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
            styleNazvySloupcuExcelPosit.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);

            // Base style for the text columns A–E of item rows: thin borders on every side and the
            // format from nastavDesMista(2). Its red copy style8A replaces it in overdrawn rows.
            Aspose.Cells.Style styleTextCentral = new Style();
            styleTextCentral.Font.Size = 9;
            styleTextCentral.Font.IsBold = false;
            styleTextCentral.Font.Name = "Arial";
            styleTextCentral.Pattern = BackgroundType.Solid;
            styleTextCentral.IsTextWrapped = true;
            styleTextCentral.VerticalAlignment = TextAlignmentType.Center;
            styleTextCentral.HorizontalAlignment = TextAlignmentType.Left;
            styleTextCentral.Custom = nastavDesMista(2);
            styleTextCentral.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
            styleTextCentral.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
            styleTextCentral.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
            styleTextCentral.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);

            Aspose.Cells.Style styleVlevo = new Style();
            styleVlevo.Font.Size = 9;
            styleVlevo.Font.IsBold = false;
            styleVlevo.Font.Name = "Arial";
            styleVlevo.Pattern = BackgroundType.Solid;
            styleVlevo.IsTextWrapped = true;
            styleVlevo.VerticalAlignment = TextAlignmentType.Center;
            styleVlevo.HorizontalAlignment = TextAlignmentType.Left;

            Aspose.Cells.Style styleVlevoDalsi = new Style();
            styleVlevoDalsi.Font.Size = 9;
            styleVlevoDalsi.Font.IsBold = false;
            styleVlevoDalsi.Font.Name = "Arial";
            styleVlevoDalsi.Pattern = BackgroundType.Solid;
            styleVlevoDalsi.IsTextWrapped = true;
            styleVlevoDalsi.VerticalAlignment = TextAlignmentType.Center;
            styleVlevoDalsi.HorizontalAlignment = TextAlignmentType.Left;

            // The decimal-place counts come from the first row of Zakazka, so that table needs at
            // least one row or Rows[0] throws. Each count is passed to nastavDesMistaInt to build
            // the custom number format of one right-aligned style below.
            int kontrolaDesMisMnozstvi = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(dataSet.Tables["Zakazka"].Rows[0]["pocet_des_jedn_oc_pr"]);
            int kontrolaDesMisMnozstviCerpani = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(dataSet.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr_cerp"]);
            int kontrolaDesMisMnozstviCerpaniCelkem = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(dataSet.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr"]);
            int kontrolaDesMisCeny = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(dataSet.Tables["Zakazka"].Rows[0]["pocet_des_mnoz_pr"]);
            int kontrolaDesMisCenyCerpani = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(dataSet.Tables["Zakazka"].Rows[0]["pocet_des_mnoz_pr_cerp"]);

            // The five right-aligned styles that follow share font, alignment and thin borders and
            // differ only in the custom format built from one of the counts above.
            Aspose.Cells.Style styleKontrolaVpravoMnozstvi = new Style();
            styleKontrolaVpravoMnozstvi.Font.Size = 9;
            styleKontrolaVpravoMnozstvi.Font.IsBold = false;
            styleKontrolaVpravoMnozstvi.HorizontalAlignment = TextAlignmentType.Right;
            styleKontrolaVpravoMnozstvi.Font.Name = "Arial";
            styleKontrolaVpravoMnozstvi.Pattern = BackgroundType.Solid;
            styleKontrolaVpravoMnozstvi.IsTextWrapped = true;
            styleKontrolaVpravoMnozstvi.VerticalAlignment = TextAlignmentType.Center;
            styleKontrolaVpravoMnozstvi.Custom = nastavDesMistaInt(kontrolaDesMisMnozstvi);
            styleKontrolaVpravoMnozstvi.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
            styleKontrolaVpravoMnozstvi.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
            styleKontrolaVpravoMnozstvi.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
            styleKontrolaVpravoMnozstvi.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);

            Aspose.Cells.Style styleKontrolaVpravoMnozstviCerpani = new Style();
            styleKontrolaVpravoMnozstviCerpani.Font.Size = 9;
            styleKontrolaVpravoMnozstviCerpani.Font.IsBold = false;
            styleKontrolaVpravoMnozstviCerpani.HorizontalAlignment = TextAlignmentType.Right;
            styleKontrolaVpravoMnozstviCerpani.Font.Name = "Arial";
            styleKontrolaVpravoMnozstviCerpani.Pattern = BackgroundType.Solid;
            styleKontrolaVpravoMnozstviCerpani.IsTextWrapped = true;
            styleKontrolaVpravoMnozstviCerpani.VerticalAlignment = TextAlignmentType.Center;
            styleKontrolaVpravoMnozstviCerpani.Custom = nastavDesMistaInt(kontrolaDesMisMnozstviCerpani);
            styleKontrolaVpravoMnozstviCerpani.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
            styleKontrolaVpravoMnozstviCerpani.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
            styleKontrolaVpravoMnozstviCerpani.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
            styleKontrolaVpravoMnozstviCerpani.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);

            Aspose.Cells.Style styleKontrolaVpravoMnozstviCerpaniCelkem = new Style();
            styleKontrolaVpravoMnozstviCerpaniCelkem.Font.Size = 9;
            styleKontrolaVpravoMnozstviCerpaniCelkem.Font.IsBold = false;
            styleKontrolaVpravoMnozstviCerpaniCelkem.HorizontalAlignment = TextAlignmentType.Right;
            styleKontrolaVpravoMnozstviCerpaniCelkem.Font.Name = "Arial";
            styleKontrolaVpravoMnozstviCerpaniCelkem.Pattern = BackgroundType.Solid;
            styleKontrolaVpravoMnozstviCerpaniCelkem.IsTextWrapped = true;
            styleKontrolaVpravoMnozstviCerpaniCelkem.VerticalAlignment = TextAlignmentType.Center;
            styleKontrolaVpravoMnozstviCerpaniCelkem.Custom = nastavDesMistaInt(kontrolaDesMisMnozstviCerpaniCelkem);
            styleKontrolaVpravoMnozstviCerpaniCelkem.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
            styleKontrolaVpravoMnozstviCerpaniCelkem.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
            styleKontrolaVpravoMnozstviCerpaniCelkem.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
            styleKontrolaVpravoMnozstviCerpaniCelkem.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);

            Aspose.Cells.Style styleKontrolaVpravoCeny = new Style();
            styleKontrolaVpravoCeny.Font.Size = 9;
            styleKontrolaVpravoCeny.Font.IsBold = false;
            styleKontrolaVpravoCeny.HorizontalAlignment = TextAlignmentType.Right;
            styleKontrolaVpravoCeny.Font.Name = "Arial";
            styleKontrolaVpravoCeny.Pattern = BackgroundType.Solid;
            styleKontrolaVpravoCeny.IsTextWrapped = true;
            styleKontrolaVpravoCeny.VerticalAlignment = TextAlignmentType.Center;
            styleKontrolaVpravoCeny.Custom = nastavDesMistaInt(kontrolaDesMisCeny);
            styleKontrolaVpravoCeny.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
            styleKontrolaVpravoCeny.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
            styleKontrolaVpravoCeny.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
            styleKontrolaVpravoCeny.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);

            // Item rows use this format for columns J–L and P–T, so their decimals follow
            // pocet_des_mnoz_pr_cerp.
            Aspose.Cells.Style styleKontrolaVpravoCenyCerpani = new Style();
            styleKontrolaVpravoCenyCerpani.Font.Size = 9;
            styleKontrolaVpravoCenyCerpani.Font.IsBold = false;
            styleKontrolaVpravoCenyCerpani.HorizontalAlignment = TextAlignmentType.Right;
            styleKontrolaVpravoCenyCerpani.Font.Name = "Arial";
            styleKontrolaVpravoCenyCerpani.Pattern = BackgroundType.Solid;
            styleKontrolaVpravoCenyCerpani.IsTextWrapped = true;
            styleKontrolaVpravoCenyCerpani.VerticalAlignment = TextAlignmentType.Center;
            styleKontrolaVpravoCenyCerpani.Custom = nastavDesMistaInt(kontrolaDesMisCenyCerpani);
            styleKontrolaVpravoCenyCerpani.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
            styleKontrolaVpravoCenyCerpani.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
            styleKontrolaVpravoCenyCerpani.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
            styleKontrolaVpravoCenyCerpani.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);


            // Red variants of the three styles used in item rows. Each copy starts from the base
            // style's settings, and the red foreground with a solid pattern fills the cell.
            // style8A, style14A and style17A stand in for styleTextCentral,
            // styleKontrolaVpravoCenyCerpani and styleKontrolaVpravoCeny in overdrawn rows.
            Aspose.Cells.Style style8A = styleTextCentral.Copy();
            style8A.ForegroundColor = System.Drawing.Color.Red;
            style8A.Pattern = BackgroundType.Solid;

            Aspose.Cells.Style style14A = styleKontrolaVpravoCenyCerpani.Copy();
            style14A.ForegroundColor = System.Drawing.Color.Red;
            style14A.Pattern = BackgroundType.Solid;

            Aspose.Cells.Style style17A = styleKontrolaVpravoCeny.Copy();
            style17A.ForegroundColor = System.Drawing.Color.Red;
            style17A.Pattern = BackgroundType.Solid;

            // With All set, every SetStyle and ApplyStyle call below applies every attribute of
            // the passed style, not a chosen subset.
            StyleFlag styleFlagAll = new StyleFlag();
            styleFlagAll.All = true;

            #endregion
            #region
            // currentRow is the one-based Excel row number used to build addresses such as "A" +
            // currentRow. Rows 1 and 2 hold the logo and the title.
            int currentRow = 1;
            // Add appends a sheet and the next line fetches it by cisloListu. cisloListu must
            // therefore equal the number of sheets the workbook held before this call, for example
            // 0 for the first sheet after the sheets have been cleared.
            AsposeBook.Worksheets.Add();

            Worksheet ws = AsposeBook.Worksheets[cisloListu];
            ws.Name = wsName;


            //SIRKA SLOUPCU
            ws.Cells.Columns[0].Width = 6.57; // 8.43 = výchozí Excel
            // Widths are in Excel character units. Column D is wide for item names, and F through
            // T take the numeric and status columns.
            ws.Cells.Columns[1].Width = 11;
            ws.Cells.Columns[2].Width = 7;
            ws.Cells.Columns[3].Width = 65;
            ws.Cells.Columns[4].Width = 6;
            ws.Cells.Columns[5].Width = 17;
            ws.Cells.Columns[6].Width = 17;
            ws.Cells.Columns[7].Width = 17;
            ws.Cells.Columns[8].Width = 17;
            ws.Cells.Columns[9].Width = 17;
            ws.Cells.Columns[10].Width = 17;
            ws.Cells.Columns[11].Width = 17;
            ws.Cells.Columns[12].Width = 17;
            ws.Cells.Columns[13].Width = 17;
            ws.Cells.Columns[14].Width = 17;
            ws.Cells.Columns[15].Width = 17;
            ws.Cells.Columns[16].Width = 17;
            ws.Cells.Columns[17].Width = 17;
            ws.Cells.Columns[18].Width = 17;
            ws.Cells.Columns[19].Width = 17;
            ws.Cells.Columns[20].Width = 10;


            //  RADEK 1
            ws.Cells.Rows[0].Height = 30;

            //  RADEK 2
            ws.Cells.Rows[1].Height = 20;

            //LOGO        
            System.Drawing.Bitmap logoImg = AspeClient.Properties.Resources.logo_aspe_tisk;
            // The resource bitmap is written to a memory stream in its own format. Position is
            // reset to 0 so that Pictures.Add reads the image from the start and not from the end
            // of the written data.
            System.IO.MemoryStream msImg = new System.IO.MemoryStream();
            logoImg.Save(msImg, logoImg.RawFormat);
            msImg.Position = 0;

            // The picture is anchored at row 0, column 0, which is cell A1. It is the first
            // picture on a freshly added sheet, so Pictures[0] returns it.
            ws.Pictures.Add(0, 0, msImg);
            Aspose.Cells.Drawing.Picture picture = ws.Pictures[0];

            // A small offset from the corner of A1 and a fixed size in centimetres keep the logo
            // in the top rows.
            picture.Left = 3;
            picture.Top = 3;
            picture.HeightCM = 1.09;
            picture.WidthCM = 2.83;


            // The period end is read from the first Parametry row. Convert.ToInt32 throws on
            // DBNull, so both Rok_do and Mesic_do must be filled.
            int rok = Convert.ToInt32(dataSet.Tables["Parametry"].Rows[0]["Rok_do"]);
            int mesic = Convert.ToInt32(dataSet.Tables["Parametry"].Rows[0]["Mesic_do"]);


            //  RADEK 1
            ws.Cells.Rows[0].Height = 30;

            //  RADEK 2 
            ws.Cells.Rows[1].Height = 20;

            string rozmezi = string.Empty;
            // Mesic_do is one-based, so month 3 reads Mesice[2], and a value outside the array's
            // range throws. The title goes into A2 with the heading style.
            ws.Cells["A2"].PutValue("Kontrola přečerpání množství - " + Mesice[mesic - 1] + " " + rok);
            ws.Cells["A2"].SetStyle(styleStavba, styleFlagAll);

            // Moves from row 1 to row 3 for the Stavba line.
            currentRow++;
            currentRow++;

            //  radek 3 - STAVBA
            ws.Cells["A" + currentRow].PutValue("Stavba:");
            // Concatenation with strings turns DBNull into empty text, so a missing znacka or
            // nazev leaves only the other part and the dash.
            ws.Cells["C" + currentRow].PutValue(dataSet.Tables["Zakazka"].Rows[0]["znacka"]
                + " - " + dataSet.Tables["Zakazka"].Rows[0]["nazev"]);
            ws.Cells["C" + currentRow].SetStyle(styleStavba, styleFlagAll);

            currentRow++;

            //  radek 4 - NADPIS SO
            ws.Cells["A" + currentRow].PutValue("Číslo a název SO");
            // Select looks up the object whose k_vety equals kod_zpracovavaneho_OBJEKTU. Index [0]
            // throws if no row matches, so the object must exist in Objekty.
            ws.Cells["C" + currentRow].PutValue(dataSet.Tables["Objekty"].Select("k_vety =" + kod_zpracovavaneho_OBJEKTU)[0]["cesta"] + " - " + dataSet.Tables["Objekty"].Select("k_vety =" + kod_zpracovavaneho_OBJEKTU)[0]["nazev"]);
            ws.Cells["C" + currentRow].SetStyle(styleStavba, styleFlagAll);

            // Row 5 stays empty and the column header goes to row 6, which matches the J7 freeze
            // point set at the end.
            currentRow++;
            currentRow++;

            // Captions for columns A–T. The \n splits each caption into two lines, which the
            // wrapped header style displays.
            ws.Cells["A" + currentRow].PutValue("Poř.\nč. pol.");
            ws.Cells.CreateRange("A" + currentRow, "A" + currentRow).ApplyStyle(styleNazvySloupcuExcelPosit, styleFlagAll);
            ws.Cells["B" + currentRow].PutValue("Kód\npoložky");
            ws.Cells.CreateRange("B" + currentRow, "B" + currentRow).ApplyStyle(styleNazvySloupcuExcelPosit, styleFlagAll);
            ws.Cells["C" + currentRow].PutValue("Varianta\npoložky");
            ws.Cells.CreateRange("C" + currentRow, "C" + currentRow).ApplyStyle(styleNazvySloupcuExcelPosit, styleFlagAll);
            ws.Cells["D" + currentRow].PutValue("Název položky");
            ws.Cells.CreateRange("D" + currentRow, "D" + currentRow).ApplyStyle(styleNazvySloupcuExcelPosit, styleFlagAll);
            ws.Cells["E" + currentRow].PutValue("MJ");
            ws.Cells.CreateRange("E" + currentRow, "E" + currentRow).ApplyStyle(styleNazvySloupcuExcelPosit, styleFlagAll);

            ws.Cells["F" + currentRow].PutValue("Množství\nSoD");
            ws.Cells.CreateRange("F" + currentRow, "F" + currentRow).ApplyStyle(styleNazvySloupcuExcelPosit, styleFlagAll);
            ws.Cells["G" + currentRow].PutValue("Množství\nZBV záporná");
            ws.Cells.CreateRange("G" + currentRow, "G" + currentRow).ApplyStyle(styleNazvySloupcuExcelPosit, styleFlagAll);
            ws.Cells["H" + currentRow].PutValue("Množství\nZBV kladná");
            ws.Cells["H" + currentRow].SetStyle(styleNazvySloupcuExcelPosit, styleFlagAll);

            ws.Cells["I" + currentRow].PutValue("Aktuální\nmnožství");
            ws.Cells["I" + currentRow].SetStyle(styleNazvySloupcuExcelPosit, styleFlagAll);

            ws.Cells["J" + currentRow].PutValue("Čerpáno do konce\npředch. období SoD");
            ws.Cells["J" + currentRow].SetStyle(styleNazvySloupcuExcelPosit, styleFlagAll);

            ws.Cells["K" + currentRow].PutValue("Čerpáno do konce\npředch. období ZBV");
            ws.Cells["K" + currentRow].SetStyle(styleNazvySloupcuExcelPosit, styleFlagAll);

            ws.Cells["L" + currentRow].PutValue("Čerpáno do konce\npředch. období celkem");
            ws.Cells["L" + currentRow].SetStyle(styleNazvySloupcuExcelPosit, styleFlagAll);

            // The cells under M, N, O, R, S and T are filled with formulas on each item row, not
            // with stored values.
            ws.Cells["M" + currentRow].PutValue("Množství k čerpání\nSoD - ZBV záporná");
            ws.Cells["M" + currentRow].SetStyle(styleNazvySloupcuExcelPosit, styleFlagAll);
            ws.Cells["N" + currentRow].PutValue("Množství k čerpání\nZBV kladná");
            ws.Cells["N" + currentRow].SetStyle(styleNazvySloupcuExcelPosit, styleFlagAll);
            ws.Cells["O" + currentRow].PutValue("Množství\nk čerpání celkem");
            ws.Cells["O" + currentRow].SetStyle(styleNazvySloupcuExcelPosit, styleFlagAll);

            ws.Cells["P" + currentRow].PutValue("Čerpáno v období\nSoD");
            ws.Cells["P" + currentRow].SetStyle(styleNazvySloupcuExcelPosit, styleFlagAll);
            ws.Cells["Q" + currentRow].PutValue("Čerpáno v období\nZBV");
            ws.Cells["Q" + currentRow].SetStyle(styleNazvySloupcuExcelPosit, styleFlagAll);
            ws.Cells["R" + currentRow].PutValue("Čerpáno\nv období celkem");
            ws.Cells["R" + currentRow].SetStyle(styleNazvySloupcuExcelPosit, styleFlagAll);

            ws.Cells["S" + currentRow].PutValue("Kontrola\npřečepání SoD");
            ws.Cells["S" + currentRow].SetStyle(styleNazvySloupcuExcelPosit, styleFlagAll);
            ws.Cells["T" + currentRow].PutValue("Stav\npřečepání");
            ws.Cells["T" + currentRow].SetStyle(styleNazvySloupcuExcelPosit, styleFlagAll);

            // Gridlines are hidden so that only the borders set by the styles show.
            ws.IsGridlinesVisible = false;

            DataView dv;
            // SD groups of this object (minObjekt equal to the object code), ordered by cesta_trid
            // so the sheet follows that order.
            dv = new DataView(dataSet.Tables["SD"], "minObjekt =" + kod_zpracovavaneho_OBJEKTU, "cesta_trid asc", DataViewRowState.CurrentRows);
            // The first group heading goes to row 7, right below the header.
            currentRow++;
            // n counts the groups written so far. The first group gets no separator because the
            // header's medium bottom border sits directly above it.
            int n = 0;
            foreach (DataRowView drv in dv)
            {
                // A group heading row shows only znacka in C and nazev in D, in the heading style.
                // Columns A, B and E–T stay empty on that row.
                ws.Cells["C" + currentRow].PutValue(drv["znacka"]);
                ws.Cells["C" + currentRow].SetStyle(styleStavba, styleFlagAll);
                ws.Cells["D" + currentRow].PutValue(drv["nazev"]);
                ws.Cells["D" + currentRow].SetStyle(styleStavba, styleFlagAll);

                if (n != 0)
                {
                    // CreateRange takes a zero-based row and column plus row and column counts.
                    // currentRow - 1 is therefore this heading's Excel row, and 20 columns cover
                    // A–T. For example, a heading on Excel row 15 gets a medium top border across
                    // A15:T15.
                    ws.Cells.CreateRange(currentRow - 1, 0, 1, 20).SetOutlineBorder(BorderType.TopBorder, CellBorderType.Medium, System.Drawing.Color.Black);
                }
                n++;


                DataView dv2;
                // Items of this group are the Polozky rows whose SD value equals the group's
                // k_vety, ordered by cesta_trid. A group without items still gets its heading row.
                dv2 = new DataView(dataSet.Tables["Polozky"], "SD =" + drv["k_vety"], "cesta_trid asc", DataViewRowState.CurrentRows);
                // Items start on the row after the group heading.
                currentRow++;
                foreach (DataRowView drv2 in dv2)
                {
                    // Concatenating with an apostrophe makes the order number a string, so
                    // PutValue stores text rather than a number.
                    ws.Cells["A" + currentRow].PutValue("'" + drv2["por_cislo"]);
                    ws.Cells["B" + currentRow].PutValue(drv2["znacka"]);
                    ws.Cells["C" + currentRow].PutValue(drv2["varianta"]);
                    ws.Cells["D" + currentRow].PutValue(drv2["nazev"]);
                    ws.Cells["E" + currentRow].PutValue(drv2["MJ"]);
                    // Columns F, G, H, J, K, P and Q take raw values from the item row. The other
                    // numeric columns are formulas on the same row, so they recalculate when a
                    // user edits the source cells.
                    ws.Cells["F" + currentRow].PutValue(drv2["mnSOD"]);
                    ws.Cells["G" + currentRow].PutValue(drv2["mnZapor"]);
                    ws.Cells["H" + currentRow].PutValue(drv2["mnKlad"]);
                    // I = F+G+H. Example: F 100, G -10 and H 5 give I 95.
                    ws.Cells["I" + currentRow].Formula = "=F" + currentRow + "+G" + currentRow + "+H" + currentRow;
                    ws.Cells["J" + currentRow].PutValue(drv2["mnSODcerpPred"]);
                    ws.Cells["K" + currentRow].PutValue(drv2["mnZBVceprPred"]);
                    // L sums the two values carried in J and K.
                    ws.Cells["L" + currentRow].Formula = "=J" + currentRow + "+K" + currentRow; 
                    // M = F+G-J, N = H-K and O = M+N. Continuing the example with J 60 and K 0: M
                    // = 100 - 10 - 60 = 30, N = 5 and O = 35.
                    ws.Cells["M" + currentRow].Formula = "=F" + currentRow + "+G" + currentRow + "-J" + currentRow; 
                    ws.Cells["N" + currentRow].Formula = "=H" + currentRow + "-K" + currentRow; 
                    ws.Cells["O" + currentRow].Formula = "=M" + currentRow + "+N" + currentRow; 
                    ws.Cells["P" + currentRow].PutValue(drv2["mnSODcerpOBD"]);
                    ws.Cells["Q" + currentRow].PutValue(drv2["mnZBVceprOBD"]);
                    // R = P+Q. S = M-P and the T test P>M describe the same condition: S falls
                    // below zero exactly when P exceeds M.
                    ws.Cells["R" + currentRow].Formula = "=P" + currentRow + "+Q" + currentRow;
                    ws.Cells["S" + currentRow].Formula = "=M" + currentRow + "-P" + currentRow;
                    ws.Cells["T" + currentRow].Formula = "=IF(P" + currentRow + ">M" + currentRow + ",\"Přečerpáno\",\"OK\")";

                    // The same check is done in C# to choose the row colour. mnSOD + mnZapor -
                    // mnSODcerpPred - mnSODcerpOBD equals M - P, the value of S. With the example
                    // M 30 and P 35 it is -5, so the row turns red and T shows Přečerpáno. With P
                    // 30 it is 0 and the row keeps the normal styles, matching T's strict >.
                    // Convert.ToDecimal throws on DBNull, so these four fields must hold numbers.
                    if (Convert.ToDecimal(drv2["mnSOD"]) + Convert.ToDecimal(drv2["mnZapor"]) - Convert.ToDecimal(drv2["mnSODcerpPred"]) - Convert.ToDecimal(drv2["mnSODcerpOBD"]) >= 0)
                        {
                            ws.Cells["A" + currentRow].SetStyle(styleTextCentral, styleFlagAll);
                            ws.Cells["B" + currentRow].SetStyle(styleTextCentral, styleFlagAll);
                            ws.Cells["C" + currentRow].SetStyle(styleTextCentral, styleFlagAll);
                            ws.Cells["D" + currentRow].SetStyle(styleTextCentral, styleFlagAll);
                            ws.Cells["E" + currentRow].SetStyle(styleTextCentral, styleFlagAll);
                            ws.Cells["F" + currentRow].SetStyle(styleKontrolaVpravoCeny, styleFlagAll);
                            ws.Cells["G" + currentRow].SetStyle(styleKontrolaVpravoCeny, styleFlagAll);
                            ws.Cells["H" + currentRow].SetStyle(styleKontrolaVpravoCeny, styleFlagAll);
                            ws.Cells["I" + currentRow].SetStyle(styleKontrolaVpravoCeny, styleFlagAll);
                            ws.Cells["J" + currentRow].SetStyle(styleKontrolaVpravoCenyCerpani, styleFlagAll);
                            ws.Cells["K" + currentRow].SetStyle(styleKontrolaVpravoCenyCerpani, styleFlagAll);
                            ws.Cells["L" + currentRow].SetStyle(styleKontrolaVpravoCenyCerpani, styleFlagAll);
                            ws.Cells["M" + currentRow].SetStyle(styleKontrolaVpravoCeny, styleFlagAll);
                            ws.Cells["N" + currentRow].SetStyle(styleKontrolaVpravoCeny, styleFlagAll);
                            ws.Cells["O" + currentRow].SetStyle(styleKontrolaVpravoCeny, styleFlagAll);
                            ws.Cells["P" + currentRow].SetStyle(styleKontrolaVpravoCenyCerpani, styleFlagAll);
                            ws.Cells["Q" + currentRow].SetStyle(styleKontrolaVpravoCenyCerpani, styleFlagAll);
                            ws.Cells["R" + currentRow].SetStyle(styleKontrolaVpravoCenyCerpani, styleFlagAll);
                            ws.Cells["S" + currentRow].SetStyle(styleKontrolaVpravoCenyCerpani, styleFlagAll);
                            ws.Cells["T" + currentRow].SetStyle(styleKontrolaVpravoCenyCerpani, styleFlagAll);
                        }
                        else
                        {
                            
                            // Overdrawn row: the same split of columns, using the red copies, so
                            // the whole row from A to T is filled red.
                            ws.Cells["A" + currentRow].SetStyle(style8A, styleFlagAll);
                            ws.Cells["B" + currentRow].SetStyle(style8A, styleFlagAll);
                            ws.Cells["C" + currentRow].SetStyle(style8A, styleFlagAll);
                            ws.Cells["D" + currentRow].SetStyle(style8A, styleFlagAll);
                            ws.Cells["E" + currentRow].SetStyle(style8A, styleFlagAll);
                            ws.Cells["F" + currentRow].SetStyle(style17A, styleFlagAll);
                            ws.Cells["G" + currentRow].SetStyle(style17A, styleFlagAll);
                            ws.Cells["H" + currentRow].SetStyle(style17A, styleFlagAll);
                            ws.Cells["I" + currentRow].SetStyle(style17A, styleFlagAll);
                            ws.Cells["J" + currentRow].SetStyle(style14A, styleFlagAll);
                            ws.Cells["K" + currentRow].SetStyle(style14A, styleFlagAll);
                            ws.Cells["L" + currentRow].SetStyle(style14A, styleFlagAll);
                            ws.Cells["M" + currentRow].SetStyle(style17A, styleFlagAll);
                            ws.Cells["N" + currentRow].SetStyle(style17A, styleFlagAll);
                            ws.Cells["O" + currentRow].SetStyle(style17A, styleFlagAll);
                            ws.Cells["P" + currentRow].SetStyle(style14A, styleFlagAll);
                            ws.Cells["Q" + currentRow].SetStyle(style14A, styleFlagAll);
                            ws.Cells["R" + currentRow].SetStyle(style14A, styleFlagAll);
                            ws.Cells["S" + currentRow].SetStyle(style14A, styleFlagAll);
                            ws.Cells["T" + currentRow].SetStyle(style14A, styleFlagAll);
                        }

                    // Advances after each item. When a group's items end, currentRow already
                    // points to the row for the next group heading.
                    currentRow++;
                } //dataRowVie2
            } //dataRowView

            // AutoFitRows sizes every row to its content. Rows 1 and 2 are then set back to fixed
            // heights so the logo and title area keeps its size.
            ws.AutoFitRows();

            //  RADEK 1
            ws.Cells.Rows[0].Height = 26;

            //  RADEK 2 
            ws.Cells.Rows[1].Height = 20;

            ws.FreezePanes("J7", 7, 9);


            #endregion

        }

        /// <summary>
        /// Exports the report to the path chosen in frmTiskyExcel_ASPOSE. If ds is null, has no
        /// tables or its Objekty table has no rows, the method does nothing and shows no message.
        /// </summary>
        public void ExportReport4(DataSet ds)
        {
            if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables["Objekty"].Rows.Count > 0)
            {
                string saveFileName = "";

                // FilterIndex 2 preselects the entry that the switch below saves as Xlsx.
                frmTiskyExcel_ASPOSE dlg = new frmTiskyExcel_ASPOSE();
                dlg.FilterIndex = 2;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    saveFileName = dlg.Path;
                    // The path and the format index are read only after the dialog returns OK.
                    int Filter = dlg.FilterIndex;

                    // The licence is set before the Workbook is created. A new Workbook holds a
                    // default sheet, and Clear removes it so that the first exported sheet gets
                    // index 0.
                    Nastav_licenci_ASPOSE();
                    AsposeBook = new Workbook();
                    AsposeBook.Worksheets.Clear();
                    // vsechnyNazvy collects every sheet name already used, for the duplicate check
                    // below.
                    ArrayList vsechnyNazvy = new ArrayList();

                    // Only Objekty rows with kod_strom above zero get a sheet, in cesta_trid
                    // order.
                    DataView dvKapitoly = new DataView(ds.Tables["Objekty"], "kod_strom>0", "cesta_trid ASC", DataViewRowState.CurrentRows);

                    // no is the sheet index passed on for each object. It rises by one per sheet,
                    // matching the position each new sheet takes after Clear.
                    int no = 0;
                    foreach (DataRowView drvKapitoly in dvKapitoly)
                    {
                        // Suffix counter for duplicate names, reset to 1 for each object.
                        int kontrolovany = 1;

                        // ToString turns DBNull into empty text, so a missing znacka falls into
                        // the blank-name case below.
                        string novyNazev = drvKapitoly["znacka"].ToString();   
                        // upravit název, když je prázdný
                        if (novyNazev.Trim() == "")
                        {
                            novyNazev = "List 1";
                        }

                        // ořeznutí názvu listu, pokud je delší než 31 znaků
                        novyNazev = KontrolaNazvuListu(novyNazev);

                        // kontrola duplicity názvu
                        bool konec = true;
                        // jenNazev keeps the base name, so each suffix attempt replaces the
                        // previous suffix instead of stacking on it. Example: three objects with
                        // znacka SO 01 give the sheets SO 01, SO 01.1 and SO 01.2. For the third
                        // object both SO 01 and SO 01.1 are taken before SO 01.2 is tried.
                        string jenNazev = novyNazev;
                        while (konec == true)
                        {
                            // namísto kapitoly s daným číslem obsazeno, cyklí se a zvětšuje se čislo o 1
                            if (vsechnyNazvy.Contains(novyNazev))
                            {
                                novyNazev = jenNazev + "." + kontrolovany;
                                kontrolovany++;
                            }
                            else
                            {
                                vsechnyNazvy.Add(novyNazev); // pridat nazev listu do vsech spolecne
                                konec = false;
                            }
                        }

                        // Passes the unique name, the sheet index and the object's kod. The
                        // unboxing cast requires kod to be stored as Int32.
                        ExportujNaStranku6218(ds, novyNazev, no, (int)drvKapitoly["kod"]);
                        no++;

                    }

                    // An empty path from the dialog skips both saving and opening.
                    if (saveFileName != string.Empty)
                    {
                        try
                        {
                            // Filter 1 and any unknown value save as Excel 97–2003, 2 saves as
                            // Xlsx and 3 saves as ODS.
                            switch (Filter)
                            {
                                case 1: AsposeBook.Save(saveFileName, new XlsSaveOptions(SaveFormat.Excel97To2003)); break;
                                case 2: AsposeBook.Save(saveFileName, new XlsSaveOptions(SaveFormat.Xlsx)); break;
                                case 3: AsposeBook.Save(saveFileName, SaveFormat.ODS); break;
                                default: AsposeBook.Save(saveFileName, new XlsSaveOptions(SaveFormat.Excel97To2003)); break;
                            }
                        }
                        catch
                        {
                            // Any save error shows the strUlozeniSelhalo message and returns, so
                            // the code never tries to open a file whose save failed.
                            MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        try
                        {
                            // Asks the system to open the saved file with the program associated
                            // with its extension. A failure here only shows a message; the saved
                            // file stays in place.
                            System.Diagnostics.Process.Start(saveFileName);
                        }
                        catch
                        {
                            MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                    }                    
                }
                else
                {
                    // Reached when the dialog returns anything other than OK. It shows the
                    // strNejsouDataProSestavu message.
                    MessageBox.Show(StringResource.GetString("strNejsouDataProSestavu"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
        }
    }
}
