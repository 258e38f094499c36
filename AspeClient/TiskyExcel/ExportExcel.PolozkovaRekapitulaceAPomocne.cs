/*
 * Builds a landscape A4 Excel sheet with Aspose.Cells that lists the drawn items from a DataSet,
 * and holds helpers for period text, column letters, number formats, sum formulas, licence and
 * logo loading, and translated captions. ExportToExcel6123 reads the decimal counts and print
 * options from the first rows of the "Stavba" and "Parametry" tables. It builds its styles,
 * replaces the shared AsposeBook with a workbook holding one sheet kept in wsRekapitulace, and
 * calls Nastav_licenci_ASPOSE and Nastav_logo_ASPE before placing the logo stream stored in
 * logoASPE. It then writes header rows 4–7 and one data row per item from row 8. Preklad caches a
 * ResourceManager in the resourceManager field and picks the ResourceSet that GetTranslatedText
 * searches.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using AspeClient.Tools;
using Aspose.Cells;
using Aspose.Cells.Charts;
using Aspose.Cells.Drawing;
using System.Globalization;

namespace AspeClient.TiskyExcel
{
   public partial class ExportExcel
   {
       /// <summary>
       /// Only the first row of "Stavba" and of "Parametry" is read, so each table must hold at
       /// least one row. Numeric cells use three custom formats: quantity (myFormat), unit price
       /// (joc_mist) and total price (cena_mist).
       /// </summary>
       private void ExportToExcel6123(System.Data.DataSet ds)
       {
           string myFormat;
           // A decimal count from 1 to 6 adds that many zeros after the point; 0 or any other
           // value keeps the integer pattern. For example, pocdesm1 = 2 gives "### ### ###
           // ##0.00".
           int pocdesm1 = Convert.ToInt32(ds.Tables["Stavba"].Rows[0]["pocet_des_mnoz_pr_cerp"]);
           myFormat = "### ### ### ##0";
           if (pocdesm1 == 1) { myFormat = "### ### ### ##0.0"; }
           if (pocdesm1 == 2) { myFormat = "### ### ### ##0.00"; }
           if (pocdesm1 == 3) { myFormat = "### ### ### ##0.000"; }
           if (pocdesm1 == 4) { myFormat = "### ### ### ##0.0000"; }
           if (pocdesm1 == 5) { myFormat = "### ### ### ##0.00000"; }
           if (pocdesm1 == 6) { myFormat = "### ### ### ##0.000000"; }
           string joc_mist = "### ### ### ##0";
           int pocdesm2 = Convert.ToInt32(ds.Tables["Stavba"].Rows[0]["pocet_des_jedn_oc_pr"]);
           if (pocdesm2 == 1) { joc_mist = "### ### ### ##0.0"; }
           if (pocdesm2 == 2) { joc_mist = "### ### ### ##0.00"; }
           if (pocdesm2 == 3) { joc_mist = "### ### ### ##0.000"; }
           if (pocdesm2 == 4) { joc_mist = "### ### ### ##0.0000"; }
           if (pocdesm2 == 5) { joc_mist = "### ### ### ##0.00000"; }
           if (pocdesm2 == 6) { joc_mist = "### ### ### ##0.000000"; }
           string cena_mist = "### ### ### ##0";
           // pocdesm3 is used twice: it picks cena_mist here, and it is also the digit count
           // passed to ROUND in each row's price formula, so the rounded value and the shown
           // decimals agree.
           int pocdesm3 = Convert.ToInt32(ds.Tables["Stavba"].Rows[0]["pocet_des_celk_oc_pr_cerp"]);
           if (pocdesm3 == 1) { cena_mist = "### ### ### ##0.0"; }
           if (pocdesm3 == 2) { cena_mist = "### ### ### ##0.00"; }
           if (pocdesm3 == 3) { cena_mist = "### ### ### ##0.000"; }
           if (pocdesm3 == 4) { cena_mist = "### ### ### ##0.0000"; }
           if (pocdesm3 == 5) { cena_mist = "### ### ### ##0.00000"; }
           if (pocdesm3 == 6) { cena_mist = "### ### ### ##0.000000"; }

           // Title style: 16 pt bold, centred both ways, with a medium black border on every side.
           // It is applied across the merged title row B4:O4.
           Style nStyle1 = new Style();
           nStyle1.Font.Size = 16;
           nStyle1.Font.IsBold = true;
           nStyle1.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
           nStyle1.Font.Name = "Arial";
           nStyle1.Pattern = BackgroundType.Solid;
           nStyle1.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
           nStyle1.SetBorder(BorderType.TopBorder, CellBorderType.Medium, System.Drawing.Color.Black);
           nStyle1.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, System.Drawing.Color.Black);
           nStyle1.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, System.Drawing.Color.Black);
           nStyle1.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);

           Style nStyle2 = new Style();
           nStyle2.Font.Size = 12;
           nStyle2.Font.IsBold = true;
           nStyle2.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
           nStyle2.Font.Name = "Arial";
           nStyle2.Pattern = BackgroundType.Solid;
           nStyle2.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;

           Style nStyle3 = new Style();
           nStyle3.Font.Size = 10;
           nStyle3.Font.IsBold = true;
           nStyle3.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
           nStyle3.Font.Name = "Arial";
           nStyle3.IsTextWrapped = true;
           nStyle3.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;

           // nStyle4, nStyle5 and nStyle6 differ mainly in their number format. They are used for
           // quantity (M), unit price (N) and total price (O).
           Style nStyle4 = new Style();
           nStyle4.Font.Size = 9;
           nStyle4.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
           nStyle4.Font.Name = "Arial";
           nStyle4.Pattern = BackgroundType.Solid;
           nStyle4.Custom = myFormat;
           nStyle4.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
           nStyle4.SetBorder(BorderType.TopBorder, CellBorderType.Medium, System.Drawing.Color.Black);
           nStyle4.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, System.Drawing.Color.Black);
           nStyle4.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, System.Drawing.Color.Black);
           nStyle4.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);

           Style nStyle5 = new Style();
           nStyle5.Font.Size = 9;
           nStyle5.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
           nStyle5.Font.Name = "Arial";
           nStyle5.Custom = joc_mist;
           nStyle5.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
           nStyle5.SetBorder(BorderType.TopBorder, CellBorderType.Medium, System.Drawing.Color.Black);
           nStyle5.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, System.Drawing.Color.Black);
           nStyle5.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, System.Drawing.Color.Black);
           nStyle5.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);

           Style nStyle6 = new Style();
           nStyle6.Font.Size = 9;
           nStyle6.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
           nStyle6.Font.Name = "Arial";
           nStyle6.Custom = cena_mist;
           nStyle6.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
           nStyle6.SetBorder(BorderType.TopBorder, CellBorderType.Medium, System.Drawing.Color.Black);
           nStyle6.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, System.Drawing.Color.Black);
           nStyle6.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, System.Drawing.Color.Black);
           nStyle6.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);

           // nStyle8 is for left-aligned, wrapped text in data rows. nStyle9 is the bold, centred
           // header style, and nStyle10 centres short data values such as month, order number and
           // price system.
           Style nStyle8 = new Style();
           nStyle8.Font.Size = 9;
           nStyle8.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
           nStyle8.Font.Name = "Arial";
           nStyle8.Pattern = BackgroundType.Solid;
           nStyle8.IsTextWrapped = true;
           nStyle8.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
           nStyle8.SetBorder(BorderType.TopBorder, CellBorderType.Medium, System.Drawing.Color.Black);
           nStyle8.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, System.Drawing.Color.Black);
           nStyle8.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, System.Drawing.Color.Black);
           nStyle8.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);

           Style nStyle9 = new Style();
           nStyle9.Font.Size = 9;
           nStyle9.Font.IsBold = true;
           nStyle9.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
           nStyle9.Font.Name = "Arial";
           nStyle9.Pattern = BackgroundType.Solid;
           nStyle9.IsTextWrapped = true;
           nStyle9.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
           nStyle9.SetBorder(BorderType.TopBorder, CellBorderType.Medium, System.Drawing.Color.Black);
           nStyle9.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, System.Drawing.Color.Black);
           nStyle9.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, System.Drawing.Color.Black);
           nStyle9.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);

           Style nStyle10 = new Style();
           nStyle10.Font.Size = 9;
           nStyle10.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
           nStyle10.Font.Name = "Arial";
           nStyle10.Pattern = BackgroundType.Solid;
           nStyle10.IsTextWrapped = true;
           nStyle10.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
           nStyle10.SetBorder(BorderType.TopBorder, CellBorderType.Medium, System.Drawing.Color.Black);
           nStyle10.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, System.Drawing.Color.Black);
           nStyle10.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, System.Drawing.Color.Black);
           nStyle10.SetBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);

           // With All set, ApplyStyle copies every attribute of the style to each cell of the
           // range, not only the ones changed from the default.
           StyleFlag Flag = new StyleFlag();
           Flag.All = true;

           // Any workbook already held in AsposeBook is replaced. Clearing the default sheets and
           // then adding one makes the new sheet index 0, which the next lines rely on.
           AsposeBook = new Aspose.Cells.Workbook();
           AsposeBook.Worksheets.Clear();
           Nastav_licenci_ASPOSE();
           // The logo stream must be loaded into logoASPE here, before Pictures.Add reads it.
           Nastav_logo_ASPE(nazevLogo);
           AsposeBook.Worksheets.Add("Seznam položek založených v ZBV");
           wsRekapitulace = AsposeBook.Worksheets[0];
           // The picture is anchored at A1, and its size is then forced to 16 by 65 so that it
           // fits in the narrow first row.
           wsRekapitulace.Pictures.Add(0, 0, logoASPE);
           wsRekapitulace.Pictures[0].Height = 16;
           wsRekapitulace.Pictures[0].Width = 65;

            wsRekapitulace.Cells[0, 1].PutValue(" Aspe");
            wsRekapitulace.Cells.Columns[0].Width = 1.43;
           
           // SetOutlineBorder draws a medium top border along the whole A1:O1 strip, spanning the
           // same columns as the table below.
           wsRekapitulace.Cells.CreateRange("A1", "O1").SetOutlineBorder(BorderType.TopBorder, CellBorderType.Medium, System.Drawing.Color.Black);
           wsRekapitulace.Cells[1, 1].PutValue("3.22");
           

           string obdobi = String.Empty;
           System.Data.DataRow rParametry = ds.Tables["Parametry"].Rows[0];
           // The period text is added to the title only when TiskObdobi is true; otherwise obdobi
           // stays empty and the title ends with a trailing space.
           if (Convert.ToBoolean(rParametry["TiskObdobi"]))
           {             
               // The period text is built from MesicOd, RokOd, MesicDo and RokDo in that order.
               obdobi = "za období: " + VratObdobi(0, Convert.ToInt32(rParametry["MesicOd"]),
                       Convert.ToInt32(rParametry["RokOd"]),
                       Convert.ToInt32(rParametry["MesicDo"]),
                       Convert.ToInt32(rParametry["RokDo"]));
           }

           // ToLower turns the month names from VratObdobi into lower case, so months 1 and 3 give
           // "... čerpání za období: leden X - březen Y".
           wsRekapitulace.Cells["B4"].PutValue("Položková rekapitulace čerpání "+ obdobi.ToLower());
           Range rng = wsRekapitulace.Cells.CreateRange("B4", "O4");
           wsRekapitulace.Cells.Rows[3].Height = 29;
           // Merge takes zero-based row, column, row count and column count: (3, 1, 1, 14) is row
           // 4 from column B across 14 columns, B4:O4.
           wsRekapitulace.Cells.Merge(3, 1, 1, 14);
           rng.ApplyStyle(nStyle1, Flag);
           wsRekapitulace.Cells["B5"].PutValue("Název a číslo Stavby:");
           wsRekapitulace.Cells.Merge(4, 1, 1, 2);
           wsRekapitulace.Cells.Rows[4].Height = 21;
           wsRekapitulace.Cells.CreateRange("B5","C5").ApplyStyle(nStyle3, Flag);
           // TrimEnd with an empty array removes trailing white space. The code comes from
           // "Stavba", while the name is read from the DataSet's first table by index.
           wsRekapitulace.Cells["D5"].PutValue(ds.Tables["Stavba"].Rows[0]["znacka"].ToString().TrimEnd(new Char[0]) + "-" + ds.Tables[0].Rows[0]["nazev"].ToString().TrimEnd(new Char[0]));
           wsRekapitulace.Cells["D5"].SetStyle(nStyle2);
           wsRekapitulace.Cells["B6"].PutValue("OBJEKT");
           wsRekapitulace.Cells.Rows[5].Height = 21;
           wsRekapitulace.Cells["B6"].SetStyle(nStyle9);
           wsRekapitulace.Cells.CreateRange("B6", "D6").ApplyStyle(nStyle9, Flag);
           // The style is applied to the whole range before merging, so the merged cell keeps its
           // border on all sides. (5, 1, 1, 3) is B6:D6, and (5, 4, 1, 3) below is E6:G6.
           wsRekapitulace.Cells.Merge(5, 1, 1, 3);
           wsRekapitulace.Cells["E6"].PutValue("ZP");
           wsRekapitulace.Cells.CreateRange("E6", "G6").ApplyStyle(nStyle9, Flag);
           wsRekapitulace.Cells.Merge(5, 4, 1, 3);
           wsRekapitulace.Cells["H6"].PutValue("Čerpané položky");
           wsRekapitulace.Cells.CreateRange("H6", "O6").ApplyStyle(nStyle9, Flag);
           // The "Čerpané položky" group header spans H6:O6 (8 columns from index 7). The value is
           // put into H6, the top-left cell that is displayed after merging.
           wsRekapitulace.Cells.Merge(5, 7, 1, 8);

           // TiskObjCestu switches between two layouts, and it is tested again for the data rows
           // and the column widths. When true, B, C and D are separate columns. When false, B
           // holds the code and the name spans the merged C7:D7.
           if (Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["TiskObjCestu"]))
           {
               wsRekapitulace.Cells["B7"].PutValue("");
               wsRekapitulace.Cells["B7"].SetStyle(nStyle9);
               wsRekapitulace.Cells["C7"].PutValue("Značka");
               wsRekapitulace.Cells["C7"].SetStyle(nStyle9);
               wsRekapitulace.Cells["D7"].PutValue("Název");
               wsRekapitulace.Cells["D7"].SetStyle(nStyle9);
           }
           else
           {
               wsRekapitulace.Cells["B7"].PutValue("Značka");
               wsRekapitulace.Cells["B7"].SetStyle(nStyle9);
               wsRekapitulace.Cells["C7"].PutValue("Název");
               wsRekapitulace.Cells.CreateRange("C7", "D7").ApplyStyle(nStyle9, Flag);
               wsRekapitulace.Cells.Merge(6, 2, 1, 2);
           }
           wsRekapitulace.Cells["E7"].PutValue("Značka");
           wsRekapitulace.Cells["E7"].SetStyle(nStyle9);
           wsRekapitulace.Cells["F7"].PutValue("Rok");
           wsRekapitulace.Cells["F7"].SetStyle(nStyle9);
           wsRekapitulace.Cells["G7"].PutValue("Měsíc");
           wsRekapitulace.Cells["G7"].SetStyle(nStyle9);
           wsRekapitulace.Cells["H7"].PutValue("Pořadové číslo");
           wsRekapitulace.Cells["H7"].SetStyle(nStyle9);
           wsRekapitulace.Cells["I7"].PutValue("Značka");
           wsRekapitulace.Cells["I7"].SetStyle(nStyle9);
           wsRekapitulace.Cells["J7"].PutValue("Varianta");
           wsRekapitulace.Cells["J7"].SetStyle(nStyle9);
           wsRekapitulace.Cells["K7"].PutValue("Název");
           wsRekapitulace.Cells["K7"].SetStyle(nStyle9);
           wsRekapitulace.Cells["L7"].PutValue("Cenová soustava");
           wsRekapitulace.Cells["L7"].SetStyle(nStyle9);
           wsRekapitulace.Cells["M7"].PutValue("Množství");
           wsRekapitulace.Cells["M7"].SetStyle(nStyle9);
           wsRekapitulace.Cells["N7"].PutValue("JOC");
           wsRekapitulace.Cells["N7"].SetStyle(nStyle9);
           wsRekapitulace.Cells["O7"].PutValue("Cena");
           wsRekapitulace.Cells["O7"].SetStyle(nStyle9);
           wsRekapitulace.Cells.Rows[6].Height = 26;

           // Rows 1–7 hold the logo, title and headers, so data begins at row 8. RowNo is a
           // one-based Excel row number used in "B8"-style addresses.
           int RowNo = 8;

           // Only current, not deleted, rows with por_cislo above 0 are listed. They are sorted by
           // year, then cesta_trid, item code, variant and finally month, so the months of one
           // item stay together.
           foreach (DataRowView item in new DataView(ds.Tables["Polozky"],
               "por_cislo>0", "rok, cesta_trid, zn_pol, var_pol, mesic ASC", DataViewRowState.CurrentRows))
           {
               if (Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["TiskObjCestu"]))
               {
                   wsRekapitulace.Cells["B" + RowNo].PutValue(item["cesta_nadr"]);
                   wsRekapitulace.Cells["B" + RowNo].SetStyle(nStyle8);
                   wsRekapitulace.Cells["C" + RowNo].PutValue(item["zn_etapa"]);
                   wsRekapitulace.Cells["C" + RowNo].SetStyle(nStyle8);
                   wsRekapitulace.Cells["D" + RowNo].PutValue(item["nz_etapa"]);
                   wsRekapitulace.Cells["D" + RowNo].SetStyle(nStyle8);
               }
               else
               {
                   wsRekapitulace.Cells["B" + RowNo].PutValue(item["zn_etapa"]);
                   wsRekapitulace.Cells["B" + RowNo].SetStyle(nStyle8);
                   wsRekapitulace.Cells["C" + RowNo].PutValue(item["nz_etapa"]);
                   wsRekapitulace.Cells.CreateRange("C" + RowNo, "D" + RowNo).ApplyStyle(nStyle8, Flag);
                   // Merge uses zero-based rows, so RowNo - 1 points at the same row that "C" +
                   // RowNo addresses; for RowNo = 8 this merges C8:D8.
                   wsRekapitulace.Cells.Merge(RowNo - 1, 2, 1, 2);
               }
               wsRekapitulace.Cells["E" + RowNo].PutValue(item["zn_ZP"]);
               wsRekapitulace.Cells["E" + RowNo].SetStyle(nStyle8);
               // Year, month, order number and dz are written as strings, so those cells hold
               // text. Quantity and unit price are written as raw values so that the price formula
               // can multiply them.
               wsRekapitulace.Cells["F" + RowNo].PutValue(item["rok"].ToString());
               wsRekapitulace.Cells["F" + RowNo].SetStyle(nStyle8);
               wsRekapitulace.Cells["G" + RowNo].PutValue(item["mesic"].ToString());
               wsRekapitulace.Cells["G" + RowNo].SetStyle(nStyle10);
               wsRekapitulace.Cells["H" + RowNo].PutValue(item["por_cislo"].ToString());
               wsRekapitulace.Cells["H" + RowNo].SetStyle(nStyle10);
               wsRekapitulace.Cells["I" + RowNo].PutValue(item["zn_pol"]);
               wsRekapitulace.Cells["I" + RowNo].SetStyle(nStyle8);
               wsRekapitulace.Cells["J" + RowNo].PutValue(item["var_pol"]);
               wsRekapitulace.Cells["J" + RowNo].SetStyle(nStyle8);
               wsRekapitulace.Cells["K" + RowNo].PutValue(item["nz_pol"]);
               wsRekapitulace.Cells["K" + RowNo].SetStyle(nStyle8);
               wsRekapitulace.Cells["L" + RowNo].PutValue(item["dz"].ToString());
               wsRekapitulace.Cells["L" + RowNo].SetStyle(nStyle10);
               wsRekapitulace.Cells["M" + RowNo].PutValue(item["mnozstvi"]);
               wsRekapitulace.Cells["M" + RowNo].SetStyle(nStyle4);
               wsRekapitulace.Cells["N" + RowNo].PutValue(item["joc"]);
               wsRekapitulace.Cells["N" + RowNo].SetStyle(nStyle5);
               // The price is computed in Excel, not in code. For RowNo = 8 and pocdesm3 = 2 the
               // formula text is " = round(M8*N8,2)", so editing M or N in the sheet updates O.
               wsRekapitulace.Cells["O" + RowNo].Formula=" = round(M"+RowNo+"*N"+RowNo+","+ pocdesm3 +")";
               wsRekapitulace.Cells["O" + RowNo].SetStyle(nStyle6);
               RowNo++;
           }  

           // The two width sets differ only for D and E. With separate object columns, D (the
           // name) gets 22 and E gets 11; otherwise D is 11 because the name spans C:D, and E is
           // 9.
           if (Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["TiskObjCestu"]))
           {
               wsRekapitulace.Cells.Columns[1].Width = 11; //B
               wsRekapitulace.Cells.Columns[2].Width = 11; //C
               wsRekapitulace.Cells.Columns[3].Width = 22; //D
               wsRekapitulace.Cells.Columns[4].Width = 11; //E
               wsRekapitulace.Cells.Columns[5].Width = 9; //F
               wsRekapitulace.Cells.Columns[6].Width = 9; //G
               wsRekapitulace.Cells.Columns[7].Width = 9; //H
               wsRekapitulace.Cells.Columns[8].Width = 11; //I
               wsRekapitulace.Cells.Columns[9].Width = 9; //J
               wsRekapitulace.Cells.Columns[10].Width = 22; //K
               wsRekapitulace.Cells.Columns[11].Width = 15; //L
               wsRekapitulace.Cells.Columns[12].Width = 15; //M
               wsRekapitulace.Cells.Columns[13].Width = 15; //N
               wsRekapitulace.Cells.Columns[14].Width = 15; //O
           }
           else
           {
               wsRekapitulace.Cells.Columns[1].Width = 11; //B
               wsRekapitulace.Cells.Columns[2].Width = 11; //C
               wsRekapitulace.Cells.Columns[3].Width = 11; //D
               wsRekapitulace.Cells.Columns[4].Width = 9; //E
               wsRekapitulace.Cells.Columns[5].Width = 9; //F
               wsRekapitulace.Cells.Columns[6].Width = 9; //G
               wsRekapitulace.Cells.Columns[7].Width = 9; //H
               wsRekapitulace.Cells.Columns[8].Width = 11; //I
               wsRekapitulace.Cells.Columns[9].Width = 9; //J
               wsRekapitulace.Cells.Columns[10].Width = 22; //K
               wsRekapitulace.Cells.Columns[11].Width = 15; //L
               wsRekapitulace.Cells.Columns[12].Width = 15; //M
               wsRekapitulace.Cells.Columns[13].Width = 15; //N
               wsRekapitulace.Cells.Columns[14].Width = 15; //O
           }


           // Rows are fitted only after all widths are set, because the height of wrapped text
           // depends on the final column widths.
           wsRekapitulace.AutoFitRows();
           wsRekapitulace.PageSetup.PaperSize = Aspose.Cells.PaperSizeType.PaperA4;
           wsRekapitulace.PageSetup.Orientation=Aspose.Cells.PageOrientationType.Landscape;
           // FitToPagesWide = 1 scales the printout so that all columns B–O fit on one page
           // across.
           wsRekapitulace.PageSetup.FitToPagesWide = 1;
       }

       /// <summary>
       /// Builds a "month year - month year" text from month numbers 1–12. jazyk 0 or 2 gives Czech
       /// names, and any other value gives English names.
       /// </summary>
       private string VratObdobi(int jazyk, int mesic, int rok, int mesic_do, int rok_do)
       {  
           string obdobi = string.Empty;
           if (jazyk == 0 || jazyk == 2)
           {
               // A month outside 1–12 gives an empty name, leaving only the year after a leading
               // space.
               switch (mesic)
               {
                   case 1: obdobi = "Leden"; break;
                   case 2: obdobi = "Únor"; break;
                   case 3: obdobi = "Březen"; break;
                   case 4: obdobi = "Duben"; break;
                   case 5: obdobi = "Květen"; break;
                   case 6: obdobi = "Červen"; break;
                   case 7: obdobi = "Červenec"; break;
                   case 8: obdobi = "Srpen"; break;
                   case 9: obdobi = "Září"; break;
                   case 10: obdobi = "Říjen"; break;
                   case 11: obdobi = "Listopad"; break;
                   case 12: obdobi = "Prosinec"; break;
                   default: obdobi = ""; break;
               }
               // In the Czech branch, a zero end month drops the " - " separator, and a zero end
               // year is left out below. For example, (0, 1, X, 0, 0) gives "Leden X", while (0,
               // 1, X, 3, Y) gives "Leden X - Březen Y".
               if (mesic_do != 0)
                   obdobi = obdobi + " " + rok.ToString() + " - ";

               else
                   obdobi = obdobi + " " + rok.ToString();

               switch (mesic_do)
               {
                   case 1: obdobi += "Leden"; break;
                   case 2: obdobi += "Únor"; break;
                   case 3: obdobi += "Březen"; break;
                   case 4: obdobi += "Duben"; break;
                   case 5: obdobi += "Květen"; break;
                   case 6: obdobi += "Červen"; break;
                   case 7: obdobi += "Červenec"; break;
                   case 8: obdobi += "Srpen"; break;
                   case 9: obdobi += "Září"; break;
                   case 10: obdobi += "Říjen"; break;
                   case 11: obdobi += "Listopad"; break;
                   case 12: obdobi += "Prosinec"; break;
                   // obdobi is never null at this point, so this default leaves the text unchanged
                   // when the end month is outside 1–12.
                   default: obdobi = obdobi ?? ""; break;
               }
               if (rok_do != 0)
                   obdobi = obdobi + " " + rok_do.ToString();

           }
           else
           {
               switch (mesic)
               {
                   case 1: obdobi += "January"; break;
                   case 2: obdobi += "February"; break;
                   case 3: obdobi += "March"; break;
                   case 4: obdobi += "April"; break;
                   case 5: obdobi += "May"; break;
                   case 6: obdobi += "June"; break;
                   case 7: obdobi += "July"; break;
                   case 8: obdobi += "August"; break;
                   case 9: obdobi += "September"; break;
                   case 10: obdobi += "October"; break;
                   case 11: obdobi += "November"; break;
                   case 12: obdobi += "December"; break;
                   default: obdobi = obdobi ?? ""; break;
               }
               // The English branch writes the separator and the end year whatever their values,
               // so a zero end month and end year give "January X -  0".
               obdobi = obdobi + " " + rok.ToString() + " - ";

               switch (mesic_do)
               {
                   case 1: obdobi += "January"; break;
                   case 2: obdobi += "February"; break;
                   case 3: obdobi += "March"; break;
                   case 4: obdobi += "April"; break;
                   case 5: obdobi += "May"; break;
                   case 6: obdobi += "June"; break;
                   case 7: obdobi += "July"; break;
                   case 8: obdobi += "August"; break;
                   case 9: obdobi += "September"; break;
                   case 10: obdobi += "October"; break;
                   case 11: obdobi += "November"; break;
                   case 12: obdobi += "December"; break;
                   default: obdobi = obdobi ?? ""; break;
               }
               obdobi = obdobi + " " + rok_do.ToString();

           }
           return obdobi;
       }

       /// <summary>
       /// Converts a one-based column number to its Excel letters: 1–26 give one letter ('A' is 65,
       /// hence + 64), and 27–702 give two.
       /// </summary>
       private string vratPismeno(int sloupec)
       {
           string pismeno = "A";

           if (sloupec < 27)
           {
               pismeno = ((char)(sloupec + 64)).ToString();   
           }
           else if (sloupec > 26)
           {
               // For the two-letter case, (sloupec - 1) / 26 picks the first letter and (sloupec -
               // 1) % 26 the second. For example, 27 gives 26 / 26 = 1 → 'A' and 26 % 26 = 0 →
               // 'A', so "AA"; 52 gives 1 → 'A' and 25 → 'Z', so "AZ".
               pismeno = ((char)(((sloupec - 1) / 26) + 64)).ToString() + ((char)(((sloupec - 1) % 26) + 65)).ToString();
           }
           return pismeno;
       }
       /// <summary>
       /// A plain data holder. Rok and Cena are nullable, so a missing year or price can be held as
       /// null rather than as 0.
       /// </summary>
       private class ZdrojVELNEVIO
       {
           public int KFaktura { get; set; }
           public string Znacka { get; set; }
           public int? Rok { get; set; }
           public decimal? Cena { get; set; }
       }
           
       /// <summary>
       /// Reads two licence files embedded in the assembly that defines Resource and applies one to
       /// the grid component and one to the workbook library. The resource names must match the
       /// embedded names exactly, or the streams will not be found.
       /// </summary>
       public void Nastav_licenci_ASPOSE()
       {
           // Načítání licenčního souboru Aspose
           System.Reflection.Assembly curAsm = System.Reflection.Assembly.GetAssembly(typeof(Resource));
           System.IO.Stream str_license_xls_grid = curAsm.GetManifestResourceStream("AspeClient.Tools.Resources.Aspose.Cells.GridDesktop.xml");
           System.IO.Stream str_license_xls = curAsm.GetManifestResourceStream("AspeClient.Tools.Resources.Aspose.Cells.xml");

           Aspose.Cells.GridDesktop.License license_grid = new Aspose.Cells.GridDesktop.License();
           license_grid.SetLicense(str_license_xls_grid);

           Aspose.Cells.License license_cells = new Aspose.Cells.License();
           license_cells.SetLicense(str_license_xls);
       }

       /// <summary>
       /// Maps a decimal count to the same patterns that ExportToExcel6123 builds inline, except
       /// that counts above 6 fall back to two decimals here, not to none.
       /// </summary>
       protected string nastavDesMista(byte pocet_Des_Mist)
       {
           string myFormat_;
           switch (pocet_Des_Mist)
           {
               case 0:
                   myFormat_ = "### ### ### ##0";
                   break;
               case 1:
                   myFormat_ = "### ### ### ##0.0";
                   break;
               case 2:
                   myFormat_ = "### ### ### ##0.00";
                   break;
               case 3:
                   myFormat_ = "### ### ### ##0.000";
                   break;
               case 4:
                   myFormat_ = "### ### ### ##0.0000";
                   break;
               case 5:
                   myFormat_ = "### ### ### ##0.00000";
                   break;
               case 6:
                   myFormat_ = "### ### ### ##0.000000";
                   break;                 
               default:
                   myFormat_ = "### ### ### ##0.00";
                   break;
           }
           return myFormat_;
       }

       /// <summary>
       /// Same mapping as nastavDesMista but for an int, so negative counts also reach the
       /// two-decimal default.
       /// </summary>
       protected string nastavDesMistaInt(int pocet_Des_Mist)
       {
           string myFormat_;
           switch (pocet_Des_Mist)
           {
               case 0:
                   myFormat_ = "### ### ### ##0";
                   break;
               case 1:
                   myFormat_ = "### ### ### ##0.0";
                   break;
               case 2:
                   myFormat_ = "### ### ### ##0.00";
                   break;
               case 3:
                   myFormat_ = "### ### ### ##0.000";
                   break;
               case 4:
                   myFormat_ = "### ### ### ##0.0000";
                   break;
               case 5:
                   myFormat_ = "### ### ### ##0.00000";
                   break;
               case 6:
                   myFormat_ = "### ### ### ##0.000000";
                   break;   
               default:
                   myFormat_ = "### ### ### ##0.00";
                   break;
           }
           return myFormat_;
       }

       /// <summary>
       /// Builds an Excel sum formula from the first index row numbers in pole, all in column
       /// bunka. For example, pole {3, 7, 12}, index 3 and "B" give "=(B3+B7+B12)". index must not
       /// exceed pole.Length, and index 0 gives "=(B)".
       /// </summary>
       public string VratRetezecBunek(int[] pole, int index, string bunka)
       {
           string result = "=(" + bunka;

           for (int i = 0; i <= index - 1; i++)
           {
               result = result + pole[i].ToString();
               // The plus and the column letter are added only between entries, so the last row
               // number is followed directly by the closing parenthesis.
               if (i != (index - 1))
               {
                   result = result + "+" + bunka;
               }
           }
           result = result + ")";
           return result;
           
       }



       #region Metody
        /// <summary>
        /// Finds the embedded resource whose full name contains the given text and stores its
        /// stream in logoASPE for ExportToExcel6123 to place on the sheet.
        /// </summary>
        protected void Nastav_logo_ASPE(string nazev_bmp_souboru)
        {
            System.Reflection.Assembly curAsm = System.Reflection.Assembly.GetExecutingAssembly();
            string[] aa = curAsm.GetManifestResourceNames();
                       
            string jmeno="";
            // Each match overwrites jmeno, so when several resource names contain the text, the
            // last one in the list is used.
            foreach (string souborek in aa)
            {
                if (souborek.Contains(nazev_bmp_souboru))
                {
                    jmeno= souborek;
                }
            }

           logoASPE = curAsm.GetManifestResourceStream(jmeno);
        }
       #endregion

       #region logika překladu

        /// <summary>
        /// The ResourceManager for "AspeClientResource.reporty" is created only once and kept in
        /// the resourceManager field, so later calls reuse it.
        /// </summary>
        private System.Resources.ResourceSet Preklad(string sJazykTisku)
        {
            string AspeClientResource = "AspeClientResource";
            if (resourceManager == null)
            {
                Assembly thisExe;
                thisExe = Assembly.Load(AspeClientResource);
                resourceManager = new ResourceManager(AspeClientResource + ".reporty", thisExe);
            }
            ResourceSet rs = null;
            if (sJazykTisku != null)
            {
                // The resource set for the requested culture is created if needed, with parent
                // cultures tried. An unknown culture name makes the CultureInfo constructor throw.
                rs = resourceManager.GetResourceSet(new CultureInfo(sJazykTisku), true, true);
            }
            // A null language, or a culture with no resources, falls back to the invariant set.
            if (rs == null)
            {
                rs = resourceManager.GetResourceSet(new CultureInfo(""), true, false);
            }

            return rs;
        }

        /// <summary>
        /// Passes the set to GetTranslatedText, which may return null when no key matches.
        /// </summary>
        private string VratPreklad(string so, ResourceSet rs)
        {
            return GetTranslatedText(ref rs, so);
        }

        /// <summary>
        /// Looks up a caption with its surrounding spaces and one trailing colon removed, then puts
        /// them back around the translation. Null or empty text, whitespace-only text and a lone
        /// ":" are returned unchanged; text with no matching key returns null.
        /// </summary>
        protected string GetTranslatedText(ref ResourceSet rm, string str)
        {
            if (str == null || str == "")
                return str;

            // Only ' ' characters are counted here, while Trim below removes any white space, so a
            // tab at either end is dropped and not restored.
            int nFrontSpaceCount = 0;
            for (int i = 0; i < str.Length; i++)
            {
                if (str[i] != ' ')
                    break;
                nFrontSpaceCount++;
            }
            int nEndSpaceCount = 0;
            for (int i = str.Length - 1; i >= 0; i--)
            {
                if (str[i] != ' ')
                    break;
                nEndSpaceCount++;
            }

            string strNewKey = str.Trim();
            if (strNewKey == "")
                return str;

            // Only one trailing colon is stripped, and it is added back after the translation, so
            // "Název:" is looked up as "Název".
            bool bDoubledot = strNewKey[strNewKey.Length - 1] == ':';
            if (bDoubledot)
                strNewKey = strNewKey.Substring(0, strNewKey.Length - 1);

            if (strNewKey == "")
                return str;

            // Keys are tried in a fixed order: as written, first letter upper with the rest
            // unchanged, first letter upper with the rest lower, all lower, then all upper. For
            // "počet položek", the second and third tries are the same key, "Počet položek".
            string str2 = rm.GetObject(strNewKey) as string;
            if (str2 == null)
            {
                str2 = strNewKey.Substring(0, 1).ToUpper() + strNewKey.Substring(1, strNewKey.Length - 1);
                str2 = rm.GetObject(str2) as string;
            }
            if (str2 == null)
            {
                str2 = strNewKey.Substring(0, 1).ToUpper() + strNewKey.Substring(1, strNewKey.Length - 1).ToLower();
                str2 = rm.GetObject(str2) as string;
            }
            if (str2 == null)
            {
                str2 = strNewKey.ToLower();
                str2 = rm.GetObject(str2) as string;
            }
            if (str2 == null)
            {
                str2 = strNewKey.ToUpper();
                str2 = rm.GetObject(str2) as string;
            }

            // The original padding is rebuilt around the translation. For example, "  počet:" with
            // a matching entry becomes two spaces, then the translated word, then ":".
            if (str2 != null)
            {
                string strStart = "";
                for (int i = 0; i < nFrontSpaceCount; i++)
                    strStart += " ";
                str2 = strStart + str2;

                if (bDoubledot)
                    str2 = str2 + ":";

                for (int i = 0; i < nEndSpaceCount; i++)
                    str2 = str2 + " ";
            }

            return str2;
        }

       #endregion logika překladu

   }
}
