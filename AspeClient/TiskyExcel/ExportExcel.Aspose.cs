/*
 * Builds a spreadsheet that recaps prices per object from a DataSet and lets the user save and
 * open it. One worksheet gets a header block and one row per "Objekty" row. Each row has fixed
 * price columns, then one column per "SeznamDod" row filled from matching "Dodatky" rows, then two
 * SUMIF columns that split those amounts into negative and positive totals. A final row sums every
 * numeric column. StrankaObjektu is called with the same workbook after each object row is
 * written. The cell styles are assigned to class members rather than locals, so any other member
 * that reads them sees the values set by the latest call.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using System.IO;
using System.Windows.Forms;
using AspeClient.modulCiselniky;
using CrystalDecisions.CrystalReports.Engine;
using AspeClient;
using System.Drawing.Printing;
using WpfAspeControls;
using System.Linq;
using System.Drawing;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using Aspose.Cells;
using Aspose.Cells.Drawing;

namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {
        #region PMD
        #region Rekapitulace položek měněných ZBV
        /// <summary>
        /// Tisk rekapitulace měněných ZBV ošetřených struktur pro sestavu ObjectItemsRecapReport
        /// </summary>
        public void Rekap_polozek_menenych_ZBV(DataSet ds)
        {
            // Runs only when the DataSet has a non-empty second table and its "Parametry" row
            // names this report class; every other input falls through to the error message at the
            // end.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[1] != null && ds.Tables[1].Rows.Count > 0 && ds.Tables["Parametry"].Rows[0]["Trida_sestavy"].ToString() == "AspeClient.ObjectItemsRecapReport")
            {
                    #region Deklarace pro ExcelData
                    string saveFileName = "";
                    // The dialog supplies both the target path and the chosen format, and the
                    // format is read back as FilterIndex for the save switch below.
                    frmTiskyExcel_ASPOSE saveFileDialog1 = new frmTiskyExcel_ASPOSE();

                    // Cancelling the dialog ends the method silently, with no workbook built and
                    // no message shown.
                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        saveFileName = saveFileDialog1.Path;
                        int index = saveFileDialog1.FilterIndex;

                        Aspose.Cells.Workbook book = new Workbook();
                        // Clearing the default sheets leaves "Rekapitulace" as the only sheet at
                        // the point StrankaObjektu is first called.
                        book.Worksheets.Clear();
                        Aspose.Cells.Worksheet sheet = book.Worksheets.Add("Rekapitulace");
                        #endregion

                        Nastav_licenci_ASPOSE();
                        // This light fill colour is shared by the column-header style and the
                        // totals-row style, so those two bands stand out from the data rows.
                        System.Drawing.Color contractColor = System.Drawing.Color.FromArgb(255, 242, 204);

                        #region Stylo hlavičky
                        // Assigning the styles to class members rather than locals means each call
                        // replaces the styles left by the previous export.
                        Hlavicka = new Aspose.Cells.Style();
                        Hlavicka.Font.Size = 22;
                        Hlavicka.Font.IsBold = true;
                        Hlavicka.HorizontalAlignment = TextAlignmentType.Center;
                        Hlavicka.Font.Name = "Calibri";
                        Hlavicka.IsTextWrapped = false;
                        #endregion
                        #region Stylo názvu stavby
                        Stavba = new Aspose.Cells.Style();
                        Stavba.Font.Size = 11;
                        Stavba.Font.IsBold = true;
                        Stavba.HorizontalAlignment = TextAlignmentType.Left;
                        Stavba.Font.Name = "Calibri";
                        Stavba.IsTextWrapped = false;
                        #endregion
                        #region Stylo Hlavicka tabulky
                        HlavickaTabulky = new Aspose.Cells.Style();
                        HlavickaTabulky.Font.Size = 11;
                        HlavickaTabulky.Font.IsBold = true;
                        HlavickaTabulky.HorizontalAlignment = TextAlignmentType.Center;
                        HlavickaTabulky.VerticalAlignment = TextAlignmentType.Top;
                        HlavickaTabulky.Font.Name = "Calibri";
                        HlavickaTabulky.Pattern = BackgroundType.Solid;
                        HlavickaTabulky.ForegroundColor = contractColor;
                        HlavickaTabulky.IsTextWrapped = true;
                        HlavickaTabulky.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Thin;
                        HlavickaTabulky.Borders[BorderType.LeftBorder].Color = System.Drawing.Color.Black;
                        HlavickaTabulky.Borders[BorderType.TopBorder].Color = System.Drawing.Color.Black;
                        HlavickaTabulky.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Thin;
                        HlavickaTabulky.Borders[BorderType.RightBorder].Color = System.Drawing.Color.Black;
                        HlavickaTabulky.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Thin;
                        HlavickaTabulky.Borders[BorderType.BottomBorder].Color = System.Drawing.Color.Black;
                        HlavickaTabulky.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Thin;
                        #endregion
                        #region Stylo Dole tabulky
                        DoleTabulka = new Aspose.Cells.Style();
                        DoleTabulka.Font.Size = 11;
                        DoleTabulka.Font.IsBold = true;
                        DoleTabulka.Font.Name = "Calibri";
                        DoleTabulka.Pattern = BackgroundType.Solid;
                        DoleTabulka.ForegroundColor = contractColor;
                        DoleTabulka.IsTextWrapped = true;
                        // The number format comes from the order's decimal-place setting. A DBNull
                        // or a value outside 0–255 makes Convert.ToByte throw, and this method
                        // does not catch that.
                        DoleTabulka.Custom = nastavDesMista(Convert.ToByte(ds.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr"]));
                        DoleTabulka.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Thin;
                        DoleTabulka.Borders[BorderType.LeftBorder].Color = System.Drawing.Color.Black;
                        DoleTabulka.Borders[BorderType.TopBorder].Color = System.Drawing.Color.Black;
                        DoleTabulka.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Thin;
                        DoleTabulka.Borders[BorderType.RightBorder].Color = System.Drawing.Color.Black;
                        DoleTabulka.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Thin;
                        DoleTabulka.Borders[BorderType.BottomBorder].Color = System.Drawing.Color.Black;
                        DoleTabulka.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Thin;

                        #endregion
                        #region Stylo Text tabulky
                        TextTabulky = new Aspose.Cells.Style();
                        TextTabulky.Font.Size = 11;
                        TextTabulky.Font.IsBold = false;
                        TextTabulky.Font.Name = "Calibri";
                        TextTabulky.IsTextWrapped = false;
                        TextTabulky.Custom = nastavDesMista(Convert.ToByte(ds.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr"]));
                        TextTabulky.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Thin;
                        TextTabulky.Borders[BorderType.LeftBorder].Color = System.Drawing.Color.Black;
                        TextTabulky.Borders[BorderType.TopBorder].Color = System.Drawing.Color.Black;
                        TextTabulky.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Thin;
                        TextTabulky.Borders[BorderType.RightBorder].Color = System.Drawing.Color.Black;
                        TextTabulky.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Thin;
                        TextTabulky.Borders[BorderType.BottomBorder].Color = System.Drawing.Color.Black;
                        TextTabulky.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Thin;

                        // These two copies keep every border and font setting of TextTabulky and
                        // differ only in their decimal-place formats, which are taken from other
                        // order columns.
                        TextTabulkyJOC = TextTabulky.Copy();
                        TextTabulkyJOC.Custom = nastavDesMista(Convert.ToByte(ds.Tables["Zakazka"].Rows[0]["pocet_des_jedn_oc_pr"]));
                        TextTabulkyMnoz = TextTabulky.Copy();
                        TextTabulkyMnoz.Custom = nastavDesMista(Convert.ToByte(ds.Tables["Zakazka"].Rows[0]["pocet_des_mnoz_pr"]));
                        #endregion

                        // pocetVet is the zero-based row index used with Cells[row, col]; it is
                        // converted to one-based A1 row numbers wherever formulas are built.
                        int pocetVet = 0;
                        #region Zakladni nastaveni tabulky (Cells, Rows, Columns atd.)
                        sheet.IsGridlinesVisible = false;
                        // With All set, SetStyle and ApplyStyle copy every property of the given
                        // style instead of only selected ones.
                        StyleFlag flag = new StyleFlag();
                        flag.All = true;

                        pocetVet += 1;

                        sheet.Cells.Rows[0].Height = 17;
                        sheet.Cells.Columns[0].Width = 4;

                        #region ASPE logo
                        Nastav_logo_ASPE(nazevLogo_mini);
                        // The picture added is whatever logoASPE holds after the call above.
                        // Because the sheet is new, it becomes Pictures[0], which the next two
                        // lines resize to 20×20 pixels.
                        sheet.Pictures.Add(0, 0, logoASPE);
                        ((Aspose.Cells.Drawing.Shape)sheet.Pictures[0]).Height = 20;// height in pixels
                        ((Aspose.Cells.Drawing.Shape)sheet.Pictures[0]).Width = 20;// width in pixels
                        sheet.Cells[0, 1].PutValue("Aspe");
                        sheet.Cells[0, 1].SetStyle(Stavba, flag);

                        #endregion
                        sheet.Cells[1, 0].Value = "3.10.3";
                        // The medium top border starts at column A and spans 6 + n columns, where
                        // n is the number of "SeznamDod" rows.
                        sheet.Cells.CreateRange(1, 0, 1, 6 + ds.Tables["SeznamDod"].Rows.Count).SetOutlineBorder(Aspose.Cells.BorderType.TopBorder, CellBorderType.Medium, Color.Black);
                        /*O C T A R A              B                    C              D                 E             F                */
                        /*                   |Značka objektu | Název objektu | Cena dle SoD |Cena ZBV celkem|  Cena celkem */
                        /*1                  | SO 04         |     Vrat      |  118 386,80  |       42,61   | 118 429,41   */
                        #region Vytvoření hlavičky
                        /* Nadpis Rekapitulace*/
                        pocetVet += 1;
                        sheet.Cells[pocetVet, 1].Value = "Rekapitulace změn na objektech";
                        sheet.Cells[pocetVet, 1].SetStyle(Hlavicka, flag);
                        // The title is merged across columns B to F of zero-based row 2, which is
                        // later given a height of 30.
                        sheet.Cells.Merge(pocetVet, 1, 1, 5);
                        /* Nazev stavby */
                        pocetVet += 1;
                        sheet.Cells[pocetVet, 1].Value = "Stavba:";
                        sheet.Cells[pocetVet, 1].SetStyle(Stavba, flag);
                        // The site line joins the order code and name with a hyphen.
                        sheet.Cells[pocetVet, 2].Value = ds.Tables["Zakazka"].Rows[0]["zn_zakazka"] + "-" + ds.Tables["Zakazka"].Rows[0]["nz_zakazka"];
                        sheet.Cells[pocetVet, 2].SetStyle(Stavba, flag);
                        /* prazdne radky */
                        pocetVet += 1;
                        // Rows 4 and 5 stay empty, so the column headers start at zero-based row
                        // 6.
                        pocetVet += 1;
                        /* Nazvy sloupecku*/
                        pocetVet += 1;
                        /* Značka objektu*/
                        sheet.Cells[pocetVet, 1].Value = "Značka objektu";
                        // Each fixed header is styled on both header rows before merging, so the
                        // merged block keeps its borders on both rows. Row pocetVet + 2
                        // (zero-based 8) gets the column number.
                        sheet.Cells[pocetVet, 1].SetStyle(HlavickaTabulky, flag);
                        sheet.Cells[pocetVet + 1, 1].SetStyle(HlavickaTabulky, flag);
                        sheet.Cells.Merge(pocetVet, 1, 2, 1);
                        sheet.Cells[pocetVet + 2, 1].Value = "1";
                        sheet.Cells[pocetVet + 2, 1].SetStyle(HlavickaTabulky, flag);

                        /* Naz objektu*/
                        sheet.Cells[pocetVet, 2].Value = "Název objektu";
                        sheet.Cells[pocetVet, 2].SetStyle(HlavickaTabulky, flag);
                        sheet.Cells[pocetVet + 1, 2].SetStyle(HlavickaTabulky, flag);
                        sheet.Cells.Merge(pocetVet, 2, 2, 1);
                        sheet.Cells[pocetVet + 2, 2].Value = "2";
                        sheet.Cells[pocetVet + 2, 2].SetStyle(HlavickaTabulky, flag);
                        /* Cena dle SoD*/
                        sheet.Cells[pocetVet, 3].Value = "Cena dle SoD\n[" + ds.Tables["Zakazka"].Rows[0]["mena"].ToString().TrimEnd() + "]";
                        sheet.Cells[pocetVet, 3].SetStyle(HlavickaTabulky, flag);
                        sheet.Cells[pocetVet + 1, 3].SetStyle(HlavickaTabulky, flag);
                        sheet.Cells.Merge(pocetVet, 3, 2, 1);
                        sheet.Cells[pocetVet + 2, 3].Value = "3";
                        sheet.Cells[pocetVet + 2, 3].SetStyle(HlavickaTabulky, flag);
                        /* Cena ZBV celkem*/
                        sheet.Cells[pocetVet, 4].Value = "Cena ZBV\ncelkem [" + ds.Tables["Zakazka"].Rows[0]["mena"].ToString().TrimEnd() + "]";
                        sheet.Cells[pocetVet, 4].SetStyle(HlavickaTabulky, flag);
                        sheet.Cells[pocetVet + 1, 4].SetStyle(HlavickaTabulky, flag);
                        sheet.Cells.Merge(pocetVet, 4, 2, 1);
                        sheet.Cells[pocetVet + 2, 4].Value = "4";
                        sheet.Cells[pocetVet + 2, 4].SetStyle(HlavickaTabulky, flag);
                        /* Cena celkem*/
                        sheet.Cells[pocetVet, 5].Value = "Cena celkem\n[" + ds.Tables["Zakazka"].Rows[0]["mena"].ToString().TrimEnd() + "]";
                        sheet.Cells[pocetVet, 5].SetStyle(HlavickaTabulky, flag);
                        sheet.Cells[pocetVet + 1, 5].SetStyle(HlavickaTabulky, flag);
                        sheet.Cells.Merge(pocetVet, 5, 2, 1);
                        sheet.Cells[pocetVet + 2, 5].Value = "5";
                        sheet.Cells[pocetVet + 2, 5].SetStyle(HlavickaTabulky, flag);

                        // pismena collects the column letter of every column from G onward, in
                        // order: each "SeznamDod" column, then Méněpráce, then Vícepráce.
                        ArrayList pismena = new ArrayList();
                        int pocetSloupce = 6;
                        // Each "SeznamDod" row adds one column starting at G. These headers are
                        // not merged: the top row holds "znacka - nazev" and the second row holds
                        // the "Cena ZBV" label.
                        foreach (DataRow dr in ds.Tables["SeznamDod"].Rows)
                        {
                            sheet.Cells[pocetVet, pocetSloupce].Value = dr["znacka"].ToString().TrimEnd() + " - " + dr["nazev"].ToString().TrimEnd();
                            sheet.Cells[pocetVet, pocetSloupce].SetStyle(HlavickaTabulky, flag);
                            sheet.Cells[pocetVet + 1, pocetSloupce].Value = "Cena ZBV [" + ds.Tables["Zakazka"].Rows[0]["mena"].ToString().TrimEnd() + "]";
                            sheet.Cells[pocetVet + 1, pocetSloupce].SetStyle(HlavickaTabulky, flag);
                            // The printed column number equals the zero-based column index, which
                            // continues the sequence where B showed 1 and F showed 5, so G shows
                            // 6.
                            sheet.Cells[pocetVet + 2, pocetSloupce].Value = pocetSloupce.ToString();
                            sheet.Cells[pocetVet + 2, pocetSloupce].SetStyle(HlavickaTabulky, flag);
                            // The result is used as the A1 column letter in the formulas below;
                            // the +1 passes the one-based column number for zero-based index
                            // pocetSloupce.
                            pismena.Add(vratPismeno(pocetSloupce+1));
                            pocetSloupce += 1;
                        }
                        #endregion
                        // The negative-amounts column sits right after the last "SeznamDod"
                        // column, at index 6 + n.
                        sheet.Cells[pocetVet, pocetSloupce].Value = "Méněpráce\n[Kč]";
                        sheet.Cells[pocetVet, pocetSloupce].SetStyle(HlavickaTabulky, flag);
                        sheet.Cells[pocetVet + 1, pocetSloupce].SetStyle(HlavickaTabulky, flag);
                        sheet.Cells.Merge(pocetVet, pocetSloupce, 2, 1);
                        sheet.Cells[pocetVet + 2, pocetSloupce].Value = pocetSloupce.ToString();
                        sheet.Cells[pocetVet + 2, pocetSloupce].SetStyle(HlavickaTabulky, flag);
                        pismena.Add(vratPismeno(pocetSloupce+1));
                        pocetSloupce += 1;
                        // The positive-amounts column is at 7 + n. pocetSloupce is not advanced
                        // past it, and it is reset to 6 for each data row.
                        sheet.Cells[pocetVet, pocetSloupce].Value = "Vícepráce\n[Kč]";
                        sheet.Cells[pocetVet, pocetSloupce].SetStyle(HlavickaTabulky, flag);
                        sheet.Cells[pocetVet + 1, pocetSloupce].SetStyle(HlavickaTabulky, flag);
                        sheet.Cells.Merge(pocetVet, pocetSloupce, 2, 1);
                        sheet.Cells[pocetVet + 2, pocetSloupce].Value = pocetSloupce.ToString();
                        sheet.Cells[pocetVet + 2, pocetSloupce].SetStyle(HlavickaTabulky, flag);
                        pismena.Add(vratPismeno(pocetSloupce+1));
                        /* Tady zabezpeci vypsani objektu*/
                        #region Hotove objekty
                        pocetVet += 3;
                        // Each object becomes one recap row.
                        foreach (DataRow dr in ds.Tables["Objekty"].Rows)
                        {
                            sheet.Cells[pocetVet, 1].Value = dr["cesta"];
                            sheet.Cells[pocetVet, 1].SetStyle(TextTabulky, flag);

                            sheet.Cells[pocetVet, 2].Value = dr["nazev"];
                            sheet.Cells[pocetVet, 2].SetStyle(TextTabulky, flag);

                            sheet.Cells[pocetVet, 3].Value = dr["oc_puv"];
                            sheet.Cells[pocetVet, 3].SetStyle(TextTabulky, flag);

                            sheet.Cells[pocetVet, 4].Value = dr["dod_fakt"];
                            sheet.Cells[pocetVet, 4].SetStyle(TextTabulky, flag);

                            sheet.Cells[pocetVet, 5].Value = dr["oc"];
                            sheet.Cells[pocetVet, 5].SetStyle(TextTabulky, flag);

                            pocetSloupce = 6;
                            foreach (DataRow dDr in ds.Tables["SeznamDod"].Rows)
                            {
                                // The filter matches on code, name and stage. Doubling single
                                // quotes keeps them literal inside the DataTable.Select string,
                                // etapa is compared unquoted to k_vety, and only the first match
                                // is used.
                                DataRow[] drZarazen = ds.Tables["Dodatky"].Select("znacka='" + dDr["znacka"].ToString().Replace("'", "''") + "' and nazev ='" + dDr["nazev"].ToString().Replace("'", "''") + "' and etapa = " + dr["k_vety"]);
                                if (drZarazen.Length > 0)
                                {
                                    sheet.Cells[pocetVet, pocetSloupce].Value = drZarazen[0]["cena_fakt"];
                                }
                                // The style is applied even when nothing matched, so empty amount
                                // cells still get borders and the number format.
                                sheet.Cells[pocetVet, pocetSloupce].SetStyle(TextTabulky, flag);
                                pocetSloupce += 1;
                            }
                            // More than two letters means at least one "SeznamDod" column exists;
                            // with none, the two summary cells are styled but left empty.
                            if (pismena.Count > 2)
                            {
                                // Example: with n = 2, pismena is G, H, I, J and Count − 3 selects
                                // H. On zero-based row 9 this writes =SUMIF(G10:H10,"<0") in I10
                                // and the ">0" version in J10.
                                sheet.Cells[pocetVet, pocetSloupce].Formula = "=SUMIF("+ pismena[0].ToString().Trim() + (pocetVet+1)  + ":"+ pismena[pismena.Count-3].ToString().Trim() + (pocetVet + 1) + ",\"<0\")";
                                sheet.Cells[pocetVet, pocetSloupce+1].Formula = "=SUMIF(" + pismena[0].ToString().Trim() + (pocetVet + 1) + ":" + pismena[pismena.Count - 3].ToString().Trim() + (pocetVet + 1) + ",\">0\")"; 
                            }
                            sheet.Cells[pocetVet, pocetSloupce].SetStyle(TextTabulky, flag);
                            sheet.Cells[pocetVet, pocetSloupce+1].SetStyle(TextTabulky, flag);
                            // StrankaObjektu receives the whole DataSet, the current object row
                            // and the same workbook, once per object after that object's recap row
                            // is complete.
                            StrankaObjektu(ds, dr, book);
                            pocetVet++;
                        }
                        #endregion
                        #region Doplneni souctu na konci
                        // After k objects pocetVet is 9 + k. Adding 1 makes it the one-based A1
                        // number of the row just below the data. For example, with k = 3 the data
                        // occupies rows 10–12 and totals go on row 13.
                        pocetVet += 1;
                        sheet.Cells["B" + pocetVet].Value = "Celkem:";
                        // Merge takes zero-based indices, so pocetVet − 1 is the same totals row;
                        // the label spans columns B and C.
                        sheet.Cells.Merge(pocetVet-1, 1, 1, 2);

                        // Each sum runs from the first data row (10) to the row above the totals,
                        // for example D10:D12 when there are three objects.
                        sheet.Cells["D" + pocetVet].Formula = " = SUM( D10:D" + (pocetVet - 1) + ")";
                        sheet.Cells["E" + pocetVet].Formula = " = SUM( E10:E" + (pocetVet - 1) + ")";
                        sheet.Cells["F" + pocetVet].Formula = " = SUM( F10:F" + (pocetVet - 1) + ")";
                        pocetSloupce = 6;
                        // Every column from G on gets a column total and a width of 20. The width
                        // index starts at 6 because pismena[0] is column G.
                        foreach(object prvek in pismena)
                        {
                            sheet.Cells[prvek.ToString()+ pocetVet].Formula = " = SUM("+ prvek.ToString() +"10:" + prvek.ToString() + (pocetVet - 1) + ")";
                            book.Worksheets[0].Cells.SetColumnWidth(pocetSloupce, 20);
                            pocetSloupce += 1;

                        }
                        // After the loop pocetSloupce is 8 + n, so the range covers 7 + n columns,
                        // from B through the Vícepráce column.
                        sheet.Cells.CreateRange(pocetVet - 1, 1, 1, pocetSloupce-1).ApplyStyle(DoleTabulka, flag);
                        // Rows 0–8 (title and headers) and columns A–F (object code, name and the
                        // three prices) stay visible while scrolling.
                        sheet.FreezePanes("G10", 9, 6); // Zmraznuti prvnich devet radku a hlavicky
                        #endregion
                        #region vraceni spravne Sirky sloupecku 
                        // These widths for B–F are set after the totals loop, which only touches
                        // columns from G onward.
                        sheet.Cells.SetColumnWidth(1, 14);
                        sheet.Cells.SetColumnWidth(2, 40);
                        sheet.Cells.SetColumnWidth(3, 16);
                        sheet.Cells.SetColumnWidth(4, 16);
                        sheet.Cells.SetColumnWidth(5, 16);
                        #endregion
                        #region Nastaveni napr velikost radku
                        // Row 2 holds the large title, rows 6–7 hold the wrapped two-row headers,
                        // and row 8 holds the column numbers.
                        sheet.Cells.SetRowHeight(2, 30);
                        sheet.Cells.SetRowHeight(6, 20);
                        sheet.Cells.SetRowHeight(7, 20);
                        sheet.Cells.SetRowHeight(8, 15);
                        #endregion
                        #endregion
                        // An empty path skips saving and opening, leaving the built workbook
                        // unused.
                        if (saveFileName != string.Empty)
                        {
                            try
                            {
                                // Filter 1 saves legacy .xls, 2 saves .xlsx, 3 saves OpenDocument,
                                // and any other index falls back to .xls.
                                switch (index)
                                {
                                    case 1:
                                        book.Save(saveFileName, new XlsSaveOptions(SaveFormat.Excel97To2003));
                                        break;
                                    case 2:
                                        book.Save(saveFileName, new XlsSaveOptions(SaveFormat.Xlsx));
                                        break;
                                    case 3:
                                        book.Save(saveFileName, SaveFormat.Ods);
                                        break;
                                    default:
                                        book.Save(saveFileName, new XlsSaveOptions(SaveFormat.Excel97To2003));
                                        break;
                                }
                            }
                            catch
                            {
                                // Returning here keeps the open step from running on a file that
                                // was not written.
                                MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }

                            // The file is opened only after a successful save.
                            try
                            {
                                // The saved file's path is handed to Process.Start. If that
                                // throws, a message is shown and the saved file is left as it is.
                                System.Diagnostics.Process.Start(saveFileName);
                            }
                            catch
                            {
                                MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
            }
            else
            {
                // Reached when the DataSet is null, has too few or empty tables, or belongs to a
                // different report class.
                MessageBox.Show(StringResource.GetString("strNejsouDataProSestavu"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }
        #endregion
        #endregion
    }
}
