/*
 * Builds Excel reports with Aspose.Cells and saves and opens them. Each public method checks its
 * data set, then shows a frmTiskyExcel_ASPOSE dialog to get a path and a format index. It sets the
 * Aspose licence, builds the workbook, saves it in the chosen format and opens it with
 * Process.Start. ExportDataSet leaves sheet building to ExportToExcel652 and saves the class's
 * AsposeBook. ExportPauseRecapToExcel builds its own one-sheet Workbook of per-object prices,
 * drawn amounts and retentions. Its column positions shift by one when the percentage column is
 * printed.
 */
using System;
using System.Text;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using Aspose.Cells;
using AspeClient;
using AspeClient.modulCiselniky;
using System.Drawing;
using AspeShared.Dodatky;
using AspeClient.modulAspe;

namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {
        #region Sestava 6.5.2
        /// <summary>
        /// Runs only when the data set has at least one table whose first table holds rows;
        /// otherwise it shows the no-data message. Cancelling the dialog leaves without any
        /// message. After ExportToExcel652(ds) runs, AsposeBook is saved only if it then holds at
        /// least one worksheet.
        /// </summary>
        public void ExportDataSet(DataSet _ds)
        {
            DataSet ds = _ds;
            // The checks short-circuit from left to right, so a null set or an empty table list
            // never reaches the Rows access.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
            {
                string path = "";
                frmTiskyExcel_ASPOSE frm = new frmTiskyExcel_ASPOSE();
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    path = frm.Path;
                    int filterIndex = frm.FilterIndex;
                    // The licence is set before ExportToExcel652 touches AsposeBook, so the sheet
                    // is built under the licence.
                    Nastav_licenci_ASPOSE();
                    string strPath = path;

                    ExportToExcel652(ds);

                    // An empty path or a workbook with no worksheets skips both the save and the
                    // open, and no message is shown.
                    if (strPath != string.Empty && AsposeBook.Worksheets.Count > 0)
                    {
                        try
                        {
                            // Filter index 1 gives the Excel 97–2003 binary format, 2 gives xlsx
                            // and 3 gives SpreadsheetML XML. Any other index falls back to the
                            // 97–2003 format, the same as 1.
                            switch (filterIndex)
                            {
                                case 1:
                                    AsposeBook.Save(strPath, new XlsSaveOptions(SaveFormat.Excel97To2003));
                                    break;
                                case 2:
                                    AsposeBook.Save(strPath, new XlsSaveOptions(SaveFormat.Excel2007Xlsx));
                                    break;
                                case 3:
                                    AsposeBook.Save(strPath, SaveFormat.SpreadsheetML);
                                    break;
                                default:
                                    AsposeBook.Save(strPath, new XlsSaveOptions(SaveFormat.Excel97To2003));
                                    break;
                            }
                        }
                        catch
                        {
                            // A failed save is reported, and the open attempt below is skipped.
                            MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        try
                        {
                            // Process.Start with a file path lets the shell open the file in its
                            // associated program. A failure here only shows a message, and the
                            // saved file stays on disk.
                            Process.Start(strPath);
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

        /// <summary>
        /// Preconditions: Objektova_Skladba must exist and hold rows, and Parametry row 0's
        /// Trida_sestavy must be exactly "AspeClient.CostRecapReport". Parametry and Zakazka are
        /// read without further checks, so both need a first row. Firma is needed only when
        /// ZhotovitelVZahlavi is non-zero, and Varianta only when V_mene is true.
        /// </summary>
        public void ExportPauseRecapToExcel(DataSet ds)
        {
            if (ds != null && ds.Tables.Count > 0 && ds.Tables["Objektova_Skladba"] != null && ds.Tables["Objektova_Skladba"].Rows.Count > 0 && ds.Tables["Parametry"].Rows[0]["Trida_sestavy"].ToString() == "AspeClient.CostRecapReport")
            {
                string path = "";
                frmTiskyExcel_ASPOSE frm = new frmTiskyExcel_ASPOSE();
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    path = frm.Path;
                    int filterIndex = frm.FilterIndex;

                    // A new Workbook is created here, separate from AsposeBook, so this report
                    // does not touch the shared workbook used by ExportDataSet.
                    Workbook wb = new Workbook();
                    Worksheet ws = wb.Worksheets[0];
                    ws.Name = "Rekapitulace pozastávek";

                    #region Deklarace a inicializace
                    // The licence is set before any styles or cells are created in the new
                    // workbook.
                    Nastav_licenci_ASPOSE();
                    // Title style, used only for the report name in D3.
                    Style stTitle = new Style();
                    stTitle.Font.Size = 11;
                    stTitle.Pattern = BackgroundType.Solid;
                    stTitle.Font.IsBold = true;
                    stTitle.Font.Name = "Arial";
                    stTitle.VerticalAlignment = TextAlignmentType.Center;
                    stTitle.HorizontalAlignment = TextAlignmentType.Center;

                    // Style for the "Stavba:" label and the project name in row 5.
                    Style stHeader = new Style();
                    stHeader.Font.Size = 9;
                    stHeader.Pattern = BackgroundType.Solid;
                    stHeader.Font.IsBold = true;
                    stHeader.Font.Name = "Arial";
                    stHeader.VerticalAlignment = TextAlignmentType.Top;
                    stHeader.HorizontalAlignment = TextAlignmentType.Left;

                    // Bold style for the totals row. The (byte) cast unboxes the field, so
                    // pocet_des_celk_oc_pr_cerp must be stored as a byte or the cast throws
                    // InvalidCastException.
                    Style stNormalniBold = new Style();
                    stNormalniBold.Font.Size = 8;
                    stNormalniBold.Font.IsBold = true;
                    stNormalniBold.Font.Name = "Arial";
                    stNormalniBold.Pattern = BackgroundType.Solid;
                    stNormalniBold.IsTextWrapped = false;
                    stNormalniBold.VerticalAlignment = TextAlignmentType.Center;
                    stNormalniBold.Custom = nastavDesMista((byte)ds.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr_cerp"]);

                    // Style for the column header labels in the header row. Text wrapping lets the
                    // labels with "\n" break onto two lines.
                    Style stNormalni = new Style();
                    stNormalni.Font.Size = 9;
                    stNormalni.Font.IsBold = true;
                    stNormalni.HorizontalAlignment = TextAlignmentType.Left;
                    stNormalni.Font.Name = "Arial";
                    stNormalni.Pattern = BackgroundType.Solid;
                    stNormalni.IsTextWrapped = true;
                    stNormalni.VerticalAlignment = TextAlignmentType.Top;

                    // Style for the object mark and name cells in data rows.
                    Style stcislo = new Style();
                    stcislo.Font.Size = 8;
                    stcislo.Font.IsBold = false;
                    stcislo.Font.Name = "Arial";
                    stcislo.Pattern = BackgroundType.Solid;
                    stcislo.IsTextWrapped = true;
                    stcislo.VerticalAlignment = TextAlignmentType.Top;
                    stcislo.HorizontalAlignment = TextAlignmentType.Left;
                    stcislo.Custom = nastavDesMista((byte)ds.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr_cerp"]);

                    // Right-aligned numeric style for the amount and formula cells in data rows,
                    // formatted with the same decimal count as the styles above.
                    Style stcislo_ohranic = new Style();
                    stcislo_ohranic.Font.Size = 8;
                    stcislo_ohranic.Font.IsBold = false;
                    stcislo_ohranic.VerticalAlignment = TextAlignmentType.Bottom;
                    stcislo_ohranic.HorizontalAlignment = TextAlignmentType.Right;
                    stcislo_ohranic.Font.Name = "Arial";
                    stcislo_ohranic.Pattern = BackgroundType.Solid;
                    stcislo_ohranic.IsTextWrapped = false;
                    stcislo_ohranic.Custom = nastavDesMista((byte)ds.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr_cerp"]);

                    #region Indexy sloupců
                    // iPrvniSloupec is used as the row number in every cell address. It starts at
                    // 7 for the header row and goes up by one per data row, then once more for the
                    // totals row.
                    int iPrvniSloupec = 7;
                    // The percentage column sits at index 6, the same index as iOC. When
                    // tisk_procento is true, every column from iOC_celk_cerp onward shifts right
                    // by one to make room for it.
                    int iProcento_cerpanoObdobi = 6;
                    bool bProcento_cerpanoObdobi = Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["tisk_procento"]);
                    bool bDPH = Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["tisk_s_DPH"]);
                    int iOC = 6;
                    // With the percentage on, the indices are 7, 8, 9, 10 and 11, so lastCol is
                    // 11. With it off, they are 6, 7, 8, 9 and 10, so lastCol is 10.
                    int iOC_celk_cerp = (bProcento_cerpanoObdobi ? iOC + 1 : iOC);
                    int iPoz_celk = (bProcento_cerpanoObdobi ? iOC + 2 : iOC + 1);
                    int iPoz_obdobi = (bProcento_cerpanoObdobi ? iOC + 3 : iOC + 2);
                    int iUhrada_obdobi = (bProcento_cerpanoObdobi ? iOC + 4 : iOC + 3);
                    int iUhrada_celk = (bProcento_cerpanoObdobi ? iOC + 5 : iOC + 4);
                    int lastCol = iUhrada_celk;
                    #endregion

                    // This runs before the loop, which inserts logoASPE at the top-left while it
                    // builds the header on the first row.
                    Nastav_logo_ASPE(nazevLogo_mini);
                    string sMenaTitulek = string.Empty;
                    // The currency suffix used in every amount header. When V_mene is true it is
                    // Varianta's trimmed mena in brackets, e.g. "EUR" becomes "[EUR]"; otherwise
                    // it is "[Kč]".
                    if (Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["V_mene"]))
                    {
                        sMenaTitulek = "[" + ds.Tables["Varianta"].Rows[0]["mena"].ToString().Trim() + "]";
                    }
                    else
                    {
                        sMenaTitulek = "[Kč]";
                    }
                    // The same decimal-count field as in the styles, passed to Znacky.Round5 as
                    // its digit count for every amount written below.
                    int iCislaZaobrouhlit = Convert.ToInt32(ds.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr_cerp"]);
                    #endregion

                    #region Přípravná fáze
                    DataTable Objekty = ds.Tables["Objektova_Skladba"];
                    #endregion

                    #region Plnění dat do tabulky
                    ws.IsGridlinesVisible = false;
                    // The guard ensures at least one row, so the i == 0 branch always runs once
                    // and the header is always built before the first data row.
                    for (int i = 0; i < Objekty.Rows.Count; i++)
                    {
                        if (i == 0)
                        {
                            #region Sestava
                            #region Zahlaví
                            // The logo goes at row 0, column 0 and is resized to 16×65. Column A
                            // is narrowed to 2 so the text in B1 sits next to the logo.
                            ws.Pictures.Add(0, 0, logoASPE);
                            ws.Pictures[0].Height = 16;
                            ws.Pictures[0].Width = 65;
                            ws.Cells.Columns[0].Width = 2;
                            ws.Cells[0, 1].PutValue(" Aspe");
                            // ZhotovitelVZahlavi 0 leaves C1 empty, and 1 prints Firma's nazev.
                            // Any other value prints naz_provadi.
                            if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["ZhotovitelVZahlavi"]) == 0) //Tisk zhotovitele v záhlaví
                            {
                                ws.Cells[0, 2].PutValue("");
                            }
                            else if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["ZhotovitelVZahlavi"]) == 1)
                            {
                                ws.Cells[0, 2].PutValue("Firma:" + ds.Tables["Firma"].Rows[0]["nazev"]);
                            }
                            else
                            {
                                ws.Cells[0, 2].PutValue("Firma:" + ds.Tables["Firma"].Rows[0]["naz_provadi"]);
                            }
                            // A medium bottom border runs from A1 to the last report column in row
                            // 1, so its width follows lastCol.
                            ws.Cells.CreateRange("A1", vratPismeno(lastCol) + "1").SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
                            ws.Cells[1, 1].PutValue("6.2.8.2");
                            // The date cells I2/J2 are filled only when the Zahlavi value's text
                            // is exactly "true"; the string comparison is case-sensitive.
                            if (ds.Tables["Parametry"].Rows[0]["Zahlavi"].ToString() == "true")
                            {
                                ws.Cells["I2"].PutValue("Datum:");
                                ws.Cells["J2"].PutValue(DateTime.Now.ToShortDateString());
                            }
                            ws.Cells["D3"].PutValue("Rekapitulace pozastávek čerpaných objektů");
                            ws.Cells["D3"].SetStyle(stTitle);
                            // Each (int) cast unboxes its Parametry field, so Jazyk, Mesic, Rok,
                            // Mesic_do and Rok_do must be stored as Int32.
                            ws.Cells["D4"].PutValue(VratObdobi((int)ds.Tables["Parametry"].Rows[0]["Jazyk"], (int)ds.Tables["Parametry"].Rows[0]["Mesic"], (int)ds.Tables["Parametry"].Rows[0]["Rok"], (int)ds.Tables["Parametry"].Rows[0]["Mesic_do"], (int)ds.Tables["Parametry"].Rows[0]["Rok_do"]));
                            ws.Cells["B5"].PutValue("Stavba:");
                            ws.Cells["B5"].SetStyle(stHeader);
                            ws.Cells["C5"].PutValue(ds.Tables["Zakazka"].Rows[0]["znacka"].ToString().Trim() + " - " + ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Trim());
                            ws.Cells["C5"].SetStyle(stHeader);
                            #endregion
                            #region Hlavička pro list 1
                            // Header labels go in row iPrvniSloupec (7). The period, retention and
                            // payment columns use the shifted indices, so their labels move with
                            // the percentage setting.
                            ws.Cells[vratPismeno(2) + iPrvniSloupec].PutValue("Objekt");
                            ws.Cells[vratPismeno(2) + iPrvniSloupec].SetStyle(stNormalni);
                            ws.Cells[vratPismeno(3) + iPrvniSloupec].PutValue("Název");
                            ws.Cells[vratPismeno(4) + iPrvniSloupec].PutValue("Cena " + (bDPH ? "s" : "bez") + " DPH" + sMenaTitulek);
                            ws.Cells[vratPismeno(5) + iPrvniSloupec].PutValue("Čerpané celkem\n" + (bDPH ? "s" : "bez") + " DPH" + sMenaTitulek);
                            ws.Cells[vratPismeno(iOC_celk_cerp) + iPrvniSloupec].PutValue("Čerpané za \nobdobí" + sMenaTitulek);
                            ws.Cells[vratPismeno(iPoz_celk) + iPrvniSloupec].PutValue("Pozastávka \ncelkem" + sMenaTitulek);
                            ws.Cells[vratPismeno(iPoz_obdobi) + iPrvniSloupec].PutValue("Pozastávka za\nobdobí" + sMenaTitulek);
                            ws.Cells[vratPismeno(iUhrada_obdobi) + iPrvniSloupec].PutValue("K úhradě\nza období" + sMenaTitulek);
                            ws.Cells[vratPismeno(iUhrada_celk) + iPrvniSloupec].PutValue("K úhradě" + sMenaTitulek);
                            #endregion
                            #region Formáty jednotlivých hlaviček
                            ws.Cells[vratPismeno(3) + iPrvniSloupec].SetStyle(stNormalni);
                            ws.Cells[vratPismeno(4) + iPrvniSloupec].SetStyle(stNormalni);
                            ws.Cells[vratPismeno(5) + iPrvniSloupec].SetStyle(stNormalni);
                            ws.Cells[vratPismeno(iOC_celk_cerp) + iPrvniSloupec].SetStyle(stNormalni);
                            ws.Cells[vratPismeno(iPoz_celk) + iPrvniSloupec].SetStyle(stNormalni);
                            ws.Cells[vratPismeno(iPoz_obdobi) + iPrvniSloupec].SetStyle(stNormalni);
                            ws.Cells[vratPismeno(iUhrada_obdobi) + iPrvniSloupec].SetStyle(stNormalni);
                            ws.Cells[vratPismeno(iUhrada_celk) + iPrvniSloupec].SetStyle(stNormalni);
                            // Cells.Rows is zero-based, so index iPrvniSloupec - 1 (6) is sheet
                            // row 7, the header row. The row is set to 24 and then autofitted to
                            // fit its wrapped labels.
                            ws.Cells.Rows[iPrvniSloupec - 1].Height = 24;
                            ws.AutoFitRow(iPrvniSloupec - 1);
                            ws.Cells.CreateRange("B" + iPrvniSloupec, vratPismeno(lastCol) + iPrvniSloupec).SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
                            // The panes are frozen below the header row, so the header row and the
                            // leading columns stay in view while scrolling.
                            ws.FreezePanes("D" + (iPrvniSloupec + 1), iPrvniSloupec, 4);
                            ws.PageSetup.Orientation = PageOrientationType.Landscape;
                            #endregion
                            #endregion
                        }
                        #region Tvorba řádků s daty
                        // The counter is increased before writing, so the first data row is sheet
                        // row 8. The totals formulas below hardcode "8" as their start and rely on
                        // this.
                        iPrvniSloupec += 1;
                        #region Text
                        ws.Cells[vratPismeno(2) + (iPrvniSloupec)].PutValue(Objekty.Rows[i]["ZNACKA_objektu"].ToString().TrimEnd());
                        ws.Cells[vratPismeno(3) + (iPrvniSloupec)].PutValue(Objekty.Rows[i]["NAZEV_objektu"].ToString().TrimEnd());
                        // V_mene picks the *_mena source columns. bDPH then picks, for each
                        // amount, between a pair of source fields; the two retention fields have
                        // no such pair.
                        if (Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["V_mene"]))
                        {
                            ws.Cells[vratPismeno(4) + (iPrvniSloupec)].PutValue(Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(bDPH ? Objekty.Rows[i]["OS_oc_dph_mena"] : Objekty.Rows[i]["OS_oc_mena"]), iCislaZaobrouhlit));
                            ws.Cells[vratPismeno(5) + (iPrvniSloupec)].PutValue(Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(bDPH ? Objekty.Rows[i]["psdd_celkova_cena_mena"] : Objekty.Rows[i]["psdd_zaklad_s_valorizaci_mena"]), iCislaZaobrouhlit));
                            ws.Cells[vratPismeno(iOC_celk_cerp) + (iPrvniSloupec)].PutValue(Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(bDPH ? Objekty.Rows[i]["celkova_cena_mena"] : Objekty.Rows[i]["zaklad_s_valorizaci_mena"]), iCislaZaobrouhlit));
                            ws.Cells[vratPismeno(iPoz_celk) + (iPrvniSloupec)].PutValue(Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(Objekty.Rows[i]["psdd_pozastavka_v_mena"]), iCislaZaobrouhlit));
                            ws.Cells[vratPismeno(iPoz_obdobi) + (iPrvniSloupec)].PutValue(Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(Objekty.Rows[i]["pozastavka_v_mena"]), iCislaZaobrouhlit));
                            // Both payment columns subtract from column iOC_celk_cerp. The period
                            // payment subtracts the period retention (iPoz_obdobi), and the total
                            // payment subtracts the total retention (iPoz_celk).
                            ws.Cells[vratPismeno(iUhrada_obdobi) + (iPrvniSloupec)].Formula = "=" + vratPismeno(iOC_celk_cerp) + (iPrvniSloupec) + "-" + vratPismeno(iPoz_obdobi) + (iPrvniSloupec);
                            ws.Cells[vratPismeno(iUhrada_celk) + (iPrvniSloupec)].Formula = "=" + vratPismeno(iOC_celk_cerp) + (iPrvniSloupec) + "-" + vratPismeno(iPoz_celk) + (iPrvniSloupec);
                        }
                        else
                        {
                            ws.Cells[vratPismeno(4) + (iPrvniSloupec)].PutValue(Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(bDPH ? Objekty.Rows[i]["OS_oc_dph"] : Objekty.Rows[i]["OS_oc"]), iCislaZaobrouhlit));
                            ws.Cells[vratPismeno(5) + (iPrvniSloupec)].PutValue(Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(bDPH ? Objekty.Rows[i]["psdd_celkova_cena"] : Objekty.Rows[i]["psdd_zaklad_s_valorizaci"]), iCislaZaobrouhlit));
                            ws.Cells[vratPismeno(iOC_celk_cerp) + (iPrvniSloupec)].PutValue(Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(bDPH ? Objekty.Rows[i]["celkova_cena"] : Objekty.Rows[i]["zaklad_s_valorizaci"]), iCislaZaobrouhlit));
                            ws.Cells[vratPismeno(iPoz_celk) + (iPrvniSloupec)].PutValue(Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(Objekty.Rows[i]["psdd_pozastavka_v"]), iCislaZaobrouhlit));
                            ws.Cells[vratPismeno(iPoz_obdobi) + (iPrvniSloupec)].PutValue(Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(Objekty.Rows[i]["pozastavka_v"]), iCislaZaobrouhlit));
                            ws.Cells[vratPismeno(iUhrada_obdobi) + (iPrvniSloupec)].Formula = "=" + vratPismeno(iOC_celk_cerp) + (iPrvniSloupec) + "-" + vratPismeno(iPoz_obdobi) + (iPrvniSloupec);
                            ws.Cells[vratPismeno(iUhrada_celk) + (iPrvniSloupec)].Formula = "=" + vratPismeno(iOC_celk_cerp) + (iPrvniSloupec) + "-" + vratPismeno(iPoz_celk) + (iPrvniSloupec);
                        }
                        #endregion
                        #region Procento
                        // The percentage is written only when enabled and when the value just put
                        // into column 4 is non-zero, which keeps the formula from dividing by
                        // zero. Otherwise the cell stays empty.
                        if (bProcento_cerpanoObdobi && GlobalObj.VratJakoDecimalIDBnull(ws.Cells[vratPismeno(4) + (iPrvniSloupec)].Value) != 0)
                        {
                            // The formula divides column 5 by column 4 in the same row. For
                            // example, 50 drawn against a price of 200 gives 0.25, shown as 25.00
                            // %.
                            ws.Cells[vratPismeno(iProcento_cerpanoObdobi) + (iPrvniSloupec)].Formula = "=" + vratPismeno(5) + (iPrvniSloupec) + "/" + vratPismeno(4) + (iPrvniSloupec);
                            // The percentage cell's current style is read, then given a percent
                            // format and a 6-point font, and written back.
                            Style procento = ws.Cells[vratPismeno(iProcento_cerpanoObdobi) + (iPrvniSloupec)].GetStyle();
                            procento.Custom = "### ### ### ##0.00 %";
                            procento.Font.Size = 6;
                            ws.Cells[vratPismeno(iProcento_cerpanoObdobi) + (iPrvniSloupec)].SetStyle(procento);
                        }
                        #endregion
                        #region Stylizace
                        // The styles are applied after the values and formulas are written, and
                        // they set only the formatting.
                        ws.Cells[vratPismeno(2) + (iPrvniSloupec)].SetStyle(stcislo);
                        ws.Cells[vratPismeno(3) + (iPrvniSloupec)].SetStyle(stcislo);
                        ws.Cells[vratPismeno(4) + (iPrvniSloupec)].SetStyle(stcislo_ohranic);
                        // Column 4 first takes the right-aligned style. Its number format is then
                        // replaced with the decimal count from pocet_des_celk_oc_pr, not the _cerp
                        // field used for the other amounts.
                        Style st = ws.Cells[vratPismeno(4) + (iPrvniSloupec)].GetStyle();
                        st.Custom = nastavDesMista((byte)ds.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr"]);
                        ws.Cells[vratPismeno(4) + (iPrvniSloupec)].SetStyle(st);
                        ws.Cells[vratPismeno(5) + (iPrvniSloupec)].SetStyle(stcislo_ohranic);
                        ws.Cells[vratPismeno(iOC_celk_cerp) + (iPrvniSloupec)].SetStyle(stcislo_ohranic);
                        ws.Cells[vratPismeno(iPoz_celk) + (iPrvniSloupec)].SetStyle(stcislo_ohranic);
                        ws.Cells[vratPismeno(iPoz_obdobi) + (iPrvniSloupec)].SetStyle(stcislo_ohranic);
                        ws.Cells[vratPismeno(iUhrada_obdobi) + (iPrvniSloupec)].SetStyle(stcislo_ohranic);
                        ws.Cells[vratPismeno(iUhrada_celk) + (iPrvniSloupec)].SetStyle(stcislo_ohranic);
                        #endregion
                        #endregion
                    }
                    // The last data row gets a bottom border from B to the last column. This
                    // separates it from the totals row.
                    ws.Cells.CreateRange("B" + iPrvniSloupec, vratPismeno(lastCol) + iPrvniSloupec).SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);

                    #region Souhrnné součty
                    // The totals row comes right after the last data row. With three objects the
                    // data fills rows 8 to 10, so the totals row is 11 and each column sums rows 8
                    // to 10.
                    iPrvniSloupec += 1;
                    // Totals label in column 2, bold like the sums beside it.
                    ws.Cells[vratPismeno(2) + iPrvniSloupec].PutValue("Čerpané objekty celkem");
                    ws.Cells[vratPismeno(2) + iPrvniSloupec].SetStyle(stNormalniBold);
                    // Column 4's total first gets its own decimal format from
                    // pocet_des_celk_oc_pr, applied through a copy of the cell's current style.
                    ws.Cells[vratPismeno(4) + (iPrvniSloupec)].Formula = " = SUM(" + vratPismeno(4) + "8:" + vratPismeno(4) + (iPrvniSloupec - 1) + ")";
                    Style stSum = ws.Cells[vratPismeno(4) + (iPrvniSloupec)].GetStyle();
                    stSum.Custom = nastavDesMista((byte)ds.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr"]);
                    ws.Cells[vratPismeno(4) + (iPrvniSloupec)].SetStyle(stSum);
                    ws.Cells[vratPismeno(5) + (iPrvniSloupec)].Formula = " = SUM(" + vratPismeno(5) + "8:" + vratPismeno(5) + (iPrvniSloupec - 1) + ")";
                    ws.Cells[vratPismeno(iOC_celk_cerp) + (iPrvniSloupec)].Formula = " = SUM(" + vratPismeno(iOC_celk_cerp) + "8:" + vratPismeno(iOC_celk_cerp) + (iPrvniSloupec - 1) + ")";
                    ws.Cells[vratPismeno(iPoz_celk) + (iPrvniSloupec)].Formula = " = SUM(" + vratPismeno(iPoz_celk) + "8:" + vratPismeno(iPoz_celk) + (iPrvniSloupec - 1) + ")";
                    ws.Cells[vratPismeno(iPoz_obdobi) + (iPrvniSloupec)].Formula = " = SUM(" + vratPismeno(iPoz_obdobi) + "8:" + vratPismeno(iPoz_obdobi) + (iPrvniSloupec - 1) + ")";
                    ws.Cells[vratPismeno(iUhrada_obdobi) + (iPrvniSloupec)].Formula = " = SUM(" + vratPismeno(iUhrada_obdobi) + "8:" + vratPismeno(iUhrada_obdobi) + (iPrvniSloupec - 1) + ")";
                    ws.Cells[vratPismeno(iUhrada_celk) + (iPrvniSloupec)].Formula = " = SUM(" + vratPismeno(iUhrada_celk) + "8:" + vratPismeno(iUhrada_celk) + (iPrvniSloupec - 1) + ")";
                    // All total cells then take the bold style with the _cerp decimal format.
                    ws.Cells[vratPismeno(4) + (iPrvniSloupec)].SetStyle(stNormalniBold);
                    ws.Cells[vratPismeno(5) + (iPrvniSloupec)].SetStyle(stNormalniBold);
                    ws.Cells[vratPismeno(iOC_celk_cerp) + (iPrvniSloupec)].SetStyle(stNormalniBold);
                    ws.Cells[vratPismeno(iPoz_celk) + (iPrvniSloupec)].SetStyle(stNormalniBold);
                    ws.Cells[vratPismeno(iPoz_obdobi) + (iPrvniSloupec)].SetStyle(stNormalniBold);
                    ws.Cells[vratPismeno(iUhrada_obdobi) + (iPrvniSloupec)].SetStyle(stNormalniBold);
                    ws.Cells[vratPismeno(iUhrada_celk) + (iPrvniSloupec)].SetStyle(stNormalniBold);
                    #endregion

                    // Cells.Columns is zero-based, so each width uses its column index minus one.
                    // The shifted columns are sized through their variables, so the widths follow
                    // the percentage setting.
                    ws.Cells.Columns[1].Width = 7;
                    ws.Cells.Columns[2].Width = 30;
                    ws.Cells.Columns[3].Width = 14;
                    ws.Cells.Columns[4].Width = 14;
                    ws.Cells.Columns[iOC_celk_cerp - 1].Width = 12;
                    ws.Cells.Columns[iPoz_celk - 1].Width = 10;
                    ws.Cells.Columns[iPoz_obdobi - 1].Width = 10;
                    ws.Cells.Columns[iUhrada_obdobi - 1].Width = 12;
                    ws.Cells.Columns[iUhrada_celk - 1].Width = 12;
                    // Row autofit is measured on zero-based columns 2 and 3. With three objects
                    // the counter is 11, so rows 7 to 11 are refitted.
                    ws.AutoFitRow(iPrvniSloupec-(Objekty.Rows.Count+1), iPrvniSloupec, 2, 3);
                    #endregion

                    // An empty path skips the save and the open without a message.
                    if (path != string.Empty)
                    {
                        try
                        {
                            // Same mapping as in ExportDataSet: 1 is 97–2003, 2 is xlsx, 3 is
                            // SpreadsheetML, and any other index falls back to 97–2003.
                            switch (filterIndex)
                            {
                                case 1:
                                    wb.Save(path, new XlsSaveOptions(SaveFormat.Excel97To2003));
                                    break;
                                case 2:
                                    wb.Save(path, new XlsSaveOptions(SaveFormat.Excel2007Xlsx));
                                    break;
                                case 3:
                                    wb.Save(path, SaveFormat.SpreadsheetML);
                                    break;
                                default:
                                    wb.Save(path, new XlsSaveOptions(SaveFormat.Excel97To2003));
                                    break;
                            }
                        }
                        catch
                        {
                            // A failed save shows a message and returns, so the open below is
                            // skipped.
                            MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }

                        try
                        {
                            // The saved file is opened through the shell. A failure shows a
                            // message but keeps the file.
                            Process.Start(path);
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
                // Shown when any part of the guard fails, including a Trida_sestavy value other
                // than the expected class name.
                MessageBox.Show(StringResource.GetString("strNejsouDataProSestavu"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
        }
    }
}
