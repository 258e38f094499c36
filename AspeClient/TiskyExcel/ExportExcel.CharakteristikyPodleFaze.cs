/*
 * Builds a one-sheet Excel report that compares project characteristics across six project phases,
 * then saves it to a path the user picks. The entry method first checks the DataSet and asks for a
 * path and format through frmTiskyExcel_ASPOSE. It then writes the logo, the titles and a phase
 * header, and finds one XLS_data row per phase by its klas_nazev value. Each characteristic row
 * gets a label in column 1, and xx_generuj_radky_3_9_6 fills columns 2 to 7 from one named data
 * column of the six phase rows. The caller owns the row counter and two shared Style objects,
 * which it changes between sections, and the file is saved and then opened.
 */
using System;
using System.Text;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using System.Data;
using static AspeClient.Tools.SdileneObjekty;

using Aspose.Cells;
using Aspose.Cells.Drawing;

namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {

        #region Funkce 109

        /// <summary>
        /// Export dat do excelu, charakteristiky podle fáze projektu, sestava 109.
        /// </summary>
        public void Charakteristiky_podle_faze_projektu_TELDAREL(DataSet ds)
        {
            // The report runs only when the table at index 1 has rows and the first Parametry row
            // names this report's class. Otherwise the else branch shows the no-data message and
            // nothing is built or written. XLS_hlavicka and XLS_data are read later without a
            // further check, so each must exist with at least one row.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[1] != null && ds.Tables[1].Rows.Count > 0 &&
                ds.Tables["Parametry"].Rows[0]["Trida_sestavy"].ToString() == "AspeClient.CharacterByPhaseReport")
            {
                // The path stays empty unless the dialog returns OK, and an empty path later skips
                // saving.
                String path = "";

                // The dialog's FilterIndex selects the save format in the switch at the end: 1 is
                // xls, 2 is xlsx, 3 is ODS, and any other value falls back to xls.
                int filterIndex = 0;

                #region dlagové okno
                {
                    // Everything below, including building the workbook, runs only when the user
                    // confirms this dialog. Cancelling leaves the method without a message.
                    frmTiskyExcel_ASPOSE save = new frmTiskyExcel_ASPOSE();
                    if (save.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        path = save.Path;
                        filterIndex = save.FilterIndex;
                        
                        // In developer mode, the user's choice is overridden by a fixed file name
                        // in the developer directory, and filterIndex 2 forces the xlsx branch of
                        // the save switch.
                        if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.developer == true)//nastavení pro testovací switch
                        {
                            path = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.developer_dir + @"\" + "Charakteristiky_podle_faze_projektu_TELDAREL" + ".xlsx";
                            filterIndex = 2;
                        }
                #endregion

                        // A new Workbook starts with one worksheet at index 0. wsheet and
                        // wbook.Worksheets[ref_list] both refer to that sheet while ref_list is 0.
                        Workbook wbook = new Workbook();
                        Worksheet wsheet = wbook.Worksheets[0];

                        ///zapsaní licence, naštení loga, nastavení barev a stylů /////////////////////////
                        #region
                        Nastav_licenci_ASPOSE();
                        // Nastav_logo_ASPE runs before the picture is inserted, because
                        // Pictures.Add below reads logoASPE.
                        Nastav_logo_ASPE(nazevLogo_mini);

                        ///BackgroundColor je asi jedno
                        System.Drawing.Color rgb1 = System.Drawing.Color.FromArgb(255, 255, 255);
                        // rgb2 is the fill of the header and label cells. rgb1 and rgb3 are white
                        // and fill the title and data cells.
                        System.Drawing.Color rgb2 = System.Drawing.Color.FromArgb(141, 180, 226);
                        System.Drawing.Color rgb3 = System.Drawing.Color.FromArgb(255, 255, 255);


                        ///Hlavička Š. 
                        Style style_h_sestava = new Style();
                        // This style is used for the two title rows: 11 pt bold Arial, centred
                        // both ways, on a white fill.
                        style_h_sestava.Font.Size = 11;
                        // With a solid pattern, ForegroundColor is the colour that is actually
                        // painted as the cell fill.
                        style_h_sestava.Pattern = BackgroundType.Solid;//Solid

                        style_h_sestava.ForegroundColor = rgb1;
                        style_h_sestava.Font.IsBold = true;
                        style_h_sestava.Font.Name = "Arial";
                        style_h_sestava.VerticalAlignment = TextAlignmentType.Center;
                        style_h_sestava.HorizontalAlignment = TextAlignmentType.Center;


                        // This style serves both the phase header cells and the row labels in
                        // column 1. It is bold and centred for the header, and the body section
                        // later switches it to plain and left-aligned.
                        Style style_SH1_celkem = new Style();
                        style_SH1_celkem.Font.Size = 9;
                        style_SH1_celkem.Font.IsBold = true;
                        style_SH1_celkem.HorizontalAlignment = TextAlignmentType.Center;
                        style_SH1_celkem.Font.Name = "Arial";
                        style_SH1_celkem.Pattern = BackgroundType.Solid;//Solid

                        style_SH1_celkem.ForegroundColor = rgb2;
                        style_SH1_celkem.IsTextWrapped = true;
                        style_SH1_celkem.VerticalAlignment = TextAlignmentType.Center;

                        // Medium black borders on all four sides give each header and label cell a
                        // full box. Unless every side is set, neighbouring boxes do not close.
                        style_SH1_celkem.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Medium;
                        style_SH1_celkem.Borders[BorderType.TopBorder].Color = System.Drawing.Color.Black;

                        style_SH1_celkem.Borders[BorderType.LeftBorder].Color = System.Drawing.Color.Black;
                        style_SH1_celkem.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Medium;

                        style_SH1_celkem.Borders[BorderType.RightBorder].Color = System.Drawing.Color.Black;
                        style_SH1_celkem.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Medium;

                        style_SH1_celkem.Borders[BorderType.BottomBorder].Color = System.Drawing.Color.Black;
                        style_SH1_celkem.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Medium;


                        ///Data - Š
                        Style style_SH1_data = new Style();
                        // This style is used for the value cells and the footer. It starts
                        // left-aligned with nastavDesMista(2) as its number format, and both
                        // settings are changed before the body rows are written.
                        style_SH1_data.Font.Size = 9;
                        style_SH1_data.Font.IsBold = false;
                        style_SH1_data.HorizontalAlignment = TextAlignmentType.Left;

                        style_SH1_data.Font.Name = "Arial";
                        style_SH1_data.Pattern = BackgroundType.Solid;//Solid

                        style_SH1_data.ForegroundColor = rgb3;
                        style_SH1_data.IsTextWrapped = false;
                        style_SH1_data.VerticalAlignment = TextAlignmentType.Center;
                        // Setting BackgroundColor together with ForegroundColor keeps both colours
                        // white.
                        style_SH1_data.BackgroundColor = rgb3;
                        // Custom holds the format string returned by nastavDesMista. It affects
                        // only cells whose value is numeric.
                        style_SH1_data.Custom = nastavDesMista(2);

                        style_SH1_data.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Medium;
                        style_SH1_data.Borders[BorderType.TopBorder].Color = System.Drawing.Color.Black;

                        style_SH1_data.Borders[BorderType.LeftBorder].Color = System.Drawing.Color.Black;
                        style_SH1_data.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Medium;

                        style_SH1_data.Borders[BorderType.RightBorder].Color = System.Drawing.Color.Black;
                        style_SH1_data.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Medium;

                        style_SH1_data.Borders[BorderType.BottomBorder].Color = System.Drawing.Color.Black;
                        style_SH1_data.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Medium;

                        #endregion
                        ///////////////////////////////////////////////////////////////////////////////////

                        int ref_list = 0;

                        {///vlastní vlastní data
                            #region

                            // offset_col shifts every label and value column. At 0, labels go to
                            // column 1 and phase values to columns 2 to 7.
                            int offset_col = 0;
                            int row_offset = 0;

                            // row_offset starts at 1, so the template's top border lies on row 1,
                            // below the logo row 0.
                            row_offset++;

                            // The logo is anchored at the top-left cell. As the only picture on
                            // the new sheet it has index 0, which the two following lines resize.
                            wbook.Worksheets[ref_list].Pictures.Add(0, 0, logoASPE);
                            wbook.Worksheets[ref_list].Pictures[0].Height = 16;
                            wbook.Worksheets[ref_list].Pictures[0].Width = 65;

                            // Both texts go into column 1 beside the logo, on rows 0 and 1.
                            wbook.Worksheets[ref_list].Cells[0,1].PutValue(" Aspe");
                            wbook.Worksheets[ref_list].Cells[1, 1].PutValue(" 3.9.6");

                            {///formátování  šablony
                                // The range covers row 1, columns 0 to 7, which is the full table
                                // width. Only its top outline gets a medium line, and the other
                                // three sides are set to no border.
                                Range r4b = wsheet.Cells.CreateRange(0 + row_offset, 0 + offset_col, 1, 8);
                                r4b.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
                                r4b.SetOutlineBorder(BorderType.RightBorder, CellBorderType.None, Color.Black);
                                r4b.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.None, Color.Black);
                                r4b.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.None, Color.Black);
                            }

                            // row_offset is now 2, the row of the report title.
                            row_offset++;

                            {
                                style_SH1_celkem.Font.IsBold = true;
                                // The title cell uses style_h_sestava, not the label style whose
                                // bold flag is set just above.
                                wbook.Worksheets[ref_list].Cells[row_offset, 1 + offset_col].SetStyle(style_h_sestava);
                                // The title is written into column 1, where the merge starts; it
                                // spans 7 columns, covering columns 1 to 7. After the
                                // merge, Excel shows the title across the whole table width.
                                wbook.Worksheets[ref_list].Cells[row_offset, 1 + offset_col].PutValue("Charakteristiky podľa fázy projektu");
                                wbook.Worksheets[ref_list].Cells.Merge(row_offset, 1 + offset_col, 1, 7, false);
                            }

                            // row_offset is now 3, the row of the project name.
                            row_offset++;

                            {
                                style_SH1_celkem.Font.IsBold = true;

                                wbook.Worksheets[ref_list].Cells[row_offset, 1 + offset_col].SetStyle(style_h_sestava);
                                // The name is copied only when the XLS_hlavicka value is present,
                                // not DBNull and not empty text. Otherwise the cell keeps its
                                // style, is still merged and stays blank.
                                if (ds.Tables["XLS_hlavicka"].Rows[0]["zakazka_nazev"] != null &&
                                                  ds.Tables["XLS_hlavicka"].Rows[0]["zakazka_nazev"] != DBNull.Value &&
                                                  ds.Tables["XLS_hlavicka"].Rows[0]["zakazka_nazev"].ToString().Length != 0)
                                {
                                    wbook.Worksheets[ref_list].Cells[row_offset, 1 + offset_col].PutValue(
                                                  ds.Tables["XLS_hlavicka"].Rows[0]["zakazka_nazev"]);
                                }
                                // The name row is merged over the same seven columns as the title,
                                // so both headings span the table width.
                                wbook.Worksheets[ref_list].Cells.Merge(row_offset, 1 + offset_col, 1, 7, false);
                            }

                            row_offset++;

                            // After the two increments row_offset is 5, which leaves row 4 empty
                            // between the project name and the phase header.
                            row_offset++;

                            #region Hlavička

                            {
                                {
                                    // The header cells are written at a fixed row 5, not through
                                    // row_offset. Columns 2 to 7 hold the six phases in the same
                                    // order as the value columns passed to xx_generuj_radky_3_9_6.
                                    wbook.Worksheets[ref_list].Cells[5, 2].PutValue("TŠ");
                                    style_SH1_celkem.Font.IsBold = true;
                                    wbook.Worksheets[ref_list].Cells[5, 2].SetStyle(style_SH1_celkem);
                                }
                                {
                                    wbook.Worksheets[ref_list].Cells[5, 3].PutValue("Zámer EIA");
                                    style_SH1_celkem.Font.IsBold = true;
                                    wbook.Worksheets[ref_list].Cells[5, 3].SetStyle(style_SH1_celkem);
                                }
                                {
                                    wbook.Worksheets[ref_list].Cells[5, 4].PutValue("Správa EIA");
                                    style_SH1_celkem.Font.IsBold = true;
                                    wbook.Worksheets[ref_list].Cells[5, 4].SetStyle(style_SH1_celkem);
                                }
                                {
                                    wbook.Worksheets[ref_list].Cells[5, 5].PutValue("DÚR");
                                    style_SH1_celkem.Font.IsBold = true;
                                    wbook.Worksheets[ref_list].Cells[5, 5].SetStyle(style_SH1_celkem);
                                }
                                {
                                    wbook.Worksheets[ref_list].Cells[5, 6].PutValue("DSP");
                                    style_SH1_celkem.Font.IsBold = true;
                                    wbook.Worksheets[ref_list].Cells[5, 6].SetStyle(style_SH1_celkem);
                                }
                                {
                                    wbook.Worksheets[ref_list].Cells[5, 7].PutValue("DP");
                                    style_SH1_celkem.Font.IsBold = true;
                                    wbook.Worksheets[ref_list].Cells[5, 7].SetStyle(style_SH1_celkem);
                                }
                            }

                            #endregion

                            row_offset++;

                            // The preceding increment is overwritten, so row_offset is pinned to
                            // the header row 5 whatever happened above. The increment before the
                            // first body row then puts "Dĺžka úseku" on row 6.
                            row_offset = 5;

                            #region tělo tabulky

                            {
                                // From here on, the label cells in column 1 are plain and
                                // left-aligned, unlike the bold, centred header.
                                style_SH1_celkem.Font.IsBold = false;
                                style_SH1_celkem.HorizontalAlignment = TextAlignmentType.Left;

                                // Phase values are right-aligned and use the format from
                                // nastavDesMista(0) for every body row and for the footer.
                                style_SH1_data.HorizontalAlignment = TextAlignmentType.Right;
                                style_SH1_data.Custom = nastavDesMista(0);
                            }

                            #region určení míst.kritických prvků pro nastavení charakteristik podle fáze projektu

                            row_offset++;

                            // posledni_radek is the last valid row index of XLS_data, so the loop
                            // covers all of its rows. With 6 rows it runs i = 0 to 5.
                            int posledni_radek = ds.Tables["XLS_data"].Rows.Count - 1;
                            // Each index starts at 0. A phase with no matching klas_nazev row
                            // therefore reads its values from XLS_data row 0.
                            int index_TS = 0;
                            int index_EIA_zamer = 0;
                            int index_EIA_hodn_zprava = 0;
                            int index_DUR = 0;
                            int index_DSP = 0;
                            int index_DPP = 0;

                            // The loop does not stop at a match. If two rows have the same
                            // klas_nazev, the later row wins.
                            for (int i = 0; i <= posledni_radek; i++)
                            {

                                // ToString turns DBNull into an empty string, so a row without a
                                // klas_nazev matches none of the six phase codes.
                                if (ds.Tables["XLS_data"].Rows[i]["klas_nazev"].ToString() == "TS")
                                {
                                    index_TS = i;
                                }

                                if (ds.Tables["XLS_data"].Rows[i]["klas_nazev"].ToString() == "EIA_zamer")
                                {
                                    index_EIA_zamer = i;
                                }

                                if (ds.Tables["XLS_data"].Rows[i]["klas_nazev"].ToString() == "EIA_hodn_zprava")
                                {
                                    index_EIA_hodn_zprava = i;
                                }

                                if (ds.Tables["XLS_data"].Rows[i]["klas_nazev"].ToString() == "DUR")
                                {
                                    index_DUR = i;
                                }

                                if (ds.Tables["XLS_data"].Rows[i]["klas_nazev"].ToString() == "DSP")
                                {
                                    index_DSP = i;
                                }

                                // The data code DPP is stored in index_DPP, which feeds the column
                                // under the "DP" header.
                                if (ds.Tables["XLS_data"].Rows[i]["klas_nazev"].ToString() == "DPP")
                                {
                                    index_DPP = i;
                                }
                            }
                            #endregion

                            {
                                // Each characteristic follows the same three steps: a label in
                                // column 1 with the label style, one call that fills the six phase
                                // cells on the same row, and then a row increment.
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].PutValue("Dĺžka úseku");
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].SetStyle(style_SH1_celkem);

                                // The six column numbers 2 to 7 match the header columns, and the
                                // six indexes pick the phase rows found above. "delka_useku" names
                                // the XLS_data column whose value each phase row contributes to
                                // row 6.
                                xx_generuj_radky_3_9_6(ref wbook, ref ref_list, ref row_offset, (2 + offset_col), (3 + offset_col), (4 + offset_col), (5 + offset_col), (6 + offset_col), (7 + offset_col), index_TS, index_EIA_zamer, index_EIA_hodn_zprava, index_DUR, index_DSP, index_DPP, "delka_useku", ref ds, ref style_SH1_data);
                            }

                            // Rows advance one by one. Kategória lands on row 7, and the bridge,
                            // tunnel, intersection, rest area and SSÚD rows follow on rows 8 to
                            // 16.
                            row_offset++;

                            {
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].PutValue("Kategória");
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].SetStyle(style_SH1_celkem);

                                xx_generuj_radky_3_9_6(ref wbook, ref ref_list, ref row_offset, (2 + offset_col), (3 + offset_col), (4 + offset_col), (5 + offset_col), (6 + offset_col), (7 + offset_col), index_TS, index_EIA_zamer, index_EIA_hodn_zprava, index_DUR, index_DSP, index_DPP, "kategorie", ref ds, ref style_SH1_data);
                            }

                            row_offset++;

                            {
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].PutValue("Počet mostov na D/RC");
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].SetStyle(style_SH1_celkem);

                                xx_generuj_radky_3_9_6(ref wbook, ref ref_list, ref row_offset, (2 + offset_col), (3 + offset_col), (4 + offset_col), (5 + offset_col), (6 + offset_col), (7 + offset_col), index_TS, index_EIA_zamer, index_EIA_hodn_zprava, index_DUR, index_DSP, index_DPP, "mosty_naDRC_pocet", ref ds, ref style_SH1_data);
                            }

                            row_offset++;

                            {
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].PutValue("Dĺžka mostov na D/RC");
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].SetStyle(style_SH1_celkem);

                                xx_generuj_radky_3_9_6(ref wbook, ref ref_list, ref row_offset, (2 + offset_col), (3 + offset_col), (4 + offset_col), (5 + offset_col), (6 + offset_col), (7 + offset_col), index_TS, index_EIA_zamer, index_EIA_hodn_zprava, index_DUR, index_DSP, index_DPP, "mosty_naDRC_delka", ref ds, ref style_SH1_data);
                            }

                            row_offset++;

                            {
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].PutValue("Počet mostov mimo D/RC");
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].SetStyle(style_SH1_celkem);

                                xx_generuj_radky_3_9_6(ref wbook, ref ref_list, ref row_offset, (2 + offset_col), (3 + offset_col), (4 + offset_col), (5 + offset_col), (6 + offset_col), (7 + offset_col), index_TS, index_EIA_zamer, index_EIA_hodn_zprava, index_DUR, index_DSP, index_DPP, "mosty_mimoDRC_pocet", ref ds, ref style_SH1_data);
                            }

                            row_offset++;

                            {
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].PutValue("Dĺžka mostov mimo D/RC");
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].SetStyle(style_SH1_celkem);

                                xx_generuj_radky_3_9_6(ref wbook, ref ref_list, ref row_offset, (2 + offset_col), (3 + offset_col), (4 + offset_col), (5 + offset_col), (6 + offset_col), (7 + offset_col), index_TS, index_EIA_zamer, index_EIA_hodn_zprava, index_DUR, index_DSP, index_DPP, "mosty_mimoDRC_delka", ref ds, ref style_SH1_data);
                            }

                            row_offset++;

                            {
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].PutValue("Počet tunelov");
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].SetStyle(style_SH1_celkem);

                                xx_generuj_radky_3_9_6(ref wbook, ref ref_list, ref row_offset, (2 + offset_col), (3 + offset_col), (4 + offset_col), (5 + offset_col), (6 + offset_col), (7 + offset_col), index_TS, index_EIA_zamer, index_EIA_hodn_zprava, index_DUR, index_DSP, index_DPP, "tunely_pocet", ref ds, ref style_SH1_data);
                            }

                            row_offset++;

                            {
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].PutValue("Dĺžka tunelov");
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].SetStyle(style_SH1_celkem);

                                xx_generuj_radky_3_9_6(ref wbook, ref ref_list, ref row_offset, (2 + offset_col), (3 + offset_col), (4 + offset_col), (5 + offset_col), (6 + offset_col), (7 + offset_col), index_TS, index_EIA_zamer, index_EIA_hodn_zprava, index_DUR, index_DSP, index_DPP, "tunely_delka", ref ds, ref style_SH1_data);
                            }

                            row_offset++;

                            {
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].PutValue("Počet križovatiek");
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].SetStyle(style_SH1_celkem);

                                xx_generuj_radky_3_9_6(ref wbook, ref ref_list, ref row_offset, (2 + offset_col), (3 + offset_col), (4 + offset_col), (5 + offset_col), (6 + offset_col), (7 + offset_col), index_TS, index_EIA_zamer, index_EIA_hodn_zprava, index_DUR, index_DSP, index_DPP, "kriz_pocet", ref ds, ref style_SH1_data);
                            }

                            row_offset++;

                            {
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].PutValue("Počet odpočívadiel");
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].SetStyle(style_SH1_celkem);

                                xx_generuj_radky_3_9_6(ref wbook, ref ref_list, ref row_offset, (2 + offset_col), (3 + offset_col), (4 + offset_col), (5 + offset_col), (6 + offset_col), (7 + offset_col), index_TS, index_EIA_zamer, index_EIA_hodn_zprava, index_DUR, index_DSP, index_DPP, "odpoc_pocet", ref ds, ref style_SH1_data);
                            }

                            row_offset++;

                            {
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].PutValue("Počet SSÚD/SSÚR");
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].SetStyle(style_SH1_celkem);

                                xx_generuj_radky_3_9_6(ref wbook, ref ref_list, ref row_offset, (2 + offset_col), (3 + offset_col), (4 + offset_col), (5 + offset_col), (6 + offset_col), (7 + offset_col), index_TS, index_EIA_zamer, index_EIA_hodn_zprava, index_DUR, index_DSP, index_DPP, "SSUD_pocet", ref ds, ref style_SH1_data);
                            }

                            row_offset++;

                            // The second increment leaves row 17 empty as a gap between groups,
                            // and the PH wall length goes on row 18.
                            row_offset++;

                            {
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].PutValue("Dĺžka PH stien");
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].SetStyle(style_SH1_celkem);

                                xx_generuj_radky_3_9_6(ref wbook, ref ref_list, ref row_offset, (2 + offset_col), (3 + offset_col), (4 + offset_col), (5 + offset_col), (6 + offset_col), (7 + offset_col), index_TS, index_EIA_zamer, index_EIA_hodn_zprava, index_DUR, index_DSP, index_DPP, "Phsteny_delka", ref ds, ref style_SH1_data);
                            }

                            row_offset++;

                            {
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].PutValue("Počet okien");
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].SetStyle(style_SH1_celkem);

                                xx_generuj_radky_3_9_6(ref wbook, ref ref_list, ref row_offset, (2 + offset_col), (3 + offset_col), (4 + offset_col), (5 + offset_col), (6 + offset_col), (7 + offset_col), index_TS, index_EIA_zamer, index_EIA_hodn_zprava, index_DUR, index_DSP, index_DPP, "okna_pocet", ref ds, ref style_SH1_data);
                            }

                            row_offset++;

                            {
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].PutValue("Dĺžka kanalizácie");
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].SetStyle(style_SH1_celkem);

                                xx_generuj_radky_3_9_6(ref wbook, ref ref_list, ref row_offset, (2 + offset_col), (3 + offset_col), (4 + offset_col), (5 + offset_col), (6 + offset_col), (7 + offset_col), index_TS, index_EIA_zamer, index_EIA_hodn_zprava, index_DUR, index_DSP, index_DPP, "kanalizace_delka", ref ds, ref style_SH1_data);
                            }

                            row_offset++;

                            {
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].PutValue("Dĺžka oplotenia");
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].SetStyle(style_SH1_celkem);

                                xx_generuj_radky_3_9_6(ref wbook, ref ref_list, ref row_offset, (2 + offset_col), (3 + offset_col), (4 + offset_col), (5 + offset_col), (6 + offset_col), (7 + offset_col), index_TS, index_EIA_zamer, index_EIA_hodn_zprava, index_DUR, index_DSP, index_DPP, "oploceni_delka", ref ds, ref style_SH1_data);
                            }

                            row_offset++;

                            {
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].PutValue("Počet ekoduktov");
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].SetStyle(style_SH1_celkem);

                                xx_generuj_radky_3_9_6(ref wbook, ref ref_list, ref row_offset, (2 + offset_col), (3 + offset_col), (4 + offset_col), (5 + offset_col), (6 + offset_col), (7 + offset_col), index_TS, index_EIA_zamer, index_EIA_hodn_zprava, index_DUR, index_DSP, index_DPP, "ekodukty_pocet", ref ds, ref style_SH1_data);
                            }

                            row_offset++;

                            {
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].PutValue("Počet plašičov zverí");
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].SetStyle(style_SH1_celkem);

                                xx_generuj_radky_3_9_6(ref wbook, ref ref_list, ref row_offset, (2 + offset_col), (3 + offset_col), (4 + offset_col), (5 + offset_col), (6 + offset_col), (7 + offset_col), index_TS, index_EIA_zamer, index_EIA_hodn_zprava, index_DUR, index_DSP, index_DPP, "plas_zvere_pocet", ref ds, ref style_SH1_data);
                            }

                            row_offset++;

                            {
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].PutValue("Počet CHVÚ,ÚEV");
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].SetStyle(style_SH1_celkem);

                                xx_generuj_radky_3_9_6(ref wbook, ref ref_list, ref row_offset, (2 + offset_col), (3 + offset_col), (4 + offset_col), (5 + offset_col), (6 + offset_col), (7 + offset_col), index_TS, index_EIA_zamer, index_EIA_hodn_zprava, index_DUR, index_DSP, index_DPP, "CHVU_UEV_pocet", ref ds, ref style_SH1_data);
                            }

                            row_offset++;

                            // A second increment again leaves a blank row, 25, before "Počet
                            // variant" on row 26. The two cost rows follow on 27 and 28.
                            row_offset++;

                            {
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].PutValue("Počet variant");
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].SetStyle(style_SH1_celkem);

                                xx_generuj_radky_3_9_6(ref wbook, ref ref_list, ref row_offset, (2 + offset_col), (3 + offset_col), (4 + offset_col), (5 + offset_col), (6 + offset_col), (7 + offset_col), index_TS, index_EIA_zamer, index_EIA_hodn_zprava, index_DUR, index_DSP, index_DPP, "pocet_variant", ref ds, ref style_SH1_data);
                            }

                            row_offset++;

                            {
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].PutValue("Predpokladaný investičný náklad");
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].SetStyle(style_SH1_celkem);

                                xx_generuj_radky_3_9_6(ref wbook, ref ref_list, ref row_offset, (2 + offset_col), (3 + offset_col), (4 + offset_col), (5 + offset_col), (6 + offset_col), (7 + offset_col), index_TS, index_EIA_zamer, index_EIA_hodn_zprava, index_DUR, index_DSP, index_DPP, "inv_naklad", ref ds, ref style_SH1_data);
                            }

                            row_offset++;

                            {
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].PutValue("Predpokladaný stavebný náklad");
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].SetStyle(style_SH1_celkem);

                                xx_generuj_radky_3_9_6(ref wbook, ref ref_list, ref row_offset, (2 + offset_col), (3 + offset_col), (4 + offset_col), (5 + offset_col), (6 + offset_col), (7 + offset_col), index_TS, index_EIA_zamer, index_EIA_hodn_zprava, index_DUR, index_DSP, index_DPP, "stav_naklad", ref ds, ref style_SH1_data);
                            }

                            row_offset++;

                            // Row 29 stays empty, and the two municipality-count rows take rows 30
                            // and 31.
                            row_offset++;

                            {
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].PutValue("ÚPD - príspevok, počet obcí");
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].SetStyle(style_SH1_celkem);

                                xx_generuj_radky_3_9_6(ref wbook, ref ref_list, ref row_offset, (2 + offset_col), (3 + offset_col), (4 + offset_col), (5 + offset_col), (6 + offset_col), (7 + offset_col), index_TS, index_EIA_zamer, index_EIA_hodn_zprava, index_DUR, index_DSP, index_DPP, "UPD_pocet_obci", ref ds, ref style_SH1_data);
                            }

                            row_offset++;

                            {
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].PutValue("Verejné prerokovanie - počet obcí, miest");
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].SetStyle(style_SH1_celkem);

                                xx_generuj_radky_3_9_6(ref wbook, ref ref_list, ref row_offset, (2 + offset_col), (3 + offset_col), (4 + offset_col), (5 + offset_col), (6 + offset_col), (7 + offset_col), index_TS, index_EIA_zamer, index_EIA_hodn_zprava, index_DUR, index_DSP, index_DPP, "VP_pocet_obci", ref ds, ref style_SH1_data);
                            }

                            row_offset++;

                            #endregion

                            // The extra increment leaves row 32 empty, so the footer date is on
                            // row 33.
                            row_offset++;

                            #region Paticka

                            {
                                System.DateTime datum = System.DateTime.Now;
                                // Day, month and year are joined with dots and no zero padding, so
                                // day 5 of month 3 gives "5.3." followed by the year.
                                String txt_datum = datum.Day.ToString() + "." + datum.Month.ToString() + "." + datum.Year.ToString();
                                string cas = datum.Minute.ToString();

                                if (cas.Length == 1)
                                {
                                    cas = "0" + cas;
                                }

                                // The footer uses the data style as changed for the body,
                                // right-aligned with borders. The value is text, so the number
                                // format has no effect on it.
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].SetStyle(style_SH1_data);
                                wbook.Worksheets[ref_list].Cells[row_offset, 1].PutValue("Dátum výstupu: " + txt_datum);
                            }
                            #endregion

                            // Column 0 is kept narrow because it holds only the logo's left edge.
                            // Column 1 is 46 wide for the long Slovak labels, and columns 2 to 7
                            // are 15 wide, one per phase.
                            wbook.Worksheets[0].Cells.SetColumnWidth(0, 1.9);
                            wbook.Worksheets[0].Cells.SetColumnWidth(1, 46);
                            wbook.Worksheets[0].Cells.SetColumnWidth(2, 15);
                            wbook.Worksheets[0].Cells.SetColumnWidth(3, 15);
                            wbook.Worksheets[0].Cells.SetColumnWidth(4, 15);
                            wbook.Worksheets[0].Cells.SetColumnWidth(5, 15);
                            wbook.Worksheets[0].Cells.SetColumnWidth(6, 15);
                            wbook.Worksheets[0].Cells.SetColumnWidth(7, 15);

                            #endregion

                            // Row 0 holds the logo, rows 2 and 3 hold the two merged titles, and
                            // row 4 is the spacer before the header. Other rows keep the default
                            // height.
                            wbook.Worksheets[0].Cells.SetRowHeight(0, 16);
                            wbook.Worksheets[0].Cells.SetRowHeight(2, 20);
                           
                            wbook.Worksheets[0].Cells.SetRowHeight(3, 20);
                            wbook.Worksheets[0].Cells.SetRowHeight(4, 18);
                        }


                        // An empty path skips both saving and opening. The workbook built above is
                        // then discarded.
                        if (path != String.Empty)
                        {
                            #region jedna stranna zákazka, typu výcuhod

                            try
                            {
                                // The format passed to Save comes from filterIndex, not from the
                                // file extension, so the saved content matches whichever format
                                // the dialog's filter index selected.
                                switch (filterIndex)
                                {
                                    case 1:
                                        wbook.Save(path, new XlsSaveOptions(SaveFormat.Excel97To2003));
                                        break;
                                    case 2:
                                        wbook.Save(path, new XlsSaveOptions(SaveFormat.Xlsx));
                                        break;
                                    case 3:
                                        // ODS uses the SaveFormat overload directly instead of
                                        // wrapping it in XlsSaveOptions as the other branches do.
                                        wbook.Save(path, SaveFormat.ODS);
                                        break;

                                    default://xls
                                        wbook.Save(path, new XlsSaveOptions(SaveFormat.Excel97To2003));
                                        break;
                                }
                            }
                            catch
                            {
                                // Any exception from Save shows the save-failed message and
                                // returns, so the opening step below is never reached.
                                MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"),
                                         "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            try
                            {
                                // The file is opened through the shell, with whatever program
                                // Windows associates with its extension. This step runs only after a
                                // successful save and has its own error message.
                                System.Diagnostics.Process.Start(path);
                            }
                            catch
                            {
                                // A failure to launch the file only shows a message. The saved
                                // file remains on disk.
                                MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"),
                                 "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            #endregion
                        }
                    
                #region dlagové okno
                    }
                }
                #endregion
            }
            else
            {
                // This message covers every case the guard rejects: no DataSet, an empty data
                // table, or a Parametry class other than this report's.
                MessageBox.Show(StringResource.GetString("strNejsouDataProSestavu"),
                       "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return;
            }
        }


        /// <summary>
        /// Vyplňuje řádky s ováním
        /// </summary>
        /// <param name="wb">Workbook, výstupní excelovský soubor</param>
        /// <param name="WS_list">Worksheet v němž se bude zapisovat</param>
        /// <param name="WS_radek">Poměna určující na kterém řádku v excelu se bude zapisovat</param>
        /// <param name="slx_TS">Sloupec v němž se bude zapisovat hodnota z Technologick0u Studi0 - TS</param>
        /// <param name="slx_Zamer_EIA">Sloupec v němž se bude zapisovat hodnota ze Zámeru EIA</param>
        /// <param name="slx_Sprava_EIA">Sloupec v němž se bude zapisovat hodnota zprávy EIA</param>
        /// <param name="slx_DUR">Sloupec v němž se bude zapisovat hodnota z Dokumentace pro Územní Rozhodnutí - DUR</param>
        /// <param name="slx_DSP">Sloupec v němž se bude zapisovat hodnota z Dokumentace pro Stavební Povolení - DSP</param>
        /// <param name="slx_DP">Sloupec v němž se bude zapisovat hodnota z Detailního Projektu - DP</param>
        /// <param name="dbx_index_TS">Index záznamu v ds.Tables["XLS_data"]s TS</param>
        /// <param name="dbx_index_EIA_zamer">Index záznamu v ds.Tables["XLS_data"] s Zámerem EIA</param>
        /// <param name="dbx_index_EIA_hodn_zprava">Index záznamu v ds.Tables["XLS_data"] s hodnotící zprávou EIA</param>
        /// <param name="dbx_index_DUR">Index záznamu v ds.Tables["XLS_data"] s DUR</param>
        /// <param name="dbx_index_DSP">Index záznamu v ds.Tables["XLS_data"] s DSP</param>
        /// <param name="dbx_index_DPP">Index záznamu v ds.Tables["XLS_data"] s DPP</param>
        /// <param name="x_dbx_nazev">Nazev sloupce v SQL tablce</param>
        /// <param name="style_SH1_data_text">Styl objektu Style s formátováním pro text</param>
        private void xx_generuj_radky_3_9_6(ref Workbook wb, ref int WS_list, ref int WS_radek,
                                        int slx_TS, int slx_Zamer_EIA, int slx_Sprava_EIA, int slx_DUR, int slx_DSP, int slx_DP,
                                        int dbx_index_TS, int dbx_index_EIA_zamer, int dbx_index_EIA_hodn_zprava, int dbx_index_DUR, int dbx_index_DSP, int dbx_index_DPP,
                                        String x_dbx_nazev, ref DataSet ds, ref Style style_SH1_data_text
                                       )
        {
            ///TS
            {
                // The style is applied before the value check, so a phase cell always gets its
                // borders and format, even when it stays empty.
                wb.Worksheets[WS_list].Cells[WS_radek, slx_TS].SetStyle(style_SH1_data_text);

                // A value is written only when it is not null, not DBNull and not an empty string
                // once converted to text. For example, a DBNull or "" leaves the cell blank but
                // boxed. WS_radek is only read here, and the caller advances the row.
                if (ds.Tables["XLS_data"].Rows[dbx_index_TS][x_dbx_nazev] != null &&
                        ds.Tables["XLS_data"].Rows[dbx_index_TS][x_dbx_nazev] != DBNull.Value &&
                         ds.Tables["XLS_data"].Rows[dbx_index_TS][x_dbx_nazev].ToString().Length != 0)
                {
                    // The raw field object is passed, not its string, so a numeric value can keep
                    // its type and take the cell's number format.
                    wb.Worksheets[WS_list].Cells[WS_radek, slx_TS].PutValue(ds.Tables["XLS_data"].Rows[dbx_index_TS][x_dbx_nazev]);
                }
            }

            ///Zamer EIA
            {
                wb.Worksheets[WS_list].Cells[WS_radek, slx_Zamer_EIA].SetStyle(style_SH1_data_text);

                // This block follows the TS pattern but uses the EIA intent row index and writes
                // into the column under "Zámer EIA".
                if (
                     ds.Tables["XLS_data"].Rows[dbx_index_EIA_zamer][x_dbx_nazev] != null &&
                        ds.Tables["XLS_data"].Rows[dbx_index_EIA_zamer][x_dbx_nazev] != DBNull.Value &&
                         ds.Tables["XLS_data"].Rows[dbx_index_EIA_zamer][x_dbx_nazev].ToString().Length != 0)
                {
                    wb.Worksheets[WS_list].Cells[WS_radek, slx_Zamer_EIA].PutValue(
                    ds.Tables["XLS_data"].Rows[dbx_index_EIA_zamer][x_dbx_nazev]);
                }
            }

            ///Sprava EIA
            {
                wb.Worksheets[WS_list].Cells[WS_radek, slx_Sprava_EIA].SetStyle(style_SH1_data_text);

                // Values from the EIA evaluation report row go into the column under the "Správa
                // EIA" header.
                if (
                     ds.Tables["XLS_data"].Rows[dbx_index_EIA_hodn_zprava][x_dbx_nazev] != null &&
                        ds.Tables["XLS_data"].Rows[dbx_index_EIA_hodn_zprava][x_dbx_nazev] != DBNull.Value &&
                         ds.Tables["XLS_data"].Rows[dbx_index_EIA_hodn_zprava][x_dbx_nazev].ToString().Length != 0)
                {
                    wb.Worksheets[WS_list].Cells[WS_radek, slx_Sprava_EIA].PutValue(
                    ds.Tables["XLS_data"].Rows[dbx_index_EIA_hodn_zprava][x_dbx_nazev]);
                }
            }

            ///DUR
            {
                wb.Worksheets[WS_list].Cells[WS_radek, slx_DUR].SetStyle(style_SH1_data_text);
               
                // The DUR phase row fills its column in the same way. When the phase was not
                // found, index 0 makes this read XLS_data row 0.
                if (
                     ds.Tables["XLS_data"].Rows[dbx_index_DUR][x_dbx_nazev] != null &&
                        ds.Tables["XLS_data"].Rows[dbx_index_DUR][x_dbx_nazev] != DBNull.Value &&
                         ds.Tables["XLS_data"].Rows[dbx_index_DUR][x_dbx_nazev].ToString().Length != 0)
                {
                    wb.Worksheets[WS_list].Cells[WS_radek, slx_DUR].PutValue(
                    ds.Tables["XLS_data"].Rows[dbx_index_DUR][x_dbx_nazev]);
                }
            }

            ///DSP
            {
                wb.Worksheets[WS_list].Cells[WS_radek, slx_DSP].SetStyle(style_SH1_data_text);
                
                // The DSP row index and DSP column pair up here. Keeping the index and the column
                // in the same order as the header cells is what keeps values under the right
                // phase.
                if (
                     ds.Tables["XLS_data"].Rows[dbx_index_DSP][x_dbx_nazev] != null &&
                        ds.Tables["XLS_data"].Rows[dbx_index_DSP][x_dbx_nazev] != DBNull.Value &&
                         ds.Tables["XLS_data"].Rows[dbx_index_DSP][x_dbx_nazev].ToString().Length != 0)
                {
                    wb.Worksheets[WS_list].Cells[WS_radek, slx_DSP].PutValue(
                    ds.Tables["XLS_data"].Rows[dbx_index_DSP][x_dbx_nazev]);
                }
            }

            ///DP
            {               
                wb.Worksheets[WS_list].Cells[WS_radek, slx_DP].SetStyle(style_SH1_data_text);
                
                // The DPP data row feeds the column labelled "DP". This is the only phase whose
                // data code and header text differ.
                if (
                     ds.Tables["XLS_data"].Rows[dbx_index_DPP][x_dbx_nazev] != null &&
                        ds.Tables["XLS_data"].Rows[dbx_index_DPP][x_dbx_nazev] != DBNull.Value &&
                         ds.Tables["XLS_data"].Rows[dbx_index_DPP][x_dbx_nazev].ToString().Length != 0)
                {
                    wb.Worksheets[WS_list].Cells[WS_radek, slx_DP].PutValue(
                    ds.Tables["XLS_data"].Rows[dbx_index_DPP][x_dbx_nazev]);
                }
            }
        }
        #endregion
    }
}
