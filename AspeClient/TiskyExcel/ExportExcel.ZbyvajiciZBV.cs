/*
 * Builds a one-sheet Aspose.Cells workbook that lists, for each object, its additions (ZBV) with
 * an extra-work amount, a second amount and a remainder formula, then saves it in the format the
 * user picked. ExportReport checks the DataSet, asks for a target file, sets up licensing and uses
 * Typ_sestavy from the first Parametry row to pick one builder. ExportReport and the builders
 * share the AsposeBook and wsRekapitulace fields. Each builder shown here replaces AsposeBook, and
 * ExportReport then saves whatever AsposeBook holds. These builders expect the tables Parametry,
 * Zakazka, Varianta, Firma, Objekty, Dodatky and PolozkyDodatky, and each header table must have
 * at least one row, because row 0 is read directly.
 */
using System;
using System.Text;

using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Drawing;


namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {
        #region Lazení 3.14.4 -  Kontrola změn proti poslední verzi
        /// <summary>
        /// Entry point. It needs a first table with at least one row before it does anything else.
        /// A null or empty DataSet only shows the no-data notice, and no file dialog opens.
        /// </summary>
        public void ExportReport(DataSet _ds)
        {
            DataSet ds = _ds;
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
            {
                string strFileName = "";

                // The dialog supplies both the target path and FilterIndex. If it is cancelled,
                // the method ends quietly with nothing built or saved.
                frmTiskyExcel_ASPOSE diExcelNacteni = new frmTiskyExcel_ASPOSE();
                if (diExcelNacteni.ShowDialog() == DialogResult.OK)
                {
                    strFileName = diExcelNacteni.Path;
                    int FilterIndex = diExcelNacteni.FilterIndex;

                    //nastaveni licenci
                    this.Nastav_licenci_ASPOSE();


                    String AspeACFileName = strFileName;
                    // The report type comes from the first Parametry row, and the values 4, 5 and
                    // 6 each select one builder. This dispatch must run before the save block,
                    // because the builder is what fills AsposeBook.
                    if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Typ_sestavy"]) == 4)
                    {
                        this.ExportToExcel3144(ds);
                    }

                    else if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Typ_sestavy"]) == 5)
                    {
                        this.ExportToExcel3145(ds);
                    }

                    else if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Typ_sestavy"]) == 6)
                    {
                        this.ExportToExcel3146(ds);
                    }


                    // Saving is skipped when the path is empty or the workbook has no sheet. Each
                    // builder in this file adds exactly one sheet, so after either of them the
                    // count check passes.
                    if (AspeACFileName != String.Empty && AsposeBook.Worksheets.Count > 0)
                    {
                      
                        try
                        {
                            // FilterIndex maps to the file format: 1 saves Excel 97-2003, 2 saves
                            // xlsx and 3 saves OpenDocument. Any other index falls back to Excel
                            // 97-2003.
                            switch (FilterIndex)
                            {
                                case (1)://xls
                                    AsposeBook.Save(AspeACFileName, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
                                    break;

                                case (2)://xlsx 
                                    AsposeBook.Save(AspeACFileName, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Xlsx));
                                    break;

                                case (3)://ods 
                                    AsposeBook.Save(AspeACFileName, Aspose.Cells.SaveFormat.Ods);
                                    break;

                                default:
                                    AsposeBook.Save(AspeACFileName, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
                                    break;
                            }
                        }

                        catch
                        {
                            // Any exception from Save ends here with the save-failed message, and
                            // the method returns before the completion notice.
                            MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                     
                        try
                        {
                            // Completion notice after a successful save. Its catch shows the
                            // open-failed text, and that only happens if showing this first
                            // message throws.
                            MessageBox.Show(StringResource.GetString("strAkce"), "Aspe");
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
                MessageBox.Show(StringResource.GetString("strNejsouDataProSestavu"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }
        #endregion

        #region Export ZBV nezařazené do kategorií
        /// <summary>
        /// Builds the sheet of additions still waiting to be sorted into categories. Column D holds
        /// the extra-work amount, E the amount already categorised and F their difference. Rows are
        /// laid out as follows: logo and company in row 1, report code and optional date and time
        /// in row 2, the merged title in row 3, order and variant in rows 4 and 5, column headers
        /// in row 9 and data from row 10. The method replaces AsposeBook and wsRekapitulace, so any
        /// earlier workbook held in those fields is dropped.
        /// </summary>
        private void ExportToExcel3146(DataSet ds)
        {
            // Clearing the default sheet before adding the named one leaves the new sheet at index
            // 0, and wsRekapitulace then points at it.
            this.AsposeBook = new Aspose.Cells.Workbook();
            this.AsposeBook.Worksheets.Clear();
            this.AsposeBook.Worksheets.Add("Soupis nezakategorizovaných ZBV");
            wsRekapitulace = AsposeBook.Worksheets[0];

            //parametry
            bool bl_TiskMnozstvi = Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["TiskMnozstvi"]);

            // Each style is built once per call and set on many cells. sNadpis is for the title,
            // sNadpisF for right-aligned labels, sFirma for bold header values, sCelk for the gray
            // object rows, sRadek2 for wrapped column headers and sDodatek for addition names.
            Aspose.Cells.Style sNadpis = new Aspose.Cells.Style();
            sNadpis.Font.Size = 12;
            sNadpis.Font.IsBold = true;
            sNadpis.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
            sNadpis.Font.Name = "Arial";
            sNadpis.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;

            Aspose.Cells.Style sNadpisF = new Aspose.Cells.Style();
            sNadpisF.Font.Size = 10;
            sNadpisF.Font.IsBold = true;
            sNadpisF.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
            sNadpisF.Font.Name = "Arial";
            sNadpisF.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;

            Aspose.Cells.Style sFirma = new Aspose.Cells.Style();
            sFirma.Font.Size = 10;
            sFirma.Font.IsBold = true;
            sFirma.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
            sFirma.Font.Name = "Arial";
            sFirma.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;

            Aspose.Cells.Style sCelk = new Aspose.Cells.Style();
            sCelk.Font.Size = 9;
            sCelk.Font.IsBold = true;
            sCelk.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
            sCelk.Font.Name = "Arial";
            sCelk.Pattern = Aspose.Cells.BackgroundType.Solid;
            sCelk.ForegroundColor = Color.LightGray;

            Aspose.Cells.Style sRadek2 = new Aspose.Cells.Style();
            sRadek2.Font.Size = 10;
            sRadek2.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
            sRadek2.Font.Name = "Arial";
            sRadek2.IsTextWrapped = true;
            sRadek2.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;

            Aspose.Cells.Style sDodatek = new Aspose.Cells.Style();
            sDodatek.Font.Size = 10;
            sDodatek.Font.Name = "Arial";
            sDodatek.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
            sDodatek.Font.IsItalic = true;
            sDodatek.Font.IsBold = true;

            // The number of decimals follows the print mode. Quantity mode uses pocet_des_mnoz_pr
            // and price mode uses pocet_des_celk_oc_pr, matching the columns filled further down.
            int PocetDesMistMn = Convert.ToInt32(ds.Tables["Zakazka"].Rows[0]["pocet_des_mnoz_pr"]);
            if (!bl_TiskMnozstvi)
            {
                PocetDesMistMn = Convert.ToInt32(ds.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr"]);
            }
            // Only counts from 1 to 6 get a fractional pattern; 0, negative values or anything
            // above 6 keep this integer pattern. For example, a count of 3 selects the pattern
            // ending in ##0.000. The if statements are separate, but only one can match because
            // each tests a different value.
            string sCisto = "### ### ### ##0";
            if (PocetDesMistMn == 1)
            {
                sCisto = "### ### ### ##0.0";
            }
            if (PocetDesMistMn == 2)
            {
                sCisto = "### ### ### ##0.00";
            }
            if (PocetDesMistMn == 3)
            {
                sCisto = "### ### ### ##0.000";

            }
            if (PocetDesMistMn == 4)
            {
                sCisto = "### ### ### ##0.0000";
            }
            if (PocetDesMistMn == 5)
            {
                sCisto = "### ### ### ##0.00000";
            }
            if (PocetDesMistMn == 6)
            {
                sCisto = "### ### ### ##0.000000";
            }


            // sBunka carries that custom number format and is set on every D, E and F data cell.
            Aspose.Cells.Style sBunka = new Aspose.Cells.Style();
            sBunka.Font.Name = "Arial";
            sBunka.Font.Size = 10;
            sBunka.Custom = sCisto;

            // Setting All on the StyleFlag makes ApplyStyle copy every property of sCelk, fill
            // included, onto the object row range.
            Aspose.Cells.StyleFlag SF = new Aspose.Cells.StyleFlag();
            SF.All = true;

            // Called before Pictures.Add, which reads the logoASPE field.
            this.Nastav_logo_ASPE(nazevLogo_mini);

            //------------------------- rekapitulace
            wsRekapitulace.IsGridlinesVisible = false;
            // The sheet is new and this is its first picture, so Pictures[0] below is the logo
            // placed at A1.
            wsRekapitulace.Pictures.Add(0, 0, this.logoASPE);
            wsRekapitulace.Pictures[0].Height = 16;
            wsRekapitulace.Pictures[0].Width = 60;
            wsRekapitulace.Cells.Columns[0].Width = 2;
            wsRekapitulace.Cells.Rows[0].Height = 15;
            wsRekapitulace.Cells[0, 1].PutValue(" Aspe");
            wsRekapitulace.Cells["B1"].SetStyle(sFirma);
            wsRekapitulace.Cells["C1"].PutValue("Firma: " + ds.Tables["Firma"].Rows[0]["nazev"].ToString().Trim());


            bool bl_TiskRozpadu = Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["TiskRozpadu"]);
            // B2 shows the report code. Its last digit is 2 when the item breakdown is printed and
            // 1 when it is not.
            wsRekapitulace.Cells[1, 1].PutValue("3.14.6." + (bl_TiskRozpadu ? "2" : "1"));
            wsRekapitulace.Cells["B4"].PutValue("Zakázka:");
            wsRekapitulace.Cells["B4"].SetStyle(sNadpisF);

            // Writes znacka-nazev, or only nazev when the trimmed znacka is empty. For example,
            // znacka A1 with nazev Most gives A1-Most, and an empty znacka gives Most.
            wsRekapitulace.Cells["C4"].PutValue(Convert.ToString(ds.Tables["Zakazka"].Rows[0]["znacka"]).Trim() == string.Empty ? ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Trim() : ds.Tables["Zakazka"].Rows[0]["znacka"].ToString().Trim() + "-" + ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Trim());
            wsRekapitulace.Cells["C4"].SetStyle(sFirma);
            wsRekapitulace.Cells["B5"].PutValue("Varianta:");
            wsRekapitulace.Cells["B5"].SetStyle(sNadpisF);

            wsRekapitulace.Cells["C5"].PutValue(Convert.ToString(ds.Tables["Varianta"].Rows[0]["znacka"]).Trim() == string.Empty ? ds.Tables["Varianta"].Rows[0]["nazev"].ToString().Trim() : ds.Tables["Varianta"].Rows[0]["znacka"].ToString().Trim() + "-" + ds.Tables["Varianta"].Rows[0]["nazev"].ToString().Trim());
            wsRekapitulace.Cells["C5"].SetStyle(sFirma);

            //------------------------- hlavicka
            string sPopisObj = bl_TiskRozpadu ? "Objekt/SD/Položka" : "Objekt";
            // The column B header changes to Objekt/SD/Položka when breakdown rows, which put item
            // paths into column B, will follow.
            wsRekapitulace.Cells["B9"].PutValue(sPopisObj);
            wsRekapitulace.Cells["C9"].PutValue("ZBV");
            wsRekapitulace.Cells["D9"].PutValue("Vícepráce");
            wsRekapitulace.Cells["D9"].SetStyle(sRadek2);
            wsRekapitulace.Cells["E9"].PutValue("Zatříděno");
            wsRekapitulace.Cells["E9"].SetStyle(sRadek2);
            wsRekapitulace.Cells["F9"].PutValue("Zbývá");
            wsRekapitulace.Cells["F9"].SetStyle(sRadek2);


            // Rr is the 1-based Excel row used to build A1-style addresses. Data starts at row 10,
            // directly under the row-9 headers.
            int Rr = 10;
            foreach (DataRow dr_Objekt in ds.Tables["Objekty"].Rows)
            {
                // Each object gets one gray B:C row showing znacka-nazev, and Rr then moves down
                // for its additions.
                wsRekapitulace.Cells["B" + Rr.ToString()].PutValue(dr_Objekt["znacka"].ToString().Trim() + "-" + dr_Objekt["nazev"].ToString().Trim());
                wsRekapitulace.Cells.CreateRange("B" + Rr.ToString(), "C" + Rr.ToString()).ApplyStyle(sCelk, SF);
                Rr++;

                #region Dodatky
                // Selects this object's additions by kod_etapy_strom, sorted by dodatek_znacka. An
                // object with no additions leaves only its gray row.
                foreach (DataRow dr_Dodatky in ds.Tables["Dodatky"].Select("kod_etapy_strom =" + dr_Objekt["kod"], "dodatek_znacka ASC"))
                {
                    wsRekapitulace.Cells["C" + Rr.ToString()].PutValue(dr_Dodatky["dodatek_znacka"].ToString().Trim() + "-" + dr_Dodatky["nazev"].ToString().Trim());
                    wsRekapitulace.Cells["C" + Rr.ToString()].SetStyle(sDodatek);
                    wsRekapitulace.Cells["D" + Rr.ToString()].SetStyle(sBunka);
                    wsRekapitulace.Cells["E" + Rr.ToString()].SetStyle(sBunka);
                    // In quantity mode, D and E take mnDod and mnozstvi; otherwise they take
                    // cenaDod and cena. The number style is already set, so the format applies in
                    // both cases.
                    if (bl_TiskMnozstvi)
                    {
                        wsRekapitulace.Cells["D" + Rr.ToString()].PutValue(dr_Dodatky["mnDod"]);
                        wsRekapitulace.Cells["E" + Rr.ToString()].PutValue(dr_Dodatky["mnozstvi"]);
                    }
                    else
                    {
                        wsRekapitulace.Cells["D" + Rr.ToString()].PutValue(dr_Dodatky["cenaDod"]);
                        wsRekapitulace.Cells["E" + Rr.ToString()].PutValue(dr_Dodatky["cena"]);
                    }
                    // F holds a live formula, not a computed value; for example, row 11 gets
                    // =D11-E11. Editing D or E in the saved file therefore updates the remainder.
                    wsRekapitulace.Cells["F" + Rr.ToString()].Formula = "=D" + Rr.ToString() + "-E" + Rr.ToString();
                    wsRekapitulace.Cells["F" + Rr.ToString()].SetStyle(sBunka);
                    if (bl_TiskRozpadu)
                    {
                        #region Polozky dodatku
                        // Breakdown items for this addition, matched by kod_dod and sorted by
                        // cesta. Rr is increased before each write, so the items land on the rows
                        // directly below the addition row.
                        foreach (DataRow dr_Dodatky_Polozky in ds.Tables["PolozkyDodatky"].Select("kod_dod=" + dr_Dodatky["kod_dod"], "cesta ASC"))
                        {
                            Rr++;
                            wsRekapitulace.Cells["B" + Rr.ToString()].PutValue(dr_Dodatky_Polozky["cesta"].ToString().Trim());
                            // Items that are not first-level are set in italic. The style is
                            // fetched, changed and set back, because changing the fetched Style
                            // object alone does not change the cell.
                            if (!Convert.ToBoolean(dr_Dodatky_Polozky["pol_prvni_urovne"]))
                            {
                                Aspose.Cells.Style s1 = wsRekapitulace.Cells["B" + Rr.ToString()].GetStyle();
                                s1.Font.IsItalic = true;
                                wsRekapitulace.Cells["B" + Rr.ToString()].SetStyle(s1);
                            }
                            if (bl_TiskMnozstvi)
                            {
                                wsRekapitulace.Cells["D" + Rr.ToString()].PutValue(dr_Dodatky_Polozky["mnozstvi_dod"]);
                                wsRekapitulace.Cells["E" + Rr.ToString()].PutValue(dr_Dodatky_Polozky["mnozstvi"]);
                            }
                            else
                            {
                                wsRekapitulace.Cells["D" + Rr.ToString()].PutValue(dr_Dodatky_Polozky["cena_dod"]);
                                wsRekapitulace.Cells["E" + Rr.ToString()].PutValue(dr_Dodatky_Polozky["cena"]);
                            }
                            wsRekapitulace.Cells["D" + Rr.ToString()].SetStyle(sBunka);
                            wsRekapitulace.Cells["E" + Rr.ToString()].SetStyle(sBunka);
                            wsRekapitulace.Cells["F" + Rr.ToString()].Formula = "=D" + Rr.ToString() + "-E" + Rr.ToString();
                            wsRekapitulace.Cells["F" + Rr.ToString()].SetStyle(sBunka);
                        }
                        #endregion
                    }
                    // Moves past the addition row or its last item. For example, with an object on
                    // row 10 and an addition on 11 that has two items on 12 and 13, this step
                    // makes the next addition start on row 14.
                    Rr++;
                }

                #endregion
            }
            // The date and time are always computed; only writing them depends on the tiskDatum
            // flag.
            DateTime Datum = DateTime.Now;

            // Day and month are not zero-padded, so day 5 of month 3 gives 5.3. followed by the
            // year.
            string Date_ = string.Concat(new string[5] { Datum.Day.ToString(), ".", Datum.Month.ToString(), ".", Datum.Year.ToString() });//datum s oddelovaci ve formatu den.mesic.rok
            // Minutes and then hours are padded to two digits, so 9 hours and 7 minutes become
            // 09:07.
            string Minuty_ = Datum.Minute.ToString();
            if (Minuty_.Length == 1)   //pridani 0 pro dvojciferne cisla
            {
                Minuty_ = "0" + Minuty_;
            }
            string Hodiny_ = Datum.Hour.ToString();
            if (Hodiny_.Length == 1)  //pridani 0 pro dvojciferne cisla
            {
                Hodiny_ = "0" + Hodiny_;
            }

            // The date goes to D2 and the time to F2; both depend on the same Parametry flag.
            if (Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["tiskDatum"]))
            {
                wsRekapitulace.Cells["D2"].PutValue("Datum: " + Date_);
            }
            if (Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["tiskDatum"]))
            {
                wsRekapitulace.Cells["F2"].PutValue("Čas: " + Hodiny_ + ":" + Minuty_);
            }

            wsRekapitulace.Cells["B3"].PutValue("Seznam ZBV zbývajících k zatřídění do kategorií");
            // Merge(2, 1, 1, 5) uses 0-based indices: it starts at row 3, column B, and covers one
            // row and five columns, which is B3:F3. The centred title spans that range.
            wsRekapitulace.Cells.Merge(2, 1, 1, 5);
            wsRekapitulace.Cells.Rows[2].Height = 21;
            wsRekapitulace.Cells["B3"].SetStyle(sNadpis);
            // Medium bottom borders under A1:F1 and under the header row A9:F9 separate the page
            // head and the column captions from what follows.
            wsRekapitulace.Cells.CreateRange("A1", "F1").SetOutlineBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);

            wsRekapitulace.Cells.CreateRange("A9", "F9").SetOutlineBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
            // Column B holds object names and item paths, and the wider column C holds addition
            // names.
            wsRekapitulace.Cells.Columns[1].Width = 18;
            wsRekapitulace.Cells.Columns[2].Width = 58;

            // Indices 3 to 7 are columns D to H, so the three number columns and the next two
            // columns get width 14.
            for (int c = 3; c <= 7; c++)
            {
                wsRekapitulace.Cells.Columns[c].Width = 14;
            }

            // Freezes the panes at G10 so rows 1 to 9 and columns A to F stay in view while the
            // data scrolls.
            wsRekapitulace.FreezePanes("G10", 10, 7);
        }
        #endregion




        #region Export ZBV
        /// <summary>
        /// Same layout and row logic as ExportToExcel3146. Only the sheet name, the B3 title, the
        /// E9 header Zasmluvněno and the report code 3.14.5.x differ, so F here is the extra work
        /// minus the contracted amount. A change to the layout or row logic in one of the two
        /// methods needs the same change in the other to keep the reports aligned.
        /// </summary>
        private void ExportToExcel3145(DataSet ds)
        {
            this.AsposeBook = new Aspose.Cells.Workbook();
            this.AsposeBook.Worksheets.Clear();
            this.AsposeBook.Worksheets.Add("Seznam ZBV zbýv.k zasmluvn.");
            wsRekapitulace = AsposeBook.Worksheets[0];

            //parametry
            bool bl_TiskMnozstvi = Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["TiskMnozstvi"]);

            Aspose.Cells.Style sNadpis = new Aspose.Cells.Style();
            sNadpis.Font.Size = 12;
            sNadpis.Font.IsBold = true;
            sNadpis.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
            sNadpis.Font.Name = "Arial";
            sNadpis.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;

            Aspose.Cells.Style sNadpisF = new Aspose.Cells.Style();
            sNadpisF.Font.Size = 10;
            sNadpisF.Font.IsBold = true;
            sNadpisF.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
            sNadpisF.Font.Name = "Arial";
            sNadpisF.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;

            Aspose.Cells.Style sFirma = new Aspose.Cells.Style();
            sFirma.Font.Size = 10;
            sFirma.Font.IsBold = true;
            sFirma.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
            sFirma.Font.Name = "Arial";
            sFirma.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;

            Aspose.Cells.Style sCelk = new Aspose.Cells.Style();
            sCelk.Font.Size = 9;
            sCelk.Font.IsBold = true;
            sCelk.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
            sCelk.Font.Name = "Arial";
            sCelk.Pattern = Aspose.Cells.BackgroundType.Solid;
            sCelk.ForegroundColor = Color.LightGray;

            Aspose.Cells.Style sRadek2 = new Aspose.Cells.Style();
            sRadek2.Font.Size = 10;
            sRadek2.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
            sRadek2.Font.Name = "Arial";
            sRadek2.IsTextWrapped = true;
            sRadek2.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;

            Aspose.Cells.Style sDodatek = new Aspose.Cells.Style();
            sDodatek.Font.Size = 10;
            sDodatek.Font.Name = "Arial";
            sDodatek.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
            sDodatek.Font.IsItalic = true;
            sDodatek.Font.IsBold = true;

            // Same precision rule as the other builder: quantity decimals in quantity mode,
            // total-price decimals otherwise.
            int PocetDesMistMn = Convert.ToInt32(ds.Tables["Zakazka"].Rows[0]["pocet_des_mnoz_pr"]);
            if (!bl_TiskMnozstvi)
            {
                PocetDesMistMn = Convert.ToInt32(ds.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr"]);
            }
            string sCisto = "### ### ### ##0";
            if (PocetDesMistMn == 1)
            {
                sCisto = "### ### ### ##0.0";
            }
            if (PocetDesMistMn == 2)
            {
                sCisto = "### ### ### ##0.00";
            }
            if (PocetDesMistMn == 3)
            {
                sCisto = "### ### ### ##0.000";

            }
            if (PocetDesMistMn == 4)
            {
                sCisto = "### ### ### ##0.0000";
            }
            if (PocetDesMistMn == 5)
            {
                sCisto = "### ### ### ##0.00000";
            }
            if (PocetDesMistMn == 6)
            {
                sCisto = "### ### ### ##0.000000";
            }


            Aspose.Cells.Style sBunka = new Aspose.Cells.Style();
            sBunka.Font.Name = "Arial";
            sBunka.Font.Size = 10;
            sBunka.Custom = sCisto;

            Aspose.Cells.StyleFlag SF = new Aspose.Cells.StyleFlag();
            SF.All = true;

            this.Nastav_logo_ASPE(nazevLogo_mini);

            //------------------------- rekapitulace
            wsRekapitulace.IsGridlinesVisible = false;
            wsRekapitulace.Pictures.Add(0, 0, this.logoASPE);
            wsRekapitulace.Pictures[0].Height = 16;
            wsRekapitulace.Pictures[0].Width = 60;
            wsRekapitulace.Cells.Columns[0].Width = 2;
            wsRekapitulace.Cells.Rows[0].Height = 15;
            wsRekapitulace.Cells[0, 1].PutValue(" Aspe");
            wsRekapitulace.Cells["B1"].SetStyle(sFirma);
            wsRekapitulace.Cells["C1"].PutValue("Firma: " + ds.Tables["Firma"].Rows[0]["nazev"].ToString().Trim());


            bool bl_TiskRozpadu = Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["TiskRozpadu"]);
            wsRekapitulace.Cells[1, 1].PutValue("3.14.5." + (bl_TiskRozpadu ? "2" : "1"));
            wsRekapitulace.Cells["B4"].PutValue("Zakázka:");
            wsRekapitulace.Cells["B4"].SetStyle(sNadpisF);

            wsRekapitulace.Cells["C4"].PutValue(Convert.ToString(ds.Tables["Zakazka"].Rows[0]["znacka"]).Trim() == string.Empty ? ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Trim() : ds.Tables["Zakazka"].Rows[0]["znacka"].ToString().Trim() + "-" + ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Trim());
            wsRekapitulace.Cells["C4"].SetStyle(sFirma);
            wsRekapitulace.Cells["B5"].PutValue("Varianta:");
            wsRekapitulace.Cells["B5"].SetStyle(sNadpisF);

            wsRekapitulace.Cells["C5"].PutValue(Convert.ToString(ds.Tables["Varianta"].Rows[0]["znacka"]).Trim() == string.Empty ? ds.Tables["Varianta"].Rows[0]["nazev"].ToString().Trim() : ds.Tables["Varianta"].Rows[0]["znacka"].ToString().Trim() + "-" + ds.Tables["Varianta"].Rows[0]["nazev"].ToString().Trim());
            wsRekapitulace.Cells["C5"].SetStyle(sFirma);

            //------------------------- hlavicka
            string sPopisObj = bl_TiskRozpadu ? "Objekt/SD/Položka" : "Objekt";
            wsRekapitulace.Cells["B9"].PutValue(sPopisObj);
            wsRekapitulace.Cells["C9"].PutValue("ZBV");
            wsRekapitulace.Cells["D9"].PutValue("Vícepráce");
            wsRekapitulace.Cells["D9"].SetStyle(sRadek2);
            // Column E here holds the contracted amount, read from mnozstvi or cena of each
            // addition depending on the mode.
            wsRekapitulace.Cells["E9"].PutValue("Zasmluvněno");
            wsRekapitulace.Cells["E9"].SetStyle(sRadek2);
            wsRekapitulace.Cells["F9"].PutValue("Zbývá");
            wsRekapitulace.Cells["F9"].SetStyle(sRadek2);


            // The row counter advances as in the other builder: each object, then its additions,
            // with breakdown items placed under each addition when TiskRozpadu is set.
            int Rr = 10;
            foreach (DataRow dr_Objekt in ds.Tables["Objekty"].Rows)
            {
                wsRekapitulace.Cells["B" + Rr.ToString()].PutValue(dr_Objekt["znacka"].ToString().Trim() + "-" + dr_Objekt["nazev"].ToString().Trim());
                wsRekapitulace.Cells.CreateRange("B" + Rr.ToString(), "C" + Rr.ToString()).ApplyStyle(sCelk, SF);
                Rr++;

                #region Dodatky
                foreach (DataRow dr_Dodatky in ds.Tables["Dodatky"].Select("kod_etapy_strom =" + dr_Objekt["kod"], "dodatek_znacka ASC"))
                {
                    wsRekapitulace.Cells["C" + Rr.ToString()].PutValue(dr_Dodatky["dodatek_znacka"].ToString().Trim() + "-" + dr_Dodatky["nazev"].ToString().Trim());
                    wsRekapitulace.Cells["C" + Rr.ToString()].SetStyle(sDodatek);
                    wsRekapitulace.Cells["D" + Rr.ToString()].SetStyle(sBunka);
                    wsRekapitulace.Cells["E" + Rr.ToString()].SetStyle(sBunka);
                    if (bl_TiskMnozstvi)
                    {
                        wsRekapitulace.Cells["D" + Rr.ToString()].PutValue(dr_Dodatky["mnDod"]);
                        wsRekapitulace.Cells["E" + Rr.ToString()].PutValue(dr_Dodatky["mnozstvi"]);
                    }
                    else
                    {
                        wsRekapitulace.Cells["D" + Rr.ToString()].PutValue(dr_Dodatky["cenaDod"]);
                        wsRekapitulace.Cells["E" + Rr.ToString()].PutValue(dr_Dodatky["cena"]);
                    }
                    wsRekapitulace.Cells["F" + Rr.ToString()].Formula = "=D" + Rr.ToString() + "-E" + Rr.ToString();
                    wsRekapitulace.Cells["F" + Rr.ToString()].SetStyle(sBunka);
                    if (bl_TiskRozpadu)
                    {
                        #region Polozky dodatku
                        // When the breakdown is off, this loop is skipped and the additions sit on
                        // consecutive rows.
                        foreach (DataRow dr_Dodatky_Polozky in ds.Tables["PolozkyDodatky"].Select("kod_dod=" + dr_Dodatky["kod_dod"], "cesta ASC"))
                        {
                            Rr++;
                            wsRekapitulace.Cells["B" + Rr.ToString()].PutValue(dr_Dodatky_Polozky["cesta"].ToString().Trim());
                            if (!Convert.ToBoolean(dr_Dodatky_Polozky["pol_prvni_urovne"]))
                            {
                                Aspose.Cells.Style s1 = wsRekapitulace.Cells["B" + Rr.ToString()].GetStyle();
                                s1.Font.IsItalic = true;
                                wsRekapitulace.Cells["B" + Rr.ToString()].SetStyle(s1);
                            }
                            if (bl_TiskMnozstvi)
                            {
                                wsRekapitulace.Cells["D" + Rr.ToString()].PutValue(dr_Dodatky_Polozky["mnozstvi_dod"]);
                                wsRekapitulace.Cells["E" + Rr.ToString()].PutValue(dr_Dodatky_Polozky["mnozstvi"]);
                            }
                            else
                            {
                                wsRekapitulace.Cells["D" + Rr.ToString()].PutValue(dr_Dodatky_Polozky["cena_dod"]);
                                wsRekapitulace.Cells["E" + Rr.ToString()].PutValue(dr_Dodatky_Polozky["cena"]);
                            }
                            wsRekapitulace.Cells["D" + Rr.ToString()].SetStyle(sBunka);
                            wsRekapitulace.Cells["E" + Rr.ToString()].SetStyle(sBunka);
                            // Remainder formula for each item row; for example, an item on row 12
                            // gets =D12-E12.
                            wsRekapitulace.Cells["F" + Rr.ToString()].Formula = "=D" + Rr.ToString() + "-E" + Rr.ToString();
                            wsRekapitulace.Cells["F" + Rr.ToString()].SetStyle(sBunka);
                        }
                        #endregion
                    }
                    Rr++;
                }

                #endregion
            }
            DateTime Datum = DateTime.Now;

            string Date_ = string.Concat(new string[5] { Datum.Day.ToString(), ".", Datum.Month.ToString(), ".", Datum.Year.ToString() });//datum s oddelovaci ve formatu den.mesic.rok
            string Minuty_ = Datum.Minute.ToString();
            if (Minuty_.Length == 1)   //pridani 0 pro dvojciferne cisla
            {
                Minuty_ = "0" + Minuty_;
            }
            string Hodiny_ = Datum.Hour.ToString();
            if (Hodiny_.Length == 1)  //pridani 0 pro dvojciferne cisla
            {
                Hodiny_ = "0" + Hodiny_;
            }

            // Printing the date and printing the time both depend on tiskDatum here as well.
            if (Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["tiskDatum"]))
            {
                wsRekapitulace.Cells["D2"].PutValue("Datum: " + Date_);
            }
            if (Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["tiskDatum"]))
            {
                wsRekapitulace.Cells["F2"].PutValue("Čas: " + Hodiny_ + ":" + Minuty_);
            }

            // The title is merged across B3:F3, as in the other builder.
            wsRekapitulace.Cells["B3"].PutValue("Soupis nezasmluvněných ZBV");
            wsRekapitulace.Cells.Merge(2, 1, 1, 5);
            wsRekapitulace.Cells.Rows[2].Height = 21;
            wsRekapitulace.Cells["B3"].SetStyle(sNadpis);
            wsRekapitulace.Cells.CreateRange("A1", "F1").SetOutlineBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);

            wsRekapitulace.Cells.CreateRange("A9", "F9").SetOutlineBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
            wsRekapitulace.Cells.Columns[1].Width = 18;
            wsRekapitulace.Cells.Columns[2].Width = 58;

            for (int c = 3; c <= 7; c++)
            {
                wsRekapitulace.Cells.Columns[c].Width = 14;
            }

            // Same freeze at G10, keeping the header block and columns A to F fixed.
            wsRekapitulace.FreezePanes("G10", 10, 7);
        }
        #endregion
    }
}
