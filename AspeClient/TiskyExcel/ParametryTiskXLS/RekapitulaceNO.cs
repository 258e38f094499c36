/*
 * Builds a monthly recapitulation workbook with Aspose.Cells from a report DataSet and saves it to
 * a path the user picks. The constructor climbs from the given node to its IVarianta ancestor and
 * limits the month picker to the months from that variant's "zahajeni" date up to the current
 * month. The save dialog fills the path and enables the create button. That button runs
 * VytvorExcel on a separate thread while a pool thread polls th_end to drive a progress window.
 * Sheet 0 summarises Tables[0], and every further table gets its own detail sheet. The error and
 * th_end flags carry the outcome back to the UI thread.
 */
using System;

namespace AspeClient.TiskyExcel.ParametryTiskXLS
{
    public class RekapitulaceNO : AspeClient.Tools.AspeBaseForm
    {
        public RekapitulaceNO(AspeServer.Interface.IPrvek prvek)
        {
            InitializeComponent();
            // The path box is read-only, so a path can only come from the save dialog in
            // ucAutoLookSoubor_OnThreeDotButtonClick.
            this.ucAutoLookSoubor.likeTextBox.ReadOnly = true;

            // The given node must be an IVarianta or have one among its ancestors, because the
            // loop climbs Parent until it finds one.
            _prvek = prvek;
            while (!(_prvek is AspeServer.Interface.IVarianta))
            _prvek = _prvek.Parent;
            // The variant is read through IRstrom, so the object found must also implement that
            // interface.
            object obj = (_prvek as AspeServer.Interface.IRstrom).VratVlastnost("zahajeni");
            // When "zahajeni" is not a DateTime, the picker keeps its designer settings. For
            // example, 2012-05-17 gives a MinDate of 2012-05-01 and a default value of the first
            // day of the current month.
            if (obj is DateTime)
            {
                 monthPicker1.MinDate = new DateTime(((DateTime)obj).Year, ((DateTime)obj).Month, 1);
                 monthPicker1.MaxDate = DateTime.Now;
                 monthPicker1.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            }


            // The button stays disabled until a target file is chosen;
            // ucAutoLookSoubor_OnThreeDotButtonClick enables it.
            this.bVytvorExcel.Enabled = false;
        }

        /// <summary>
        /// Reads two embedded licence resources from the assembly that contains
        /// AspeClient.Tools.Resource, then applies one to the GridDesktop component and one to the
        /// Cells library. VytvorExcel calls it before it creates the workbook.
        /// </summary>
        public void Nastav_licenci_ASPOSE()
        {
            System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetAssembly(typeof(AspeClient.Tools.Resource));

            //načtení licence
            System.IO.Stream licenceFileStream_gd = myAssembly.GetManifestResourceStream("AspeClient.Tools.Resources.Aspose.Cells.GridDesktop.xml");
            System.IO.Stream licenceFileStream = myAssembly.GetManifestResourceStream("AspeClient.Tools.Resources.Aspose.Cells.xml");
            //nastavení licence
            Aspose.Cells.GridDesktop.License licence_gd = new Aspose.Cells.GridDesktop.License();
            licence_gd.SetLicense(licenceFileStream_gd);
            Aspose.Cells.License licence = new Aspose.Cells.License();
            licence.SetLicense(licenceFileStream);
        }

        /// <summary>
        /// Runs on the export thread. It fetches the report data for the chosen month, lays out
        /// sheet 0 as the summary and one detail sheet per further table, then saves to the chosen
        /// path. Any exception only sets error, which button1_Click reads after joining the thread.
        /// With an empty path it returns before fetching anything.
        /// </summary>
        private void VytvorExcel()
        {
            try
            {
                if (this.ucAutoLookSoubor.likeTextBox.Text == "") return;
                 System.Data.DataSet zalozka_excel = null;
                 // Tables[0] is the summary. Its row 0 is the construction, and the rows after it
                 // are read per SPP; the detail loop pairs Tables[tab] with Tables[0].Rows[tab +
                 // 1].
                 zalozka_excel = (System.Data.DataSet)AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.Tisk_SPS_rekapitulace_NO, _prvek, this.monthPicker1.Value, null, null, null, null);
                Nastav_licenci_ASPOSE();
                // Loads the logo stream into logoASPE, which is placed on every sheet.
                Nastav_logo_ASPE(this.nazevLogo);


                // A new Workbook starts with one worksheet, which becomes the summary sheet at tab
                // 0.
                Aspose.Cells.Workbook wb = new Aspose.Cells.Workbook();



                wb.Worksheets[0].Pictures.Add(0, 0, logoASPE);
                wb.Worksheets[0].Pictures[0].Height = 16;
                wb.Worksheets[0].Pictures[0].Width = 10;

                wb.Worksheets[0].Cells[0, 0].PutValue("     Aspe");
                Aspose.Cells.Style styl_logo = wb.Worksheets[0].Cells[0, 0].GetStyle();
                styl_logo.Font.IsBold = true;
                wb.Worksheets[0].Cells[0, 0].SetStyle(styl_logo);

                // Header style used on rows 3 and 4: centred, bold, solid light-gray fill and a
                // thin black border on all four sides.
                Aspose.Cells.Style sTitulek = new Aspose.Cells.Style();
                sTitulek.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                sTitulek.ForegroundColor = System.Drawing.Color.LightGray;
                sTitulek.Pattern = Aspose.Cells.BackgroundType.Solid;
                sTitulek.Font.IsBold = true;
                sTitulek.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
                sTitulek.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
                sTitulek.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);
                sTitulek.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Thin, System.Drawing.Color.Black);

                // One-based sheet row number used to build A1-style addresses. Each loop advances
                // it before writing, so detail sheets start at row 7 and the summary at row 6.
                int inkrement = 0;
                // Records the SPP codes already used in sheet names, so that a repeated code gets
                // a numeric suffix.
                System.Data.DataTable SPP = new System.Data.DataTable();
                SPP.Columns.Add("SPP");

                // Sheets are appended in table order, so wb.Worksheets[tab] is always the sheet
                // for Tables[tab].
                for (int tab = 0; tab < zalozka_excel.Tables.Count; tab++)
                {
                    if (tab != 0)
                    {

                        wb.Worksheets.Add();
                        Aspose.Cells.Worksheet dalsi_listy_sps = wb.Worksheets[tab];

                        dalsi_listy_sps.Pictures.Add(0, 0, logoASPE);
                        dalsi_listy_sps.Pictures[0].Height = 16;
                        dalsi_listy_sps.Pictures[0].Width = 20;

                        dalsi_listy_sps.Cells[0, 0].PutValue("     Aspe");
                        // styl_logo is already bold from sheet 0; the same object is reused here.
                        styl_logo.Font.IsBold = true;
                        dalsi_listy_sps.Cells[0, 0].SetStyle(styl_logo);


                        // Detail table number tab is paired with summary row tab + 1, because row
                        // 0 of Tables[0] describes the construction itself and row 1 is the grand
                        // total. Tables[0] must therefore hold at least Tables.Count + 1 rows. For
                        // example, 3 tables need summary rows 0 to 3.
                        if (zalozka_excel.Tables[0].Rows[tab + 1]["SPP"].ToString().Trim() != "Nezařazeno")
                        {
                            // Counts earlier sheets with the same SPP, doubling single quotes so
                            // the value stays a valid DataTable.Select literal. For example, the
                            // first "A1" gives the prefix plus "A1", the second gives "A1_1" and
                            // the third "A1_2".
                            if (SPP.Select("SPP = '" + zalozka_excel.Tables[0].Rows[tab + 1]["SPP"].ToString().Trim().Replace("'", "''") + "'").Length == 0)
                            {
                                wb.Worksheets[tab].Name = StringResource.GetString("strRekapNOFakturace") + zalozka_excel.Tables[0].Rows[tab + 1]["SPP"].ToString().Trim();
                            }
                            else
                            {
                                wb.Worksheets[tab].Name = StringResource.GetString("strRekapNOFakturace") + zalozka_excel.Tables[0].Rows[tab + 1]["SPP"].ToString().Trim() + "_" + SPP.Select("SPP = '" + zalozka_excel.Tables[0].Rows[tab + 1]["SPP"].ToString().Trim().Replace("'", "''") + "'").Length;
                            }
                            // The code is recorded after naming, so the count above only covers
                            // earlier sheets.
                            System.Data.DataRow SPP_row = SPP.NewRow();
                            SPP_row["SPP"] = zalozka_excel.Tables[0].Rows[tab + 1]["SPP"].ToString().Trim();
                            SPP.Rows.Add(SPP_row);
                        }
                        else
                            wb.Worksheets[tab].Name = StringResource.GetString("strRekapNONezarazeno");

                        dalsi_listy_sps.Cells["C1"].PutValue(StringResource.GetString("strRekapNODetailSPP"));
                        dalsi_listy_sps.Cells["B2"].PutValue(StringResource.GetString("strRekapNOSPP") + ":");

                        dalsi_listy_sps.Cells.Rows[0].Height = 16;
                        dalsi_listy_sps.Cells.Rows[1].Height = 16;
                        dalsi_listy_sps.Cells.Rows[2].Height = 16;
                        // The style is read from B1 but applied to C1 and B2. DoubleSize sets a
                        // font size of 12 points.
                        Aspose.Cells.Style styl_name = dalsi_listy_sps.Cells["B1"].GetStyle();
                        styl_name.Font.IsBold = true;
                        styl_name.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        styl_name.Font.DoubleSize = 12;
                        dalsi_listy_sps.Cells["C1"].SetStyle(styl_name);
                        dalsi_listy_sps.Cells["B2"].SetStyle(styl_name);

                        if (zalozka_excel.Tables[0].Rows[tab + 1]["SPP"].ToString().Trim() != "Nezařazeno")
                        {
                            dalsi_listy_sps.Cells["C2"].PutValue(zalozka_excel.Tables[0].Rows[tab + 1]["SPP"].ToString().Trim());
                            dalsi_listy_sps.Cells["C3"].PutValue(zalozka_excel.Tables[0].Rows[tab + 1]["oznaceni"].ToString().Trim());
                        }
                        else
                        {
                            dalsi_listy_sps.Cells["C2"].PutValue(StringResource.GetString("strRekapNONezarazeno"));
                            dalsi_listy_sps.Cells["C3"].PutValue(StringResource.GetString("strRekapNONezarazeno"));
                        }

                        styl_name = dalsi_listy_sps.Cells["C2"].GetStyle();
                        styl_name.Font.IsBold = true;
                        styl_name.Font.DoubleSize = 12;
                        dalsi_listy_sps.Cells["C2"].SetStyle(styl_name);
                        dalsi_listy_sps.Cells["C3"].SetStyle(styl_name);

                        dalsi_listy_sps.Cells["F3"].PutValue(StringResource.GetString("strRekapNOSmluvniCena"));
                        dalsi_listy_sps.Cells["H3"].PutValue(StringResource.GetString("strRekapNOZbyva"));
                        dalsi_listy_sps.Cells["J3"].PutValue(StringResource.GetString("strRekapNOFakturovano"));

                        // Merge takes zero-based row, column, row count and column count. Row 2
                        // with columns 5, 7 and 9, each two wide, gives F3:G3, H3:I3 and J3:K3,
                        // above the quantity and amount pairs in row 4.
                        dalsi_listy_sps.Cells.Merge(2, 5, 1, 2);
                        dalsi_listy_sps.Cells.Merge(2, 7, 1, 2);
                        dalsi_listy_sps.Cells.Merge(2, 9, 1, 2);

                        dalsi_listy_sps.Cells["A4"].PutValue(StringResource.GetString("strRekapNOTR"));
                        dalsi_listy_sps.Cells["B4"].PutValue(StringResource.GetString("strRekapNOPoradi"));
                        dalsi_listy_sps.Cells["C4"].PutValue(StringResource.GetString("strRekapNOOznaceni"));
                        dalsi_listy_sps.Cells["D4"].PutValue(StringResource.GetString("strRekapNOMJ"));
                        dalsi_listy_sps.Cells["E4"].PutValue(StringResource.GetString("strRekapNOJC"));
                        dalsi_listy_sps.Cells["F4"].PutValue(StringResource.GetString("strRekapNOMnozstvi"));
                        dalsi_listy_sps.Cells["G4"].PutValue(StringResource.GetString("strRekapNOCastka"));
                        dalsi_listy_sps.Cells["H4"].PutValue(StringResource.GetString("strRekapNOMnozstvi"));
                        dalsi_listy_sps.Cells["I4"].PutValue(StringResource.GetString("strRekapNOCastka"));
                        dalsi_listy_sps.Cells["J4"].PutValue(StringResource.GetString("strRekapNOMnozstvi"));
                        dalsi_listy_sps.Cells["K4"].PutValue(StringResource.GetString("strRekapNOCastka"));

                        // Both cells of each merged pair get the style, so the fill and border
                        // cover the whole merged area.
                        dalsi_listy_sps.Cells["F3"].SetStyle(sTitulek);
                        dalsi_listy_sps.Cells["G3"].SetStyle(sTitulek);
                        dalsi_listy_sps.Cells["H3"].SetStyle(sTitulek);
                        dalsi_listy_sps.Cells["I3"].SetStyle(sTitulek);
                        dalsi_listy_sps.Cells["J3"].SetStyle(sTitulek);
                        dalsi_listy_sps.Cells["K3"].SetStyle(sTitulek);

                        dalsi_listy_sps.Cells["A4"].SetStyle(sTitulek);
                        dalsi_listy_sps.Cells["B4"].SetStyle(sTitulek);
                        dalsi_listy_sps.Cells["C4"].SetStyle(sTitulek);
                        dalsi_listy_sps.Cells["D4"].SetStyle(sTitulek);
                        dalsi_listy_sps.Cells["E4"].SetStyle(sTitulek);
                        dalsi_listy_sps.Cells["F4"].SetStyle(sTitulek);
                        dalsi_listy_sps.Cells["G4"].SetStyle(sTitulek);
                        dalsi_listy_sps.Cells["H4"].SetStyle(sTitulek);
                        dalsi_listy_sps.Cells["I4"].SetStyle(sTitulek);
                        dalsi_listy_sps.Cells["J4"].SetStyle(sTitulek);
                        dalsi_listy_sps.Cells["K4"].SetStyle(sTitulek);

                        // Rows 5 and 6 are fixed level rows. Level 0 names the construction from
                        // Tables[0].Rows[0], and level 1 names this SPP with its totals in G6, I6
                        // and K6. The decimal casts require those columns to hold non-null
                        // decimals; anything else throws into the catch.
                        dalsi_listy_sps.Cells["A5"].PutValue(decimal.Zero);
                        dalsi_listy_sps.Cells["C5"].PutValue(zalozka_excel.Tables[0].Rows[0]["oznaceni"].ToString().Trim());

                        dalsi_listy_sps.Cells["A6"].PutValue(decimal.One);
                        if (zalozka_excel.Tables[0].Rows[tab + 1]["SPP"].ToString().Trim() != "Nezařazeno")
                            dalsi_listy_sps.Cells["C6"].PutValue(zalozka_excel.Tables[0].Rows[tab + 1]["oznaceni"].ToString().Trim());
                        else
                            dalsi_listy_sps.Cells["C6"].PutValue(StringResource.GetString("strRekapNONezarazeno"));

                        dalsi_listy_sps.Cells["G6"].PutValue((decimal)zalozka_excel.Tables[0].Rows[tab + 1]["ceny"]);
                        dalsi_listy_sps.Cells["I6"].PutValue((decimal)zalozka_excel.Tables[0].Rows[tab + 1]["zbyva"]);
                        dalsi_listy_sps.Cells["K6"].PutValue((decimal)zalozka_excel.Tables[0].Rows[tab + 1]["fakturovano"]);

                        Aspose.Cells.Style styl_bold_sps = dalsi_listy_sps.Cells["C6"].GetStyle();
                        styl_bold_sps.Font.IsBold = true;
                        dalsi_listy_sps.Cells["C5"].SetStyle(styl_bold_sps);
                        dalsi_listy_sps.Cells["C6"].SetStyle(styl_bold_sps);

                        styl_bold_sps = dalsi_listy_sps.Cells["G6"].GetStyle();
                        // The format shows two decimals with thousands grouping, for example
                        // 1234.5 as 1,234.50 with English separators.
                        styl_bold_sps.Custom = "#,##0.00";
                        styl_bold_sps.Font.IsBold = true;
                        dalsi_listy_sps.Cells["G6"].SetStyle(styl_bold_sps);
                        dalsi_listy_sps.Cells["I6"].SetStyle(styl_bold_sps);
                        dalsi_listy_sps.Cells["K6"].SetStyle(styl_bold_sps);

                        // The names do not match the settings. styl_bold_left is centred and not
                        // bold, styl_bold_center is bold and right-aligned, styl_bold_right is
                        // right-aligned only, and styl_bold_right_bold is bold with default
                        // alignment.
                        Aspose.Cells.Style styl_bold = new Aspose.Cells.Style();
                        Aspose.Cells.Style styl_bold_left = new Aspose.Cells.Style();
                        Aspose.Cells.Style styl_bold_center = new Aspose.Cells.Style();
                        Aspose.Cells.Style styl_bold_right = new Aspose.Cells.Style();
                        Aspose.Cells.Style styl_bold_right_bold = new Aspose.Cells.Style();
                        styl_bold.Font.IsBold = true;
                        styl_bold.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        styl_bold_left.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        styl_bold_center.Font.IsBold = true;
                        styl_bold_center.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                        styl_bold_right.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                        styl_bold_right_bold.Font.IsBold = true;

                        dalsi_listy_sps.Cells["A5"].SetStyle(styl_bold);
                        dalsi_listy_sps.Cells["A6"].SetStyle(styl_bold);

                        //POČÁTEK NAPLNĚNÍ STAVEB NA ZÁLOŽKY////////////////////////////////////////////////////////////////////////////////////
                        decimal porCislo = 0;
                        inkrement = 6;//počáteční pozice na kterou začnu zapisovat (7.řádek) 
                        // Each row of the detail table fills exactly one sheet row.
                        foreach (System.Data.DataRow dr in zalozka_excel.Tables[tab].Rows)
                        {
                            inkrement++;

                            // The case is chosen by the first character of the trimmed typ_radku.
                            // "O" and "S" rows write only type, order and text. "P" rows also
                            // write unit, unit price and the three quantity and amount pairs. Any
                            // other letter leaves an empty sheet row, because the row counter has
                            // already advanced. An empty typ_radku makes Substring throw, which
                            // ends the export with error set.
                            switch (dr["typ_radku"].ToString().Trim().Substring(0, 1))
                            {

                                case "O":
                                    dalsi_listy_sps.Cells["A" + inkrement].PutValue(dr["typ_radku"].ToString().Trim());
                                    dalsi_listy_sps.Cells["B" + inkrement].PutValue(dr["por_cislo"].ToString().Trim());
                                    dalsi_listy_sps.Cells["C" + inkrement].PutValue(dr["polozka"].ToString().Trim());
                                    dalsi_listy_sps.Cells["A" + inkrement].SetStyle(styl_bold);
                                    dalsi_listy_sps.Cells["B" + inkrement].SetStyle(styl_bold_center);
                                    dalsi_listy_sps.Cells["C" + inkrement].SetStyle(styl_bold_right_bold);
                                    break;
                                case "S":
                                    dalsi_listy_sps.Cells["A" + inkrement].PutValue(dr["typ_radku"].ToString().Trim());
                                    dalsi_listy_sps.Cells["B" + inkrement].PutValue(dr["por_cislo"].ToString().Trim());
                                    dalsi_listy_sps.Cells["C" + inkrement].PutValue(dr["polozka"].ToString().Trim());
                                    dalsi_listy_sps.Cells["A" + inkrement].SetStyle(styl_bold);
                                    dalsi_listy_sps.Cells["B" + inkrement].SetStyle(styl_bold_center);
                                    dalsi_listy_sps.Cells["C" + inkrement].SetStyle(styl_bold_right_bold);
                                    break;
                                case "P":
                                    // When por_cislo does not parse, porCislo becomes 0 and 0 is
                                    // written, so column B stays numeric.
                                    decimal.TryParse(dr["por_cislo"].ToString().Trim(), out porCislo);
                                    dalsi_listy_sps.Cells["A" + inkrement].PutValue(dr["typ_radku"].ToString().Trim());
                                    dalsi_listy_sps.Cells["B" + inkrement].PutValue(porCislo);
                                    dalsi_listy_sps.Cells["C" + inkrement].PutValue(dr["polozka"].ToString().Trim());
                                    dalsi_listy_sps.Cells["D" + inkrement].PutValue(dr["mj"].ToString().Trim());
                                    dalsi_listy_sps.Cells["E" + inkrement].PutValue((decimal)dr["jedn_cena"]);
                                    dalsi_listy_sps.Cells["F" + inkrement].PutValue((decimal)dr["mnozstviSmluvniCena"]);
                                    dalsi_listy_sps.Cells["G" + inkrement].PutValue((decimal)dr["castkaSmluvniCena"]);
                                    dalsi_listy_sps.Cells["H" + inkrement].PutValue((decimal)dr["mnozstviZbyva"]);
                                    dalsi_listy_sps.Cells["I" + inkrement].PutValue((decimal)dr["castkaZbyva"]);
                                    dalsi_listy_sps.Cells["J" + inkrement].PutValue((decimal)dr["mnozstviFakturovano"]);
                                    dalsi_listy_sps.Cells["K" + inkrement].PutValue((decimal)dr["castkaFakturovano"]);

                                    // Starts from the C cell's style, so the number format is
                                    // added to whatever that cell already has.
                                    Aspose.Cells.Style styl_number = dalsi_listy_sps.Cells["C" + inkrement].GetStyle();
                                    styl_number.Custom = "#,##0.00";

                                    dalsi_listy_sps.Cells["E" + inkrement].SetStyle(styl_number);
                                    dalsi_listy_sps.Cells["F" + inkrement].SetStyle(styl_number);
                                    dalsi_listy_sps.Cells["G" + inkrement].SetStyle(styl_number);
                                    dalsi_listy_sps.Cells["H" + inkrement].SetStyle(styl_number);
                                    dalsi_listy_sps.Cells["I" + inkrement].SetStyle(styl_number);
                                    dalsi_listy_sps.Cells["J" + inkrement].SetStyle(styl_number);
                                    dalsi_listy_sps.Cells["K" + inkrement].SetStyle(styl_number);

                                    dalsi_listy_sps.Cells["A" + inkrement].SetStyle(styl_bold_left);
                                    dalsi_listy_sps.Cells["B" + inkrement].SetStyle(styl_bold_right);
                                    break;
                            }
                        }
                        //KONEC NAPLNĚNÍ STAVEB NA ZÁLOŽKY///////////////////////////////////////////////////////////////////////////////////  
                        dalsi_listy_sps.AutoFitColumns();

                    }
                    else
                    {
                        // The summary uses the workbook's initial sheet rather than an added one.
                        Aspose.Cells.Worksheet sheet = wb.Worksheets[tab];
                        wb.Worksheets[tab].Name = StringResource.GetString("strRekapNORekapitulace");
                        sheet.Cells["B1"].PutValue(StringResource.GetString("strRekapNODetailStavby"));
                        sheet.Cells.Rows[0].Height = 16;
                        sheet.Cells.Rows[1].Height = 16;
                        sheet.Cells.Rows[2].Height = 16;
                        Aspose.Cells.Style styl_name = sheet.Cells["B1"].GetStyle();
                        styl_name.Font.IsBold = true;
                        styl_name.Font.DoubleSize = 12;
                        styl_name.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        sheet.Cells["B1"].SetStyle(styl_name);
                        sheet.Cells["A2"].SetStyle(styl_name);

                        styl_name = sheet.Cells["B2"].GetStyle();
                        styl_name.Font.IsBold = true;
                        styl_name.Font.DoubleSize = 12;
                        sheet.Cells["B2"].SetStyle(styl_name);
                        sheet.Cells["B3"].SetStyle(styl_name);

                        // stavba sends the first summary row into the B2/B3 header and writes the
                        // row 4 headings. stavba_style makes only the first written data row
                        // (summary row 1) bold in columns C to E.
                        bool stavba = true;
                        bool stavba_style = true;
                        //POČÁTEK REKAPITULACE ////////////////////////////////////////////////////////////////////////////////////
                        inkrement = 5;//počáteční pozice na kterou začnu zapisovat (6.řádek) 
                        foreach (System.Data.DataRow dr in zalozka_excel.Tables[0].Rows)
                        {                          
                            if (stavba == true)
                            {
                                stavba = false;
                                sheet.Cells["A2"].PutValue(StringResource.GetString("strRekapNOStavba"));
                                sheet.Cells["B2"].PutValue(dr["SPP"].ToString());
                                sheet.Cells["B3"].PutValue(dr["oznaceni"].ToString());

                                sheet.Cells["A4"].PutValue(StringResource.GetString("strRekapNOSPP"));
                                sheet.Cells["A4"].SetStyle(sTitulek);
                                sheet.Cells["B4"].PutValue(StringResource.GetString("strRekapNOOznaceni"));
                                sheet.Cells["B4"].SetStyle(sTitulek);
                                sheet.Cells["C4"].PutValue(StringResource.GetString("strRekapNOCena"));
                                sheet.Cells["C4"].SetStyle(sTitulek);
                                sheet.Cells["D4"].PutValue(StringResource.GetString("strRekapNOZbyva"));
                                sheet.Cells["D4"].SetStyle(sTitulek);
                                sheet.Cells["E4"].PutValue(StringResource.GetString("strRekapNOFakturovano"));
                                sheet.Cells["E4"].SetStyle(sTitulek);
                            }
                            else
                            {
                                // Summary rows 1, 2, 3 and so on land in sheet rows 6, 7, 8 and
                                // onward.
                                inkrement++;

                                sheet.Cells["A" + inkrement].PutValue(dr["SPP"].ToString());
                                sheet.Cells["B" + inkrement].PutValue(dr["oznaceni"].ToString());
                                sheet.Cells["C" + inkrement].PutValue((decimal)(dr["ceny"]));
                                sheet.Cells["D" + inkrement].PutValue((decimal)(dr["zbyva"]));
                                sheet.Cells["E" + inkrement].PutValue((decimal)(dr["fakturovano"]));

                                Aspose.Cells.Style styl_number = sheet.Cells["C" + inkrement].GetStyle();
                                styl_number.Custom = "#,##0.00";

                                sheet.Cells["C" + inkrement].SetStyle(styl_number);
                                sheet.Cells["D" + inkrement].SetStyle(styl_number);
                                sheet.Cells["E" + inkrement].SetStyle(styl_number);

                                styl_number = sheet.Cells["A" + inkrement].GetStyle();
                                styl_number.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                                styl_number.Font.IsBold = true;
                                sheet.Cells["A" + inkrement].SetStyle(styl_number);
                                styl_number = sheet.Cells["B" + inkrement].GetStyle();
                                styl_number.Font.IsBold = true;
                                sheet.Cells["B" + inkrement].SetStyle(styl_number);

                                if (stavba_style == true)
                                {
                                    styl_number = sheet.Cells["C" + inkrement].GetStyle();
                                    styl_number.Font.IsBold = true;
                                    sheet.Cells["C" + inkrement].SetStyle(styl_number); styl_number = sheet.Cells["D" + inkrement].GetStyle();
                                    styl_number.Font.IsBold = true;
                                    sheet.Cells["D" + inkrement].SetStyle(styl_number);
                                    styl_number = sheet.Cells["E" + inkrement].GetStyle();
                                    styl_number.Font.IsBold = true;
                                    sheet.Cells["E" + inkrement].SetStyle(styl_number);
                                    stavba_style = false;
                                }
                            }
                        }
                        //KONEC REKAPITULACE ///////////////////////////////////////////////////////////////////////////////////

                        sheet.AutoFitColumns();
                    }
                }
                // Saves to the path taken from the save dialog, whose filter offers only .xls.
                wb.Save(this.ucAutoLookSoubor.likeTextBox.Text);
            }
            catch (Exception e)//chytám chyby při běhu vláken
            {
                // Only the flag survives; the exception itself is discarded.
                error = true;
            }
        }

        /// <summary>
        /// Starts the export thread, shows a modal progress window fed by a pool thread, waits for
        /// the export, then reports success or failure and closes the form.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Cleared before the thread starts, so only a failure in this run can set it.
            error = false;

            hlaska_progressu = StringResource.GetString("strRekapNOProvadimExport");

            // The "ASPE" CallContext value is captured on the UI thread and handed over, because
            // ProvedExport stores the context it receives back into CallContext on the worker.
            AspeClient.SdileneCtrls.PS.ObecnyThread oThread = new AspeClient.SdileneCtrls.PS.ObecnyThread(System.Runtime.Remoting.Messaging.CallContext.GetData("ASPE"));
            oThread.OnOperaceProved += new AspeClient.SdileneCtrls.PS.ObecnyThread.OperaceProvedCallBack(ProvedExport);
            oThread.OnOperaceHotova += new AspeClient.SdileneCtrls.PS.ObecnyThread.OperaceHotovaCallBack(ExportHotovo);
            System.Threading.Thread t = new System.Threading.Thread(new System.Threading.ThreadStart(oThread.Starter));
            // The worker gets the UI culture, so culture-dependent lookups made during the export
            // match the form.
            t.CurrentUICulture = System.Globalization.CultureInfo.CurrentUICulture;
            t.Start();

            AspeClient.SdileneCtrls.Progress.ProgressWindow progressWindow = new AspeClient.SdileneCtrls.Progress.ProgressWindow();
            progressWindow.InfiniteMode = true;
            // DoSomeWork drives the progress window from the pool until th_end is set or the user
            // aborts.
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(this.DoSomeWork), progressWindow);
            // ShowDialog blocks until callback.End, and Join then waits for the export thread,
            // so the export has finished before error is read.
            progressWindow.ShowDialog();
            t.Join();

            // This is safe to read here because t.Join has returned.
            if (!error)
                System.Windows.Forms.MessageBox.Show(StringResource.GetString("strRekapNOExportOK"), "Aspe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            else
                System.Windows.Forms.MessageBox.Show(StringResource.GetString("strRekapNOExportError"), "Aspe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            this.Close();
        }

        /// <summary>
        /// Closes the form without exporting.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// Sets up the save dialog for .xls files with overwrite confirmation. Only a confirmed
        /// choice stores the path and enables export; cancelling leaves the previous path and
        /// button state.
        /// </summary>
        private void ucAutoLookSoubor_OnThreeDotButtonClick(object sender)
        {

            saveFileDialog1.Filter = filter;
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.RestoreDirectory = true; ;
            saveFileDialog1.ValidateNames = true;
            saveFileDialog1.OverwritePrompt = true; ;
            saveFileDialog1.AddExtension = true;

            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.ucAutoLookSoubor.likeTextBox.Text = saveFileDialog1.FileName;

                this.bVytvorExcel.Enabled = true;
            }

        }

        /// <summary>
        /// Export thread entry. It clears th_end for this run and restores the caller's context
        /// before building the workbook.
        /// </summary>
        private void ProvedExport(object context, object status)
        {
            th_end = false;
            System.Runtime.Remoting.Messaging.CallContext.SetData("ASPE", context);
            VytvorExcel();
        }

        /// <summary>
        /// Completion callback. Setting th_end ends the polling loop in DoSomeWork.
        /// </summary>
        private void ExportHotovo(object status)
        {
            th_end = true;
        }

        /// <summary>
        /// Polls every 250 ms, refreshing the progress text, until the user aborts or th_end is
        /// set. End in finally closes the window, so ShowDialog returns. An abort only stops this
        /// loop; the export thread keeps running and button1_Click still waits for it.
        /// </summary>
        private void DoSomeWork(object status)
        {
            AspeClient.SdileneCtrls.Progress.IProgressCallback callback = status as AspeClient.SdileneCtrls.Progress.IProgressCallback;
            try
            {
                callback.Begin();
                while (true)
                {
                    callback.SetText(this.hlaska_progressu);
                    if (callback.IsAborting)
                        break;
                    if (th_end == true)
                        break;
                    System.Threading.Thread.Sleep(250);
                }
            }
            catch
            {
            }
            finally
            {
                if (callback != null)
                    callback.End();
            }
        }

        /// <summary>
        /// Searches the manifest resources of the assembly holding this form for a name containing
        /// the given file name. When several match, the last one wins; its stream goes to logoASPE.
        /// </summary>
        protected void Nastav_logo_ASPE(string nazev_bmp_souboru)
        {

            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            string[] resources = assembly.GetManifestResourceNames();
            string resource = "";
            foreach (string item in resources)
            {
                if (item.Contains(nazev_bmp_souboru))
                {
                    resource = item;
                }
            }
            this.logoASPE = assembly.GetManifestResourceStream(resource);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only when called from Dispose(), not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Written by Nastav_logo_ASPE and added as a picture to every sheet in VytvorExcel.
        /// </summary>
        protected System.IO.Stream logoASPE;
        private string filter = "xls " + StringResource.GetString("strFiles") + " (*.xls)|*.xls";
        /// <summary>
        /// Name fragment passed to Nastav_logo_ASPE to find the logo resource.
        /// </summary>
        private string nazevLogo = "ASPE9-CR.bmp";
        private string nazevLogo_mini = "ASPE9-mini.bmp";

        /// <summary>
        /// Text the progress loop shows; it is set before the export thread starts.
        /// </summary>
        private string hlaska_progressu = "";
        /// <summary>
        /// Shared between the export thread, which sets it, and the polling thread, which reads it.
        /// </summary>
        private bool th_end = false;

        /// <summary>
        /// Written on the export thread and read on the UI thread after Join.
        /// </summary>
        private bool error = false;
        /// <summary>
        /// The IVarianta node found by the constructor; VytvorExcel passes it to the report call.
        /// </summary>
        private AspeServer.Interface.IPrvek _prvek;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RekapitulaceNO));
            this.ucAutoLookSoubor = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.bVytvorExcel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.monthPicker1 = new AspeClient.SdileneCtrls.TextBoxs.MonthPicker();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // ucAutoLookSoubor
            // 
            resources.ApplyResources(this.ucAutoLookSoubor, "ucAutoLookSoubor");
            this.ucAutoLookSoubor.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookSoubor.ExpressionFilter = null;
            this.ucAutoLookSoubor.FirstBoxWidth = 80;
            this.ucAutoLookSoubor.Name = "ucAutoLookSoubor";
            this.ucAutoLookSoubor.ReadOnly = false;
            this.ucAutoLookSoubor.SecondTextBoxVisible = true;
            this.ucAutoLookSoubor.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookSoubor, ((bool)(resources.GetObject("ucAutoLookSoubor.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookSoubor, resources.GetString("ucAutoLookSoubor.ToolTipTitle"));
            this.ucAutoLookSoubor.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.ExcelSablona;
            this.ucAutoLookSoubor.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookSoubor_OnThreeDotButtonClick);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.helpProvider.SetShowHelp(this.button2, ((bool)(resources.GetObject("button2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button2, resources.GetString("button2.ToolTipTitle"));
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // bVytvorExcel
            // 
            resources.ApplyResources(this.bVytvorExcel, "bVytvorExcel");
            this.bVytvorExcel.Name = "bVytvorExcel";
            this.helpProvider.SetShowHelp(this.bVytvorExcel, ((bool)(resources.GetObject("bVytvorExcel.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.bVytvorExcel, resources.GetString("bVytvorExcel.ToolTipTitle"));
            this.bVytvorExcel.UseVisualStyleBackColor = true;
            this.bVytvorExcel.Click += new System.EventHandler(this.button1_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // monthPicker1
            // 
            resources.ApplyResources(this.monthPicker1, "monthPicker1");
            this.monthPicker1.Name = "monthPicker1";
            this.toolTip.SetToolTipTitle(this.monthPicker1, resources.GetString("monthPicker1.ToolTipTitle"));
            this.monthPicker1.Value = new System.DateTime(2014, 9, 17, 14, 49, 36, 890);
            // 
            // RekapitulaceNO
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.monthPicker1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ucAutoLookSoubor);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.bVytvorExcel);
            this.Controls.Add(this.label1);
            this.Name = "RekapitulaceNO";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Its text box holds the output path that VytvorExcel saves to.
        /// </summary>
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookSoubor;
        private System.Windows.Forms.Button button2;
        /// <summary>
        /// Export button; it starts disabled and is wired to button1_Click.
        /// </summary>
        private System.Windows.Forms.Button bVytvorExcel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        /// <summary>
        /// Selected month passed to the report call; its range is set in the constructor.
        /// </summary>
        private SdileneCtrls.TextBoxs.MonthPicker monthPicker1;
    }
}
