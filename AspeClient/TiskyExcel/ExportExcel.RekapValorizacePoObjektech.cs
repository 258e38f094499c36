/*
 * Builds a one-sheet XLSX recapitulation of valuation per object from a DataSet, saves it to the
 * given path with GemBox.Spreadsheet, and reports success or failure in a message box.
 * ExportValuationSheet reads its switches from the first row of the Parametry table, its titles
 * from the first rows of Firma and Zakazka, and writes one output row per Vypocet row. The columns
 * are five fixed ones (object code, object name, offer price, addenda, total price), then one per
 * valuation column found in Vypocet, then a valuation total and a price after valuation. Header
 * rows 1 to 9 are written first and data starts at row 11. When grouping is on, each series of
 * objects gets a heading row and a subtotal row, and those subtotals feed the final total row.
 */
namespace AspeClient.TiskyExcel {
    #region -- using ---------------------------------------------------------------------------------------------------

    using System.Collections; 
    using System.Data;
    using System.Linq;
    using System.Text;
    using System.Runtime.InteropServices;
    
    using System.Windows.Forms;
    using Microsoft.Win32;
    using C1.Win.C1FlexGrid;
    using C1.Win.C1FlexGrid.Util;



    using Aspose.Cells;
    using GemBox.Spreadsheet;

    #endregion -- using ------------------------------------------------------------------------------------------------

    public partial class ExportExcel {
        #region -- ExportValuationSheet --------------------------------------------------------------------------------

        /// <summary>
        /// Fills the worksheet in one top-to-bottom pass, with Poc_Radek always holding the next
        /// free row. The caller's DataSet is changed along the way: a fallback column or a sentinel
        /// row may be added to Vypocet, and both stay there after the method returns.
        /// </summary>
        private void ExportValuationSheet( System.Data.DataSet ds, string path ) {
            // GemBox needs the licence to be set before any ExcelFile is created, so this call
            // must stay first.
            GemBox.Spreadsheet.SpreadsheetInfo.SetLicense( "GEMBOX-LICENSE-KEY" );
            GemBox.Spreadsheet.ExcelFile excelFile = new GemBox.Spreadsheet.ExcelFile();
            excelFile.Worksheets.Add("List1");
            ds.AcceptChanges();
            // Data rows start at row 11. Rows 8 and 9 hold the two-line column header, and row 10
            // stays empty inside the header box drawn at the end.
            int Poc_Radek = 11;
            // Picks between the VAT-inclusive (_DPH) and VAT-exclusive source columns and the
            // matching "[s DPH]" or "[bez DPH]" labels. The cast to bool throws if the cell holds
            // DBNull.
            bool s_DPH = (bool)ds.Tables["Parametry"].Rows[0]["tisk_s_DPH"];
            //*****+++++ Nastavení hlavičky ++++++************
            System.Collections.ArrayList nazvy = new System.Collections.ArrayList();
            // Every Vypocet column whose caption starts with an underscore counts as one valuation
            // column, in table column order. The caption is later used as the column name in
            // r[nazev], so caption and name must match for those columns.
            foreach ( System.Data.DataColumn col in ds.Tables["Vypocet"].Columns ) {
                if ( col.Caption.ToString().StartsWith( "_" ) ) {
                    nazvy.Add( col.Caption );
                }
            }
            // With no such column, a zero-filled integer column "Valorizace" is added. The layout
            // then always has at least one valuation column, and the per-row total formula built
            // below is never just "=".
            if ( nazvy.Count < 1 ) {
                ds.Tables["Vypocet"].Columns.Add( "Valorizace", typeof( int ) );
                foreach ( System.Data.DataRow radka in ds.Tables["Vypocet"].Rows ) {
                    radka["Valorizace"] = 0;
                }
                nazvy.Add( "Valorizace" );
            }
            // Grouping by object series (rada) is read here; it switches on the heading, subtotal
            // and sentinel logic in the row loop.
            bool TriditObj = (bool)ds.Tables["Parametry"].Rows[0]["TriditObj"];
            // Number of the last used column, counting from 1: five fixed columns, one per
            // valuation column, the valuation total and the price after valuation. With two
            // valuation columns this is 9, column I, which bounds every full-width merge and
            // border.
            int Poc_Col = 7 + nazvy.Count;
            #region -- nastavení šířky sloupců --
            // Widths are in 1/256 of a character, so 256 * 17 means 17 characters. Columns from F
            // onward get their widths in the data loop instead.
            excelFile.Worksheets[0].Columns[0].Width = 256 * 17;
            excelFile.Worksheets[0].Columns[1].Width = 256 * 70;
            excelFile.Worksheets[0].Columns[2].Width = 256 * 18;
            excelFile.Worksheets[0].Columns[3].Width = 256 * 18;
            excelFile.Worksheets[0].Columns[4].Width = 256 * 18;
            #endregion -- nastavení šířky sloupců --
            #region -- hlavička --
            // Rows 1 and 2 form a page header. A medium bottom border runs across row 1 from A to
            // the last column.
            excelFile.Worksheets[0].Cells["A1"].Value = "Aspe " + ds.Tables["Firma"].Rows[0]["nazev"].ToString();
            excelFile.Worksheets[0].Cells["A2"].Value = "6.8.1";
            excelFile.Worksheets[0].Cells.GetSubrange( "A1", vratPismeno( Poc_Col ) + "1" ).SetBorders( GemBox.Spreadsheet.MultipleBorders.Bottom, System.Drawing.Color.Black, GemBox.Spreadsheet.LineStyle.Medium );
            // Date and time go into the last two columns of row 2, so they move right as more
            // valuation columns are found.
            excelFile.Worksheets[0].Cells[vratPismeno( Poc_Col - 1 ) + "2"].Value = "Datum: " + System.DateTime.Now.ToShortDateString();
            excelFile.Worksheets[0].Cells[vratPismeno( Poc_Col ) + "2"].Value = "Čas: " + System.DateTime.Now.ToShortTimeString();
            // The title (row 4) and the construction line (row 6) span merged cells across the
            // full table width. Values and styles are written to the top-left cell of each merge.
            excelFile.Worksheets[0].Cells.GetSubrange( "A4", vratPismeno( Poc_Col ) + "4" ).Merged = true;
            excelFile.Worksheets[0].Cells.GetSubrange( "A6", vratPismeno( Poc_Col ) + "6" ).Merged = true;
            if ( s_DPH ) {
                excelFile.Worksheets[0].Cells["A4"].Value = "Rekapitulace valorizace po objektech s DPH";
            }
            else {
                excelFile.Worksheets[0].Cells["A4"].Value = "Rekapitulace valorizace po objektech";
            }
            excelFile.Worksheets[0].Cells["A4"].Style.HorizontalAlignment = GemBox.Spreadsheet.HorizontalAlignmentStyle.Center;
            excelFile.Worksheets[0].Cells["A4"].Style.Font.Weight = ExcelFont.BoldWeight;
            // Font size is in twentieths of a point, so 20 * 15 gives 15 pt.
            excelFile.Worksheets[0].Cells["A4"].Style.Font.Size = 20 * 15;
            excelFile.Worksheets[0].Cells["A6"].Value = "Stavba: " + ds.Tables["Zakazka"].Rows[0]["znacka"].ToString() + " - " + ds.Tables["Zakazka"].Rows[0]["nazev"].ToString();
            excelFile.Worksheets[0].Cells["A6"].Style.Font.Weight = ExcelFont.BoldWeight;
            excelFile.Worksheets[0].Cells["A6"].Style.WrapText = true;
            excelFile.Worksheets[0].Cells["A6"].SetBorders( GemBox.Spreadsheet.MultipleBorders.Outside, System.Drawing.Color.Black, GemBox.Spreadsheet.LineStyle.Medium );
            // Each column header uses two rows: the caption in row 8 and the VAT basis in row 9,
            // both bold, centred and wrapped.
            excelFile.Worksheets[0].Cells["A8"].Value = "Značka objektu";
            excelFile.Worksheets[0].Cells["A8"].Style.HorizontalAlignment = GemBox.Spreadsheet.HorizontalAlignmentStyle.Center;
            excelFile.Worksheets[0].Cells["A8"].Style.Font.Weight = ExcelFont.BoldWeight;
            excelFile.Worksheets[0].Cells["A8"].Style.WrapText = true;
            excelFile.Worksheets[0].Cells["B8"].Value = "Název objektu";
            excelFile.Worksheets[0].Cells["B8"].Style.HorizontalAlignment = GemBox.Spreadsheet.HorizontalAlignmentStyle.Center;
            excelFile.Worksheets[0].Cells["B8"].Style.Font.Weight = ExcelFont.BoldWeight;
            excelFile.Worksheets[0].Cells["B8"].Style.WrapText = true;
            excelFile.Worksheets[0].Cells["C8"].Value = "Nabídková cena";
            excelFile.Worksheets[0].Cells["C8"].Style.HorizontalAlignment = GemBox.Spreadsheet.HorizontalAlignmentStyle.Center;
            excelFile.Worksheets[0].Cells["C8"].Style.Font.Weight = ExcelFont.BoldWeight;
            excelFile.Worksheets[0].Cells["C8"].Style.WrapText = true;
            if ( s_DPH ) {
                excelFile.Worksheets[0].Cells["C9"].Value = "[s DPH]";
            }
            else {
                excelFile.Worksheets[0].Cells["C9"].Value = "[bez DPH]";
            }
            excelFile.Worksheets[0].Cells["C9"].Style.HorizontalAlignment = GemBox.Spreadsheet.HorizontalAlignmentStyle.Center;
            excelFile.Worksheets[0].Cells["C9"].Style.Font.Weight = ExcelFont.BoldWeight;
            excelFile.Worksheets[0].Cells["C9"].Style.WrapText = true;
            excelFile.Worksheets[0].Cells["D8"].Value = "Dodatky";
            excelFile.Worksheets[0].Cells["D8"].Style.HorizontalAlignment = GemBox.Spreadsheet.HorizontalAlignmentStyle.Center;
            excelFile.Worksheets[0].Cells["D8"].Style.Font.Weight = ExcelFont.BoldWeight;
            excelFile.Worksheets[0].Cells["D8"].Style.WrapText = true;
            if ( s_DPH ) {
                excelFile.Worksheets[0].Cells["D9"].Value = "[s DPH]";
            }
            else {
                excelFile.Worksheets[0].Cells["D9"].Value = "[bez DPH]";
            }
            excelFile.Worksheets[0].Cells["D9"].Style.HorizontalAlignment = GemBox.Spreadsheet.HorizontalAlignmentStyle.Center;
            excelFile.Worksheets[0].Cells["D9"].Style.Font.Weight = ExcelFont.BoldWeight;
            excelFile.Worksheets[0].Cells["D9"].Style.WrapText = true;
            excelFile.Worksheets[0].Cells["E8"].Value = "Celková cena";
            excelFile.Worksheets[0].Cells["E8"].Style.HorizontalAlignment = GemBox.Spreadsheet.HorizontalAlignmentStyle.Center;
            excelFile.Worksheets[0].Cells["E8"].Style.Font.Weight = ExcelFont.BoldWeight;
            excelFile.Worksheets[0].Cells["E8"].Style.WrapText = true;
            if ( s_DPH ) {
                excelFile.Worksheets[0].Cells["E9"].Value = "[s DPH]";
            }
            else {
                excelFile.Worksheets[0].Cells["E9"].Value = "[bez DPH]";
            }
            excelFile.Worksheets[0].Cells["E9"].Style.HorizontalAlignment = GemBox.Spreadsheet.HorizontalAlignmentStyle.Center;
            excelFile.Worksheets[0].Cells["E9"].Style.Font.Weight = ExcelFont.BoldWeight;
            excelFile.Worksheets[0].Cells["E9"].Style.WrapText = true;
            // Valuation columns start at column 6 (F), right after the fixed columns A to E.
            int pismeno = 6;
            foreach ( string nazev in nazvy ) {
                // The fallback column keeps its plain caption. Underscore columns get their
                // caption appended, so a column "_A" is headed "Valorizace_A".
                if ( nazev == "Valorizace" ) {
                    excelFile.Worksheets[0].Cells[vratPismeno( pismeno ) + "8"].Value = "Valorizace";
                }
                else {
                    excelFile.Worksheets[0].Cells[vratPismeno( pismeno ) + "8"].Value = "Valorizace" + nazev;
                }
                if ( s_DPH ) {
                    excelFile.Worksheets[0].Cells[vratPismeno( pismeno ) + "9"].Value = "[s DPH]";
                }
                else {
                    excelFile.Worksheets[0].Cells[vratPismeno( pismeno ) + "9"].Value = "[bez DPH]";
                }
                excelFile.Worksheets[0].Cells[vratPismeno( pismeno ) + "8"].Style.HorizontalAlignment = GemBox.Spreadsheet.HorizontalAlignmentStyle.Center;
                excelFile.Worksheets[0].Cells[vratPismeno( pismeno ) + "9"].Style.HorizontalAlignment = GemBox.Spreadsheet.HorizontalAlignmentStyle.Center;
                excelFile.Worksheets[0].Cells[vratPismeno( pismeno ) + "8"].Style.Font.Weight = ExcelFont.BoldWeight;
                excelFile.Worksheets[0].Cells[vratPismeno( pismeno ) + "9"].Style.Font.Weight = ExcelFont.BoldWeight;
                excelFile.Worksheets[0].Cells[vratPismeno( pismeno ) + "8"].Style.WrapText = true;
                excelFile.Worksheets[0].Cells[vratPismeno( pismeno ) + "9"].Style.WrapText = true;
                pismeno++;
            }
            // After the loop, pismeno points at the valuation-total column (6 + count). After the
            // increment below it points at the price-after-valuation column, which equals Poc_Col.
            // The subtotal and total loops later run up to this column.
            excelFile.Worksheets[0].Cells[vratPismeno( pismeno ) + "8"].Value = "Valorizace celkem";
            if ( s_DPH ) {
                excelFile.Worksheets[0].Cells[vratPismeno( pismeno ) + "9"].Value = "[s DPH]";
            }
            else {
                excelFile.Worksheets[0].Cells[vratPismeno( pismeno ) + "9"].Value = "[bez DPH]";
            }
            excelFile.Worksheets[0].Cells[vratPismeno( pismeno ) + "8"].Style.HorizontalAlignment = GemBox.Spreadsheet.HorizontalAlignmentStyle.Center;
            excelFile.Worksheets[0].Cells[vratPismeno( pismeno ) + "9"].Style.HorizontalAlignment = GemBox.Spreadsheet.HorizontalAlignmentStyle.Center;
            excelFile.Worksheets[0].Cells[vratPismeno( pismeno ) + "8"].Style.Font.Weight = ExcelFont.BoldWeight;
            excelFile.Worksheets[0].Cells[vratPismeno( pismeno ) + "9"].Style.Font.Weight = ExcelFont.BoldWeight;
            excelFile.Worksheets[0].Cells[vratPismeno( pismeno ) + "8"].Style.WrapText = true;
            excelFile.Worksheets[0].Cells[vratPismeno( pismeno ) + "9"].Style.WrapText = true;
            pismeno++;
            excelFile.Worksheets[0].Cells[vratPismeno( pismeno ) + "8"].Value = "Celková cena po valorizaci";
            if ( s_DPH ) {
                excelFile.Worksheets[0].Cells[vratPismeno( pismeno ) + "9"].Value = "[s DPH]";
            }
            else {
                excelFile.Worksheets[0].Cells[vratPismeno( pismeno ) + "9"].Value = "[bez DPH]";
            }
            excelFile.Worksheets[0].Cells[vratPismeno( pismeno ) + "8"].Style.HorizontalAlignment = GemBox.Spreadsheet.HorizontalAlignmentStyle.Center;
            excelFile.Worksheets[0].Cells[vratPismeno( pismeno ) + "9"].Style.HorizontalAlignment = GemBox.Spreadsheet.HorizontalAlignmentStyle.Center;
            excelFile.Worksheets[0].Cells[vratPismeno( pismeno ) + "8"].Style.Font.Weight = ExcelFont.BoldWeight;
            excelFile.Worksheets[0].Cells[vratPismeno( pismeno ) + "9"].Style.Font.Weight = ExcelFont.BoldWeight;
            excelFile.Worksheets[0].Cells[vratPismeno( pismeno ) + "8"].Style.WrapText = true;
            excelFile.Worksheets[0].Cells[vratPismeno( pismeno ) + "9"].Style.WrapText = true;
            #endregion -- hlavička --

            #region -- Samotné vypisování položek --

            // "xxxxx" means no series has been seen yet. zacatek is the first object row of the
            // current series, and radkyKresleni collects subtotal row numbers for the grand total.
            string rada = "xxxxx";
            int zacatek = 0;
            ArrayList radkyKresleni = new ArrayList();
            // The sentinel row with rada "9999" forces one more change of series after the last
            // real one, so the last subtotal gets written. This relies on the sentinel sorting
            // after every real rada value. It is never printed, because the loop breaks on it.
            if ( TriditObj ) {
                System.Data.DataRow mojeNovy = ds.Tables["Vypocet"].NewRow();
                mojeNovy["rada"] = "9999";
                ds.Tables["Vypocet"].Rows.Add( mojeNovy );
            }
            // Sorting by rada keeps the objects of one series in consecutive rows. Without
            // grouping, the sort still sets the output order.
            foreach ( System.Data.DataRow r in ds.Tables["Vypocet"].Select( "", "rada ASC" ) ) {
                if ( TriditObj ) {
                    string aktualniRada = r["rada"].ToString();
                    // First row seen: write the heading of its series in column A and start that
                    // series on the next row.
                    if ( rada != aktualniRada && rada == "xxxxx" ) {
                        // Series "99" is labelled as unassigned instead of by its number, both in
                        // headings and in subtotal labels.
                        if ( aktualniRada == "99" ) {
                            excelFile.Worksheets[0].Cells["A" + Poc_Radek.ToString()].Value = "Objektová řada nezařazeno";
                        }
                        else {
                            excelFile.Worksheets[0].Cells["A" + Poc_Radek.ToString()].Value = "Objektová řada " + aktualniRada.ToString() + ".";
                        }
                        excelFile.Worksheets[0].Cells["A" + Poc_Radek.ToString()].Style.Font.Weight = ExcelFont.BoldWeight;
                        zacatek = Poc_Radek + 1;
                        Poc_Radek++;
                    }
                    else if ( rada != aktualniRada && rada != "xxxxx" ) {
                        if ( rada == "99" ) {
                            excelFile.Worksheets[0].Cells["B" + Poc_Radek.ToString()].Value = "Objektová řada nezařazeno";
                        }
                        else {
                            excelFile.Worksheets[0].Cells["B" + Poc_Radek.ToString()].Value = "Objektová řada " + rada.ToString() + ". celkem:";
                        }
                        excelFile.Worksheets[0].Cells["B" + Poc_Radek.ToString()].Style.HorizontalAlignment = GemBox.Spreadsheet.HorizontalAlignmentStyle.Right;
                        excelFile.Worksheets[0].Cells["B" + Poc_Radek.ToString()].Style.Font.Weight = ExcelFont.BoldWeight;
                        // Subtotals cover column C (3) through the last column. For example, with
                        // a heading at row 11 and objects at rows 12 to 14, row 15 gets
                        // =SUM(C12:C14), and likewise for each later column.
                        for ( int pismenoSloupce = 3; pismenoSloupce < pismeno + 1; pismenoSloupce++ ) {
                            excelFile.Worksheets[0].Cells[vratPismeno( pismenoSloupce ) + Poc_Radek.ToString()].Formula = "=SUM(" + vratPismeno( pismenoSloupce ) + zacatek.ToString() + ":" + vratPismeno( pismenoSloupce ) + ( Poc_Radek - 1 ).ToString() + ")";
                            excelFile.Worksheets[0].Cells[vratPismeno( pismenoSloupce ) + Poc_Radek.ToString()].Style.Font.Weight = ExcelFont.BoldWeight;
                            excelFile.Worksheets[0].Cells[vratPismeno( pismenoSloupce ) + Poc_Radek.ToString()].Style.NumberFormat = "### ### ### ##0.00";
                        }
                        // Recorded so the grand total can add up subtotal rows only. A bottom
                        // border then separates each series.
                        radkyKresleni.Add( Poc_Radek );
                        excelFile.Worksheets[0].Cells.GetSubrange( "A" + Poc_Radek.ToString(), vratPismeno( Poc_Col ) + Poc_Radek.ToString() ).SetBorders( GemBox.Spreadsheet.MultipleBorders.Bottom, System.Drawing.Color.Black, GemBox.Spreadsheet.LineStyle.Medium );
                        Poc_Radek++;
                        // Sentinel reached: every real series is closed, so the loop ends here and
                        // the sentinel is never written as an object row.
                        if ( aktualniRada == "9999" ) {
                            break;
                        }
                        if ( aktualniRada == "99" ) {
                            excelFile.Worksheets[0].Cells["A" + Poc_Radek.ToString()].Value = "Objektová řada nezařazeno";
                        }
                        else {
                            excelFile.Worksheets[0].Cells["A" + Poc_Radek.ToString()].Value = "Objektová řada " + aktualniRada.ToString() + ".";
                        }
                        excelFile.Worksheets[0].Cells["A" + Poc_Radek.ToString()].Style.Font.Weight = ExcelFont.BoldWeight;
                        zacatek = Poc_Radek + 1;
                        Poc_Radek++;
                    }
                    // Remembered so the next row can be compared against the series just handled.
                    rada = aktualniRada;
                }
                // Object row: the fixed columns copy VAT-dependent source values. The number
                // format groups thousands with spaces and shows two decimals.
                excelFile.Worksheets[0].Cells["A" + Poc_Radek.ToString()].Value = r["ZNACKA_objektu"];
                excelFile.Worksheets[0].Cells["B" + Poc_Radek.ToString()].Value = r["NAZEV_objektu"];
                if ( s_DPH ) {
                    excelFile.Worksheets[0].Cells["C" + Poc_Radek.ToString()].Value = r["nabidkova_cena_DPH"];
                }
                else {
                    excelFile.Worksheets[0].Cells["C" + Poc_Radek.ToString()].Value = r["nabidkova_cena"];
                }
                excelFile.Worksheets[0].Cells["C" + Poc_Radek.ToString()].Style.NumberFormat = "### ### ### ##0.00";
                if ( s_DPH ) {
                    excelFile.Worksheets[0].Cells["D" + Poc_Radek.ToString()].Value = r["dodatky_DPH"];
                }
                else {
                    excelFile.Worksheets[0].Cells["D" + Poc_Radek.ToString()].Value = r["dodatky"];
                }
                excelFile.Worksheets[0].Cells["D" + Poc_Radek.ToString()].Style.NumberFormat = "### ### ### ##0.00";
                if ( s_DPH ) {
                    excelFile.Worksheets[0].Cells["E" + Poc_Radek.ToString()].Value = r["celkova_cena_DPH"];
                }
                else {
                    excelFile.Worksheets[0].Cells["E" + Poc_Radek.ToString()].Value = r["celkova_cena"];
                }
                excelFile.Worksheets[0].Cells["E" + Poc_Radek.ToString()].Style.NumberFormat = "### ### ### ##0.00";
                // Collects the letter of each valuation column written for this row, to build the
                // row's valuation-total formula.
                System.Collections.ArrayList poleValorizaci = new System.Collections.ArrayList();
                // Reset for each row, because the header loop and the previous row left pismeno
                // past the last column.
                pismeno = 6;
                if ( nazvy.Count > 0 ) {
                    foreach ( string nazev in nazvy ) {
                        poleValorizaci.Add( vratPismeno( pismeno ) );
                        excelFile.Worksheets[0].Cells[vratPismeno( pismeno ) + Poc_Radek.ToString()].Value = r[nazev];
                        excelFile.Worksheets[0].Cells[vratPismeno( pismeno ) + Poc_Radek.ToString()].Style.NumberFormat = "### ### ### ##0.00";
                        excelFile.Worksheets[0].Columns[( pismeno - 1 )].Width = 18 * 256;
                        pismeno++;
                    }
                }
                // The valuation total is a formula, not a stored value. For row 12 with valuation
                // columns F and G it becomes "=+F12+G12".
                string formulace;
                formulace = "=";
                foreach ( string pismenko in poleValorizaci ) {
                    formulace += "+" + pismenko + Poc_Radek.ToString();
                }
                excelFile.Worksheets[0].Cells[vratPismeno( pismeno ) + Poc_Radek.ToString()].Formula = formulace;
                excelFile.Worksheets[0].Cells[vratPismeno( pismeno ) + Poc_Radek.ToString()].Style.NumberFormat = "### ### ### ##0.00";
                excelFile.Worksheets[0].Columns[( pismeno - 1 )].Width = 18 * 256;
                pismeno++;
                // The price after valuation is copied from the source. It is not computed from the
                // cells to its left.
                if ( s_DPH ) {
                    excelFile.Worksheets[0].Cells[vratPismeno( pismeno ) + Poc_Radek.ToString()].Value = r["celkova_cena_po_val_DPH"];
                }
                else {
                    excelFile.Worksheets[0].Cells[vratPismeno( pismeno ) + Poc_Radek.ToString()].Value = r["celkova_cena_po_val"];
                }
                excelFile.Worksheets[0].Cells[vratPismeno( pismeno ) + Poc_Radek.ToString()].Style.NumberFormat = "### ### ### ##0.00";
                excelFile.Worksheets[0].Columns[( pismeno - 1 )].Width = 24 * 256;
                // Moves to the next free row. After the loop, Poc_Radek - 1 is the last written
                // row, an object or the final subtotal.
                Poc_Radek++;
            }
            // Draws a box around the header rows 8 to 10 and another around rows 11 to the last
            // written row. Each column from B to the one before the last gets a right border from
            // row 8 down.
            excelFile.Worksheets[0].Cells.GetSubrange( "A8", vratPismeno( Poc_Col ) + "10" ).SetBorders( GemBox.Spreadsheet.MultipleBorders.Outside, System.Drawing.Color.Black, GemBox.Spreadsheet.LineStyle.Medium );
            excelFile.Worksheets[0].Cells.GetSubrange( "A11", vratPismeno( Poc_Col ) + ( Poc_Radek - 1 ).ToString() ).SetBorders( GemBox.Spreadsheet.MultipleBorders.Outside, System.Drawing.Color.Black, GemBox.Spreadsheet.LineStyle.Medium );
            for ( int p = 2; p < Poc_Col; p++ ) {
                excelFile.Worksheets[0].Cells.GetSubrange( vratPismeno( p ) + "8", vratPismeno( p ) + ( Poc_Radek - 1 ).ToString() ).SetBorders( GemBox.Spreadsheet.MultipleBorders.Right, System.Drawing.Color.Black, GemBox.Spreadsheet.LineStyle.Medium );
            }
            // With grouping, the grand total adds only the subtotal rows, e.g. "=+C15+C20". A SUM
            // over the whole range would also include the subtotals and so count every object
            // twice.
            if ( TriditObj && radkyKresleni.Count > 0 ) {
                excelFile.Worksheets[0].Cells["B" + Poc_Radek.ToString()].Value = "Celkem:";
                excelFile.Worksheets[0].Cells["B" + Poc_Radek.ToString()].Style.HorizontalAlignment = GemBox.Spreadsheet.HorizontalAlignmentStyle.Right;
                excelFile.Worksheets[0].Cells["B" + Poc_Radek.ToString()].Style.Font.Weight = ExcelFont.BoldWeight;
                for ( int pismenoSloupce = 3; pismenoSloupce < pismeno + 1; pismenoSloupce++ ) {
                    string pismenko = vratPismeno( pismenoSloupce );
                    string formulace = "=";
                    foreach ( int radek in radkyKresleni ) {
                        formulace += "+" + pismenko + radek.ToString();
                    }
                    excelFile.Worksheets[0].Cells[vratPismeno( pismenoSloupce ) + Poc_Radek.ToString()].Formula = formulace;
                    excelFile.Worksheets[0].Cells[vratPismeno( pismenoSloupce ) + Poc_Radek.ToString()].Style.Font.Weight = ExcelFont.BoldWeight;
                    excelFile.Worksheets[0].Cells[vratPismeno( pismenoSloupce ) + Poc_Radek.ToString()].Style.NumberFormat = "### ### ### ##0.00";
                    excelFile.Worksheets[0].Cells[vratPismeno( pismenoSloupce ) + Poc_Radek.ToString()].SetBorders( GemBox.Spreadsheet.MultipleBorders.Outside, System.Drawing.Color.Black, GemBox.Spreadsheet.LineStyle.Medium );
                }
                excelFile.Worksheets[0].Cells.GetSubrange( "A" + Poc_Radek.ToString(), vratPismeno( pismeno ) + Poc_Radek.ToString() ).SetBorders( GemBox.Spreadsheet.MultipleBorders.Outside, System.Drawing.Color.Black, GemBox.Spreadsheet.LineStyle.Medium );
            }
            else {
                // Without grouping there are no subtotal rows, so each column's total is one SUM
                // from row 11 down to the last object row, e.g. =SUM(C11:C14).
                excelFile.Worksheets[0].Cells["B" + Poc_Radek.ToString()].Value = "Celkem:";
                excelFile.Worksheets[0].Cells["B" + Poc_Radek.ToString()].Style.HorizontalAlignment = GemBox.Spreadsheet.HorizontalAlignmentStyle.Right;
                excelFile.Worksheets[0].Cells["B" + Poc_Radek.ToString()].Style.Font.Weight = ExcelFont.BoldWeight;
                for ( int pismenoSloupce = 3; pismenoSloupce < pismeno + 1; pismenoSloupce++ ) {
                    excelFile.Worksheets[0].Cells[vratPismeno( pismenoSloupce ) + Poc_Radek.ToString()].Formula = "=SUM(" + vratPismeno( pismenoSloupce ) + "11:" + vratPismeno( pismenoSloupce ) + ( Poc_Radek - 1 ).ToString() + ")";
                    excelFile.Worksheets[0].Cells[vratPismeno( pismenoSloupce ) + Poc_Radek.ToString()].Style.Font.Weight = ExcelFont.BoldWeight;
                    excelFile.Worksheets[0].Cells[vratPismeno( pismenoSloupce ) + Poc_Radek.ToString()].Style.NumberFormat = "### ### ### ##0.00";
                    excelFile.Worksheets[0].Cells[vratPismeno( pismenoSloupce ) + Poc_Radek.ToString()].SetBorders( GemBox.Spreadsheet.MultipleBorders.Outside, System.Drawing.Color.Black, GemBox.Spreadsheet.LineStyle.Medium );
                }
                excelFile.Worksheets[0].Cells.GetSubrange( "A" + Poc_Radek.ToString(), vratPismeno( pismeno ) + Poc_Radek.ToString() ).SetBorders( GemBox.Spreadsheet.MultipleBorders.Outside, System.Drawing.Color.Black, GemBox.Spreadsheet.LineStyle.Medium );
            }
            #endregion -- Samotné vypisování položek --

            // Any save error, such as a locked file or a bad path, is caught and only reported in
            // a message box. The exception itself is discarded and the method returns normally.
            try {
                excelFile.SaveXlsx( path );
                System.Windows.Forms.MessageBox.Show( StringResource.GetString( "strExportUlozenNewLine" ) + path, "Aspe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk );
            }
            catch {
                System.Windows.Forms.MessageBox.Show( StringResource.GetString( "strDataSeNepodariloUlozit" ), "Aspe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop );
            }
            
        }
        #endregion -- ExportValuationSheet -----------------------------------------------------------------------------
    }
}
