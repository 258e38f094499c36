/*
 * Builds a two-sheet spreadsheet summary of one invoice from a prepared DataSet, saves it to the
 * path and format picked in a dialog, then opens the saved file. The first sheet lists each row of
 * Fakturovane_obj with original budget, budget after changes, previously invoiced, current, total
 * and remaining amounts, and ends with a SUM totals row. The second sheet recaps the same columns
 * in five-row blocks per partner, adds a whole-construction row from FakturovanoVar and, when
 * financovani_CEF is set, a split by activities. Styles are created once and shared. Their bold
 * and alignment flags are switched just before a SetStyle call and switched back right after, so
 * the order of those statements decides how later cells look.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using Excel = Microsoft.Office.Interop.Excel;
using System.Text;
using CrystalDecisions.Shared;
using AspeClient.Tools;
using GemBox.Spreadsheet;
using System.Data.OleDb;
using System.Collections;
using Aspose.Cells.Drawing;
using System.Diagnostics.Eventing.Reader;
using System.Linq;
using Aspose.Cells;
using System.Data;
using AspeServer;
using static AspeClient.Tools.Resource;


namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {
        /// <summary>
        /// The DataSet must hold the tables Firma, Faktura, Zakazka, Fakturovane_obj, Parametry,
        /// Partneri, FakturovanoInvCelkem and FakturovanoVar. When financovani_CEF is true it must
        /// also hold seldaro and Celkem. Most of these are read through Rows[0], so any of them
        /// with no rows stops the export with an exception before anything is saved.
        /// </summary>
        public void ExportInvoiceSummaryToExcel(DataSet ds)
        {
            // Only a null DataSet is caught here. It shows the empty-file resource message and
            // returns before any dialog opens.
            if (ds == null)
            {
                MessageBox.Show(VratString("resource_PS", "strSouborPrazdny"), "Info",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            string tlButton_Text = "";
            // The dialog supplies both the target path and the filter index. Cancelling it skips
            // the whole export, because everything below sits inside this OK branch.
            frmTiskyExcel_ASPOSE f = new frmTiskyExcel_ASPOSE();
            if (f.ShowDialog() == DialogResult.OK)
            {
                tlButton_Text = f.Path;
                // FilterIndex is kept for the save switch at the end, where 1 means xls, 2 xlsx, 3
                // ods, and any other value falls back to xls.
                int fltType = f.FilterIndex;
                
                // The licence and the logo are set up before the workbook is created. logoASPE is
                // later inserted on both sheets after this Nastav_logo_ASPE call with nazevLogo.
                Nastav_licenci_ASPOSE();
                Nastav_logo_ASPE(nazevLogo);
                // bila is the solid white fill of titles and body cells; modra is the light blue
                // fill used only by the two header styles, styHORNI_ROW and styHORNI_ROW_CISLO.
                Color bila = Color.FromArgb(255, 255, 255); // white
                Color modra = Color.FromArgb(197, 217, 241);

                // definice stylů
                Aspose.Cells.Style HlavniNadpis = new Aspose.Cells.Style();
                // HlavniNadpis is the 14-point bold centred title style, used for each sheet title
                // and for the two headings of the CEF activity section.
                HlavniNadpis.Font.Size = 14;
                HlavniNadpis.Pattern = BackgroundType.Solid;
                HlavniNadpis.ForegroundColor = bila;
                HlavniNadpis.Font.IsBold = true;
                HlavniNadpis.Font.Name = "Arial";
                HlavniNadpis.VerticalAlignment = TextAlignmentType.Left;
                HlavniNadpis.HorizontalAlignment = TextAlignmentType.Center;

                // MezistavbaNadpis stays right-aligned by default. The code switches
                // HorizontalAlignment to Left or Center just before a SetStyle call and back to
                // Right after it, so a new use of this style should expect Right unless it sets
                // the alignment itself.
                Aspose.Cells.Style MezistavbaNadpis = new Aspose.Cells.Style();
                MezistavbaNadpis.Font.Size = 11;
                MezistavbaNadpis.Pattern = BackgroundType.Solid;
                MezistavbaNadpis.ForegroundColor = bila;
                MezistavbaNadpis.Font.IsBold = true;
                MezistavbaNadpis.Font.Name = "Arial";
                MezistavbaNadpis.VerticalAlignment = TextAlignmentType.Left;
                MezistavbaNadpis.HorizontalAlignment = TextAlignmentType.Right;
                MezistavbaNadpis.IsTextWrapped = false;

                // styHORNI_ROW is the column header style: wrapped, centred text on blue fill,
                // medium top and bottom borders and thin sides. Its Font.IsBold is turned on only
                // around the SetStyle of the current-amount header.
                Aspose.Cells.Style styHORNI_ROW = new Aspose.Cells.Style();
                styHORNI_ROW.Font.Size = 9;
                styHORNI_ROW.Font.IsBold = false;
                styHORNI_ROW.HorizontalAlignment = TextAlignmentType.Center;
                styHORNI_ROW.Font.Name = "Arial";
                styHORNI_ROW.Pattern = BackgroundType.Solid;
                styHORNI_ROW.ForegroundColor = modra;
                styHORNI_ROW.IsTextWrapped = true;
                styHORNI_ROW.VerticalAlignment = TextAlignmentType.Center;

                styHORNI_ROW.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Medium;
                styHORNI_ROW.Borders[BorderType.TopBorder].Color = Color.Black;
                styHORNI_ROW.Borders[BorderType.RightBorder].Color = Color.Black;
                styHORNI_ROW.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Thin;
                styHORNI_ROW.Borders[BorderType.LeftBorder].Color = Color.Black;
                styHORNI_ROW.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Thin;
                styHORNI_ROW.Borders[BorderType.BottomBorder].Color = Color.Black;
                styHORNI_ROW.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Medium;
                styHORNI_ROW.Custom = nastavDesMista(0); // nastaveni poctu desMist dle nastaveni

                // styHORNI_ROW_CISLO matches styHORNI_ROW except for left alignment. Its only use
                // is the merged "Aktivity CEF" label range.
                Aspose.Cells.Style styHORNI_ROW_CISLO = new Aspose.Cells.Style();
                styHORNI_ROW_CISLO.Font.Size = 9;
                styHORNI_ROW_CISLO.Font.IsBold = false;
                styHORNI_ROW_CISLO.HorizontalAlignment = TextAlignmentType.Left;
                styHORNI_ROW_CISLO.Font.Name = "Arial";
                styHORNI_ROW_CISLO.Pattern = BackgroundType.Solid;
                styHORNI_ROW_CISLO.ForegroundColor = modra;
                styHORNI_ROW_CISLO.IsTextWrapped = true;
                styHORNI_ROW_CISLO.VerticalAlignment = TextAlignmentType.Center;

                styHORNI_ROW_CISLO.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Medium;
                styHORNI_ROW_CISLO.Borders[BorderType.TopBorder].Color = Color.Black;
                styHORNI_ROW_CISLO.Borders[BorderType.RightBorder].Color = Color.Black;
                styHORNI_ROW_CISLO.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Thin;
                styHORNI_ROW_CISLO.Borders[BorderType.LeftBorder].Color = Color.Black;
                styHORNI_ROW_CISLO.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Thin;
                styHORNI_ROW_CISLO.Borders[BorderType.BottomBorder].Color = Color.Black;
                styHORNI_ROW_CISLO.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Medium;
                styHORNI_ROW_CISLO.Custom = nastavDesMista(0); // nastaveni poctu desMist dle nastaveni

                // styArial9Right is the body style for amounts, with two decimals from
                // nastavDesMista(2). Both loops change its alignment and bold flag and reset them
                // after each SetStyle, so the values it has between those steps are right-aligned
                // and not bold.
                Aspose.Cells.Style styArial9Right = new Aspose.Cells.Style();
                styArial9Right.Font.Size = 9;
                styArial9Right.Font.IsBold = false;
                styArial9Right.HorizontalAlignment = TextAlignmentType.Right;
                styArial9Right.Font.Name = "Arial";
                styArial9Right.Pattern = BackgroundType.Solid;
                styArial9Right.ForegroundColor = bila; // bila = Color.FromArgb(255, 255, 255); // white
                styArial9Right.IsTextWrapped = false;
                styArial9Right.VerticalAlignment = TextAlignmentType.Center;
                styArial9Right.BackgroundColor = bila;
                styArial9Right.Custom = nastavDesMista(2);
                
                // styArial9Left is used only for the merged "Celkem za stavbu" label in the CEF
                // section.
                Aspose.Cells.Style styArial9Left = new Aspose.Cells.Style();
                styArial9Left.Font.Size = 9;
                styArial9Left.Font.IsBold = false;
                styArial9Left.HorizontalAlignment = TextAlignmentType.Left;
                styArial9Left.Font.Name = "Arial";
                styArial9Left.Pattern = BackgroundType.Solid;
                styArial9Left.ForegroundColor = bila; // bila = Color.FromArgb(255, 255, 255); // white
                styArial9Left.IsTextWrapped = false;
                styArial9Left.VerticalAlignment = TextAlignmentType.Center;
                styArial9Left.BackgroundColor = bila;
                styArial9Left.Custom = nastavDesMista(2);

                Aspose.Cells.Style styArial9RightBold = new Aspose.Cells.Style();
                styArial9RightBold.Font.Size = 9;
                styArial9RightBold.Font.IsBold = false;
                styArial9RightBold.HorizontalAlignment = TextAlignmentType.Left;
                styArial9RightBold.Font.Name = "Arial";
                styArial9RightBold.Pattern = BackgroundType.Solid;
                styArial9RightBold.ForegroundColor = bila; // bila = Color.FromArgb(255, 255, 255); // white
                styArial9RightBold.IsTextWrapped = true;
                styArial9RightBold.VerticalAlignment = TextAlignmentType.Center;
                styArial9RightBold.BackgroundColor = bila;

                // vytvoření seznamu listů // jeden list = jedna znacka
                ArrayList znackyLustu = new ArrayList();
                // znackyLustu collects sheet names already given out, so a name is checked against
                // it before use.
                string nazevListu = "";
                int listCount = 1;
                // zakazkaZnacka starts as a single space. If Zakazka has a nazev but no znacka,
                // the label becomes " " + " - " + nazev, i.e. a leading space before the dash.
                string zakazkaZnacka = " ";
                // faZnacka also starts as a space. With no invoice znacka, the title and the
                // format strings below receive " " in its place.
                string faZnacka = " ";
                string tiskne = "";
                string nazevSloupce = "";

                // vytvoření sešitu
                Aspose.Cells.Workbook excel = new Aspose.Cells.Workbook();
                // The new workbook starts with one sheet at index 0. list holds the index of the
                // sheet being filled and radek its 0-based row; formula text later needs radek + 1
                // because sheet rows are numbered from 1.
                Worksheet excelList = excel.Worksheets[0];
                int list = 0;
                int radek = 0;

                excel.Worksheets[list].IsGridlinesVisible = false;
                // Column 0 is a thin margin and column 2 is wide for item names. Columns 1 and 3
                // to 8 hold the code and the six amounts.
                excel.Worksheets[list].Cells.SetColumnWidth(0, 0.5);
                excel.Worksheets[list].Cells.SetColumnWidth(1, 17);
                excel.Worksheets[list].Cells.SetColumnWidth(2, 75);
                excel.Worksheets[list].Cells.SetColumnWidth(3, 20);
                excel.Worksheets[list].Cells.SetColumnWidth(4, 20);
                excel.Worksheets[list].Cells.SetColumnWidth(5, 20);
                excel.Worksheets[list].Cells.SetColumnWidth(6, 20);
                excel.Worksheets[list].Cells.SetColumnWidth(7, 20);
                excel.Worksheets[list].Cells.SetColumnWidth(8, 20);

                // Rows 0 to 4 hold the logo, the title, a 6-point spacer, the construction and
                // period line, and the description line.
                excel.Worksheets[list].Cells.SetRowHeight(0, 13);
                excel.Worksheets[list].Cells.SetRowHeight(1, 20);
                excel.Worksheets[list].Cells.SetRowHeight(2, 6);
                excel.Worksheets[list].Cells.SetRowHeight(3, 14);
                excel.Worksheets[list].Cells.SetRowHeight(4, 14);
                
                // The logo goes at the top-left corner and is shrunk to 20 by 20. A fixed label
                // follows in column 1 and the company name from Firma row 0 in column 2, all on
                // row 0.
                excel.Worksheets[list].Pictures.Add(0, 0, logoASPE);
                excel.Worksheets[list].Pictures[0].Height = 20;
                excel.Worksheets[list].Pictures[0].Width = 20;
                excel.Worksheets[list].Cells[0, 1].PutValue("   Aspe");
                excel.Worksheets[list].Cells[0, 2].PutValue(StringResource.GetString("strFirma")
                                                        + (ds.Tables["Firma"].Rows[0]["nazev"] != null || ds.Tables["Firma"].Rows[0]["nazev"] != DBNull.Value ? ds.Tables["Firma"].Rows[0]["nazev"].ToString().Trim() : ""));

                // radek is now 1, the title row.
                radek++;
                // A non-empty invoice znacka names the sheet and ends the title. Otherwise the
                // sheet gets a fixed resource name and the title ends with the default space.
                if (ds.Tables["Faktura"].Rows[0]["znacka"] != null &&
                        ds.Tables["Faktura"].Rows[0]["znacka"] != DBNull.Value &&
                        ds.Tables["Faktura"].Rows[0]["znacka"].ToString().Length != 0)
                {
                    faZnacka = ds.Tables["Faktura"].Rows[0]["znacka"].ToString().Trim();
                    // The sheet name is whatever KontrolaNazvuListu returns for faZnacka, with
                    // spaces turned into underscores. If that name is already in znackyLustu,
                    // suffixes _1, _2 and so on are tried until a free one is found.
                    nazevListu = KontrolaNazvuListu(faZnacka).Replace(" ", "_");
                    listCount = 1;
                    if (znackyLustu.Contains(nazevListu))
                    {
                        do
                        {
                            nazevListu = KontrolaNazvuListu(faZnacka).Replace(" ", "_") + "_" + listCount.ToString();
                            listCount++;
                        }
                        while (znackyLustu.Contains(nazevListu));
                    }
                    znackyLustu.Add(nazevListu);
                    excel.Worksheets[list].Name = nazevListu;
                }
                else
                {
                    // Sheet name used when the invoice carries no znacka.
                    excel.Worksheets[list].Name = StringResource.GetString("strSoupisZPproFASoupisFA");
                }

                excel.Worksheets[list].Cells[radek, 1].SetStyle(HlavniNadpis);
                // The title text is merged across columns 1 to 8 of this row, so it is centred
                // over the full table width.
                excel.Worksheets[list].Cells[radek, 1].PutValue(StringResource.GetString("strSoupisZPproFASoupisZP") + faZnacka);
                excel.Worksheets[list].Cells.Merge(radek, 1, 1, 8, false);
                // radek is now 3. Row 2 is left as the thin spacer sized above.
                radek += 2;

                excel.Worksheets[list].Cells[radek, 1].SetStyle(MezistavbaNadpis);
                excel.Worksheets[list].Cells[radek, 1].PutValue(StringResource.GetString("strStavba"));
                
                // The construction label joins Zakazka znacka and nazev. For example, znacka "Z1"
                // and nazev "Most" give "Z1 - Most".
                if (ds.Tables["Zakazka"].Rows[0]["znacka"] != null && 
                    ds.Tables["Zakazka"].Rows[0]["znacka"] != DBNull.Value &&
                    ds.Tables["Zakazka"].Rows[0]["znacka"].ToString().Length != 0)
                {
                    zakazkaZnacka = ds.Tables["Zakazka"].Rows[0]["znacka"].ToString().Trim();
                }

                if (ds.Tables["Zakazka"].Rows[0]["nazev"] != null && 
                    ds.Tables["Zakazka"].Rows[0]["nazev"] != DBNull.Value &&
                    ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Length != 0)
                {
                    zakazkaZnacka = zakazkaZnacka + " - " + ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Trim();
                }

                // The label cell needs left alignment, so the shared style is flipped for this one
                // SetStyle and set back to Right two steps later for the period cell.
                MezistavbaNadpis.HorizontalAlignment = TextAlignmentType.Left;
                excel.Worksheets[list].Cells[radek, 2].SetStyle(MezistavbaNadpis);
                excel.Worksheets[list].Cells[radek, 2].PutValue(zakazkaZnacka);

                MezistavbaNadpis.HorizontalAlignment = TextAlignmentType.Right;

                // Both "3" and "03" map to the same month resource. A value outside 1 to 12, or
                // one with other characters, matches no case and leaves tiskne empty, so only the
                // year is shown.
                if (ds.Tables["Faktura"].Rows[0]["mesic"] != null && 
                    ds.Tables["Faktura"].Rows[0]["mesic"] != DBNull.Value &&
                    ds.Tables["Faktura"].Rows[0]["mesic"].ToString().Length != 0)
                {
                    switch (ds.Tables["Faktura"].Rows[0]["mesic"].ToString().Trim())
                    {
                        case "1":
                        case "01":
                            {
                                tiskne = StringResource.GetString("strSoupisZPproFALeden");
                                break;
                            }

                        case "2":
                        case "02":
                            {
                                tiskne = StringResource.GetString("strSoupisZPproFAUnor");
                                break;
                            }

                        case "3":
                        case "03":
                            {
                                tiskne = StringResource.GetString("strSoupisZPproFABrezen");
                                break;
                            }

                        case "4":
                        case "04":
                            {
                                tiskne = StringResource.GetString("strSoupisZPproFADuben");
                                break;
                            }

                        case "5":
                        case "05":
                            {
                                tiskne = StringResource.GetString("strSoupisZPproFAKveten");
                                break;
                            }

                        case "6":
                        case "06":
                            {
                                tiskne = StringResource.GetString("strSoupisZPproFACerven");
                                break;
                            }

                        case "7":
                        case "07":
                            {
                                tiskne = StringResource.GetString("strSoupisZPproFACervenec");
                                break;
                            }

                        case "8":
                        case "08":
                            {
                                tiskne = StringResource.GetString("strSoupisZPproFASrpen");
                                break;
                            }

                        case "9":
                        case "09":
                            {
                                tiskne = StringResource.GetString("strSoupisZPproFAZari");
                                break;
                            }

                        case "10":
                            {
                                tiskne = StringResource.GetString("strSoupisZPproFARijen");
                                break;
                            }

                        case "11":
                            {
                                tiskne = StringResource.GetString("strSoupisZPproFAListopad");
                                break;
                            }

                        case "12":
                            {
                                tiskne = StringResource.GetString("strSoupisZPproFAProsinec");
                                break;
                            }

                        default:
                            break;
                    }
                }

                // The year is appended right after the month text with no space added by this
                // code. With an empty or missing month, the period shows the year alone.
                if (ds.Tables["Faktura"].Rows[0]["rok"] != null &&
                    ds.Tables["Faktura"].Rows[0]["rok"] != DBNull.Value &&
                    ds.Tables["Faktura"].Rows[0]["rok"].ToString().Length != 0)
                {
                    tiskne += ds.Tables["Faktura"].Rows[0]["rok"].ToString().Trim();
                }

                // The period text sits in columns 7 and 8, merged, and is right-aligned because
                // MezistavbaNadpis is back to Right.
                excel.Worksheets[list].Cells.Merge(radek, 7, 1, 2);
                excel.Worksheets[list].Cells[radek, 7].SetStyle(MezistavbaNadpis);
                excel.Worksheets[list].Cells[radek, 7].PutValue(StringResource.GetString("strSoupisZPproFASledovaneObdobi") + tiskne);
                // radek is now 4, the description row.
                radek ++;

                MezistavbaNadpis.HorizontalAlignment = TextAlignmentType.Center;
                excel.Worksheets[list].Cells.Merge(radek, 1, 1, 8);
                excel.Worksheets[list].Cells[radek, 1].SetStyle(MezistavbaNadpis);
                // cerp_zapocitatelne and zapocitatelne are cast straight to Boolean, so both must
                // hold real bool values. The chosen template gets faZnacka, then the compliant or
                // non-compliant text, then the investor znacka as arguments 0, 1 and 2.
                if ((Boolean)ds.Tables["Zakazka"].Rows[0]["cerp_zapocitatelne"])
                {
                    excel.Worksheets[list].Cells[radek, 1].PutValue(string.Format(StringResource.GetString("strSoupisZPproFASoupisZPFACerpano"),
                        faZnacka,
                        (Boolean)ds.Tables["Faktura"].Rows[0]["zapocitatelne"] ? StringResource.GetString("strSoupisZPproFAZpusobila") : StringResource.GetString("strSoupisZPproFANezpusobila"),
                        ds.Tables["Faktura"].Rows[0]["zn_investor"].ToString().Trim()));
                }
                else
                {
                    // When cerp_zapocitatelne is false, the other template receives only two
                    // arguments: faZnacka and the investor znacka.
                    excel.Worksheets[list].Cells[radek, 1].PutValue(string.Format(StringResource.GetString("strSoupisZPproFASoupisZPFA"),
                        faZnacka,
                        ds.Tables["Faktura"].Rows[0]["zn_investor"].ToString().Trim()));
                }

                MezistavbaNadpis.HorizontalAlignment = TextAlignmentType.Right;
                // radek is now 6, the column header row; alignment is restored to Right first.
                radek += 2;

                excel.Worksheets[list].Cells[radek, 1].SetStyle(styHORNI_ROW);
                excel.Worksheets[list].Cells[radek, 1].PutValue(StringResource.GetString("strSoupisZPproFACisloPSSO"));
                excel.Worksheets[list].Cells[radek, 2].SetStyle(styHORNI_ROW);
                excel.Worksheets[list].Cells[radek, 2].PutValue(StringResource.GetString("strSoupisZPproFANazevPSSO"));
                excel.Worksheets[list].Cells[radek, 3].SetStyle(styHORNI_ROW);
                excel.Worksheets[list].Cells[radek, 3].PutValue(StringResource.GetString("strSoupisZPproFAPuvodniRozpocet"));
                excel.Worksheets[list].Cells[radek, 4].SetStyle(styHORNI_ROW);
                excel.Worksheets[list].Cells[radek, 4].PutValue(StringResource.GetString("strSoupisZPproFARozpocetPoZmenach"));
                excel.Worksheets[list].Cells[radek, 5].SetStyle(styHORNI_ROW);
                excel.Worksheets[list].Cells[radek, 5].PutValue(StringResource.GetString("strSoupisZPproFAFaktDoPredchoziFA"));
                // Only the current-amount header in column 6 is bold. The flag is cleared right
                // after its SetStyle, so the headers in columns 7 and 8 stay regular.
                styHORNI_ROW.Font.IsBold = true;
                excel.Worksheets[list].Cells[radek, 6].SetStyle(styHORNI_ROW);
                styHORNI_ROW.Font.IsBold = false;
                excel.Worksheets[list].Cells[radek, 6].PutValue(StringResource.GetString("strSoupisZPproFACastkaDleZP"));
                excel.Worksheets[list].Cells[radek, 7].SetStyle(styHORNI_ROW);
                excel.Worksheets[list].Cells[radek, 7].PutValue(StringResource.GetString("strSoupisZPproFACelkemFakturovano"));
                excel.Worksheets[list].Cells[radek, 8].SetStyle(styHORNI_ROW);
                excel.Worksheets[list].Cells[radek, 8].PutValue(StringResource.GetString("strSoupisZPproFAZustatek"));

                // The row height is auto-fitted because the header style wraps text. The freeze
                // keeps the rows above row 8, the first data row, and the margin column in view
                // while scrolling.
                excel.Worksheets[list].AutoFitRow(radek);
                excel.Worksheets[list].FreezePanes("A8", 8, 1);

                // zapsani vysledku sql dotazu 
                radek ++;
                // radek is 7 on entry, so each item fills one row from index 7 on. Formulas name
                // it as row radek + 1, e.g. row 8 for the first item.
                foreach (DataRow rw in ds.Tables["Fakturovane_obj"].Rows)
                {
                    styArial9Right.HorizontalAlignment = TextAlignmentType.Center;
                    nazevSloupce = "znacka";
                    if (rw[nazevSloupce] != null &&
                        rw[nazevSloupce] != DBNull.Value &&
                        rw[nazevSloupce].ToString().Length != 0)
                    {
                        excel.Worksheets[list].Cells[radek, 1].SetStyle(styArial9Right);
                        excel.Worksheets[list].Cells[radek, 1].PutValue(rw[nazevSloupce].ToString().Trim());
                    }

                    nazevSloupce = "nazev";
                    if (rw[nazevSloupce] != null &&
                        rw[nazevSloupce] != DBNull.Value &&
                        rw[nazevSloupce].ToString().Length != 0)
                    {
                        // Item names use the wrapping style, and the row is auto-fitted so long
                        // names show in full. Code and name cells are left unstyled and blank when
                        // the value is missing.
                        excel.Worksheets[list].Cells[radek, 2].SetStyle(styArial9RightBold);
                        excel.Worksheets[list].Cells[radek, 2].PutValue(rw[nazevSloupce].ToString().Trim());
                        excel.Worksheets[list].AutoFitRow(radek); // pro text v odstavcich
                    }

                    styArial9Right.HorizontalAlignment = TextAlignmentType.Right;
                    // Each of the four amount columns (3 to 6) gets 0m when its field is null,
                    // DBNull or empty. Every amount cell therefore holds a number that the
                    // formulas in columns 7 and 8 can use.
                    nazevSloupce = "oc_puv";
                    excel.Worksheets[list].Cells[radek, 3].SetStyle(styArial9Right);
                    if (rw[nazevSloupce] != null &&
                        rw[nazevSloupce] != DBNull.Value &&
                        rw[nazevSloupce].ToString().Length != 0)
                    {
                        excel.Worksheets[list].Cells[radek, 3].PutValue(Convert.ToDecimal(rw[nazevSloupce]));
                    }
                    else
                    {
                        excel.Worksheets[list].Cells[radek, 3].PutValue(0m);
                    }

                    nazevSloupce = "oc";
                    excel.Worksheets[list].Cells[radek, 4].SetStyle(styArial9Right);
                    if (rw[nazevSloupce] != null &&
                        rw[nazevSloupce] != DBNull.Value &&
                        rw[nazevSloupce].ToString().Length != 0)
                    {
                        excel.Worksheets[list].Cells[radek, 4].PutValue(Convert.ToDecimal(rw[nazevSloupce]));
                    }
                    else
                    {
                        excel.Worksheets[list].Cells[radek, 4].PutValue(0m);
                    }

                    nazevSloupce = "cerpano_do";
                    excel.Worksheets[list].Cells[radek, 5].SetStyle(styArial9Right);
                    if (rw[nazevSloupce] != null &&
                        rw[nazevSloupce] != DBNull.Value &&
                        rw[nazevSloupce].ToString().Length != 0)
                    {
                        excel.Worksheets[list].Cells[radek, 5].PutValue(Convert.ToDecimal(rw[nazevSloupce]));
                    }
                    else
                    {
                        excel.Worksheets[list].Cells[radek, 5].PutValue(0m);
                    }

                    nazevSloupce = "cerpano_akt";
                    // Only the current-amount cell is bold. The flag is cleared right after
                    // SetStyle so that columns 7 and 8 of this row and the next rows are regular.
                    styArial9Right.Font.IsBold = true;
                    excel.Worksheets[list].Cells[radek, 6].SetStyle(styArial9Right);
                    styArial9Right.Font.IsBold = false;
                    if (rw[nazevSloupce] != null &&
                        rw[nazevSloupce] != DBNull.Value &&
                        rw[nazevSloupce].ToString().Length != 0)
                    {
                        excel.Worksheets[list].Cells[radek, 6].PutValue(Convert.ToDecimal(rw[nazevSloupce]));
                    }
                    else
                    {
                        excel.Worksheets[list].Cells[radek, 6].PutValue(0m);
                    }

                    // Column 7 is the rounded sum of the previously invoiced and current amounts.
                    // vratPismeno is given the column index plus one, as on the recap sheet, so 6
                    // and 7 address columns 5 and 6. For the first item, radek 7 puts row 8 into
                    // both references.
                    excel.Worksheets[list].Cells[radek, 7].SetStyle(styArial9Right);
                    excel.Worksheets[list].Cells[radek, 7].Formula = "=ROUND("
                                                                        + vratPismeno(6).ToString() + (radek + 1) + "+"
                                                                        + vratPismeno(7).ToString() + (radek + 1) + ",2)";

                    // Column 8 is the rounded remainder: budget after changes minus previously
                    // invoiced minus current, taken from columns 4, 5 and 6 of the same row.
                    excel.Worksheets[list].Cells[radek, 8].SetStyle(styArial9Right);
                    excel.Worksheets[list].Cells[radek, 8].Formula = "=ROUND("
                                                                        + vratPismeno(5).ToString() + (radek + 1) + "-"
                                                                        + vratPismeno(6).ToString() + (radek + 1) + "-"
                                                                        + vratPismeno(7).ToString() + (radek + 1) + ",2)";
                    
                    radek ++;
                }

                // radek is still 7 only when Fakturovane_obj had no rows. In that case no totals
                // row is written.
                if (radek != 7)
                {
                    styArial9Right.Font.IsBold = true;
                    excel.Worksheets[list].Cells[radek, 1].SetStyle(styArial9Right);
                    excel.Worksheets[list].Cells[radek, 2].SetStyle(styArial9Right);
                    excel.Worksheets[list].Cells[radek, 2].PutValue(StringResource.GetString("strSoupisZPproFACelkemZaVyber"));

                    excel.Worksheets[list].Cells[radek, 3].SetStyle(styArial9Right);
                    // Each total sums its column from row 8 down to row radek. For example, three
                    // items fill indices 7 to 9, so radek is 10 and the range 8:10 covers exactly
                    // those rows, because the row numbers count from 1.
                    excel.Worksheets[list].Cells[radek, 3].Formula = "=SUM("
                        + vratPismeno(4).ToString() + "8:"
                        + vratPismeno(4).ToString() + radek
                        + ")";
                    excel.Worksheets[list].Cells[radek, 4].SetStyle(styArial9Right);
                    excel.Worksheets[list].Cells[radek, 4].Formula = "=SUM("
                        + vratPismeno(5).ToString() + "8:"
                        + vratPismeno(5).ToString() + radek
                        + ")";

                    excel.Worksheets[list].Cells[radek, 5].SetStyle(styArial9Right);
                    excel.Worksheets[list].Cells[radek, 5].Formula = "=SUM("
                        + vratPismeno(6).ToString() + "8:"
                        + vratPismeno(6).ToString() + radek
                        + ")";
                    excel.Worksheets[list].Cells[radek, 6].SetStyle(styArial9Right);
                    excel.Worksheets[list].Cells[radek, 6].Formula = "=SUM("
                        + vratPismeno(7).ToString() + "8:"
                        + vratPismeno(7).ToString() + radek
                        + ")";

                    excel.Worksheets[list].Cells[radek, 7].SetStyle(styArial9Right);
                    excel.Worksheets[list].Cells[radek, 7].Formula = "=SUM("
                        + vratPismeno(8).ToString() + "8:"
                        + vratPismeno(8).ToString() + radek
                        + ")";
                    excel.Worksheets[list].Cells[radek, 8].SetStyle(styArial9Right);
                    excel.Worksheets[list].Cells[radek, 8].Formula = "=SUM("
                        + vratPismeno(9).ToString() + "8:"
                        + vratPismeno(9).ToString() + radek
                        + ")";
                    // Bold is cleared so that the second sheet starts with a regular
                    // styArial9Right.
                    styArial9Right.Font.IsBold = false;
                }
                
                // second sheet
                excel.Worksheets.Add();
                
                // stavbaPartner carries the partner znacka into the block labels. It is set only
                // when the partner's znacka is non-empty.
                string stavbaPartner = "";
                // Named column indices 1 to 9 for the recap sheet, whose table is one column wider
                // than the first sheet's.
                int sloupecA = 1;
                int sloupecB = 2;
                int sloupecC = 3;
                int sloupecD = 4;
                int sloupecE = 5;
                int sloupecF = 6;
                int sloupecG = 7;
                int sloupecH = 8;
                int sloupecI = 9;

                // The sheet added just above is at index 1, and its rows are counted from 0 again.
                list ++;
                radek = 0;

                excel.Worksheets[list].IsGridlinesVisible = false;
                excel.Worksheets[list].Cells.SetColumnWidth(0, 0.5);
                excel.Worksheets[list].Cells.SetColumnWidth(sloupecA, 20);
                excel.Worksheets[list].Cells.SetColumnWidth(sloupecB, 20);
                excel.Worksheets[list].Cells.SetColumnWidth(sloupecC, 20);
                excel.Worksheets[list].Cells.SetColumnWidth(sloupecA, 20);
                excel.Worksheets[list].Cells.SetColumnWidth(sloupecD, 20);
                excel.Worksheets[list].Cells.SetColumnWidth(sloupecE, 20);
                excel.Worksheets[list].Cells.SetColumnWidth(sloupecF, 20);
                excel.Worksheets[list].Cells.SetColumnWidth(sloupecG, 20);
                excel.Worksheets[list].Cells.SetColumnWidth(sloupecH, 20);
                excel.Worksheets[list].Cells.SetColumnWidth(sloupecI, 20);

                // Unlike the first sheet, row 4 is a 6-point spacer here, because the description
                // line is absent.
                excel.Worksheets[list].Cells.SetRowHeight(0, 13);
                excel.Worksheets[list].Cells.SetRowHeight(1, 20);
                excel.Worksheets[list].Cells.SetRowHeight(2, 6);
                excel.Worksheets[list].Cells.SetRowHeight(3, 14);
                excel.Worksheets[list].Cells.SetRowHeight(4, 6);
                
                excel.Worksheets[list].Pictures.Add(0, 0, logoASPE);
                excel.Worksheets[list].Pictures[0].Height = 20;
                excel.Worksheets[list].Pictures[0].Width = 20;
                // On this sheet the fixed label and the company name share the single cell in
                // column 1.
                excel.Worksheets[list].Cells[0, 1].PutValue("   Aspe" + "        " + StringResource.GetString("strFirma")
                                                        + (ds.Tables["Firma"].Rows[0]["nazev"] != null || ds.Tables["Firma"].Rows[0]["nazev"] != DBNull.Value ? ds.Tables["Firma"].Rows[0]["nazev"].ToString().Trim() : ""));

                radek++;
                // radek is 1: the sheet gets its fixed recap name and the title row is styled.
                excel.Worksheets[list].Name = StringResource.GetString("strSoupisZPproFARekapitulace");
                excel.Worksheets[list].Cells[radek, 1].SetStyle(HlavniNadpis);

                // The ZohledniPredchFAvMes flag in Parametry picks between the two title texts and
                // must hold a bool value.
                if ((Boolean)ds.Tables["Parametry"].Rows[0]["ZohledniPredchFAvMes"] == true)
                {
                    excel.Worksheets[list].Cells[radek, 1].PutValue(StringResource.GetString("strSoupisZPproFARekapitulaceCelkemVcetneAktFA"));
                }
                else
                {
                    excel.Worksheets[list].Cells[radek, 1].PutValue(StringResource.GetString("strSoupisZPproFARekapitulaceCelkemDoKonceSledObd"));
                }

                excel.Worksheets[list].Cells.Merge(radek, 1, 1, 8, false);
                radek += 2;

                // The construction label is built from the Zakazka row as on the first sheet, then
                // written after the strStavba text in one left-aligned cell.
                if (ds.Tables["Zakazka"].Rows[0]["znacka"] != null &&
                    ds.Tables["Zakazka"].Rows[0]["znacka"] != DBNull.Value &&
                    ds.Tables["Zakazka"].Rows[0]["znacka"].ToString().Length != 0)
                {
                    zakazkaZnacka = ds.Tables["Zakazka"].Rows[0]["znacka"].ToString().Trim();
                }

                if (ds.Tables["Zakazka"].Rows[0]["nazev"] != null &&
                    ds.Tables["Zakazka"].Rows[0]["nazev"] != DBNull.Value &&
                    ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Length != 0)
                {
                    zakazkaZnacka = zakazkaZnacka + " - " + ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Trim();
                }

                MezistavbaNadpis.HorizontalAlignment = TextAlignmentType.Left;
                excel.Worksheets[list].Cells[radek, 1].SetStyle(MezistavbaNadpis);
                excel.Worksheets[list].Cells[radek, 1].PutValue(StringResource.GetString("strStavba") + " " + zakazkaZnacka);
                MezistavbaNadpis.HorizontalAlignment = TextAlignmentType.Right;

                // The month is mapped to its resource text again, with the same accepted forms as
                // on the first sheet.
                if (ds.Tables["Faktura"].Rows[0]["mesic"] != null && 
                    ds.Tables["Faktura"].Rows[0]["mesic"] != DBNull.Value &&
                    ds.Tables["Faktura"].Rows[0]["mesic"].ToString().Length != 0)
                {
                    switch (ds.Tables["Faktura"].Rows[0]["mesic"].ToString().Trim())
                    {
                        case "1":
                        case "01":
                            {
                                tiskne = StringResource.GetString("strSoupisZPproFALeden");
                                break;
                            }
                        case "2":
                        case "02":
                            {
                                tiskne = StringResource.GetString("strSoupisZPproFAUnor");
                                break;
                            }
                        case "3":
                        case "03":
                            {
                                tiskne = StringResource.GetString("strSoupisZPproFABrezen");
                                break;
                            }
                        case "4":
                        case "04":
                            {
                                tiskne = StringResource.GetString("strSoupisZPproFADuben");
                                break;
                            }
                        case "5":
                        case "05":
                            {
                                tiskne = StringResource.GetString("strSoupisZPproFAKveten");
                                break;
                            }
                        case "6":
                        case "06":
                            {
                                tiskne = StringResource.GetString("strSoupisZPproFACerven");
                                break;
                            }
                        case "7":
                        case "07":
                            {
                                tiskne = StringResource.GetString("strSoupisZPproFACervenec");
                                break;
                            }
                        case "8":
                        case "08":
                            {
                                tiskne = StringResource.GetString("strSoupisZPproFASrpen");
                                break;
                            }
                        case "9":
                        case "09":
                            {
                                tiskne = StringResource.GetString("strSoupisZPproFAZari");
                                break;
                            }
                        case "10":
                            {
                                tiskne = StringResource.GetString("strSoupisZPproFARijen");
                                break;
                            }
                        case "11":
                            {
                                tiskne = StringResource.GetString("strSoupisZPproFAListopad");
                                break;
                            }
                        case "12":
                            {
                                tiskne = StringResource.GetString("strSoupisZPproFAProsinec");
                                break;
                            }

                        default:
                            break;

                    }
                }

                if (ds.Tables["Faktura"].Rows[0]["rok"] != null &&
                    ds.Tables["Faktura"].Rows[0]["rok"] != DBNull.Value &&
                    ds.Tables["Faktura"].Rows[0]["rok"].ToString().Length != 0)
                {
                    tiskne += ds.Tables["Faktura"].Rows[0]["rok"].ToString().Trim();
                }

                // The period spans sloupecH and sloupecI merged, at the right end of the wider
                // table.
                excel.Worksheets[list].Cells.Merge(radek, sloupecH, 1, 2);
                excel.Worksheets[list].Cells[radek, sloupecH].SetStyle(MezistavbaNadpis);
                excel.Worksheets[list].Cells[radek, sloupecH].PutValue(StringResource.GetString("strSoupisZPproFASledovaneObdobi") + tiskne);

                // radek is now 5, the header row. flag.All makes ApplyStyle copy every property of
                // styHORNI_ROW onto the range, not just a chosen few.
                radek += 2;
                StyleFlag flag = new StyleFlag();
                flag.All = true;
                Range range = excel.Worksheets[list].Cells.CreateRange(radek, sloupecA, 1, 3);
                range.Merge();
                range.ApplyStyle(styHORNI_ROW, flag);
                // The merged label columns A to C get an empty, styled header so the border runs
                // along the whole header row.
                excel.Worksheets[list].Cells[radek, sloupecA].PutValue("");
                
                excel.Worksheets[list].Cells[radek, sloupecD].SetStyle(styHORNI_ROW);
                excel.Worksheets[list].Cells[radek, sloupecD].PutValue(StringResource.GetString("strSoupisZPproFAPuvodniRozpocet"));
                excel.Worksheets[list].Cells[radek, sloupecE].SetStyle(styHORNI_ROW);
                excel.Worksheets[list].Cells[radek, sloupecE].PutValue(StringResource.GetString("strSoupisZPproFARozpocetPoZmenach"));
                excel.Worksheets[list].Cells[radek, sloupecF].SetStyle(styHORNI_ROW);
                excel.Worksheets[list].Cells[radek, sloupecF].PutValue(StringResource.GetString("strSoupisZPproFAFaktDoPredchoziFA"));
                styHORNI_ROW.Font.IsBold = true;
                excel.Worksheets[list].Cells[radek, sloupecG].SetStyle(styHORNI_ROW);
                styHORNI_ROW.Font.IsBold = false;
                excel.Worksheets[list].Cells[radek, sloupecG].PutValue(StringResource.GetString("strSoupisZPproFACastkaDleZP"));
                excel.Worksheets[list].Cells[radek, sloupecH].SetStyle(styHORNI_ROW);
                excel.Worksheets[list].Cells[radek, sloupecH].PutValue(StringResource.GetString("strSoupisZPproFACelkemFakturovano"));
                excel.Worksheets[list].Cells[radek, sloupecI].SetStyle(styHORNI_ROW);
                excel.Worksheets[list].Cells[radek, sloupecI].PutValue(StringResource.GetString("strSoupisZPproFAZustatek"));
                excel.Worksheets[list].AutoFitRow(radek);
                // radek is now 6, the first row of the first partner block.
                radek ++;

                // Set once here, so every partner label in the blocks below is bold.
                styArial9RightBold.Font.IsBold = true;

                // Each partner writes five rows: compliant, non-compliant, outside-ZP compliant,
                // outside-ZP non-compliant, and a total. The total formulas reach back three and
                // four rows, so this order must stay fixed.
                foreach (DataRow rw in ds.Tables["Partneri"].Rows)
                {
                    // kod is cast to int and put into the filter text, e.g. "kod_partnera = 5".
                    // The [0] needs at least one matching FakturovanoInvCelkem row; with none, the
                    // indexing throws.
                    DataRow dr = ds.Tables["FakturovanoInvCelkem"].Select("kod_partnera = " + (int)rw["kod"])[0];

                    excel.Worksheets[list].Cells[radek, sloupecA].SetStyle(styArial9RightBold);

                    // A partner with an empty znacka leaves stavbaPartner holding the value set
                    // before.
                    if (rw["znacka"] != null &&
                        rw["znacka"] != DBNull.Value &&
                        rw["znacka"].ToString().Length != 0)
                    {
                        stavbaPartner = rw["znacka"].ToString().Trim();
                    }

                    // With cerp_zapocitatelne true the label names the compliant part; otherwise a
                    // generic per-investor label is used for this row and for the next one.
                    if ((Boolean)ds.Tables["Zakazka"].Rows[0]["cerp_zapocitatelne"] == true)
                    {
                        excel.Worksheets[list].Cells[radek, sloupecA].PutValue(string.Format(StringResource.GetString("strSoupisZPproFACelkemZaInvestoraZpusobile"), stavbaPartner));
                    }
                    else
                    {
                        excel.Worksheets[list].Cells[radek, sloupecA].PutValue(string.Format(StringResource.GetString("strSoupisZPproFACelkemZaInvestora"), stavbaPartner));
                    }
                    // The label spans columns A to C, merged after it is written.
                    excel.Worksheets[list].Cells.CreateRange(radek, sloupecA, 1, 3).Merge();

                    // The first row of the block takes oc_puv, oc, cerpano_do and cerpano_akt from
                    // the partner's FakturovanoInvCelkem row. Missing values become 0m.
                    excel.Worksheets[list].Cells[radek, sloupecD].SetStyle(styArial9Right);
                    if (dr["oc_puv"] != null &&
                        dr["oc_puv"] != DBNull.Value &&
                        dr["oc_puv"].ToString().Length != 0)
                    {
                        excel.Worksheets[list].Cells[radek, sloupecD].PutValue(Convert.ToDecimal(dr["oc_puv"]));
                    }
                    else
                    {
                        excel.Worksheets[list].Cells[radek, sloupecD].PutValue(0m);
                    }

                    excel.Worksheets[list].Cells[radek, sloupecE].SetStyle(styArial9Right);
                    if (dr["oc"] != null &&
                        dr["oc"] != DBNull.Value &&
                        dr["oc"].ToString().Length != 0)
                    {
                        excel.Worksheets[list].Cells[radek, sloupecE].PutValue(Convert.ToDecimal(dr["oc"]));
                    }
                    else
                    {
                        excel.Worksheets[list].Cells[radek, sloupecE].PutValue(0m);
                    }

                    excel.Worksheets[list].Cells[radek, sloupecF].SetStyle(styArial9Right);
                    if (dr["cerpano_do"] != null &&
                        dr["cerpano_do"] != DBNull.Value &&
                        dr["cerpano_do"].ToString().Length != 0)
                    {
                        excel.Worksheets[list].Cells[radek, sloupecF].PutValue(Convert.ToDecimal(dr["cerpano_do"]));
                    }
                    else
                    {
                        excel.Worksheets[list].Cells[radek, sloupecF].PutValue(0m);
                    }

                    styArial9Right.Font.IsBold = true;
                    excel.Worksheets[list].Cells[radek, sloupecG].SetStyle(styArial9Right);
                    styArial9Right.Font.IsBold = false;
                    if (dr["cerpano_akt"] != null &&
                        dr["cerpano_akt"] != DBNull.Value &&
                        dr["cerpano_akt"].ToString().Length != 0)
                    {
                        excel.Worksheets[list].Cells[radek, sloupecG].PutValue(Convert.ToDecimal(dr["cerpano_akt"]));
                    }
                    else
                    {
                        excel.Worksheets[list].Cells[radek, sloupecG].PutValue(0m);
                    }

                    excel.Worksheets[list].Cells[radek, sloupecH].SetStyle(styArial9Right);
                    // The total and remainder formulas match the first sheet. sloupecF + 1 and
                    // sloupecG + 1 address columns F and G of this row, with row number radek + 1.
                    excel.Worksheets[list].Cells[radek, sloupecH].Formula = "=ROUND("
                                                                        + vratPismeno(sloupecF + 1).ToString() + (radek + 1) + "+"
                                                                        + vratPismeno(sloupecG + 1).ToString() + (radek + 1) + ",2)";

                    excel.Worksheets[list].Cells[radek, sloupecI].SetStyle(styArial9Right);
                    excel.Worksheets[list].Cells[radek, sloupecI].Formula = "=ROUND("
                                                                        + vratPismeno(sloupecE + 1).ToString() + (radek + 1) + "-"
                                                                        + vratPismeno(sloupecF + 1).ToString() + (radek + 1) + "-"
                                                                        + vratPismeno(sloupecG + 1).ToString() + (radek + 1) + ",2)";
                    
                    radek ++;

                    // The second row repeats the layout with the _opak columns of the same
                    // FakturovanoInvCelkem row.
                    excel.Worksheets[list].Cells[radek, sloupecA].SetStyle(styArial9RightBold);
                    if ((Boolean)ds.Tables["Zakazka"].Rows[0]["cerp_zapocitatelne"] == true)
                    {
                        excel.Worksheets[list].Cells[radek, sloupecA].PutValue(string.Format(StringResource.GetString("strSoupisZPproFACelkemZaInvestoraNezpusobile"), stavbaPartner));
                    }
                    else
                    {
                        excel.Worksheets[list].Cells[radek, sloupecA].PutValue(string.Format(StringResource.GetString("strSoupisZPproFACelkemZaInvestora"), stavbaPartner));
                    }
                                                                    
                    excel.Worksheets[list].Cells.CreateRange(radek, sloupecA, 1, 3).Merge();
                    excel.Worksheets[list].Cells[radek, sloupecD].SetStyle(styArial9Right);
                    if (dr["oc_puv_opak"] != null &&
                        dr["oc_puv_opak"] != DBNull.Value &&
                        dr["oc_puv_opak"].ToString().Length != 0)
                    {
                        excel.Worksheets[list].Cells[radek, sloupecD].PutValue(Convert.ToDecimal(dr["oc_puv_opak"]));
                    }
                    else
                    {
                        excel.Worksheets[list].Cells[radek, sloupecD].PutValue(0m);
                    }

                    excel.Worksheets[list].Cells[radek, sloupecE].SetStyle(styArial9Right);
                    if (dr["oc_opak"] != null &&
                        dr["oc_opak"] != DBNull.Value &&
                        dr["oc_opak"].ToString().Length != 0)
                    {
                        excel.Worksheets[list].Cells[radek, sloupecE].PutValue(Convert.ToDecimal(dr["oc_opak"]));
                    }
                    else
                    {
                        excel.Worksheets[list].Cells[radek, sloupecE].PutValue(0m);
                    }

                    excel.Worksheets[list].Cells[radek, sloupecF].SetStyle(styArial9Right);
                    if (dr["cerpano_do_opak"] != null &&
                        dr["cerpano_do_opak"] != DBNull.Value &&
                        dr["cerpano_do_opak"].ToString().Length != 0)
                    {
                        excel.Worksheets[list].Cells[radek, sloupecF].PutValue(Convert.ToDecimal(dr["cerpano_do_opak"]));
                    }
                    else
                    {
                        excel.Worksheets[list].Cells[radek, sloupecF].PutValue(0m);
                    }

                    styArial9Right.Font.IsBold = true;
                    excel.Worksheets[list].Cells[radek, sloupecG].SetStyle(styArial9Right);
                    styArial9Right.Font.IsBold = false;
                    if (dr["cerpano_akt_opak"] != null &&
                        dr["cerpano_akt_opak"] != DBNull.Value &&
                        dr["cerpano_akt_opak"].ToString().Length != 0)
                    {
                        excel.Worksheets[list].Cells[radek, sloupecG].PutValue(Convert.ToDecimal(dr["cerpano_akt_opak"]));
                    }
                    else
                    {
                        excel.Worksheets[list].Cells[radek, sloupecG].PutValue(0m);
                    }

                    excel.Worksheets[list].Cells[radek, sloupecH].SetStyle(styArial9Right);
                    excel.Worksheets[list].Cells[radek, sloupecH].Formula = "=ROUND("
                                                                        + vratPismeno(sloupecF + 1).ToString() + (radek + 1) + "+"
                                                                        + vratPismeno(sloupecG + 1).ToString() + (radek + 1) + ",2)";

                    excel.Worksheets[list].Cells[radek, sloupecI].SetStyle(styArial9Right);
                    excel.Worksheets[list].Cells[radek, sloupecI].Formula = "=ROUND("
                                                                        + vratPismeno(sloupecE + 1).ToString() + (radek + 1) + "-"
                                                                        + vratPismeno(sloupecF + 1).ToString() + (radek + 1) + "-"
                                                                        + vratPismeno(sloupecG + 1).ToString() + (radek + 1) + ",2)";
                    
                    radek ++;

                    excel.Worksheets[list].Cells[radek, sloupecA].SetStyle(styArial9RightBold);
                    if ((Boolean)ds.Tables["Zakazka"].Rows[0]["cerp_zapocitatelne"] == true)
                    {
                        excel.Worksheets[list].Cells[radek, sloupecA].PutValue(string.Format(StringResource.GetString("strSoupisZPproFACelkemZaInvestoraFaktMimoZPZpusobile"), stavbaPartner));
                    }
                    else
                    {
                        excel.Worksheets[list].Cells[radek, sloupecA].PutValue(string.Format(StringResource.GetString("strSoupisZPproFACelkemZaInvestoraFaktMimoZP"), stavbaPartner));
                    }

                    excel.Worksheets[list].Cells.CreateRange(radek, sloupecA, 1, 3).Merge();
                    excel.Worksheets[list].Cells[radek, sloupecF].SetStyle(styArial9Right);
                    if (dr["RZDoZapoc"] != null &&
                        dr["RZDoZapoc"] != DBNull.Value &&
                        dr["RZDoZapoc"].ToString().Length != 0)
                    {
                        excel.Worksheets[list].Cells[radek, sloupecF].PutValue(Convert.ToDecimal(dr["RZDoZapoc"]));
                    }
                    else
                    {
                        excel.Worksheets[list].Cells[radek, sloupecF].PutValue(0m);
                    }

                    styArial9Right.Font.IsBold = true;
                    excel.Worksheets[list].Cells[radek, sloupecG].SetStyle(styArial9Right);
                    styArial9Right.Font.IsBold = false;
                    if (dr["RZAktZapoc"] != null &&
                        dr["RZAktZapoc"] != DBNull.Value &&
                        dr["RZAktZapoc"].ToString().Length != 0)
                    {
                        excel.Worksheets[list].Cells[radek, sloupecG].PutValue(Convert.ToDecimal(dr["RZAktZapoc"]));
                    }
                    else
                    {
                        excel.Worksheets[list].Cells[radek, sloupecG].PutValue(0m);
                    }

                    excel.Worksheets[list].Cells[radek, sloupecH].SetStyle(styArial9Right);
                    excel.Worksheets[list].Cells[radek, sloupecH].Formula = "=ROUND("
                                                                        + vratPismeno(sloupecF + 1).ToString() + (radek + 1) + "+"
                                                                        + vratPismeno(sloupecG + 1).ToString() + (radek + 1) + ",2)";
                    radek ++;

                    // The fourth row takes the RZDoNeZapoc and RZAktNeZapoc values, mirroring the
                    // third row's RZDoZapoc and RZAktZapoc.
                    excel.Worksheets[list].Cells[radek, sloupecA].SetStyle(styArial9RightBold);
                    if ((Boolean)ds.Tables["Zakazka"].Rows[0]["cerp_zapocitatelne"] == true)
                    {
                        excel.Worksheets[list].Cells[radek, sloupecA].PutValue(string.Format(StringResource.GetString("strSoupisZPproFACelkemZaInvestoraFaktMimoZPNezpusobile"), stavbaPartner));
                    }
                    else
                    {
                        excel.Worksheets[list].Cells[radek, sloupecA].PutValue(string.Format(StringResource.GetString("strSoupisZPproFACelkemZaInvestoraFaktMimoZP"), stavbaPartner));
                    }

                    excel.Worksheets[list].Cells.CreateRange(radek, sloupecA, 1, 3).Merge();
                    excel.Worksheets[list].Cells[radek, sloupecF].SetStyle(styArial9Right);
                    if (dr["RZDoNeZapoc"] != null &&
                        dr["RZDoNeZapoc"] != DBNull.Value &&
                        dr["RZDoNeZapoc"].ToString().Length != 0)
                    {
                        excel.Worksheets[list].Cells[radek, sloupecF].PutValue(Convert.ToDecimal(dr["RZDoNeZapoc"]));
                    }
                    else
                    {
                        excel.Worksheets[list].Cells[radek, sloupecF].PutValue(0m);
                    }

                    styArial9Right.Font.IsBold = true;
                    excel.Worksheets[list].Cells[radek, sloupecG].SetStyle(styArial9Right);
                    styArial9Right.Font.IsBold = false;
                    if (dr["RZAktNeZapoc"] != null &&
                        dr["RZAktNeZapoc"] != DBNull.Value &&
                        dr["RZAktNeZapoc"].ToString().Length != 0)
                    {
                        excel.Worksheets[list].Cells[radek, sloupecG].PutValue(Convert.ToDecimal(dr["RZAktNeZapoc"]));
                    }
                    else
                    {
                        excel.Worksheets[list].Cells[radek, sloupecG].PutValue(0m);
                    }

                    excel.Worksheets[list].Cells[radek, sloupecH].SetStyle(styArial9Right);
                    excel.Worksheets[list].Cells[radek, sloupecH].Formula = "=ROUND("
                                                                        + vratPismeno(sloupecF + 1).ToString() + (radek + 1) + "+"
                                                                        + vratPismeno(sloupecG + 1).ToString() + (radek + 1) + ",2)";

                    radek ++;

                    // The fifth row totals the block with formulas only; no DataRow values are
                    // written here.
                    excel.Worksheets[list].Cells[radek, sloupecA].SetStyle(styArial9RightBold);

                    excel.Worksheets[list].Cells[radek, sloupecA].PutValue(string.Format(StringResource.GetString("strSoupisZPproFACelkemZaInvestoraCelkem"), stavbaPartner));
                    
                    excel.Worksheets[list].Cells.CreateRange(radek, sloupecA, 1, 3).Merge();
                    excel.Worksheets[list].Cells[radek, sloupecD].SetStyle(styArial9Right);
                    // The references radek - 3 and radek - 2 name the block's first two rows,
                    // because sheet rows count from 1. For the first partner, the total sits at
                    // index 10, and rows 7 and 8 are indices 6 and 7. Budgets exist only on those
                    // two rows.
                    excel.Worksheets[list].Cells[radek, sloupecD].Formula = "=ROUND("
                                                                        + vratPismeno(sloupecD + 1).ToString() + (radek - 3) + "+" 
                                                                        + vratPismeno(sloupecD + 1).ToString() + (radek - 2) + ",2)"; 

                    excel.Worksheets[list].Cells[radek, sloupecE].SetStyle(styArial9Right);
                    excel.Worksheets[list].Cells[radek, sloupecE].Formula = "=ROUND("
                                                                        + vratPismeno(sloupecE + 1).ToString() + (radek - 3) + "+" 
                                                                        + vratPismeno(sloupecE + 1).ToString() + (radek - 2) + ",2)"; 
                    excel.Worksheets[list].Cells[radek, sloupecF].SetStyle(styArial9Right);
                    // F, G and H add all four detail rows (radek - 3 to radek, i.e. indices radek
                    // - 4 to radek - 1), since the outside-ZP rows carry invoiced amounts.
                    excel.Worksheets[list].Cells[radek, sloupecF].Formula = "=ROUND("
                                                                        + vratPismeno(sloupecF + 1).ToString() + (radek - 3) + "+"
                                                                        + vratPismeno(sloupecF + 1).ToString() + (radek - 2) + "+"
                                                                        + vratPismeno(sloupecF + 1).ToString() + (radek - 1) + "+"
                                                                        + vratPismeno(sloupecF + 1).ToString() + radek + ",2)";
                    styArial9Right.Font.IsBold = true;
                    excel.Worksheets[list].Cells[radek, sloupecG].SetStyle(styArial9Right);
                    styArial9Right.Font.IsBold = false;
                    excel.Worksheets[list].Cells[radek, sloupecG].Formula = "=ROUND("
                                                                        + vratPismeno(sloupecG + 1).ToString() + (radek - 3) + "+"
                                                                        + vratPismeno(sloupecG + 1).ToString() + (radek - 2) + "+"
                                                                        + vratPismeno(sloupecG + 1).ToString() + (radek - 1) + "+"
                                                                        + vratPismeno(sloupecG + 1).ToString() + radek + ",2)";
                    excel.Worksheets[list].Cells[radek, sloupecH].SetStyle(styArial9Right);
                    excel.Worksheets[list].Cells[radek, sloupecH].Formula = "=ROUND("
                                                                        + vratPismeno(sloupecH + 1).ToString() + (radek - 3) + "+"
                                                                        + vratPismeno(sloupecH + 1).ToString() + (radek - 2) + "+"
                                                                        + vratPismeno(sloupecH + 1).ToString() + (radek - 1) + "+"
                                                                        + vratPismeno(sloupecH + 1).ToString() + radek + ",2)";
                    excel.Worksheets[list].Cells[radek, sloupecI].SetStyle(styArial9Right);
                    // The remainder total adds only the first two rows, the only rows of the block
                    // with a remainder formula.
                    excel.Worksheets[list].Cells[radek, sloupecI].Formula = "=ROUND("
                                                                        + vratPismeno(sloupecI + 1).ToString() + (radek - 3) + "+"
                                                                        + vratPismeno(sloupecI + 1).ToString() + (radek - 2) + ",2)";
                    radek ++;
                }
                
                // The whole-construction row follows the last partner block. With no partners, it
                // lands directly under the header at index 6.
                excel.Worksheets[list].Cells[radek, sloupecA].SetStyle(styArial9RightBold);
                excel.Worksheets[list].Cells[radek, sloupecA].PutValue(StringResource.GetString("strSoupisZPproFACelkemZaStavbu"));
                excel.Worksheets[list].Cells.CreateRange(radek, sloupecA, 1, 3).Merge();
                excel.Worksheets[list].Cells[radek, sloupecD].SetStyle(styArial9Right);

                // Values come from FakturovanoVar row 0. The invoiced columns F and G use
                // cerpano_doN and cerpano_aktN rather than the names used per partner.
                if (ds.Tables["FakturovanoVar"].Rows[0]["oc_puv"] != null &&
                    ds.Tables["FakturovanoVar"].Rows[0]["oc_puv"] != DBNull.Value &&
                    ds.Tables["FakturovanoVar"].Rows[0]["oc_puv"].ToString().Length != 0)
                {
                    excel.Worksheets[list].Cells[radek, sloupecD].PutValue(Convert.ToDecimal(ds.Tables["FakturovanoVar"].Rows[0]["oc_puv"]));
                }
                else
                {
                    excel.Worksheets[list].Cells[radek, sloupecD].PutValue(0m);
                }

                excel.Worksheets[list].Cells[radek, sloupecE].SetStyle(styArial9Right);
                if (ds.Tables["FakturovanoVar"].Rows[0]["oc"] != null &&
                     ds.Tables["FakturovanoVar"].Rows[0]["oc"] != DBNull.Value &&
                     ds.Tables["FakturovanoVar"].Rows[0]["oc"].ToString().Length != 0)
                {
                    excel.Worksheets[list].Cells[radek, sloupecE].PutValue(Convert.ToDecimal(ds.Tables["FakturovanoVar"].Rows[0]["oc"]));
                }
                else
                {
                    excel.Worksheets[list].Cells[radek, sloupecE].PutValue(0m);
                }

                excel.Worksheets[list].Cells[radek, sloupecF].SetStyle(styArial9Right);
                if (ds.Tables["FakturovanoVar"].Rows[0]["cerpano_doN"] != null &&
                     ds.Tables["FakturovanoVar"].Rows[0]["cerpano_doN"] != DBNull.Value &&
                     ds.Tables["FakturovanoVar"].Rows[0]["cerpano_doN"].ToString().Length != 0)
                {
                    excel.Worksheets[list].Cells[radek, sloupecF].PutValue(Convert.ToDecimal(ds.Tables["FakturovanoVar"].Rows[0]["cerpano_doN"]));
                }
                else
                {
                    excel.Worksheets[list].Cells[radek, sloupecF].PutValue(0m);
                }

                styArial9Right.Font.IsBold = true;
                excel.Worksheets[list].Cells[radek, sloupecG].SetStyle(styArial9Right);
                styArial9Right.Font.IsBold = false;
                if (ds.Tables["FakturovanoVar"].Rows[0]["cerpano_aktN"] != null &&
                     ds.Tables["FakturovanoVar"].Rows[0]["cerpano_aktN"] != DBNull.Value &&
                     ds.Tables["FakturovanoVar"].Rows[0]["cerpano_aktN"].ToString().Length != 0)
                {
                    excel.Worksheets[list].Cells[radek, sloupecG].PutValue(Convert.ToDecimal(ds.Tables["FakturovanoVar"].Rows[0]["cerpano_aktN"]));
                }
                else
                {
                    excel.Worksheets[list].Cells[radek, sloupecG].PutValue(0m);
                }

                excel.Worksheets[list].Cells[radek, sloupecH].SetStyle(styArial9Right);
                excel.Worksheets[list].Cells[radek, sloupecH].Formula = "=ROUND("
                                                                        + vratPismeno(sloupecF + 1).ToString() + (radek + 1) + "+"
                                                                        + vratPismeno(sloupecG + 1).ToString() + (radek + 1) + ",2)";

                excel.Worksheets[list].Cells[radek, sloupecI].SetStyle(styArial9Right);
                excel.Worksheets[list].Cells[radek, sloupecI].Formula = "=ROUND("
                                                                    + vratPismeno(sloupecE + 1).ToString() + (radek + 1) + "-"
                                                                    + vratPismeno(sloupecF + 1).ToString() + (radek + 1) + "-"
                                                                    + vratPismeno(sloupecG + 1).ToString() + (radek + 1) + ",2)";

                // Skips one row, so the optional sections below start after a blank line.
                radek += 2;

                // The activity split is written only when financovani_CEF converts to true.
                if (Convert.ToBoolean(ds.Tables["Zakazka"].Rows[0]["financovani_CEF"]))
                {
                    excel.Worksheets[list].Cells[radek, 1].SetStyle(HlavniNadpis);
                    excel.Worksheets[list].Cells[radek, 1].PutValue("Rozdělění podle aktivit");
                    excel.Worksheets[list].Cells.Merge(radek, 1, 1, 8, false);
                    radek += 2;

                    excel.Worksheets[list].Cells[radek, 1].SetStyle(HlavniNadpis);
                    excel.Worksheets[list].Cells[radek, 1].PutValue("Celkem za investora TALTETRA způsobilé dle ZP:");
                    excel.Worksheets[list].Cells.Merge(radek, 1, 1, 8, false);
                    radek += 2;

                    // The two arrays are parallel: position i in sloupceAktivit is the column that
                    // shows the field named at position i in zakladyAktivit. Both need the same
                    // length and order.
                    int[] sloupceAktivit = { sloupecC, sloupecD, sloupecE, sloupecF, sloupecG, sloupecH, sloupecI };
                    string[] zakladyAktivit = { "zaklad_zapocitatelne_akt0", "zaklad_zapocitatelne_akt1", "zaklad_zapocitatelne_akt2",
                                                "zaklad_zapocitatelne_akt3", "zaklad_zapocitatelne_akt4", "zaklad_zapocitatelne_akt5",
                                                "zaklad_zapocitatelne_aktN" };

                    // The embedded \n gives two-line headers, which show because styHORNI_ROW
                    // wraps text and the row is auto-fitted afterwards.
                    excel.Worksheets[list].Cells[radek, sloupecA].PutValue("Rozpočet \n po změnach");
                    excel.Worksheets[list].Cells.CreateRange(radek, sloupecA, 1, 1).ApplyStyle(styHORNI_ROW, flag);
                    excel.Worksheets[list].Cells[radek, sloupecB].PutValue("Částka dle \n zjišťovacího prot.");
                    excel.Worksheets[list].Cells.CreateRange(radek, sloupecB, 1, 1).ApplyStyle(styHORNI_ROW, flag);
                    for (int i = 0; i < sloupceAktivit.Length; i++)
                    {
                        // The last of the seven columns is labelled "Nezařazené"; the others are
                        // numbered from 1. For example, i = 0 gives "Z toho aktivita 1" and i = 6
                        // the unassigned label.
                        string popisAktivity = i < sloupceAktivit.Length - 1 ? "Z toho aktivita " + (i + 1) : "Nezařazené";
                        excel.Worksheets[list].Cells[radek, sloupceAktivit[i]].PutValue(popisAktivity);
                        excel.Worksheets[list].Cells.CreateRange(radek, sloupceAktivit[i], 1, 1).ApplyStyle(styHORNI_ROW, flag);
                    }
                    excel.Worksheets[list].AutoFitRow(radek);
                    radek++;

                    // The first FakturovanoInvCelkem row supplies the budget after changes and the
                    // current amount. Its raw values go in as they are, without the 0m fallback
                    // used elsewhere.
                    DataRow drAktivity = ds.Tables["FakturovanoInvCelkem"].Rows[0];
                    excel.Worksheets[list].Cells[radek, sloupecA].PutValue(drAktivity["oc"]);
                    excel.Worksheets[list].Cells[radek, sloupecA].SetStyle(styArial9Right);
                    excel.Worksheets[list].Cells[radek, sloupecB].PutValue(drAktivity["cerpano_akt"]);
                    excel.Worksheets[list].Cells[radek, sloupecB].SetStyle(styArial9Right);

                    // The activity bases come from seldaro row 0, one field per activity column.
                    drAktivity = ds.Tables["seldaro"].Rows[0];
                    for (int i = 0; i < sloupceAktivit.Length; i++)
                    {
                        excel.Worksheets[list].Cells[radek, sloupceAktivit[i]].PutValue(drAktivity[zakladyAktivit[i]]);
                        excel.Worksheets[list].Cells[radek, sloupceAktivit[i]].SetStyle(styArial9Right);
                    }
                    radek += 2;

                    // A second table follows, with "Aktivity CEF" merged over columns A and B and
                    // the same seven activity columns.
                    excel.Worksheets[list].Cells[radek, sloupecA].PutValue("Aktivity CEF");
                    Range rangeAktivity = excel.Worksheets[list].Cells.CreateRange(radek, sloupecA, 1, 2);
                    rangeAktivity.Merge();
                    rangeAktivity.ApplyStyle(styHORNI_ROW_CISLO, flag);
                    for (int i = 0; i < sloupceAktivit.Length; i++)
                    {
                        string popisAktivity = i < sloupceAktivit.Length - 1 ? "aktivita " + (i + 1) : "Nezařazené";
                        excel.Worksheets[list].Cells[radek, sloupceAktivit[i]].PutValue(popisAktivity);
                        excel.Worksheets[list].Cells.CreateRange(radek, sloupceAktivit[i], 1, 1).ApplyStyle(styHORNI_ROW, flag);
                    }
                    excel.Worksheets[list].AutoFitRow(radek);
                    radek++;

                    // Its single row takes the same seven base fields from Celkem row 0.
                    drAktivity = ds.Tables["Celkem"].Rows[0];
                    excel.Worksheets[list].Cells[radek, sloupecA].PutValue("Celkem za stavbu");
                    Range rangeCelkem = excel.Worksheets[list].Cells.CreateRange(radek, sloupecA, 1, 2);
                    rangeCelkem.Merge();
                    rangeCelkem.ApplyStyle(styArial9Left, flag);
                    for (int i = 0; i < sloupceAktivit.Length; i++)
                    {
                        excel.Worksheets[list].Cells[radek, sloupceAktivit[i]].PutValue(drAktivity[zakladyAktivit[i]]);
                        excel.Worksheets[list].Cells[radek, sloupceAktivit[i]].SetStyle(styArial9Right);
                    }
                }

                // When tiskniPodpisy is true, two signature captions are placed two rows below the
                // last written row, one in column 1 and one in sloupecG.
                if ((Boolean)ds.Tables["Parametry"].Rows[0]["tiskniPodpisy"])
                {
                    radek += 2;
                    excel.Worksheets[list].Cells[radek, 1].PutValue(StringResource.GetString("strRekapCerpStavbaZaZhotovitele"));
                    excel.Worksheets[list].Cells[radek, sloupecG].PutValue(StringResource.GetString("strRekapCerpStavbaZaStavDozor"));
                }

                // uloz
                if (tlButton_Text != string.Empty)
                {
                    // The workbook is saved only when the dialog returned a non-empty path;
                    // otherwise it is simply dropped.
                    try
                    {
                        // xls and xlsx go through XlsSaveOptions with the matching SaveFormat, and
                        // ods uses the SaveFormat overload.
                        switch (fltType)
                        {
                            case 1: // xls
                                excel.Save(tlButton_Text, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
                                break;

                            case 2: // xlsx
                                excel.Save(tlButton_Text, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Xlsx));
                                break;

                            case 3: // ods
                                excel.Save(tlButton_Text, Aspose.Cells.SaveFormat.Ods);
                                break;
                            default:
                                excel.Save(tlButton_Text, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
                                break;
                        }
                    }
                    catch
                    {
                        // A failed save shows the error resource and returns, so no attempt is
                        // made to open a file that was not written.
                        MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }


                    // otevreni pro prohlednuti
                    try
                    {
                        // Opens the saved file with the program registered for its extension. A
                        // failure here only shows a message, and the saved file stays in place.
                        Process.Start(tlButton_Text);
                    }
                    catch
                    {
                        MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }
    }
}
