/*
 * Builds a one-sheet Aspose.Cells report of item occurrences from a DataSet, then saves it and
 * opens the saved file. ExportToExcel367 checks that PolozkyRozpoctu has rows, asks for a target
 * path and format through frmTiskyExcel_ASPOSE, and then fills the shared AsposeBook field by
 * calling ExportToExcel367N or ExportToExcel367ST, chosen by the Nove and StejneCislo flags in
 * Parametry. ExportToExcel367N writes a header block, then one section per item key. Each section
 * has a header row, the occurrence rows, a collapsed row group and a subtotal row of SUM formulas.
 * Once the sheet is built, the caller saves AsposeBook in the chosen format and starts the file
 * with its associated program.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using Aspose.Cells;
using Aspose.Cells.Charts;

namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {       
        #region EXCEL 3.6.7
        /// <summary>
        /// Entry point for the 3.6.7 report. It validates the data, gets the path and format from
        /// the dialog, builds the workbook, then saves and opens it. If the dialog is not confirmed
        /// with OK, nothing is built or saved. If PolozkyRozpoctu is missing or has no rows, only
        /// an info message is shown.
        /// </summary>
        public void ExportToExcel367(System.Data.DataSet dataSet)
        {
            DataSet dataV = dataSet;
            // The && chain short-circuits, so Rows.Count is read only after the table lookup
            // returned non-null. The DataTableCollection string indexer returns null for an
            // unknown table name rather than throwing.
            if ((dataV != null) && (dataV.Tables.Count > 0) && (dataV.Tables["PolozkyRozpoctu"] != null)
                && (dataV.Tables["PolozkyRozpoctu"].Rows.Count > 0))
            {
                string file = "";
                frmTiskyExcel_ASPOSE frmTiskyExcel = new frmTiskyExcel_ASPOSE();
                // The form is set up before ShowDialog, and Path and FilterIndex are read back
                // only after the user confirms with OK.
                frmTiskyExcel.NastavFiltrExcel10();
                if (frmTiskyExcel.ShowDialog() == DialogResult.OK)
                {
                    file = frmTiskyExcel.Path;
                    // filterIndex selects the save format in the switch below: 1 gives Xlsx, 2
                    // gives Excel97To2003, 3 gives ODS, and any other value falls back to Xlsx.
                    int filterIndex = frmTiskyExcel.FilterIndex;
                    Nastav_licenci_ASPOSE();
                    string S_nazev = file;
                    // Nove is checked first, so it wins when both flags are true.
                    // Convert.ToBoolean on Rows[0] needs Parametry to have at least one row with
                    // convertible values; a DBNull value throws. When neither flag is true, no
                    // builder runs in this call.
                    if (System.Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["Nove"]))
                    {
                        ExportToExcel367N(dataSet);
                    }
                    else if (System.Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["StejneCislo"]))
                    {
                        ExportToExcel367ST(dataSet);
                    }
                    //Export
                    if (S_nazev != string.Empty && AsposeBook.Worksheets.Count > 0)
                    {
                        try
                        {
                            switch (filterIndex)
                            {
                                case 1:
                                    // Xlsx is written through XlsSaveOptions constructed with
                                    // SaveFormat.Xlsx, so case 1 and the default case produce the
                                    // same output.
                                    AsposeBook.Save(S_nazev, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Xlsx));
                                    break;
                                case 2:
                                    AsposeBook.Save(S_nazev, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
                                    break;
                                case 3:
                                    // ODS is the only case that passes a bare SaveFormat value
                                    // instead of an options object.
                                    AsposeBook.Save(S_nazev, Aspose.Cells.SaveFormat.ODS);
                                    break;
                                default:
                                    AsposeBook.Save(S_nazev, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Xlsx));
                                    break;
                            }

                        }
                        catch
                        {
                            // Any exception from Save is caught, reported with a resource string,
                            // and ends the method. As a result, a file that failed to save is
                            // never passed to Process.Start.
                            MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        try
                        {
                            // Process.Start with a document path opens the file with the program
                            // associated with its extension. A failure here only shows a message,
                            // because the file has already been written.
                            Process.Start(S_nazev);
                        }
                        catch
                        {
                            MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"),
                                StringResource.GetString("Info"), MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                        }
                    }
                }
            }
            else
            {
                // Shown when the validation at the top fails: no DataSet, no tables, or an empty
                // or missing PolozkyRozpoctu.
                MessageBox.Show("Nejsou data pro tisk", "Aspe", MessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// Builds the report sheet into AsposeBook and wsRekapitulace without saving;
        /// ExportToExcel367 does the saving. It reads row 0 of ZakazkaVarianta and Parametry, so
        /// both must have at least one row. It writes every PolozkyRozpoctu row whose k_stav_dil is
        /// greater than 0 and looks up that row's StavebniDily entry by kod. radek is a 1-based row
        /// number used in A1 references such as "B" + radek. It is converted to zero-based as radek
        /// - 1 wherever Rows, GroupRows or AutoFitRow take an index.
        /// </summary>
        public void ExportToExcel367N(System.Data.DataSet dataSet)
        {
            // Each of the four number formats is chosen from a decimal count in ZakazkaVarianta.
            // Values 1 to 6 append that many zeros after the point. Any other value, including 0,
            // negative numbers or anything above 6, keeps the integer format. Example:
            // pocet_des_jedn_oc_pr = 3 gives "### ### ### ##0.000". formatNasob is used for the
            // unit price in column H.
            string formatNasob = "### ### ### ##0";
            // Convert.ToInt32 throws on DBNull or a non-numeric value, so this column must be
            // filled.
            int pocet_des_jedn_oc_pr = System.Convert.ToInt32(dataSet.Tables["ZakazkaVarianta"].Rows[0]["pocet_des_jedn_oc_pr"]);
            if (pocet_des_jedn_oc_pr == 1)
            {
                formatNasob = "### ### ### ##0.0";
            }
            if (pocet_des_jedn_oc_pr == 2)
            {
                formatNasob = "### ### ### ##0.00";
            }
            if (pocet_des_jedn_oc_pr == 3)
            {
                formatNasob = "### ### ### ##0.000";
            }
            if (pocet_des_jedn_oc_pr == 4)
            {
                formatNasob = "### ### ### ##0.0000";
            }
            if (pocet_des_jedn_oc_pr == 5)
            {
                formatNasob = "### ### ### ##0.00000";
            }
            if (pocet_des_jedn_oc_pr == 6)
            {
                formatNasob = "### ### ### ##0.000000";
            }
            // formatMnozstvi formats the quantities in column G and the quantity subtotal of each
            // section.
            string formatMnozstvi = "### ### ### ##0";
            int pocet_des_mnoz_pr = System.Convert.ToInt32(dataSet.Tables["ZakazkaVarianta"].Rows[0]["pocet_des_mnoz_pr"]);
            if (pocet_des_mnoz_pr == 1)
            {
                formatMnozstvi = "### ### ### ##0.0";
            }
            if (pocet_des_mnoz_pr == 2)
            {
                formatMnozstvi = "### ### ### ##0.00";
            }
            if (pocet_des_mnoz_pr == 3)
            {
                formatMnozstvi = "### ### ### ##0.000";
            }
            if (pocet_des_mnoz_pr == 4)
            {
                formatMnozstvi = "### ### ### ##0.0000";
            }
            if (pocet_des_mnoz_pr == 5)
            {
                formatMnozstvi = "### ### ### ##0.00000";
            }
            if (pocet_des_mnoz_pr == 6)
            {
                formatMnozstvi = "### ### ### ##0.000000";
            }
        string formatSoucetU = "### ### ### ##0";
            int pocet_des_celk_oc_pr = System.Convert.ToInt32(dataSet.Tables["ZakazkaVarianta"].Rows[0]["pocet_des_celk_oc_pr"]);
            if (pocet_des_celk_oc_pr == 1)
            {
                formatSoucetU = "### ### ### ##0.0";
            }
            if (pocet_des_celk_oc_pr == 2)
            {
                formatSoucetU = "### ### ### ##0.00";
            }
            if (pocet_des_celk_oc_pr == 3)
            {
                formatSoucetU = "### ### ### ##0.000";
            }
            if (pocet_des_celk_oc_pr == 4)
            {
                formatSoucetU = "### ### ### ##0.0000";
            }
            if (pocet_des_celk_oc_pr == 5)
            {
                formatSoucetU = "### ### ### ##0.00000";
            }
            if (pocet_des_celk_oc_pr == 6)
            {
                formatSoucetU = "### ### ### ##0.000000";
            }
            string formatSoucetC = "### ### ### ##0";
            int pocet_des_celk_oc_pr_cerp = System.Convert.ToInt32(dataSet.Tables["ZakazkaVarianta"].Rows[0]["pocet_des_celk_oc_pr_cerp"]);
            if (pocet_des_celk_oc_pr_cerp == 1)
            {
                formatSoucetC = "### ### ### ##0.0";
            }
            if (pocet_des_celk_oc_pr_cerp == 2)
            {
                formatSoucetC = "### ### ### ##0.00";
            }
            if (pocet_des_celk_oc_pr_cerp == 3)
            {
                formatSoucetC = "### ### ### ##0.000";
            }
            if (pocet_des_celk_oc_pr_cerp == 4)
            {
                formatSoucetC = "### ### ### ##0.0000";
            }
            if (pocet_des_celk_oc_pr_cerp == 5)
            {
                formatSoucetC = "### ### ### ##0.00000";
            }
            if (pocet_des_celk_oc_pr_cerp == 6)
            {
                formatSoucetC = "### ### ### ##0.000000";
            }
            //PŘIPRAVA STYLŮ
            Style styleAspe = new Style();
            // Styles used below: styleAspe for B1 and B2; styleStavbaU for the merged title;
            // styleVerze for the filter-description rows; styleStavba for the Stavba line;
            // styleSoupecnikC for the column captions; styleTabulka for section headers;
            // styleTabulkaVstRozpocet for text cells and subtotal labels; styleSoupecnik for all
            // numeric cells.
            styleAspe.Font.Size = 9;
            styleAspe.Font.IsBold = true;
            styleAspe.HorizontalAlignment = TextAlignmentType.Center;
            styleAspe.Font.Name = "Arial";
            styleAspe.Pattern = BackgroundType.Solid;
            styleAspe.VerticalAlignment = TextAlignmentType.Center;
            Style styleVerze = new Style();
            styleVerze.Font.Size = 11;
            styleVerze.Font.IsBold = false;
            styleVerze.HorizontalAlignment = TextAlignmentType.Center;
            styleVerze.Font.Name = "Arial";
            styleVerze.Pattern = BackgroundType.Solid;
            styleVerze.VerticalAlignment = TextAlignmentType.Center;
            Style styleStavba = new Style();
            styleStavba.Font.Size = 12;
            styleStavba.Font.IsBold = true;
            styleStavba.HorizontalAlignment = TextAlignmentType.Left;
            styleStavba.Font.Name = "Arial";
            // Wrapping lets a long Stavba text break inside its merged B:K row, which is then
            // given a height of 21.
            styleStavba.IsTextWrapped = true;
            styleStavba.VerticalAlignment = TextAlignmentType.Top;
            Style styleStavbaU = new Style();
            styleStavbaU.Font.Size = 12;
            styleStavbaU.Font.IsBold = true;
            styleStavbaU.HorizontalAlignment = TextAlignmentType.Center;
            styleStavbaU.Font.Name = "Arial";
            styleStavbaU.IsTextWrapped = true;
            styleStavbaU.VerticalAlignment = TextAlignmentType.Top;
            Style styleDoprava = new Style();
            styleDoprava.Font.Size = 11;
            styleDoprava.Font.IsBold = true;
            styleDoprava.HorizontalAlignment = TextAlignmentType.Right;
            styleDoprava.Font.Name = "Arial";
            styleDoprava.Pattern = BackgroundType.Solid;
            styleDoprava.VerticalAlignment = TextAlignmentType.Center;
            Style styleTabulka = new Style();
            styleTabulka.Font.Size = 9;
            styleTabulka.HorizontalAlignment = TextAlignmentType.Left;
            styleTabulka.Font.Name = "Arial";
            styleTabulka.IsTextWrapped = true;
            styleTabulka.Font.IsBold = true;
            Style styleTabulkaV = new Style();
            styleTabulkaV.Font.Size = 9;
            styleTabulkaV.HorizontalAlignment = TextAlignmentType.Left;
            styleTabulkaV.Font.Name = "Arial";

            Style styleTabulkaVcislo = new Style();
            styleTabulkaVcislo.Font.Size = 8;
            styleTabulkaVcislo.HorizontalAlignment = TextAlignmentType.Center;
            styleTabulkaVcislo.Font.Name = "Arial";
            styleTabulkaVcislo.IsTextWrapped = true;
            styleTabulkaVcislo.VerticalAlignment = TextAlignmentType.Center;
            Style styleTabulkaStRozpocet = new Style();
            styleTabulkaStRozpocet.Font.Size = 9;
            styleTabulkaStRozpocet.HorizontalAlignment = TextAlignmentType.Center;
            styleTabulkaStRozpocet.Font.Name = "Arial";
            Style styleTabulkaVstRozpocet = new Style();
            styleTabulkaVstRozpocet.Font.Size = 9;
            styleTabulkaVstRozpocet.HorizontalAlignment = TextAlignmentType.Left;
            styleTabulkaVstRozpocet.Font.Name = "Arial";
            // Wrapped and top-aligned, so long item names in column E grow the row when AutoFitRow
            // is applied to that column.
            styleTabulkaVstRozpocet.IsTextWrapped = true;
            styleTabulkaVstRozpocet.VerticalAlignment = TextAlignmentType.Top;
            // styleSoupecnik is one shared Style whose Custom number format is reassigned just
            // before each ApplyStyle, so each call picks up the format meant for that column.
            Style styleSoupecnik = new Style();
            styleSoupecnik.Font.Size = 9;
            styleSoupecnik.HorizontalAlignment = TextAlignmentType.Right;
            styleSoupecnik.Font.Name = "Arial";
            styleSoupecnik.IsTextWrapped = true;
            styleSoupecnik.VerticalAlignment = TextAlignmentType.Top;
            // Centered and wrapped. Wrapping is what lets the "\n" in the H header show as a
            // second line.
            Style styleSoupecnikC = new Style();
            styleSoupecnikC.Font.Size = 9;
            styleSoupecnikC.HorizontalAlignment = TextAlignmentType.Center;
            styleSoupecnikC.Font.Name = "Arial";
            styleSoupecnikC.IsTextWrapped = true;
            styleSoupecnikC.VerticalAlignment = TextAlignmentType.Center;

            //OBEKT PRO EXPORT
            AsposeBook = new Aspose.Cells.Workbook();
            // Clearing the new workbook's sheets and then adding one leaves exactly one sheet, at
            // index 0, which becomes wsRekapitulace.
            AsposeBook.Worksheets.Clear();
            Aspose.Cells.StyleFlag flag = new Aspose.Cells.StyleFlag();
            // With All set, every ApplyStyle call below applies all properties of the given Style,
            // including the Custom number format, to the range.
            flag.All = true;
            // radek starts at 1 because it is used as a 1-based row number in A1 references.
            int radek = 1;
            AsposeBook.Worksheets.Add();
            wsRekapitulace = AsposeBook.Worksheets[0];


            wsRekapitulace.Name = "Výskyty nových položek";
            radek = 1;
            //LOGO
            Nastav_logo_ASPE(nazevLogo_mini);
            //ATRIBUTY SHEETU
            wsRekapitulace.IsGridlinesVisible = false;
            // Landscape orientation is set here so that the eleven used columns, A to K, are
            // printed across the page width.
            wsRekapitulace.PageSetup.Orientation = Aspose.Cells.PageOrientationType.Landscape;
            // The logo picture is anchored at row 0, column 0 (cell A1) and then resized to 60 by
            // 16.
            wsRekapitulace.Pictures.Add(0, 0, logoASPE);
            wsRekapitulace.Pictures[0].Height = 16;
            wsRekapitulace.Pictures[0].Width = 60;
            // Column A is kept 2 wide as a narrow margin. All report content starts at column B.
            wsRekapitulace.Cells.Columns[0].Width = 2D;
            wsRekapitulace.Cells.Rows[0].Height = 15D;

            // Cells[0, radek] uses zero-based indexes: row 0, column 1, which is B1. That is the
            // same cell the next line styles by name, and the two agree only because radek is
            // still 1 here.
            wsRekapitulace.Cells[0, radek].PutValue(" Aspe");
            wsRekapitulace.Cells["B" + radek.ToString()].SetStyle(styleAspe);
            // A medium bottom border under A1:K1 separates the logo line from the rest of the
            // header.
            wsRekapitulace.Cells.CreateRange("A" + radek.ToString(), "K" + radek.ToString()).SetOutlineBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);

            radek++;
            wsRekapitulace.Cells["B" + radek.ToString()].PutValue("3.6.7");
            wsRekapitulace.Cells["B" + radek.ToString()].SetStyle(styleAspe);
            radek++;
            wsRekapitulace.Cells["B" + radek.ToString()].PutValue("Výskyty nových položek");
            // The title spans B:K. Its height is set through Rows[radek - 1] because Rows is
            // zero-based, so row 3 is index 2.
            Aspose.Cells.Range mergeZstavby = wsRekapitulace.Cells.CreateRange("B" + radek.ToString(), "K" + radek.ToString());
            mergeZstavby.Merge();
            wsRekapitulace.Cells.Rows[radek - 1].Height = 20.25D;

            // The style is applied after Merge, so the whole merged area gets the centered bold
            // title style.
            mergeZstavby.ApplyStyle(styleStavbaU, flag);

            radek++;
            // When both upper bounds are "*", a single item znacka_od.varianta_od is printed;
            // otherwise an od/do range is printed. Example: znacka_od 123 and varianta_od 1 with
            // both upper bounds "*" give "Položky: 123.1".
            if (dataSet.Tables["Parametry"].Rows[0]["znacka_do"].ToString() == "*" && dataSet.Tables["Parametry"].Rows[0]["varianta_do"].ToString() == "*")
            {
                wsRekapitulace.Cells["B" + radek.ToString()].PutValue("Položky: " + dataSet.Tables["Parametry"].Rows[0]["znacka_od"].ToString() + "."
                                               + dataSet.Tables["Parametry"].Rows[0]["varianta_od"].ToString());
            }
            else
            {
                wsRekapitulace.Cells["B" + radek.ToString()].PutValue("od Položky: " + dataSet.Tables["Parametry"].Rows[0]["znacka_od"].ToString() + "."
                     + dataSet.Tables["Parametry"].Rows[0]["varianta_od"].ToString() + " do Položky: " + dataSet.Tables["Parametry"].Rows[0]["znacka_do"].ToString()
                     + "." + dataSet.Tables["Parametry"].Rows[0]["varianta_do"].ToString());
            }

            // Here the style is applied before Merge, the reverse of the title order. RowHeight 30
            // is set on this one-row range.
            Aspose.Cells.Range mergeObjekt = wsRekapitulace.Cells.CreateRange("B" + radek.ToString(), "K" + radek.ToString());
            mergeObjekt.ApplyStyle(styleVerze, flag);
            mergeObjekt.Merge();
            mergeObjekt.RowHeight = 30D;
            radek++;
                        
            // The interval line appears only when Tisk_v_intervalech converts to exactly "true".
            // The interval text joins Ceny_od and Ceny_do as strings: 100 and 500 give "100 -
            // 500".
            if (dataSet.Tables["Parametry"].Rows[0]["Tisk_v_intervalech"].ToString() == "true")
            {
                string interval = dataSet.Tables["Parametry"].Rows[0]["Ceny_od"].ToString() + " - " + dataSet.Tables["Parametry"].Rows[0]["Ceny_do"].ToString();
                // The (int) cast unboxes, so Ceny_v_intervalech must hold an Int32 or an
                // InvalidCastException follows. Value 0 selects the first sentence, 1 the second,
                // and any other value the third.
                if ((int)(dataSet.Tables["Parametry"].Rows[0]["Ceny_v_intervalech"]) == 0)
                {
                    wsRekapitulace.Cells["B" + radek.ToString()].PutValue("Jednotková cena se pohybuje v intervalu " + interval);
                }
                else if ((int)(dataSet.Tables["Parametry"].Rows[0]["Ceny_v_intervalech"]) == 1)
                {
                    wsRekapitulace.Cells["B" + radek.ToString()].PutValue("Celková cena za jeden výskyt položky se pohybuje v intervalu " + interval);
                }
                else
                {
                    wsRekapitulace.Cells["B" + radek.ToString()].PutValue("Celková cena celého výskytu položky se pohybuje v intervalu " + interval);
                }
                
                Aspose.Cells.Range mergeTisk_v_intervalech = wsRekapitulace.Cells.CreateRange("B" + radek.ToString(), "K" + radek.ToString());
                mergeTisk_v_intervalech.ApplyStyle(styleVerze, flag);
                mergeTisk_v_intervalech.Merge();
                radek++;
            }
            // Each optional description row moves radek on by one, so every printed option pushes
            // all later rows down by a row.
            if (dataSet.Tables["Parametry"].Rows[0]["Tisk_jen_fixni"].ToString() == "1")
            {
                wsRekapitulace.Cells["B" + radek.ToString()].PutValue("Zobrazovány pouze fixní ceny");
                Aspose.Cells.Range mergeFixni = wsRekapitulace.Cells.CreateRange("B" + radek.ToString(), "K" + radek.ToString());
                mergeFixni.ApplyStyle(styleVerze, flag);
                mergeFixni.Merge();
                radek++;
            }
            // The unit filter line is written only when SeznamMJ converts to a non-empty string.
            if (dataSet.Tables["Parametry"].Rows[0]["SeznamMJ"].ToString().Length != 0)
            {
                wsRekapitulace.Cells["B" + radek.ToString()].PutValue("S měrnou jednotkou: " + dataSet.Tables["Parametry"].Rows[0]["SeznamMJ"].ToString());
                Aspose.Cells.Range mergeMJ = wsRekapitulace.Cells.CreateRange("B" + radek.ToString(), "K" + radek.ToString());
                mergeMJ.ApplyStyle(styleVerze, flag);
                mergeMJ.Merge();
                radek++;
            }
            // The Stavba line combines znacka_zak and nazev_zak from row 0 of ZakazkaVarianta.
            wsRekapitulace.Cells["B" + radek.ToString()].PutValue("Stavba: " + dataSet.Tables["ZakazkaVarianta"].Rows[0]["znacka_zak"]
                + " - " + dataSet.Tables["ZakazkaVarianta"].Rows[0]["nazev_zak"]);

            Aspose.Cells.Range mergeStavba = wsRekapitulace.Cells.CreateRange("B" + radek.ToString(), "K" + radek.ToString());
            mergeStavba.Merge();
            mergeStavba.ApplyStyle(styleStavba, flag);
            wsRekapitulace.Cells.Rows[radek - 1].Height = 21D;
            radek++;

            // This caption is merged over J:K one row above the header row, so it spans the two
            // columns "z ceny" and "v %".
            wsRekapitulace.Cells["J" + radek.ToString()].PutValue("fakturace (doposud)");
            Aspose.Cells.Range mergeFaktura = wsRekapitulace.Cells.CreateRange("J" + radek.ToString(), "K" + radek.ToString());
            mergeFaktura.Merge();
            mergeFaktura.ApplyStyle(styleSoupecnikC, flag);

            radek++;
            //HLAVIČKA TABULKY
            wsRekapitulace.Cells["B" + radek.ToString()].PutValue("Objektová cesta");
            wsRekapitulace.Cells.CreateRange("B" + radek.ToString(), "B" + radek.ToString()).ApplyStyle(styleSoupecnikC, flag);

            wsRekapitulace.Cells["C" + radek.ToString()].PutValue("Stav.díl");
            wsRekapitulace.Cells.CreateRange("C" + radek.ToString(), "C" + radek.ToString()).ApplyStyle(styleSoupecnikC, flag);

            wsRekapitulace.Cells["D" + radek.ToString()].PutValue("ZBV");
            wsRekapitulace.Cells.CreateRange("D" + radek.ToString(), "D" + radek.ToString()).ApplyStyle(styleSoupecnikC, flag);
          
            if (dataSet.Tables["Parametry"].Rows[0]["Kontrola_varianty"].ToString() == "true")
            {
                wsRekapitulace.Cells["E" + radek.ToString()].PutValue("Název položky");
            }
            else
            {
                wsRekapitulace.Cells["E" + radek.ToString()].PutValue("Název položky");
            }
            wsRekapitulace.Cells.CreateRange("E" + radek.ToString(), "E" + radek.ToString()).ApplyStyle(styleSoupecnikC, flag);

            wsRekapitulace.Cells["F" + radek.ToString()].PutValue("MJ");
            wsRekapitulace.Cells.CreateRange("F" + radek.ToString(), "F" + radek.ToString()).ApplyStyle(styleSoupecnikC, flag);

            wsRekapitulace.Cells["G" + radek.ToString()].PutValue("množství");
            wsRekapitulace.Cells.CreateRange("G" + radek.ToString(), "G" + radek.ToString()).ApplyStyle(styleSoupecnikC, flag);

            wsRekapitulace.Cells["H" + radek.ToString()].PutValue("jedn.cena" + "\n[" + dataSet.Tables["Parametry"].Rows[0]["ASPEmena"] + "]");
            wsRekapitulace.Cells.CreateRange("H" + radek.ToString(), "H" + radek.ToString()).ApplyStyle(styleSoupecnikC, flag);

            wsRekapitulace.Cells["I" + radek.ToString()].PutValue("cena" + "[" + dataSet.Tables["Parametry"].Rows[0]["ASPEmena"] + "]");
            wsRekapitulace.Cells.CreateRange("I" + radek.ToString(), "I" + radek.ToString()).ApplyStyle(styleSoupecnikC, flag);

            wsRekapitulace.Cells["J" + radek.ToString()].PutValue("z ceny" + "[" + dataSet.Tables["Parametry"].Rows[0]["ASPEmena"] + "]");
            wsRekapitulace.Cells.CreateRange("J" + radek.ToString(), "J" + radek.ToString()).ApplyStyle(styleSoupecnikC, flag);

            wsRekapitulace.Cells["K" + radek.ToString()].PutValue("v %");
            wsRekapitulace.Cells.CreateRange("K" + radek.ToString(), "K" + radek.ToString()).ApplyStyle(styleSoupecnikC, flag);
            // A bottom border under B:K closes the header. The height of 22.5 leaves room for the
            // two-line H caption.
            wsRekapitulace.Cells.CreateRange("B" + radek.ToString(), "K" + radek.ToString()).SetOutlineBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);
            wsRekapitulace.Cells.Rows[radek - 1].Height = 22.5;
            radek++;
            //zacatek tabulky
            int radekStart = radek;
            string sort="znacka";
            // Sorting by znacka first keeps each item key contiguous, which the key-change
            // detection in the loop depends on. Kontrola_varianty "false" with Setridit_podle
            // "false" gives "znacka,cena ASC". Kontrola_varianty "false" otherwise gives "znacka".
            // Any other Kontrola_varianty value gives "znacka, varianta  ASC", so each
            // znacka.varianta pair also stays together.
            if (dataSet.Tables["Parametry"].Rows[0]["Kontrola_varianty"].ToString() == "false")
            {
                if (dataSet.Tables["Parametry"].Rows[0]["Setridit_podle"].ToString() == "false")
                {
                    sort += ",cena ASC";
                }               
                
            }
            else
            {
                sort += ", varianta  ASC";
            }
            // Only current rows with k_stav_dil greater than 0 reach the sheet, so every written
            // row has a building-part code to look up in StavebniDily.
            DataView dataView = new DataView(dataSet.Tables["PolozkyRozpoctu"], "k_stav_dil>0", sort, DataViewRowState.CurrentRows);
            // oldZnacka holds the previous row's key and is null before the first row.
            // startSection holds the 1-based row of the current section's "Položka" header.
            string oldZnacka = null;
            int startSection = radek;
            foreach (DataRowView drv in dataView)
            {
                // The key is znacka alone when Kontrola_varianty is "false", and znacka.varianta
                // otherwise. Example: znacka 123 and varianta 2 give "123.2".
                string znacka_jedn_ceny = dataSet.Tables["Parametry"].Rows[0]["Kontrola_varianty"].ToString() == "false" ? drv["znacka"].ToString() : drv["znacka"].ToString() + "." + drv["varianta"].ToString();
                // True on the first row, which gets a header only, and whenever the key changes,
                // which first closes the previous section.
                if (oldZnacka == null || (oldZnacka != null && oldZnacka != znacka_jedn_ceny))
                {
                    if (oldZnacka != null)
                    {
                        // GroupRows takes zero-based indexes. With the header at row 12, detail
                        // rows 13 to 15 and radek = 16 for the subtotal, GroupRows(12, 14) groups
                        // and hides exactly rows 13 to 15, leaving the header and subtotal
                        // visible.
                        wsRekapitulace.Cells.GroupRows(startSection, radek - 2, true);
                        wsRekapitulace.Cells["E" + radek.ToString()].PutValue("Celkem za stavbu ");
                        wsRekapitulace.Cells.CreateRange("E" + radek.ToString(), "E" + radek.ToString()).ApplyStyle(styleTabulkaVstRozpocet, flag);
                        // The SUM range runs from startSection + 1 to radek - 1 in 1-based rows.
                        // With the same example this gives SUM(G13:G15), covering the detail rows
                        // only, not the header.
                        wsRekapitulace.Cells["G" + radek.ToString()].Formula="= SUM(G"+(startSection+1).ToString()+":G"+(radek-1).ToString()+")";
                        Aspose.Cells.Range rangeCelkemTu = wsRekapitulace.Cells.CreateRange("G" + radek.ToString(), "G" + radek.ToString());
                        styleSoupecnik.Custom = formatMnozstvi;
                        rangeCelkemTu.ApplyStyle(styleSoupecnik, flag);
                        wsRekapitulace.Cells["I" + radek.ToString()].Formula = "= SUM(I"+(startSection+1).ToString()+":I"+(radek-1).ToString()+")";
                        Aspose.Cells.Range rangeCelkemCeny = wsRekapitulace.Cells.CreateRange("I" + radek.ToString(), "I" + radek.ToString());
                        styleSoupecnik.Custom = formatSoucetU;
                        rangeCelkemCeny.ApplyStyle(styleSoupecnik, flag);
                        wsRekapitulace.Cells["J" + radek.ToString()].Formula = "= SUM(J"+(startSection+1).ToString()+":J"+(radek-1).ToString()+")";
                        Aspose.Cells.Range rangeCelkemFak = wsRekapitulace.Cells.CreateRange("J" + radek.ToString(), "J" + radek.ToString());
                        styleSoupecnik.Custom = formatSoucetC;
                        rangeCelkemFak.ApplyStyle(styleSoupecnik, flag);
                        wsRekapitulace.Cells["K" + radek.ToString()].Formula = "= IF(I" + radek.ToString() + "=0,0,J" + radek.ToString() + "/I" + radek.ToString() + ")*100.00";
                        Aspose.Cells.Range rangeCelkemJR = wsRekapitulace.Cells.CreateRange("K" + radek.ToString(), "K" + radek.ToString());
                        styleSoupecnik.Custom = "### ### ### ##0.00";
                        rangeCelkemJR.ApplyStyle(styleSoupecnik, flag);
                        // Custom is cleared after the subtotal styling, and every later use sets
                        // it again before applying.
                        styleSoupecnik.Custom = "";
                        radek++;
                        // The section's subtotal row is written, so the next header goes on the
                        // following row, and startSection moves there.
                        startSection = radek;
                    }
                    // The section header is merged across B:K in bold, showing the key that groups
                    // the rows below it.
                    wsRekapitulace.Cells["B" + radek.ToString()].PutValue("Položka: " + znacka_jedn_ceny);
                    Aspose.Cells.Range mergePolozka = wsRekapitulace.Cells.CreateRange("B" + radek.ToString(), "K" + radek.ToString());
                    mergePolozka.Merge();
                    mergePolozka.ApplyStyle(styleTabulka, flag);
                    radek++;
                }
                // The filter string is built as "kod =" plus the row's k_stav_dil value. A
                // matching StavebniDily row must exist, because indexing [0] into an empty result
                // throws.
                DataRow drSD = dataSet.Tables["StavebniDily"].Select("kod =" + drv["k_stav_dil"])[0];
                // Columns B and C come from the StavebniDily row (cesta_nadr and znacka). Columns
                // D to K come from the PolozkyRozpoctu row itself.
                wsRekapitulace.Cells["B" + radek.ToString()].PutValue(drSD["cesta_nadr"]);
                wsRekapitulace.Cells.CreateRange("B" + radek.ToString(), "B" + radek.ToString()).ApplyStyle(styleTabulkaVstRozpocet, flag);
                wsRekapitulace.Cells["C" + radek.ToString()].PutValue(drSD["znacka"]);
                wsRekapitulace.Cells.CreateRange("C" + radek.ToString(), "C" + radek.ToString()).ApplyStyle(styleTabulkaVstRozpocet, flag);
                wsRekapitulace.Cells["D" + radek.ToString()].PutValue(drv["znacka_dod"]);
                wsRekapitulace.Cells.CreateRange("D" + radek.ToString(), "D" + radek.ToString()).ApplyStyle(styleTabulkaVstRozpocet, flag);
                wsRekapitulace.Cells["E" + radek.ToString()].PutValue(drv["nazev"]);
                wsRekapitulace.Cells.CreateRange("E" + radek.ToString(), "E" + radek.ToString()).ApplyStyle(styleTabulkaVstRozpocet, flag);
                wsRekapitulace.Cells["F" + radek.ToString()].PutValue(drv["mj"]);
                wsRekapitulace.Cells.CreateRange("F" + radek.ToString(), "F" + radek.ToString()).ApplyStyle(styleTabulkaVstRozpocet, flag);
                // Values are stored as the raw row objects, so numbers stay numeric. This lets the
                // SUM formulas and the number formats work on them.
                wsRekapitulace.Cells["G" + radek.ToString()].PutValue(drv["mnozstvi"]);
                Aspose.Cells.Range rangeMnozstvi = wsRekapitulace.Cells.CreateRange("G" + radek.ToString(), "G" + radek.ToString());
                styleSoupecnik.Custom = formatMnozstvi;
                rangeMnozstvi.ApplyStyle(styleSoupecnik, flag);
                wsRekapitulace.Cells["H" + radek.ToString()].PutValue(drv["joc"]);
                Aspose.Cells.Range rangeJednCena = wsRekapitulace.Cells.CreateRange("H" + radek.ToString(), "H" + radek.ToString());
                styleSoupecnik.Custom = formatNasob;
                rangeJednCena.ApplyStyle(styleSoupecnik, flag);
                wsRekapitulace.Cells["I" + radek.ToString()].PutValue(drv["cena"]);
                Aspose.Cells.Range rangeCelkCena = wsRekapitulace.Cells.CreateRange("I" + radek.ToString(), "I" + radek.ToString());
                styleSoupecnik.Custom = formatSoucetU;
                rangeCelkCena.ApplyStyle(styleSoupecnik, flag);
                wsRekapitulace.Cells["J" + radek.ToString()].PutValue(drv["cerpana_cena"]);
                Aspose.Cells.Range rangeCelkCena2 = wsRekapitulace.Cells.CreateRange("J" + radek.ToString(), "J" + radek.ToString());
                styleSoupecnik.Custom = formatSoucetC;
                rangeCelkCena2.ApplyStyle(styleSoupecnik, flag);
                // Detail rows take procento directly from the data. Only subtotal rows compute the
                // percentage with a formula.
                wsRekapitulace.Cells["K" + radek.ToString()].PutValue(drv["procento"]);
                Aspose.Cells.Range rangeCelkFakt = wsRekapitulace.Cells.CreateRange("K" + radek.ToString(), "K" + radek.ToString());
                styleSoupecnik.Custom = "### ### ### ##0.00";
                rangeCelkFakt.ApplyStyle(styleSoupecnik, flag);
                styleTabulkaVstRozpocet.Custom = "";
                // Fits the height of the zero-based row radek - 1, which is the current 1-based
                // row, using only column E, the wrapped item name.
                wsRekapitulace.AutoFitRow(radek - 1, 4, 4);
                radek++;
                // The key is remembered after the row is written, so the next row can detect a
                // section change.
                oldZnacka = znacka_jedn_ceny;
            }
            // The last section never sees a key change inside the loop. Its group and subtotal row
            // are therefore written here, with the same formulas and formats as inside the loop.
            wsRekapitulace.Cells.GroupRows(startSection, radek - 2, true);
            wsRekapitulace.Cells["E" + radek.ToString()].PutValue("Celkem za stavbu ");
            wsRekapitulace.Cells.CreateRange("E" + radek.ToString(), "E" + radek.ToString()).ApplyStyle(styleTabulkaVstRozpocet, flag);
            wsRekapitulace.Cells["G" + radek.ToString()].Formula = "= SUM(G" + (startSection + 1).ToString() + ":G" + (radek - 1).ToString() + ")";
            Aspose.Cells.Range rangeCelkemTu2 = wsRekapitulace.Cells.CreateRange("G" + radek.ToString(), "G" + radek.ToString());
            styleSoupecnik.Custom = formatMnozstvi;
            rangeCelkemTu2.ApplyStyle(styleSoupecnik, flag);
            wsRekapitulace.Cells["I" + radek.ToString()].Formula = "= SUM(I" + (startSection + 1).ToString() + ":I" + (radek - 1).ToString() + ")";
            Aspose.Cells.Range rangeCelkemCeny2 = wsRekapitulace.Cells.CreateRange("I" + radek.ToString(), "I" + radek.ToString());
            styleSoupecnik.Custom = formatSoucetU;
            rangeCelkemCeny2.ApplyStyle(styleSoupecnik, flag);
            wsRekapitulace.Cells["J" + radek.ToString()].Formula = "= SUM(J" + (startSection + 1).ToString() + ":J" + (radek - 1).ToString() + ")";
            Aspose.Cells.Range rangeCelkemFak2 = wsRekapitulace.Cells.CreateRange("J" + radek.ToString(), "J" + radek.ToString());
            styleSoupecnik.Custom = formatSoucetC;
            rangeCelkemFak2.ApplyStyle(styleSoupecnik, flag);
            // The same guarded percentage formula as in the loop. For example, I = 0 gives 0
            // instead of a division error.
            wsRekapitulace.Cells["K" + radek.ToString()].Formula = "= IF(I" + radek.ToString() + "=0,0,J" + radek.ToString() + "/I" + radek.ToString() + ")*100.00";
            Aspose.Cells.Range rangeCelkemJR2 = wsRekapitulace.Cells.CreateRange("K" + radek.ToString(), "K" + radek.ToString());
            styleSoupecnik.Custom = "### ### ### ##0.00";
            rangeCelkemJR2.ApplyStyle(styleSoupecnik, flag);
            styleSoupecnik.Custom = "";
            //Nastaveni šířek sloupců
            wsRekapitulace.Cells.Columns[1].Width = 13+0.57;
            wsRekapitulace.Cells.Columns[2].Width = 4 + 0.29;
            wsRekapitulace.Cells.Columns[3].Width = 6 + 0.14;
            wsRekapitulace.Cells.Columns[4].Width = 37 + 0.57;
            wsRekapitulace.Cells.Columns[5].Width = 4 + 0.57;
            wsRekapitulace.Cells.Columns[6].Width = 12 + 0.86;
            wsRekapitulace.Cells.Columns[7].Width = 8 + 0.29;
            wsRekapitulace.Cells.Columns[8].Width = 13 + 0.57;
            wsRekapitulace.Cells.Columns[9].Width = 14 + 0.14;
            wsRekapitulace.Cells.Columns[10].Width = 6 + 0.71;
            // Row heights are fitted again, based on column E, after the final widths are set. The
            // per-row AutoFitRow calls in the loop ran before these widths were applied.
            wsRekapitulace.AutoFitRow(radekStart, radek, 4, 4);

        }
        #endregion
    }
}
