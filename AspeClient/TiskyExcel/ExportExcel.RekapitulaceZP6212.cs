/*
 * Builds a spreadsheet with Aspose.Cells that recapitulates survey protocols per building object,
 * saves it in the format chosen in a file dialog, and opens it. The DataSet must carry a Parametry
 * row with the report class name and display switches, and ZP_a_Objekty rows. Row 0 of Zakazka,
 * Firma, Varianta and the two Podpisy tables is read where a switch or section needs it.
 * ZP_a_Objekty rows are sorted by object mark; the first loop pass also writes the title block and
 * column captions, and every pass appends one data row. A running row counter carries the position
 * from header to data, totals and signature blocks, so those sections must stay in that order.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Diagnostics;
using Aspose.Cells;
using C1.Win.C1FlexGrid;
using AspeClient.Tools;
using System.Drawing;
using AspeShared.Dodatky;
using AspeServer;
using GemBox.Spreadsheet;
using System.IO;
using QuareNia.modulAldemex;
using AspeClient.modulAspe;

using Excel = Microsoft.Office.Interop.Excel;

namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {

        #region 6212

        /// <summary>
        /// Takes the prepared report data; for null input or data not meant for this report it only
        /// shows a message box. Otherwise the user picks a target path and format, and the method
        /// lays out the sheet: heading at the top, one row per object, a totals row and two
        /// signature blocks below. Nothing is saved when the dialog is not confirmed or the
        /// returned path is empty.
        /// </summary>
        public void ExportRecapitulation(DataSet ds)
        {
            // Null data stops here with an informational message, before any of the table lookups
            // below.
            if (ds == null)
            {
                MessageBox.Show(Resource.VratString("resource_PS", "strSouborPrazdny"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
                return;
            }
            // The export runs only when ZP_a_Objekty exists and has at least one row and the first
            // Parametry row names this recapitulation report class; every other case goes to the
            // error message in the else branch. Parametry is indexed without a check, so callers
            // must supply it whenever ZP_a_Objekty has rows.
            if ((ds != null)
                && (ds.Tables.Count > 0)
                && (ds.Tables["ZP_a_Objekty"] != null)
                && (ds.Tables["ZP_a_Objekty"].Rows.Count > 0)
                && (ds.Tables["Parametry"].Rows[0]["Trida_sestavy"].ToString() == "AspeClient.CostRecapReport")
                )
            {
                // klic holds the chosen output path; it stays empty unless the dialog returns OK,
                // and the save step at the end is skipped while it is empty.
                string klic = "";
                frmTiskyExcel_ASPOSE frm = new frmTiskyExcel_ASPOSE();
                // FilterIndex is preset to 2, the value the save switch below maps to xlsx; after
                // OK it is read back as the user's chosen format.
                frm.FilterIndex = 2;
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    klic = frm.Path;
                    Int32 IndexFormat = frm.FilterIndex;

                    // aspose objekty a nastaveni
                    Workbook book = new Workbook();
                    // All content goes on the first worksheet of the new workbook.
                    Aspose.Cells.Worksheet sheeta = book.Worksheets[0];
                    sheeta.Name = "Rekapitulace ZP";
                    Nastav_licenci_ASPOSE();

                    int Zaokrouhlit = 2;
                    // Zaokrouhlit is the decimal count used both for Round5 on every amount and
                    // for the number format of data and total cells: a trimmed Parametry value of
                    // exactly "true" gives 0, anything else gives 2. Example: "true " matches
                    // after Trim and yields 0, while "True" does not match and keeps 2.
                    Zaokrouhlit = ds.Tables["Parametry"].Rows[0]["Zaokrouhlit"].ToString().Trim() == "true" ? 0 : 2;

                    // H1 is the title style, H2 the project and party labels, H3 the totals row,
                    // H4 the column captions, T1 the text cells of data rows and T2 their numeric
                    // cells.
                    Aspose.Cells.Style styl_H1 = new Aspose.Cells.Style();
                    styl_H1.Font.Size = 11;
                    styl_H1.Pattern = Aspose.Cells.BackgroundType.Solid;
                    styl_H1.Font.IsBold = true;
                    styl_H1.Font.Name = "Arial";
                    styl_H1.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                    styl_H1.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;

                    Aspose.Cells.Style styl_H2 = new Aspose.Cells.Style();
                    styl_H2.Font.Size = 9;
                    styl_H2.Pattern = Aspose.Cells.BackgroundType.Solid;
                    styl_H2.Font.IsBold = true;
                    styl_H2.Font.Name = "Arial";
                    styl_H2.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;
                    styl_H2.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;

                    // Tunucni H3 
                    Aspose.Cells.Style styl_H3 = new Aspose.Cells.Style();
                    styl_H3.Font.Size = 10;
                    styl_H3.Font.IsBold = true;
                    styl_H3.Font.Name = "Arial";
                    styl_H3.Pattern = Aspose.Cells.BackgroundType.Solid;
                    styl_H3.IsTextWrapped = false;
                    styl_H3.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                    // H3 carries the decimal format because the totals row holds SUM formulas over
                    // the amount columns.
                    styl_H3.Custom = nastavDesMista((byte)Zaokrouhlit);
                    styl_H3.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);

                    // Tunucni H4
                    Aspose.Cells.Style styl_H4 = new Aspose.Cells.Style();
                    styl_H4.Font.Size = 9;
                    styl_H4.Font.IsBold = true;
                    styl_H4.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
                    styl_H4.Font.Name = "Arial";
                    styl_H4.Pattern = Aspose.Cells.BackgroundType.Solid;
                    styl_H4.IsTextWrapped = true;
                    styl_H4.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;
                    // H4 boxes each caption cell with medium borders on all four sides; wrapping
                    // lets the "\n" breaks in the captions show as separate lines.
                    styl_H4.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
                    styl_H4.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
                    styl_H4.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
                    styl_H4.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);

                    // zahlavi a zapati
                    Aspose.Cells.Style styl_T1 = new Aspose.Cells.Style();
                    styl_T1.Font.Size = 9;
                    styl_T1.Font.IsBold = false;
                    styl_T1.Font.Name = "Arial";
                    styl_T1.Pattern = Aspose.Cells.BackgroundType.Solid;
                    styl_T1.IsTextWrapped = true;
                    styl_T1.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                    styl_T1.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
                    // T1 and T2 set top, left and bottom borders only; T1 stays left-aligned for
                    // marks, T2 is right-aligned for amounts.
                    styl_T1.Custom = nastavDesMista((byte)Zaokrouhlit);
                    styl_T1.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
                    styl_T1.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
                    styl_T1.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);

                    // zahlavi a zapati
                    Aspose.Cells.Style styl_T2 = new Aspose.Cells.Style();
                    styl_T2.Font.Size = 9;
                    styl_T2.Font.IsBold = false;
                    styl_T2.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                    styl_T2.Font.Name = "Arial";
                    styl_T2.Pattern = Aspose.Cells.BackgroundType.Solid;
                    styl_T2.IsTextWrapped = true;
                    styl_T2.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                    styl_T2.Custom = nastavDesMista((byte)Zaokrouhlit);
                    styl_T2.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
                    styl_T2.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
                    styl_T2.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);

                    // posur is the 1-based row number used in cell addresses such as "B7"; it
                    // starts at the caption row 7 and is moved down as each section is written.
                    int posur = 7;

                    Nastav_logo_ASPE(nazevLogo_mini);
                    string cena_v_mene = string.Empty;
                    // Example: V_mene true with mena "EUR " gives "[EUR]"; otherwise the fixed
                    // "[Kč]" label is appended to the money column captions.
                    if (Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["V_mene"]))
                        cena_v_mene = "[" + ds.Tables["Varianta"].Rows[0]["mena"].ToString().Trim() + "]";
                    else
                        cena_v_mene = "[Kč]";

                    // Gridlines are hidden so only the explicitly set borders frame the table.
                    sheeta.IsGridlinesVisible = false;
                    // The view sorts objects by znacka_objektu ascending and holds only current
                    // rows, so rows marked deleted in the table are neither listed nor counted in
                    // dtv.Count.
                    System.Data.DataView dtv = new System.Data.DataView(ds.Tables["ZP_a_Objekty"], "", "znacka_objektu asc", DataViewRowState.CurrentRows);
                    // s1 is the first data row used in the SUM ranges; the initial 9 is replaced
                    // on the first pass with posur + 1.
                    int s1 = 9;
                    for (int cnt = 0; cnt < dtv.Count; cnt++)
                    {
                        #region vlozeni rozpisky

                        // Heading and column captions are written once, on the first pass; the
                        // customer and administrator lines take their values from the first sorted
                        // object row.
                        if (cnt == 0)
                        {
                            // The logo is anchored at the top-left cell and resized; column 0 is
                            // narrowed to width 2 so the table visually starts in the next column.
                            sheeta.Pictures.Add(0, 0, logoASPE);
                            sheeta.Pictures[0].Height = 16;
                            sheeta.Pictures[0].Width = 60;
                            sheeta.Cells.Columns[0].Width = 2d;
                            sheeta.Cells.Rows[0].Height = 15;
                            sheeta.Cells[0, 1].PutValue(" Aldemex");
                            // ZhotovitelVZahlavi selects the company text: 0 leaves it empty, 1
                            // uses Firma nazev, any other value uses Firma naz_provadi; Firma is
                            // read only in the last two cases.
                            if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["ZhotovitelVZahlavi"]) == 0) sheeta.Cells[0, 2].PutValue("");
                            else if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["ZhotovitelVZahlavi"]) == 1)
                                sheeta.Cells[0, 2].PutValue("Firma: " + ds.Tables["Firma"].Rows[0]["nazev"]);
                            else
                                sheeta.Cells[0, 2].PutValue("Firma: " + ds.Tables["Firma"].Rows[0]["naz_provadi"]);

                            // Medium top border across row 1 from A to the last table column.
                            sheeta.Cells.CreateRange("A1", vratPismeno(9) + "1").SetOutlineBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
                            sheeta.Cells[1, 1].PutValue("6.2.12");
                            // When Zahlavi is "true", today's date is written into H2/I2 as text
                            // in the current culture's short date pattern.
                            if (ds.Tables["Parametry"].Rows[0]["Zahlavi"].ToString() == "true")
                            {
                                sheeta.Cells["H2"].PutValue("Datum:");
                                sheeta.Cells["I2"].PutValue(DateTime.Now.ToShortDateString());
                            }

                            sheeta.Cells["D3"].PutValue("Rekapitulace zjišťovacích protokolů");
                            sheeta.Cells["D3"].SetStyle(styl_H1);
                            // The Jazyk, Mesic and Rok parameters are unboxed with (int) casts, so
                            // they must be stored as Int32 or the cast throws.
                            sheeta.Cells["D4"].PutValue(VratObdobi((int)ds.Tables["Parametry"].Rows[0]["Jazyk"], (int)ds.Tables["Parametry"].Rows[0]["Mesic"], (int)ds.Tables["Parametry"].Rows[0]["Rok"], 0, 0));
                            sheeta.Cells["B5"].PutValue("Stavba:");
                            sheeta.Cells["B5"].SetStyle(styl_H2);
                            // Project line joins the order mark and name from the first Zakazka
                            // row with a dash.
                            sheeta.Cells["C5"].PutValue(ds.Tables["Zakazka"].Rows[0]["znacka"].ToString().Trim() + " - " + ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Trim());
                            sheeta.Cells["C5"].SetStyle(styl_H2);

                            // Medium box around the project row B5:I5.
                            Aspose.Cells.Range ra4 = sheeta.Cells.CreateRange("B5", "I5");
                            ra4.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
                            ra4.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
                            ra4.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
                            ra4.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);

                            // A non-zero Objednatel switch adds customer and administrator lines
                            // in rows 6 and 7 and moves posur from 7 to 9, pushing captions and
                            // data down by two rows.
                            if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Objednatel"]) != 0)
                            {
                                sheeta.Cells["B6"].PutValue("Objednatel:");
                                sheeta.Cells["B6"].SetStyle(styl_H2);
                                sheeta.Cells["C6"].PutValue(dtv[cnt]["oo_inv_znacka"].ToString().Trim() + " - " + dtv[cnt]["oo_inv_nazev"].ToString().Trim());
                                sheeta.Cells["C6"].SetStyle(styl_H2);
                                sheeta.Cells["B7"].PutValue("Správce:");
                                sheeta.Cells["B7"].SetStyle(styl_H2);
                                sheeta.Cells["C7"].PutValue(dtv[cnt]["oo_spravce_znacka"].ToString().Trim() + " - " + dtv[cnt]["oo_spravce_nazev"].ToString().Trim());
                                sheeta.Cells["C7"].SetStyle(styl_H2);
                                posur++;
                                posur++;
                            }
                            // Data starts right below the captions, so s1 = posur + 1: 8 without
                            // the customer lines, 10 with them.
                            s1 = posur + 1;

                            sheeta.Cells[vratPismeno(2) + posur.ToString()].PutValue("Číslo\nOBJEKTU");
                            sheeta.Cells[vratPismeno(2) + posur.ToString()].SetStyle(styl_H4);

                            sheeta.Cells[vratPismeno(3) + posur.ToString()].PutValue("Číslo zjišťovacího\nprotokolu");
                            // vcDPH picks the VAT-inclusive or VAT-exclusive caption; the same
                            // comparison picks the value field in each data row, so both must
                            // change together.
                            if (ds.Tables["Parametry"].Rows[0]["vcDPH"].ToString().Trim() == "true") sheeta.Cells[vratPismeno(4) + posur.ToString()].PutValue("Cena OBJEKTU\ncelkem vč.DPH");
                            else sheeta.Cells[vratPismeno(4) + posur.ToString()].PutValue("Cena OBJEKTU\ncelkem bez DPH");
                            sheeta.Cells[vratPismeno(5) + posur.ToString()].PutValue("Od ZAHÁJENÍ do\nKONCE předchozího\nobdobí vč.DPH " + cena_v_mene);
                            sheeta.Cells[vratPismeno(6) + posur.ToString()].PutValue("Ve SLEDOVANÉM\nobdobí bez DPH " + cena_v_mene);
                            sheeta.Cells[vratPismeno(7) + posur.ToString()].PutValue("Ve SLEDOVANÉM\nobdobí DPH " + cena_v_mene);
                            sheeta.Cells[vratPismeno(8) + posur.ToString()].PutValue("Ve SLEDOVANÉM\nobdobí včetně\nDPH" + cena_v_mene);
                            sheeta.Cells[vratPismeno(9) + posur.ToString()].PutValue("Ve ZAHÁJENÍ do\nKONCE sledovaného\nobdobí vč.DPH" + cena_v_mene);

                            sheeta.Cells[vratPismeno(3) + posur.ToString()].SetStyle(styl_H4);
                            sheeta.Cells[vratPismeno(4) + posur.ToString()].SetStyle(styl_H4);
                            sheeta.Cells[vratPismeno(5) + posur.ToString()].SetStyle(styl_H4);
                            sheeta.Cells[vratPismeno(6) + posur.ToString()].SetStyle(styl_H4);
                            sheeta.Cells[vratPismeno(7) + posur.ToString()].SetStyle(styl_H4);
                            sheeta.Cells[vratPismeno(8) + posur.ToString()].SetStyle(styl_H4);
                            sheeta.Cells[vratPismeno(9) + posur.ToString()].SetStyle(styl_H4);

                            // AutoFitRow takes a 0-based index, so posur - 1 is the caption row
                            // that the 1-based cell names call posur.
                            sheeta.AutoFitRow(posur - 1);
                            sheeta.Cells.CreateRange("B" + posur.ToString(), vratPismeno(9) + posur.ToString()).SetOutlineBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
                            // Freezes the panes at the first data row so the caption rows stay
                            // visible while scrolling; the page is also set to landscape.
                            sheeta.FreezePanes("D" + (posur + 1).ToString(), posur, 4);
                            sheeta.PageSetup.Orientation = PageOrientationType.Landscape;


                        }
                        // posur moves down before each data row, so the first object lands in row
                        // s1 and the last one in the final posur. Example: three objects without
                        // customer lines fill rows 8, 9 and 10.
                        posur++;
                        #endregion
                        sheeta.Cells[vratPismeno(2) + posur.ToString()].PutValue(dtv[cnt]["znacka_objektu"].ToString());
                        sheeta.Cells[vratPismeno(3) + posur.ToString()].PutValue(dtv[cnt]["oo_znacka"].ToString());
                        // Each amount goes through VratJakoDecimalIDBnull and Round5 with
                        // Zaokrouhlit decimals and is written as a number, so the SUM formulas
                        // below can add it.
                        if (ds.Tables["Parametry"].Rows[0]["vcDPH"].ToString().Trim() == "true") sheeta.Cells[vratPismeno(4) + posur.ToString()].PutValue(Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(dtv[cnt]["OS_oc_dph"]), Zaokrouhlit));
                        else sheeta.Cells[vratPismeno(4) + posur.ToString()].PutValue(Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(dtv[cnt]["OS_oc"]), Zaokrouhlit));
                        sheeta.Cells[vratPismeno(5) + posur.ToString()].PutValue(Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(dtv[cnt]["po_celkova_cena"]), Zaokrouhlit));
                        sheeta.Cells[vratPismeno(6) + posur.ToString()].PutValue(Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(dtv[cnt]["oo_zaklad_s_valorizaci"]), Zaokrouhlit));
                        sheeta.Cells[vratPismeno(7) + posur.ToString()].PutValue(Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(dtv[cnt]["oo_all_DPH"]), Zaokrouhlit));
                        sheeta.Cells[vratPismeno(8) + posur.ToString()].PutValue(Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(dtv[cnt]["oo_celkova_cena"]), Zaokrouhlit));
                        sheeta.Cells[vratPismeno(9) + posur.ToString()].PutValue(Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(dtv[cnt]["VYPOCET_CENA"]), Zaokrouhlit));

                        // Mark and protocol number cells get T1; the six amount cells get T2 with
                        // the decimal format.
                        sheeta.Cells[vratPismeno(2) + posur.ToString()].SetStyle(styl_T1);
                        sheeta.Cells[vratPismeno(3) + posur.ToString()].SetStyle(styl_T1);
                        sheeta.Cells[vratPismeno(4) + posur.ToString()].SetStyle(styl_T2);
                        sheeta.Cells[vratPismeno(5) + posur.ToString()].SetStyle(styl_T2);
                        sheeta.Cells[vratPismeno(6) + posur.ToString()].SetStyle(styl_T2);
                        sheeta.Cells[vratPismeno(7) + posur.ToString()].SetStyle(styl_T2);
                        sheeta.Cells[vratPismeno(8) + posur.ToString()].SetStyle(styl_T2);
                        sheeta.Cells[vratPismeno(9) + posur.ToString()].SetStyle(styl_T2);
                    }
                    // ohraniceni tabulky
                    sheeta.Cells.CreateRange("B" + posur.ToString(), vratPismeno(9) + posur.ToString()).SetOutlineBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);

                    // Example: with data in rows 8 to 10 the totals row is 11, and each formula
                    // sums rows 8 to 10 of its own column.
                    posur++;  //celkem
                    sheeta.Cells[vratPismeno(2) + posur.ToString()].PutValue("Celkem:");
                    sheeta.Cells[vratPismeno(2) + posur.ToString()].SetStyle(styl_H3);

                    // Only columns 6, 7 and 8 receive totals; columns 4, 5 and 9 in this row are
                    // styled but left empty.
                    sheeta.Cells[vratPismeno(6) + posur.ToString()].Formula = " = SUM(" + vratPismeno(6) + s1.ToString() + ":" + vratPismeno(6) + (posur - 1).ToString() + ")";
                    sheeta.Cells[vratPismeno(7) + posur.ToString()].Formula = " = SUM(" + vratPismeno(7) + s1.ToString() + ":" + vratPismeno(7) + (posur - 1).ToString() + ")";
                    sheeta.Cells[vratPismeno(8) + posur.ToString()].Formula = " = SUM(" + vratPismeno(8) + s1.ToString() + ":" + vratPismeno(8) + (posur - 1).ToString() + ")";

                    sheeta.Cells[vratPismeno(3) + posur.ToString()].SetStyle(styl_H3);
                    sheeta.Cells[vratPismeno(4) + posur.ToString()].SetStyle(styl_H3);
                    sheeta.Cells[vratPismeno(5) + posur.ToString()].SetStyle(styl_H3);
                    sheeta.Cells[vratPismeno(6) + posur.ToString()].SetStyle(styl_H3);
                    sheeta.Cells[vratPismeno(7) + posur.ToString()].SetStyle(styl_H3);
                    sheeta.Cells[vratPismeno(8) + posur.ToString()].SetStyle(styl_H3);
                    sheeta.Cells[vratPismeno(9) + posur.ToString()].SetStyle(styl_H3);

                    // Medium box around the totals row from column 2 to column 9.
                    Aspose.Cells.Range ra5 = sheeta.Cells.CreateRange(vratPismeno(2) + posur.ToString(), vratPismeno(9) + posur.ToString());
                    ra5.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
                    ra5.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
                    ra5.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
                    ra5.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
                    ra5.SetOutlineBorder(BorderType.Horizontal, CellBorderType.Medium, Color.Black);

                    // One blank row separates the totals from the signatures; posur now names the
                    // label row, posur + 1 the name row and posur + 2 the date row. Example:
                    // totals in row 11 give labels in 13, names in 14 and dates in 15.
                    posur++;
                    posur++;
                    sheeta.Cells[vratPismeno(2) + posur.ToString()].PutValue("Zhotovitel:");
                    sheeta.Cells[vratPismeno(3) + posur.ToString()].PutValue("Razitko:");

                    // GetStyle hands back the cell's style for editing and SetStyle writes it
                    // back; only the alignment changes here.
                    Aspose.Cells.Style stylesa1 = sheeta.Cells[vratPismeno(3) + posur.ToString()].GetStyle();
                    stylesa1.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                    sheeta.Cells[vratPismeno(3) + posur.ToString()].SetStyle(stylesa1);

                    // Three-line text from the first Podpisy_Zhotovitel row: mark and name, then
                    // the representative with titles before and after the name, then the function;
                    // empty parts leave extra spaces.
                    sheeta.Cells[vratPismeno(2) + (posur + 1).ToString()].PutValue(
                        ds.Tables["Podpisy_Zhotovitel"].Rows[0]["znacka"].ToString().Trim() + " "
                        + ds.Tables["Podpisy_Zhotovitel"].Rows[0]["nazev"].ToString().Trim() + "\n"
                        + ds.Tables["Podpisy_Zhotovitel"].Rows[0]["titul_pred_zast"].ToString().Trim() + " "
                        + ds.Tables["Podpisy_Zhotovitel"].Rows[0]["jmeno_zast"].ToString().Trim() + " "
                        + ds.Tables["Podpisy_Zhotovitel"].Rows[0]["prijmeni_zast"].ToString().Trim() + " "
                        + ds.Tables["Podpisy_Zhotovitel"].Rows[0]["titul_za_zast"].ToString().Trim() + "\n"
                        + ds.Tables["Podpisy_Zhotovitel"].Rows[0]["funkce"].ToString().Trim()
                        );
                    stylesa1 = sheeta.Cells[vratPismeno(2) + (posur + 1).ToString()].GetStyle();
                    // Wrapping is needed so the "\n" separators render as line breaks.
                    stylesa1.IsTextWrapped = true;
                    stylesa1.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;
                    // Merge takes 0-based indices, so row posur here is the 1-based row posur + 1
                    // that holds the name text, spanning three columns from 0-based column 1.
                    sheeta.Cells.Merge(posur, 1, 1, 3);
                    sheeta.Cells[vratPismeno(2) + (posur + 1).ToString()].SetStyle(stylesa1);


                    sheeta.Cells[vratPismeno(2) + (posur + 2).ToString()].PutValue("Datum:");
                    sheeta.Cells[vratPismeno(3) + (posur + 2).ToString()].PutValue("Podpis:");
                    stylesa1 = sheeta.Cells[vratPismeno(3) + (posur + 2).ToString()].GetStyle();
                    stylesa1.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                    sheeta.Cells[vratPismeno(3) + (posur + 2).ToString()].SetStyle(stylesa1);

                    // The customer block mirrors the contractor block in columns 7 to 9 over the
                    // same three rows.
                    sheeta.Cells[vratPismeno(7) + posur.ToString()].PutValue("Objednatel:");
                    sheeta.Cells[vratPismeno(8) + posur.ToString()].PutValue("Razitko:");

                    stylesa1 = sheeta.Cells[vratPismeno(8) + posur.ToString()].GetStyle();
                    stylesa1.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                    sheeta.Cells[vratPismeno(8) + posur.ToString()].SetStyle(stylesa1);

                    sheeta.Cells[vratPismeno(7) + (posur + 1).ToString()].PutValue(

                        ds.Tables["Podpisy_Objednatel"].Rows[0]["znacka"].ToString().Trim() +" "
                        + ds.Tables["Podpisy_Objednatel"].Rows[0]["nazev"].ToString().Trim() + "\n"
                        + ds.Tables["Podpisy_Objednatel"].Rows[0]["titul_pred_zast"].ToString().Trim() + " "
                        + ds.Tables["Podpisy_Objednatel"].Rows[0]["jmeno_zast"].ToString().Trim() + " "
                        + ds.Tables["Podpisy_Objednatel"].Rows[0]["prijmeni_zast"].ToString().Trim() + " "
                        + ds.Tables["Podpisy_Objednatel"].Rows[0]["titul_za_zast"].ToString().Trim() + "\n"
                        + ds.Tables["Podpisy_Objednatel"].Rows[0]["funkce"].ToString().Trim()
                        );
                    stylesa1 = sheeta.Cells[vratPismeno(7) + (posur + 1).ToString()].GetStyle();
                    stylesa1.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;
                    // Same 0-based merge as the contractor block, starting at 0-based column 6.
                    sheeta.Cells.Merge(posur, 6, 1, 3);
                    stylesa1.IsTextWrapped = true;
                    sheeta.Cells[vratPismeno(7) + (posur + 1).ToString()].SetStyle(stylesa1);

                    sheeta.Cells[vratPismeno(7) + (posur + 2).ToString()].PutValue("Datum:");
                    sheeta.Cells[vratPismeno(8) + (posur + 2).ToString()].PutValue("Podpis:");
                    stylesa1 = sheeta.Cells[vratPismeno(8) + (posur + 2).ToString()].GetStyle();
                    stylesa1.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                    sheeta.Cells[vratPismeno(8) + (posur + 2).ToString()].SetStyle(stylesa1);

                    // ohraniceni
                    Aspose.Cells.Range ra8 = sheeta.Cells.CreateRange(vratPismeno(2) + posur.ToString(), vratPismeno(4) + (posur + 2).ToString());
                    ra8.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
                    ra8.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
                    ra8.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
                    ra8.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);

                    Aspose.Cells.Range ra9 = sheeta.Cells.CreateRange(vratPismeno(7) + posur.ToString(), vratPismeno(9) + (posur + 2).ToString());
                    ra9.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
                    ra9.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
                    ra9.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
                    ra9.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);

                    // The gap between the blocks (columns 5 to 6) gets only top and right thin
                    // borders.
                    Aspose.Cells.Range ra10 = sheeta.Cells.CreateRange(vratPismeno(5) + posur.ToString(), vratPismeno(6) + (posur + 2).ToString());
                    ra10.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
                    ra10.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);

                    // Rows is 0-based, so this sets the 1-based row posur + 1, the multi-line name
                    // row, to height 54.
                    sheeta.Cells.Rows[posur].Height = 54;
                    // Columns 1 to 8 (0-based) get equal width 15; column 0 keeps the width 2 set
                    // next to the logo.
                    sheeta.Cells.Columns[1].Width = 15;
                    sheeta.Cells.Columns[2].Width = 15;
                    sheeta.Cells.Columns[3].Width = 15;
                    sheeta.Cells.Columns[4].Width = 15;
                    sheeta.Cells.Columns[5].Width = 15;
                    sheeta.Cells.Columns[6].Width = 15;
                    sheeta.Cells.Columns[7].Width = 15;
                    sheeta.Cells.Columns[8].Width = 15;
                    // Saving and opening happen only with a non-empty path from the dialog.
                    if (klic != string.Empty)
                    {
                        try
                        {
                            // Format code from the dialog: 1 gives xls, 2 xlsx, 3 PDF, and any
                            // other value xls.
                            switch (IndexFormat)
                            {
                                // zaznam ve formatu .xls s vyuzitim Excel 97-2003 formatu
                                case 1:
                                    book.Save(klic, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
                                    break;
                                // zaznam ve formatu .xlsx s vyuzitim novinek obsazenych v Excel 2007 a vyšší
                                case 2:
                                    book.Save(klic, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Xlsx));
                                    break;
                                // zaznam ve formatu PDF
                                case 3:
                                    book.Save(klic, Aspose.Cells.SaveFormat.Pdf);
                                    break;
                                //zaznam ve formatu .xls s vyuzitim Excel 97-2003 formatu
                                default:
                                    book.Save(klic, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
                                    break;
                            }
                        }
                        catch
                        {
                            // A failed save shows an error and returns, so nothing tries to open a
                            // file that may not have been written.
                            MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        try
                        {
                            // Opens the saved file with the program the operating system
                            // associates with its extension; a failure here only shows a message
                            // and the saved file stays in place.
                            System.Diagnostics.Process.Start(klic);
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
                // Reached when ZP_a_Objekty is missing or empty or the Parametry report class does
                // not match.
                MessageBox.Show(StringResource.GetString("strNejsouDataProSestavu"), "Aldemex", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        #endregion

    }
}
