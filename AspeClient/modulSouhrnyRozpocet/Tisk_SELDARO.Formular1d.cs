/*
 * Builds the Excel sheet for this form in an `excel` instance that is already open. If the "chyby"
 * table has rows, it first shows them in a modal dialog. It then adds two cell styles, fills a
 * framed header block in rows 3 to 6 (build name and number, investor name and ICO from the
 * top-level unit), and writes one sheet row per row of the first table, starting at row 8. Amounts
 * come from every table but the last, matched by row position and placed in column 9 onward.
 * Column headings and borders for those amount columns are drawn last.
 */
using System.Collections;
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Reflection;
using Excel = Microsoft.Office.Interop.Excel;


namespace AspeClient.modulSouhrnyRozpocet
{
    /// <summary>
    /// Vystup strukturovaneho propoctu prostrednictvim tiskove sestavy AspeTisk a importem dat do spreadsheetu
    /// </summary>
    public partial class Tisk_SELDARO
    {
        private void Nacti_frm1d()
        {

            //Excel a jeho zobrazeni
            //-------------------------------------------------------------------
            if (Pro_Zobrazeni.Tables["chyby"].Rows.Count != 0)
            {
                // Errors collected while the data was prepared are shown before the sheet is
                // built, and the dialog blocks until it is closed.
                using (chyby frm = new chyby(Pro_Zobrazeni.Tables["chyby"], StringResource.GetString("strChybyPriVytvaraniSestavy")))
                {
                    frm.ShowDialog();
                    frm.Dispose();
                }
            }

            //odkaz na nezadanou nepovlnou hodnotu
            //-------------------------------------------------------------------
            object missValue = System.Reflection.Missing.Value;
            //pocet radku pro zobrazeni od 2 radku
            //-------------------------------------------------------------------
            int pocet = Pro_Zobrazeni.Tables[0].Rows.Count + 1;

            //definice stylu
            //-------------------------------------------------------------------
            //seznam
            Excel.Style list = excel.Workbooks[1].Styles.Add("list", missValue);
            // Excel expects colours as a BGR integer, so the .NET colour is packed with blue in
            // the high byte and red in the low byte. Black gives 0; yellow (R=255, G=255, B=0)
            // gives 0x00FFFF = 65535.
            list.Font.Color = System.Drawing.Color.Black.B << 16 | System.Drawing.Color.Black.G << 8 | System.Drawing.Color.Black.R;
            // FontStyle.Regular has the value 0 and FontStyle.Bold has the value 1, so the list
            // style is not bold and the hlavni style is bold.
            list.Font.Bold = System.Drawing.FontStyle.Regular;
            list.Font.Size = 8;
            list.HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;

            //hlavni cislo na strance
            Excel.Style hlavni = excel.Workbooks[1].Styles.Add("hlavni", missValue);
            hlavni.Font.Color = System.Drawing.Color.Black.B << 16 | System.Drawing.Color.Black.G << 8 | System.Drawing.Color.Black.R;
            hlavni.Font.Bold = System.Drawing.FontStyle.Bold;
            hlavni.Font.Size = 10;
            hlavni.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;

            //cislo, ktery se zacina od o radku nize proto, aby se dal zobrazit seznam prvku u kolon
            int rada = 8;
            // `r` is the sheet row of the current data row. It advances once per row of the first
            // table, while `rada` stays fixed at the first data row.
            int r = rada;

            // Row 1, column 10 holds the form title, while the "list" style covers columns 1 to 8
            // of that row.
            excel.Cells[1, 10] = Nazev_formularu;
            excel.get_Range(excel.Cells[1, 1], excel.Cells[1, 8]).Style = excel.Workbooks[1].Styles["list"];


            //Tisk hlavicky
            //-------------------------------------------------------------------
            ArrayList sablony = modulSRControl.AktualniModulSR.VratNazevStavbyArray(_hlavni._kodVarianty);

            // The list is read by position: index 1 is the build name and index 0 is its number,
            // so it needs at least two items.
            string nazev_stavby = sablony[1].ToString().Trim();
            string cislo_stavby = sablony[0].ToString().Trim();


            // Row 3 is the top header row: the costs caption is in column 3, the CU label in
            // column 7 and the year value in column 9.
            excel.get_Range(excel.Cells[3, 1], excel.Cells[3, 9]).Style = excel.Workbooks[1].Styles["hlavni"];


            //A:F
            excel.Cells[3, 3] = StringResource.GetString("strNakladyStavby");
            // Each label or value cell group in rows 3 to 6 gets its own thin outline. The thick
            // frame at the end of the header block then covers the outer edge.
            excel.get_Range(excel.Cells[3, 1], excel.Cells[3, 6]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, Color.Yellow.B << 16 | Color.Yellow.G << 8 | Color.Yellow.R);

            excel.get_Range(excel.Cells[3, 8], excel.Cells[3, 9]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, Color.Yellow.B << 16 | Color.Yellow.G << 8 | Color.Yellow.R);

            //první radek
            excel.Cells[4, 1] = StringResource.GetString("strNazevStavby");
            excel.get_Range(excel.Cells[4, 1], excel.Cells[4, 2]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, Color.Yellow.B << 16 | Color.Yellow.G << 8 | Color.Yellow.R);

            //druhý radek
            excel.Cells[5, 1] = StringResource.GetString("strInvestor");
            excel.get_Range(excel.Cells[5, 1], excel.Cells[5, 2]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, Color.Yellow.B << 16 | Color.Yellow.G << 8 | Color.Yellow.R);

            //tretí radek 
            excel.Cells[6, 1] = StringResource.GetString("strKraj");
            excel.get_Range(excel.Cells[6, 1], excel.Cells[6, 2]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, Color.Yellow.B << 16 | Color.Yellow.G << 8 | Color.Yellow.R);

            //cislo stavby
            excel.Cells[4, 7] = StringResource.GetString("strCisloStavby");
            // This range is kept in a variable so the same single cell can be outlined and then
            // auto-fitted.
            Excel.Range cs_range = excel.get_Range(excel.Cells[4, 7], excel.Cells[4, 7]);
            cs_range.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, Color.Yellow.B << 16 | Color.Yellow.G << 8 | Color.Yellow.R);
            // Only column 7 is auto-fitted, to the width of the build-number label placed there.
            cs_range.Columns.AutoFit();
            //cislo ico
            excel.Cells[5, 7] = StringResource.GetString("strICO");
            excel.get_Range(excel.Cells[5, 7], excel.Cells[5, 7]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, Color.Yellow.B << 16 | Color.Yellow.G << 8 | Color.Yellow.R);
            //kategorie drahy
            excel.Cells[6, 6] = StringResource.GetString("strKategorieDrahy");
            excel.get_Range(excel.Cells[6, 6], excel.Cells[6, 7]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, Color.Yellow.B << 16 | Color.Yellow.G << 8 | Color.Yellow.R);

			//CU rozpoctu
			excel.Cells[3, 7] = StringResource.GetString("strCU");

			//nazev stavby
            excel.Cells[4, 3] = nazev_stavby;
            // These are empty thin frames around the value areas next to each label. The values
            // are written after the database lookup below.
            excel.get_Range(excel.Cells[4, 3], excel.Cells[4, 6]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, Color.Yellow.B << 16 | Color.Yellow.G << 8 | Color.Yellow.R);
            excel.get_Range(excel.Cells[5, 3], excel.Cells[5, 6]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, Color.Yellow.B << 16 | Color.Yellow.G << 8 | Color.Yellow.R);
            excel.get_Range(excel.Cells[6, 3], excel.Cells[6, 6]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, Color.Yellow.B << 16 | Color.Yellow.G << 8 | Color.Yellow.R);
            excel.get_Range(excel.Cells[4, 8], excel.Cells[4, 9]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, Color.Yellow.B << 16 | Color.Yellow.G << 8 | Color.Yellow.R);
            excel.get_Range(excel.Cells[5, 8], excel.Cells[5, 9]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, Color.Yellow.B << 16 | Color.Yellow.G << 8 | Color.Yellow.R);
            excel.get_Range(excel.Cells[6, 8], excel.Cells[6, 9]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, Color.Yellow.B << 16 | Color.Yellow.G << 8 | Color.Yellow.R);

            string nazev = string.Empty;
            string ico = string.Empty;

            // The investor is the unit with no parent (k_predch is null). Only the first returned
            // row is used, and an empty result makes Rows[0] throw.
            DataSet ds1 = _hlavni.ivar.ProvedPrikazVracejiciData("select nazev, ico from c_utvary where k_predch is null");
            nazev = ds1.Tables[0].Rows[0]["nazev"].ToString();
            ico = ds1.Tables[0].Rows[0]["ico"].ToString();

            //nazev investora
            excel.Cells[5, 3] = nazev;
            //ico investora
            excel.Cells[5, 9] = ico;
            //cislo stavby
            excel.Cells[4, 9] = cislo_stavby;
            //CU strukturovaneho rozpoctu
            excel.Cells[3, 9] = Akt_rok;

			// This is drawn after the thin cell frames, so the outer edge of rows 3 to 6, columns
			// 1 to 9, ends up thick.
			excel.get_Range(excel.Cells[3, 1], excel.Cells[6, 9]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, Color.Yellow.B << 16 | Color.Yellow.G << 8 | Color.Yellow.R);
            //udelani tabulky dle poctu radek
            excel.get_Range(excel.Cells[rada, 1], excel.Cells[pocet + rada, 8]).Style = excel.Workbooks[1].Styles["list"];

            // The data area runs from row `rada` to `pocet + rada - 2`, which is one sheet row per
            // data row. For example, 5 rows give pocet = 6 and a last row of 6 + 8 - 2 = 12, so
            // rows 8 to 12 are used.
            excel.get_Range(excel.Cells[rada, 2], excel.Cells[pocet + rada - 2, 2]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, Color.Yellow.B << 16 | Color.Yellow.G << 8 | Color.Yellow.R);
            excel.get_Range(excel.Cells[rada, 3], excel.Cells[pocet + rada - 2, 8]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, Color.Yellow.B << 16 | Color.Yellow.G << 8 | Color.Yellow.R);

			// Column 2, the znacka column, gets thin lines between its cells and a medium outline.
			Excel.Range RZonecko = excel.get_Range(excel.Cells[rada, 2], excel.Cells[pocet + rada - 2, 2]);
            RZonecko.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
            RZonecko.Cells.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, Color.Yellow.B << 16 | Color.Yellow.G << 8 | Color.Yellow.R);

			// `test1` holds the level of the previous row. Starting it at 1 makes the first row
			// act as if it follows a group row.
			int test1 = 1;
            int k = 0;

            //zobrazeni dat ve strance
            foreach (DataRow polozka_strom in Pro_Zobrazeni.Tables[0].Rows)
            {
                int test;
                // A row without znacka is a group row (level 1, name in column 1). A row with
                // znacka is an item (level 2, znacka in column 2 and name in column 3).
                if (polozka_strom["znacka"] == DBNull.Value)
                {
                    test = 1;
                }
                else
                {
                    test = 2;
                }

                // A step from a group row to an item row writes the "strZToho" caption in column 1
                // of the first item. For example, the levels 1, 2, 2, 1, 2 put the caption on the
                // 2nd and 5th rows.
                if (test1 < test)
                {
                    excel.Cells[r, 1] = StringResource.GetString("strZToho");
                }
                if (polozka_strom["znacka"] != DBNull.Value)
                {
                    //znacka
                    excel.Cells[r, test] = polozka_strom["znacka"];

                    //nazev
                    excel.Cells[r, test + 1] = polozka_strom["nazev"];
                    // The name cell of an item spans columns 3 to 8, so that span is outlined as
                    // one block.
                    excel.get_Range(excel.Cells[r, 3], excel.Cells[r, 8]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, Color.Yellow.B << 16 | Color.Yellow.G << 8 | Color.Yellow.R);
                }
                else
                {
                    //nazev
                    excel.Cells[r, 1] = polozka_strom["nazev"];
                    // For a group row, the inner lines across columns 1 to 8 are cleared and the
                    // row gets a medium outline, so it reads as one band.
                    Excel.Range RZeseda = excel.get_Range(excel.Cells[r, 1], excel.Cells[r, 8]);
                    RZeseda.Borders.LineStyle = Excel.XlLineStyle.xlLineStyleNone;
                    RZeseda.Cells.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, Color.Yellow.B << 16 | Color.Yellow.G << 8 | Color.Yellow.R);

                }

                // Table i supplies column 9 + i, and the last table in the set is not read. Row
                // `k` of each table must match row `k` of the first table, so every table needs at
                // least as many rows as the first one.
                for (int i = 0; i < Pro_Zobrazeni.Tables.Count - 1; i++)
                {
                    excel.Cells[r, 9 + i] = Pro_Zobrazeni.Tables[i].Rows[k]["castka"];
                }
                r++;
                k++;

                test1 = test;
            }

            // Column 9 (the first amount column) gets width 12, and column 8 is narrowed to a
            // width of 2.
            excel.get_Range(excel.Cells[1, 9], excel.Cells[pocet + rada - 2, 9]).Columns.ColumnWidth = 12;
            excel.get_Range(excel.Cells[1, 8], excel.Cells[pocet + rada - 2, 8]).Columns.ColumnWidth = 2;
            excel.get_Range(excel.Cells[rada, 2], excel.Cells[pocet + rada - 2, 8]).BorderAround(Excel.XlLineStyle.xlContinuous,Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, Color.Yellow.B << 16 | Color.Yellow.G << 8 | Color.Yellow.R);
            // The first amount column gets thin lines between its cells and a medium outline.
            Excel.Range RMeziver = excel.get_Range(excel.Cells[rada, 9], excel.Cells[pocet + rada - 2, 9]);
            RMeziver.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
            RMeziver.Borders.Weight = Excel.XlBorderWeight.xlThin;
            RMeziver.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, Color.Yellow.B << 16 | Color.Yellow.G << 8 | Color.Yellow.R);

            // This outlines the whole data area, columns 1 to 9. The thick outline applied next
            // sets the final edge weight.
            excel.get_Range(excel.Cells[rada, 1], excel.Cells[pocet + rada - 2, 9]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, Color.Yellow.B << 16 | Color.Yellow.G << 8 | Color.Yellow.R);
            excel.get_Range(excel.Cells[rada, 1], excel.Cells[pocet + rada - 2, 9]).BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, Color.Yellow.B << 16 | Color.Yellow.G << 8 | Color.Yellow.R);



			//Nadpisy sloupcu pro hodnoty
			Excel.Range ME = excel.get_Range(excel.Cells[7, 9], excel.Cells[7, 9]);
            // Column 9 has its heading in row 7. Columns from 10 on have their headings in row 3,
            // as set in the loop below.
            excel.Cells[7, 9] = StringResource.GetString("strNakladyVTis");
            ME.Font.Size = 8;
			ME.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, Color.Yellow.B << 16 | Color.Yellow.G << 8 | Color.Yellow.R);

            // This starts at 1 because table 0's column 9 is already headed. It stops before the
            // last table, matching the tables that were written as amount columns.
            for (int i = 1; i < Pro_Zobrazeni.Tables.Count - 1; i++)
            {
                excel.Cells[3, 9 + i] = Pro_Zobrazeni.Tables[i].TableName;
                // The heading block of each extra column spans rows 3 to 7 and is framed thick, in
                // bold size 10.
                Excel.Range MEG = excel.get_Range(excel.Cells[3, 9 + i], excel.Cells[7, 9 + i]);
                MEG.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, Color.Yellow.B << 16 | Color.Yellow.G << 8 | Color.Yellow.R);
                MEG.Font.Bold = true;
                MEG.Font.Size = 10;

                // The data cells of each extra column (from row 8 to the last data row) get a thin
                // grid and a thick outline, like column 9.
                Excel.Range range =(excel.get_Range(excel.Cells[8, 9 + i], excel.Cells[pocet + rada - 2, 9 + i]));
                range.Cells.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                range.Cells.Borders.Weight = Excel.XlBorderWeight.xlThin;
                range.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, Color.Yellow.B << 16 | Color.Yellow.G << 8 | Color.Yellow.R);
            }
            Excel.Range razba = excel.get_Range(excel.Cells[7, 1], excel.Cells[7, 8]);


            // Row 7, columns 1 to 8, is the heading above the description part of the table,
            // framed to match the value column headings.
            excel.Cells[7, 1] = StringResource.GetString("strRealizaceStavby");
            razba.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, Excel.XlColorIndex.xlColorIndexAutomatic, Color.Yellow.B << 16 | Color.Yellow.G << 8 | Color.Yellow.R);
            excel.get_Range(excel.Cells[7, 1], excel.Cells[pocet + 6, 9]).get_Resize(12,10);
		}
	}
}
