/*
 * Builds a single Aspose.Cells worksheet for the typical risk-level report, then saves it in the
 * format picked in a save dialog and opens the saved file. Table 1 of the data set drives the
 * header: its znacka values label the category columns, and its skupina values colour those
 * columns and band them as I. to IV. Each row of table 0 opens a block, and the XLS_vypocty rows
 * with the same k_zakazka fill that block with object headers and item rows. A single zero-based
 * row cursor, radek_titul, moves through the sheet, and a few Style objects are reconfigured in
 * place before each SetStyle call. Category values sit in the odd columns 7 to 39, and totals come
 * from formula strings built here or by the TypovaUroven15_* helpers.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Office;
using System.Data;
using static AspeClient.Tools.SdileneObjekty;
using Excel = Microsoft.Office.Interop.Excel;
using Aspose.Cells;

using DataRow = System.Data.DataRow;
using DataTable = System.Data.DataTable;
using DataColumn = System.Data.DataColumn;
using DataSet = System.Data.DataSet;

using System.Text;

using AspeClient.Properties;

using System.Drawing;

namespace AspeClient.TiskyExcel
{
  public partial class ExportExcel
    {
      

      /// <summary>
      /// Typová úroveň rizika  - 3.6.15
      /// </summary>
      /// <param name="f_tisknout_skupinu_0">true - zahrnout skupinu 0</param>
      public void TypovaUroven15(String typ_sestavy, DataSet ds, bool f_tisknout_skupinu_0, bool f_tisk_grup, bool f_tisknout_v_tisicich)
      {
        // Table 1 must exist and have rows, because the header code reads it row by row. If ds is
        // null, has fewer than two tables, or table 1 is empty, the method only shows the
        // strNejsouDataProSestavu message and returns. The && chain short-circuits, so
        // ds.Tables[1] is read only after ds and the table count have passed.
        if (ds != null && ds.Tables.Count > 1 && ds.Tables[1] != null && ds.Tables[1].Rows.Count > 0)
        {
          String file = "";

          // Nothing is built until the dialog is confirmed. On any other result the method ends
          // silently: this if has no else branch, and the workbook is never created.
          frmTiskyExcel_ASPOSE fte = new frmTiskyExcel_ASPOSE();
          if (fte.ShowDialog() == System.Windows.Forms.DialogResult.OK)
          {
            file = fte.Path;

            // FilterIndex selects the save format at the end. A value of 1 saves as Excel 97-2003,
            // 2 as xlsx and 3 as PDF. Any other value falls back to Excel 97-2003.
            int typ_P_T = fte.FilterIndex;

            // In developer mode the dialog's choice is overridden. The file goes to a fixed name
            // under developer_dir, and typ_P_T is forced to 2, so the save step writes xlsx.
            if (ModulASPESpravce.developer)
            {
              file = file = ModulASPESpravce.developer_dir + @"\TypovaUroven-3.6.15.xlsx";
              typ_P_T = 2;
            }

            // ws1 is Worksheets[0]. Because list stays 0 for the whole report,
            // wb.Worksheets[list], wb.Worksheets[0] and ws1 all address the same sheet, and the
            // code mixes these forms freely.
            Workbook wb = new Workbook();

            Worksheet ws1 = wb.Worksheets[0];

            //logo Aspe
            Nastav_logo_ASPE(nazevLogo_mini);
            // Both setup calls run before any page setup or cell is written. logoASPE is read into
            // the header picture a few steps below.
            Nastav_licenci_ASPOSE();

            ws1.PageSetup.Orientation = PageOrientationType.Landscape;
            // Print scaling is limited to one page in height. Together with A3 landscape, this
            // keeps the wide category band on fewer printed pages.
            ws1.PageSetup.FitToPagesTall = 1;
            ws1.PageSetup.PaperSize = PaperSizeType.PaperA3;
            // The centre header section (index 1) repeats the report title on every printed page.
            ws1.PageSetup.SetHeader(1, "Analýza typové úrovně rizika nesouladu se zákonem o veřejných zakázkách ve vztahu k jednotlivým kategoriím položek specifikovaných v odsouhlasených listech zachycujících změny během výstavby (dále jen ZBV) na stavbě");
            // &P and &N are the Excel header/footer codes for the current page number and the
            // total page count.
            ws1.PageSetup.SetFooter(1, "Strana &P z &N");
            // &G is the Excel code for a header picture. The picture is attached by
            // SetHeaderPicture with the same section index 0, so the index used here and the one
            // used below must match.
            ws1.PageSetup.SetHeader(0, "&G  Aspe");

            // The logo stream is copied into a byte array sized by its Length, starting from the
            // stream's current position. The int cast limits this to streams shorter than
            // int.MaxValue bytes.
            byte[] bytes = new byte[logoASPE.Length];
            logoASPE.Read(bytes, 0, (int)logoASPE.Length);
            ws1.PageSetup.SetHeaderPicture(0, bytes);

            // The top margin (3) is larger than the bottom (2) and the sides (1), and the logo and
            // title header are printed in it.
            ws1.PageSetup.BottomMargin = 2;
            ws1.PageSetup.LeftMargin = 1;
            ws1.PageSetup.RightMargin = 1;
            ws1.PageSetup.TopMargin = 3;

            // definice barev

            Color CC_settings_margin_color_red = Color.FromArgb(255, 204, 204);
            // Fill colours used below. The red defined above fills the title band, and yellow
            // marks the summary row of each block and the group caption. Light blue marks object
            // header rows, and white is the reset value between cells. Cyan, light orange, dark
            // orange and light green stand for skupina values 1, 2, 3 and 4.
            Color CC_settings_sum_color_yellow = Color.FromArgb(255, 255, 204);
            Color CC_settings_business_color_blue = Color.FromArgb(220, 230, 241);
            Color CC_settings_background_color_white = Color.FromArgb(255, 255, 255);
            Color CC_settings_selected_item_color_cyan = Color.FromArgb(183, 222, 232);
            Color CC_settings_icon_color_orange_light = Color.FromArgb(252, 213, 180);
            Color CC_settings_icon_color_orange_dark = Color.FromArgb(255, 192, 000);
            Color CC_settings_icon_color_green_light = Color.FromArgb(196, 198, 151);

            // Title style: bold 11-point Arial on the red fill. It goes to columns 1 to 3 of the
            // title row and columns 1 to 6 of the row below, so the red area covers the part left
            // of the category band.
            Style style_titul = new Style();
            style_titul.Font.Size = 11;
            style_titul.Pattern = BackgroundType.Solid;
            style_titul.ForegroundColor = CC_settings_margin_color_red;
            style_titul.Font.IsBold = true;
            style_titul.Font.Name = "Arial";
            style_titul.VerticalAlignment = TextAlignmentType.Center;

            //styl hlavicka
            Style style_hlavicka = new Style();
            // One mutable header style is reused for the group caption, the znacka labels, the
            // numeral band, the column captions and the coloured group cells of every block. Its
            // fill, rotation, boldness and alignment change in place. The settings in force at
            // each SetStyle call are the ones meant for that cell, so reordering these assignments
            // changes the look of the sheet.
            style_hlavicka.Font.Size = 9;
            style_hlavicka.Font.IsBold = true;
            style_hlavicka.HorizontalAlignment = TextAlignmentType.Center;
            style_hlavicka.Font.Name = "Arial";
            style_hlavicka.Pattern = BackgroundType.Solid;
            style_hlavicka.ForegroundColor = CC_settings_background_color_white;
            style_hlavicka.IsTextWrapped = true;
            style_hlavicka.VerticalAlignment = TextAlignmentType.Center;
            // Medium black borders on all four sides frame each header cell on its own. They are
            // separate from the outline borders drawn around whole ranges later.
            style_hlavicka.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Medium;
            style_hlavicka.Borders[BorderType.TopBorder].Color= Color.Black;

            style_hlavicka.Borders[BorderType.LeftBorder].Color = Color.Black;
            style_hlavicka.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Medium;

            style_hlavicka.Borders[BorderType.RightBorder].Color = Color.Black;
            style_hlavicka.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Medium;

            style_hlavicka.Borders[BorderType.BottomBorder].Color = Color.Black;
            style_hlavicka.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Medium;

            //styl polozka
            Style style_polozka = new Style();
            // Item style for summary rows, object headers and item rows. Its fill, boldness and
            // alignment are switched per row type inside the loops below. The borders and number
            // format set here stay the same for the whole sheet.
            style_polozka.Font.Size = 9;
            style_polozka.Font.IsBold = false;
            style_polozka.HorizontalAlignment = TextAlignmentType.Left;
            style_polozka.Font.Name = "Arial";          
            
            style_polozka.Pattern = BackgroundType.Solid;
            style_polozka.ForegroundColor = CC_settings_background_color_white;
            style_polozka.IsTextWrapped = false;
            style_polozka.VerticalAlignment = TextAlignmentType.Center;
            style_polozka.BackgroundColor = CC_settings_background_color_white;
            // With f_tisknout_v_tisicich the item cells get the fixed custom format "# ##0 ";
            // otherwise the format comes from nastavDesMista(2). The format governs display only:
            // the number written by PutValue stays in the cell as it came from the data.
            if (f_tisknout_v_tisicich)
            {
              style_polozka.Custom = "# ##0 ";
            }
            else
            {
              style_polozka.Custom = nastavDesMista( 2); 
            }

            style_polozka.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Medium;
            style_polozka.Borders[BorderType.TopBorder].Color = Color.Black;

            style_polozka.Borders[BorderType.LeftBorder].Color = Color.Black;
            style_polozka.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Medium;

            style_polozka.Borders[BorderType.RightBorder].Color = Color.Black;
            style_polozka.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Medium;

            style_polozka.Borders[BorderType.BottomBorder].Color = Color.Black;
            style_polozka.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Medium;

            //styl suma
            Style style_suma = new Style();
            // Sum style: right-aligned, with hairline top and bottom borders and medium side
            // borders, on white.
            style_suma.Font.Size = 9;
            style_suma.Font.IsBold = false;
            style_suma.HorizontalAlignment = TextAlignmentType.Right;
            style_suma.Font.Name = "Arial";

            style_suma.Pattern = BackgroundType.Solid;
            style_suma.ForegroundColor = CC_settings_background_color_white;
            style_suma.IsTextWrapped = false;
            style_suma.VerticalAlignment = TextAlignmentType.Center;
            style_suma.BackgroundColor = CC_settings_background_color_white;
            if (f_tisknout_v_tisicich)
            {
              style_polozka.Custom = "# ##0 ";
            }
            else
            {
              // Outside thousands mode the sum format comes from nastavDesMista(3).
              style_suma.Custom = nastavDesMista(3);
            }

            style_suma.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Hair;
            style_suma.Borders[BorderType.TopBorder].Color = Color.Black;

            style_suma.Borders[BorderType.LeftBorder].Color = Color.Black;
            style_suma.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Medium;

            style_suma.Borders[BorderType.RightBorder].Color = Color.Black;
            style_suma.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Medium;

            style_suma.Borders[BorderType.BottomBorder].Color = Color.Black;
            style_suma.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Hair;


            //typova uroven
            if ((ds.Tables["Parametry"].Rows[0]["Trida_sestavy"].ToString() == "AspeClient.TypicalLevel15Report" || ds.Tables["Parametry"].Rows[0]["Trida_sestavy"].ToString() == "AspeClient.TypicalLevel15CodeListReport") &&
                (typ_sestavy == "3.6.15.1" || typ_sestavy=="1.9.1"))
            {
              int list = 0;
              // Zero-based row cursor for the whole sheet. It only moves forward, and most steps
              // write at radek_titul and sometimes radek_titul + 1 before advancing it.
              int radek_titul = 0;
              // Row just above the first data-carrying row of the current object, which is
              // normally the object's own header row. It is 0 while no such row has been seen. It
              // is handed to TypovaUroven15_SUM_za_OBJEKTY and reset to 0 after each call.
              int radek_polozka = 0;
              // Summary row of the current block, kept so that the category totals can be written
              // into it once all the block's items are placed.
              int radek_sum = 0;
              // k_zakazka of the current table-0 row, used as the filter key for XLS_vypocty. When
              // the column is empty it keeps the previous block's value, and it starts at 0.
              int cislo_zakazky = 0;
              // Last k_etapa seen. An item whose k_etapa differs from it starts a new object
              // header. It is declared outside the table-0 loop, so the value from one block's
              // last item carries into the next block.
              int cislo_zakazky_pomocne = 0;
              // Becomes true once the current object has written a znacka, nazev or category
              // value. Together with radek_polozka it decides whether an object total is written
              // before the next header.
              bool radek_kniha = false;
              // Count of object headers recorded in souhrn_radku_z_po for the current block. It is
              // reset at the start of every table-0 row and indexes the next free slot.
              int cislo_radku_skupin = 0;
              // Holds the one-based row number of each object header in the current block. A block
              // with more than 2048 object headers would step past the end and throw
              // IndexOutOfRangeException.
              int[] souhrn_radku_z_po = new int[2048];
              // Items still to be written for the current block. It reaches 0 on the block's last
              // item, and that is when the final object total is written.
              int pocet_radku_z_po = 0;
              // Last category column. With categories in every second column from 7, there are (39
              // - 7) / 2 + 1 = 17 slots, numbered 0 to 16. These match table-1 rows 0 to 16 and
              // the columns kategorie_0 to kategorie_16.
              int max_pozice_skupin = 39;

              // Row 0 is a 6-point spacer, so the first content starts at row 1.
              wb.Worksheets[0].Cells.SetRowHeight(radek_titul, 6);

              // TITUL

              radek_titul++;
              // radek_titul is now 1: the 26-point title row.
              wb.Worksheets[0].Cells.SetRowHeight(radek_titul,26);

              // The title text sits in column 3 and is merged across to column 39 below. Columns 1
              // and 2 only receive the red fill.
              wb.Worksheets[list].Cells[radek_titul, 3].PutValue("Analýza typové úrovně rizika nesouladu se zákonem o veřejných " +
                                                                                         "zakázkách ve vztahu k jednotlivým kategoriím položek " +
                                                                                         "specifikovaných v odsouhlasených listech zachycujících " +
                                                                                         "změny během výstavby (dále jen \"ZBV\") na stavbě");
              style_hlavicka.Font.IsBold = true;
              wb.Worksheets[list].Cells[radek_titul, 1].SetStyle(style_titul);
              wb.Worksheets[list].Cells[radek_titul, 2].SetStyle(style_titul);
              wb.Worksheets[list].Cells[radek_titul, 3].SetStyle(style_titul);
              // Row 2 gets the red fill in columns 1 to 6, the area left of the category band that
              // starts at column 7.
              wb.Worksheets[list].Cells[radek_titul+1, 1].SetStyle(style_titul);
              wb.Worksheets[list].Cells[radek_titul + 1, 2].SetStyle(style_titul);
              wb.Worksheets[list].Cells[radek_titul + 1, 3].SetStyle(style_titul);
              wb.Worksheets[list].Cells[radek_titul + 1, 4].SetStyle(style_titul);
              wb.Worksheets[list].Cells[radek_titul + 1, 5].SetStyle(style_titul);
              wb.Worksheets[list].Cells[radek_titul + 1, 6].SetStyle(style_titul);

              // Merge(1, 3, 1, 37) joins one row and 37 columns, starting at column 3. Because
              // max_pozice_skupin - 2 = 37, the span ends exactly at column 39, the last category
              // slot.
              wb.Worksheets[list].Cells.Merge(radek_titul, 3, 1,  max_pozice_skupin - 2, false);

              //celkovy ramecek zahlavi

              Aspose.Cells.Range range_zahlav = ws1.Cells.CreateRange(1, 1, 2, max_pozice_skupin);

              // The outline covers rows 1 and 2 across columns 1 to 39 (first row 1, first column
              // 1, 2 rows, 39 columns). This frames the title band as one box.
              range_zahlav.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
              range_zahlav.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
              range_zahlav.SetOutlineBorder(BorderType.LeftBorder,CellBorderType.Medium, Color.Black);
              range_zahlav.SetOutlineBorder(BorderType.RightBorder,CellBorderType.Medium, Color.Black);

              // HLAVICKA - 2 radky

              radek_titul++;
              // radek_titul is now 2: a 13-point row for the group caption over the category
              // columns.
              wb.Worksheets[0].Cells.SetRowHeight(radek_titul, 13);
              style_hlavicka.RotationAngle = 0;
              // The yellow fill stays on style_hlavicka. The caption, the pre-styling of rows 3
              // and 4 and the znacka labels use it, until the skupina band or the column captions
              // reset it to white.
              style_hlavicka.ForegroundColor = CC_settings_sum_color_yellow;

              wb.Worksheets[list].Cells[radek_titul, 7].PutValue("Typová skupina položek");
              style_hlavicka.Font.IsBold = true;
              wb.Worksheets[list].Cells[radek_titul, 7].SetStyle(style_hlavicka);
              // Merge(2, 7, 1, 33) spans columns 7 to 39, since max_pozice_skupin - 7 + 1 = 33.
              wb.Worksheets[list].Cells.Merge(radek_titul, 7, 1, max_pozice_skupin - 7 + 1, false);
              //celkovy ramecek zahlavi

              Aspose.Cells.Range range_zahlav_skupiny = ws1.Cells.CreateRange(2, 7, 1, max_pozice_skupin-7+1);

              // Frames the caption row from column 7 across the same 33 columns, so the outline
              // matches the merged cell.
              range_zahlav_skupiny.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
              range_zahlav_skupiny.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
              range_zahlav_skupiny.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
              range_zahlav_skupiny.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);

              // radek_titul becomes 3. Rows 3 and 4 of columns 7 to 39 are pre-styled, so every
              // category slot gets the header frame and yellow fill even where table 1 has no
              // label or skupina for it.
              radek_titul++;
              for (int i = 7; i < max_pozice_skupin + 1; i++)
              {
                wb.Worksheets[list].Cells[radek_titul, i].SetStyle(style_hlavicka);
                wb.Worksheets[list].Cells[radek_titul + 1, i].SetStyle(style_hlavicka);
              }

              // TYPOVE SKUPINY POLOZEK
              string dec;

              // Table 1 is already known to have rows at this point, so this block always runs. It
              // holds the per-column label code.
              if (ds.Tables[1].Rows.Count > 0 )
              {

                // i is the table-1 row index. Row i labels column 7 + 2i: row 0 goes to column 7,
                // row 1 to column 9, and row 16 to column 39.
                int i = 0;
                // The group-0 label is written only with f_tisknout_skupinu_0. i is advanced
                // either way, so table-1 row 1 always lands in column 9.
                if (f_tisknout_skupinu_0)
                {
                  // SKUPINA : 0
                  dec = "znacka";

                  style_hlavicka.RotationAngle = 0;
                  style_hlavicka.Font.IsBold = true;

                  // Each label block checks Rows.Count before indexing. A table 1 with fewer than
                  // 17 rows therefore leaves the remaining slots styled but empty instead of
                  // throwing. Null, DBNull and empty znacka values are skipped, and a present
                  // value is written as "- znacka -".
                  if (ds.Tables[1].Rows.Count >= 1 && ds.Tables[1].Rows[i][dec] != null && ds.Tables[1].Rows[i][dec] != System.DBNull.Value && ds.Tables[1].Rows[i][dec].ToString().Length != 0)
                  {
                    wb.Worksheets[list].Cells[radek_titul, 7].PutValue("- " + ds.Tables[1].Rows[i][dec] + " -");
                  }
                  // The style is applied whether or not a label was written, so every slot keeps
                  // the frame and fill.
                  wb.Worksheets[list].Cells[radek_titul, 7].SetStyle(style_hlavicka);
                }
                i++;

                // SKUPINA : 1
                dec = "znacka";

                style_hlavicka.RotationAngle = 0;
                style_hlavicka.Font.IsBold = true;

                // Row 1 needs at least 2 rows in table 1. Each following block raises the required
                // count by one, in step with i.
                if (ds.Tables[1].Rows.Count >= 2 && ds.Tables[1].Rows[i][dec] != null && ds.Tables[1].Rows[i][dec] != System.DBNull.Value && ds.Tables[1].Rows[i][dec].ToString().Length != 0)
                {
                  wb.Worksheets[list].Cells[radek_titul, 9].PutValue("- " + ds.Tables[1].Rows[i][dec] + " -");
                }
                wb.Worksheets[list].Cells[radek_titul, 9].SetStyle(style_hlavicka);
                i++;


                // SKUPINA : 2
                dec = "znacka";

                style_hlavicka.RotationAngle = 0;
                style_hlavicka.Font.IsBold = true;

                // Table-1 row 2 labels column 11 (7 + 2 * 2).
                if (ds.Tables[1].Rows.Count >=3 && ds.Tables[1].Rows[i][dec] != null && ds.Tables[1].Rows[i][dec] != System.DBNull.Value && ds.Tables[1].Rows[i][dec].ToString().Length != 0)
                {
                  wb.Worksheets[list].Cells[radek_titul, 11].PutValue("- " + ds.Tables[1].Rows[i][dec] + " -");
                }
                wb.Worksheets[list].Cells[radek_titul, 11].SetStyle(style_hlavicka);
                i++;

                // SKUPINA : 3
                dec = "znacka";

                style_hlavicka.RotationAngle = 0;
                style_hlavicka.Font.IsBold = true;

                // Table-1 row 3 labels column 13. The column always equals 7 + 2i for the current
                // i.
                if (ds.Tables[1].Rows.Count >= 4 && ds.Tables[1].Rows[i][dec] != null && ds.Tables[1].Rows[i][dec] != System.DBNull.Value && ds.Tables[1].Rows[i][dec].ToString().Length != 0)
                {
                  wb.Worksheets[list].Cells[radek_titul, 13].PutValue("- " + ds.Tables[1].Rows[i][dec] + " -");
                }
                wb.Worksheets[list].Cells[radek_titul, 13].SetStyle(style_hlavicka);
                i++;


                // SKUPINA : 4
                dec = "znacka";

                style_hlavicka.RotationAngle = 0;
                style_hlavicka.Font.IsBold = true;

                if (ds.Tables[1].Rows.Count >= 5 && ds.Tables[1].Rows[i][dec] != null && ds.Tables[1].Rows[i][dec] != System.DBNull.Value && ds.Tables[1].Rows[i][dec].ToString().Length != 0)
                {
                  wb.Worksheets[list].Cells[radek_titul, 15].PutValue("- " + ds.Tables[1].Rows[i][dec] + " -");
                }
                wb.Worksheets[list].Cells[radek_titul, 15].SetStyle(style_hlavicka);
                i++;


                // SKUPINA : 5
                dec = "znacka";

                style_hlavicka.RotationAngle = 0;
                style_hlavicka.Font.IsBold = true;

                if (ds.Tables[1].Rows.Count >= 6 && ds.Tables[1].Rows[i][dec] != null && ds.Tables[1].Rows[i][dec] != System.DBNull.Value && ds.Tables[1].Rows[i][dec].ToString().Length != 0)
                {
                  wb.Worksheets[list].Cells[radek_titul, 17].PutValue("- " + ds.Tables[1].Rows[i][dec] + " -");
                }
                wb.Worksheets[list].Cells[radek_titul, 17].SetStyle(style_hlavicka);
                i++;

                // SKUPINA : 6
                dec = "znacka";

                style_hlavicka.RotationAngle = 0;
                style_hlavicka.Font.IsBold = true;

                if (ds.Tables[1].Rows.Count >= 7 && ds.Tables[1].Rows[i][dec] != null && ds.Tables[1].Rows[i][dec] != System.DBNull.Value && ds.Tables[1].Rows[i][dec].ToString().Length != 0)
                {
                  wb.Worksheets[list].Cells[radek_titul, 19].PutValue("- " + ds.Tables[1].Rows[i][dec] + " -");
                }
                wb.Worksheets[list].Cells[radek_titul, 19].SetStyle(style_hlavicka);
                i++;

                // SKUPINA : 7
                dec = "znacka";

                style_hlavicka.RotationAngle = 0;
                style_hlavicka.Font.IsBold = true;

                // Table-1 row 7 labels column 21, and needs at least 8 rows in table 1.
                if (ds.Tables[1].Rows.Count >= 8 && ds.Tables[1].Rows[i][dec] != null && ds.Tables[1].Rows[i][dec] != System.DBNull.Value && ds.Tables[1].Rows[i][dec].ToString().Length != 0)
                {
                  wb.Worksheets[list].Cells[radek_titul, 21].PutValue("- " + ds.Tables[1].Rows[i][dec] + " -");
                }
                wb.Worksheets[list].Cells[radek_titul, 21].SetStyle(style_hlavicka);
                i++;


                // SKUPINA : 8
                dec = "znacka";

                style_hlavicka.RotationAngle = 0;
                style_hlavicka.Font.IsBold = true;

                if (ds.Tables[1].Rows.Count >= 9 && ds.Tables[1].Rows[i][dec] != null && ds.Tables[1].Rows[i][dec] != System.DBNull.Value && ds.Tables[1].Rows[i][dec].ToString().Length != 0)
                {
                  wb.Worksheets[list].Cells[radek_titul, 23].PutValue("- " + ds.Tables[1].Rows[i][dec] + " -");
                }
                wb.Worksheets[list].Cells[radek_titul, 23].SetStyle(style_hlavicka);
                i++;

                // SKUPINA : 9
                dec = "znacka";

                style_hlavicka.RotationAngle = 0;
                style_hlavicka.Font.IsBold = true;

                if (ds.Tables[1].Rows.Count >= 10 && ds.Tables[1].Rows[i][dec] != null && ds.Tables[1].Rows[i][dec] != System.DBNull.Value && ds.Tables[1].Rows[i][dec].ToString().Length != 0)
                {
                  wb.Worksheets[list].Cells[radek_titul, 25].PutValue("- " + ds.Tables[1].Rows[i][dec] + " -");
                }
                wb.Worksheets[list].Cells[radek_titul, 25].SetStyle(style_hlavicka);
                i++;

                // SKUPINA : 10
                dec = "znacka";

                style_hlavicka.RotationAngle = 0;
                style_hlavicka.Font.IsBold = true;

                if (ds.Tables[1].Rows.Count >= 11 && ds.Tables[1].Rows[i][dec] != null && ds.Tables[1].Rows[i][dec] != System.DBNull.Value && ds.Tables[1].Rows[i][dec].ToString().Length != 0)
                {
                  wb.Worksheets[list].Cells[radek_titul, 27].PutValue("- " + ds.Tables[1].Rows[i][dec] + " -");
                }
                wb.Worksheets[list].Cells[radek_titul, 27].SetStyle(style_hlavicka);
                i++;


                // SKUPINA : 11
                dec = "znacka";

                style_hlavicka.RotationAngle = 0;
                style_hlavicka.Font.IsBold = true;

                if (ds.Tables[1].Rows.Count >= 12 && ds.Tables[1].Rows[i][dec] != null && ds.Tables[1].Rows[i][dec] != System.DBNull.Value && ds.Tables[1].Rows[i][dec].ToString().Length != 0)
                {
                  wb.Worksheets[list].Cells[radek_titul, 29].PutValue("- " + ds.Tables[1].Rows[i][dec] + " -");
                }
                wb.Worksheets[list].Cells[radek_titul, 29].SetStyle(style_hlavicka);
                i++;


                // SKUPINA : 12
                dec = "znacka";

                style_hlavicka.RotationAngle = 0;
                style_hlavicka.Font.IsBold = true;

                // Table-1 row 12 labels column 31 (7 + 2 * 12).
                if (ds.Tables[1].Rows.Count >= 13 && ds.Tables[1].Rows[i][dec] != null && ds.Tables[1].Rows[i][dec] != System.DBNull.Value && ds.Tables[1].Rows[i][dec].ToString().Length != 0)
                {
                  wb.Worksheets[list].Cells[radek_titul, 31].PutValue("- " + ds.Tables[1].Rows[i][dec] + " -");
                }
                wb.Worksheets[list].Cells[radek_titul, 31].SetStyle(style_hlavicka);
                i++;

                // SKUPINA : 13
                dec = "znacka";

                style_hlavicka.RotationAngle = 0;
                style_hlavicka.Font.IsBold = true;

                if (ds.Tables[1].Rows.Count >= 14 && ds.Tables[1].Rows[i][dec] != null && ds.Tables[1].Rows[i][dec] != System.DBNull.Value && ds.Tables[1].Rows[i][dec].ToString().Length != 0)
                {
                  wb.Worksheets[list].Cells[radek_titul, 33].PutValue("- " + ds.Tables[1].Rows[i][dec] + " -");
                }
                wb.Worksheets[list].Cells[radek_titul, 33].SetStyle(style_hlavicka);
                i++;

                // SKUPINA : 14
                dec = "znacka";

                style_hlavicka.RotationAngle = 0;
                style_hlavicka.Font.IsBold = true;

                if (ds.Tables[1].Rows.Count >= 15 && ds.Tables[1].Rows[i][dec] != null && ds.Tables[1].Rows[i][dec] != System.DBNull.Value && ds.Tables[1].Rows[i][dec].ToString().Length != 0)
                {
                  wb.Worksheets[list].Cells[radek_titul, 35].PutValue("- " + ds.Tables[1].Rows[i][dec] + " -");
                }
                wb.Worksheets[list].Cells[radek_titul, 35].SetStyle(style_hlavicka);
                i++;


                // SKUPINA : 15
                dec = "znacka";

                style_hlavicka.RotationAngle = 0;
                style_hlavicka.Font.IsBold = true;

                if (ds.Tables[1].Rows.Count >= 16 && ds.Tables[1].Rows[i][dec] != null && ds.Tables[1].Rows[i][dec] != System.DBNull.Value && ds.Tables[1].Rows[i][dec].ToString().Length != 0)
                {
                  wb.Worksheets[list].Cells[radek_titul, 37].PutValue("- " + ds.Tables[1].Rows[i][dec] + " -");
                }
                wb.Worksheets[list].Cells[radek_titul, 37].SetStyle(style_hlavicka);
                i++;



                // SKUPINA : 16
                dec = "znacka";

                style_hlavicka.RotationAngle = 0;
                style_hlavicka.Font.IsBold = true;

                if (ds.Tables[1].Rows.Count >= 17 && ds.Tables[1].Rows[i][dec] != null && ds.Tables[1].Rows[i][dec] != System.DBNull.Value && ds.Tables[1].Rows[i][dec].ToString().Length != 0)
                {
                  wb.Worksheets[list].Cells[radek_titul, 39].PutValue("- " + ds.Tables[1].Rows[i][dec] + " -");
                }
                // Column 39 (table-1 row 16) is the last label slot. i is not advanced after it,
                // and table-1 rows beyond 16 do not appear in the header.
                wb.Worksheets[list].Cells[radek_titul, 39].SetStyle(style_hlavicka);

            
              }

              // Skupiny pro tisk
              if (ds.Tables[1].Rows.Count > 0 && f_tisk_grup)
              {
                // txt walks table-1 rows 1 to 16, which map to columns 9 to 39. Row 0 (column 7)
                // never receives a skupina numeral or colour.
                int txt = 1;
                // cell_pos is the first column of the current run of equal skupina values,
                // starting at 9. cell_pos_old is the skupina of that run, and 0 means no run yet.
                int cell_pos = 9;
                int cell_pos_old = 0;

                // White is the default fill. A column whose skupina is missing, or is a number
                // other than 1 to 4, is styled white.
                style_hlavicka.ForegroundColor = CC_settings_background_color_white;

                // Numerals go one row below the labels, at radek_titul + 1 = row 4. Row 4 also
                // receives the column captions in columns 1 to 6 later.
                if (ds.Tables[1].Rows.Count >= 2 && ds.Tables[1].Rows[txt]["skupina"] != null && ds.Tables[1].Rows[txt]["skupina"] != System.DBNull.Value && ds.Tables[1].Rows[txt]["skupina"].ToString().Length != 0)
                {
                  // Convert.ToInt32 maps skupina 1 to 4 to a colour and a Roman numeral. Any other
                  // number matches no case and leaves the cell white and empty, while a
                  // non-numeric string would throw. Column 9 has no earlier run, so it only
                  // records its skupina and never merges.
                  switch (Convert.ToInt32(ds.Tables[1].Rows[txt]["skupina"]))
                  {
                    case 1:
                      style_hlavicka.ForegroundColor = CC_settings_selected_item_color_cyan;
                      wb.Worksheets[list].Cells[radek_titul + 1, 9].PutValue("I.");
                      cell_pos_old = 1;
                      break;

                    case 2:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_light;
                      wb.Worksheets[list].Cells[radek_titul + 1, 9].PutValue("II.");
                      cell_pos_old = 2;
                      break;

                    case 3:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_dark;
                      wb.Worksheets[list].Cells[radek_titul + 1, 9].PutValue("III.");
                      cell_pos_old = 3;
                      break;

                    case 4:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_green_light;
                      wb.Worksheets[list].Cells[radek_titul + 1, 9].PutValue("IV.");
                      cell_pos_old = 4;
                      break;
                  }
                }

                // SetStyle comes after the switch, so the cell gets the colour chosen for its
                // skupina. The fill goes back to white straight after, for the next column.
                wb.Worksheets[list].Cells[radek_titul + 1, 9].SetStyle(style_hlavicka);
                txt++;
                style_hlavicka.ForegroundColor = CC_settings_background_color_white;

                if (ds.Tables[1].Rows.Count >= 3 && ds.Tables[1].Rows[txt]["skupina"] != null && ds.Tables[1].Rows[txt]["skupina"] != System.DBNull.Value && ds.Tables[1].Rows[txt]["skupina"].ToString().Length != 0)
                {
                  switch (Convert.ToInt32(ds.Tables[1].Rows[txt]["skupina"]))
                  {
                    case 1:
                      style_hlavicka.ForegroundColor = CC_settings_selected_item_color_cyan;
                      wb.Worksheets[list].Cells[radek_titul + 1, 11].PutValue("I.");

                      // Repeating the same skupina as the column before leaves cell_pos where it
                      // is, which widens the run that a later change will merge.
                      if (cell_pos_old != 1)
                      {
                        // When the skupina changes, the finished run is merged with Merge(row,
                        // cell_pos, 1, |cell_pos - 11|). For skupina 1 at column 9 and 2 at column
                        // 11 this is Merge(4, 9, 1, 2), covering columns 9 and 10, and cell_pos
                        // moves to 11. Equal neighbouring values skip the merge, so the run keeps
                        // growing.
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 11), false);
                        cell_pos_old = 1;
                        cell_pos = 11;
                      }
                      break;

                    case 2:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_light;
                      wb.Worksheets[list].Cells[radek_titul + 1, 11].PutValue("II.");
                      if (cell_pos_old != 2)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 11), false);
                        cell_pos_old = 2;
                        cell_pos = 11;
                      }
                      break;

                    case 3:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_dark;
                      wb.Worksheets[list].Cells[radek_titul + 1, 11].PutValue("III.");
                      if (cell_pos_old != 3)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 11), false);
                        cell_pos_old = 3;
                        cell_pos = 11;
                      }
                      break;

                    case 4:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_green_light;
                      wb.Worksheets[list].Cells[radek_titul + 1, 11].PutValue("IV.");
                      if (cell_pos_old != 4)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 11), false);
                        cell_pos_old = 4;
                        cell_pos = 11;
                      }
                      break;
                  }
                }

                wb.Worksheets[list].Cells[radek_titul + 1, 11].SetStyle(style_hlavicka);
                txt++;
                style_hlavicka.ForegroundColor = CC_settings_background_color_white;

                if (ds.Tables[1].Rows.Count >= 4 && ds.Tables[1].Rows[txt]["skupina"] != null && ds.Tables[1].Rows[txt]["skupina"] != System.DBNull.Value && ds.Tables[1].Rows[txt]["skupina"].ToString().Length != 0)
                {
                  switch (Convert.ToInt32(ds.Tables[1].Rows[txt]["skupina"]))
                  {
                    case 1:
                      style_hlavicka.ForegroundColor = CC_settings_selected_item_color_cyan;
                      wb.Worksheets[list].Cells[radek_titul + 1, 13].PutValue("I.");
                      if (cell_pos_old != 1)
                      {
                        // The width is the distance from the run start. If columns 9 and 11 both
                        // have skupina 1 and column 13 has 2, this gives |9 - 13| = 4 columns, 9
                        // to 12, including the narrow even columns between them.
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 13), false);
                        cell_pos_old = 1;
                        cell_pos = 13;
                      }
                      break;

                    case 2:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_light;
                      wb.Worksheets[list].Cells[radek_titul + 1, 13].PutValue("II.");
                      if (cell_pos_old != 2)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 13), false);
                        cell_pos_old = 2;
                        cell_pos = 13;
                      }
                      break;

                    case 3:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_dark;
                      wb.Worksheets[list].Cells[radek_titul + 1, 13].PutValue("III.");
                      if (cell_pos_old != 3)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 13), false);
                        cell_pos_old = 3;
                        cell_pos = 13;
                      }
                      break;

                    case 4:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_green_light;
                      wb.Worksheets[list].Cells[radek_titul + 1, 13].PutValue("IV.");
                      if (cell_pos_old != 4)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 13), false);
                        cell_pos_old = 4;
                        cell_pos = 13;
                      }
                      break;
                  }
                }

                wb.Worksheets[list].Cells[radek_titul + 1, 13].SetStyle(style_hlavicka);
                txt++;
                style_hlavicka.ForegroundColor = CC_settings_background_color_white;

                if (ds.Tables[1].Rows.Count >= 5 && ds.Tables[1].Rows[txt]["skupina"] != null && ds.Tables[1].Rows[txt]["skupina"] != System.DBNull.Value && ds.Tables[1].Rows[txt]["skupina"].ToString().Length != 0)
                {
                  // Table-1 row 4 controls column 15, following the same pattern: the column is 9
                  // + 2 * (txt - 1).
                  switch (Convert.ToInt32(ds.Tables[1].Rows[txt]["skupina"]))
                  {
                    case 1:
                      style_hlavicka.ForegroundColor = CC_settings_selected_item_color_cyan;
                      wb.Worksheets[list].Cells[radek_titul + 1, 15].PutValue("I.");
                      if (cell_pos_old != 1)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 15), false);
                        cell_pos_old = 1;
                        cell_pos = 15;
                      }
                      break;

                    case 2:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_light;
                      wb.Worksheets[list].Cells[radek_titul + 1, 15].PutValue("II.");
                      if (cell_pos_old != 2)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 15), false);
                        cell_pos_old = 2;
                        cell_pos = 15;
                      }
                      break;

                    case 3:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_dark;
                      wb.Worksheets[list].Cells[radek_titul + 1, 15].PutValue("III.");
                      if (cell_pos_old != 3)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 15), false);
                        cell_pos_old = 3;
                        cell_pos = 15;
                      }
                      break;

                    case 4:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_green_light;
                      wb.Worksheets[list].Cells[radek_titul + 1, 15].PutValue("IV.");
                      if (cell_pos_old != 4)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 15), false);
                        cell_pos_old = 4;
                        cell_pos = 15;
                      }
                      break;
                  }
                }

                wb.Worksheets[list].Cells[radek_titul + 1, 15].SetStyle(style_hlavicka);
                txt++;
                style_hlavicka.ForegroundColor = CC_settings_background_color_white;

                if (ds.Tables[1].Rows.Count >= 6 && ds.Tables[1].Rows[txt]["skupina"] != null && ds.Tables[1].Rows[txt]["skupina"] != System.DBNull.Value && ds.Tables[1].Rows[txt]["skupina"].ToString().Length != 0)
                {
                  // Table-1 row 5 controls column 17. A change merges the run from cell_pos up to
                  // column 16.
                  switch (Convert.ToInt32(ds.Tables[1].Rows[txt]["skupina"]))
                  {
                    case 1:
                      style_hlavicka.ForegroundColor = CC_settings_selected_item_color_cyan;
                      wb.Worksheets[list].Cells[radek_titul + 1, 17].PutValue("I.");
                      if (cell_pos_old != 1)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 17), false);
                        cell_pos_old = 1;
                        cell_pos = 17;
                      }
                      break;

                    case 2:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_light;
                      wb.Worksheets[list].Cells[radek_titul + 1, 17].PutValue("II.");
                      if (cell_pos_old != 2)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 17), false);
                        cell_pos_old = 2;
                        cell_pos = 17;
                      }



                      break;

                    case 3:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_dark;
                      wb.Worksheets[list].Cells[radek_titul + 1, 17].PutValue("III.");
                      if (cell_pos_old != 3)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 17), false);
                        cell_pos_old = 3;
                        cell_pos = 17;
                      }
                      break;

                    case 4:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_green_light;
                      wb.Worksheets[list].Cells[radek_titul + 1, 17].PutValue("IV.");
                      if (cell_pos_old != 4)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 17), false);
                        cell_pos_old = 4;
                        cell_pos = 17;
                      }
                      break;
                  }
                }

                wb.Worksheets[list].Cells[radek_titul + 1, 17].SetStyle(style_hlavicka);
                txt++;
                style_hlavicka.ForegroundColor = CC_settings_background_color_white;

                if (ds.Tables[1].Rows.Count >= 7 && ds.Tables[1].Rows[txt]["skupina"] != null && ds.Tables[1].Rows[txt]["skupina"] != System.DBNull.Value && ds.Tables[1].Rows[txt]["skupina"].ToString().Length != 0)
                {
                  switch (Convert.ToInt32(ds.Tables[1].Rows[txt]["skupina"]))
                  {
                    case 1:
                      style_hlavicka.ForegroundColor = CC_settings_selected_item_color_cyan;
                      wb.Worksheets[list].Cells[radek_titul + 1, 19].PutValue("I.");
                      if (cell_pos_old != 1)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 19), false);
                        cell_pos_old = 1;
                        cell_pos = 19;
                      }
                      break;

                    case 2:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_light;
                      wb.Worksheets[list].Cells[radek_titul + 1, 19].PutValue("II.");
                      if (cell_pos_old != 2)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 19), false);
                        cell_pos_old = 2;
                        cell_pos = 19;
                      }
                      break;

                    case 3:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_dark;
                      wb.Worksheets[list].Cells[radek_titul + 1, 19].PutValue("III.");
                      if (cell_pos_old != 3)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 19), false);
                        cell_pos_old = 3;
                        cell_pos = 19;
                      }
                      break;

                    case 4:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_green_light;
                      wb.Worksheets[list].Cells[radek_titul + 1, 19].PutValue("IV.");
                      if (cell_pos_old != 4)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 19), false);
                        cell_pos_old = 4;
                        cell_pos = 19;
                      }
                      break;
                  }
                }

                wb.Worksheets[list].Cells[radek_titul + 1, 19].SetStyle(style_hlavicka);
                txt++;
                style_hlavicka.ForegroundColor = CC_settings_background_color_white;

                if (ds.Tables[1].Rows.Count >= 8 && ds.Tables[1].Rows[txt]["skupina"] != null && ds.Tables[1].Rows[txt]["skupina"] != System.DBNull.Value && ds.Tables[1].Rows[txt]["skupina"].ToString().Length != 0)
                {
                  switch (Convert.ToInt32(ds.Tables[1].Rows[txt]["skupina"]))
                  {
                    case 1:
                      style_hlavicka.ForegroundColor = CC_settings_selected_item_color_cyan;
                      wb.Worksheets[list].Cells[radek_titul + 1, 21].PutValue("I.");
                      if (cell_pos_old != 1)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 21), false);
                        cell_pos_old = 1;
                        cell_pos = 21;
                      }
                      break;

                    case 2:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_light;
                      wb.Worksheets[list].Cells[radek_titul + 1, 21].PutValue("II.");
                      if (cell_pos_old != 2)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 21), false);
                        cell_pos_old = 2;
                        cell_pos = 21;
                      }
                      break;

                    case 3:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_dark;
                      wb.Worksheets[list].Cells[radek_titul + 1, 21].PutValue("III.");
                      if (cell_pos_old != 3)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 21), false);
                        cell_pos_old = 3;
                        cell_pos = 21;
                      }
                      break;

                    case 4:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_green_light;
                      wb.Worksheets[list].Cells[radek_titul + 1, 21].PutValue("IV.");
                      if (cell_pos_old != 4)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 21), false);
                        cell_pos_old = 4;
                        cell_pos = 21;
                      }
                      break;
                  }
                }

                wb.Worksheets[list].Cells[radek_titul + 1, 21].SetStyle(style_hlavicka);
                txt++;
                style_hlavicka.ForegroundColor = CC_settings_background_color_white;

                if (ds.Tables[1].Rows.Count >= 9 && ds.Tables[1].Rows[txt]["skupina"] != null && ds.Tables[1].Rows[txt]["skupina"] != System.DBNull.Value && ds.Tables[1].Rows[txt]["skupina"].ToString().Length != 0)
                {
                  // Table-1 row 8 controls column 23. For example, a run that began at column 17
                  // and changes here is merged over |17 - 23| = 6 columns, 17 to 22.
                  switch (Convert.ToInt32(ds.Tables[1].Rows[txt]["skupina"]))
                  {
                    case 1:
                      style_hlavicka.ForegroundColor = CC_settings_selected_item_color_cyan;
                      wb.Worksheets[list].Cells[radek_titul + 1, 23].PutValue("I.");
                      if (cell_pos_old != 1)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 23), false);
                        cell_pos_old = 1;
                        cell_pos = 23;
                      }
                      break;

                    case 2:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_light;
                      wb.Worksheets[list].Cells[radek_titul + 1, 23].PutValue("II.");
                      if (cell_pos_old != 2)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 23), false);
                        cell_pos_old = 2;
                        cell_pos = 23;
                      }
                      break;

                    case 3:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_dark;
                      wb.Worksheets[list].Cells[radek_titul + 1, 23].PutValue("III.");
                      if (cell_pos_old != 3)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 23), false);
                        cell_pos_old = 3;
                        cell_pos = 23;
                      }
                      break;

                    case 4:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_green_light;
                      wb.Worksheets[list].Cells[radek_titul + 1, 23].PutValue("IV.");
                      if (cell_pos_old != 4)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 23), false);
                        cell_pos_old = 4;
                        cell_pos = 23;
                      }
                      break;
                  }
                }

                wb.Worksheets[list].Cells[radek_titul + 1, 23].SetStyle(style_hlavicka);
                txt++;
                style_hlavicka.ForegroundColor = CC_settings_background_color_white;

                if (ds.Tables[1].Rows.Count >= 10 && ds.Tables[1].Rows[txt]["skupina"] != null && ds.Tables[1].Rows[txt]["skupina"] != System.DBNull.Value && ds.Tables[1].Rows[txt]["skupina"].ToString().Length != 0)
                {
                  switch (Convert.ToInt32(ds.Tables[1].Rows[txt]["skupina"]))
                  {
                    case 1:
                      style_hlavicka.ForegroundColor = CC_settings_selected_item_color_cyan;
                      wb.Worksheets[list].Cells[radek_titul + 1, 25].PutValue("I.");
                      if (cell_pos_old != 1)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 25), false);
                        cell_pos_old = 1;
                        cell_pos = 25;
                      }
                      break;

                    case 2:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_light;
                      wb.Worksheets[list].Cells[radek_titul + 1, 25].PutValue("II.");
                      if (cell_pos_old != 2)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 25), false);
                        cell_pos_old = 2;
                        cell_pos = 25;
                      }

                      break;

                    case 3:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_dark;
                      wb.Worksheets[list].Cells[radek_titul + 1, 25].PutValue("III.");
                      if (cell_pos_old != 3)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 25), false);
                        cell_pos_old = 3;
                        cell_pos = 25;
                      }
                      break;

                    case 4:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_green_light;
                      wb.Worksheets[list].Cells[radek_titul + 1, 25].PutValue("IV.");
                      if (cell_pos_old != 4)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 25), false);
                        cell_pos_old = 4;
                        cell_pos = 25;
                      }
                      break;
                  }
                }

                wb.Worksheets[list].Cells[radek_titul + 1, 25].SetStyle(style_hlavicka);
                txt++;
                style_hlavicka.ForegroundColor = CC_settings_background_color_white;

                if (ds.Tables[1].Rows.Count >= 11 && ds.Tables[1].Rows[txt]["skupina"] != null && ds.Tables[1].Rows[txt]["skupina"] != System.DBNull.Value && ds.Tables[1].Rows[txt]["skupina"].ToString().Length != 0)
                {
                  // Table-1 row 10 controls column 27 and needs at least 11 rows in table 1.
                  switch (Convert.ToInt32(ds.Tables[1].Rows[txt]["skupina"]))
                  {
                    case 1:
                      style_hlavicka.ForegroundColor = CC_settings_selected_item_color_cyan;
                      wb.Worksheets[list].Cells[radek_titul + 1, 27].PutValue("I.");
                      if (cell_pos_old != 1)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 27), false);
                        cell_pos_old = 1;
                        cell_pos = 27;
                      }
                      break;

                    case 2:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_light;
                      wb.Worksheets[list].Cells[radek_titul + 1, 27].PutValue("II.");
                      if (cell_pos_old != 2)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 27), false);
                        cell_pos_old = 2;
                        cell_pos = 27;
                      }
                      break;

                    case 3:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_dark;
                      wb.Worksheets[list].Cells[radek_titul + 1, 27].PutValue("III.");
                      if (cell_pos_old != 3)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 27), false);
                        cell_pos_old = 3;
                        cell_pos = 27;
                      }
                      break;

                    case 4:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_green_light;
                      wb.Worksheets[list].Cells[radek_titul + 1, 27].PutValue("IV.");
                      if (cell_pos_old != 4)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 27), false);
                        cell_pos_old = 4;
                        cell_pos = 27;
                      }
                      break;
                  }
                }

                wb.Worksheets[list].Cells[radek_titul + 1, 27].SetStyle(style_hlavicka);
                txt++;
                style_hlavicka.ForegroundColor = CC_settings_background_color_white;

                if (ds.Tables[1].Rows.Count >= 12 && ds.Tables[1].Rows[txt]["skupina"] != null && ds.Tables[1].Rows[txt]["skupina"] != System.DBNull.Value && ds.Tables[1].Rows[txt]["skupina"].ToString().Length != 0)
                {
                  switch (Convert.ToInt32(ds.Tables[1].Rows[txt]["skupina"]))
                  {
                    case 1:
                      style_hlavicka.ForegroundColor = CC_settings_selected_item_color_cyan;
                      wb.Worksheets[list].Cells[radek_titul + 1, 29].PutValue("I.");
                      if (cell_pos_old != 1)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 29), false);
                        cell_pos_old = 1;
                        cell_pos = 29;
                      }
                      break;

                    case 2:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_light;
                      wb.Worksheets[list].Cells[radek_titul + 1, 29].PutValue("II.");
                      if (cell_pos_old != 2)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 29), false);
                        cell_pos_old = 2;
                        cell_pos = 29;
                      }
                      break;

                    case 3:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_dark;
                      wb.Worksheets[list].Cells[radek_titul + 1, 29].PutValue("III.");
                      if (cell_pos_old != 3)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 29), false);
                        cell_pos_old = 3;
                        cell_pos = 29;
                      }
                      break;

                    case 4:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_green_light;
                      wb.Worksheets[list].Cells[radek_titul + 1, 29].PutValue("IV.");
                      if (cell_pos_old != 4)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 29), false);
                        cell_pos_old = 4;
                        cell_pos = 29;
                      }
                      break;
                  }
                }

                wb.Worksheets[list].Cells[radek_titul + 1, 29].SetStyle(style_hlavicka);
                txt++;
                style_hlavicka.ForegroundColor = CC_settings_background_color_white;

                if (ds.Tables[1].Rows.Count >= 13 && ds.Tables[1].Rows[txt]["skupina"] != null && ds.Tables[1].Rows[txt]["skupina"] != System.DBNull.Value && ds.Tables[1].Rows[txt]["skupina"].ToString().Length != 0)
                {
                  switch (Convert.ToInt32(ds.Tables[1].Rows[txt]["skupina"]))
                  {
                    case 1:
                      style_hlavicka.ForegroundColor = CC_settings_selected_item_color_cyan;
                      wb.Worksheets[list].Cells[radek_titul + 1, 31].PutValue("I.");
                      if (cell_pos_old != 1)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 31), false);
                        cell_pos_old = 1;
                        cell_pos = 31;
                      }
                      break;

                    case 2:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_light;
                      wb.Worksheets[list].Cells[radek_titul + 1, 31].PutValue("II.");
                      if (cell_pos_old != 2)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 31), false);
                        cell_pos_old = 2;
                        cell_pos = 31;
                      }
                      break;

                    case 3:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_dark;
                      wb.Worksheets[list].Cells[radek_titul + 1, 31].PutValue("III.");
                      if (cell_pos_old != 3)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 31), false);
                        cell_pos_old = 3;
                        cell_pos = 31;
                      }
                      break;

                    case 4:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_green_light;
                      wb.Worksheets[list].Cells[radek_titul + 1, 31].PutValue("IV.");
                      if (cell_pos_old != 4)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 31), false);
                        cell_pos_old = 4;
                        cell_pos = 31;
                      }
                      break;
                  }
                }

                wb.Worksheets[list].Cells[radek_titul + 1, 31].SetStyle(style_hlavicka);
                txt++;
                style_hlavicka.ForegroundColor = CC_settings_background_color_white;

                if (ds.Tables[1].Rows.Count >= 14 && ds.Tables[1].Rows[txt]["skupina"] != null && ds.Tables[1].Rows[txt]["skupina"] != System.DBNull.Value && ds.Tables[1].Rows[txt]["skupina"].ToString().Length != 0)
                {
                  // Table-1 row 13 controls column 33.
                  switch (Convert.ToInt32(ds.Tables[1].Rows[txt]["skupina"]))
                  {
                    case 1:
                      style_hlavicka.ForegroundColor = CC_settings_selected_item_color_cyan;
                      wb.Worksheets[list].Cells[radek_titul + 1, 33].PutValue("I.");
                      if (cell_pos_old != 1)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 33), false);
                        cell_pos_old = 1;
                        cell_pos = 33;
                      }
                      break;

                    case 2:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_light;
                      wb.Worksheets[list].Cells[radek_titul + 1, 33].PutValue("II.");
                      if (cell_pos_old != 2)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 33), false);
                        cell_pos_old = 2;
                        cell_pos = 33;
                      }
                      break;

                    case 3:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_dark;
                      wb.Worksheets[list].Cells[radek_titul + 1, 33].PutValue("III.");
                      if (cell_pos_old != 3)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 33), false);
                        cell_pos_old = 3;
                        cell_pos = 33;
                      }
                      break;

                    case 4:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_green_light;
                      wb.Worksheets[list].Cells[radek_titul + 1, 33].PutValue("IV.");
                      if (cell_pos_old != 4)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 33), false);
                        cell_pos_old = 4;
                        cell_pos = 33;
                      }
                      break;
                  }
                }

                wb.Worksheets[list].Cells[radek_titul + 1, 33].SetStyle(style_hlavicka);
                txt++;
                style_hlavicka.ForegroundColor = CC_settings_background_color_white;

                if (ds.Tables[1].Rows.Count >= 15 && ds.Tables[1].Rows[txt]["skupina"] != null && ds.Tables[1].Rows[txt]["skupina"] != System.DBNull.Value && ds.Tables[1].Rows[txt]["skupina"].ToString().Length != 0)
                {
                  switch (Convert.ToInt32(ds.Tables[1].Rows[txt]["skupina"]))
                  {
                    case 1:
                      style_hlavicka.ForegroundColor = CC_settings_selected_item_color_cyan;
                      wb.Worksheets[list].Cells[radek_titul + 1, 35].PutValue("I.");
                      if (cell_pos_old != 1)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 35), false);
                        cell_pos_old = 1;
                        cell_pos = 35;
                      }
                      break;

                    case 2:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_light;
                      wb.Worksheets[list].Cells[radek_titul + 1, 35].PutValue("II.");
                      if (cell_pos_old != 2)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 35), false);
                        cell_pos_old = 2;
                        cell_pos = 35;
                      }
                      break;

                    case 3:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_dark;
                      wb.Worksheets[list].Cells[radek_titul + 1, 35].PutValue("III.");
                      if (cell_pos_old != 3)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 35), false);
                        cell_pos_old = 3;
                        cell_pos = 35;
                      }
                      break;

                    case 4:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_green_light;
                      wb.Worksheets[list].Cells[radek_titul + 1, 35].PutValue("IV.");
                      if (cell_pos_old != 4)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 35), false);
                        cell_pos_old = 4;
                        cell_pos = 35;
                      }
                      break;
                  }
                }

                wb.Worksheets[list].Cells[radek_titul + 1, 35].SetStyle(style_hlavicka);
                txt++;
                style_hlavicka.ForegroundColor = CC_settings_background_color_white;

                if (ds.Tables[1].Rows.Count >= 16 && ds.Tables[1].Rows[txt]["skupina"] != null && ds.Tables[1].Rows[txt]["skupina"] != System.DBNull.Value && ds.Tables[1].Rows[txt]["skupina"].ToString().Length != 0)
                {
                  switch (Convert.ToInt32(ds.Tables[1].Rows[txt]["skupina"]))
                  {
                    case 1:
                      style_hlavicka.ForegroundColor = CC_settings_selected_item_color_cyan;
                      wb.Worksheets[list].Cells[radek_titul + 1, 37].PutValue("I.");
                      if (cell_pos_old != 1)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 37), false);
                        cell_pos_old = 1;
                        cell_pos = 37;
                      }
                      break;

                    case 2:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_light;
                      wb.Worksheets[list].Cells[radek_titul + 1, 37].PutValue("II.");
                      if (cell_pos_old != 2)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 37), false);
                        cell_pos_old = 2;
                        cell_pos = 37;
                      }
                      break;

                    case 3:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_dark;
                      wb.Worksheets[list].Cells[radek_titul + 1, 37].PutValue("III.");
                      if (cell_pos_old != 3)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 37), false);
                        cell_pos_old = 3;
                        cell_pos = 37;
                      }
                      break;

                    case 4:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_green_light;
                      wb.Worksheets[list].Cells[radek_titul + 1, 37].PutValue("IV.");
                      if (cell_pos_old != 4)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 37), false);
                        cell_pos_old = 4;
                        cell_pos = 37;
                      }
                      break;
                  }
                }

                wb.Worksheets[list].Cells[radek_titul + 1, 37].SetStyle(style_hlavicka);
                txt++;
                style_hlavicka.ForegroundColor = CC_settings_background_color_white;

                if (ds.Tables[1].Rows.Count >= 17 && ds.Tables[1].Rows[txt]["skupina"] != null && ds.Tables[1].Rows[txt]["skupina"] != System.DBNull.Value && ds.Tables[1].Rows[txt]["skupina"].ToString().Length != 0)
                {
                  // Table-1 row 16 controls column 39, the last slot. A change here merges the run
                  // that ends at column 38.
                  switch (Convert.ToInt32(ds.Tables[1].Rows[txt]["skupina"]))
                  {
                    case 1:
                      style_hlavicka.ForegroundColor = CC_settings_selected_item_color_cyan;
                      wb.Worksheets[list].Cells[radek_titul + 1, 39].PutValue("I.");
                      if (cell_pos_old != 1)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 39), false);
                        cell_pos_old = 1;
                        cell_pos = 39;
                      }
                      break;

                    case 2:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_light;
                      wb.Worksheets[list].Cells[radek_titul + 1, 39].PutValue("II.");
                      if (cell_pos_old != 2)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 39), false);
                        cell_pos_old = 2;
                        cell_pos = 39;
                      }
                      break;

                    case 3:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_dark;
                      wb.Worksheets[list].Cells[radek_titul + 1, 39].PutValue("III.");
                      if (cell_pos_old != 3)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 39), false);
                        cell_pos_old = 3;
                        cell_pos = 39;
                      }
                      break;

                    case 4:
                      style_hlavicka.ForegroundColor = CC_settings_icon_color_green_light;
                      wb.Worksheets[list].Cells[radek_titul + 1, 39].PutValue("IV.");
                      if (cell_pos_old != 4)
                      {
                        wb.Worksheets[list].Cells.Merge(radek_titul + 1, cell_pos, 1, Math.Abs(cell_pos - 39), false);
                        cell_pos_old = 4;
                        cell_pos = 39;
                      }
                      break;
                  }
                }

                // The numeral cell for column 39 is styled with whatever colour the switch left.
                wb.Worksheets[list].Cells[radek_titul + 1, 39].SetStyle(style_hlavicka);
              }//IF skupiny

              // POPIS HLAVICKY

              radek_titul++;
              // radek_titul becomes 4, the row that already holds the Roman numerals. It is made
              // 40 points high and gets the captions for columns 1 to 6, so captions and numerals
              // share one row.
              wb.Worksheets[0].Cells.SetRowHeight(radek_titul, 40);

              // The fill is reset to white so the captions inherit neither the last skupina colour
              // nor the yellow band.
              style_hlavicka.ForegroundColor = CC_settings_background_color_white;

              // Captions for columns 1 to 6. Column 1 later holds OBJ_cesta, column 2 znacka,
              // column 3 the names, column 5 cena_dle_SOD and column 6 the row totals.
              wb.Worksheets[list].Cells[radek_titul, 1].PutValue("SO");
              style_hlavicka.Font.IsBold = true;
              wb.Worksheets[list].Cells[radek_titul, 1].SetStyle(style_hlavicka);
              wb.Worksheets[list].Cells[radek_titul, 2].PutValue("ZBV");
              style_hlavicka.Font.IsBold = true;
              wb.Worksheets[list].Cells[radek_titul, 2].SetStyle(style_hlavicka);
              wb.Worksheets[list].Cells[radek_titul, 3].PutValue("Název stavby");
              style_hlavicka.Font.IsBold = true;
              wb.Worksheets[list].Cells[radek_titul, 3].SetStyle(style_hlavicka);
              wb.Worksheets[list].Cells[radek_titul, 4].PutValue("Ceny staveb z PO");
              style_hlavicka.Font.IsBold = true;
              wb.Worksheets[list].Cells[radek_titul, 4].SetStyle(style_hlavicka);
              wb.Worksheets[list].Cells[radek_titul, 5].PutValue("Nabídková cena");
              style_hlavicka.Font.IsBold = true;
              wb.Worksheets[list].Cells[radek_titul, 5].SetStyle(style_hlavicka);
              wb.Worksheets[list].Cells[radek_titul, 6].PutValue("Veškeré položkové dodatečné práce");
              style_hlavicka.Font.IsBold = true;
              wb.Worksheets[list].Cells[radek_titul, 6].SetStyle(style_hlavicka);

              // Row 5 is a 6-point spacer under the header. FreezePanes(6, 1, 6, 1) then keeps
              // rows 0 to 5 and column 0 in view while scrolling, so the frozen area ends exactly
              // above the first block.
              radek_titul++;
              wb.Worksheets[0].Cells.SetRowHeight(radek_titul, 6);

              //zamrzne panely
              ws1.FreezePanes(6, 1, 6, 1);

              // RAMECEK OKOLO HLAVICKY
              Aspose.Cells.Range range = ws1.Cells.CreateRange(1, 1, radek_titul-2, max_pozice_skupin);
              // This outline covers rows 1 to radek_titul - 2. With radek_titul at 5 that is 3
              // rows (1 to 3), across columns 1 to 39.
              range.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
              range.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
              range.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
              range.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);

              //Překlopit Změny během výstavby
              for (int z = 0; z < ds.Tables[0].Rows.Count; z++)
              {
                // Each table-0 row opens a block. The row under the cursor is set to 12 points
                // before the cursor moves on. This is the spacer row 5 for the first block, and
                // the empty row after the previous block's last item for later ones, which gives a
                // gap between blocks.
                wb.Worksheets[0].Cells.SetRowHeight(radek_titul, 12);
                //suma-odpocet polozek
                cislo_radku_skupin = 0;

                // The cursor moves to the summary row, which radek_sum keeps. In the first block
                // this is row 6, the first row below the frozen area.
                radek_titul++;

                radek_sum = radek_titul;

                if (ds.Tables[0].Rows[z]["k_zakazka"] != null && ds.Tables[0].Rows[z]["k_zakazka"]
                                                              != System.DBNull.Value &&
                    ds.Tables[0].Rows[z]["k_zakazka"].ToString().Length != 0)
                {
                  // The cast needs k_zakazka to hold a boxed int; another numeric type would throw
                  // InvalidCastException. An empty value leaves cislo_zakazky unchanged, so the
                  // block reuses the previous filter key.
                  cislo_zakazky = (int) ds.Tables[0].Rows[z]["k_zakazka"];
                }


                // nazev
                style_polozka.Font.IsBold = true;
                // The summary row is bold on yellow. style_polozka keeps these settings until the
                // object and item rows change them.
                style_polozka.ForegroundColor = CC_settings_sum_color_yellow;
                if (ds.Tables[0].Rows[z]["stavba"] != null && ds.Tables[0].Rows[z]["stavba"] !=
                    System.DBNull.Value && ds.Tables[0].Rows[z]["stavba"].ToString().Length != 0)
                {
                  // The stavba name goes to column 3, the name column shared with objects and
                  // items.
                  wb.Worksheets[list].Cells[radek_titul, 3].PutValue(ds.Tables[0].Rows[z]["stavba"]);
                }
                // cena stavby dle SOD
                if (ds.Tables[0].Rows[z]["cena_dle_SOD"] != null && ds.Tables[0].Rows[z]["cena_dle_SOD"] !=
                    System.DBNull.Value && ds.Tables[0].Rows[z]["cena_dle_SOD"].ToString().Length != 0)
                {
                  // Right alignment is set on style_hlavicka, which the coloured group cells of
                  // this row use below. The price cell itself is styled with style_polozka in the
                  // next loop.
                  style_hlavicka.HorizontalAlignment = TextAlignmentType.Right;
                  // cena_dle_SOD is converted to decimal and written as a number to column 5,
                  // under the "Nabídková cena" caption.
                  wb.Worksheets[list].Cells[radek_titul, 5].PutValue(Convert.ToDecimal(ds.Tables[0].Rows[z]["cena_dle_SOD"]));
                }

                //nastavim sum- formát bunky
                for (int i = 0; i < max_pozice_skupin; i++)
                {
                  // Columns 1 to 3 (i = 0 to 2) are left-aligned for the text fields, and columns
                  // 4 onward are right-aligned for amounts. i runs to max_pozice_skupin - 1, so
                  // the last styled column is 1 + 38 = 39.
                  if (i > 2)
                  {
                    style_polozka.HorizontalAlignment = TextAlignmentType.Right;
                  }
                  else
                  {
                    style_polozka.HorizontalAlignment = TextAlignmentType.Left;
                  }
                  wb.Worksheets[list].Cells[radek_titul, 1 + i].SetStyle(style_polozka);
                }

                // Column 6 of the summary row receives the formula string returned by
                // TypovaUroven15_SUM_sloupec_G. It is given the current row, the 17 category
                // columns and f_tisknout_skupinu_0, which decides about column 7.
                wb.Worksheets[list].Cells[radek_titul, 6].Formula = TypovaUroven15_SUM_sloupec_G(f_tisknout_skupinu_0, radek_titul,
                  7, 9, 11, 13, 15, 17, 19, 21, 23, 25, 27, 29, 31, 33, 35, 37, 39);

                // This repeats the header's run tracking for the block's summary row. Instead of
                // merging, each finished run is handed to TypovaUroven15_Fin_Stavba_vzorec_Skupin
                // with its start and end columns.
                if (ds.Tables[1].Rows.Count > 0 && f_tisk_grup)
                {
                  // skupiny
                  int txt = 1;
                  // txt, cell_pos and cell_pos_old start again from table-1 row 1, column 9 and no
                  // run, so each block is banded independently of the header and of other blocks.
                  int cell_pos = 9;
                  int cell_pos_old = 0;

                  // vzorec_skupiny is an absolute reference to column 6 of the summary row, with
                  // the column part taken from vratPismeno(6). Aspose rows are zero-based but
                  // formula rows are one-based, hence radek_titul + 1. For the first block's
                  // summary row 6, the reference ends in "$7)".
                  string vzorec_skupiny = "($" + vratPismeno(6) + "$" + (radek_titul + 1) + ")";

                  style_hlavicka.ForegroundColor = CC_settings_background_color_white;

                  if (ds.Tables[1].Rows.Count >= 2 && ds.Tables[1].Rows[txt]["skupina"] != null &&
                      ds.Tables[1].Rows[txt]["skupina"] != System.DBNull.Value &&
                      ds.Tables[1].Rows[txt]["skupina"].ToString().Length != 0)
                  {
                    // As in the header, column 9 only records its skupina and picks the colour,
                    // because there is no earlier run to close.
                    switch (Convert.ToInt32(ds.Tables[1].Rows[txt]["skupina"]))
                    {
                      case 1:
                        style_hlavicka.ForegroundColor = CC_settings_selected_item_color_cyan;
                        cell_pos_old = 1;
                        break;

                      case 2:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_light;
                        cell_pos_old = 2;
                        break;

                      case 3:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_dark;
                        cell_pos_old = 3;
                        break;

                      case 4:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_green_light;
                        cell_pos_old = 4;
                        break;
                    }
                  }

                  // Column 9 is styled in the summary row and in the row below it. The right
                  // alignment set between the two calls stays on style_hlavicka for every later
                  // cell that uses it.
                  wb.Worksheets[list].Cells[radek_titul, 9].SetStyle(style_hlavicka);
                  style_hlavicka.HorizontalAlignment = TextAlignmentType.Right;
                  wb.Worksheets[list].Cells[radek_titul + 1, 9].SetStyle(style_hlavicka);

                  txt++;
                  style_hlavicka.ForegroundColor = CC_settings_background_color_white;

                  // Table-1 row 2 controls column 11 of the block, mirroring the header numeral
                  // for the same column.
                  if (ds.Tables[1].Rows.Count >= 3 && ds.Tables[1].Rows[txt]["skupina"] != null &&
                      ds.Tables[1].Rows[txt]["skupina"] != System.DBNull.Value &&
                      ds.Tables[1].Rows[txt]["skupina"].ToString().Length != 0)
                  {
                    switch (Convert.ToInt32(ds.Tables[1].Rows[txt]["skupina"]))
                    {
                      case 1:
                        style_hlavicka.ForegroundColor = CC_settings_selected_item_color_cyan;
                        if (cell_pos_old != 1)
                        {
                          // On a skupina change, the run from cell_pos ends before column 11. The
                          // helper receives the run start, the summary row, 11 and the column-6
                          // reference, and cell_pos then moves to 11.
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 11, vzorec_skupiny);
                          cell_pos_old = 1;
                          cell_pos = 11;
                        }
                        break;

                      case 2:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_light;
                        if (cell_pos_old != 2)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 11, vzorec_skupiny);
                          cell_pos_old = 2;
                          cell_pos = 11;
                        }
                        break;

                      case 3:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_dark;
                        if (cell_pos_old != 3)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 11, vzorec_skupiny);
                          cell_pos_old = 3;
                          cell_pos = 11;
                        }
                        break;

                      case 4:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_green_light;
                        if (cell_pos_old != 4)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 11, vzorec_skupiny);
                          cell_pos_old = 4;
                          cell_pos = 11;
                        }
                        break;
                    }
                  }

                  // Both rows are styled after the switch so they carry the run colour, and the
                  // fill returns to white for the next column.
                  wb.Worksheets[list].Cells[radek_titul, 11].SetStyle(style_hlavicka);
                  style_hlavicka.HorizontalAlignment = TextAlignmentType.Right;
                  wb.Worksheets[list].Cells[radek_titul + 1, 11].SetStyle(style_hlavicka);

                  txt++;
                  style_hlavicka.ForegroundColor = CC_settings_background_color_white;

                  if (ds.Tables[1].Rows.Count >= 4 && ds.Tables[1].Rows[txt]["skupina"] != null &&
                      ds.Tables[1].Rows[txt]["skupina"] != System.DBNull.Value &&
                      ds.Tables[1].Rows[txt]["skupina"].ToString().Length != 0)
                  {
                    switch (Convert.ToInt32(ds.Tables[1].Rows[txt]["skupina"]))
                    {
                      case 1:
                        style_hlavicka.ForegroundColor = CC_settings_selected_item_color_cyan;
                        if (cell_pos_old != 1)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 13, vzorec_skupiny);
                          cell_pos_old = 1;
                          cell_pos = 13;
                        }
                        break;

                      case 2:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_light;
                        if (cell_pos_old != 2)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 13, vzorec_skupiny);
                          cell_pos_old = 2;
                          cell_pos = 13;
                        }
                        break;

                      case 3:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_dark;
                        if (cell_pos_old != 3)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 13, vzorec_skupiny);
                          cell_pos_old = 3;
                          cell_pos = 13;
                        }
                        break;

                      case 4:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_green_light;
                        if (cell_pos_old != 4)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 13, vzorec_skupiny);
                          cell_pos_old = 4;
                          cell_pos = 13;
                        }
                        break;
                    }
                  }

                  wb.Worksheets[list].Cells[radek_titul, 13].SetStyle(style_hlavicka);
                  style_hlavicka.HorizontalAlignment = TextAlignmentType.Right;
                  wb.Worksheets[list].Cells[radek_titul + 1, 13].SetStyle(style_hlavicka);

                  txt++;
                  style_hlavicka.ForegroundColor = CC_settings_background_color_white;

                  if (ds.Tables[1].Rows.Count >= 5 && ds.Tables[1].Rows[txt]["skupina"] != null &&
                      ds.Tables[1].Rows[txt]["skupina"] != System.DBNull.Value &&
                      ds.Tables[1].Rows[txt]["skupina"].ToString().Length != 0)
                  {
                    // Table-1 row 4 controls column 15. A run that started at 9 and changes here
                    // is passed as start 9, end 15.
                    switch (Convert.ToInt32(ds.Tables[1].Rows[txt]["skupina"]))
                    {
                      case 1:
                        style_hlavicka.ForegroundColor = CC_settings_selected_item_color_cyan;
                        if (cell_pos_old != 1)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 15, vzorec_skupiny);
                          cell_pos_old = 1;
                          cell_pos = 15;
                        }
                        break;

                      case 2:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_light;
                        if (cell_pos_old != 2)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 15, vzorec_skupiny);
                          cell_pos_old = 2;
                          cell_pos = 15;
                        }
                        break;

                      case 3:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_dark;
                        if (cell_pos_old != 3)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 15, vzorec_skupiny);
                          cell_pos_old = 3;
                          cell_pos = 15;
                        }
                        break;

                      case 4:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_green_light;
                        if (cell_pos_old != 4)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 15, vzorec_skupiny);
                          cell_pos_old = 4;
                          cell_pos = 15;
                        }
                        break;
                    }
                  }

                  wb.Worksheets[list].Cells[radek_titul, 15].SetStyle(style_hlavicka);
                  style_hlavicka.HorizontalAlignment = TextAlignmentType.Right;
                  wb.Worksheets[list].Cells[radek_titul + 1, 15].SetStyle(style_hlavicka);

                  txt++;
                  style_hlavicka.ForegroundColor = CC_settings_background_color_white;

                  if (ds.Tables[1].Rows.Count >= 6 && ds.Tables[1].Rows[txt]["skupina"] != null &&
                      ds.Tables[1].Rows[txt]["skupina"] != System.DBNull.Value &&
                      ds.Tables[1].Rows[txt]["skupina"].ToString().Length != 0)
                  {
                    switch (Convert.ToInt32(ds.Tables[1].Rows[txt]["skupina"]))
                    {
                      case 1:
                        style_hlavicka.ForegroundColor = CC_settings_selected_item_color_cyan;
                        if (cell_pos_old != 1)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 17, vzorec_skupiny);

                          cell_pos_old = 1;
                          cell_pos = 17;
                        }
                        break;

                      case 2:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_light;
                        if (cell_pos_old != 2)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 17, vzorec_skupiny);

                          cell_pos_old = 2;
                          cell_pos = 17;
                        }
                        break;

                      case 3:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_dark;
                        if (cell_pos_old != 3)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 17, vzorec_skupiny);

                          cell_pos_old = 3;
                          cell_pos = 17;
                        }
                        break;

                      case 4:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_green_light;
                        if (cell_pos_old != 4)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 17, vzorec_skupiny);

                          cell_pos_old = 4;
                          cell_pos = 17;
                        }
                        break;
                    }
                  }

                  wb.Worksheets[list].Cells[radek_titul, 17].SetStyle(style_hlavicka);
                  style_hlavicka.HorizontalAlignment = TextAlignmentType.Right;
                  wb.Worksheets[list].Cells[radek_titul + 1, 17].SetStyle(style_hlavicka);

                  txt++;
                  style_hlavicka.ForegroundColor = CC_settings_background_color_white;

                  if (ds.Tables[1].Rows.Count >= 7 && ds.Tables[1].Rows[txt]["skupina"] != null &&
                      ds.Tables[1].Rows[txt]["skupina"] != System.DBNull.Value &&
                      ds.Tables[1].Rows[txt]["skupina"].ToString().Length != 0)
                  {
                    // Table-1 row 6 controls column 19 and needs at least 7 rows in table 1.
                    switch (Convert.ToInt32(ds.Tables[1].Rows[txt]["skupina"]))
                    {
                      case 1:
                        style_hlavicka.ForegroundColor = CC_settings_selected_item_color_cyan;
                        if (cell_pos_old != 1)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 19, vzorec_skupiny);
                          cell_pos_old = 1;
                          cell_pos = 19;
                        }
                        break;

                      case 2:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_light;
                        if (cell_pos_old != 2)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 19, vzorec_skupiny);
                          cell_pos_old = 2;
                          cell_pos = 19;
                        }
                        break;

                      case 3:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_dark;
                        if (cell_pos_old != 3)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 19, vzorec_skupiny);
                          cell_pos_old = 3;
                          cell_pos = 19;
                        }
                        break;

                      case 4:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_green_light;
                        if (cell_pos_old != 4)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 19, vzorec_skupiny);
                          cell_pos_old = 4;
                          cell_pos = 19;
                        }
                        break;
                    }
                  }

                  wb.Worksheets[list].Cells[radek_titul, 19].SetStyle(style_hlavicka);
                  style_hlavicka.HorizontalAlignment = TextAlignmentType.Right;
                  wb.Worksheets[list].Cells[radek_titul + 1, 19].SetStyle(style_hlavicka);

                  txt++;
                  style_hlavicka.ForegroundColor = CC_settings_background_color_white;

                  if (ds.Tables[1].Rows.Count >= 8 && ds.Tables[1].Rows[txt]["skupina"] != null &&
                      ds.Tables[1].Rows[txt]["skupina"] != System.DBNull.Value &&
                      ds.Tables[1].Rows[txt]["skupina"].ToString().Length != 0)
                  {
                    switch (Convert.ToInt32(ds.Tables[1].Rows[txt]["skupina"]))
                    {
                      case 1:
                        style_hlavicka.ForegroundColor = CC_settings_selected_item_color_cyan;
                        if (cell_pos_old != 1)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 21, vzorec_skupiny);


                          cell_pos_old = 1;
                          cell_pos = 21;
                        }
                        break;

                      case 2:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_light;
                        if (cell_pos_old != 2)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 21, vzorec_skupiny);


                          cell_pos_old = 2;
                          cell_pos = 21;
                        }
                        break;

                      case 3:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_dark;
                        if (cell_pos_old != 3)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 21, vzorec_skupiny);


                          cell_pos_old = 3;
                          cell_pos = 21;
                        }
                        break;

                      case 4:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_green_light;
                        if (cell_pos_old != 4)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 21, vzorec_skupiny);


                          cell_pos_old = 4;
                          cell_pos = 21;
                        }
                        break;
                    }
                  }

                  wb.Worksheets[list].Cells[radek_titul, 21].SetStyle(style_hlavicka);
                  style_hlavicka.HorizontalAlignment = TextAlignmentType.Right;
                  wb.Worksheets[list].Cells[radek_titul + 1, 21].SetStyle(style_hlavicka);

                  txt++;
                  style_hlavicka.ForegroundColor = CC_settings_background_color_white;

                  if (ds.Tables[1].Rows.Count >= 9 && ds.Tables[1].Rows[txt]["skupina"] != null &&
                      ds.Tables[1].Rows[txt]["skupina"] != System.DBNull.Value &&
                      ds.Tables[1].Rows[txt]["skupina"].ToString().Length != 0)
                  {
                    switch (Convert.ToInt32(ds.Tables[1].Rows[txt]["skupina"]))
                    {
                      case 1:
                        style_hlavicka.ForegroundColor = CC_settings_selected_item_color_cyan;
                        if (cell_pos_old != 1)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 23, vzorec_skupiny);
                          cell_pos_old = 1;
                          cell_pos = 23;
                        }
                        break;

                      case 2:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_light;
                        if (cell_pos_old != 2)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 23, vzorec_skupiny);
                          cell_pos_old = 2;
                          cell_pos = 23;
                        }
                        break;

                      case 3:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_dark;
                        if (cell_pos_old != 3)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 23, vzorec_skupiny);
                          cell_pos_old = 3;
                          cell_pos = 23;
                        }
                        break;

                      case 4:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_green_light;
                        if (cell_pos_old != 4)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 23, vzorec_skupiny);
                          cell_pos_old = 4;
                          cell_pos = 23;
                        }
                        break;
                    }
                  }

                  wb.Worksheets[list].Cells[radek_titul, 23].SetStyle(style_hlavicka);
                  style_hlavicka.HorizontalAlignment = TextAlignmentType.Right;
                  wb.Worksheets[list].Cells[radek_titul + 1, 23].SetStyle(style_hlavicka);

                  txt++;
                  style_hlavicka.ForegroundColor = CC_settings_background_color_white;

                  if (ds.Tables[1].Rows.Count >= 10 && ds.Tables[1].Rows[txt]["skupina"] != null &&
                      ds.Tables[1].Rows[txt]["skupina"] != System.DBNull.Value &&
                      ds.Tables[1].Rows[txt]["skupina"].ToString().Length != 0)
                  {
                    // Table-1 row 9 controls column 25.
                    switch (Convert.ToInt32(ds.Tables[1].Rows[txt]["skupina"]))
                    {
                      case 1:
                        style_hlavicka.ForegroundColor = CC_settings_selected_item_color_cyan;
                        if (cell_pos_old != 1)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 25, vzorec_skupiny);
                          cell_pos_old = 1;
                          cell_pos = 25;
                        }
                        break;

                      case 2:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_light;
                        if (cell_pos_old != 2)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 25, vzorec_skupiny);
                          cell_pos_old = 2;
                          cell_pos = 25;
                        }
                        break;

                      case 3:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_dark;
                        if (cell_pos_old != 3)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 25, vzorec_skupiny);
                          cell_pos_old = 3;
                          cell_pos = 25;
                        }
                        break;

                      case 4:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_green_light;
                        if (cell_pos_old != 4)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 25, vzorec_skupiny);
                          cell_pos_old = 4;
                          cell_pos = 25;
                        }
                        break;
                    }
                  }

                  wb.Worksheets[list].Cells[radek_titul, 25].SetStyle(style_hlavicka);
                  style_hlavicka.HorizontalAlignment = TextAlignmentType.Right;
                  wb.Worksheets[list].Cells[radek_titul + 1, 25].SetStyle(style_hlavicka);

                  txt++;
                  style_hlavicka.ForegroundColor = CC_settings_background_color_white;

                  if (ds.Tables[1].Rows.Count >= 11 && ds.Tables[1].Rows[txt]["skupina"] != null &&
                      ds.Tables[1].Rows[txt]["skupina"] != System.DBNull.Value &&
                      ds.Tables[1].Rows[txt]["skupina"].ToString().Length != 0)
                  {
                    switch (Convert.ToInt32(ds.Tables[1].Rows[txt]["skupina"]))
                    {
                      case 1:
                        style_hlavicka.ForegroundColor = CC_settings_selected_item_color_cyan;
                        if (cell_pos_old != 1)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 27, vzorec_skupiny);
                          cell_pos_old = 1;
                          cell_pos = 27;
                        }
                        break;

                      case 2:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_light;
                        if (cell_pos_old != 2)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 27, vzorec_skupiny);
                          cell_pos_old = 2;
                          cell_pos = 27;
                        }
                        break;

                      case 3:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_dark;
                        if (cell_pos_old != 3)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 27, vzorec_skupiny);
                          cell_pos_old = 3;
                          cell_pos = 27;
                        }
                        break;

                      case 4:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_green_light;
                        if (cell_pos_old != 4)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 27, vzorec_skupiny);
                          cell_pos_old = 4;
                          cell_pos = 27;
                        }
                        break;
                    }
                  }

                  wb.Worksheets[list].Cells[radek_titul, 27].SetStyle(style_hlavicka);
                  style_hlavicka.HorizontalAlignment = TextAlignmentType.Right;
                  wb.Worksheets[list].Cells[radek_titul + 1, 27].SetStyle(style_hlavicka);

                  txt++;
                  style_hlavicka.ForegroundColor = CC_settings_background_color_white;

                  if (ds.Tables[1].Rows.Count >= 12 && ds.Tables[1].Rows[txt]["skupina"] != null &&
                      ds.Tables[1].Rows[txt]["skupina"] != System.DBNull.Value &&
                      ds.Tables[1].Rows[txt]["skupina"].ToString().Length != 0)
                  {
                    switch (Convert.ToInt32(ds.Tables[1].Rows[txt]["skupina"]))
                    {
                      case 1:
                        style_hlavicka.ForegroundColor = CC_settings_selected_item_color_cyan;
                        if (cell_pos_old != 1)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 29, vzorec_skupiny);
                          cell_pos_old = 1;
                          cell_pos = 29;
                        }
                        break;

                      case 2:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_light;
                        if (cell_pos_old != 2)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 29, vzorec_skupiny);
                          cell_pos_old = 2;
                          cell_pos = 29;
                        }
                        break;

                      case 3:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_dark;
                        if (cell_pos_old != 3)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 29, vzorec_skupiny);
                          cell_pos_old = 3;
                          cell_pos = 29;
                        }
                        break;

                      case 4:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_green_light;
                        if (cell_pos_old != 4)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 29, vzorec_skupiny);
                          cell_pos_old = 4;
                          cell_pos = 29;
                        }
                        break;
                    }
                  }

                  wb.Worksheets[list].Cells[radek_titul, 29].SetStyle(style_hlavicka);
                  style_hlavicka.HorizontalAlignment = TextAlignmentType.Right;
                  wb.Worksheets[list].Cells[radek_titul + 1, 29].SetStyle(style_hlavicka);

                  txt++;
                  style_hlavicka.ForegroundColor = CC_settings_background_color_white;

                  if (ds.Tables[1].Rows.Count >= 13 && ds.Tables[1].Rows[txt]["skupina"] != null &&
                      ds.Tables[1].Rows[txt]["skupina"] != System.DBNull.Value &&
                      ds.Tables[1].Rows[txt]["skupina"].ToString().Length != 0)
                  {
                    switch (Convert.ToInt32(ds.Tables[1].Rows[txt]["skupina"]))
                    {
                      case 1:
                        style_hlavicka.ForegroundColor = CC_settings_selected_item_color_cyan;
                        if (cell_pos_old != 1)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 31, vzorec_skupiny);
                          cell_pos_old = 1;
                          cell_pos = 31;
                        }
                        break;

                      case 2:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_light;
                        if (cell_pos_old != 2)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 31, vzorec_skupiny);
                          cell_pos_old = 2;
                          cell_pos = 31;
                        }
                        break;

                      case 3:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_dark;
                        if (cell_pos_old != 3)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 31, vzorec_skupiny);
                          cell_pos_old = 3;
                          cell_pos = 31;
                        }
                        break;

                      case 4:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_green_light;
                        if (cell_pos_old != 4)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 31, vzorec_skupiny);
                          cell_pos_old = 4;
                          cell_pos = 31;
                        }
                        break;
                    }
                  }

                  wb.Worksheets[list].Cells[radek_titul, 31].SetStyle(style_hlavicka);
                  style_hlavicka.HorizontalAlignment = TextAlignmentType.Right;
                  wb.Worksheets[list].Cells[radek_titul + 1, 31].SetStyle(style_hlavicka);

                  txt++;
                  style_hlavicka.ForegroundColor = CC_settings_background_color_white;

                  if (ds.Tables[1].Rows.Count >= 14 && ds.Tables[1].Rows[txt]["skupina"] != null &&
                      ds.Tables[1].Rows[txt]["skupina"] != System.DBNull.Value &&
                      ds.Tables[1].Rows[txt]["skupina"].ToString().Length != 0)
                  {
                    // Table-1 row 13 controls column 33.
                    switch (Convert.ToInt32(ds.Tables[1].Rows[txt]["skupina"]))
                    {
                      case 1:
                        style_hlavicka.ForegroundColor = CC_settings_selected_item_color_cyan;
                        if (cell_pos_old != 1)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 33, vzorec_skupiny);
                          cell_pos_old = 1;
                          cell_pos = 33;
                        }
                        break;

                      case 2:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_light;
                        if (cell_pos_old != 2)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 33, vzorec_skupiny);
                          cell_pos_old = 2;
                          cell_pos = 33;
                        }
                        break;

                      case 3:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_dark;
                        if (cell_pos_old != 3)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 33, vzorec_skupiny);
                          cell_pos_old = 3;
                          cell_pos = 33;
                        }
                        break;

                      case 4:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_green_light;
                        if (cell_pos_old != 4)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 33, vzorec_skupiny);
                          cell_pos_old = 4;
                          cell_pos = 33;
                        }
                        break;
                    }
                  }

                  wb.Worksheets[list].Cells[radek_titul, 33].SetStyle(style_hlavicka);
                  style_hlavicka.HorizontalAlignment = TextAlignmentType.Right;
                  wb.Worksheets[list].Cells[radek_titul + 1, 33].SetStyle(style_hlavicka);

                  txt++;
                  style_hlavicka.ForegroundColor = CC_settings_background_color_white;

                  if (ds.Tables[1].Rows.Count >= 15 && ds.Tables[1].Rows[txt]["skupina"] != null &&
                      ds.Tables[1].Rows[txt]["skupina"] != System.DBNull.Value &&
                      ds.Tables[1].Rows[txt]["skupina"].ToString().Length != 0)
                  {
                    switch (Convert.ToInt32(ds.Tables[1].Rows[txt]["skupina"]))
                    {
                      case 1:
                        style_hlavicka.ForegroundColor = CC_settings_selected_item_color_cyan;
                        if (cell_pos_old != 1)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 35, vzorec_skupiny);
                          cell_pos_old = 1;
                          cell_pos = 35;
                        }
                        break;

                      case 2:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_light;
                        if (cell_pos_old != 2)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 35, vzorec_skupiny);
                          cell_pos_old = 2;
                          cell_pos = 35;
                        }
                        break;

                      case 3:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_dark;
                        if (cell_pos_old != 3)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 35, vzorec_skupiny);
                          cell_pos_old = 3;
                          cell_pos = 35;
                        }
                        break;

                      case 4:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_green_light;
                        if (cell_pos_old != 4)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 35, vzorec_skupiny);
                          cell_pos_old = 4;
                          cell_pos = 35;
                        }
                        break;
                    }
                  }

                  wb.Worksheets[list].Cells[radek_titul, 35].SetStyle(style_hlavicka);
                  style_hlavicka.HorizontalAlignment = TextAlignmentType.Right;
                  wb.Worksheets[list].Cells[radek_titul + 1, 35].SetStyle(style_hlavicka);

                  txt++;
                  style_hlavicka.ForegroundColor = CC_settings_background_color_white;

                  if (ds.Tables[1].Rows.Count >= 16 && ds.Tables[1].Rows[txt]["skupina"] != null &&
                      ds.Tables[1].Rows[txt]["skupina"] != System.DBNull.Value &&
                      ds.Tables[1].Rows[txt]["skupina"].ToString().Length != 0)
                  {
                    switch (Convert.ToInt32(ds.Tables[1].Rows[txt]["skupina"]))
                    {
                      case 1:
                        style_hlavicka.ForegroundColor = CC_settings_selected_item_color_cyan;
                        if (cell_pos_old != 1)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 37, vzorec_skupiny);
                          cell_pos_old = 1;
                          cell_pos = 37;
                        }
                        break;

                      case 2:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_light;
                        if (cell_pos_old != 2)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 37, vzorec_skupiny);
                          cell_pos_old = 2;
                          cell_pos = 37;
                        }
                        break;

                      case 3:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_dark;
                        if (cell_pos_old != 3)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 37, vzorec_skupiny);
                          cell_pos_old = 3;
                          cell_pos = 37;
                        }
                        break;

                      case 4:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_green_light;
                        if (cell_pos_old != 4)
                        {
                          TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 37, vzorec_skupiny);
                          cell_pos_old = 4;
                          cell_pos = 37;
                        }
                        break;
                    }
                  }

                  wb.Worksheets[list].Cells[radek_titul, 37].SetStyle(style_hlavicka);
                  style_hlavicka.HorizontalAlignment = TextAlignmentType.Right;
                  wb.Worksheets[list].Cells[radek_titul + 1, 37].SetStyle(style_hlavicka);

                  txt++;
                  style_hlavicka.ForegroundColor = CC_settings_background_color_white;

                  if (ds.Tables[1].Rows.Count >= 17 && ds.Tables[1].Rows[txt]["skupina"] != null &&
                      ds.Tables[1].Rows[txt]["skupina"] != System.DBNull.Value &&
                      ds.Tables[1].Rows[txt]["skupina"].ToString().Length != 0)
                  {
                    // For column 39, the helper is called for any skupina from 1 to 4 without
                    // comparing it to cell_pos_old, so even an unchanged value closes the run at
                    // 39.
                    switch (Convert.ToInt32(ds.Tables[1].Rows[txt]["skupina"]))
                    {
                      case 1:
                        style_hlavicka.ForegroundColor = CC_settings_selected_item_color_cyan;
                        TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 39, vzorec_skupiny);
                        cell_pos_old = 1;
                        cell_pos = 39;
                        break;

                      case 2:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_light;
                        TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 39, vzorec_skupiny);
                        cell_pos_old = 2;
                        cell_pos = 39;
                        break;

                      case 3:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_orange_dark;
                        TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 39, vzorec_skupiny);
                        cell_pos_old = 3;
                        cell_pos = 39;
                        break;

                      case 4:
                        style_hlavicka.ForegroundColor = CC_settings_icon_color_green_light;
                        TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 39, vzorec_skupiny);
                        cell_pos_old = 4;
                        cell_pos = 39;
                        break;
                    }
                  }

                  // After the switch, the helper is called once more with the current cell_pos and
                  // column 39. This happens whether or not column 39 had a skupina.
                  TypovaUroven15_Fin_Stavba_vzorec_Skupin(wb, list, cell_pos, radek_titul, 39, vzorec_skupiny);
                  wb.Worksheets[list].Cells[radek_titul, 39].SetStyle(style_hlavicka);
                  style_hlavicka.HorizontalAlignment = TextAlignmentType.Right;
                  wb.Worksheets[list].Cells[radek_titul + 1, 39].SetStyle(style_hlavicka);
                } // skupina tisk

                // The summary row is set to 30 points, taller than the item rows.
                wb.Worksheets[0].Cells.SetRowHeight(radek_titul, 30);

// ReSharper disable once RedundantBoolCompare
                if (f_tisk_grup == true)
                {
                  // With f_tisk_grup the row under the summary carries the second row of group
                  // colours and is 30 points high. Without it nothing is written to that row, and
                  // it shrinks to 1 point.
                  radek_titul++;
                  wb.Worksheets[0].Cells.SetRowHeight(radek_titul, 30);
                }
                else
                {
                  radek_titul++;
                  wb.Worksheets[0].Cells.SetRowHeight(radek_titul, 1);
                }

                // Object headers and items are not bold, so the bold from the summary row is
                // switched off first.
                style_polozka.Font.IsBold = false;

                // The first item row is radek_sum + 2, for example row 8 in the first block. The
                // category totals reach it as the one-based row radek_sum + 3 = 9.
                radek_titul++;

                //tisk objektu
                pocet_radku_z_po =
                  ds.Tables["XLS_vypocty"].Select("k_zakazka= " + cislo_zakazky.ToString()).Length;

                // The same filter is evaluated once to count and once to iterate, so
                // pocet_radku_z_po holds the total before the loop and can detect the last item. A
                // block whose k_zakazka matches no rows writes no items, and its totals are
                // skipped below.
                foreach (DataRow polozka in ds.Tables["XLS_vypocty"].Select("k_zakazka= " + cislo_zakazky.ToString()))
                {
                  // The counter is decremented before the row is written, so it is 0 while the
                  // last matching item is handled.
                  pocet_radku_z_po--;

                  // Each item first gets a column-6 formula at the cursor. If an object header is
                  // then inserted, this row becomes the header, and the item on the next row
                  // receives its own formula, so header rows carry one too.
                  wb.Worksheets[list].Cells[radek_titul, 6].Formula =
                  TypovaUroven15_SUM_sloupec_G(f_tisknout_skupinu_0, radek_titul, 7, 9, 11, 13, 15, 17, 19, 21, 23, 25, 27, 29, 31, 33, 35, 37, 39);

                  // etapa
                  if (polozka["k_etapa"] != null && polozka["k_etapa"] != System.DBNull.Value &&
                      polozka["k_etapa"].ToString().Length != 0 && cislo_zakazky_pomocne != (int) polozka["k_etapa"])
                  {
                    // A new k_etapa starts an object header at the current row, and its one-based
                    // row number goes into souhrn_radku_z_po. An empty k_etapa never opens a
                    // header, so such items join the current object.
                    souhrn_radku_z_po[cislo_radku_skupin] = radek_titul + 1;
                    cislo_radku_skupin++;

                    // nastavt formatování řádku
                    style_polozka.ForegroundColor = CC_settings_business_color_blue;
                    // The header row is light blue across columns 1 to 39. It is left-aligned in
                    // columns 1 to 3 and right-aligned from column 4, like the summary row.
                    for (int i = 0; i < max_pozice_skupin; i++)
                    {
                      style_polozka.ForegroundColor = CC_settings_business_color_blue;
                      if (i > 2)
                      {
                        style_polozka.HorizontalAlignment = TextAlignmentType.Right;
                      }
                      else
                      {
                        style_polozka.HorizontalAlignment = TextAlignmentType.Left;
                      }
                      wb.Worksheets[list].Cells[radek_titul, 1 + i].SetStyle(style_polozka);
                    }
                    //vyplnit hodnoty
                    if (polozka["OBJ_cesta"] != null && polozka["OBJ_cesta"] != System.DBNull.Value &&
                        polozka["OBJ_cesta"].ToString().Length != 0)
                    {
                      // OBJ_cesta goes to column 1, which is then merged with column 2 into one
                      // cell. Column 2 otherwise holds znacka on item rows.
                      wb.Worksheets[list].Cells[radek_titul, 1].PutValue(polozka["OBJ_cesta"]);
                    }
                    wb.Worksheets[list].Cells.Merge(radek_titul, 1, 1, 2, false);
                    if (polozka["OBJ_nazev"] != null && polozka["OBJ_nazev"] != System.DBNull.Value &&
                        polozka["OBJ_nazev"].ToString().Length != 0)
                    {
                      // OBJ_nazev goes to the name column 3.
                      wb.Worksheets[list].Cells[radek_titul, 3].PutValue(polozka["OBJ_nazev"]);
                    }

                    // The previous object's total is written only if it produced data and a start
                    // row was recorded. The end passed is the new header's row: previous header at
                    // 8, items at 9 and 10, new header at 11 gives the call 11 and 8. The first
                    // object of a block has radek_polozka 0, so nothing is written before it.
                    if (radek_kniha && radek_polozka != 0)
                    {
                      // The two column lists are the 17 category columns 7 to 39 and the 17 narrow
                      // columns 8 to 40 beside them, passed in matching order.
                      TypovaUroven15_SUM_za_OBJEKTY(wb, list, radek_titul, f_tisknout_skupinu_0, radek_polozka,
                        7, 9, 11, 13, 15, 17, 19, 21, 23, 25, 27, 29, 31, 33, 35, 37, 39
                       , 8, 10, 12, 14, 16, 18, 20, 22, 24, 26, 28, 30, 32, 34, 36, 38, 40);
                      // Resetting both flags starts the new object with no data seen and no start
                      // row.
                      radek_kniha = false;
                      radek_polozka = 0;
                    }

                    // The new k_etapa becomes the comparison value, and the cursor moves down so
                    // the item goes on the row below its header.
                    cislo_zakazky_pomocne = (int) polozka["k_etapa"];
                    radek_titul++;

                    wb.Worksheets[list].Cells[radek_titul, 6].Formula =
                    TypovaUroven15_SUM_sloupec_G(f_tisknout_skupinu_0, radek_titul, 7, 9, 11, 13, 15, 17, 19, 21, 23, 25, 27, 29, 31, 33, 35, 37, 39);
                  }

                  // znacka a nazev
                  if (polozka["znacka"] != null && polozka["znacka"] != System.DBNull.Value &&
                      polozka["znacka"].ToString().Length != 0)
                  {
                    // znacka goes to column 2. Any non-empty value marks the current object as
                    // having data.
                    wb.Worksheets[list].Cells[radek_titul, 2].PutValue(polozka["znacka"]);
                    radek_kniha = true;
                  }
                  if (polozka["nazev"] != null && polozka["nazev"] != System.DBNull.Value &&
                      polozka["nazev"].ToString().Length != 0)
                  {
                    // nazev goes to column 3, on the same row as znacka.
                    wb.Worksheets[list].Cells[radek_titul, 3].PutValue(polozka["nazev"]);
                    radek_kniha = true;
                  }


                  // barva radku
                  style_polozka.HorizontalAlignment = TextAlignmentType.Right;
                  // Item rows are white and right-aligned across columns 1 to 39. Only the item's
                  // own row is restyled, so the blue header row above stays as it is.
                  style_polozka.ForegroundColor = CC_settings_background_color_white;
                  for (int i = 0; i < max_pozice_skupin; i++)
                  {
                    wb.Worksheets[list].Cells[radek_titul, 1 + i].SetStyle(style_polozka);
                  }

                  // kategorie_0 fills column 7 only with f_tisknout_skupinu_0. Without it, column
                  // 7 stays empty and is later narrowed to 0.01.
                  if (f_tisknout_skupinu_0)
                  {
                    // Each category is written as it comes from the data row and marks the object
                    // as carrying data. Empty, null and DBNull values leave the cell with the
                    // white row style and no value.
                    dec = "kategorie_0";
                    if (polozka[dec] != null && polozka[dec] != System.DBNull.Value && polozka[dec].ToString().Length != 0)
                    {
                      wb.Worksheets[list].Cells[radek_titul, 7].SetStyle(style_polozka);
                      wb.Worksheets[list].Cells[radek_titul, 7].PutValue(polozka[dec]);
                      radek_kniha = true;
                    }
                  }

                  // plni radek polozkami
                  dec = "kategorie_1";
                  // kategorie_n for n = 1 to 16 goes to column 7 + 2n, so kategorie_1 goes to
                  // column 9.
                  if (polozka[dec] != null && polozka[dec] != System.DBNull.Value && polozka[dec].ToString().Length != 0)
                  {
                    wb.Worksheets[list].Cells[radek_titul, 9].SetStyle(style_polozka);
                    wb.Worksheets[list].Cells[radek_titul, 9].PutValue(polozka[dec]);
                    radek_kniha = true;
                  }

                  dec = "kategorie_2";
                  if (polozka[dec] != null && polozka[dec] != System.DBNull.Value && polozka[dec].ToString().Length != 0)
                  {
                    wb.Worksheets[list].Cells[radek_titul, 11].SetStyle(style_polozka);
                    wb.Worksheets[list].Cells[radek_titul, 11].PutValue(polozka[dec]);
                    radek_kniha = true;
                  }
                  dec = "kategorie_3";
                  if (polozka[dec] != null && polozka[dec] != System.DBNull.Value && polozka[dec].ToString().Length != 0)
                  {
                    wb.Worksheets[list].Cells[radek_titul, 13].SetStyle(style_polozka);
                    wb.Worksheets[list].Cells[radek_titul, 13].PutValue(polozka[dec]);
                    radek_kniha = true;
                  }
                  dec = "kategorie_4";
                  if (polozka[dec] != null && polozka[dec] != System.DBNull.Value && polozka[dec].ToString().Length != 0)
                  {
                    wb.Worksheets[list].Cells[radek_titul, 15].SetStyle(style_polozka);
                    wb.Worksheets[list].Cells[radek_titul, 15].PutValue(polozka[dec]);
                    radek_kniha = true;
                  }
                  dec = "kategorie_5";
                  // kategorie_5 goes to column 7 + 2 * 5 = 17.
                  if (polozka[dec] != null && polozka[dec] != System.DBNull.Value && polozka[dec].ToString().Length != 0)
                  {
                    wb.Worksheets[list].Cells[radek_titul, 17].SetStyle(style_polozka);
                    wb.Worksheets[list].Cells[radek_titul, 17].PutValue(polozka[dec]);
                    radek_kniha = true;
                  }
                  dec = "kategorie_6";
                  if (polozka[dec] != null && polozka[dec] != System.DBNull.Value && polozka[dec].ToString().Length != 0)
                  {
                    wb.Worksheets[list].Cells[radek_titul, 19].SetStyle(style_polozka);
                    wb.Worksheets[list].Cells[radek_titul, 19].PutValue(polozka[dec]);
                    radek_kniha = true;
                  }
                  dec = "kategorie_7";
                  if (polozka[dec] != null && polozka[dec] != System.DBNull.Value && polozka[dec].ToString().Length != 0)
                  {
                    wb.Worksheets[list].Cells[radek_titul, 21].SetStyle(style_polozka);
                    wb.Worksheets[list].Cells[radek_titul, 21].PutValue(polozka[dec]);
                    radek_kniha = true;
                  }
                  dec = "kategorie_8";
                  if (polozka[dec] != null && polozka[dec] != System.DBNull.Value && polozka[dec].ToString().Length != 0)
                  {
                    wb.Worksheets[list].Cells[radek_titul, 23].SetStyle(style_polozka);
                    wb.Worksheets[list].Cells[radek_titul, 23].PutValue(polozka[dec]);
                    radek_kniha = true;
                  }
                  dec = "kategorie_9";
                  if (polozka[dec] != null && polozka[dec] != System.DBNull.Value && polozka[dec].ToString().Length != 0)
                  {
                    wb.Worksheets[list].Cells[radek_titul, 25].SetStyle(style_polozka);
                    wb.Worksheets[list].Cells[radek_titul, 25].PutValue(polozka[dec]);
                    radek_kniha = true;
                  }
                  // kategorie_10 goes to column 27.
                  dec = "kategorie_10";
                  if (polozka[dec] != null && polozka[dec] != System.DBNull.Value && polozka[dec].ToString().Length != 0)
                  {
                    wb.Worksheets[list].Cells[radek_titul, 27].SetStyle(style_polozka);
                    wb.Worksheets[list].Cells[radek_titul, 27].PutValue(polozka[dec]);
                    radek_kniha = true;
                  }
                  dec = "kategorie_11";
                  if (polozka[dec] != null && polozka[dec] != System.DBNull.Value && polozka[dec].ToString().Length != 0)
                  {
                    wb.Worksheets[list].Cells[radek_titul, 29].SetStyle(style_polozka);
                    wb.Worksheets[list].Cells[radek_titul, 29].PutValue(polozka[dec]);
                    radek_kniha = true;
                  }
                  dec = "kategorie_12";
                  if (polozka[dec] != null && polozka[dec] != System.DBNull.Value && polozka[dec].ToString().Length != 0)
                  {
                    wb.Worksheets[list].Cells[radek_titul, 31].SetStyle(style_polozka);
                    wb.Worksheets[list].Cells[radek_titul, 31].PutValue(polozka[dec]);
                    radek_kniha = true;
                  }
                  dec = "kategorie_13";
                  if (polozka[dec] != null && polozka[dec] != System.DBNull.Value && polozka[dec].ToString().Length != 0)
                  {
                    wb.Worksheets[list].Cells[radek_titul, 33].SetStyle(style_polozka);
                    wb.Worksheets[list].Cells[radek_titul, 33].PutValue(polozka[dec]);
                    radek_kniha = true;
                  }
                  dec = "kategorie_14";
                  if (polozka[dec] != null && polozka[dec] != System.DBNull.Value && polozka[dec].ToString().Length != 0)
                  {
                    wb.Worksheets[list].Cells[radek_titul, 35].SetStyle(style_polozka);
                    wb.Worksheets[list].Cells[radek_titul, 35].PutValue(polozka[dec]);
                    radek_kniha = true;
                  }
                  dec = "kategorie_15";
                  if (polozka[dec] != null && polozka[dec] != System.DBNull.Value && polozka[dec].ToString().Length != 0)
                  {
                    wb.Worksheets[list].Cells[radek_titul, 37].SetStyle(style_polozka);
                    wb.Worksheets[list].Cells[radek_titul, 37].PutValue(polozka[dec]);
                    radek_kniha = true;
                  }
                  dec = "kategorie_16";
                  // kategorie_16 goes to column 39, the last category slot.
                  if (polozka[dec] != null && polozka[dec] != System.DBNull.Value && polozka[dec].ToString().Length != 0)
                  {
                    wb.Worksheets[list].Cells[radek_titul, 39].SetStyle(style_polozka);
                    wb.Worksheets[list].Cells[radek_titul, 39].PutValue(polozka[dec]);
                    radek_kniha = true;
                  }

                  style_polozka.HorizontalAlignment = TextAlignmentType.Left;

                  // The object's start row is fixed once, at the first row that wrote data, as
                  // radek_titul - 1. When the item directly follows its header this is the header
                  // row: header at 8, item at 9 gives 8.
                  if (radek_kniha && radek_polozka == 0)
                  {
                    radek_polozka = radek_titul - 1;
                  }

                  // The cursor moves past the item. After the last item it points at the empty row
                  // that ends the block.
                  radek_titul++;
                  // After the block's last item, the final object total is written with the row
                  // below that item as the end. For a header at 11 and items at 12 and 13, the
                  // call gets 14 and 11. This call does not check radek_kniha, so radek_polozka
                  // may still be 0 here.
                  if (pocet_radku_z_po == 0)
                  {
                    TypovaUroven15_SUM_za_OBJEKTY(wb, list, radek_titul, f_tisknout_skupinu_0, radek_polozka,
                      7, 9, 11, 13, 15, 17, 19, 21, 23, 25, 27, 29, 31, 33, 35, 37, 39
                     , 8, 10, 12, 14, 16, 18, 20, 22, 24, 26, 28, 30, 32, 34, 36, 38, 40);
                    // The flags are cleared so the next block starts without an open object.
                    radek_kniha = false;
                    radek_polozka = 0;
                  }
                } // foreach polozka

                style_hlavicka.HorizontalAlignment = TextAlignmentType.Right;

                // group skupiny polozek
                if (radek_sum != 0)
                {
                  // The filter is evaluated again to check that the block had items before any
                  // grouping or totals are written.
                  DataRow[] row = ds.Tables["XLS_vypocty"].Select("k_zakazka= " + cislo_zakazky.ToString());

                  if (row != null && row.Length > 0)
                  {
                    // Rows from radek_sum + 2 (the first item) to radek_titul - 1 (the last item)
                    // become one outline group, collapsed because the last argument is true. The
                    // block then shows its summary rows until the group is expanded.
                    ws1.Cells.GroupRows(radek_sum + 1 + 1, radek_titul - 1, true);

                    // The totals are SUM formulas running from one-based row radek_sum + 3 (the
                    // first item) to one-based row radek_titul (the last item). In the first block
                    // with radek_sum 6 and items ending at zero-based row 13 (radek_titul 14),
                    // each range is rows 9 to 14. Object header rows inside that span are
                    // included.
                    if (f_tisknout_skupinu_0)
                    {
                      // The group-0 total goes to column 7 only with f_tisknout_skupinu_0, and its
                      // range uses vratPismeno(9).
                      wb.Worksheets[list].Cells[radek_sum, 7].Formula =
                       "=SUM(" + vratPismeno(9) + (radek_sum + 3 ) + ":" + vratPismeno(9) + radek_titul + ")";
                    }

                    // Each total cell passes vratPismeno a column number two higher than its own:
                    // column 9 uses 11, column 11 uses 13, and so on.
                    wb.Worksheets[list].Cells[radek_sum, 9].Formula =
                    "=SUM(" + vratPismeno(11) + (radek_sum + 3) + ":" + vratPismeno(11) + radek_titul + ")";

                    wb.Worksheets[list].Cells[radek_sum, 11].Formula =
                    "=SUM(" + vratPismeno(13) + (radek_sum + 3) + ":" + vratPismeno(13) + radek_titul + ")";

                    wb.Worksheets[list].Cells[radek_sum, 13].Formula =
                    "=SUM(" + vratPismeno(15) + (radek_sum + 3) + ":" + vratPismeno(15) + radek_titul + ")";

                    wb.Worksheets[list].Cells[radek_sum, 15].Formula =
                    "=SUM(" + vratPismeno(17) + (radek_sum + 3) + ":" + vratPismeno(17) + radek_titul + ")";

                    wb.Worksheets[list].Cells[radek_sum, 17].Formula =
                    "=SUM(" + vratPismeno(19) + (radek_sum + 3) + ":" + vratPismeno(19) + radek_titul + ")";

                    wb.Worksheets[list].Cells[radek_sum, 19].Formula =
                    "=SUM(" + vratPismeno(21) + (radek_sum + 3) + ":" + vratPismeno(21) + radek_titul + ")";

                    wb.Worksheets[list].Cells[radek_sum, 21].Formula =
                    "=SUM(" + vratPismeno(23) + (radek_sum + 3) + ":" + vratPismeno(23) + radek_titul + ")";

                    wb.Worksheets[list].Cells[radek_sum, 23].Formula =
                    "=SUM(" + vratPismeno(25) + (radek_sum + 3) + ":" + vratPismeno(25) + radek_titul + ")";

                    wb.Worksheets[list].Cells[radek_sum, 25].Formula =
                    "=SUM(" + vratPismeno(27) + (radek_sum + 3) + ":" + vratPismeno(27) + radek_titul + ")";

                    wb.Worksheets[list].Cells[radek_sum, 27].Formula =
                    "=SUM(" + vratPismeno(29) + (radek_sum + 3) + ":" + vratPismeno(29) + radek_titul + ")";

                    wb.Worksheets[list].Cells[radek_sum, 29].Formula =
                    "=SUM(" + vratPismeno(31) + (radek_sum + 3) + ":" + vratPismeno(31) + radek_titul + ")";

                    wb.Worksheets[list].Cells[radek_sum, 31].Formula =
                    "=SUM(" + vratPismeno(33) + (radek_sum + 3) + ":" + vratPismeno(33) + radek_titul + ")";

                    wb.Worksheets[list].Cells[radek_sum, 33].Formula =
                    "=SUM(" + vratPismeno(35) + (radek_sum + 3) + ":" + vratPismeno(35) + radek_titul + ")";

                    wb.Worksheets[list].Cells[radek_sum, 35].Formula =
                    "=SUM(" + vratPismeno(37) + (radek_sum + 3) + ":" + vratPismeno(37) + radek_titul + ")";

                    wb.Worksheets[list].Cells[radek_sum, 37].Formula =
                    "=SUM(" + vratPismeno(39) + (radek_sum + 3) + ":" + vratPismeno(39) + radek_titul + ")";

                    // The last total, in column 39, uses vratPismeno(41), continuing the same
                    // pairing.
                    wb.Worksheets[list].Cells[radek_sum, 39].Formula =
                    "=SUM(" + vratPismeno(41) + (radek_sum + 3) + ":" + vratPismeno(41) + radek_titul + ")";
                  }
                }
              } // foreach zakazka
              //sirka vsechv sloupcu

              wb.Worksheets[list].Cells.SetColumnWidth(0, 0.50);
              // Column 0 is a 0.5-wide margin strip. Columns 1 and 2 hold codes, column 3 is the
              // widest (43) for names, and columns 4 to 6 hold amounts.
              wb.Worksheets[list].Cells.SetColumnWidth(1, 8.43);
              wb.Worksheets[list].Cells.SetColumnWidth(2, 8.43);
              wb.Worksheets[list].Cells.SetColumnWidth(3, 43);
              wb.Worksheets[list].Cells.SetColumnWidth(4, 12);
              wb.Worksheets[list].Cells.SetColumnWidth(5, 16);
              wb.Worksheets[list].Cells.SetColumnWidth(6, 18);
              // Without group 0, column 7 shrinks to 0.01 instead of being removed, so every other
              // column keeps its number and all formulas stay aligned.
              if (f_tisknout_skupinu_0)
              {
                wb.Worksheets[list].Cells.SetColumnWidth(7, 26);
              }
              else
              {
                wb.Worksheets[list].Cells.SetColumnWidth(7, 0.01);
              }
              // The category columns 9 to 39 are 26 wide each.
              wb.Worksheets[list].Cells.SetColumnWidth(9, 26);
              wb.Worksheets[list].Cells.SetColumnWidth(11, 26);
              wb.Worksheets[list].Cells.SetColumnWidth(13, 26);
              wb.Worksheets[list].Cells.SetColumnWidth(15, 26);
              wb.Worksheets[list].Cells.SetColumnWidth(17, 26);
              wb.Worksheets[list].Cells.SetColumnWidth(19, 26);
              wb.Worksheets[list].Cells.SetColumnWidth(21, 26);
              wb.Worksheets[list].Cells.SetColumnWidth(23, 26);
              wb.Worksheets[list].Cells.SetColumnWidth(25, 26);
              wb.Worksheets[list].Cells.SetColumnWidth(27, 26);
              wb.Worksheets[list].Cells.SetColumnWidth(29, 26);
              wb.Worksheets[list].Cells.SetColumnWidth(31, 26);
              wb.Worksheets[list].Cells.SetColumnWidth(33, 26);
              wb.Worksheets[list].Cells.SetColumnWidth(35, 26);
              wb.Worksheets[list].Cells.SetColumnWidth(37, 26);
              wb.Worksheets[list].Cells.SetColumnWidth(39, 26);

              // The even columns 8 to 40 are 0.1 wide and practically hidden. They still hold
              // styles, the header runs merge across them, and they are passed to
              // TypovaUroven15_SUM_za_OBJEKTY.
              wb.Worksheets[list].Cells.SetColumnWidth(8, 0.1);
              wb.Worksheets[list].Cells.SetColumnWidth(10, 0.1);
              wb.Worksheets[list].Cells.SetColumnWidth(12, 0.1);
              wb.Worksheets[list].Cells.SetColumnWidth(14, 0.1);
              wb.Worksheets[list].Cells.SetColumnWidth(16, 0.1);
              wb.Worksheets[list].Cells.SetColumnWidth(18, 0.1);
              wb.Worksheets[list].Cells.SetColumnWidth(20, 0.1);
              wb.Worksheets[list].Cells.SetColumnWidth(22, 0.1);
              wb.Worksheets[list].Cells.SetColumnWidth(24, 0.1);
              wb.Worksheets[list].Cells.SetColumnWidth(26, 0.1);
              wb.Worksheets[list].Cells.SetColumnWidth(28, 0.1);
              wb.Worksheets[list].Cells.SetColumnWidth(30, 0.1);
              wb.Worksheets[list].Cells.SetColumnWidth(32, 0.1);
              wb.Worksheets[list].Cells.SetColumnWidth(34, 0.1);
              wb.Worksheets[list].Cells.SetColumnWidth(36, 0.1);
              wb.Worksheets[list].Cells.SetColumnWidth(38, 0.1);
              wb.Worksheets[list].Cells.SetColumnWidth(40, 0.1);
              // save file
              if (file != String.Empty)
              {
                try
                {
                  // The save only happens for a non-empty path. typ_P_T chooses the writer, and
                  // any exception during Save is caught.
                  switch (typ_P_T)
                  {
                    case 1:
                      // FilterIndex 1 writes the older binary Excel 97-2003 format.
                      wb.Save(file, new XlsSaveOptions(SaveFormat.Excel97To2003));
                      break;

                    case 2:
                      // FilterIndex 2, which developer mode forces, writes xlsx.
                      wb.Save(file, new XlsSaveOptions(SaveFormat.Xlsx));
                      break;

                    case 3:
                      // FilterIndex 3 renders the sheet to PDF, using the page setup, headers and
                      // footers configured above.
                      wb.Save(file, SaveFormat.Pdf);
                      break;

                    default:
                      // An unexpected FilterIndex falls back to the Excel 97-2003 format.
                      wb.Save(file, new XlsSaveOptions(SaveFormat.Excel97To2003));
                      break;
                  }
                }
                catch
                {
                  // A save failure shows a message and returns, so opening is not attempted.
                  MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                  return;
                }
                try
                {
                  // Process.Start with a file path opens it in the program registered for its
                  // extension. The file is already saved by now, so a failure here only shows
                  // strOtevreniExcelSelhalo.
                  System.Diagnostics.Process.Start(file);
                }
                catch
                {
                  MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), "Info", MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                }
              }
            }
          }
        }
        else
        {
          // Reached only when the entry check fails. No dialog is shown, and no workbook is
          // created.
          MessageBox.Show(StringResource.GetString("strNejsouDataProSestavu"), "Aspe", MessageBoxButtons.OK,
            MessageBoxIcon.Hand);
          return;
        }
      }

    }

    }
