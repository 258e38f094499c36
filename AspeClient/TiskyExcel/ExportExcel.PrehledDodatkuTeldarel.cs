/*
 * Writes a one-sheet GemBox workbook from a DataSet and saves it as .xlsx to a path chosen in
 * frmTiskyExcel. Rows 1–4 hold a title and three values from the first row of
 * xls_data_popis_dodatku, and row 6 holds the column headers. Each xls_data row fills one line
 * from row 7: columns A–C are fixed, E is a narrow spacer, and dod_N values go in the Nth column
 * from F. Column D gets a formula adding C to that row's dod_N prices, and a totals row follows
 * after one blank row. pocet_dod and SloupecRuzneCenovePolozkyOdX are set while writing the
 * headers and later bound the totals and border ranges, so the headers must be written first.
 */
using System;
using System.Text;
using System.Data;
using GemBox.Spreadsheet;
using System.Windows.Forms;
using System.Drawing;

namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {
        /// <summary>
        /// Does nothing when ds, its first table or that table's rows are missing, or when the
        /// dialog is not closed with OK. It also reads the tables xls_data_popis_dodatku, Parametry
        /// and xls_data by name, and the first two need at least one row. f_zobrazit_ZoD_celkem
        /// decides whether the totals row also sums columns C and D.
        /// </summary>
        public void Prehled_dodatku_TELDAREL( DataSet ds,  bool f_zobrazit_ZoD_celkem )
		{
			if ( ( ds != null ) && ( ds.Tables.Count > 0 ) && ( ds.Tables[ 0 ] != null ) && ( ds.Tables[ 0 ].Rows.Count > 0 ) )
			{
				string vystup = "";
				frmTiskyExcel frm = new frmTiskyExcel();
				if ( frm.ShowDialog() == DialogResult.OK )
				{
					vystup = frm.Path;
					SpreadsheetInfo.SetLicense("GEMBOX-LICENSE-KEY");
					
					ExcelFile workbook = new ExcelFile();
					workbook.Worksheets.Add( "List1" );
					
					// Style for the header row 6 range. GemBox font sizes are in twentieths of a
					// point, so 200 is 10 pt here and 280 on A1 is 14 pt.
					CellStyle naz = new CellStyle();
					naz.Font.Name = "Arial";
					naz.Font.Size = 200;
					naz.Font.Weight = ExcelFont.BoldWeight;
					naz.VerticalAlignment = VerticalAlignmentStyle.Center;
					naz.HorizontalAlignment = HorizontalAlignmentStyle.Center;
					naz.NumberFormat = "### ### ### ###";	 
					naz.WrapText = true;    

					int pocet_dod = 3;					
					// Sets the decimal places for every price cell. Values 0 to 6 pick the
					// matching format, e.g. 3 gives "### ### ### ###.000", and any other value
					// keeps the two-decimal default.
					int pocet_des_jedn_oc_pr = Convert.ToInt32( ds.Tables[ "xls_data_popis_dodatku" ].Rows[ 0 ][ "pocet_des_jedn_oc_pr" ] );					
					string cislo_format = "### ### ### ###.00";
					
					if ( pocet_des_jedn_oc_pr == 0 ) { cislo_format = "### ### ### ###"; }
					if ( pocet_des_jedn_oc_pr == 1 ) { cislo_format = "### ### ### ###.0"; }
					if ( pocet_des_jedn_oc_pr == 2 ) { cislo_format = "### ### ### ###.00"; }
					if ( pocet_des_jedn_oc_pr == 3 ) { cislo_format = "### ### ### ###.000"; }
					if ( pocet_des_jedn_oc_pr == 4 ) { cislo_format = "### ### ### ###.0000"; }
					if ( pocet_des_jedn_oc_pr == 5 ) { cislo_format = "### ### ### ###.00000"; }
					if ( pocet_des_jedn_oc_pr == 6 ) { cislo_format = "### ### ### ###.000000"; }
										
					//hlavicka
					workbook.Worksheets[ 0 ].Cells[ "A1" ].Value = "PREHĽAD DODATKOV UPRAVUJÚCICH CENU DIELA";
					workbook.Worksheets[ 0 ].Cells[ "A1" ].Style.Font.Size = 280;
					workbook.Worksheets[ 0 ].Cells[ "A1" ].Style.Font.Weight = ExcelFont.BoldWeight;
					workbook.Worksheets[ 0 ].Cells[ "A2" ].Value = "Stavba: " + ds.Tables[ "xls_data_popis_dodatku" ].Rows[ 0 ][ "stavba" ];					
					workbook.Worksheets[ 0 ].Cells[ "A2" ].Style.Font.Size = 200;
					workbook.Worksheets[ 0 ].Cells[ "A2" ].Style.Font.Weight = ExcelFont.BoldWeight;
					workbook.Worksheets[ 0 ].Cells[ "A3" ].Value = "Objednávateľ: " + ds.Tables[ "xls_data_popis_dodatku" ].Rows[ 0 ][ "objednatel" ];					
					workbook.Worksheets[ 0 ].Cells[ "A3" ].Style.Font.Size = 200;
					workbook.Worksheets[ 0 ].Cells[ "A3" ].Style.Font.Weight = ExcelFont.BoldWeight;
					workbook.Worksheets[ 0 ].Cells[ "A4" ].Value = "Zhotoviteľ: " + ds.Tables[ "xls_data_popis_dodatku" ].Rows[ 0 ][ "zhotovitel" ];					
					workbook.Worksheets[ 0 ].Cells[ "A4" ].Style.Font.Size = 200;
					workbook.Worksheets[ 0 ].Cells[ "A4" ].Style.Font.Weight = ExcelFont.BoldWeight;	
					//nazvy stlpcov					
					workbook.Worksheets[ 0 ].Cells[ "A6" ].Value = "Č. obj.:";
					workbook.Worksheets[ 0 ].Cells[ "B6" ].Value = "Názov objektu";
					workbook.Worksheets[ 0 ].Cells[ "C6" ].Value = "Cena ZoD";
					
					// A Tisknout_za of 2 picks the dodatky label for column D, and any other value
					// picks the pokyny label; the formula behind D is the same either way.
					if ( Convert.ToInt32( ds.Tables[ "Parametry" ].Rows[ 0 ][ "Tisknout_za" ] ) == 2 )
					{
						workbook.Worksheets[ 0 ].Cells[ "D6" ].Value = "Cena ZoD + dodatky";
					}
					else
					{
						workbook.Worksheets[ 0 ].Cells[ "D6" ].Value = "Cena ZoD + pokyny";						
					}
					
					// Row height is in twentieths of a point (900 = 45 pt) and column widths are
					// in 1/256 of a character: 2048 is 8 characters, 8960 is 35 and 4608 is 18.
					// Column E gets one character so it separates the two bordered blocks.
					workbook.Worksheets[ 0 ].Rows[ 5 ].Height = 900;
					workbook.Worksheets[ 0 ].Columns[ 0 ].Width = 2048;
					workbook.Worksheets[ 0 ].Columns[ 1 ].Width = 8960;
					workbook.Worksheets[ 0 ].Columns[ 2 ].Width = 4608;
					workbook.Worksheets[ 0 ].Columns[ 3 ].Width = 4608;
					workbook.Worksheets[ 0 ].Columns[ 4 ].Width = 256;		
					
					string SloupecRuzneCenovePolozkyDoX = "CC";
					// The value in the second-to-last column of the description row plus 6 gives
					// the 1-based index just past the last dod_N column. For example, 4 gives 10,
					// so dod_1..dod_4 land in indices 6..9 (F..I).
					int PocetSloupcu = Convert.ToInt32( ds.Tables[ "xls_data_popis_dodatku" ].Rows[ 0 ][ ds.Tables[ "xls_data_popis_dodatku" ].Columns.Count - 2 ] ) + 6; 
					
					// Converts a 1-based column index to letters: below 27 it gives one letter (10
					// → "J"), otherwise two letters from (n-1)/26 and (n-1)%26, e.g. 28 → "AB".
					// Each later loop repeats the same conversion.
					if ( PocetSloupcu < 27 ) { SloupecRuzneCenovePolozkyDoX = ((char)( ( PocetSloupcu ) + ( 64 ) ) ).ToString(); }
					else{ SloupecRuzneCenovePolozkyDoX = (((char)( ( ( PocetSloupcu - 1 ) / 26 ) + ( 64 ) ) ).ToString()) + ((char)( ( ( PocetSloupcu - 1 ) % 26 ) + ( 65 ) ) ).ToString(); }
					
					workbook.Worksheets[ 0 ].Cells.GetSubrange( "A6", SloupecRuzneCenovePolozkyDoX + "6" ).Style = naz;
					
					string SloupecRuzneCenovePolozkyOdX  = "F";
					int citac2 = 1; 
					string nazev_dod = "";					

					// dod_N goes in column index N+5, and only non-null names are written. Each
					// written name moves SloupecRuzneCenovePolozkyOdX to its letter, so it ends at
					// the last non-null column, or stays "F" if there is none. Each one also
					// raises pocet_dod, which starts at 3 for columns A–C.
					for ( int sloupec = 6; sloupec < PocetSloupcu; sloupec++ )
					{
						string sp = "A";
						if ( sloupec < 27 ) { sp = ((char)( ( sloupec ) + ( 64 ) ) ).ToString(); }
						else{ sp = (((char)( ( ( sloupec - 1 ) / 26 ) + ( 64 ) ) ).ToString()) + ((char)( ( ( sloupec - 1 ) % 26 ) + ( 65 ) ) ).ToString(); }
						
						nazev_dod = "dod_" + citac2.ToString();
						citac2++;
						
						//hlavicka
						if ( ds.Tables[ "xls_data_popis_dodatku" ].Rows[ 0 ][ nazev_dod ] != System.DBNull.Value )
						{
							workbook.Worksheets[0].Cells[ sp + ( 6 ).ToString() ].Value = ds.Tables[ "xls_data_popis_dodatku" ].Rows[ 0 ][ nazev_dod ].ToString();					
							SloupecRuzneCenovePolozkyOdX = sp;
							pocet_dod++;
							// Columns is zero-based, so after the first increment pocet_dod+1 is
							// index 5, column F. Widths therefore go to as many consecutive
							// columns from F as there are non-null headers.
							workbook.Worksheets[ 0 ].Columns[ pocet_dod + 1 ].Width = 4608;							
						}
					}
					
					// Data rows start at 7, below header row 6; after the loop r is one past the
					// last written row.
					int r = 7;					
					foreach (DataRow row in ds.Tables[ "xls_data" ].Rows )
					{						
						workbook.Worksheets[ 0 ].Cells[ "A" + (r).ToString() ].Value = row[ "OBJEKT_znacka" ];					
						workbook.Worksheets[ 0 ].Cells[ "B" + (r).ToString() ].Value = row["OBJEKT_nazev"];										
						workbook.Worksheets[ 0 ].Cells[ "C" + (r).ToString() ].Value = row["cena_zoD"];										
						workbook.Worksheets[ 0 ].Cells[ "C" + (r).ToString() ].Style.NumberFormat = cislo_format;										
						workbook.Worksheets[ 0 ].Cells[ "C" + (r).ToString() ].Style.HorizontalAlignment = HorizontalAlignmentStyle.Right;										
						citac2 = 1;
						nazev_dod = "dod_";												
						for ( int sloupec = 6; sloupec < PocetSloupcu; sloupec++ )
						{
							string sp = "A";
							if ( sloupec < 27 ) { sp = ((char)( ( sloupec ) + ( 64 ) ) ).ToString(); }
							else{ sp = (((char)( ( ( sloupec - 1 ) / 26 ) + ( 64 ) ) ).ToString()) + ((char)( ( ( sloupec - 1 ) % 26 ) + ( 65 ) ) ).ToString(); }							
							
							// Each price comes from dod_N_cena and goes in the same column as its
							// dod_N header, so xls_data needs a _cena column for every N in the
							// range. A null price leaves the cell empty.
							nazev_dod = "dod_" + citac2.ToString() + "_cena";
							citac2++;
							if ( row[ nazev_dod ] != System.DBNull.Value )
							{
								workbook.Worksheets[ 0 ].Cells[ sp + ( r ).ToString() ].Value = row[ nazev_dod ];																					
								workbook.Worksheets[ 0 ].Cells[ sp + ( r ).ToString() ].Style.NumberFormat = cislo_format;																					
								workbook.Worksheets[ 0 ].Cells[ sp + ( r ).ToString() ].Style.HorizontalAlignment = HorizontalAlignmentStyle.Right;																					
							}	
						}													
						r++;
					}
					
					// The loop variable is a row number despite its name. Each row gets D =
					// SUM(F..last non-null dod column) + C; with dod columns up to H, row 7 gets
					// =SUM(F7:H7) + C7.
					for ( int sloupec = 7; sloupec < r; sloupec++ )
					{
						workbook.Worksheets[ 0 ].Cells[ "D" + sloupec.ToString() ].Formula = "=SUM(F" + sloupec.ToString() + ":" + SloupecRuzneCenovePolozkyOdX + sloupec.ToString() + ") + C" + sloupec.ToString();						
						workbook.Worksheets[ 0 ].Cells[ "D" + sloupec.ToString() ].Style.NumberFormat = cislo_format;										
						workbook.Worksheets[ 0 ].Cells[ "D" + sloupec.ToString() ].Style.HorizontalAlignment = HorizontalAlignmentStyle.Right;										
					}						
										
					//#dolni hranice
					r++;					
					workbook.Worksheets[ 0 ].Cells[ "A" + r.ToString() ].Value = "CELKOM";										
						
					
					int pocatek;		
					int konec;
					
					// With two non-null headers pocet_dod is 5. With the flag the totals cover
					// indices 3..7 (C, D, F, G); without it they cover 5..7 (F, G). E is skipped
					// as the spacer, and each total sums rows 7 to r-2.
					if ( f_zobrazit_ZoD_celkem ) { pocatek = 3 ; konec = 0; }
					else { pocatek = 5; konec = 2; }
							
					for ( int sloupec = pocatek; sloupec < pocet_dod + pocatek - konec; sloupec++ )
						{
							string sp = "A";
							if ( sloupec < 27 ) { sp = ((char)( ( sloupec ) + ( 64 ) ) ).ToString(); }
							else{ sp = (((char)( ( ( sloupec - 1 ) / 26 ) + ( 64 ) ) ).ToString()) + ((char)( ( ( sloupec - 1 ) % 26 ) + ( 65 ) ) ).ToString(); }
							
							if ( sp != "E" ) 
							{							
								workbook.Worksheets[ 0 ].Cells[ sp + r.ToString() ].Formula = "=SUM(" + sp + (7).ToString() + ":" + sp + (r-2).ToString() + ")";						
								workbook.Worksheets[ 0 ].Cells[ sp + r.ToString() ].Style.NumberFormat = cislo_format;										
								workbook.Worksheets[ 0 ].Cells[ sp + r.ToString() ].Style.HorizontalAlignment = HorizontalAlignmentStyle.Right;										
							}
						}
					
					int sl;	
					//jednoduche orámování tabulky
					for ( sl = 1; sl < pocet_dod  + 3; sl++ )
					{
						string sp = "A";
						if ( sl < 27 ) { sp = ((char)( ( sl ) + ( 64 ) ) ).ToString(); }
						else{ sp = (((char)( ( ( sl - 1 ) / 26 ) + ( 64 ) ) ).ToString()) + ((char)( ( ( sl - 1 ) % 26 ) + ( 65 ) ) ).ToString(); }
						
						workbook.Worksheets[ 0 ].Cells.GetSubrange( sp + 6 .ToString(), sp + ( r - 2 ).ToString() ).SetBorders(MultipleBorders.Left, Color.Black, LineStyle.Thin);			
						workbook.Worksheets[ 0 ].Cells.GetSubrange( sp + 6 .ToString(), sp + ( r - 2 ).ToString() ).SetBorders(MultipleBorders.Right, Color.Black, LineStyle.Thin);			
					}
					
					for ( sl = 1; sl < pocet_dod  + 3; sl++ )
					{
						string sp = "A";
						if ( sl < 27 ) { sp = ((char)( ( sl ) + ( 64 ) ) ).ToString(); }
						else{ sp = (((char)( ( ( sl - 1 ) / 26 ) + ( 64 ) ) ).ToString()) + ((char)( ( ( sl - 1 ) % 26 ) + ( 65 ) ) ).ToString(); }
						
						workbook.Worksheets[ 0 ].Cells.GetSubrange( sp + r.ToString(), sp + r.ToString() ).SetBorders(MultipleBorders.Left, Color.Black, LineStyle.Thin);			
						workbook.Worksheets[ 0 ].Cells.GetSubrange( sp + r.ToString(), sp + r.ToString() ).SetBorders(MultipleBorders.Right, Color.Black, LineStyle.Thin);			
					}															
					//silnejsie okraje
					workbook.Worksheets[ 0 ].Cells.GetSubrange( "A6", "D" + (r-2).ToString() ).SetBorders(MultipleBorders.Vertical | MultipleBorders.Horizontal, Color.Black, LineStyle.Medium);
					workbook.Worksheets[ 0 ].Cells.GetSubrange( "F6", SloupecRuzneCenovePolozkyOdX + (r-2).ToString() ).SetBorders(MultipleBorders.Vertical | MultipleBorders.Horizontal, Color.Black, LineStyle.Medium);
										
					workbook.Worksheets[ 0 ].Cells.GetSubrange( "A" + r.ToString(), "D" + r.ToString() ).SetBorders(MultipleBorders.Vertical | MultipleBorders.Horizontal, Color.Black, LineStyle.Medium);
					workbook.Worksheets[ 0 ].Cells.GetSubrange( "F" + r.ToString(), SloupecRuzneCenovePolozkyOdX + r.ToString() ).SetBorders(MultipleBorders.Vertical | MultipleBorders.Horizontal, Color.Black, LineStyle.Medium);

					workbook.Worksheets[ 0 ].Cells.GetSubrange( "A6", "D6" ).SetBorders(MultipleBorders.Vertical | MultipleBorders.Horizontal, Color.Black, LineStyle.Medium);
					workbook.Worksheets[ 0 ].Cells.GetSubrange( "F6", SloupecRuzneCenovePolozkyOdX + 6.ToString() ).SetBorders(MultipleBorders.Vertical | MultipleBorders.Horizontal, Color.Black, LineStyle.Medium);
																
					// Any exception from SaveXlsx ends in the failure message instead of leaving
					// the method. On success the message shows the saved path.
					try
					{				
						//EXPORT DO XLS						
						workbook.SaveXlsx( vystup );
						MessageBox.Show( StringResource.GetString("strExportUlozenNewLine") + vystup, "Aldemex", MessageBoxButtons.OK, MessageBoxIcon.Information );
					}
					catch
					{
						MessageBox.Show( StringResource.GetString("strDataSeNepodariloUlozit"), "Aldemex", MessageBoxButtons.OK, MessageBoxIcon.Stop );
					}
					
				}

			}
		}
    }
}
