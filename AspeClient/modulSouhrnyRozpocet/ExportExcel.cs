/*
 * Builds a spreadsheet from the summary budget grid c1FlexGrid2 of the owner control and, when a
 * path is set, saves it and opens it. TiskniExportExcel applies the embedded licences through
 * Nastav_licenci_ASPOSE and writes a title block with the building name, investor and period. It
 * then walks the grid rows twice. The first pass writes each row's znacka and its name, placed by
 * tree level, and finds the deepest level. The second colours node rows by their format code and
 * writes three amounts to columns placed after that depth. Header labels go in last, then column
 * widths are fitted and the file is saved in the format chosen by filtrXLS.
 */
using System;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Data;

//doplnky pro  export do excelu
using Excel = Microsoft.Office.Interop.Excel;
using Aspose.Cells;
using C1.Win.C1FlexGrid;



namespace AspeClient.modulSouhrnyRozpocet
{
    /// <summary>
    /// Holds the export settings given at construction; each call of TiskniExportExcel builds a new
    /// workbook from the current grid state, so one instance can export more than once.
    /// </summary>
    public class ExportExcel
    {
        /// <summary>
        /// Owner control whose grid, tree views and right tab control supply all exported data.
        /// </summary>
        modulSRControl hlavni;
        /// <summary>
        /// Save format code read by the switch at the end of TiskniExportExcel: 1 gives Excel
        /// 97-2003, 2 Excel 95, 3 xlsx, and any other value Excel 97-2003.
        /// </summary>
        int filtrXLS;
        /// <summary>
        /// When true, amounts are divided by 1000 and the headers use the thousands variants; e.g.
        /// 1234500 is written as 1234.5.
        /// </summary>
        bool VTisicich = true;
        /// <summary>
        /// Target file; while it is empty the workbook is built but neither saved nor opened.
        /// </summary>
        string path = "";

        /// <summary>
        /// Keeps the field defaults, amounts in thousands and an empty path, so TiskniExportExcel
        /// then only builds the workbook in memory.
        /// </summary>
        public ExportExcel(modulSRControl hlavni)
        {
            this.hlavni = hlavni;
        }

        public ExportExcel(modulSRControl hlavni, bool _vTisicich, string _path, int _filtrXLS)
        {
            this.hlavni = hlavni;
            this.VTisicich = _vTisicich;
            this.path = _path;
            this.filtrXLS = _filtrXLS;
        }

        /// <summary>
        /// Both row passes map grid row i to sheet row i + 6 (cell indexes are zero-based), and the
        /// header and autofit steps at the end rely on that mapping.
        /// </summary>
        public void TiskniExportExcel()
        {

            // All output goes to the first sheet, since listPocet stays 0.
            Aspose.Cells.Workbook excel = new Aspose.Cells.Workbook();
            Aspose.Cells.Worksheet worksheet = excel.Worksheets[0];
            int listPocet = 0;
            String A;

            Int32 kolon = this.hlavni.ucZadavani.c1FlexGrid2.Cols.Count;
            Int32 radku = this.hlavni.ucZadavani.c1FlexGrid2.Rows.Count;
            int[] pole = new int[64];

            // Licences are applied before any cell is written.
            this.Nastav_licenci_ASPOSE();


            //styl pro plný nadpis
            Aspose.Cells.Style stylNadpis = new Aspose.Cells.Style();
            stylNadpis.Font.Name = "Arial";
            stylNadpis.Font.Size = 9;
            stylNadpis.Font.IsBold = true;

            //styl pro text skupiny IR
            Aspose.Cells.Style stylObjektNazev = new Aspose.Cells.Style();
            stylObjektNazev.Font.IsBold = true;
            stylObjektNazev.Pattern = BackgroundType.Solid;
            stylObjektNazev.ForegroundColor = System.Drawing.Color.LightYellow;
            stylObjektNazev.Borders.SetColor(System.Drawing.Color.Black);
            stylObjektNazev.Custom = " ### ### ### ##0.00";

            //styl sumy
            Aspose.Cells.Style stylObjektSuma = new Aspose.Cells.Style();
            stylObjektSuma.Font.IsBold = true;
            stylObjektSuma.Pattern = BackgroundType.Solid;
            stylObjektSuma.ForegroundColor = System.Drawing.Color.GhostWhite;
            stylObjektSuma.Custom = "### ### ### ##0.00";

            //styl textu
            Aspose.Cells.Style stylObjektText = new Aspose.Cells.Style();
            stylObjektText.Custom = "### ### ### ##0.00";

            //styl iné IR skupiny
            Aspose.Cells.Style stylIR_Skupina_DRUHA = new Aspose.Cells.Style();
            stylIR_Skupina_DRUHA.Pattern = BackgroundType.Solid;
            stylIR_Skupina_DRUHA.ForegroundColor = System.Drawing.Color.LightGray;
            stylIR_Skupina_DRUHA.Custom = "### ### ### ##0.00";

            //styl pro text skupiny IR čtvrté - jen pro xp
            Aspose.Cells.Style stylIR_Skupina_CTVRTA = new Aspose.Cells.Style();
            stylIR_Skupina_CTVRTA.Pattern = BackgroundType.Solid;
            // Unlike the other row styles this one sets no number format, so amounts in rows of
            // format "4" keep the default display.
            stylIR_Skupina_CTVRTA.ForegroundColor = System.Drawing.Color.LightBlue;

            //nazev stavby
            String nazevStavby = modulSRControl.AktualniModulSR.VratNazevStavby(this.hlavni._kodVarianty);

            // Title goes to row 2, column F (zero-based [1, 5]).
            excel.Worksheets[listPocet].Cells[1, 5].PutValue(StringResource.GetString("strNakladyStavby"));
            excel.Worksheets[listPocet].Cells[1, 5].SetStyle(stylNadpis);

            A = StringResource.GetString("strNazevStavby");
            excel.Worksheets[listPocet].Cells[3, 2].PutValue(A);
            if (nazevStavby != null)
            {
                excel.Worksheets[listPocet].Cells[3, 3].PutValue(nazevStavby);
            }

            A = StringResource.GetString("strInvestor");
            excel.Worksheets[listPocet].Cells[4, 2].PutValue(A);
            excel.Worksheets[listPocet].Cells[5, 2].PutValue(StringResource.GetString("strObdobi"));

            //vyvolani investora a obdobi podle vyberu v levem screenu
            String investor = String.Empty;
            String obdobi = String.Empty;

            // With the first right tab selected, the single nodes selected in the two tree views
            // supply investor and period; otherwise the multi-selection lists selNode1 and
            // selNode2 are used.
            if (this.hlavni.tcPravy.SelectedTab == this.hlavni.tcPravy.TabPages[0]) //takze cislo zálozek je 0 a 1
            {
                if (this.hlavni.ucStromIR1.treeView1.SelectedNode != null)
                {
                    investor = this.hlavni.ucStromIR1.treeView1.SelectedNode.Text;
                }
                if (this.hlavni.ucStromIR1.treeView2.SelectedNode != null)
                {
                    obdobi = this.hlavni.ucStromIR1.treeView2.SelectedNode.Text;
                }
            }
            else //obdobi a investor - selnode1 a selnode2
            {

                //plna inforamce o invstorech
                for (int p = 0; p < this.hlavni.ucStromIR1.selNode1.Count; p++)
                {
                    // Builds a DataTable filter such as "kod = 12"; each matching investor adds
                    // "znacka - nazev , ", so the text keeps a trailing separator and codes
                    // without a match add nothing.
                    String Selection = "kod = " + (Int32)this.hlavni.ucStromIR1.selNode1[p];
                    // Zapis - vypisnu investory, kteri jsou vybrany
                    System.Data.DataRow[] foundRows = this.hlavni.ucStromIR1.investori.Select(Selection);
                    if (foundRows != null && foundRows.Length > 0 && foundRows[0] != null)
                    {
                        investor = investor + foundRows[0]["znacka"].ToString().Trim() + " - " + foundRows[0]["nazev"].ToString().Trim() + " , ";
                    }
                }
                for (int o = 0; o < this.hlavni.ucStromIR1.selNode2.Count; o++)
                {
                    // Every selected period is appended with the same " , " separator.
                    obdobi = obdobi + this.hlavni.ucStromIR1.selNode2[o].ToString().Trim() + " , ";
                }
            }

            excel.Worksheets[listPocet].Cells[4, 3].PutValue(investor);
            excel.Worksheets[listPocet].Cells[5, 3].PutValue(obdobi);


            //zjisteni hloubky ///////////////// levy kraj 
            Int32 d = 4;
            // Deepest node level seen in the first pass; it decides where the amount columns
            // start.
            int hloubka = 0;

            //podle gridu z control class - vypisu treeview stromu - známe jeho pozici, název a znacku
            foreach (C1.Win.C1FlexGrid.Row r in this.hlavni.ucZadavani.c1FlexGrid2.Rows)
            {

                d = d + 1;
                // Grid rows 0 and 1 are skipped, so sheet rows 6 and 7 get no data.
                if ((r.Index > 1) && (r.Node != null)) // prvni radky musi byt prazdne
                {
                    //levy krajnik - znacka
                    excel.Worksheets[listPocet].Cells[d + 1, 1].PutValue(this.hlavni.ucZadavani.c1FlexGrid2[r.Index, "znacka"]);

                    //zjisteni nejvetsi hloubky uzlu
                    if (this.hlavni.ucZadavani.c1FlexGrid2.Rows[r.Index].Node.Level > hloubka)
                    {
                        hloubka = this.hlavni.ucZadavani.c1FlexGrid2.Rows[r.Index].Node.Level;
                    }

                    //druhy radek levyho kraje, kdyz muzu kopirovat z node, nasleduje nazev
                    if (r.Node.Key.ToString().Length > 2)
                    {
                        if (this.hlavni.ucZadavani.c1FlexGrid2[r.Index, "znacka"] != null)
                        {
                            // A failing cast or lookup here, such as a key that is no DataRow,
                            // falls back to writing the key text in parentheses.
                            try
                            {
                                String vzorec;
                                vzorec = ((System.Data.DataRow)r.Node.Key)["vzorec"].ToString().Trim();

                                // A non-empty vzorec is appended, e.g. name "Stavba" with vzorec
                                // "A+B" becomes "Stavba ( A+B ) ".
                                if (vzorec != String.Empty)
                                {
                                    String nazevVzorec;
                                    nazevVzorec = this.hlavni.ucZadavani.c1FlexGrid2[r.Index, "nazev"].ToString() + " ( " + vzorec + " ) ";
                                    excel.Worksheets[listPocet].Cells[d + 1, 1 + this.hlavni.ucZadavani.c1FlexGrid2.Rows[r.Index].Node.Level - 1].PutValue(nazevVzorec);
                                }

                                else
                                {
                                    String nazev;
                                    nazev = this.hlavni.ucZadavani.c1FlexGrid2[r.Index, "nazev"].ToString();
                                    excel.Worksheets[listPocet].Cells[d + 1, 1 + this.hlavni.ucZadavani.c1FlexGrid2.Rows[r.Index].Node.Level - 1].PutValue(nazev);
                                }
                            }
                            catch
                            {
                                excel.Worksheets[listPocet].Cells[d + 1, 1 + this.hlavni.ucZadavani.c1FlexGrid2.Rows[r.Index].Node.Level - 1].PutValue((" ( " + r.Node.Key.ToString() + " ) "));
                            }
                        }
                    }
                    else
                    {
                        excel.Worksheets[listPocet].Cells[d + 1, 1 + this.hlavni.ucZadavani.c1FlexGrid2.Rows[r.Index].Node.Level - 1].PutValue(this.hlavni.ucZadavani.c1FlexGrid2[r.Index, "nazev"]);
                    }
                }
            }

            //naformatuju sloupec
            excel.Worksheets[listPocet].AutoFitColumn(hloubka + 1, 1, d + 1);

            //doresim format ostatnich radku
            d = 4;
            hloubka = hloubka + 1;
            foreach (C1.Win.C1FlexGrid.Row r in this.hlavni.ucZadavani.c1FlexGrid2.Rows)
            {
                d = d + 1;
                // Unlike the first pass, amounts are written for every row from index 2, even rows
                // without a node; only node rows get a style.
                if (r.Index > 1)
                {
                    if (r.IsNode == true)
                    {
                        //barveni radku
                        String format;
                        // The format code stored on the row's DataRow key picks the style for
                        // columns 1 through the last amount column; codes not listed get the plain
                        // number style.
                        format = ((System.Data.DataRow)r.Node.Key)["format"].ToString().Trim();

                        if (format == "0+")
                        {
                            for (int p = 1; p <= hloubka + 3; p++)
                            {
                                excel.Worksheets[listPocet].Cells[d + 1, p].SetStyle(stylObjektNazev);
                            }
                        }

                        else if ((format == "0D") || (format == "0-"))
                        {
                            for (int p = 1; p <= hloubka + 3; p++)
                            {
                                excel.Worksheets[listPocet].Cells[d + 1, p].SetStyle(stylObjektSuma);
                            }
                        }

                        else if (format == "4")
                        {
                            for (int p = 1; p <= hloubka + 3; p++)
                            {
                                excel.Worksheets[listPocet].Cells[d + 1, p].SetStyle(stylIR_Skupina_CTVRTA);
                            }
                        }

                        else if ((format == "3") || (format == "1n"))
                        {
                            for (int p = 1; p <= hloubka + 3; p++)
                            {
                                excel.Worksheets[listPocet].Cells[d + 1, p].SetStyle(stylIR_Skupina_DRUHA);
                            }
                        }
                        else
                        {
                            for (int p = 1; p <= hloubka + 3; p++)
                            {
                                excel.Worksheets[listPocet].Cells[d + 1, p].SetStyle(stylObjektText);
                            }
                        }

                    }

                    //-----------------------------
                    try
                    {
                        if (VTisicich)
                        {
                            // The unboxing cast needs a boxed decimal; a null cell or another
                            // numeric type throws and the catch writes 0 instead.
                            excel.Worksheets[listPocet].Cells[d + 1, hloubka + 1].PutValue((decimal)this.hlavni.ucZadavani.c1FlexGrid2[r.Index, "oc"] / 1000);
                        }
                        else
                        {
                            excel.Worksheets[listPocet].Cells[d + 1, hloubka + 1].PutValue((decimal)this.hlavni.ucZadavani.c1FlexGrid2[r.Index, "oc"]);
                        }
                    }
                    catch
                    {
                        excel.Worksheets[listPocet].Cells[d + 1, hloubka + 1].PutValue(0m);
                    }

                    //-----------------------------
                    //--------------------------
                    try
                    {
                        if (VTisicich)
                        {
                            excel.Worksheets[listPocet].Cells[d + 1, hloubka + 2].PutValue((decimal)this.hlavni.ucZadavani.c1FlexGrid2[r.Index, "oc_skutecnost"] / 1000);
                        }
                        else
                        {
                            excel.Worksheets[listPocet].Cells[d + 1, hloubka + 2].PutValue((decimal)this.hlavni.ucZadavani.c1FlexGrid2[r.Index, "oc_skutecnost"]);
                        }
                    }
                    catch
                    {
                        excel.Worksheets[listPocet].Cells[d + 1, hloubka + 2].PutValue(0m);
                    }
                    //--------------------------
                    try
                    {
                        if (VTisicich)
                        {
                            excel.Worksheets[listPocet].Cells[d + 1, hloubka + 3].PutValue((decimal)this.hlavni.ucZadavani.c1FlexGrid2[r.Index, "zbyva"] / 1000);
                        }
                        else
                        {
                            excel.Worksheets[listPocet].Cells[d + 1, hloubka + 3].PutValue((decimal)this.hlavni.ucZadavani.c1FlexGrid2[r.Index, "zbyva"]);
                        }
                    }
                    catch
                    {
                        excel.Worksheets[listPocet].Cells[d + 1, hloubka + 3].PutValue(0m);
                    }
                }
            }

            // Sheet row 7 holds the column headers. Grid row 2 was written to the row below, so
            // the headers keep its values.
            excel.Worksheets[listPocet].Cells[7, 1].PutValue(StringResource.GetString("strZnacka"));
            excel.Worksheets[listPocet].Cells[7, 2].PutValue(StringResource.GetString("strNazev"));

            // Header texts follow VTisicich so they match the scaling of the amounts.
            if (VTisicich)
            {
                excel.Worksheets[listPocet].Cells[7, hloubka + 1].PutValue(StringResource.GetString("strPlanVTisKc"));
                excel.Worksheets[listPocet].Cells[7, hloubka + 2].PutValue(StringResource.GetString("strSkutecnostVTisKc"));
                excel.Worksheets[listPocet].Cells[7, hloubka + 3].PutValue(StringResource.GetString("strZbyvaVTisKc"));
            }
            else
            {
                excel.Worksheets[listPocet].Cells[7, hloubka + 1].PutValue(StringResource.GetString("strPlan"));
                excel.Worksheets[listPocet].Cells[7, hloubka + 2].PutValue(StringResource.GetString("strReal"));
                excel.Worksheets[listPocet].Cells[7, hloubka + 3].PutValue(StringResource.GetString("strLeft"));
            }

            //styl prvniho radku
            for (int p = 1; p <= hloubka + 3; p++)
            {
                // Each header cell gets the bold title style, and its column is fitted to the
                // header text alone.
                excel.Worksheets[listPocet].Cells[7, p].SetStyle(stylNadpis);
                excel.Worksheets[listPocet].AutoFitColumn(p, 7, 7);
            }



            //naformatuju sloupce s castkami
            for (int e = hloubka + 1; e <= hloubka + 6; e++)
            {
                // Fits six columns from the first amount column over rows 3 to ten past the grid's
                // row count, a range that reaches past the last written row.
                excel.Worksheets[listPocet].AutoFitColumn(e, 3, this.hlavni.ucZadavani.c1FlexGrid2.Rows.Count + 10);
            }

            // Refits column C to row 4, which holds the building name label.
            excel.Worksheets[listPocet].AutoFitColumn(2, 3, 3);

            // With an empty path the built workbook is discarded.
            if (path != string.Empty)
            {
                try
                {
                    switch (filtrXLS)
                    {
                        case 1: //Excel 97 - 2003 Workbook
                            excel.Save(this.path, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
                            break;
                        case 2: //Excel 5.0/95 Workbook
                            excel.Save(this.path, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Excel95));
                            break;
                        case 3: //Excel 2007 Workbook
                            excel.Save(this.path, Aspose.Cells.SaveFormat.Xlsx);
                            break;

                        // Also reached with the default value 0 when the short constructor was
                        // used.
                        default:
                            excel.Save(this.path, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
                            break;

                    }

                }
                catch
                {
                    // A failed save only shows a message; the open attempt below still runs.
                    MessageBox.Show(StringResource.GetString("strUlozeniSouboruSelhalo") //"Ukládání souboru selhalo"
                        , "Info", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                try
                {
                    // Opens the file with the application associated with its extension.
                    System.Diagnostics.Process.Start(this.path);
                }
                catch
                {
                    MessageBox.Show(StringResource.GetString("strOtevreniExceluSelhalo") //"Otevření souboru selhalo"
                        , "Info", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Reads two licence files embedded in the assembly that holds AspeClient.Tools.Resource,
        /// one for the grid control library and one for the workbook library, and applies each.
        /// GetManifestResourceStream returns null when a resource name is not found.
        /// </summary>
        public void Nastav_licenci_ASPOSE()
        {
            System.Reflection.Assembly modulEx = System.Reflection.Assembly.GetAssembly(typeof(AspeClient.Tools.Resource));
            System.IO.Stream str1 = modulEx.GetManifestResourceStream("AspeClient.Tools.Resources.Aspose.Cells.GridDesktop.xml");

            System.IO.Stream str2 = modulEx.GetManifestResourceStream("AspeClient.Tools.Resources.Aspose.Cells.xml");


            Aspose.Cells.GridDesktop.License gridLicense = new Aspose.Cells.GridDesktop.License();
            gridLicense.SetLicense(str1);

            Aspose.Cells.License licenseExcel = new Aspose.Cells.License();
            licenseExcel.SetLicense(str2);


        }

    }
}
