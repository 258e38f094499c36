/*
 * Builds a spreadsheet with Aspose.Cells from a report DataSet, then saves it where and in the
 * format a file dialog picks, and opens it. The top of the sheet holds a logo, a title and the
 * construction's mark and name. The table below walks three levels: each Objekty row selects its
 * items in Polozky_ROZP by stage, and each item selects its records in Polozky_ZP by stage, part
 * code and item code. One row counter, Radky, carries the position through all three loops, and
 * one reused style object is adjusted before each data cell is styled.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using static AspeClient.Tools.SdileneObjekty;
using System.Drawing;

namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel 
    {
        /// <summary>
        /// Returns without a message when the dialog is cancelled. f_Zvyraz_zapor_cerp only decides
        /// whether negative record quantities get a light red fill; it does not filter which
        /// records are listed.
        /// </summary>
        public void Historie_cerpani_XLS_2(DataSet ds, Boolean f_Zvyraz_zapor_cerp)
        {
            // The report is built only when the DataSet has rows in its second table and
            // Parametry's first row names this report class in Trida_sestavy; anything else falls
            // to the message in the else branch.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[1] != null && ds.Tables[1].Rows.Count > 0 && ds.Tables["Parametry"].Rows[0]["Trida_sestavy"].ToString() == "AspeClient.HistoryCerpaniXlsReport")
            {
                string path = "";
                // The dialog starts with FilterIndex 2, the value the save switch below maps to
                // xlsx; the value read back after OK picks the saved format.
                frmTiskyExcel_ASPOSE owner = new frmTiskyExcel_ASPOSE();
                owner.FilterIndex = 2;
                if (owner.ShowDialog() == DialogResult.OK)
                {
                    path = owner.Path;
                    int index = owner.FilterIndex;
                    // In developer mode the chosen path is replaced by a fixed file in
                    // developer_dir, and the format is forced to 2 (xlsx) to match that file's
                    // .xlsx extension.
                    if (ModulASPESpravce.developer)
                    {
                        path  = path = ModulASPESpravce.developer_dir + "\\HistorieCerpani_2.xlsx";
                        index = 2;
                    }

                    // bunka1 is the worksheet index for every write and stays 0, the same sheet as
                    // 'sheet'. Radky is the zero-based row cursor, so the Excel formulas below add
                    // 1 to it.
                    int bunka1 = 0;
                    int Radky = 0;


                    // A new workbook is created, and all content goes to its first worksheet.
                    Aspose.Cells.Workbook wb = new Aspose.Cells.Workbook();
                    Aspose.Cells.Worksheet sheet = wb.Worksheets[0];
                    Nastav_licenci_ASPOSE();

                    Nastav_logo_ASPE(nazevLogo);
                    // KaftanaTuply and separator are both white and serve as the normal cell fill;
                    // zahlaviPodmTab is the light blue of the table header; CervenaZP is the light
                    // red that marks negative quantities.
                    System.Drawing.Color KaftanaTuply = Color.FromArgb(255, 255, 255);
                    System.Drawing.Color separator = Color.FromArgb(255, 255, 255);            
                    System.Drawing.Color zahlaviPodmTab = Color.FromArgb(197, 217, 241);       
                    System.Drawing.Color CervenaZP = Color.FromArgb(255, 204, 204);            

                    // Nazev obrazku
                    Aspose.Cells.Style StyleNazev = new Aspose.Cells.Style();
                    StyleNazev.Font.Size = 14;
                    StyleNazev.Pattern = Aspose.Cells.BackgroundType.Solid;
                    StyleNazev.ForegroundColor = separator;
                    StyleNazev.Font.IsBold = true;
                    StyleNazev.Font.Name = "Arial";
                    StyleNazev.VerticalAlignment = Aspose.Cells.TextAlignmentType.Left;
                    StyleNazev.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;

                    // Text hlavicky
                    Aspose.Cells.Style StyleTextKaftanoveO = new Aspose.Cells.Style();
                    StyleTextKaftanoveO.Font.Size = 11;
                    StyleTextKaftanoveO.Pattern = Aspose.Cells.BackgroundType.Solid;
                    StyleTextKaftanoveO.ForegroundColor = KaftanaTuply;
                    StyleTextKaftanoveO.Font.IsBold = false;
                    StyleTextKaftanoveO.Font.Name = "Arial";
                    StyleTextKaftanoveO.VerticalAlignment = Aspose.Cells.TextAlignmentType.Left;
                    StyleTextKaftanoveO.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
                    StyleTextKaftanoveO.IsTextWrapped = false;


                    // zahlavi tabulky
                    Aspose.Cells.Style StyleOhraniceni = new Aspose.Cells.Style();
                    StyleOhraniceni.Font.Size = 9;
                    StyleOhraniceni.Font.IsBold = false;
                    StyleOhraniceni.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                    StyleOhraniceni.Font.Name = "Arial";
                    StyleOhraniceni.Pattern = Aspose.Cells.BackgroundType.Solid;
                    StyleOhraniceni.ForegroundColor = zahlaviPodmTab;
                    StyleOhraniceni.IsTextWrapped = false;
                    StyleOhraniceni.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                    StyleOhraniceni.Borders[Aspose.Cells.BorderType.RightBorder].LineStyle = Aspose.Cells.CellBorderType.Thin;
                    StyleOhraniceni.Borders[Aspose.Cells.BorderType.RightBorder].Color = Color.Black;
                    StyleOhraniceni.Borders[Aspose.Cells.BorderType.BottomBorder].Color = Color.Black;
                    StyleOhraniceni.Borders[Aspose.Cells.BorderType.BottomBorder].LineStyle = Aspose.Cells.CellBorderType.Medium;
                    StyleOhraniceni.Borders[Aspose.Cells.BorderType.TopBorder].Color = Color.Black;
                    StyleOhraniceni.Borders[Aspose.Cells.BorderType.TopBorder].LineStyle = Aspose.Cells.CellBorderType.Medium;
                    StyleOhraniceni.Borders[Aspose.Cells.BorderType.LeftBorder].Color = Color.Black;
                    StyleOhraniceni.Borders[Aspose.Cells.BorderType.LeftBorder].LineStyle = Aspose.Cells.CellBorderType.Thin;
                    // Header cells take the number format from nastavDesMista(0), although they
                    // receive only text here.
                    StyleOhraniceni.Custom = nastavDesMista(0);

                    
                    // ZAHLAVÍ CÍSELNÁ TABULKA
                    Aspose.Cells.Style StyleTextOhraniceníZCT = new Aspose.Cells.Style();
                    StyleTextOhraniceníZCT.Font.Size = 9;
                    StyleTextOhraniceníZCT.Pattern = Aspose.Cells.BackgroundType.Solid;
                    StyleTextOhraniceníZCT.ForegroundColor = KaftanaTuply;
                    StyleTextOhraniceníZCT.Font.IsBold = true;
                    StyleTextOhraniceníZCT.Font.Name = "Arial";
                    StyleTextOhraniceníZCT.VerticalAlignment = Aspose.Cells.TextAlignmentType.Left;
                    StyleTextOhraniceníZCT.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
                    StyleTextOhraniceníZCT.IsTextWrapped = false;


                    // Shared style for every data cell of the table, changed in place between
                    // cells: HorizontalAlignment is set before a column's SetStyle, and
                    // ForegroundColor switches to CervenaZP for one negative quantity and back
                    // right after. A new column needs its alignment set before its own SetStyle,
                    // or it inherits whatever was set last.
                    Aspose.Cells.Style StyleOhraniceni_6123 = new Aspose.Cells.Style();
                    StyleOhraniceni_6123.Font.Size = 9;
                    StyleOhraniceni_6123.Font.IsBold = false;
                    StyleOhraniceni_6123.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                    StyleOhraniceni_6123.Font.Name = "Arial";
                    StyleOhraniceni_6123.Pattern = Aspose.Cells.BackgroundType.Solid;
                    StyleOhraniceni_6123.ForegroundColor = KaftanaTuply;
                    StyleOhraniceni_6123.IsTextWrapped = false;
                    StyleOhraniceni_6123.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                    StyleOhraniceni_6123.BackgroundColor = KaftanaTuply;
                    // The nastavDesMista(2) format applies to the decimal quantities, prices and
                    // formula results written with this style.
                    StyleOhraniceni_6123.Custom = nastavDesMista(2);
              

                    // poc_slof stays zero until an item's first record is written, which tells the
                    // record loop whether to move to a new row; max_vetev keeps the item's row
                    // while Radky moves on through further records.
                    int poc_slof = 0;
                    string hodnota1_pridat;
                    string objektovaCesta;
                    // MIN_etapa holds the object's stage for the item filter, and MIN_etapa_sp
                    // holds the item's SDil_kod for the record filter.
                    int MIN_etapa;
                    int MIN_etapa_sp;
                    int max_vetev = 0;

                    // Column 0 is a narrow margin. Columns 1 to 15 carry the table, and their
                    // widths follow the header texts written below; column 6, the description, is
                    // the widest.
                    wb.Worksheets[bunka1].Cells.SetColumnWidth(0, 0.5);
                    wb.Worksheets[bunka1].Cells.SetColumnWidth(1, 40.00);
                    wb.Worksheets[bunka1].Cells.SetColumnWidth(2, 17.00);
                    wb.Worksheets[bunka1].Cells.SetColumnWidth(3, 11.00);
                    wb.Worksheets[bunka1].Cells.SetColumnWidth(4, 17.00);
                    wb.Worksheets[bunka1].Cells.SetColumnWidth(5, 9.00);
                    wb.Worksheets[bunka1].Cells.SetColumnWidth(6, 75.00);
                    wb.Worksheets[bunka1].Cells.SetColumnWidth(7, 7.00);
                    wb.Worksheets[bunka1].Cells.SetColumnWidth(8, 11.00);
                    wb.Worksheets[bunka1].Cells.SetColumnWidth(9, 13.00);
                    wb.Worksheets[bunka1].Cells.SetColumnWidth(10, 14.00);
                    wb.Worksheets[bunka1].Cells.SetColumnWidth(11, 15.00);
                    wb.Worksheets[bunka1].Cells.SetColumnWidth(12, 6.00);
                    wb.Worksheets[bunka1].Cells.SetColumnWidth(13, 6.00);
                    wb.Worksheets[bunka1].Cells.SetColumnWidth(14, 17.00);
                    wb.Worksheets[bunka1].Cells.SetColumnWidth(15, 14.00);

                    // Rows 2 and 4 are thin spacer rows around the construction line on row 3.
                    wb.Worksheets[bunka1].Cells.SetRowHeight(0, 13.00);
                    wb.Worksheets[bunka1].Cells.SetRowHeight(1, 20.00);
                    wb.Worksheets[bunka1].Cells.SetRowHeight(2, 6.00);
                    wb.Worksheets[bunka1].Cells.SetRowHeight(4, 6.00);

                    // The logo goes into the top-left cell (row 0, column 0) and is shrunk to 20
                    // by 20. Pictures[0] is that logo, since it is the first picture added to the
                    // new sheet.
                    wb.Worksheets[bunka1].Pictures.Add(0, 0,  logoASPE );
                    wb.Worksheets[bunka1].Pictures[0].Height = 20;
                    wb.Worksheets[bunka1].Pictures[0].Width = 20;

                    // Radky then moves from 0 to 1, so the title lands on the second row.
                    wb.Worksheets[bunka1].Cells[0, 1].PutValue("   Aspe");
                    Radky++;

                    wb.Worksheets[bunka1].Cells[Radky, 1].SetStyle(StyleNazev);
                    wb.Worksheets[bunka1].Cells[Radky, 1].PutValue("6.12.2 Souhrnný list záporného čerpání");
                    // Merge spans 1 row and 15 columns starting at column 1, that is, columns 1 to
                    // 15, the full table width.
                    wb.Worksheets[bunka1].Cells.Merge(Radky, 1, 1, 15);


                    // Skips spacer row 2, so the construction line goes to row 3.
                    Radky = Radky + 2;

                    // Stavba
                    wb.Worksheets[bunka1].Cells[Radky, 1].SetStyle(StyleTextKaftanoveO);
                    wb.Worksheets[bunka1].Cells[Radky, 1].PutValue("Stavba:");

                    DataRow drInfo = ds.Tables["Informace"].Rows[0];
                    // Example: STAVBA_znacka 'S1' and STAVBA_nazev 'Most' give 'S1 Most'. With
                    // only the name, the result is '  Most' with two leading spaces, because the
                    // name is appended to the initial space. With neither value, it stays ' '.
                    string stavba_naz = " ";
                    if (drInfo["STAVBA_znacka"] != null && drInfo["STAVBA_znacka"] != System.DBNull.Value && (drInfo["STAVBA_znacka"]).ToString().Length != 0)
                    {
                        stavba_naz = (drInfo["STAVBA_znacka"]).ToString();
                    }
                    if (drInfo["STAVBA_nazev"] != null && drInfo["STAVBA_nazev"] != System.DBNull.Value && (drInfo["STAVBA_nazev"]).ToString().Length != 0)
                    {
                        stavba_naz = stavba_naz + " " + (drInfo["STAVBA_nazev"]).ToString();
                    }

                    // Bold is switched on only for the value cell and reset right after, because
                    // StyleTextKaftanoveO is shared with the label cell styled above.
                    StyleTextKaftanoveO.Font.IsBold = true;
                    wb.Worksheets[bunka1].Cells[Radky, 2].SetStyle(StyleTextKaftanoveO);
                    wb.Worksheets[bunka1].Cells[Radky, 2].PutValue(stavba_naz);
                    StyleTextKaftanoveO.Font.IsBold = false;
                    // Skips spacer row 4, so the table header goes to row index 5, which Excel
                    // shows as row 6.
                    Radky = Radky + 2;


                    // Hlavicka tabulky
                    wb.Worksheets[bunka1].Cells[Radky, 1].SetStyle(StyleOhraniceni);
                    wb.Worksheets[bunka1].Cells[Radky, 1].PutValue("Objektová cesta");




                    // Each header cell gets the light blue bordered style. Columns 1 to 15 here
                    // line up with the data columns filled in the loops below.
                    wb.Worksheets[bunka1].Cells[Radky, 2].SetStyle(StyleOhraniceni);
                    wb.Worksheets[bunka1].Cells[Radky, 2].PutValue("Stavební díl");
                    wb.Worksheets[bunka1].Cells[Radky, 3].SetStyle(StyleOhraniceni);
                    wb.Worksheets[bunka1].Cells[Radky, 3].PutValue("Poř.č.");
                    wb.Worksheets[bunka1].Cells[Radky, 4].SetStyle(StyleOhraniceni);
                    wb.Worksheets[bunka1].Cells[Radky, 4].PutValue("Položka");
                    wb.Worksheets[bunka1].Cells[Radky, 5].SetStyle(StyleOhraniceni);
                    wb.Worksheets[bunka1].Cells[Radky, 5].PutValue("Typ");
                    wb.Worksheets[bunka1].Cells[Radky, 6].SetStyle(StyleOhraniceni);
                    wb.Worksheets[bunka1].Cells[Radky, 6].PutValue("Popis");
                    wb.Worksheets[bunka1].Cells[Radky, 7].SetStyle(StyleOhraniceni);
                    wb.Worksheets[bunka1].Cells[Radky, 7].PutValue("MJ");
                    wb.Worksheets[bunka1].Cells[Radky, 8].SetStyle(StyleOhraniceni);
                    wb.Worksheets[bunka1].Cells[Radky, 8].PutValue("Množství");
                    wb.Worksheets[bunka1].Cells[Radky, 9].SetStyle(StyleOhraniceni);
                    wb.Worksheets[bunka1].Cells[Radky, 9].PutValue("Jedn.cena");
                    wb.Worksheets[bunka1].Cells[Radky, 10].SetStyle(StyleOhraniceni);
                    wb.Worksheets[bunka1].Cells[Radky, 10].PutValue("Celkem");
                    wb.Worksheets[bunka1].Cells[Radky, 11].SetStyle(StyleOhraniceni);
                    wb.Worksheets[bunka1].Cells[Radky, 11].PutValue("Zjišťovací protokol");
                    wb.Worksheets[bunka1].Cells[Radky, 12].SetStyle(StyleOhraniceni);
                    wb.Worksheets[bunka1].Cells[Radky, 12].PutValue("Měsíc");
                    wb.Worksheets[bunka1].Cells[Radky, 13].SetStyle(StyleOhraniceni);
                    wb.Worksheets[bunka1].Cells[Radky, 13].PutValue("Rok");
                    wb.Worksheets[bunka1].Cells[Radky, 14].SetStyle(StyleOhraniceni);
                    wb.Worksheets[bunka1].Cells[Radky, 14].PutValue("Čerpané množství");
                    wb.Worksheets[bunka1].Cells[Radky, 15].SetStyle(StyleOhraniceni);
                    wb.Worksheets[bunka1].Cells[Radky, 15].PutValue("Čerpáno celkem");


                    // Adjusts the header row's height to fit its texts.
                    wb.Worksheets[bunka1].AutoFitRow(Radky);

                    // Freezing at A7, the first row below the header, keeps the title and header
                    // visible while scrolling. The data start at row index 6, which is Excel row
                    // 7.
                    sheet.FreezePanes("A7", 15, 1);
                    Radky++;

                    // Each object contributes the items of one stage, the one in
                    // K_ETAPY_max_objektu. An object with no matching items adds no rows.
                    foreach (DataRow drObj in ds.Tables["Objekty"].Rows)
                    {
                        // The unboxing cast needs an int in the column; DBNull or another numeric
                        // type throws InvalidCastException.
                        MIN_etapa = (int)drObj["K_ETAPY_max_objektu"];

                        hodnota1_pridat = "OBJ_CESTA_max_objektu";
                        // The same null, DBNull and empty-text test guards each optional cell
                        // below. A value that fails it leaves its cell blank and unstyled.
                        if (drObj[hodnota1_pridat] != null && drObj[hodnota1_pridat] != System.DBNull.Value && (drObj[hodnota1_pridat]).ToString().Length != 0)
                        {
                            objektovaCesta = (drObj[hodnota1_pridat]).ToString();
                        }
                        else
                        {
                            objektovaCesta = " ";
                        }

                        // The stage number is concatenated into a DataTable.Select filter
                        // expression; for example, MIN_etapa 12 gives 'rpol_k_etapy=12'.
                        foreach (DataRow drRPOL in ds.Tables["Polozky_ROZP"].Select("rpol_k_etapy=" + MIN_etapa))
                        {
                            MIN_etapa_sp = (int)drRPOL["SDil_kod"];


                            // Left alignment is used for the object path, then Right for the
                            // following columns. Each column's SetStyle uses whatever alignment
                            // was set last.
                            StyleOhraniceni_6123.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
                            wb.Worksheets[bunka1].Cells[Radky, 1].SetStyle(StyleOhraniceni_6123);
                            wb.Worksheets[bunka1].Cells[Radky, 1].PutValue(objektovaCesta);


                            StyleOhraniceni_6123.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;


                            hodnota1_pridat = "stav_dil_znacka";
                            if (drRPOL[hodnota1_pridat] != null && drRPOL[hodnota1_pridat] != System.DBNull.Value && (drRPOL[hodnota1_pridat]).ToString().Length != 0)
                            {

                                wb.Worksheets[bunka1].Cells[Radky, 2].SetStyle(StyleOhraniceni_6123);
                                wb.Worksheets[bunka1].Cells[Radky, 2].PutValue((drRPOL[hodnota1_pridat]).ToString());

                            }

                            hodnota1_pridat = "por_cislo";
                            if (drRPOL[hodnota1_pridat] != null && drRPOL[hodnota1_pridat] != System.DBNull.Value && (drRPOL[hodnota1_pridat]).ToString().Length != 0)
                            {

                                wb.Worksheets[bunka1].Cells[Radky, 3].SetStyle(StyleOhraniceni_6123);
                                // The order number is written as a string with a space put in
                                // front of it, so 15 appears as ' 15', unlike quantity and price,
                                // which go in as decimals.
                                wb.Worksheets[bunka1].Cells[Radky, 3].PutValue(" " + (drRPOL[hodnota1_pridat]).ToString());

                            }


                            hodnota1_pridat = "znacka";
                            if (drRPOL[hodnota1_pridat] != null && drRPOL[hodnota1_pridat] != System.DBNull.Value && (drRPOL[hodnota1_pridat]).ToString().Length != 0)
                            {

                                wb.Worksheets[bunka1].Cells[Radky, 4].SetStyle(StyleOhraniceni_6123);
                                wb.Worksheets[bunka1].Cells[Radky, 4].PutValue((drRPOL[hodnota1_pridat]).ToString());

                            }

                            // Centre is used for the type column; the description switches back to
                            // Left, and the unit switches to Centre again.
                            StyleOhraniceni_6123.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                            hodnota1_pridat = "varianta";
                            if (drRPOL[hodnota1_pridat] != null && drRPOL[hodnota1_pridat] != System.DBNull.Value && (drRPOL[hodnota1_pridat]).ToString().Length != 0)
                            {
                                wb.Worksheets[bunka1].Cells[Radky, 5].SetStyle(StyleOhraniceni_6123);
                                wb.Worksheets[bunka1].Cells[Radky, 5].PutValue((drRPOL[hodnota1_pridat]).ToString());

                            }


                            StyleOhraniceni_6123.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
                            hodnota1_pridat = "nazev";
                            if (drRPOL[hodnota1_pridat] != null && drRPOL[hodnota1_pridat] != System.DBNull.Value && (drRPOL[hodnota1_pridat]).ToString().Length != 0)
                            {


                                wb.Worksheets[bunka1].Cells[Radky, 6].SetStyle(StyleOhraniceni_6123);
                                wb.Worksheets[bunka1].Cells[Radky, 6].PutValue((drRPOL[hodnota1_pridat]).ToString());


                            }

                            StyleOhraniceni_6123.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                            hodnota1_pridat = "mj_znacka";
                            if (drRPOL[hodnota1_pridat] != null && drRPOL[hodnota1_pridat] != System.DBNull.Value && (drRPOL[hodnota1_pridat]).ToString().Length != 0)
                            {

                                wb.Worksheets[bunka1].Cells[Radky, 7].SetStyle(StyleOhraniceni_6123);
                                wb.Worksheets[bunka1].Cells[Radky, 7].PutValue((drRPOL[hodnota1_pridat]).ToString());

                            }

                            // Right alignment set here also carries over to the record cells in
                            // columns 11 to 15, since nothing changes it before them.
                            StyleOhraniceni_6123.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                            hodnota1_pridat = "mnozstvi";
                            if (drRPOL[hodnota1_pridat] != null && drRPOL[hodnota1_pridat] != System.DBNull.Value && (drRPOL[hodnota1_pridat]).ToString().Length != 0)
                            {


                                wb.Worksheets[bunka1].Cells[Radky, 8].SetStyle(StyleOhraniceni_6123);

                                // Quantity and unit price go in as decimals so the formulas can
                                // multiply them. Convert.ToDecimal throws if the value is not
                                // numeric.
                                wb.Worksheets[bunka1].Cells[Radky, 8].PutValue(System.Convert.ToDecimal(drRPOL[hodnota1_pridat]));

                            }

                            hodnota1_pridat = "joc";
                            if (drRPOL[hodnota1_pridat] != null && drRPOL[hodnota1_pridat] != System.DBNull.Value && (drRPOL[hodnota1_pridat]).ToString().Length != 0)
                            {


                                wb.Worksheets[bunka1].Cells[Radky, 9].SetStyle(StyleOhraniceni_6123);
                                wb.Worksheets[bunka1].Cells[Radky, 9].PutValue(System.Convert.ToDecimal(drRPOL[hodnota1_pridat]));

                            }


                            wb.Worksheets[bunka1].Cells[Radky, 10].SetStyle(StyleOhraniceni_6123);
                            // The total is left to Excel as a formula on the item's own row. The
                            // column parts come from vratPismeno(9) and vratPismeno(10), and the
                            // row is Radky + 1 because Excel counts rows from 1: for Radky 6, both
                            // factors read row 7. A factor whose cell was left blank refers to an
                            // empty cell.
                            wb.Worksheets[bunka1].Cells[Radky, 10].Formula = "=" + vratPismeno(9).ToString() + (Radky + 1) + "*" + vratPismeno(10).ToString() + (Radky + 1) ;

                            // max_vetev pins the item's row for the records' formulas, and
                            // resetting poc_slof makes the first record share the item's row.
                            max_vetev = Radky;
                            poc_slof = 0;

                            // Records for this item are matched on three keys: the item row's
                            // ZP_k_etapy, the part code in MIN_etapa_sp, and the item's rpol_kod
                            // against ZP_k_polozka. With no match, the item still takes one row
                            // and columns 11 to 15 stay empty.
                            foreach (DataRow drZP in ds.Tables["Polozky_ZP"].Select("ZP_k_etapy=" + drRPOL["ZP_k_etapy"]  + " AND SDil_kod=" + MIN_etapa_sp +" AND ZP_k_polozka=" + drRPOL["rpol_kod"] ))
                            {


                                // Each record after the first moves down one row, while the first
                                // writes beside the item. Columns 1 to 10 of those extra rows stay
                                // empty.
                                if (poc_slof != 0)
                                {
                                    Radky++;
                                }

                                // poc_slof only marks that the current row has a record. It takes
                                // the record's item code, so it is nonzero whenever that code is.
                                poc_slof = (int)drZP["ZP_k_polozka"];


                                hodnota1_pridat = "ZP_znacka";
                                if (drZP[hodnota1_pridat] != null && drZP[hodnota1_pridat] != System.DBNull.Value && (drZP[hodnota1_pridat]).ToString().Length != 0)
                                {


                                    wb.Worksheets[bunka1].Cells[Radky, 11].SetStyle(StyleOhraniceni_6123);
                                    wb.Worksheets[bunka1].Cells[Radky, 11].PutValue((drZP[hodnota1_pridat]).ToString());



                                }

                                hodnota1_pridat = "ZP_mesic";
                                if (drZP[hodnota1_pridat] != null && drZP[hodnota1_pridat] != System.DBNull.Value && (drZP[hodnota1_pridat]).ToString().Length != 0)
                                {

                                    wb.Worksheets[bunka1].Cells[Radky, 12].SetStyle(StyleOhraniceni_6123);
                                    wb.Worksheets[bunka1].Cells[Radky, 12].PutValue((drZP[hodnota1_pridat]).ToString());
                                }

                                hodnota1_pridat = "ZP_rok";
                                if (drZP[hodnota1_pridat] != null && drZP[hodnota1_pridat] != System.DBNull.Value && (drZP[hodnota1_pridat]).ToString().Length != 0)
                                {

                                    wb.Worksheets[bunka1].Cells[Radky, 13].SetStyle(StyleOhraniceni_6123);
                                    wb.Worksheets[bunka1].Cells[Radky, 13].PutValue((drZP[hodnota1_pridat]).ToString());
                                }



                                hodnota1_pridat = "zpol_mnozstvi";
                                if (drZP[hodnota1_pridat] != null && drZP[hodnota1_pridat] != System.DBNull.Value && (drZP[hodnota1_pridat]).ToString().Length != 0)
                                {

                                    // With the flag on, a quantity below zero gets the CervenaZP
                                    // fill; zero and positive values keep the white fill.
                                    if (System.Convert.ToDecimal(drZP[hodnota1_pridat]) < 0 && f_Zvyraz_zapor_cerp == true)
                                        {
                                            StyleOhraniceni_6123.ForegroundColor = CervenaZP; // Cervena je zapor
                                        }

                                    wb.Worksheets[bunka1].Cells[Radky, 14].SetStyle(StyleOhraniceni_6123);

                                    wb.Worksheets[bunka1].Cells[Radky, 14].PutValue(System.Convert.ToDecimal(drZP[hodnota1_pridat]));

                                    // The fill returns to white right after this cell, so the red
                                    // reaches only this quantity cell, not column 15 or later
                                    // rows.
                                    StyleOhraniceni_6123.ForegroundColor = KaftanaTuply;

                                }


                                wb.Worksheets[bunka1].Cells[Radky, 15].SetStyle(StyleOhraniceni_6123);
                                // Multiplies a column of the item's row (max_vetev + 1) by a
                                // column of this record's row (Radky + 1). Example: an item at
                                // index 6 with a second record at index 7 gives factors from rows
                                // 7 and 8, so each record refers back to its item's row for one
                                // factor and to its own row for the other.
                                wb.Worksheets[bunka1].Cells[Radky, 15].Formula = "=" + vratPismeno(10).ToString() + (max_vetev + 1) + "*" + vratPismeno(15).ToString() + (Radky + 1);

                            }

                            // After the item's last record, Radky moves past the row it ended on,
                            // so the next item starts on a fresh row.
                            Radky++;
                        }
                    }



                    // The whole sheet is built before this check, and it is saved only when the
                    // dialog or developer mode supplied a path.
                    if (path != string.Empty)
                    {
                        try
                        {
                            // Index 1 saves as Excel 97-2003 (.xls), 2 as xlsx, and 3 as an
                            // OpenDocument spreadsheet; any other value falls back to the 97-2003
                            // format.
                            switch (index)
                            {
                                case 1:
                                    wb.Save(path, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
                                    break;
                                case 2:
                                    wb.Save(path, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Excel2007Xlsx));
                                    break;
                                case 3:
                                    wb.Save(path, Aspose.Cells.SaveFormat.ODS);
                                    break;
                                default:
                                    wb.Save(path, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
                                    break;
                            }
                        }
                        catch
                        {
                            // A failed save shows the message and returns, so no attempt is made
                            // to open a file that was not written.
                            MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }

                        try
                        {
                            // Process.Start with a file path opens it in the program the system
                            // associates with its extension. A failure here leaves the saved file
                            // in place and only shows a message.
                            System.Diagnostics.Process.Start(path);
                        }
                        catch
                        {
                            MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                }
            }
            else
            {
                // Reached only when the data check above fails; no workbook is created and no
                // dialog is shown.
                MessageBox.Show(StringResource.GetString("strNejsouDataProSestavu"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
        }

    }
}
