using System;
using System.Text;
using Excel = Microsoft.Office.Interop.Excel;
using System.Data;
using System.IO;

using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;

using Aspose.Cells;
using System.Linq;

using AspeClient.Rozpocet;


// TATO TŘÍDA VYTVÁŘÍ EXCELOVSKÉ VÝKAZY POMOCÍ KOMPONENTY ASPOSE CELLS

namespace AspeClient.TiskyExcel
{
    /// <summary>
    /// Třída, která načte vybraný výkaz a předá nastavení tiskárny
    /// </summary>
    public partial class ExportExcel
    {

         /// <summary>
         /// The method checks the input, asks for a target file and then lays rows out top-down,
         /// with index_RADKU as a zero-based row cursor. The Excel row is index + 1, which is why
         /// formulas append (index_RADKU + 1) or the literal "9" for row index 8. A few Style
         /// objects are changed and applied again cell by cell, so the order of the style changes
         /// decides how each cell looks. Cancelling the dialog, failing a check or a save error
         /// leaves no opened file.
         /// </summary>
         public void Prehled_Kategorizace_praci_ve_Zmenach17(string typ_sestavy, DataSet ds)
        {
            // This flag picks the layout width and whether the extra caption block for table 1's
            // row 0 is drawn. With false, celkovy_pocet_sloupcu is two columns narrower and that
            // block is skipped.
            bool priznak_1_nepouzit = false ;   // toto je pouze příznak pro zas již na sestavy se používá -> může začít přibývat podmínek do kódu , které by měly být rušeny

         


           // The report needs table 1, the category table, with at least one row. Otherwise the
           // else branch at the end shows the "no data" message and nothing is built.
           if (ds != null && ds.Tables.Count > 0 && ds.Tables[1] != null && ds.Tables[1].Rows.Count > 0)
           {
               string outputFile = "";
               // This is the id of the category row whose kod is -1. Any table 2 row whose
               // kateg_id equals it is later written into the méněprace column instead of a normal
               // category column. Select(...)[0] needs such a row to exist in table 1.
               int index_2 = Convert.ToInt32(ds.Tables[1].Select("kod = -1")[0]["id"]);
               // This is the zero-based column of the méněprace (minus) amounts of category 6. It
               // stays -1 until the header loop meets mark 6, and every sum and share formula that
               // treats category 6 specially is positioned relative to it.
               int index_cena_SOD_ve_mene_praci = -1;

               // Collects the missing category marks, comma-separated, in the order 3, 6, 8. For
               // example, when 6 and 8 are absent the string ends as "6, 8". Each of the three
               // checks uses the same pattern: set the first mark, append ", " plus the mark
               // afterwards.
               string chyba = string.Empty;
               if ( ds.Tables[1].Select("znacka='3'").Length == 0)
               {
                   if (chyba == string.Empty)
                   { chyba = "3"; }
                   else
                   { chyba += ", " + "3"; }
               }

               if (ds.Tables[1].Select("znacka='6'").Length == 0)
               {
                   if (chyba == string.Empty)
                   { chyba = "6"; }
                   else
                   { chyba += ", " + "6"; }
               }

               if (ds.Tables[1].Select("znacka='8'").Length == 0)
               {
                   if (chyba == string.Empty)
                   { chyba =  "8"; }
                   else
                   { chyba += ", " + "8"; }
               }
               

               // Any missing mark stops the report before the save dialog opens, because the
               // column layout, the F7 sum and the share formulas all expect the three categories.
               // The list of missing marks is appended to the localised message text.
               if (chyba != string.Empty)
               {
                   MessageBox.Show(StringResource.GetString("strNejsoudataChybiCisKat") + chyba, "Aldemex", MessageBoxButtons.OK, MessageBoxIcon.Error);
                   return;
               }



               ///////////////////////////////////////////////////////
               // UKLÁDAČKA 

               frmTiskyExcel_ASPOSE frmUlozit = new frmTiskyExcel_ASPOSE();
               // Only a confirmed dialog builds anything. On cancel the method falls through to
               // its end without creating a file.
               if (frmUlozit.ShowDialog() == DialogResult.OK)
               {
                   outputFile = frmUlozit.Path; // cesta 
                   // The dialog's FilterIndex picks the save format at the end: 1 gives xls, 2
                   // gives xlsx, 3 gives ods, and any other value falls back to xls.
                   int typ = frmUlozit.FilterIndex;
                   /////////////////////////////////////////////////////////



                   Workbook workbook = new Workbook();
                   // All content goes to this first worksheet. xlWorkSheet, workbook.Worksheets[0]
                   // and workbook.Worksheets[index_0] below all refer to this same sheet.
                   Worksheet xlWorkSheet = workbook.Worksheets[0];


                   // NACTE NEJPRVE LICENCI 
                   Nastav_licenci_ASPOSE();

                   // The logo is loaded before Pictures.Add uses logoASPE for the top-left
                   // picture.
                   Nastav_logo_ASPE(nazevLogo_mini);

                   // ###################### STYLY PRO ASPOSE ########################## - je nutné předpřipravit a nastavit

                   /// <summary>
                   /// nastavení stylů pro buňky
                   /// </summary>


                   Color decimal_barva = Color.FromArgb(255, 204, 204);       // ČERVENÁ BARVA
                   // decimal_barva (pink) fills the title cells. The yellow background marks
                   // summary, limit and share cells. stredni_modra fills the group header rows of
                   // the data, and white is the fill of change rows and plain cells.
                   Color decimal_barva_zlute_pozadi = Color.FromArgb(255, 255, 204);        // ŽLUTÉ POZADÍ 
                   Color stredni_modra = Color.FromArgb(220, 230, 241);
                   Color bila_barva = Color.FromArgb(255, 255, 255);

                   // nastavení stylu pro nadpis výkazu  - ořámované buňky
                   Style style_title = new Style();
                   // Title style: 16 pt bold Arial on a pink solid fill, centred both ways, with a
                   // medium black border on all four sides. It is used for the report title row
                   // and for the merged blocks B6:E6 and G6:H6.
                   style_title.Font.Size = 16;
                   style_title.Pattern = BackgroundType.Solid;
                   style_title.ForegroundColor = decimal_barva;
                   style_title.Font.IsBold = true;

                   style_title.Font.Name = "Arial";
                   style_title.VerticalAlignment = TextAlignmentType.Center;

                   style_title.HorizontalAlignment = TextAlignmentType.Center;
                   style_title.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Medium;
                   style_title.Borders[BorderType.BottomBorder].Color = Color.Black;
                   style_title.Borders[BorderType.LeftBorder].Color = Color.Black;
                   style_title.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Medium;
                   style_title.Borders[BorderType.RightBorder].Color = Color.Black;
                   style_title.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Medium;
                   style_title.Borders[BorderType.TopBorder].Color = Color.Black;
                   style_title.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Medium;


                   // nastavení stylu tabulky s daty - ořámované buňky - pro OBECNÝ TEXT bez čísel
                   Style style_cell_tabulka_nahled = new Style();
                   // This header style is used for nearly every caption cell. Its font size, bold,
                   // rotation and fill change many times below right before a SetStyle call, so
                   // each cell keeps whatever settings were current when it was styled.
                   style_cell_tabulka_nahled.Font.Size = 9;
                   style_cell_tabulka_nahled.Font.IsBold = true;
                   style_cell_tabulka_nahled.HorizontalAlignment = TextAlignmentType.Center;
                   style_cell_tabulka_nahled.Font.Name = "Arial";
                   style_cell_tabulka_nahled.Pattern = BackgroundType.Solid;
                   style_cell_tabulka_nahled.ForegroundColor = bila_barva;                               // světlé pozadí , pro vypnutí nutté ForeGroundColor zároveň nastavit na white
                   style_cell_tabulka_nahled.IsTextWrapped = true;                                        // VÍCERIÁDKOVÝ POPIS -> JÁ TO UDĚLAL PŘES ALT ENTER WORD WRAP
                   style_cell_tabulka_nahled.VerticalAlignment = TextAlignmentType.Center;
                   style_cell_tabulka_nahled.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Medium;
                   style_cell_tabulka_nahled.Borders[BorderType.BottomBorder].Color = Color.Black;
                   style_cell_tabulka_nahled.Borders[BorderType.LeftBorder].Color = Color.Black;
                   style_cell_tabulka_nahled.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Medium;
                   style_cell_tabulka_nahled.Borders[BorderType.RightBorder].Color = Color.Black;
                   style_cell_tabulka_nahled.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Medium;
                   style_cell_tabulka_nahled.Borders[BorderType.TopBorder].Color = Color.Black;
                   style_cell_tabulka_nahled.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Medium;

                   // nastavení stylu tabulky s daty - ořámované buňky - pro číselný obsah se 2 desetinnými místy
                   Style style_cell_tabulka_nahled_CELKOVA_CENA = new Style();

                   // Amount style with two decimals (nastavDesMista(2)). It is reused for row 7,
                   // the total row, group and change rows, the F7 cell and, with its borders
                   // switched off, the note text below the table.
                   style_cell_tabulka_nahled_CELKOVA_CENA.Font.Size = 9;
                   style_cell_tabulka_nahled_CELKOVA_CENA.Font.IsBold = false;
                   style_cell_tabulka_nahled_CELKOVA_CENA.HorizontalAlignment = TextAlignmentType.Left;
                   style_cell_tabulka_nahled_CELKOVA_CENA.Font.Name = "Arial";
                   style_cell_tabulka_nahled_CELKOVA_CENA.Pattern = BackgroundType.Solid;
                   style_cell_tabulka_nahled_CELKOVA_CENA.ForegroundColor = bila_barva;                               // světlé pozadí , pro vypnutí nutté ForeGroundColor zároveň nastavit na white
                   style_cell_tabulka_nahled_CELKOVA_CENA.IsTextWrapped = false;
                   style_cell_tabulka_nahled_CELKOVA_CENA.VerticalAlignment = TextAlignmentType.Center;
                   style_cell_tabulka_nahled_CELKOVA_CENA.BackgroundColor = bila_barva;
                   style_cell_tabulka_nahled_CELKOVA_CENA.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Medium;
                   style_cell_tabulka_nahled_CELKOVA_CENA.Borders[BorderType.BottomBorder].Color = Color.Black;
                   style_cell_tabulka_nahled_CELKOVA_CENA.Borders[BorderType.LeftBorder].Color = Color.Black;
                   style_cell_tabulka_nahled_CELKOVA_CENA.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Medium;
                   style_cell_tabulka_nahled_CELKOVA_CENA.Borders[BorderType.RightBorder].Color = Color.Black;
                   style_cell_tabulka_nahled_CELKOVA_CENA.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Medium;
                   style_cell_tabulka_nahled_CELKOVA_CENA.Borders[BorderType.TopBorder].Color = Color.Black;
                   style_cell_tabulka_nahled_CELKOVA_CENA.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Medium;
                   style_cell_tabulka_nahled_CELKOVA_CENA.Custom = nastavDesMista(2);

                   // nastavení stylu tabulky s daty - ořámované buňky - pro číselný obsah se 3 desetinnými místy
                   Style style_cell_tabulka_nahled_CENY_ostatni = new Style();

                   style_cell_tabulka_nahled_CENY_ostatni.Font.Size = 9;
                   style_cell_tabulka_nahled_CENY_ostatni.Font.IsBold = false;
                   style_cell_tabulka_nahled_CENY_ostatni.HorizontalAlignment = TextAlignmentType.Center;
                   style_cell_tabulka_nahled_CENY_ostatni.Font.Name = "Arial";
                   style_cell_tabulka_nahled_CENY_ostatni.Pattern = BackgroundType.Solid;
                   style_cell_tabulka_nahled_CENY_ostatni.ForegroundColor = bila_barva;                               // světlé pozadí , pro vypnutí nutté ForeGroundColor zároveň nastavit na white
                   style_cell_tabulka_nahled_CENY_ostatni.IsTextWrapped = false;
                   style_cell_tabulka_nahled_CENY_ostatni.VerticalAlignment = TextAlignmentType.Center;
                   style_cell_tabulka_nahled_CENY_ostatni.BackgroundColor = bila_barva;
                   style_cell_tabulka_nahled_CENY_ostatni.Custom = nastavDesMista(3);
                   style_cell_tabulka_nahled_CENY_ostatni.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Hair;

                   style_cell_tabulka_nahled_CENY_ostatni.Borders[BorderType.BottomBorder].Color = Color.Black;
                   style_cell_tabulka_nahled_CENY_ostatni.Borders[BorderType.LeftBorder].Color = Color.Black;
                   style_cell_tabulka_nahled_CENY_ostatni.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Medium;
                   style_cell_tabulka_nahled_CENY_ostatni.Borders[BorderType.RightBorder].Color = Color.Black;
                   style_cell_tabulka_nahled_CENY_ostatni.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Medium;
                   style_cell_tabulka_nahled_CENY_ostatni.Borders[BorderType.TopBorder].Color = Color.Black;
                   style_cell_tabulka_nahled_CENY_ostatni.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Hair;



                   /// <summary>
                   ///  NASTAVENÍ TISKU
                   /// </summary>

                   // nastaví orintaci tisku STR NA VÝŠKU NA ŠIŘKU
                   xlWorkSheet.PageSetup.Orientation = PageOrientationType.Landscape;    // PageOrientationType.Landscape; - NA ŠÍŘKU
                   // FitToPagesTall = 1 scales the printout so the whole sheet height fits on one
                   // landscape A3 page. The footer uses Excel's &P and &N codes for the current
                   // page and the page count.
                   xlWorkSheet.PageSetup.FitToPagesTall = 1;
                   xlWorkSheet.PageSetup.PaperSize = PaperSizeType.PaperA3;             // NASTAVÍ VELIKOST PAPÍRU NA A3
                   xlWorkSheet.PageSetup.SetFooter(1, "Strana &P z &N");                   // pata dole 

                   xlWorkSheet.PageSetup.BottomMargin = 2.0;
                   xlWorkSheet.PageSetup.LeftMargin = 1.0;
                   xlWorkSheet.PageSetup.RightMargin = 1.0;
                   xlWorkSheet.PageSetup.TopMargin = 3.0;


                   // The whole layout below is specific to this report. For any other report class
                   // or number, execution reaches the final return with nothing built or saved.
                   if (ds.Tables["Parametry"].Rows[0]["Trida_sestavy"].ToString() == "AspeClient.ChangeRecordsReport" && typ_sestavy == "3.6.17.6")  
                   {
                       // index jednotlivých worksheetů
                       int index_0 = 0;

                       // Zero-based row cursor. Fixed values place the header rows from index 3 to
                       // 8, and after that it only grows as data rows are appended.
                       int index_RADKU = 0;
                       // zmena_objektu holds the k_etapa of the current group and zmena_typ the
                       // dod_kod of the current change row. An incoming row with a different value
                       // opens a new group or change row. Because both start at 0, a k_etapa or
                       // dod_kod of 0 never opens one.
                       int zmena_objektu = 0;
                       int zmena_typ = 0;
                       // Posunutí_maker and index_na_posunutí describe the open group.
                       // index_na_posunutí is the zero-based row of the group's header, where SUM
                       // formulas over the group's change rows are written once the next group
                       // starts or the data ends.
                       bool Posunutí_maker = false;
                       int index_na_posunutí = 0;
                       // Holds the Excel (1-based) row number of each group header row, and
                       // index_poup_array_sloupce is how many are stored. VratRetezecBunek turns
                       // them into the total-row formulas. The array has 512 slots, so more than
                       // 512 groups do not fit.
                       int[] sum_array_sloupce = new int[512];
                       int index_poup_array_sloupce = 0;
                       // These are the zero-based share columns of categories 3 and 8, each the
                       // column right after the category's amount column. The value 6 is only the
                       // fallback kept when the header loop does not meet that mark.
                       int index_cena_SOD_ve_vicepraci = 6;
                       int index_cena_SOD_kategorie_8 = 6;
                       string nazev_stavby = " ";
                      

                       // Construction name shown in row 5 and in the total row. It stays a single
                       // space when table 0 has no rows or an empty value.
                       if (ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0]["stavba"] != null && ds.Tables[0].Rows[0]["stavba"] != DBNull.Value && ds.Tables[0].Rows[0]["stavba"].ToString().Length > 0)
                       {
                           nazev_stavby = ds.Tables[0].Rows[0]["stavba"].ToString();
                       }

                       int pocet_kategorii = 0;

                       if (ds.Tables[1].Rows.Count > 0 && ds.Tables[1].Rows.Count > 0 && ds.Tables[0].Rows[0]["x_pocet_sloupcu_XLS"] != null && ds.Tables[0].Rows[0]["x_pocet_sloupcu_XLS"] != DBNull.Value && ds.Tables[0].Rows[0]["x_pocet_sloupcu_XLS"].ToString().Length > 0)
                       {
                           // Number of category slots, equal to x_pocet_sloupcu_XLS - 1. The value
                           // must be an int because of the cast. It bounds the header loop over
                           // table 1 rows 1 to pocet_kategorii and every loop that builds sum
                           // formulas. If the value is missing it stays 0 and no category columns
                           // are created.
                           pocet_kategorii = (int)ds.Tables[0].Rows[0]["x_pocet_sloupcu_XLS"] - 1;  
                       }

                       // Globální počet sloupců :

                       int pocet_sloupcu = 0;
               
                       pocet_sloupcu = pocet_kategorii + 5;
                       int celkovy_pocet_sloupcu;
                       if (priznak_1_nepouzit)
                       {
                           celkovy_pocet_sloupcu = pocet_sloupcu + 8;
                       }
                       else
                       {
                           // Width of the framed area: five fixed columns plus the categories,
                           // plus 6 more (8 when priznak_1_nepouzit is set). For example, 4
                           // categories give pocet_sloupcu 9 and celkovy_pocet_sloupcu 15, so
                           // loops that run i < celkovy_pocet_sloupcu style columns 1 to 14.
                           celkovy_pocet_sloupcu = pocet_sloupcu + 8 - 2;
                       }

                       // Maps a category slot to a zero-based column. Each header slot adds its
                       // amount column, and mark 6 adds its méněprace column as an extra entry, so
                       // slots after category 6 shift by one. Sum formulas and amount placement
                       // find category columns only through this array.
                       int[] Pole_barev_pozadi_SO_VYTVORENE = new int[256];
                       
                       // Column A is a narrow spacer, so the framed table starts in column B
                       // (index 1).
                       workbook.Worksheets[0].Cells.SetColumnWidth(0, 0.5);     // sloupec odsazení


                       // HLAVIČKU NAHORU NAPŘED

                       workbook.Worksheets[index_0].Pictures.Add(0, 0, logoASPE);

                       // The logo, loaded above, is placed at A1 and shrunk to fit the header row.
                       workbook.Worksheets[index_0].Pictures[0].Height = 16;
                       workbook.Worksheets[index_0].Pictures[0].Width = 26;

                       workbook.Worksheets[index_0].Cells[0, 1].PutValue("      Aldemex");
                       workbook.Worksheets[index_0].Cells[1, 1].PutValue("      3.6.17.6");
                       string datum_tisku;
                       DateTime aCurrentTime = System.DateTime.Now;
                       string day = (aCurrentTime.Day).ToString();
                       string mont = (aCurrentTime.Month).ToString();
                       string year = (aCurrentTime.Year).ToString();
                       // The print date is day.month.year without zero padding. For example, day 5
                       // and month 3 give "5.3." followed by the year.
                       datum_tisku = day + "." + mont + "." + year;

                       string cas_tisku;
                       string min_pom = (aCurrentTime.Minute).ToString();
                       // Minutes are padded to two digits but hours are not, so 9 hours and 5
                       // minutes become "9:05".
                       if (min_pom.Length == 1) { min_pom = "0" + min_pom; };
                       cas_tisku = (aCurrentTime.Hour).ToString() + ":" + min_pom;
                       // The date/time and annex labels are right-hand header entries in rows 2
                       // and 1. They sit two columns before the width limit, so they move with the
                       // number of categories.
                       workbook.Worksheets[index_0].Cells[1, celkovy_pocet_sloupcu - 2].PutValue("           Datum: " + datum_tisku + "     Čas: " + cas_tisku);
                       workbook.Worksheets[index_0].Cells[0, celkovy_pocet_sloupcu - 2].PutValue("           Příloha č.6");   // 6.17.6


                       // Row 2 across the full width gets only a medium top border, which draws a
                       // rule under the logo line. The other three sides are explicitly set to
                       // none.
                       Aspose.Cells.Range oblast2 = xlWorkSheet.Cells.CreateRange(1, 0, 1, celkovy_pocet_sloupcu);
                       oblast2.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
                       oblast2.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.None, Color.Black);
                       oblast2.SetOutlineBorder(BorderType.RightBorder, CellBorderType.None, Color.Black);
                       oblast2.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.None, Color.Black);


                       index_RADKU = 3;
                       style_title.Font.Size = 16;
                       style_title.Font.IsBold = true;

                       //                             radek ,  sloupec SPOJ BUNEK , délka_buněk
                       workbook.Worksheets[index_0].Cells.Merge(index_RADKU, 1, 1, celkovy_pocet_sloupcu - 1, false);
                       workbook.Worksheets[index_0].Cells[index_RADKU, 1].PutValue("PŘEHLED KATEGORIZACE PRACÍ VE ZMĚNÁCH");

                       Aspose.Cells.StyleFlag _flag;


                       // Every cell of the merged title range gets the style, not just the first
                       // one, so the merged block shows its border on all sides.
                       for (int i = 1; i < celkovy_pocet_sloupcu; i++)
                       {
                           workbook.Worksheets[index_0].Cells[index_RADKU, i].SetStyle(style_title);
                       }


                       index_RADKU = 4;
                       // Row 5 (index 4) reuses the header style at 16 pt bold, unrotated, for the
                       // construction name across the full width.
                       style_cell_tabulka_nahled.Font.Size = 16;
                       style_cell_tabulka_nahled.RotationAngle = 0;
                       style_cell_tabulka_nahled.Font.IsBold = true;
                       workbook.Worksheets[index_0].Cells.Merge(index_RADKU, 1, 1, celkovy_pocet_sloupcu - 1, false);
                       workbook.Worksheets[index_0].Cells[index_RADKU, 1].PutValue("Název a evidenční číslo Stavby: " + nazev_stavby);


                       for (int i = 1; i < celkovy_pocet_sloupcu; i++)
                       {
                           workbook.Worksheets[index_0].Cells[index_RADKU, i].SetStyle(style_cell_tabulka_nahled);
                       }



                       // From here on the header style is yellow at 9 pt, which is the look of the
                       // category header rows 6 to 8.
                       style_cell_tabulka_nahled.ForegroundColor = decimal_barva_zlute_pozadi;

                       style_cell_tabulka_nahled.Font.Size = 9;
                       style_cell_tabulka_nahled.Font.IsBold = false;


                       workbook.Worksheets[0].Cells.SetColumnWidth(5, 14);
                       // B6:E6 and G6:H6 become pink, title-styled blocks on either side of F6,
                       // which holds the caption for the sum of categories 3, 6 and 8. _flag.All
                       // makes ApplyStyle copy every style property, not just a selected subset.
                       Aspose.Cells.Range oblast_A6_D6_spojena_ = workbook.Worksheets[0].Cells.CreateRange("B6", "E6");
                       _flag = new Aspose.Cells.StyleFlag();
                       _flag.All = true;
                       oblast_A6_D6_spojena_.ApplyStyle(style_title, _flag);
                       oblast_A6_D6_spojena_.Merge();

                       Aspose.Cells.Range oblast_G6_H6_spojena_ = workbook.Worksheets[0].Cells.CreateRange("G6", "H6");
                       oblast_G6_H6_spojena_.Merge();
                       oblast_G6_H6_spojena_.ApplyStyle(style_title, _flag);


                       // index_RADKU is still 4 here, so index_RADKU + 1 addresses row index 5,
                       // which is cell F6.
                       workbook.Worksheets[index_0].Cells[index_RADKU + 1, 5].PutValue("Součet kategorie 3, 6 a 8");
                       style_cell_tabulka_nahled.Font.IsBold = true;
                       workbook.Worksheets[index_0].Cells[index_RADKU + 1, 5].SetStyle(style_cell_tabulka_nahled);




                       index_RADKU = 5;  // první dva sloupce pouze spojit do sebe pro všechny další sloupce nastavit stejné nastavení buněk


                       // Columns from I (index 8) onward in rows 6 and 7 get the yellow header
                       // style before the "Kategorie Víceprací" caption is merged across them.
                       for (int i = 8; i < celkovy_pocet_sloupcu; i++)
                       {
                           workbook.Worksheets[index_0].Cells[index_RADKU, i].SetStyle(style_cell_tabulka_nahled);
                           workbook.Worksheets[index_0].Cells[index_RADKU + 1, i].SetStyle(style_cell_tabulka_nahled);
                       }

                       // A merge width of celkovy_pocet_sloupcu - 8 spans from column index 8 to
                       // the last framed column.
                       workbook.Worksheets[index_0].Cells.Merge(index_RADKU, 8, 1, celkovy_pocet_sloupcu - 8, false);
                       workbook.Worksheets[index_0].Cells[index_RADKU, 8].PutValue("Kategorie Víceprací");
                       style_cell_tabulka_nahled.Font.IsBold = true;
                       workbook.Worksheets[index_0].Cells[index_RADKU, 8].SetStyle(style_cell_tabulka_nahled);

                       index_RADKU = 6;
                       for (int i = 8; i < celkovy_pocet_sloupcu; i++)
                       {
                           workbook.Worksheets[index_0].Cells[index_RADKU, i].SetStyle(style_cell_tabulka_nahled);
                           workbook.Worksheets[index_0].Cells[index_RADKU + 1, i].SetStyle(style_cell_tabulka_nahled);
                       }


                       style_cell_tabulka_nahled_CELKOVA_CENA.ForegroundColor = decimal_barva_zlute_pozadi;
                       style_cell_tabulka_nahled_CELKOVA_CENA.Font.IsBold = true;

                       // Row 7 (index 6) merges B and C. It is the row where the category marks
                       // appear and where the 30 % limit is shown.
                       workbook.Worksheets[index_0].Cells.Merge(index_RADKU, 1, 1, 2, false);

                       for (int i = 1; i < celkovy_pocet_sloupcu; i++)
                       {

                           // The fill is switched for each column before SetStyle: white for B to
                           // G (indices 1 to 6) and yellow from H onward, where the category
                           // captions follow.
                           if (i < 7)
                           {
                               style_cell_tabulka_nahled_CELKOVA_CENA.ForegroundColor = bila_barva;
                           }
                           else
                           {
                               style_cell_tabulka_nahled_CELKOVA_CENA.ForegroundColor = decimal_barva_zlute_pozadi;
                           }
                           workbook.Worksheets[index_0].Cells[index_RADKU, i].SetStyle(style_cell_tabulka_nahled_CELKOVA_CENA);
                       }

                       // D7 carries the caption of the statutory limit for categories 3, 6 and 8.
                       // E7 right below computes that limit from the accepted price.
                       workbook.Worksheets[index_0].Cells[index_RADKU, 3].PutValue("Zákonný limit 30 % v kategoriích 3,6,8");
                       style_cell_tabulka_nahled_CELKOVA_CENA.HorizontalAlignment = TextAlignmentType.Center;
                       workbook.Worksheets[index_0].Cells["E" + (index_RADKU + 1).ToString() + ""].SetStyle(style_cell_tabulka_nahled_CELKOVA_CENA);

                       workbook.Worksheets[index_0].Cells["E" + (index_RADKU + 1).ToString() + ""].SetStyle(style_cell_tabulka_nahled_CELKOVA_CENA);
                       // E7 = 30 % of E9, the accepted price written into Cells[8, 4] after the
                       // data rows. For example, a price of 1 000 000 gives a limit of 300 000.
                       workbook.Worksheets[index_0].Cells["E" + (index_RADKU + 1).ToString() + ""].Formula = "=" + vratPismeno(5).ToString() + "9 * 0.3";





                       // ZDE NACIST KATEGORIE 
                       if (ds.Tables[1].Rows.Count - 1 > 0)
                       {
                           // The category header block and all data rows need at least one
                           // category row beyond row 0 of table 1. pocetacni_sloupec is the base
                           // such that slot i lands in column pocetacni_sloupec + i. It grows by 1
                           // after each category 3 or 8 and by 2 after category 6, leaving room
                           // for their extra columns.
                           int pocetacni_sloupec = 7;

                           // Next free entry of Pole_barev_pozadi_SO_VYTVORENE. It grows once per
                           // slot and once more for the méněprace column of mark 6.
                           int index_pocet_celkovych_znacek = 0;

                           // od jedné (jeden začínají kategorie) -1 - přiřazeno proto, že první index je pseudo kategorie -nezajímavá
                           for (int i = 1; i <= pocet_kategorii; i++)
                           {
                               // SQL - struktura kategorií!
                               // kod - je pro výpočetní logiku = -1 = suma kategorií 3,6,8 
                               // kod = 0 = suma všech kategorií 
                               // znacka = Zde se zobrazuje v záhlaví: 6 Méněpráce, 3 Dodatečná prace, 8 Nebylo v nabídce

                               if ((int)ds.Tables[1].Rows[i]["kod"] >= 0)
                               {
                                   // Only rows with kod >= 0 get columns. A row with a negative
                                   // kod uses up its slot number i without moving
                                   // pocetacni_sloupec, so no column is created for it.
                                   style_cell_tabulka_nahled.Font.Size = 16;
                                   // roatace písma
                                   style_cell_tabulka_nahled.RotationAngle = 0;
                                   style_cell_tabulka_nahled.Font.IsBold = true;

                                   // ZAČÁTEK 
                                   if (ds.Tables[1].Rows[i]["znacka"] != null && ds.Tables[1].Rows[i]["znacka"] != DBNull.Value && ds.Tables[1].Rows[i]["znacka"].ToString().Length > 0)
                                   {
                                       // Caption in row 7 (index 6). For example, mark 3 shows "-
                                       // 3 -". Rows without a mark get only the style.
                                       workbook.Worksheets[index_0].Cells[index_RADKU, pocetacni_sloupec + i].PutValue("- " + ds.Tables[1].Rows[i]["znacka"] + " -");
                                   }
                                   style_cell_tabulka_nahled.Font.IsBold = true;
                                   workbook.Worksheets[index_0].Cells[index_RADKU, pocetacni_sloupec + i].SetStyle(style_cell_tabulka_nahled);
                                   // Records the slot's amount column. The caption cell above and
                                   // the amount column share this index.
                                   Pole_barev_pozadi_SO_VYTVORENE[index_pocet_celkovych_znacek] = pocetacni_sloupec + i;
                                   index_pocet_celkovych_znacek++;

                                   // KÓD
                                   // ZAČÁTEK ======================================================================
                                   style_cell_tabulka_nahled.Font.Size = 8;
                                   // roatace písma
                                   style_cell_tabulka_nahled.RotationAngle = 0;
                                   style_cell_tabulka_nahled.Font.IsBold = false;

                                   // The "Kč" caption in row 8 and a width of 28 for the amount
                                   // column. The branch below overwrites the caption when the mark
                                   // is 6.
                                   workbook.Worksheets[index_0].Cells[index_RADKU + 1, pocetacni_sloupec + i].SetStyle(style_cell_tabulka_nahled);
                                   workbook.Worksheets[index_0].Cells[index_RADKU + 1, pocetacni_sloupec + i].PutValue("Kč");
                                   // nastavení width - šířka jedné kategorie celkového výkazu

                                   workbook.Worksheets[index_0].Cells.SetColumnWidth(pocetacni_sloupec + i, 28);

                                   //// ZDE BYLA BUĎ MÉNĚ NEBO VÍCE PRÁCE
                                   if (ds.Tables[1].Rows[i]["znacka"].ToString().Trim() == "6")
                                   {
                                       // POKUD MÉNĚ PRÁCE - ZDE BUDOU 2 SLOUPCE CENY:
                                       workbook.Worksheets[index_0].Cells[index_RADKU + 1, pocetacni_sloupec].SetStyle(style_cell_tabulka_nahled);
                                       // For mark 6, the amount column becomes the víceprace
                                       // column and the next column receives méněprace, whose
                                       // values are entered with a minus sign.
                                       workbook.Worksheets[index_0].Cells[index_RADKU + 1, pocetacni_sloupec + i].PutValue("Víceprace v Kč");
                                       // nastavení width - šířka jedné kategorie celkového výkazu
                                       workbook.Worksheets[index_0].Cells.SetColumnWidth(pocetacni_sloupec + i, 28);

                                       workbook.Worksheets[index_0].Cells[index_RADKU + 1, pocetacni_sloupec + i + 1].SetStyle(style_cell_tabulka_nahled);
                                       workbook.Worksheets[index_0].Cells[index_RADKU + 1, pocetacni_sloupec + i + 1].PutValue("Méněprace v Kč (hodnoty zapisujte se znaménkem mínus)");
                                       // nastavení width - šířka jedné kategorie celkového výkazu - new 
                                       workbook.Worksheets[index_0].Cells.SetColumnWidth(pocetacni_sloupec + i + 1, 28);

                                       // PROTO MUSÍ BÝT POTŘEBA PŘIDAT ZVLÁŠŤ : 
                                       index_cena_SOD_ve_mene_praci = pocetacni_sloupec + i + 1;
                                       // The méněprace column gets its own entry in the column
                                       // map, which is the one-slot shift that later amount
                                       // placement and sum formulas compensate for.
                                       Pole_barev_pozadi_SO_VYTVORENE[index_pocet_celkovych_znacek] = pocetacni_sloupec + i + 1;
                                       index_pocet_celkovych_znacek++;
                                   }

                                   else
                                   {
                                       // POKUD NE MÉNĚ PRÁCE
                                       workbook.Worksheets[index_0].Cells[index_RADKU + 1, pocetacni_sloupec + i].SetStyle(style_cell_tabulka_nahled);
                                       workbook.Worksheets[index_0].Cells[index_RADKU + 1, pocetacni_sloupec + i].PutValue("Kč");
                                       // nastavení width - šířka jedné kategorie celkového výkazu
                                       workbook.Worksheets[index_0].Cells.SetColumnWidth(pocetacni_sloupec + i, 28);


                                   }

                                   style_cell_tabulka_nahled.Font.Size = 9;
                                   // Rotated 90°, not bold, for the narrow "Podíl z Přijaté ceny
                                   // stavby" captions written next.
                                   style_cell_tabulka_nahled.RotationAngle = 90;
                                   style_cell_tabulka_nahled.Font.IsBold = false;





                                   // Marks 3 and 8 get a two-column caption block: the amount
                                   // column plus an 8-wide share column, which is remembered for
                                   // the share formulas in row 9. For example, first slot i = 1 on
                                   // base 7 gives amount column 8 (I) and share column 9 (J), and
                                   // the base becomes 8.
                                   if (ds.Tables[1].Rows[i]["znacka"].ToString().Trim() == "3" || ds.Tables[1].Rows[i]["znacka"].ToString().Trim() == "8")
                                   {
                                       workbook.Worksheets[index_0].Cells.Merge(index_RADKU, pocetacni_sloupec + i, 1, 2, false);


                                       if (ds.Tables[1].Rows[i]["znacka"].ToString().Trim() == "3")
                                       {
                                           // zde si zapamatovat sloupec
                                           index_cena_SOD_ve_vicepraci = pocetacni_sloupec + i + 1;

                                       }
                                       else
                                       {
                                           index_cena_SOD_kategorie_8 = pocetacni_sloupec + i + 1;
                                       }

                                       Pole_barev_pozadi_SO_VYTVORENE[index_pocet_celkovych_znacek] = pocetacni_sloupec + i + 1;



                                       workbook.Worksheets[index_0].Cells[index_RADKU + 1, pocetacni_sloupec + i + 1].SetStyle(style_cell_tabulka_nahled);
                                       workbook.Worksheets[index_0].Cells[index_RADKU + 1, pocetacni_sloupec + i + 1].PutValue("Podíl z Přijaté ceny stavby");

                                       // The share column is narrow (width 8) because it holds
                                       // only a percentage-like ratio.
                                       workbook.Worksheets[index_0].Cells.SetColumnWidth(pocetacni_sloupec + i + 1, 8);
                                       // -2
                                       pocetacni_sloupec = pocetacni_sloupec + 1;
                                   }

                                   // u méněprací jsou 3 sloupce - víceprace, méněprace a podíl z přijaté ceny stavby
                                   if (ds.Tables[1].Rows[i]["znacka"].ToString().Trim() == "6")
                                   {
                                       // Mark 6 takes three columns: víceprace, méněprace and the
                                       // share column two to the right. For example, base 8 with i
                                       // = 2 gives columns 10, 11 and 12 (K, L, M), and the base
                                       // then becomes 10.
                                       workbook.Worksheets[index_0].Cells.Merge(index_RADKU, pocetacni_sloupec + i, 1, 3, false);

                                       workbook.Worksheets[index_0].Cells[index_RADKU + 1, pocetacni_sloupec + i + 2].SetStyle(style_cell_tabulka_nahled);
                                       workbook.Worksheets[index_0].Cells[index_RADKU + 1, pocetacni_sloupec + i + 2].PutValue("Podíl z Přijaté ceny stavby");
                                       workbook.Worksheets[index_0].Cells.SetColumnWidth(pocetacni_sloupec + i + 2, 8);
                                       // -3
                                       pocetacni_sloupec = pocetacni_sloupec + 2;
                                   }

                               }

                           }



                           /////////////////// DODATEČNÝ SLOUPEC 


                           if (priznak_1_nepouzit)
                           {
                               // kod = 0 - je suma všech kategorií
                               style_cell_tabulka_nahled.Font.Size = 16;
                               // roatace písma
                               style_cell_tabulka_nahled.RotationAngle = 0;
                               style_cell_tabulka_nahled.Font.IsBold = true;

                               // Runs only when priznak_1_nepouzit is set. It adds a caption block
                               // for row 0 of table 1 after the last category slot, using the same
                               // per-mark layout as the loop above.
                               pocetacni_sloupec = pocetacni_sloupec + pocet_kategorii;
                               workbook.Worksheets[index_0].Cells.Merge(index_RADKU, pocetacni_sloupec, 1, 2, false);
                               if (ds.Tables[1].Rows[0]["znacka"] != null && ds.Tables[1].Rows[0]["znacka"] != DBNull.Value && ds.Tables[1].Rows[0]["znacka"].ToString().Length > 0)
                               {
                                   workbook.Worksheets[index_0].Cells[index_RADKU, pocetacni_sloupec].PutValue("- " + ds.Tables[1].Rows[0]["znacka"] + " -");
                               }
                               // ke vsemu se musi nastavyt styl - takhle
                               workbook.Worksheets[index_0].Cells[index_RADKU, pocetacni_sloupec].SetStyle(style_cell_tabulka_nahled);
                               // nastavení font size


                               style_cell_tabulka_nahled.Font.Size = 8;
                               // roatace písma
                               style_cell_tabulka_nahled.RotationAngle = 0;
                               style_cell_tabulka_nahled.Font.IsBold = false;

                               if (ds.Tables[1].Rows[0]["znacka"].ToString().Trim() == "6")
                               {
                                   // POKUD MÉNĚ PRÁCE - ZDE BUDOU 2 SLOUPCE CENY:
                                   workbook.Worksheets[index_0].Cells.Merge(index_RADKU, pocetacni_sloupec, 1, 3, false);
                                   workbook.Worksheets[index_0].Cells[index_RADKU + 1, pocetacni_sloupec].SetStyle(style_cell_tabulka_nahled);
                                   if (ds.Tables["Parametry"].Rows[0]["popis"] != null)
                                   {
                                       workbook.Worksheets[index_0].Cells[index_RADKU + 1, pocetacni_sloupec].PutValue("Viceprace v Kč");
                                   }
                                   // nastavení width - šířka jedné kategorie celkového výkazu
                                   workbook.Worksheets[index_0].Cells.SetColumnWidth(pocetacni_sloupec, 28);



                                   workbook.Worksheets[index_0].Cells[index_RADKU + 1, pocetacni_sloupec + 1].SetStyle(style_cell_tabulka_nahled);
                                   workbook.Worksheets[index_0].Cells[index_RADKU + 1, pocetacni_sloupec + 1].PutValue("Méněprace v Kč (hodnoty zapisujte se znaménkem minus)");
                                   // nastavení width - šířka jedné kategorie celkového výkazu - new 
                                   workbook.Worksheets[index_0].Cells.SetColumnWidth(pocetacni_sloupec + 1, 28);
                                   // globální přiřazení indexu méně práce
                                   index_cena_SOD_ve_mene_praci = pocetacni_sloupec + 1;

                               }


                               else
                               {
                                   // POKUD VÍCE PRÁCE 
                                   workbook.Worksheets[index_0].Cells[index_RADKU + 1, pocetacni_sloupec].SetStyle(style_cell_tabulka_nahled);

                                   if (ds.Tables["Parametry"].Rows[0]["popis"] != null)
                                   {
                                       workbook.Worksheets[index_0].Cells[index_RADKU + 1, pocetacni_sloupec].PutValue("Kč");
                                   }

                                   workbook.Worksheets[index_0].Cells.SetColumnWidth(pocetacni_sloupec, 28);

                                   style_cell_tabulka_nahled.Font.Size = 9;
                                   style_cell_tabulka_nahled.RotationAngle = 90;
                                   style_cell_tabulka_nahled.Font.IsBold = false;
                               }

                               if (ds.Tables[1].Rows[0]["znacka"].ToString().Trim() == "3" || ds.Tables[1].Rows[0]["znacka"].ToString().Trim() == "8")
                               {
                                   workbook.Worksheets[index_0].Cells.Merge(index_RADKU, pocetacni_sloupec, 1, 2, false);
                                   workbook.Worksheets[index_0].Cells[index_RADKU + 1, pocetacni_sloupec + 1].SetStyle(style_cell_tabulka_nahled);
                                   workbook.Worksheets[index_0].Cells[index_RADKU + 1, pocetacni_sloupec + 1].PutValue("Podíl z Přijaté ceny stavby");

                                   workbook.Worksheets[index_0].Cells.SetColumnWidth(pocetacni_sloupec + 1, 8);
                               }
                               if (ds.Tables[1].Rows[0]["znacka"].ToString().Trim() == "6")
                               {
                                   workbook.Worksheets[index_0].Cells[index_RADKU + 1, pocetacni_sloupec + 2].SetStyle(style_cell_tabulka_nahled);
                                   workbook.Worksheets[index_0].Cells[index_RADKU + 1, pocetacni_sloupec + 2].PutValue("Podíl z Přijaté ceny stavby");

                                   workbook.Worksheets[index_0].Cells.SetColumnWidth(pocetacni_sloupec + 2, 8);
                               }
                           }



                       }




                       ////////////////////////



                       style_cell_tabulka_nahled.RotationAngle = 0;
                       // The header style goes back to unrotated and white before the fixed column
                       // headings in row 8.
                       style_cell_tabulka_nahled.ForegroundColor = bila_barva;

                       // Row 8 (index 7) holds the fixed column headings: SO, ZBV number, name,
                       // accepted price, víceprace total, share and méněprace total, each with its
                       // column width.
                       index_RADKU = 7;

                       // šířka buňky pro sloupec 1
                       workbook.Worksheets[0].Cells.SetColumnWidth(1, 8.43);     // SO

                       workbook.Worksheets[index_0].Cells[index_RADKU, 1].PutValue("SO");  // SO
                       style_cell_tabulka_nahled.Font.IsBold = true;
                       workbook.Worksheets[index_0].Cells[index_RADKU, 1].SetStyle(style_cell_tabulka_nahled);

                       // šířka buňky pro sloupec 2
                       workbook.Worksheets[0].Cells.SetColumnWidth(2, 8.43);     // ZBV č.

                       workbook.Worksheets[index_0].Cells[index_RADKU, 2].PutValue("ZBV č.");  // ZBV č.
                       style_cell_tabulka_nahled.Font.IsBold = true;
                       workbook.Worksheets[index_0].Cells[index_RADKU, 2].SetStyle(style_cell_tabulka_nahled);



                       // SLOUPEC 3

                       // šířka buňky pro sloupec 3
                       workbook.Worksheets[0].Cells.SetColumnWidth(3, 48);

                       workbook.Worksheets[index_0].Cells[index_RADKU, 3].PutValue("Název SO/PS / předmět Změny");
                       style_cell_tabulka_nahled.Font.IsBold = true;
                       workbook.Worksheets[index_0].Cells[index_RADKU, 3].SetStyle(style_cell_tabulka_nahled);

                       // SLOUPEC 4

                       // šířka buňky pro sloupec 4
                       workbook.Worksheets[0].Cells.SetColumnWidth(4, 15);

                       workbook.Worksheets[index_0].Cells[index_RADKU, 4].PutValue("Přijatá cena stavby (nabídková cena v Kč bez Rezervy a DPH)");
                       style_cell_tabulka_nahled.Font.IsBold = true;
                       workbook.Worksheets[index_0].Cells[index_RADKU, 4].SetStyle(style_cell_tabulka_nahled);

                       // SLOUPEC 5
                       // šířka buňky pro sloupec 5
                       workbook.Worksheets[0].Cells.SetColumnWidth(5, 14);

                       workbook.Worksheets[index_0].Cells[index_RADKU, 5].PutValue("Vícepráce celkem");
                       style_cell_tabulka_nahled.Font.IsBold = true;
                       workbook.Worksheets[index_0].Cells[index_RADKU, 5].SetStyle(style_cell_tabulka_nahled);

                       // SLOUPEC 7
                       // šířka buňky pro sloupec 7
                       workbook.Worksheets[0].Cells.SetColumnWidth(7, 14);

                       workbook.Worksheets[index_0].Cells[index_RADKU, 7].PutValue("Méněpráce celkem");
                       style_cell_tabulka_nahled.Font.IsBold = true;
                       workbook.Worksheets[index_0].Cells[index_RADKU, 7].SetStyle(style_cell_tabulka_nahled);

                       // SLOUPEC 6

                       style_cell_tabulka_nahled.Font.Size = 9;
                       // Column G (index 6) holds the share of víceprace in the accepted price, so
                       // its heading is rotated 90° in a 7-wide column. The 150-high row 8 set
                       // later makes room for it.
                       style_cell_tabulka_nahled.RotationAngle = 90;
                       style_cell_tabulka_nahled.Font.IsBold = false;
                       workbook.Worksheets[0].Cells.SetColumnWidth(6, 7);
                       // šířka buňky pro sloupec 6
                       workbook.Worksheets[index_0].Cells[index_RADKU, 6].SetStyle(style_cell_tabulka_nahled);
                       workbook.Worksheets[index_0].Cells[index_RADKU, 6].PutValue("Podíl z Přijaté ceny stavby");
                       style_cell_tabulka_nahled.Font.IsBold = true;

                       // Draws a medium outline around rows 4 to 10 (start index 3, seven rows),
                       // from B to the last framed column, enclosing title, captions, headings and
                       // total row.
                       oblast2 = xlWorkSheet.Cells.CreateRange(3, 1, index_RADKU, celkovy_pocet_sloupcu - 1);
                       oblast2.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
                       oblast2.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
                       oblast2.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
                       oblast2.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);




                       // Row 9 (index 8) is the total row: the construction name goes in D, all
                       // cells are yellow and bold, B to D are left-aligned and E onward is
                       // centred.
                       index_RADKU++; // 9řádek
                       style_cell_tabulka_nahled_CELKOVA_CENA.ForegroundColor = decimal_barva_zlute_pozadi;
                       style_cell_tabulka_nahled_CELKOVA_CENA.Font.IsBold = true;
                       style_cell_tabulka_nahled_CELKOVA_CENA.HorizontalAlignment = TextAlignmentType.Left;
                       workbook.Worksheets[index_0].Cells[index_RADKU, 3].PutValue(nazev_stavby);                            // display nazvu objektu a jeho ceny
                       for (int i = 1; i < celkovy_pocet_sloupcu; i++)
                       {
                           if (i > 3)
                           {
                               style_cell_tabulka_nahled_CELKOVA_CENA.HorizontalAlignment = TextAlignmentType.Center;
                           }
                           else
                           {
                               style_cell_tabulka_nahled_CELKOVA_CENA.HorizontalAlignment = TextAlignmentType.Left;
                           }
                           workbook.Worksheets[index_0].Cells[index_RADKU, i].SetStyle(style_cell_tabulka_nahled_CELKOVA_CENA);
                       }

                       // sečtení sloupců kategorií

                       string pomstring = "=";
                       // The F9 formula adds the amount column of every slot on this row. The
                       // méněprace entry (slot mene - 9) gets no "+" and no term of its own. The
                       // slot before it (mene - 10, the víceprace of category 6) becomes
                       // IF((více+méně)>0, více+méně, 0), so category 6 counts only when its net
                       // is positive.
                       for (int i = 0; i < pocet_kategorii; i++)
                       {
                           if (i != 0 && index_cena_SOD_ve_mene_praci - 7 - 2 != i)
                           {
                               pomstring = pomstring + "+";
                           }
                           // Worked case: with columns 8, 10, 11, 13 for slots 0 to 3 and
                           // méněprace at 11, the loop yields "=I9+IF((K9+L9)>0,K9+L9,0)+N9".
                           // Víceprace 50 000 with méněprace -80 000 then contributes 0.
                           if (index_cena_SOD_ve_mene_praci - 7 - 2 == i || index_cena_SOD_ve_mene_praci - 7 - 3 == i)
                           {
                               if (index_cena_SOD_ve_mene_praci - 7 - 3 == i)
                               {
                                   pomstring = pomstring + "IF((" + vratPismeno(Pole_barev_pozadi_SO_VYTVORENE[i] + 1).ToString() + (index_RADKU + 1).ToString() + "+" + vratPismeno(index_cena_SOD_ve_mene_praci + 1).ToString() + (index_RADKU + 1).ToString() + ")>0," + vratPismeno(Pole_barev_pozadi_SO_VYTVORENE[i] + 1).ToString() + (index_RADKU + 1).ToString() + "+" + vratPismeno(index_cena_SOD_ve_mene_praci + 1).ToString() + (index_RADKU + 1).ToString() + ",0)";
                               }
                           }
                           else
                           {
                               pomstring = pomstring + vratPismeno(Pole_barev_pozadi_SO_VYTVORENE[i] + 1).ToString() + (index_RADKU + 1).ToString();
                           }

                       }

                       // F is the "Vícepráce celkem" column, so the formula goes into index 5 of
                       // the total row.
                       workbook.Worksheets[index_0].Cells[index_RADKU, 5].Formula = pomstring;


                       // Data rows start at row 10 (index 9).
                       index_RADKU++; // 10. ŘÁDEK

                       // Zde se generuje dynamická sada SO
                       if (ds.Tables[2].Rows.Count > 0)
                       {
                           style_cell_tabulka_nahled_CELKOVA_CENA.Font.IsBold = false;
                           // Rows of table 2 must be ordered so each k_etapa, and each dod_kod
                           // within it, forms a consecutive run. A group header or change row is
                           // opened whenever the value differs from the previous row's, so a split
                           // run produces a second header.
                           for (int i = 0; i < ds.Tables[2].Rows.Count; i++)
                           {
                               if (ds.Tables[2].Rows[i]["k_etapa"] != null && ds.Tables[2].Rows[i]["k_etapa"] != DBNull.Value && ds.Tables[2].Rows[i]["k_etapa"].ToString().Length > 0 && zmena_objektu != (int)ds.Tables[2].Rows[i]["k_etapa"])
                               {
                                   // Stores the header's Excel row number (index + 1) before the
                                   // row is filled, for the total-row formulas.
                                   sum_array_sloupce[index_poup_array_sloupce] = index_RADKU + 1;
                                   index_poup_array_sloupce++;

                                   // Group header row: blue fill across all framed columns,
                                   // left-aligned text in B to D and centred values from E onward.
                                   style_cell_tabulka_nahled_CELKOVA_CENA.ForegroundColor = stredni_modra;
                                   for (int x = 1; x < celkovy_pocet_sloupcu; x++)
                                   {

                                       style_cell_tabulka_nahled_CELKOVA_CENA.ForegroundColor = stredni_modra;

                                       if (x > 3)
                                       {
                                           style_cell_tabulka_nahled_CELKOVA_CENA.HorizontalAlignment = TextAlignmentType.Center;
                                       }
                                       else
                                       {
                                           style_cell_tabulka_nahled_CELKOVA_CENA.HorizontalAlignment = TextAlignmentType.Left;
                                       }

                                       workbook.Worksheets[index_0].Cells[index_RADKU, x].SetStyle(style_cell_tabulka_nahled_CELKOVA_CENA);



                                   }


                                   if (ds.Tables[2].Rows[i]["OBJ_cesta"] != null && ds.Tables[2].Rows[i]["OBJ_cesta"] != DBNull.Value && ds.Tables[2].Rows[i]["OBJ_cesta"].ToString().Length > 0)
                                   {
                                       // Object path in B (later merged with C), object name in D
                                       // and object price in E. Each is written only when the
                                       // value is present.
                                       workbook.Worksheets[index_0].Cells[index_RADKU, 1].PutValue(ds.Tables[2].Rows[i]["OBJ_cesta"]);
                                   }

                                   //= > spojení buněk + jméno 
                                   workbook.Worksheets[index_0].Cells.Merge(index_RADKU, 1, 1, 2, false);
                                   if (ds.Tables[2].Rows[i]["OBJ_nazev"] != null && ds.Tables[2].Rows[i]["OBJ_nazev"] != DBNull.Value && ds.Tables[2].Rows[i]["OBJ_nazev"].ToString().Length > 0)
                                   {
                                       workbook.Worksheets[index_0].Cells[index_RADKU, 3].PutValue(ds.Tables[2].Rows[i]["OBJ_nazev"]);
                                   }

                                   if (ds.Tables[2].Rows[i]["OBJ_cena"] != null && ds.Tables[2].Rows[i]["OBJ_cena"] != DBNull.Value && ds.Tables[2].Rows[i]["OBJ_cena"].ToString().Length > 0)
                                   {
                                       workbook.Worksheets[index_0].Cells[index_RADKU, 4].PutValue(ds.Tables[2].Rows[i]["OBJ_cena"]);
                                   }

                                   // uzavření součtů předchozí sady SO

                                   if (Posunutí_maker == true && index_na_posunutí != 0)
                                   {

                                       // create formula pro více práce - od indexu posunutí řádků do tohoto indexu 

                                       pomstring = "=SUM(" + vratPismeno(8).ToString() + (index_na_posunutí + 2).ToString() + ":" + vratPismeno(8).ToString() + index_RADKU.ToString() + ")";
                                       // Closes the previous group with a SUM over the rows
                                       // between its header and this new header. For example, a
                                       // header at index 9 (row 10) with the new header at index
                                       // 13 gives =SUM(H11:H13) in the old header's H cell.
                                       workbook.Worksheets[index_0].Cells[index_na_posunutí, 7].Formula = pomstring;


                                       // create formula pro sloupce kategorií - od indexu posunutí řádků do tohoto indexu 

                                       for (int y = 0; y < pocet_kategorii; y++)
                                       {

                                           // Writes the same range sum for each category slot
                                           // column into the old header row.
                                           pomstring = "=SUM(" + vratPismeno(Pole_barev_pozadi_SO_VYTVORENE[y] + 1).ToString() + (index_na_posunutí + 2).ToString() + ":" + vratPismeno(Pole_barev_pozadi_SO_VYTVORENE[y] + 1).ToString() + index_RADKU.ToString() + ")";
                                           workbook.Worksheets[index_0].Cells[index_na_posunutí, Pole_barev_pozadi_SO_VYTVORENE[y]].Formula = pomstring;

                                       }



                                       // Clears the open-group state, so the next change row
                                       // re-arms it for this new group.
                                       Posunutí_maker = false;
                                       index_na_posunutí = 0;

                                   }




                                   // F formula of the new header row, built like F9 but on this
                                   // row's own number.
                                   pomstring = "=";
                                   // create formula pro víceprace 
                                   for (int y = 0; y < pocet_kategorii; y++)
                                   {
                                       // to co je třeba přeskočit
                                       if (y != index_cena_SOD_ve_mene_praci)
                                       {
                                           if (y != 0 && index_cena_SOD_ve_mene_praci - 7 - 2 != y)
                                           {
                                               pomstring = pomstring + "+";
                                           }
                                           if (index_cena_SOD_ve_mene_praci - 7 - 2 == y || index_cena_SOD_ve_mene_praci - 7 - 3 == y)
                                           {
                                               if (index_cena_SOD_ve_mene_praci - 7 - 3 == y)
                                               {
                                                   pomstring = pomstring + "IF((" + vratPismeno(Pole_barev_pozadi_SO_VYTVORENE[y] + 1).ToString() + (index_RADKU + 1).ToString() + "+" + vratPismeno(index_cena_SOD_ve_mene_praci + 1).ToString() + (index_RADKU + 1).ToString() + ")>0," + vratPismeno(Pole_barev_pozadi_SO_VYTVORENE[y] + 1).ToString() + (index_RADKU + 1).ToString() + "+" + vratPismeno(index_cena_SOD_ve_mene_praci + 1).ToString() + (index_RADKU + 1).ToString() + ",0)";
                                               }
                                           }
                                           else
                                           {
                                               pomstring = pomstring + vratPismeno(Pole_barev_pozadi_SO_VYTVORENE[y] + 1).ToString() + (index_RADKU + 1).ToString();

                                           }

                                       }
                                   }

                                   workbook.Worksheets[index_0].Cells[index_RADKU, 5].Formula = pomstring;





                                   // Remembers the group and resets zmena_typ, so the next row
                                   // opens a change row unless its dod_kod is 0.
                                   zmena_objektu = (int)ds.Tables[2].Rows[i]["k_etapa"];
                                   zmena_typ = 0;
                                   index_RADKU++;


                               }


                               // A change row opens when dod_kod differs from the current one. A
                               // dod_kod equal to the previous one adds no row, so its amounts go
                               // onto the row above.
                               if (zmena_typ != (int)ds.Tables[2].Rows[i]["dod_kod"])
                               {
                                   Posunutí_maker = true;
                                   zmena_typ = (int)ds.Tables[2].Rows[i]["dod_kod"];
                                   if (Posunutí_maker == true && index_na_posunutí == 0)
                                   {
                                       // The first change row of a group points index_na_posunutí
                                       // at the group header just above it, which arms the SUM
                                       // formulas for that group.
                                       index_na_posunutí = index_RADKU - 1;
                                   }





                                   // Change rows are white and not bold, with the ZBV mark in C
                                   // and its name in D.
                                   style_cell_tabulka_nahled_CELKOVA_CENA.ForegroundColor = bila_barva;
                                   style_cell_tabulka_nahled_CELKOVA_CENA.Font.IsBold = false;

                                   for (int x = 1; x < celkovy_pocet_sloupcu; x++)
                                   {

                                       if (x > 3)
                                       {
                                           style_cell_tabulka_nahled_CELKOVA_CENA.HorizontalAlignment = TextAlignmentType.Center;
                                       }
                                       else
                                       {
                                           style_cell_tabulka_nahled_CELKOVA_CENA.HorizontalAlignment = TextAlignmentType.Left;
                                       }
                                       workbook.Worksheets[index_0].Cells[index_RADKU, x].SetStyle(style_cell_tabulka_nahled_CELKOVA_CENA);
                                   }

                                   if (ds.Tables[2].Rows[i]["dod_znacka"] != null && ds.Tables[2].Rows[i]["dod_znacka"] != DBNull.Value && ds.Tables[2].Rows[i]["dod_znacka"].ToString().Length > 0)
                                   {
                                       workbook.Worksheets[index_0].Cells[index_RADKU, 2].PutValue(ds.Tables[2].Rows[i]["dod_znacka"]);
                                   }

                                   if (ds.Tables[2].Rows[i]["dod_nazev"] != null && ds.Tables[2].Rows[i]["dod_nazev"] != DBNull.Value && ds.Tables[2].Rows[i]["dod_nazev"].ToString().Length > 0)
                                   {
                                       workbook.Worksheets[index_0].Cells[index_RADKU, 3].PutValue(ds.Tables[2].Rows[i]["dod_nazev"]);
                                   }



                                   // F formula of the change row, built the same way as F9 and
                                   // using this row's number.
                                   pomstring = "=";
                                   // create formula pro více práce 
                                   for (int y = 0; y < pocet_kategorii; y++)
                                   {

                                       if (y != 0 && index_cena_SOD_ve_mene_praci - 7 - 2 != y)
                                       {
                                           pomstring = pomstring + "+";
                                       }
                                       if (index_cena_SOD_ve_mene_praci - 7 - 2 == y || index_cena_SOD_ve_mene_praci - 7 - 3 == y)
                                       {
                                           if (index_cena_SOD_ve_mene_praci - 7 - 3 == y)
                                           {
                                               pomstring = pomstring + "IF((" + vratPismeno(Pole_barev_pozadi_SO_VYTVORENE[y] + 1).ToString() + (index_RADKU + 1).ToString() + "+" + vratPismeno(index_cena_SOD_ve_mene_praci + 1).ToString() + (index_RADKU + 1).ToString() + ")>0," + vratPismeno(Pole_barev_pozadi_SO_VYTVORENE[y] + 1).ToString() + (index_RADKU + 1).ToString() + "+" + vratPismeno(index_cena_SOD_ve_mene_praci + 1).ToString() + (index_RADKU + 1).ToString() + ",0)";
                                           }
                                       }
                                       else
                                       {
                                           pomstring = pomstring + vratPismeno(Pole_barev_pozadi_SO_VYTVORENE[y] + 1).ToString() + (index_RADKU + 1).ToString();

                                       }


                                   }

                                   workbook.Worksheets[index_0].Cells[index_RADKU, 5].Formula = pomstring;


                                   // Amounts of this table 2 row are written one row up, into the
                                   // row just completed.
                                   index_RADKU++;
                               }


                               // The amount goes into the row just finished (index_RADKU - 1): the
                               // current change row, or the group header when no change row was
                               // opened. A missing kateg_id leaves pomkat at 0.
                               if (ds.Tables[2].Rows[i]["kateg_cena"] != null && ds.Tables[2].Rows[i]["kateg_cena"] != DBNull.Value && ds.Tables[2].Rows[i]["kateg_cena"].ToString().Length > 0)
                               {
                                   int pomkat = 0;

                                   if (ds.Tables[2].Rows[i]["kateg_id"] != null && ds.Tables[2].Rows[i]["kateg_id"] != DBNull.Value && ds.Tables[2].Rows[i]["kateg_id"].ToString().Length > 0)
                                   {
                                       // pomkat becomes -1 for the category with kod -1 (id
                                       // index_2). Otherwise it is the kateg_id itself.
                                       if ((int)ds.Tables[2].Rows[i]["kateg_id"] != index_2)
                                       {
                                           pomkat = (int)ds.Tables[2].Rows[i]["kateg_id"];
                                       }
                                       else if ((int)ds.Tables[2].Rows[i]["kateg_id"] == index_2)
                                       {
                                           pomkat = -1;
                                       }
                                       else
                                       {
                                           pomkat = 0;
                                       }


                                   }



                                   if (pomkat > 0)
                                   {
                                       // A positive kateg_id is read as a 1-based slot. Once the
                                       // slot's column lies past the méněprace column, the extra
                                       // méněprace entry has shifted the map by one, so
                                       // Pole[pomkat] is used instead of Pole[pomkat - 1].
                                       if (Pole_barev_pozadi_SO_VYTVORENE[pomkat - 1] > index_cena_SOD_ve_mene_praci)
                                       {
                                           workbook.Worksheets[index_0].Cells[index_RADKU - 1, Pole_barev_pozadi_SO_VYTVORENE[pomkat]].PutValue(ds.Tables[2].Rows[i]["kateg_cena"]);

                                       }
                                       else
                                       {
                                           if (Pole_barev_pozadi_SO_VYTVORENE[pomkat - 1] == index_cena_SOD_ve_mene_praci)
                                           {
                                               if (Convert.ToDecimal(ds.Tables[2].Rows[i]["kateg_cena"]) > 0)
                                               {
                                                   // An amount that lands in the méněprace column is
                                                   // made negative, for example 1500 becomes -1500. The
                                                   // new value is also stored back into ds.Tables[2],
                                                   // so the caller's DataSet sees it.
                                                   ds.Tables[2].Rows[i]["kateg_cena"] = -Convert.ToDecimal(ds.Tables[2].Rows[i]["kateg_cena"]);
                                               }
                                           }
                                           workbook.Worksheets[index_0].Cells[index_RADKU - 1, Pole_barev_pozadi_SO_VYTVORENE[pomkat - 1]].PutValue(ds.Tables[2].Rows[i]["kateg_cena"]);
                                       }
                                   }
                                   else if (pomkat < 0)
                                   {
                                       // The kod -1 category is written into the méněprace column
                                       // itself.
                                       workbook.Worksheets[index_0].Cells[index_RADKU - 1, index_cena_SOD_ve_mene_praci].PutValue(ds.Tables[2].Rows[i]["kateg_cena"]);
                                   }

                                   else
                                   {
                                       // Without a kateg_id, the amount goes to column H (index
                                       // 7), "Méněpráce celkem".
                                       workbook.Worksheets[index_0].Cells[index_RADKU - 1, 7].PutValue(ds.Tables[2].Rows[i]["kateg_cena"]);
                                   }

                               }

                           }



                           // The last group is never followed by another header, so its SUM
                           // formulas are written here after the loop, over rows up to the last
                           // data row.
                           if (Posunutí_maker == true && index_na_posunutí != 0)
                           {

                               // create formula pro více práce 
                               pomstring = "=SUM(" + vratPismeno(8).ToString() + (index_na_posunutí + 2).ToString() + ":" + vratPismeno(8).ToString() + index_RADKU.ToString() + ")";
                               workbook.Worksheets[index_0].Cells[index_na_posunutí, 7].Formula = pomstring;



                               for (int y = 0; y < pocet_kategorii; y++)
                               {

                                   pomstring = "=SUM(" + vratPismeno(Pole_barev_pozadi_SO_VYTVORENE[y] + 1).ToString() + (index_na_posunutí + 2).ToString() + ":" + vratPismeno(Pole_barev_pozadi_SO_VYTVORENE[y] + 1).ToString() + index_RADKU.ToString() + ")";
                                   workbook.Worksheets[index_0].Cells[index_na_posunutí, Pole_barev_pozadi_SO_VYTVORENE[y]].Formula = pomstring;
                               }



                               index_na_posunutí = 0;
                               Posunutí_maker = false;


                           }



                           // The accepted price goes into E9, the cell that the limit formula in
                           // E7 and all share formulas divide by.
                           if (ds.Tables[0].Rows[0]["cena_dle_SOD"] != null && ds.Tables[0].Rows[0]["cena_dle_SOD"] != DBNull.Value && ds.Tables[0].Rows[0]["cena_dle_SOD"].ToString().Length > 0)
                           {
                               workbook.Worksheets[index_0].Cells[8, 4].PutValue(Convert.ToDecimal(ds.Tables[0].Rows[0]["cena_dle_SOD"]));
                           }

                           // The total row's H9 and each slot column in row 9 get formulas from
                           // VratRetezecBunek, built from the recorded group header rows and the
                           // column letter.
                           pomstring = VratRetezecBunek(sum_array_sloupce, index_poup_array_sloupce, vratPismeno(8).ToString());
                           workbook.Worksheets[index_0].Cells[8, 7].Formula = pomstring;
                           for (int y = 0; y < pocet_kategorii; y++)
                           {
                               pomstring = VratRetezecBunek(sum_array_sloupce, index_poup_array_sloupce, vratPismeno(Pole_barev_pozadi_SO_VYTVORENE[y] + 1).ToString());
                               workbook.Worksheets[index_0].Cells[8, Pole_barev_pozadi_SO_VYTVORENE[y]].Formula = pomstring;
                           }



                           // Yellow, unrotated header style with two decimals for the share cells
                           // of row 9.
                           style_cell_tabulka_nahled.RotationAngle = 0;
                           style_cell_tabulka_nahled.ForegroundColor = decimal_barva_zlute_pozadi;

                           workbook.Worksheets[index_0].Cells["F7"].SetStyle(style_cell_tabulka_nahled_CELKOVA_CENA);
                           style_cell_tabulka_nahled.Custom = nastavDesMista(2);
                           style_cell_tabulka_nahled.Number = 10;


                           pomstring = "=";

                           // Podíl víceprací z přijaté ceny stavby
                           workbook.Worksheets[index_0].Cells[8, index_cena_SOD_ve_vicepraci].SetStyle(style_cell_tabulka_nahled);

                           // Share of category 3: the amount in row 9 divided by E9. As a
                           // vratPismeno argument, the share column's zero-based index names the
                           // amount column to its left, so with share column J the formula reads
                           // "=I9/E9".
                           pomstring = "=" + vratPismeno(index_cena_SOD_ve_vicepraci).ToString() + "9/" + vratPismeno(5).ToString() + "9";

                           workbook.Worksheets[index_0].Cells[8, index_cena_SOD_ve_vicepraci].Formula = pomstring;



                           // Podíl méněprací z přijaté ceny stavby
                           workbook.Worksheets[index_0].Cells[8, index_cena_SOD_ve_mene_praci + 1].SetStyle(style_cell_tabulka_nahled);

                           // The share of category 6 uses the net of víceprace and méněprace. With
                           // columns K and L and the share in M, it reads "=(K9+L9)/E9".
                           pomstring = "=(" + vratPismeno(index_cena_SOD_ve_mene_praci).ToString() + "9+" + vratPismeno(index_cena_SOD_ve_mene_praci + 1).ToString() + "9)/" + vratPismeno(5).ToString() + "9";
                           workbook.Worksheets[index_0].Cells[8, index_cena_SOD_ve_mene_praci + 1].Formula = pomstring;


                           // Podíl kategorie 8 z přijaté ceny stavby
                           workbook.Worksheets[index_0].Cells[8, index_cena_SOD_kategorie_8].SetStyle(style_cell_tabulka_nahled);

                           // Share of category 8, built like category 3's from its own remembered
                           // share column.
                           pomstring = "=" + vratPismeno(index_cena_SOD_kategorie_8).ToString() + "9/" + vratPismeno(5).ToString() + "9";
                           workbook.Worksheets[index_0].Cells[8, index_cena_SOD_kategorie_8].Formula = pomstring;


                           workbook.Worksheets[index_0].Cells["G9"].SetStyle(style_cell_tabulka_nahled);
                           // G9 is the share of the víceprace total F9 in the accepted price E9.
                           pomstring = "=" + vratPismeno(6).ToString() + "9/" + vratPismeno(5).ToString() + "9";
                           workbook.Worksheets[index_0].Cells["G9"].Formula = pomstring;



                           // F7 adds category 3, the positive part of category 6's net and
                           // category 8, all from row 9. It applies the same rule as F9 but only
                           // to those three categories.
                           workbook.Worksheets[index_0].Cells["F7"].Formula = "= " + vratPismeno(index_cena_SOD_ve_vicepraci) + "9+IF((" + vratPismeno(index_cena_SOD_ve_mene_praci) + "9+" + vratPismeno(index_cena_SOD_ve_mene_praci + 1) + "9)>0," + vratPismeno(index_cena_SOD_ve_mene_praci) + "9+" + vratPismeno(index_cena_SOD_ve_mene_praci + 1) + "9,0)+" + vratPismeno(index_cena_SOD_kategorie_8) + "9";

                           // G7 is that sum's share of the accepted price, which can be compared
                           // with the 30 % limit in E7.
                           workbook.Worksheets[index_0].Cells["G7"].Formula = "= F7/E9";
                       }




                       // NECESARY ! SET SOME LEVEL AS THIS
                       workbook.Worksheets[0].Cells.SetRowHeight(0, 20);
                       workbook.Worksheets[0].Cells.SetRowHeight(1, 16);
                       workbook.Worksheets[0].Cells.SetRowHeight(2, 16);
                       workbook.Worksheets[0].Cells.SetRowHeight(3, 40);
                       workbook.Worksheets[0].Cells.SetRowHeight(4, 30);
                       workbook.Worksheets[0].Cells.SetRowHeight(5, 30);
                       workbook.Worksheets[0].Cells.SetRowHeight(6, 18);
                       // Rows 1 to 10 get fixed heights. Row 8 is 150 high so the rotated share
                       // headings fit.
                       workbook.Worksheets[0].Cells.SetRowHeight(7, 150);
                       workbook.Worksheets[0].Cells.SetRowHeight(8, 30);
                       workbook.Worksheets[0].Cells.SetRowHeight(9, 30);




                       // poznámka pod tabulkou
                       index_RADKU++;
                       // The note block starts two rows below the last data row, with "Poznámka:"
                       // in B and the text lines in D.
                       index_RADKU++; // +2
                       style_cell_tabulka_nahled_CELKOVA_CENA.Font.Size = 12;
                       style_cell_tabulka_nahled_CELKOVA_CENA.Font.IsBold = true;
                       // Borders are switched off on the amount style so the note lines stand free
                       // of the table frame.
                       style_cell_tabulka_nahled_CELKOVA_CENA.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.None;
                       style_cell_tabulka_nahled_CELKOVA_CENA.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.None;

                       style_cell_tabulka_nahled_CELKOVA_CENA.Borders[BorderType.RightBorder].LineStyle = CellBorderType.None;
                       style_cell_tabulka_nahled_CELKOVA_CENA.Borders[BorderType.TopBorder].LineStyle = CellBorderType.None;
                       style_cell_tabulka_nahled_CELKOVA_CENA.HorizontalAlignment = TextAlignmentType.Left;
                       workbook.Worksheets[index_0].Cells[index_RADKU, 1].SetStyle(style_cell_tabulka_nahled_CELKOVA_CENA);
                       workbook.Worksheets[index_0].Cells[index_RADKU, 1].PutValue("Poznámka:");

                       style_cell_tabulka_nahled_CELKOVA_CENA.Font.Size = 9;
                       workbook.Worksheets[index_0].Cells[index_RADKU, 3].SetStyle(style_cell_tabulka_nahled_CELKOVA_CENA);
                       // The note lines are 9 pt, bold and left-aligned, and each one goes one row
                       // further down.
                       workbook.Worksheets[index_0].Cells[index_RADKU, 3].PutValue("Formulář má informativní charakter a zobrazuje stav k datu předložení Evidenčního listu Změny stavby ke schválení");
                       index_RADKU++; // +3

                       workbook.Worksheets[index_0].Cells[index_RADKU, 3].SetStyle(style_cell_tabulka_nahled_CELKOVA_CENA);
                       workbook.Worksheets[index_0].Cells[index_RADKU, 3].PutValue("Jednotlivé ZBV se zapisují do řádků nepodbarvených.");
                       index_RADKU++; // +4

                       workbook.Worksheets[index_0].Cells[index_RADKU, 3].SetStyle(style_cell_tabulka_nahled_CELKOVA_CENA);
                       workbook.Worksheets[index_0].Cells[index_RADKU, 3].PutValue("Podbarvené řádky jsou součtové pro všechna ZBV jednoho SO/PS.");



                       // END OF FIRST WORKSHEET
                       if (outputFile != string.Empty)
                       {
                           ///////
                           // UKLÁDAČKA 
                           try
                           {
                               // xls, běžný
                               if (typ == 1)
                                    workbook.Save(outputFile, new XlsSaveOptions(SaveFormat.Excel97To2003));                                    
                               // xlsx
                               else if (typ == 2)
                                    workbook.Save(outputFile, new XlsSaveOptions(SaveFormat.Xlsx));
                               // ods
                               else if (typ == 3)
                                    workbook.Save(outputFile, SaveFormat.Ods);  
                               // default : xls, běžný
                               else
                                    workbook.Save(outputFile, new XlsSaveOptions(SaveFormat.Excel97To2003));   
                               
                           }
                           catch
                           {
                               // A failed save ends the method after the message, so no attempt is
                               // made to open a file.
                               MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                               return;
                           }
                           /////////////////////////
                           try
                           {
                               // Opens the saved file with the application associated with its
                               // extension. A failure here only shows a message.
                               Process.Start(outputFile);
                           }
                           catch
                           {
                               MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                           }

                       }





                   }






                   ///////////////////////////////////////////////////////


                   return;
               }

           }
           else
           {
               // The message shown when table 1 is missing or empty. No dialog or workbook is
               // created.
               MessageBox.Show(StringResource.GetString("strNejsouDataProSestavu"), "Aldemex", MessageBoxButtons.OK, MessageBoxIcon.Error);
               return;
           }
        }

    }
}
