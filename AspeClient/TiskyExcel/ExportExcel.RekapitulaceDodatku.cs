/*
 * Builds the 3.16.1 recap of Dodatek and ZBV records as an Excel workbook with Aspose.Cells and
 * saves it where the user chooses. ExportToExcel3161 checks that the DataSet has rows in its
 * Dodatky table, asks for a path and format through frmTiskyExcel_ASPOSE, and calls
 * ExportToExcel3161Data to rebuild the shared AsposeBook field. It then saves that workbook and
 * opens the saved file. ExportToExcel3161Data reads decimal counts and flags from the Zakazka and
 * Parametry tables, then writes a header block, one grey row per Zmeny record with its Dodatky
 * rows beneath and, when TiskPolozky is set, their Polozky rows, grouping these rows so they can
 * be collapsed. Subtotals and the building total are Excel formulas built as strings while the
 * rows are written. ExportToExcel3162 wraps ExportToExcel3162Data in the same dialog, save and
 * open steps.
 */
using Aspose.Cells;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace AspeClient.TiskyExcel
{
    /// <summary>
    /// Třída pro funkce vyvolávané tlačítky v datovém modulu
    /// </summary>
    public partial class ExportExcel
    {
        /// <summary>
        /// Export do Excelu jako formulář 3.16.1 - plná verze s moduly, schvalováním a objektovou cestou 
        /// </summary>
        /// <param name="dataSet"></param>
        public void ExportToExcel3161(DataSet dataSet)
        {         
            // Only the Dodatky table is checked here: a null DataSet, a DataSet with no tables, a
            // missing Dodatky table or an empty one all end in the message at the bottom instead
            // of an export.
            DataSet zb_pol = dataSet;
            if (zb_pol != null && zb_pol.Tables.Count > 0 && zb_pol.Tables["Dodatky"] != null && zb_pol.Tables["Dodatky"].Rows.Count > 0)
            {
                //-- Volba jména souboru a formátu
                string path = "";             //vstup do Save As
                frmTiskyExcel_ASPOSE filtr;
                filtr = new frmTiskyExcel_ASPOSE();
                filtr.NastavFiltrExcel10();
                // Any result other than OK, such as a cancelled dialog, ends the method without a
                // message and without building a workbook.
                if (filtr.ShowDialog()==DialogResult.OK)
                {
                    path = ((frmTiskyExcel_ASPOSE)filtr).Path;
                    // FilterIndex is the index of the file type picked in the dialog and chooses
                    // the save format in the switch below.
                    int filterIndex = ((frmTiskyExcel_ASPOSE)filtr).FilterIndex;

                    //-- vytisk koncepce reportu
                    Nastav_licenci_ASPOSE();                                                //add-in to Aspose
                    string cestaULOZTO = path;
                    // ExportToExcel3161Data replaces AsposeBook with a new workbook, so the save
                    // below always writes the workbook just built and never one left by an earlier
                    // export.
                    ExportToExcel3161Data(dataSet);
                    // An empty path skips both saving and opening without any message.
                    if (cestaULOZTO != string.Empty && AsposeBook.Worksheets.Count>0)       //add-in to Aspose
                    {
                        try
                        {
                            // Index 1 saves as Excel 97-2003, 2 as Excel 2003, 3 as xlsx, and any
                            // other index falls back to the 97-2003 format; the path's extension
                            // is not changed here to match.
                            switch (filterIndex)
                            {
                                case 1://Excel 97-2003;
                                    AsposeBook.Save(cestaULOZTO, new XlsSaveOptions(SaveFormat.Excel97To2003));   //add-in to Aspose
                                    break;
                                case 2://Excel 2003
                                    AsposeBook.Save(cestaULOZTO, new XlsSaveOptions(SaveFormat.Excel2003));  //add-in to Aspose
                                    break;
                                case 3://Excel 2007-2013
                                    AsposeBook.Save(cestaULOZTO, SaveFormat.Xlsx);  //add-in to Aspose
                                    break;
                                default:
                                    AsposeBook.Save(cestaULOZTO, new XlsSaveOptions(SaveFormat.Excel97To2003));   //add-in to Aspose
                                    break;
                            }
                        }
                        catch
                        {
                            // The return keeps the open step below from running on a file that was
                            // not written.
                            MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        // Opening the file is attempted only after a successful save.
                        // Each step shows its own error message.
                        try
                        {
                            // Process.Start is given the file path, so the file opens in the
                            // application the system associates with its extension.
                            System.Diagnostics.Process.Start(cestaULOZTO);
                        }
                        catch
                        {
                            MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), StringResource.GetString("Info"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                    }
                }
            }
            else
            {
                // This message is a fixed string and not taken from StringResource like the other
                // messages.
                MessageBox.Show("Nejsou data pro tisk", "Aspe", MessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// Export do Excelu jako formulář 3.16.1 - naplnění sešitu daty
        /// </summary>
        /// <param name="dataSet"></param>
        public void ExportToExcel3161Data(DataSet dataSet)
        {
            //-------------------Nastavení formátu čísla
            String jedn = "### ### ### ##0";
            // Row 0 of Zakazka must exist and this column must convert to an integer; a DBNull
            // here makes Convert.ToInt32 throw. Values 1 to 6 pick that many decimals, for example
            // 2 gives "### ### ### ##0.00", and any other value, including 0, keeps the
            // whole-number format.
            Int32 pocet_desJO = Convert.ToInt32(dataSet.Tables["Zakazka"].Rows[0]["pocet_des_jedn_oc_pr"]);

            if (pocet_desJO == 1)
            {
                jedn = "### ### ### ##0.0";
            }
            if (pocet_desJO == 2)
            {
                jedn = "### ### ### ##0.00";
            }
            if (pocet_desJO == 3)
            {
                jedn = "### ### ### ##0.000";
            }
            if (pocet_desJO == 4)
            {
                jedn = "### ### ### ##0.0000";
            }
            if (pocet_desJO == 5)
            {
                jedn = "### ### ### ##0.00000";
            }
            if (pocet_desJO == 6)
            {
                jedn = "### ### ### ##0.000000";
            }

            String mnozstvi = "### ### ### ##0";
            // The same 1 to 6 mapping as for the unit price, used for the quantity column H of
            // item rows.
            Int32 pocet_desMJ = Convert.ToInt32(dataSet.Tables["Zakazka"].Rows[0]["pocet_des_mnoz_pr"]);

            if (pocet_desMJ == 1)
            {
                mnozstvi = "### ### ### ##0.0";
            }
            if (pocet_desMJ == 2)
            {
                mnozstvi = "### ### ### ##0.00";
            }
            if (pocet_desMJ == 3)
            {
                mnozstvi = "### ### ### ##0.000";
            }
            if (pocet_desMJ == 4)
            {
                mnozstvi = "### ### ### ##0.0000";
            }
            if (pocet_desMJ == 5)
            {
                mnozstvi = "### ### ### ##0.00000";
            }
            if (pocet_desMJ == 6)
            {
                mnozstvi = "### ### ### ##0.000000";
            }

            String celk = "### ### ### ##0";
            // The same mapping again, used for price totals in column J: ZBV prices, item prices,
            // the Dodatek subtotals and the building total.
            Int32 pocet_desCJ= Convert.ToInt32(dataSet.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr"]);

            if (pocet_desCJ == 1)
            {
                celk = "### ### ### ##0.0";
            }
            if (pocet_desCJ == 2)
            {
                celk = "### ### ### ##0.00";
            }
            if (pocet_desCJ == 3)
            {
                celk = "### ### ### ##0.000";
            }
            if (pocet_desCJ == 4)
            {
                celk = "### ### ### ##0.0000";
            }
            if (pocet_desCJ == 5)
            {
                celk = "### ### ### ##0.00000";
            }
            if (pocet_desCJ == 6)
            {
                celk = "### ### ### ##0.000000";
            }
            Int32 pocet_desCENKO = Convert.ToInt32(dataSet.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr_cerp"]);


            //-------------------Nastavení stylů
            Aspose.Cells.Style Stavba = new Aspose.Cells.Style();
            // Each Style here is a standalone object that reaches the cells through SetStyle or
            // through range.ApplyStyle with the flag st, whose All is true, so every property of
            // the style is applied, not only the ones set here.
            Stavba.Font.Size = 9;
            Stavba.Font.IsBold = true;
            Stavba.HorizontalAlignment = TextAlignmentType.Center;
            Stavba.Font.Name = "Arial";
            Stavba.Pattern = BackgroundType.Solid;
            Stavba.VerticalAlignment = TextAlignmentType.Center;

            Aspose.Cells.Style Dodatek = new Aspose.Cells.Style();
            Dodatek.Font.Size = 11;
            Dodatek.Font.IsBold = false;
            Dodatek.HorizontalAlignment = TextAlignmentType.Center;
            Dodatek.Font.Name = "Arial";
            Dodatek.Pattern = BackgroundType.Solid;
            Dodatek.VerticalAlignment = TextAlignmentType.Center;

            Aspose.Cells.Style rekaptitulace = new Aspose.Cells.Style();
            rekaptitulace.Font.Size = 12;
            rekaptitulace.Font.IsBold = true;
            rekaptitulace.HorizontalAlignment = TextAlignmentType.Left;
            rekaptitulace.Font.Name = "Arial";
            rekaptitulace.IsTextWrapped = true;
            rekaptitulace.VerticalAlignment = TextAlignmentType.Top;

            Aspose.Cells.Style nazevReport = new Aspose.Cells.Style();
            nazevReport.Font.Size = 12;
            nazevReport.Font.IsBold = true;
            nazevReport.HorizontalAlignment = TextAlignmentType.Center;
            nazevReport.Font.Name = "Arial";
            nazevReport.IsTextWrapped = true;
            nazevReport.VerticalAlignment = TextAlignmentType.Top;

            Aspose.Cells.Style Nazev = new Aspose.Cells.Style();
            Nazev.Font.Size = 11;
            Nazev.Font.IsBold = true;
            Nazev.HorizontalAlignment = TextAlignmentType.Right;
            Nazev.Font.Name = "Arial";
            Nazev.Pattern = BackgroundType.Solid;
            Nazev.VerticalAlignment = TextAlignmentType.Center;

            Aspose.Cells.Style Celkem = new Aspose.Cells.Style();
            Celkem.Font.Size = 9;
            Celkem.Font.IsBold = true;
            Celkem.HorizontalAlignment = TextAlignmentType.Left;
            Celkem.Font.Name = "Arial";
            Celkem.IsTextWrapped = true;

            Aspose.Cells.Style Standard = new Aspose.Cells.Style();
            Standard.Font.Size = 9;
            Standard.HorizontalAlignment = TextAlignmentType.Left;
            Standard.Font.Name = "Arial";

            Aspose.Cells.Style Datum = new Aspose.Cells.Style();
            Datum.Font.Size = 9;
            Datum.HorizontalAlignment = TextAlignmentType.Center;
            Datum.Font.Name = "Arial";
            Datum.VerticalAlignment = TextAlignmentType.Top;
            // In this custom format mm stands for the month because it sits between day and year,
            // so dates show as day/month/year.
            Datum.Custom = "dd/mm/yyyy";

            Aspose.Cells.Style DatumSede = new Aspose.Cells.Style();
            DatumSede.Font.Size = 9;
            DatumSede.HorizontalAlignment = TextAlignmentType.Center;
            DatumSede.Font.Name = "Arial";
            DatumSede.VerticalAlignment = TextAlignmentType.Top;
            DatumSede.Custom = "dd/mm/yyyy";
            DatumSede.Pattern = BackgroundType.Solid;
            // DatumSede is the grey-background variant of Datum, used for the date cells of the
            // Dodatek rows.
            DatumSede.ForegroundColor = Color.LightGray;

            Aspose.Cells.Style NazevSede = new Aspose.Cells.Style();
            NazevSede.Font.Size = 9;
            NazevSede.HorizontalAlignment = TextAlignmentType.Left;
            NazevSede.Font.Name = "Arial";
            NazevSede.IsTextWrapped = true;
            NazevSede.VerticalAlignment = TextAlignmentType.Top;

            Aspose.Cells.Style NazevSedeCertifikat = new Aspose.Cells.Style();
            NazevSedeCertifikat.Font.Size = 9;
            NazevSedeCertifikat.HorizontalAlignment = TextAlignmentType.Left;
            NazevSedeCertifikat.Font.Name = "Arial";
            NazevSedeCertifikat.IsTextWrapped = true;
            NazevSedeCertifikat.Pattern = BackgroundType.Solid;
            // The grey fill marks the Dodatek row, so a Dodatek stands out from the white ZBV and
            // item rows below it.
            NazevSedeCertifikat.ForegroundColor = Color.LightGray;
            NazevSedeCertifikat.VerticalAlignment = TextAlignmentType.Top;

            Aspose.Cells.Style CelkemSede = new Aspose.Cells.Style();
            CelkemSede.Font.Size = 9;
            CelkemSede.Font.IsBold = true;
            CelkemSede.HorizontalAlignment = TextAlignmentType.Right;
            CelkemSede.Font.Name = "Arial";
            CelkemSede.IsTextWrapped = true;
            CelkemSede.Pattern = BackgroundType.Solid;
            CelkemSede.ForegroundColor = Color.LightGray;
            CelkemSede.VerticalAlignment = TextAlignmentType.Top;
            // Totals in column J share the price-total decimal count, so subtotals and the
            // building total match the ZBV prices they add up.
            CelkemSede.Custom = celk;

            Aspose.Cells.Style CelkemStandard = new Aspose.Cells.Style();
            CelkemStandard.Font.Size = 9;
            CelkemStandard.HorizontalAlignment = TextAlignmentType.Right;
            CelkemStandard.Font.Name = "Arial";
            CelkemStandard.IsTextWrapped = true;
            // CelkemStandard has no fixed number format; each use sets Custom first because the
            // one object is shared by the quantity, unit price and price columns.
            CelkemStandard.VerticalAlignment = TextAlignmentType.Top;

            Aspose.Cells.Style ZebTak = new Aspose.Cells.Style();
            ZebTak.Font.Size = 9;
            ZebTak.HorizontalAlignment = TextAlignmentType.Center;
            ZebTak.Font.Name = "Arial";
            ZebTak.IsTextWrapped = true;
            ZebTak.VerticalAlignment = TextAlignmentType.Center;
            

            //---------------------------------------------------------------

            AsposeBook = new Workbook();                //add-in to Aspose
            // A new Workbook starts with a default sheet; clearing it and adding one sheet makes
            // index 0 the only sheet, which the code below fills.
            AsposeBook.Worksheets.Clear();              //add-in to Aspose

            Range range;
            StyleFlag st = new StyleFlag();
            // With All set, ApplyStyle copies every property of a style to the range, not just
            // selected ones.
            st.All = true;
            // indexRadek is a 1-based Excel row number used to build addresses such as "B1"; where
            // Aspose needs a zero-based row index the code uses indexRadek - 1.
            Int32 indexRadek = 1;
            AsposeBook.Worksheets.Add();                //add-in to Aspose
            wsRekapitulace = AsposeBook.Worksheets[0];  //add-in to Aspose
            wsRekapitulace.Name = "Rekapitulace dodatků, ZBV";//add-in to Aspose
            indexRadek = 1;
            // This runs before the logo is inserted from logoASPE two steps below.
            Nastav_logo_ASPE(nazevLogo_mini);

            //Doplň hlavičku

            //------------------------------------------------------
            // Tisk ASPE logo. Akceptuj pouze menší rozměr.
            wsRekapitulace.IsGridlinesVisible = false;            //add-in to Aspose
            // The sheet is new, so the picture just added at the top-left cell is Pictures[0],
            // which the next lines resize.
            wsRekapitulace.Pictures.Add(0, 0, logoASPE);
            wsRekapitulace.Pictures[0].Height = 16;
            wsRekapitulace.Pictures[0].Width = 60;
            // Columns[0] is column A, kept narrow so the table starts in column B.
            wsRekapitulace.Cells.Columns[0].Width = 2;
            wsRekapitulace.Cells.Rows[0].Height = 15;
            wsRekapitulace.PageSetup.Orientation = PageOrientationType.Landscape;


        

            //Firma
            wsRekapitulace.Cells[0, indexRadek].PutValue(" Aspe");
            // Because indexRadek is 1, Cells[0, indexRadek] is B1, the same cell styled here;
            // Stavba is still centred at this point.
            wsRekapitulace.Cells["B" + indexRadek.ToString()].SetStyle(Stavba);

            // ZhotovitelVZahlavi 1 prints the name from the Firma table, 2 from the Zavod table,
            // and any other value leaves D1 empty though still styled.
            if (Convert.ToInt32(dataSet.Tables["Parametry"].Rows[0]["ZhotovitelVZahlavi"]) == 1)
            {
                wsRekapitulace.Cells["D" + indexRadek.ToString()].PutValue("Firma: " + dataSet.Tables["Firma"].Rows[0]["nazev"]);
            }
            else if (Convert.ToInt32(dataSet.Tables["Parametry"].Rows[0]["ZhotovitelVZahlavi"]) == 2)
            {
                wsRekapitulace.Cells["D" + indexRadek.ToString()].PutValue("Firma: " + dataSet.Tables["Zavod"].Rows[0]["nazev"]);
            }
            // Stavba is switched to left alignment after B1 was styled, so D1 and the "3.16.1"
            // cell in B2 are left-aligned while B1 stays centred.
            Stavba.HorizontalAlignment = TextAlignmentType.Left;
            wsRekapitulace.Cells["D" + indexRadek.ToString()].SetStyle(Stavba);            //Stavba
            range = wsRekapitulace.Cells.CreateRange("A" + indexRadek.ToString(), "J" + indexRadek.ToString());
            // A medium line under A1:J1 separates the company row from the report title.
            range.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
            indexRadek++;//2.radek

            wsRekapitulace.Cells["B" + indexRadek.ToString()].PutValue("3.16.1");
            wsRekapitulace.Cells["B" + indexRadek.ToString()].SetStyle(Stavba);            //Stavba
            indexRadek++;//3.radek

            //nazev reportu
            wsRekapitulace.Cells["B" + indexRadek.ToString()].PutValue("Rekapitulace dodatků, ZBV");
            range = wsRekapitulace.Cells.CreateRange("B" + indexRadek.ToString(), "J" + indexRadek.ToString());
            range.Merge();
            // Rows takes a zero-based index, so indexRadek - 1 is row 3, the title row merged
            // across B3:J3.
            wsRekapitulace.Cells.Rows[indexRadek - 1].Height = 20.25;
            range.ApplyStyle(nazevReport, st);
            indexRadek++;//4.radek

            //Stavba - název, číslo
            wsRekapitulace.Cells["B" + indexRadek.ToString()].PutValue("Stavba: " + dataSet.Tables["Zakazka"].Rows[0]["znacka"] + " - " + dataSet.Tables["Zakazka"].Rows[0]["nazev"]);
            // The building line takes znacka and nazev from row 0 of Zakazka and spans the merged
            // B4:J4; row 5 is left empty as a gap before the table.
            range = wsRekapitulace.Cells.CreateRange("B" + indexRadek.ToString(), "J" + indexRadek.ToString());
            range.Merge();
            range.ApplyStyle(rekaptitulace, st);
            wsRekapitulace.Cells.Rows[indexRadek - 1].Height = 21;
            indexRadek++;//5.radek
            indexRadek++;//6.radek

            //Hlavička - následuje dodatek/ZBV --------------------------------------------------------------------------------
            wsRekapitulace.Cells["D" + indexRadek.ToString()].PutValue("Číslo");
            // Single-cell ranges are created so ApplyStyle with the StyleFlag can be used in place
            // of SetStyle.
            range = wsRekapitulace.Cells.CreateRange("D" + indexRadek.ToString(), "D" + indexRadek.ToString());
            range.ApplyStyle(ZebTak, st);

            wsRekapitulace.Cells["E" + indexRadek.ToString()].PutValue("Název");
            range = wsRekapitulace.Cells.CreateRange("E" + indexRadek.ToString(), "E" + indexRadek.ToString());
            range.ApplyStyle(ZebTak, st);

            wsRekapitulace.Cells["F" + indexRadek.ToString()].PutValue("Objektová cesta");
            range = wsRekapitulace.Cells.CreateRange("F" + indexRadek.ToString(), "F" + indexRadek.ToString());
            range.ApplyStyle(ZebTak, st);

            wsRekapitulace.Cells["G" + indexRadek.ToString()].PutValue("Schválení");
            range = wsRekapitulace.Cells.CreateRange("G" + indexRadek.ToString(), "I" + indexRadek.ToString());
            range.Merge();
            range.ApplyStyle(ZebTak, st);

            // The currency label comes from ASPEmena in Parametry, trimmed before it is wrapped as
            // "Cena[...]".
            wsRekapitulace.Cells["J" + indexRadek.ToString()].PutValue("Cena[" + dataSet.Tables["Parametry"].Rows[0]["ASPEmena"].ToString().Trim() + "]");
            range = wsRekapitulace.Cells.CreateRange("J" + indexRadek.ToString(), "J" + indexRadek.ToString());
            range.ApplyStyle(ZebTak, st);
            indexRadek++;//7.radek


            //-----------------------------------------------------
            // Pol.
            //-----------------------------------------------------
            if (Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["TiskPolozky"]))
            {
                range.ApplyStyle(ZebTak, st);

                // When items are printed, row 7 becomes a second header row whose columns F to J
                // label the item fields SD, MJ, quantity, unit price and price.
                range = wsRekapitulace.Cells.CreateRange("E" + indexRadek.ToString(), "E" + indexRadek.ToString());
                range.ApplyStyle(ZebTak, st);

                wsRekapitulace.Cells["F" + indexRadek.ToString()].PutValue("SD");
                range = wsRekapitulace.Cells.CreateRange("F" + indexRadek.ToString(), "F" + indexRadek.ToString());
                range.ApplyStyle(ZebTak, st);

                wsRekapitulace.Cells["G" + indexRadek.ToString()].PutValue("MJ");
                wsRekapitulace.Cells["H" + indexRadek.ToString()].PutValue("množství");
                wsRekapitulace.Cells["I" + indexRadek.ToString()].PutValue("jedn.cena[" + dataSet.Tables["Parametry"].Rows[0]["ASPEmena"] + "]");

                range = wsRekapitulace.Cells.CreateRange("G" + indexRadek.ToString(), "I" + indexRadek.ToString());
                range.ApplyStyle(ZebTak, st);

                range = wsRekapitulace.Cells.CreateRange("J" + indexRadek.ToString(), "J" + indexRadek.ToString());
                range.ApplyStyle(ZebTak, st);

                // A dashed line under row 6 separates the main header from the item sub-header in
                // row 7.
                range = wsRekapitulace.Cells.CreateRange("B" + (indexRadek - 1).ToString(), "J" + (indexRadek - 1).ToString());  //orámování tabulky s pol.
                range.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Dashed, Color.Black);

                indexRadek++;//8.radek
            }

            //orámování tabulky s dod/zbv
            range = wsRekapitulace.Cells.CreateRange("B" + (indexRadek - 1).ToString(), "J" + (indexRadek - 1).ToString());   
            // A medium line goes under the last header row, row 6 without items or row 7 with
            // them, so data starts at row 7 or row 8.
            range.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
            // This value is also the first row passed to AutoFitRow at the end.
            Int32 indexRadek_dod = indexRadek;    //uchovej čislo pro formátování dodatku (kvůli seskupování pol.)

            //Vstup do cyklu dod/zbv
            wsRekapitulace.Outline.SummaryRowBelow = false;    //vypne +- u Celkem za dodatek     

            // The building total is collected as a formula string; each Dodatek subtotal cell and
            // each ZBV without a Dodatek appends "+J" and its row.
            string CelkemStavbaFormule = "=";
            // Each Zmeny row produces one grey Dodatek row holding its subtotal, followed by its
            // ZBV rows and, when enabled, each ZBV's item rows.
            foreach (DataRow R_zmeny in dataSet.Tables["Zmeny"].Rows)
            {
                //Dodatek - vstup
                wsRekapitulace.Cells["B" + indexRadek.ToString()].PutValue("Dodatek");
                range = wsRekapitulace.Cells.CreateRange("B" + indexRadek.ToString(), "C" + indexRadek.ToString());
                range.Merge();
                // B and C are merged for the "Dodatek" label; ZBV rows under it leave B empty and
                // write their label in C, which shows the nesting.
                range.ApplyStyle(NazevSedeCertifikat, st);

                wsRekapitulace.Cells["D" + indexRadek.ToString()].PutValue(R_zmeny["znacka"].ToString());
                range = wsRekapitulace.Cells.CreateRange("D" + indexRadek.ToString(), "D" + indexRadek.ToString());
                range.ApplyStyle(NazevSedeCertifikat, st);

                wsRekapitulace.Cells["E" + indexRadek.ToString()].PutValue(R_zmeny["nazev"].ToString());
                range = wsRekapitulace.Cells.CreateRange("E" + indexRadek.ToString(), "F" + indexRadek.ToString());
                range.ApplyStyle(NazevSedeCertifikat, st);

                if (R_zmeny["schvaleno"] is DateTime)
                {
                    wsRekapitulace.Cells["G" + indexRadek.ToString()].PutValue(Convert.ToDateTime(R_zmeny["schvaleno"]).Date);
                }

                range = wsRekapitulace.Cells.CreateRange("G" + indexRadek.ToString(), "I" + indexRadek.ToString());
                range.Merge();
                range.ApplyStyle(DatumSede, st);

                //Dodatky v rámci dodatku
                DataRow[] r_dodatky = dataSet.Tables["Dodatky"].Select("k_zmena_stavby = " + R_zmeny["kod"]);

                //suma pro řádek Celkem za dodatek
                int indexRadek_celkem_za_dodatek = indexRadek;

                // The subtotal starts as "=0" so it is a valid formula even with no ZBV rows; ZBV
                // rows in J8 and J9 make it "=0+J8+J9".
                string CelkemDodatekFormule = "=0";

                // Each ZBV increments indexRadek before writing, so the Dodatek row stays at
                // indexRadek_celkem_za_dodatek and the ZBV rows follow it directly.
                foreach (DataRow r_dodatek in r_dodatky)
                {
                    //Dodatek
                    indexRadek++;
                    wsRekapitulace.Cells["C" + indexRadek.ToString()].PutValue("ZBV");
                    range = wsRekapitulace.Cells.CreateRange("C" + indexRadek.ToString(), "C" + indexRadek.ToString());
                    range.Merge();
                    range.ApplyStyle(NazevSede, st);

                    wsRekapitulace.Cells["D" + indexRadek.ToString()].PutValue(r_dodatek["znacka"].ToString());
                    range = wsRekapitulace.Cells.CreateRange("D" + indexRadek.ToString(), "D" + indexRadek.ToString());
                    range.ApplyStyle(NazevSede, st);

                    wsRekapitulace.Cells["E" + indexRadek.ToString()].PutValue(r_dodatek["nazev"].ToString());
                    range = wsRekapitulace.Cells.CreateRange("E" + indexRadek.ToString(), "E" + indexRadek.ToString());
                    range.ApplyStyle(NazevSede, st);

                    // TiskObjCesty true prints the full object path from cesta, false prints only
                    // prvni_objekt.
                    if (Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["TiskObjCesty"]))
                    {
                        wsRekapitulace.Cells["F" + indexRadek.ToString()].PutValue(r_dodatek["cesta"].ToString());
                    }
                    else
                    {
                        wsRekapitulace.Cells["F" + indexRadek.ToString()].PutValue(r_dodatek["prvni_objekt"].ToString());
                    }
                    range = wsRekapitulace.Cells.CreateRange("F" + indexRadek.ToString(), "F" + indexRadek.ToString());
                    range.ApplyStyle(NazevSede, st);

                    if (r_dodatek["schvaleno"] is DateTime)
                    {
                        wsRekapitulace.Cells["G" + indexRadek.ToString()].PutValue(Convert.ToDateTime(r_dodatek["schvaleno"]).Date);
                    }

                    range = wsRekapitulace.Cells.CreateRange("G" + indexRadek.ToString(), "I" + indexRadek.ToString());
                    range.Merge();
                    range.ApplyStyle(Datum, st);

                    // CenaDod is passed as an object so a numeric value lands as a number that the
                    // subtotal formula can add.
                    wsRekapitulace.Cells["J" + indexRadek.ToString()].PutValue(r_dodatek["CenaDod"]);
                    range = wsRekapitulace.Cells.CreateRange("J" + indexRadek.ToString(), "J" + indexRadek.ToString());
                    // Custom is reset to the price-total format here because the item loop of the
                    // previous ZBV left it set to the unit price format.
                    CelkemStandard.Custom = celk;
                    range.ApplyStyle(CelkemStandard, st);

                    //---
                    CelkemDodatekFormule = CelkemDodatekFormule + "+J" + indexRadek.ToString();

                    //-----------------------------------------------------
                    // Pol.
                    //-----------------------------------------------------
                    if (Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["TiskPolozky"]))
                    {
                        // The items of this ZBV are the Polozky rows whose k_dodatek equals the
                        // ZBV's kod. GroupRows below takes zero-based indices, so indexRadek_pol
                        // (the ZBV's 1-based row) names the first item row and indexRadek - 1 the
                        // last: ZBV in row 9 with items in rows 10 and 11 gives GroupRows(9, 10),
                        // which hides rows 10 and 11 under the ZBV.
                        DataRow[] rowsPol = dataSet.Tables["Polozky"].Select("k_dodatek =" + r_dodatek["kod"] + "");

                        //v cyklu se vloží položky do wsRekapitulace
                        //1. radek s položkami
                        int indexRadek_pol = indexRadek;
                        foreach (DataRow R in rowsPol)
                        {
                            indexRadek++;

                            wsRekapitulace.Cells["D" + indexRadek.ToString()].PutValue(R["znacka"].ToString());
                            range = wsRekapitulace.Cells.CreateRange("D" + indexRadek.ToString(), "D" + indexRadek.ToString());
                            range.ApplyStyle(NazevSede, st);

                            wsRekapitulace.Cells["E" + indexRadek.ToString()].PutValue(R["nazev"].ToString());
                            range = wsRekapitulace.Cells.CreateRange("E" + indexRadek.ToString(), "E" + indexRadek.ToString());
                            range.ApplyStyle(NazevSede, st);

                            wsRekapitulace.Cells["F" + indexRadek.ToString()].PutValue(R["SD"].ToString());
                            range = wsRekapitulace.Cells.CreateRange("F" + indexRadek.ToString(), "F" + indexRadek.ToString());
                            range.ApplyStyle(NazevSede, st);

                            wsRekapitulace.Cells["G" + indexRadek.ToString()].PutValue(R["mj"].ToString());
                            range = wsRekapitulace.Cells.CreateRange("G" + indexRadek.ToString(), "G" + indexRadek.ToString());
                            range.ApplyStyle(NazevSede, st);

                            wsRekapitulace.Cells["H" + indexRadek.ToString()].PutValue(R["mnozstvi"]);
                            range = wsRekapitulace.Cells.CreateRange("H" + indexRadek.ToString(), "H" + indexRadek.ToString());
                            // Quantity uses the quantity decimal count; the next two cells switch
                            // the shared style to the unit price and price-total formats.
                            CelkemStandard.Custom = mnozstvi;
                            range.ApplyStyle(CelkemStandard, st);

                            wsRekapitulace.Cells["I" + indexRadek.ToString()].PutValue(R["joc"]);
                            range = wsRekapitulace.Cells.CreateRange("I" + indexRadek.ToString(), "I" + indexRadek.ToString());
                            CelkemStandard.Custom = jedn;
                            range.ApplyStyle(CelkemStandard, st);

                            wsRekapitulace.Cells["J" + indexRadek.ToString()].PutValue(R["Cena"]);
                            range = wsRekapitulace.Cells.CreateRange("J" + indexRadek.ToString(), "J" + indexRadek.ToString());
                            CelkemStandard.Custom = celk;
                            range.ApplyStyle(CelkemStandard, st);
                        }

                        //seskupí vytvořené položky v cyklu pro z-kapitolu
                        wsRekapitulace.Cells.GroupRows(indexRadek_pol, (indexRadek - 1), true);
                    }

                }


                //vloží do radku SUM součtu hodnot v řádcích s kapitolami 

                wsRekapitulace.Cells["J" + indexRadek_celkem_za_dodatek.ToString()].Formula = CelkemDodatekFormule;
                // The Dodatek's own J cell receives the subtotal formula and the grey total style,
                // and its address is added to the building total.
                range = wsRekapitulace.Cells.CreateRange("J" + indexRadek_celkem_za_dodatek.ToString(), "J" + indexRadek_celkem_za_dodatek.ToString());
                //Konec cyklu dod/zbv
                CelkemStavbaFormule = CelkemStavbaFormule + "+J" + indexRadek_celkem_za_dodatek.ToString();
                // After styling, every row below the Dodatek row, its ZBV and their items, is
                // grouped and hidden; SummaryRowBelow false puts the expand control on the Dodatek
                // row above them. For a Dodatek in row 8 whose rows end at 11, the group covers
                // rows 9 to 11 and the next Dodatek starts in row 12.
                range.ApplyStyle(CelkemSede, st);


                //seskupí vytvořené řádky pro objekt
                wsRekapitulace.Cells.GroupRows(indexRadek_celkem_za_dodatek, (indexRadek - 1), true);


                //konec seskupování
                indexRadek++;
            }


            // ZBV rows with no k_zmena_stavby belong to no Dodatek, so they are listed after all
            // Dodatek blocks at the top level, labelled in the merged B:C cells.
            DataRow[] r_zbv_ale_ne_dodatek = dataSet.Tables["Dodatky"].Select("k_zmena_stavby is null");
            foreach (DataRow r_rozp in r_zbv_ale_ne_dodatek)
            {
                //Dodatek
                wsRekapitulace.Cells["B" + indexRadek.ToString()].PutValue("ZBV");
                range = wsRekapitulace.Cells.CreateRange("B" + indexRadek.ToString(), "C" + indexRadek.ToString());
                range.Merge();
                range.ApplyStyle(NazevSede, st);

                wsRekapitulace.Cells["D" + indexRadek.ToString()].PutValue(r_rozp["znacka"].ToString());
                range = wsRekapitulace.Cells.CreateRange("D" + indexRadek.ToString(), "D" + indexRadek.ToString());
                range.ApplyStyle(NazevSede, st);

                wsRekapitulace.Cells["E" + indexRadek.ToString()].PutValue(r_rozp["nazev"].ToString());
                range = wsRekapitulace.Cells.CreateRange("E" + indexRadek.ToString(), "E" + indexRadek.ToString());
                range.ApplyStyle(NazevSede, st);

                if (Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["TiskObjCesty"]))
                {
                    wsRekapitulace.Cells["F" + indexRadek.ToString()].PutValue(r_rozp["cesta"].ToString());
                }
                else
                {
                    wsRekapitulace.Cells["F" + indexRadek.ToString()].PutValue(r_rozp["prvni_objekt"].ToString());
                }
                range = wsRekapitulace.Cells.CreateRange("F" + indexRadek.ToString(), "F" + indexRadek.ToString());
                range.ApplyStyle(NazevSede, st);

                if (r_rozp["schvaleno"] is DateTime)
                {
                    wsRekapitulace.Cells["G" + indexRadek.ToString()].PutValue(Convert.ToDateTime(r_rozp["schvaleno"]).Date);
                }

                range = wsRekapitulace.Cells.CreateRange("G" + indexRadek.ToString(), "I" + indexRadek.ToString());
                range.Merge();
                // These rows use the white Datum style, not the grey one, since they are not
                // Dodatek rows.
                range.ApplyStyle(Datum, st);

                wsRekapitulace.Cells["J" + indexRadek.ToString()].PutValue(r_rozp["CenaDod"]);
                range = wsRekapitulace.Cells.CreateRange("J" + indexRadek.ToString(), "J" + indexRadek.ToString());
                CelkemStandard.Custom = celk;
                range.ApplyStyle(CelkemStandard, st);
                // With no Dodatek row above it, this ZBV's price goes straight into the building
                // total, for example "=+J12+J16" for one Dodatek in row 12 and this ZBV in row 16.
                CelkemStavbaFormule = CelkemStavbaFormule + "+J" + indexRadek.ToString();

                //-----------------------------------------------------
                // Pol.
                //-----------------------------------------------------
                if (Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["TiskPolozky"]))
                {
                    // Items are selected and grouped the same way as under a Dodatek, hidden
                    // beneath the ZBV row.
                    DataRow[] rowsPol = dataSet.Tables["Polozky"].Select("k_dodatek =" + r_rozp["kod"] + "");

                    //v cyklu se vloží položky do wsRekapitulace
                    //1. radek s položkami
                    int indexRadek_pol = indexRadek;
                    foreach (DataRow R in rowsPol)
                    {
                        indexRadek++;

                        wsRekapitulace.Cells["D" + indexRadek.ToString()].PutValue(R["znacka"].ToString());
                        range = wsRekapitulace.Cells.CreateRange("D" + indexRadek.ToString(), "D" + indexRadek.ToString());
                        range.ApplyStyle(NazevSede, st);

                        wsRekapitulace.Cells["E" + indexRadek.ToString()].PutValue(R["nazev"].ToString());
                        range = wsRekapitulace.Cells.CreateRange("E" + indexRadek.ToString(), "E" + indexRadek.ToString());
                        range.ApplyStyle(NazevSede, st);

                        wsRekapitulace.Cells["F" + indexRadek.ToString()].PutValue(R["SD"].ToString());
                        range = wsRekapitulace.Cells.CreateRange("F" + indexRadek.ToString(), "F" + indexRadek.ToString());
                        range.ApplyStyle(NazevSede, st);

                        wsRekapitulace.Cells["G" + indexRadek.ToString()].PutValue(R["mj"].ToString());
                        range = wsRekapitulace.Cells.CreateRange("G" + indexRadek.ToString(), "G" + indexRadek.ToString());
                        range.ApplyStyle(NazevSede, st);

                        wsRekapitulace.Cells["H" + indexRadek.ToString()].PutValue(R["mnozstvi"]);
                        range = wsRekapitulace.Cells.CreateRange("H" + indexRadek.ToString(), "H" + indexRadek.ToString());
                        CelkemStandard.Custom = mnozstvi;
                        range.ApplyStyle(CelkemStandard, st);

                        wsRekapitulace.Cells["I" + indexRadek.ToString()].PutValue(R["joc"]);
                        range = wsRekapitulace.Cells.CreateRange("I" + indexRadek.ToString(), "I" + indexRadek.ToString());
                        CelkemStandard.Custom = jedn;
                        range.ApplyStyle(CelkemStandard, st);

                        wsRekapitulace.Cells["J" + indexRadek.ToString()].PutValue(R["Cena"]);
                        range = wsRekapitulace.Cells.CreateRange("J" + indexRadek.ToString(), "J" + indexRadek.ToString());
                        CelkemStandard.Custom = celk;
                        range.ApplyStyle(CelkemStandard, st);
                    }

                    //seskupí vytvořené položky v cyklu pro z-kapitolu
                    wsRekapitulace.Cells.GroupRows(indexRadek_pol, (indexRadek - 1), true);

                }
                // The increment moves past the ZBV row or its last item, so the next ZBV or the
                // total row lands on a fresh row.
                indexRadek++;

            }

            //--------------------
            // Celkem za stavbu
            //--------------------
            wsRekapitulace.Cells["B" + indexRadek.ToString()].PutValue("Celkem za stavbu");
            // The total formula adds only Dodatek subtotals and standalone ZBV prices, so no value
            // is counted twice.
            wsRekapitulace.Cells["J" + indexRadek.ToString()].Formula = CelkemStavbaFormule;
            // The grey total style covers E to J of the total row; the label in B stays outside
            // that range.
            range = wsRekapitulace.Cells.CreateRange("E" + indexRadek.ToString(), "J" + indexRadek.ToString());
            // The total cell shows the same number of decimals as the subtotals it adds.
            CelkemSede.Custom = celk;
            range.ApplyStyle(CelkemSede, st);

            //------------------------------------------------------
            // Šířka sloupců
            wsRekapitulace.Cells.Columns[1].Width = 2.71;
            wsRekapitulace.Cells.Columns[2].Width = 4.29;
            wsRekapitulace.Cells.Columns[3].Width = 15;
            wsRekapitulace.Cells.Columns[4].Width = 37.57;
            wsRekapitulace.Cells.Columns[5].Width = 13.57;
            wsRekapitulace.Cells.Columns[6].Width = 6.86;
            wsRekapitulace.Cells.Columns[7].Width = 12;
            wsRekapitulace.Cells.Columns[8].Width = 13.86;
            wsRekapitulace.Cells.Columns[9].Width = 16.43;
            //------------------------------------------------------
            //Autoformát řádků
            wsRekapitulace.AutoFitRow(indexRadek_dod, indexRadek, 4, 4);    //add-in to Aspose
        }

        /// <summary>
        /// Export do Excelu jako formulář 3.16.2 plná verze s moduly, bez objektové cesty, schvalování nelze vypnout
        /// </summary>
        /// <param name="dataSet"></param>
        public void ExportToExcel3162(DataSet dataSet)
        {
            DataSet zb_pol = dataSet;
            // The guard is the same as in ExportToExcel3161: no Dodatky rows means only the
            // message at the bottom.
            if (zb_pol != null && zb_pol.Tables.Count > 0 && zb_pol.Tables["Dodatky"] != null && zb_pol.Tables["Dodatky"].Rows.Count > 0)
            {
                //-- Volba jména souboru a formátu
                string path = "";             //vstup do Save As

                frmTiskyExcel_ASPOSE filtr;
                filtr = new frmTiskyExcel_ASPOSE();
                filtr.NastavFiltrExcel10();

                // Only OK continues; cancelling ends the method silently.
                if (filtr.ShowDialog()==DialogResult.OK)
                {
                    path = ((frmTiskyExcel_ASPOSE)filtr).Path;
                    int filterIndex = ((frmTiskyExcel_ASPOSE)filtr).FilterIndex;

                    //-- vytisk koncepce reportu
                    Nastav_licenci_ASPOSE();                                                //add-in to Aspose
                    string cestaULOZTO = path;
                    // The save below writes whatever AsposeBook holds after ExportToExcel3162Data
                    // returns.
                    ExportToExcel3162Data(dataSet);
                    // An empty path or a workbook with no sheets skips saving and opening without
                    // a message.
                    if (cestaULOZTO != string.Empty && AsposeBook.Worksheets.Count>0)       //add-in to Aspose
                    {
                        try
                        {
                            // The format mapping is the same as in ExportToExcel3161: 1 for
                            // 97-2003, 2 for Excel 2003, 3 for xlsx, and anything else for
                            // 97-2003.
                            switch (filterIndex)
                            {
                                case 1://Excel 97-2003;
                                    AsposeBook.Save(cestaULOZTO, new XlsSaveOptions(SaveFormat.Excel97To2003));   //add-in to Aspose
                                    break;
                                case 2://Excel 2003
                                    AsposeBook.Save(cestaULOZTO, new XlsSaveOptions(SaveFormat.Excel2003));  //add-in to Aspose
                                    break;
                                case 3://Excel 2007-2013
                                    AsposeBook.Save(cestaULOZTO, SaveFormat.Xlsx);  //add-in to Aspose
                                    break;
                                default:
                                    AsposeBook.Save(cestaULOZTO, new XlsSaveOptions(SaveFormat.Excel97To2003));   //add-in to Aspose
                                    break;
                            }
                        }
                        catch
                        {
                            MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // The return stops the open step when the save failed.
                            return;
                        }
                        try
                        {
                            // The saved file is opened with the application associated with its
                            // extension; a failure only shows a message.
                            System.Diagnostics.Process.Start(cestaULOZTO);
                        }
                        catch
                        {
                            MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), StringResource.GetString("Info"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                    }
                }
            }
            else
            {
                // The same fixed message as in ExportToExcel3161 is shown when there are no
                // Dodatky rows.
                MessageBox.Show("Nejsou data pro tisk", "Aspe", MessageBoxButtons.OK);
            }
        }
    }
}
