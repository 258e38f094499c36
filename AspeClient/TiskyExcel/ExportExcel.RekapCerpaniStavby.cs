/*
 * Builds a spreadsheet recap from a DataSet with Aspose.Cells, saves it in the format chosen in a
 * file dialog, then opens it. When the Parametry flag dle_Investora is set, the workbook gets one
 * sheet per distinct k_firma value in Objekty_a_ZP; otherwise it gets a single sheet. Each sheet
 * gets the same header block and one row per object. When the Zakazka flag cerpani_dodatku is set,
 * each object's Dodatky_a_ZP rows follow beneath it, outline-grouped, with a SUM subtotal row. Row
 * indices of object rows, subtotal rows and per-sheet sum rows are collected in lists so the
 * footer formulas can add them; the multi-sheet path ends with cross-sheet grand totals on its
 * last sheet. Other Parametry flags decide which data columns feed each cell and whether values
 * are rounded.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Aspose.Cells;
using System.IO;
using AspeClient.Tools;

namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {
        /// <summary>
        /// Every lookup reads row 0 of Zakazka, Parametry and Firma, so each table must have at
        /// least one row, and the column names used below must exist. Only the null check on ds and
        /// the final save and open steps are guarded. A missing table, column or row, or a
        /// Parametry flag that is not a boolean when cast with (bool), throws out of the method.
        /// Nothing is built unless the file dialog returns OK.
        /// </summary>
        public void ExportRecapToExcel(DataSet ds)
        {
            // A null data set produces only an informational message and returns before any dialog
            // opens or any workbook is created. A data set with empty or missing tables is not
            // caught here and fails later when row 0 is read.
            if (ds == null)
            {
                System.Windows.Forms.MessageBox.Show(Resource.VratString("resource_PS", "strSouborPrazdny"), "Info", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return;
            }

            // soubor stays empty unless the dialog returns OK with a path. The save block at the
            // end is skipped while it is empty, so an OK with no path builds the workbook in
            // memory but never writes or opens it.
            string soubor = "";

            frmTiskyExcel_ASPOSE frm = new frmTiskyExcel_ASPOSE();
            // Preselecting filter 2 matches the xlsx case of the save switch at the end. The
            // user's final choice is read back from frm.FilterIndex after the dialog closes, and
            // that value decides the saved format.
            frm.FilterIndex = 2;

            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                soubor = frm.Path;
                int filterIndex = frm.FilterIndex;

                // Both setup calls run before any sheet is built. Each sheet later adds logoASPE
                // as its first picture, so the logo has to be prepared at this point and not after
                // the loops.
                Nastav_licenci_ASPOSE();
                Nastav_logo_ASPE(nazevLogo);

                System.Drawing.Color bila = new System.Drawing.Color();
                System.Drawing.Color zelena = new System.Drawing.Color();
                System.Drawing.Color modra = new System.Drawing.Color();
                System.Drawing.Color sedomodra = new System.Drawing.Color();
                System.Drawing.Color zluta = new System.Drawing.Color();

                // bila and zelena get the same RGB 255,255,255, so both the title style and the
                // plain data cells are filled white. modra (197,217,241) fills the column header
                // row. sedomodra (220,220,220) and zluta (Yellow) are the two fills for addendum
                // rows; Barevne_zvyraznit picks between them.
                bila = System.Drawing.Color.FromArgb(255, 255, 255);
                zelena = System.Drawing.Color.FromArgb(255, 255, 255);
                modra = System.Drawing.Color.FromArgb(197, 217, 241);
                sedomodra = System.Drawing.Color.FromArgb(220, 220, 220);
                zluta = System.Drawing.Color.Yellow;

                // Title style: 14 pt bold Arial, horizontally centred. It is applied to the single
                // period-title cell, which is then merged across columns 1 to 8.
                Aspose.Cells.Style st1 = new Aspose.Cells.Style();
                st1.Font.Size = 14;
                st1.Pattern = Aspose.Cells.BackgroundType.Solid;
                st1.ForegroundColor = zelena;
                st1.Font.IsBold = true;
                st1.Font.Name = "Arial";
                st1.VerticalAlignment = Aspose.Cells.TextAlignmentType.Left;
                st1.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;

                // Label style for the construction and investor lines. Its HorizontalAlignment is
                // switched to Left just before the value cell next to each label is styled, and
                // switched back to Right afterwards, so label cells styled later with st2 stay
                // right-aligned.
                Aspose.Cells.Style st2 = new Aspose.Cells.Style();
                st2.Font.Size = 11;
                st2.Pattern = Aspose.Cells.BackgroundType.Solid;
                st2.ForegroundColor = bila;
                st2.Font.IsBold = true;
                st2.Font.Name = "Arial";
                st2.VerticalAlignment = Aspose.Cells.TextAlignmentType.Left;
                st2.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                st2.IsTextWrapped = false;

                // Column header style: medium black top and bottom borders, thin left and right
                // borders, blue fill, and wrapped centred text so that the resource captions fit
                // the 20-wide numeric columns. The header row is auto-fitted after all eight
                // captions are written. nastavDesMista(0) supplies its custom number format.
                Aspose.Cells.Style stBorder = new Aspose.Cells.Style();
                stBorder.Font.Size = 9;
                stBorder.Font.IsBold = false;
                stBorder.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                stBorder.Font.Name = "Arial";
                stBorder.Pattern = Aspose.Cells.BackgroundType.Solid;
                stBorder.ForegroundColor = modra;
                stBorder.IsTextWrapped = true;
                stBorder.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                stBorder.Borders[Aspose.Cells.BorderType.TopBorder].LineStyle = Aspose.Cells.CellBorderType.Medium;
                stBorder.Borders[Aspose.Cells.BorderType.TopBorder].Color = System.Drawing.Color.Black;
                stBorder.Borders[Aspose.Cells.BorderType.LeftBorder].Color = System.Drawing.Color.Black;
                stBorder.Borders[Aspose.Cells.BorderType.LeftBorder].LineStyle = Aspose.Cells.CellBorderType.Thin;
                stBorder.Borders[Aspose.Cells.BorderType.RightBorder].Color = System.Drawing.Color.Black;
                stBorder.Borders[Aspose.Cells.BorderType.RightBorder].LineStyle = Aspose.Cells.CellBorderType.Thin;
                stBorder.Borders[Aspose.Cells.BorderType.BottomBorder].Color = System.Drawing.Color.Black;
                stBorder.Borders[Aspose.Cells.BorderType.BottomBorder].LineStyle = Aspose.Cells.CellBorderType.Medium;
                stBorder.Custom = nastavDesMista(0);

                // One style object serves codes, numbers, subtotals and totals. Its
                // HorizontalAlignment, ForegroundColor and Font.IsBold are changed in place as
                // rows are written. The order of those assignments relative to each SetStyle call
                // therefore decides how each cell looks. nastavDesMista(2) supplies its custom
                // number format.
                Aspose.Cells.Style stData = new Aspose.Cells.Style();
                stData.Font.Size = 9;
                stData.Font.IsBold = false;
                stData.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                stData.Font.Name = "Arial";
                stData.Pattern = Aspose.Cells.BackgroundType.Solid;
                stData.ForegroundColor = bila;
                stData.IsTextWrapped = false;
                stData.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                stData.BackgroundColor = bila;
                stData.Custom = nastavDesMista(2);

                // Name style: left-aligned and wrapped. Each name cell is followed by AutoFitRow,
                // so a long object or addendum name grows the row height instead of overflowing
                // the 75-wide name column.
                Aspose.Cells.Style stNazev = new Aspose.Cells.Style();
                stNazev.Font.Size = 9;
                stNazev.Font.IsBold = false;
                stNazev.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
                stNazev.Font.Name = "Arial";
                stNazev.Pattern = Aspose.Cells.BackgroundType.Solid;
                stNazev.ForegroundColor = bila;
                stNazev.IsTextWrapped = true;
                stNazev.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                stNazev.BackgroundColor = bila;

                // poleObj holds the 0-based row index of every object row on the current sheet,
                // and poleZBV the index of every addendum subtotal row. Both are cleared when a
                // new investor sheet starts, so each sheet's footer formulas only reference its
                // own rows.
                List<int> poleObj = new List<int>();
                List<int> poleZBV = new List<int>();

                // poleInvestor lists the distinct k_firma values in order of first appearance;
                // each one becomes a sheet. poleInvestSum gets one entry per sheet, the row of
                // that sheet's first footer row, and is never cleared. The grand total relies on
                // entry i belonging to Worksheets[i].
                List<int> poleInvestor = new List<int>();
                List<int> poleInvestSum = new List<int>();

                // nazevListu first holds the raw sheet name and is later reused for the period
                // text of the title. arr_nazevListu records every final sheet name for the
                // duplicate check. index_nazev is the duplicate suffix counter, and is reused
                // later as the sheet index in the grand-total loops.
                string nazevListu = "";
                ArrayList arr_nazevListu = new ArrayList();
                string _nazev_listu = "";
                int index_nazev = 1;
                string strZnacka = "";
                string strFltName = "";

                // Scratch total for column 7. Every branch below assigns it before it is written
                // to a cell.
                decimal dPuv;

                // A new workbook starts with one worksheet. Index 0 is reused for the first
                // investor or for the single recap sheet; no extra sheet is added for it.
                Aspose.Cells.Workbook wb = new Aspose.Cells.Workbook();
                Aspose.Cells.Worksheet ws = wb.Worksheets[0];

                // list is the index of the sheet being written and row is a 0-based row cursor on
                // it. radekZacatekZBV marks the first row of the current object's addendum block;
                // a block is empty when the cursor has not moved past it.
                int list = 0;
                int row = 0;
                int radekZacatekZBV = 0;

                // The Parametry flags below are cast with (bool), but this flag goes through
                // Convert.ToBoolean. A numeric value (non-zero meaning true) or a "True"/"False"
                // string is therefore accepted here as well as a bool.
                bool bCerpani_dodatku = System.Convert.ToBoolean(ds.Tables["Zakazka"].Rows[0]["cerpani_dodatku"]);

                // Per-investor layout. Each distinct k_firma gets its own sheet with header,
                // object rows, addendum blocks and footer sums. The last sheet additionally
                // carries the grand totals that reference every sheet.
                if ((bool)ds.Tables["Parametry"].Rows[0]["dle_Investora"])
                {
                    // Collects distinct investors in the order they first appear. For example,
                    // k_firma values 5, 7, 5, 9 give [5, 7, 9] and three sheets in that order. The
                    // (int) casts require the column to hold Int32 values.
                    foreach (System.Data.DataRow dr in ds.Tables["Objekty_a_ZP"].Rows)
                    {
                        if (!poleInvestor.Contains((int)dr["k_firma"]))
                        {
                            poleInvestor.Add((int)dr["k_firma"]);
                        }
                    }

                    foreach (int b in poleInvestor)
                    {
                        // The first investor writes onto the workbook's existing sheet 0. Each
                        // later investor appends a sheet and resets the row cursor, the addendum
                        // start and the per-sheet row lists; poleInvestSum keeps growing across
                        // sheets.
                        if (list != 0)
                        {
                            wb.Worksheets.Add();
                            row = 0;
                            radekZacatekZBV = 0;
                            poleObj.Clear();
                            poleZBV.Clear();
                        }

                        // For the k_firma value 888888, the sheet is named "_" and the investor
                        // line shows " - " without any table lookup. Any other value takes its
                        // name from the first Objekty_a_ZP row with that k_firma.
                        if (b != 888888)
                        {
                            strFltName = "k_firma = " + System.Convert.ToString(b);

                            // The Select cannot come back empty, because b was itself taken from
                            // this table's k_firma column, so filteredRows[0] exists.
                            DataRow[] filteredRows = ds.Tables["Objekty_a_ZP"].Select(strFltName);

                            nazevListu = filteredRows[0]["k_firma_znacka"].ToString().Trim();
                        }
                        else
                        {
                            nazevListu = "_";
                        }

                        // Excel limits sheet names to 31 characters. The code keeps the last 31,
                        // so a 40-character value drops its first 9 characters.
                        if (nazevListu.Length > 31)
                        {
                            nazevListu = nazevListu.Substring(nazevListu.Length - 31, 31);
                        }

                        // KontrolaNazvuListu is applied and spaces become underscores. These names
                        // are later written in single quotes into the cross-sheet grand-total
                        // formulas.
                        _nazev_listu = KontrolaNazvuListu(nazevListu).Replace(" ", "_");
                        index_nazev = 1;

                        // A name already used gets a numeric suffix. If "X" and "X_1" are taken,
                        // the loop tries "X_1" first, then settles on "X_2". The counter restarts
                        // at 1 for every sheet.
                        if (arr_nazevListu.Contains(_nazev_listu))
                        {
                            do
                            {
                                _nazev_listu = KontrolaNazvuListu(nazevListu).Replace(" ", "_") + "_" + index_nazev.ToString();
                                index_nazev++;
                            } while (arr_nazevListu.Contains(_nazev_listu));
                        }
                        // Recording the final name here makes the next investor's duplicate check
                        // see it.
                        arr_nazevListu.Add(_nazev_listu);

                        // Column 0 is a thin spacer. Column 1 holds codes, column 2 names, and
                        // columns 3 to 8 the six numeric columns. The single-sheet branch uses the
                        // same widths, so both layouts line up.
                        wb.Worksheets[list].Name = _nazev_listu;
                        wb.Worksheets[list].IsGridlinesVisible = false;
                        wb.Worksheets[list].Cells.SetColumnWidth(0, 0.5);
                        wb.Worksheets[list].Cells.SetColumnWidth(1, 17);
                        wb.Worksheets[list].Cells.SetColumnWidth(2, 75);
                        wb.Worksheets[list].Cells.SetColumnWidth(3, 20);
                        wb.Worksheets[list].Cells.SetColumnWidth(4, 20);
                        wb.Worksheets[list].Cells.SetColumnWidth(5, 20);
                        wb.Worksheets[list].Cells.SetColumnWidth(6, 20);
                        wb.Worksheets[list].Cells.SetColumnWidth(7, 20);
                        wb.Worksheets[list].Cells.SetColumnWidth(8, 20);

                        // Rows 2 and 4 are set to height 6 as thin gaps. In this branch row 1
                        // holds the title, row 3 the construction line, row 5 the investor line
                        // and row 7 the column headers.
                        wb.Worksheets[list].Cells.SetRowHeight(0, 13);
                        wb.Worksheets[list].Cells.SetRowHeight(1, 20);
                        wb.Worksheets[list].Cells.SetRowHeight(2, 6);
                        wb.Worksheets[list].Cells.SetRowHeight(3, 14);
                        wb.Worksheets[list].Cells.SetRowHeight(4, 6);

                        // The logo is the first picture added to the sheet, so Pictures[0] refers
                        // to it when it is sized to 20 by 20.
                        wb.Worksheets[list].Pictures.Add(0, 0, logoASPE);
                        wb.Worksheets[list].Pictures[0].Height = 20;
                        wb.Worksheets[list].Pictures[0].Width = 20;

                        wb.Worksheets[list].Cells[0, 1].PutValue("   Aspe");
                        // The firm cell joins the strFirma caption and the trimmed Firma.nazev, or
                        // an empty string when that value is DBNull.
                        wb.Worksheets[list].Cells[0, 2].PutValue(StringResource.GetString("strFirma") + (ds.Tables["Firma"].Rows[0]["nazev"] == null || ds.Tables["Firma"].Rows[0]["nazev"] == System.DBNull.Value ? "" : ds.Tables["Firma"].Rows[0]["nazev"].ToString().Trim()));
                        row++;
                        // nazevListu is reused for the period text Mesic/Rok - Mesic_do/Rok_do,
                        // each part trimmed. The sheet has already been named, so overwriting the
                        // variable does not rename it.
                        nazevListu = ds.Tables["Parametry"].Rows[0]["Mesic"].ToString().Trim() + "/" + ds.Tables["Parametry"].Rows[0]["Rok"].ToString().Trim() + " - " + ds.Tables["Parametry"].Rows[0]["Mesic_do"].ToString().Trim() + "/" + ds.Tables["Parametry"].Rows[0]["Rok_do"].ToString().Trim();
                        wb.Worksheets[list].Cells[row, 1].SetStyle(st1);

                        // tisk_s_DPH chooses between the two title captions, one with VAT and one
                        // without. The same flag later chooses the _dph / celkova_cena source
                        // columns.
                        if ((bool)ds.Tables["Parametry"].Rows[0]["tisk_s_DPH"])
                        {
                            wb.Worksheets[list].Cells[row, 1].PutValue(StringResource.GetString("strRekapCerpStavbaSDPHZaObdobi") + nazevListu);
                        }
                        else
                        {
                            wb.Worksheets[list].Cells[row, 1].PutValue(StringResource.GetString("strRekapCerpStavbaBezDPHZaObdobi") + nazevListu);
                        }

                        // Merge(row, 1, 1, 8) spans one row and eight columns starting at column
                        // 1, so the title covers columns 1 to 8.
                        wb.Worksheets[list].Cells.Merge(row, 1, 1, 8, false);
                        row = row + 2;

                        wb.Worksheets[list].Cells[row, 1].SetStyle(st2);
                        wb.Worksheets[list].Cells[row, 1].PutValue(StringResource.GetString("strStavba"));
                        // The construction text starts as " ". It becomes the trimmed znacka if
                        // present, then gets " - " plus the trimmed nazev appended. For example,
                        // "A1" and "Hall" give "A1 - Hall"; with no znacka the result is "  -
                        // Hall".
                        strZnacka = " ";
                        if (ds.Tables["Zakazka"].Rows[0]["znacka"] != null && ds.Tables["Zakazka"].Rows[0]["znacka"] != System.DBNull.Value)
                        {
                            if (ds.Tables["Zakazka"].Rows[0]["znacka"].ToString().Length != 0)
                            {
                                strZnacka = ds.Tables["Zakazka"].Rows[0]["znacka"].ToString().Trim();
                            }
                        }
                        if (ds.Tables["Zakazka"].Rows[0]["nazev"] != null && ds.Tables["Zakazka"].Rows[0]["nazev"] != System.DBNull.Value)
                        {
                            if (ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Length != 0)
                            {
                                strZnacka = strZnacka + " - " + ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Trim();
                            }
                        }
                        // Left alignment is used only for this value cell. It is set back to Right
                        // straight after, so later label cells styled with st2 stay right-aligned.
                        st2.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
                        wb.Worksheets[list].Cells[row, 2].SetStyle(st2);
                        wb.Worksheets[list].Cells[row, 2].PutValue(strZnacka);
                        st2.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                        row = row + 2;

                        wb.Worksheets[list].Cells[row, 1].SetStyle(st2);
                        wb.Worksheets[list].Cells[row, 1].PutValue(StringResource.GetString("strRekapCerpStavbaBezDPHInvestor"));

                        // Same pattern as the construction line, built from k_firma_znacka and
                        // k_firma_nazev. Each repeated Select returns the same first matching row,
                        // the one that also supplied the sheet name.
                        strZnacka = " ";
                        if (b != 888888)
                        {
                            if (ds.Tables["Objekty_a_ZP"].Select("k_firma = " + System.Convert.ToString(b))[0]["k_firma_znacka"] != null && ds.Tables["Objekty_a_ZP"].Select("k_firma = " + System.Convert.ToString(b))[0]["k_firma_znacka"] != System.DBNull.Value)
                            {
                                if (ds.Tables["Objekty_a_ZP"].Select("k_firma = " + System.Convert.ToString(b))[0]["k_firma_znacka"].ToString().Length != 0)
                                {
                                    strZnacka = ds.Tables["Objekty_a_ZP"].Select("k_firma = " + System.Convert.ToString(b))[0]["k_firma_znacka"].ToString().Trim();
                                }
                            }
                            if (ds.Tables["Objekty_a_ZP"].Select("k_firma = " + System.Convert.ToString(b))[0]["k_firma_nazev"] != null && ds.Tables["Objekty_a_ZP"].Select("k_firma = " + System.Convert.ToString(b))[0]["k_firma_nazev"] != System.DBNull.Value)
                            {
                                if (ds.Tables["Objekty_a_ZP"].Select("k_firma = " + System.Convert.ToString(b))[0]["k_firma_nazev"].ToString().Length != 0)
                                {
                                    strZnacka = strZnacka + " - " + ds.Tables["Objekty_a_ZP"].Select("k_firma = " + System.Convert.ToString(b))[0]["k_firma_nazev"].ToString().Trim();
                                }
                            }
                        }
                        else
                        {
                            strZnacka = " - ";
                        }

                        st2.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
                        wb.Worksheets[list].Cells[row, 2].SetStyle(st2);
                        wb.Worksheets[list].Cells[row, 2].PutValue(strZnacka);
                        st2.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;

                        row = row + 2;

                        // Header row at 0-based index 7. Captions come from resources, and columns
                        // 1 to 8 map to code, name, price, amount before the period, amount in the
                        // period, total, the combined column 7 and the remainder.
                        wb.Worksheets[list].Cells[row, 1].SetStyle(stBorder);
                        wb.Worksheets[list].Cells[row, 1].PutValue(StringResource.GetString("strRekapCerpStavbaBezDPHCisloObj"));
                        wb.Worksheets[list].Cells[row, 2].SetStyle(stBorder);
                        wb.Worksheets[list].Cells[row, 2].PutValue(StringResource.GetString("strRekapCerpStavbaBezDPHNazevObj"));
                        wb.Worksheets[list].Cells[row, 3].SetStyle(stBorder);
                        wb.Worksheets[list].Cells[row, 3].PutValue(StringResource.GetString("strRekapCerpStavbaBezDPHCenaObj"));
                        wb.Worksheets[list].Cells[row, 4].SetStyle(stBorder);
                        wb.Worksheets[list].Cells[row, 4].PutValue(StringResource.GetString("strRekapCerpStavbaBezDPHCerpDoKoncePredchObdobi"));
                        wb.Worksheets[list].Cells[row, 5].SetStyle(stBorder);
                        wb.Worksheets[list].Cells[row, 5].PutValue(StringResource.GetString("strRekapCerpStavbaBezDPHCerpZaObdobi"));
                        wb.Worksheets[list].Cells[row, 6].SetStyle(stBorder);
                        wb.Worksheets[list].Cells[row, 6].PutValue(StringResource.GetString("strRekapCerpStavbaBezDPHCerpCelkem"));
                        wb.Worksheets[list].Cells[row, 7].SetStyle(stBorder);
                        wb.Worksheets[list].Cells[row, 7].PutValue(StringResource.GetString("strRekapCerpStavbaBezDPHCerpPoValor"));
                        wb.Worksheets[list].Cells[row, 8].SetStyle(stBorder);
                        wb.Worksheets[list].Cells[row, 8].PutValue(StringResource.GetString("strRekapCerpStavbaBezDPHCerpZbyva"));
                        wb.Worksheets[list].AutoFitRow(row);
                        // A9 is the first cell below the header row, because the header sits at
                        // 0-based row 7, which is Excel row 8. Scrolling therefore keeps the title
                        // block and the headers in view.
                        wb.Worksheets[list].FreezePanes("A9", 8, 1);

                        row++;

                        // Objects for this investor, in the order Select returns them. Each object
                        // produces one row, and with cerpani_dodatku its addendum block and
                        // subtotal follow directly beneath it.
                        foreach (System.Data.DataRow dr in ds.Tables["Objekty_a_ZP"].Select("k_firma = " + System.Convert.ToString(b)))
                        {
                            // Code cells are centred, and numeric cells are switched back to right
                            // alignment further down. A DBNull or empty code leaves the cell
                            // untouched and unstyled.
                            stData.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                            strFltName = "ZNACKA_objektu";
                            if (dr[strFltName] != null && dr[strFltName] != System.DBNull.Value)
                            {
                                if (dr[strFltName].ToString().Length != 0)
                                {
                                    wb.Worksheets[list].Cells[row, 1].SetStyle(stData);
                                    wb.Worksheets[list].Cells[row, 1].PutValue(dr[strFltName].ToString().Trim());
                                }
                            }
                            strFltName = "NAZEV_objektu";
                            if (dr[strFltName] != null && dr[strFltName] != System.DBNull.Value)
                            {
                                if (dr[strFltName].ToString().Length != 0)
                                {
                                    wb.Worksheets[list].Cells[row, 2].SetStyle(stNazev);
                                    wb.Worksheets[list].Cells[row, 2].PutValue(dr[strFltName].ToString().Trim());
                                    wb.Worksheets[list].AutoFitRow(row);
                                }
                            }

                            // Column 3 source: with cerpani_dodatku the OS_oc_puv columns are
                            // used, otherwise OS_oc; each has a _dph variant chosen by tisk_s_DPH.
                            // A DBNull or empty value is written as 0, so formulas referencing the
                            // cell still compute.
                            stData.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                            if (bCerpani_dodatku)
                            {
                                if ((bool)ds.Tables["Parametry"].Rows[0]["tisk_s_DPH"])
                                {
                                    strFltName = "OS_oc_puv_dph";
                                }
                                else
                                {
                                    strFltName = "OS_oc_puv";
                                }
                            }
                            else
                            {
                                if ((bool)ds.Tables["Parametry"].Rows[0]["tisk_s_DPH"])
                                {
                                    strFltName = "OS_oc_dph";
                                }
                                else
                                {
                                    strFltName = "OS_oc";
                                }
                            }
                            wb.Worksheets[list].Cells[row, 3].SetStyle(stData);
                            if (dr[strFltName] != null && dr[strFltName] != System.DBNull.Value)
                            {
                                if (dr[strFltName].ToString().Length != 0)
                                {
                                    // Rounding applies only when the trimmed text of Zaokrouhlit
                                    // equals "true". Math.Round with no mode rounds halves to
                                    // even, so 2.5 becomes 2 and 3.5 becomes 4.
                                    if (ds.Tables["Parametry"].Rows[0]["Zaokrouhlit"].ToString().Trim() == "true")
                                    {
                                        wb.Worksheets[list].Cells[row, 3].PutValue(Math.Round(System.Convert.ToDecimal(dr[strFltName]), 0));
                                    }
                                    else
                                    {
                                        wb.Worksheets[list].Cells[row, 3].PutValue(System.Convert.ToDecimal(dr[strFltName]));
                                    }
                                }
                                else
                                {
                                    wb.Worksheets[list].Cells[row, 3].PutValue(0);
                                }
                            }
                            else
                            {
                                wb.Worksheets[list].Cells[row, 3].PutValue(0);
                            }

                            // Column 4 reads a po_ field: celkova_cena with VAT or zaklad without,
                            // each with a _provedeno variant when TiskProvedeno is set. Missing
                            // values become 0.
                            stData.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                            if ((bool)ds.Tables["Parametry"].Rows[0]["tisk_s_DPH"])
                            {
                                if ((bool)ds.Tables["Parametry"].Rows[0]["TiskProvedeno"])
                                {
                                    strFltName = "po_celkova_cena_provedeno";
                                }
                                else
                                {
                                    strFltName = "po_celkova_cena";
                                }
                            }
                            else
                            {
                                if ((bool)ds.Tables["Parametry"].Rows[0]["TiskProvedeno"])
                                {
                                    strFltName = "po_zaklad_provedeno";
                                }
                                else
                                {
                                    strFltName = "po_zaklad";
                                }
                            }
                            wb.Worksheets[list].Cells[row, 4].SetStyle(stData);
                            if (dr[strFltName] != null && dr[strFltName] != System.DBNull.Value)
                            {
                                if (dr[strFltName].ToString().Length != 0)
                                {
                                    if (ds.Tables["Parametry"].Rows[0]["Zaokrouhlit"].ToString().Trim() == "true")
                                    {
                                        wb.Worksheets[list].Cells[row, 4].PutValue(Math.Round(System.Convert.ToDecimal(dr[strFltName]), 0));
                                    }
                                    else
                                    {
                                        wb.Worksheets[list].Cells[row, 4].PutValue(System.Convert.ToDecimal(dr[strFltName]));
                                    }
                                }
                                else
                                {
                                    wb.Worksheets[list].Cells[row, 4].PutValue(0);
                                }
                            }
                            else
                            {
                                wb.Worksheets[list].Cells[row, 4].PutValue(0);
                            }

                            // Column 5 uses the same four-way choice as column 4, applied to the
                            // oo_ fields.
                            stData.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                            if ((bool)ds.Tables["Parametry"].Rows[0]["tisk_s_DPH"])
                            {
                                if ((bool)ds.Tables["Parametry"].Rows[0]["TiskProvedeno"])
                                {
                                    strFltName = "oo_celkova_cena_provedeno";
                                }
                                else
                                {
                                    strFltName = "oo_celkova_cena";
                                }
                            }
                            else
                            {
                                if ((bool)ds.Tables["Parametry"].Rows[0]["TiskProvedeno"])
                                {
                                    strFltName = "oo_zaklad_provedeno";
                                }
                                else
                                {
                                    strFltName = "oo_zaklad";
                                }
                            }
                            wb.Worksheets[list].Cells[row, 5].SetStyle(stData);
                            if (dr[strFltName] != null && dr[strFltName] != System.DBNull.Value)
                            {
                                if (dr[strFltName].ToString().Length != 0)
                                {
                                    if (ds.Tables["Parametry"].Rows[0]["Zaokrouhlit"].ToString().Trim() == "true")
                                    {
                                        wb.Worksheets[list].Cells[row, 5].PutValue(Math.Round(System.Convert.ToDecimal(dr[strFltName]), 0));
                                    }
                                    else
                                    {
                                        wb.Worksheets[list].Cells[row, 5].PutValue(System.Convert.ToDecimal(dr[strFltName]));
                                    }
                                }
                                else
                                {
                                    wb.Worksheets[list].Cells[row, 5].PutValue(0);
                                }
                            }
                            else
                            {
                                wb.Worksheets[list].Cells[row, 5].PutValue(0);
                            }

                            // Column 6 is a formula rather than a value, so editing column 4 or 5
                            // in the file updates it. The arguments 5 and 6 are each one above the
                            // Cells indices 4 and 5 filled just before. (row + 1) turns the
                            // 0-based index into the Excel row number, so row 12 gives references
                            // to row 13.
                            wb.Worksheets[list].Cells[row, 6].SetStyle(stData);
                            wb.Worksheets[list].Cells[row, 6].Formula = "=ROUND(" + vratPismeno(5).ToString() + (row + 1).ToString() + "+" + vratPismeno(6).ToString() + (row + 1).ToString() + ",2)";

                            stData.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                            // Column 7 has two sources. With TiskProvedeno it adds
                            // oo_zaklad_provedeno and po_zaklad_provedeno; otherwise it adds the
                            // po_ and oo_zaklad_s_valorizaci fields. Both sources use the base
                            // (zaklad) fields whatever tisk_s_DPH says.
                            if ((bool)ds.Tables["Parametry"].Rows[0]["TiskProvedeno"])
                            {
                                // dPuv starts at 0 and a missing part adds nothing. With rounding
                                // on, each part is rounded before adding, so 10.5 and 20.5 give 10
                                // + 20 = 30, not 31.
                                dPuv = 0;

                                strFltName = "oo_zaklad_provedeno";
                                if (dr[strFltName] != null && dr[strFltName] != System.DBNull.Value)
                                {
                                    if (dr[strFltName].ToString().Length != 0)
                                    {
                                        if (ds.Tables["Parametry"].Rows[0]["Zaokrouhlit"].ToString().Trim() == "true")
                                        {
                                            dPuv = dPuv + Math.Round(System.Convert.ToDecimal(dr[strFltName]), 0);
                                        }
                                        else
                                        {
                                            dPuv = dPuv + System.Convert.ToDecimal(dr[strFltName]);
                                        }
                                    }
                                }

                                strFltName = "po_zaklad_provedeno";
                                if (dr[strFltName] != null && dr[strFltName] != System.DBNull.Value)
                                {
                                    if (dr[strFltName].ToString().Length != 0)
                                    {
                                        if (ds.Tables["Parametry"].Rows[0]["Zaokrouhlit"].ToString().Trim() == "true")
                                        {
                                            dPuv = dPuv + Math.Round(System.Convert.ToDecimal(dr[strFltName]), 0);
                                        }
                                        else
                                        {
                                            dPuv = dPuv + System.Convert.ToDecimal(dr[strFltName]);
                                        }
                                    }
                                }

                                wb.Worksheets[list].Cells[row, 7].SetStyle(stData);
                                wb.Worksheets[list].Cells[row, 7].PutValue(dPuv);
                            }
                            else
                            {
                                // The valorised previous amount is held in dPuv and the current
                                // one is added at write time. For example, 100.4 and 200.6 give
                                // 301.0 unrounded, and 100 + 201 = 301 rounded. A missing part
                                // counts as 0.
                                strFltName = "po_zaklad_s_valorizaci";
                                if (dr[strFltName] != null && dr[strFltName] != System.DBNull.Value)
                                {
                                    if (dr[strFltName].ToString().Length != 0)
                                    {
                                        if (ds.Tables["Parametry"].Rows[0]["Zaokrouhlit"].ToString().Trim() == "true")
                                        {
                                            dPuv = Math.Round(System.Convert.ToDecimal(dr[strFltName]), 0);
                                        }
                                        else
                                        {
                                            dPuv = System.Convert.ToDecimal(dr[strFltName]);
                                        }
                                    }
                                    else
                                    {
                                        dPuv = 0;
                                    }
                                }
                                else
                                {
                                    dPuv = 0;
                                }

                                strFltName = "oo_zaklad_s_valorizaci";
                                wb.Worksheets[list].Cells[row, 7].SetStyle(stData);
                                if (dr[strFltName] != null && dr[strFltName] != System.DBNull.Value)
                                {
                                    if (dr[strFltName].ToString().Length != 0)
                                    {
                                        if (ds.Tables["Parametry"].Rows[0]["Zaokrouhlit"].ToString().Trim() == "true")
                                        {
                                            wb.Worksheets[list].Cells[row, 7].PutValue(Math.Round(System.Convert.ToDecimal(dr[strFltName]), 0) + dPuv);
                                        }
                                        else
                                        {
                                            wb.Worksheets[list].Cells[row, 7].PutValue(System.Convert.ToDecimal(dr[strFltName]) + dPuv);
                                        }
                                    }
                                    else
                                    {
                                        wb.Worksheets[list].Cells[row, 7].PutValue(0 + dPuv);
                                    }
                                }
                                else
                                {
                                    wb.Worksheets[list].Cells[row, 7].PutValue(0 + dPuv);
                                }
                            }

                            // Remainder formula. vratPismeno(4) and vratPismeno(7) pair with Cells
                            // columns 3 and 6 by the same one-up offset as column 6's formula. The
                            // index goes into poleObj before row advances, so it is this object's
                            // row.
                            wb.Worksheets[list].Cells[row, 8].SetStyle(stData);
                            wb.Worksheets[list].Cells[row, 8].Formula = "=ROUND(" + vratPismeno(4).ToString() + (row + 1).ToString() + "-" + vratPismeno(7).ToString() + (row + 1).ToString() + ",2)";
                            poleObj.Add(row);
                            row++;

                            // Addendum rows exist only with cerpani_dodatku. Their fill is chosen
                            // here, before the block, and reset to white after the object whether
                            // or not any addendum row was written.
                            if (bCerpani_dodatku)
                            {
                                if ((bool)ds.Tables["Parametry"].Rows[0]["Barevne_zvyraznit"])
                                {
                                    stData.ForegroundColor = zluta;
                                    stNazev.ForegroundColor = zluta;
                                }
                                else
                                {
                                    stData.ForegroundColor = sedomodra;
                                    stNazev.ForegroundColor = sedomodra;
                                }

                                // The block start equals the next free row. If no addendum
                                // matches, row never moves past it, and the later comparison skips
                                // grouping and the subtotal.
                                radekZacatekZBV = row;

                                // Addenda are matched on both the object code and the current
                                // investor, so an object shared by two investors only shows each
                                // investor's own addenda. The filter string is built from integer
                                // values; kod_objektu must hold an Int32 for the cast.
                                foreach (System.Data.DataRow drDodatku in ds.Tables["Dodatky_a_ZP"].Select("kod_objektu = " + (int)dr["kod_objektu"] + " and k_firma = " + b))
                                {
                                    // Addendum code and name follow the same rules as the object
                                    // row, except that they read znacka and nazev from the
                                    // addendum row.
                                    stData.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                                    strFltName = "znacka";
                                    if (drDodatku[strFltName] != null && drDodatku[strFltName] != System.DBNull.Value)
                                    {
                                        if (drDodatku[strFltName].ToString().Length != 0)
                                        {
                                            wb.Worksheets[list].Cells[row, 1].SetStyle(stData);
                                            wb.Worksheets[list].Cells[row, 1].PutValue(drDodatku[strFltName].ToString().Trim());
                                        }
                                    }
                                    strFltName = "nazev";
                                    if (drDodatku[strFltName] != null && drDodatku[strFltName] != System.DBNull.Value)
                                    {
                                        if (drDodatku[strFltName].ToString().Length != 0)
                                        {
                                            wb.Worksheets[list].Cells[row, 2].SetStyle(stNazev);
                                            wb.Worksheets[list].Cells[row, 2].PutValue(drDodatku[strFltName].ToString().Trim());
                                            wb.Worksheets[list].AutoFitRow(row);
                                        }
                                    }

                                    // Column 3 of an addendum row comes from cena_fakt or
                                    // cena_fakt_s_dph by tisk_s_DPH, rather than from the OS_oc
                                    // columns used for objects.
                                    stData.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                                    if ((bool)ds.Tables["Parametry"].Rows[0]["tisk_s_DPH"])
                                    {
                                        strFltName = "cena_fakt_s_dph";
                                    }
                                    else
                                    {
                                        strFltName = "cena_fakt";
                                    }
                                    wb.Worksheets[list].Cells[row, 3].SetStyle(stData);
                                    if (drDodatku[strFltName] != null && drDodatku[strFltName] != System.DBNull.Value)
                                    {
                                        if (drDodatku[strFltName].ToString().Length != 0)
                                        {
                                            if (ds.Tables["Parametry"].Rows[0]["Zaokrouhlit"].ToString().Trim() == "true")
                                            {
                                                wb.Worksheets[list].Cells[row, 3].PutValue(Math.Round(System.Convert.ToDecimal(drDodatku[strFltName]), 0));
                                            }
                                            else
                                            {
                                                wb.Worksheets[list].Cells[row, 3].PutValue(System.Convert.ToDecimal(drDodatku[strFltName]));
                                            }
                                        }
                                        else
                                        {
                                            wb.Worksheets[list].Cells[row, 3].PutValue(0);
                                        }
                                    }
                                    else
                                    {
                                        wb.Worksheets[list].Cells[row, 3].PutValue(0);
                                    }

                                    // Columns 4 and 5 of an addendum row use the same po_/oo_
                                    // field choices, zero defaults and rounding rule as the object
                                    // row above.
                                    stData.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                                    if ((bool)ds.Tables["Parametry"].Rows[0]["tisk_s_DPH"])
                                    {
                                        if ((bool)ds.Tables["Parametry"].Rows[0]["TiskProvedeno"])
                                        {
                                            strFltName = "po_celkova_cena_provedeno";
                                        }
                                        else
                                        {
                                            strFltName = "po_celkova_cena";
                                        }
                                    }
                                    else
                                    {
                                        if ((bool)ds.Tables["Parametry"].Rows[0]["TiskProvedeno"])
                                        {
                                            strFltName = "po_zaklad_provedeno";
                                        }
                                        else
                                        {
                                            strFltName = "po_zaklad";
                                        }
                                    }
                                    wb.Worksheets[list].Cells[row, 4].SetStyle(stData);
                                    if (drDodatku[strFltName] != null && drDodatku[strFltName] != System.DBNull.Value)
                                    {
                                        if (drDodatku[strFltName].ToString().Length != 0)
                                        {
                                            if (ds.Tables["Parametry"].Rows[0]["Zaokrouhlit"].ToString().Trim() == "true")
                                            {
                                                wb.Worksheets[list].Cells[row, 4].PutValue(Math.Round(System.Convert.ToDecimal(drDodatku[strFltName]), 0));
                                            }
                                            else
                                            {
                                                wb.Worksheets[list].Cells[row, 4].PutValue(System.Convert.ToDecimal(drDodatku[strFltName]));
                                            }
                                        }
                                        else
                                        {
                                            wb.Worksheets[list].Cells[row, 4].PutValue(0);
                                        }
                                    }
                                    else
                                    {
                                        wb.Worksheets[list].Cells[row, 4].PutValue(0);
                                    }

                                    stData.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                                    if ((bool)ds.Tables["Parametry"].Rows[0]["tisk_s_DPH"])
                                    {
                                        if ((bool)ds.Tables["Parametry"].Rows[0]["TiskProvedeno"])
                                        {
                                            strFltName = "oo_celkova_cena_provedeno";
                                        }
                                        else
                                        {
                                            strFltName = "oo_celkova_cena";
                                        }
                                    }
                                    else
                                    {
                                        if ((bool)ds.Tables["Parametry"].Rows[0]["TiskProvedeno"])
                                        {
                                            strFltName = "oo_zaklad_provedeno";
                                        }
                                        else
                                        {
                                            strFltName = "oo_zaklad";
                                        }
                                    }
                                    wb.Worksheets[list].Cells[row, 5].SetStyle(stData);
                                    if (drDodatku[strFltName] != null && drDodatku[strFltName] != System.DBNull.Value)
                                    {
                                        if (drDodatku[strFltName].ToString().Length != 0)
                                        {
                                            if (ds.Tables["Parametry"].Rows[0]["Zaokrouhlit"].ToString().Trim() == "true")
                                            {
                                                wb.Worksheets[list].Cells[row, 5].PutValue(Math.Round(System.Convert.ToDecimal(drDodatku[strFltName]), 0));
                                            }
                                            else
                                            {
                                                wb.Worksheets[list].Cells[row, 5].PutValue(System.Convert.ToDecimal(drDodatku[strFltName]));
                                            }
                                        }
                                        else
                                        {
                                            wb.Worksheets[list].Cells[row, 5].PutValue(0);
                                        }
                                    }
                                    else
                                    {
                                        wb.Worksheets[list].Cells[row, 5].PutValue(0);
                                    }

                                    // Column 6 of an addendum row gets the same per-row ROUND
                                    // formula as an object row, built from its own row number.
                                    wb.Worksheets[list].Cells[row, 6].SetStyle(stData);
                                    wb.Worksheets[list].Cells[row, 6].Formula = "=ROUND(" + vratPismeno(5).ToString() + (row + 1).ToString() + "+" + vratPismeno(6).ToString() + (row + 1).ToString() + ",2)";

                                    // Column 7 of an addendum row repeats the object logic: the
                                    // two provedeno base fields, or the two valorised base fields,
                                    // with missing parts counted as 0.
                                    stData.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                                    if ((bool)ds.Tables["Parametry"].Rows[0]["TiskProvedeno"])
                                    {
                                        dPuv = 0;

                                        strFltName = "oo_zaklad_provedeno";
                                        if (drDodatku[strFltName] != null && drDodatku[strFltName] != System.DBNull.Value)
                                        {
                                            if (drDodatku[strFltName].ToString().Length != 0)
                                            {
                                                if (ds.Tables["Parametry"].Rows[0]["Zaokrouhlit"].ToString().Trim() == "true")
                                                {
                                                    dPuv = dPuv + Math.Round(System.Convert.ToDecimal(drDodatku[strFltName]), 0);
                                                }
                                                else
                                                {
                                                    dPuv = dPuv + System.Convert.ToDecimal(drDodatku[strFltName]);
                                                }
                                            }
                                        }

                                        strFltName = "po_zaklad_provedeno";
                                        if (drDodatku[strFltName] != null && drDodatku[strFltName] != System.DBNull.Value)
                                        {
                                            if (drDodatku[strFltName].ToString().Length != 0)
                                            {
                                                if (ds.Tables["Parametry"].Rows[0]["Zaokrouhlit"].ToString().Trim() == "true")
                                                {
                                                    dPuv = dPuv + Math.Round(System.Convert.ToDecimal(drDodatku[strFltName]), 0);
                                                }
                                                else
                                                {
                                                    dPuv = dPuv + System.Convert.ToDecimal(drDodatku[strFltName]);
                                                }
                                            }
                                        }

                                        wb.Worksheets[list].Cells[row, 7].SetStyle(stData);
                                        wb.Worksheets[list].Cells[row, 7].PutValue(dPuv);
                                    }
                                    else
                                    {
                                        strFltName = "po_zaklad_s_valorizaci";
                                        if (drDodatku[strFltName] != null && drDodatku[strFltName] != System.DBNull.Value)
                                        {
                                            if (drDodatku[strFltName].ToString().Length != 0)
                                            {
                                                if (ds.Tables["Parametry"].Rows[0]["Zaokrouhlit"].ToString().Trim() == "true")
                                                {
                                                    dPuv = Math.Round(System.Convert.ToDecimal(drDodatku[strFltName]), 0);
                                                }
                                                else
                                                {
                                                    dPuv = System.Convert.ToDecimal(drDodatku[strFltName]);
                                                }
                                            }
                                            else
                                            {
                                                dPuv = 0;
                                            }
                                        }
                                        else
                                        {
                                            dPuv = 0;
                                        }

                                        strFltName = "oo_zaklad_s_valorizaci";
                                        wb.Worksheets[list].Cells[row, 7].SetStyle(stData);
                                        if (drDodatku[strFltName] != null && drDodatku[strFltName] != System.DBNull.Value)
                                        {
                                            if (drDodatku[strFltName].ToString().Length != 0)
                                            {
                                                if (ds.Tables["Parametry"].Rows[0]["Zaokrouhlit"].ToString().Trim() == "true")
                                                {
                                                    wb.Worksheets[list].Cells[row, 7].PutValue(Math.Round(System.Convert.ToDecimal(drDodatku[strFltName]), 0) + dPuv);
                                                }
                                                else
                                                {
                                                    wb.Worksheets[list].Cells[row, 7].PutValue(System.Convert.ToDecimal(drDodatku[strFltName]) + dPuv);
                                                }
                                            }
                                            else
                                            {
                                                wb.Worksheets[list].Cells[row, 7].PutValue(0 + dPuv);
                                            }
                                        }
                                        else
                                        {
                                            wb.Worksheets[list].Cells[row, 7].PutValue(0 + dPuv);
                                        }
                                    }

                                    // Remainder formula for the addendum row. row then advances,
                                    // so after the loop it points just past the last addendum.
                                    wb.Worksheets[list].Cells[row, 8].SetStyle(stData);
                                    wb.Worksheets[list].Cells[row, 8].Formula = "=ROUND(" + vratPismeno(4).ToString() + (row + 1).ToString() + "-" + vratPismeno(7).ToString() + (row + 1).ToString() + ",2)";

                                    row++;
                                }

                                // GroupRows makes the addendum rows collapsible as an outline
                                // group. The subtotal row is written at row, directly below them,
                                // and in bold; bold is switched off again after the row is
                                // written.
                                if (radekZacatekZBV != row)
                                {
                                    wb.Worksheets[list].Cells.GroupRows(radekZacatekZBV, row - 1);

                                    stData.Font.IsBold = true;
                                    wb.Worksheets[list].Cells[row, 1].SetStyle(stData);
                                    wb.Worksheets[list].Cells[row, 2].SetStyle(stData);
                                    wb.Worksheets[list].Cells[row, 2].PutValue(StringResource.GetString("strRekapCerpStavbaBezDPHZBVCelkem"));
                                    wb.Worksheets[list].Cells[row, 3].SetStyle(stData);
                                    // Each SUM runs from the block's first row to the row just
                                    // above the subtotal. With radekZacatekZBV 10 and row 13, the
                                    // range is Excel rows 11 to 13, which are 0-based rows 10 to
                                    // 12.
                                    wb.Worksheets[list].Cells[row, 3].Formula = "=SUM(" + vratPismeno(4).ToString() + (radekZacatekZBV + 1).ToString() + ":" + vratPismeno(4).ToString() + row.ToString() + ")";
                                    wb.Worksheets[list].Cells[row, 4].SetStyle(stData);
                                    wb.Worksheets[list].Cells[row, 4].Formula = "=SUM(" + vratPismeno(5).ToString() + (radekZacatekZBV + 1).ToString() + ":" + vratPismeno(5).ToString() + row.ToString() + ")";
                                    wb.Worksheets[list].Cells[row, 5].SetStyle(stData);
                                    wb.Worksheets[list].Cells[row, 5].Formula = "=SUM(" + vratPismeno(6).ToString() + (radekZacatekZBV + 1).ToString() + ":" + vratPismeno(6).ToString() + row.ToString() + ")";
                                    wb.Worksheets[list].Cells[row, 6].SetStyle(stData);
                                    wb.Worksheets[list].Cells[row, 6].Formula = "=SUM(" + vratPismeno(7).ToString() + (radekZacatekZBV + 1).ToString() + ":" + vratPismeno(7).ToString() + row.ToString() + ")";
                                    wb.Worksheets[list].Cells[row, 7].SetStyle(stData);
                                    wb.Worksheets[list].Cells[row, 7].Formula = "=SUM(" + vratPismeno(8).ToString() + (radekZacatekZBV + 1).ToString() + ":" + vratPismeno(8).ToString() + row.ToString() + ")";
                                    wb.Worksheets[list].Cells[row, 8].SetStyle(stData);
                                    wb.Worksheets[list].Cells[row, 8].Formula = "=SUM(" + vratPismeno(9).ToString() + (radekZacatekZBV + 1).ToString() + ":" + vratPismeno(9).ToString() + row.ToString() + ")";
                                    stData.Font.IsBold = false;

                                    // Subtotal rows go into poleZBV rather than poleObj, so object
                                    // totals and addendum totals end up in separate footer rows.
                                    poleZBV.Add(row);
                                    row++;
                                }
                            }

                            // Resetting the fill here, after every object, keeps the next object
                            // row white even when no addendum was written.
                            stData.ForegroundColor = bila;
                            stNazev.ForegroundColor = bila;
                        }

                        stData.Font.IsBold = true;

                        // The index is recorded before this row is written. The grand total reads
                        // the investor sum at that row and, under cerpani_dodatku, the addendum
                        // sum one row below it.
                        poleInvestSum.Add(row);

                        wb.Worksheets[list].Cells[row, 2].SetStyle(stData);
                        // The caption of this first footer row depends on cerpani_dodatku: it
                        // names the object sum when addenda are listed separately, and otherwise
                        // uses the ZBV investor caption.
                        if (bCerpani_dodatku)
                        {
                            wb.Worksheets[list].Cells[row, 2].PutValue(StringResource.GetString("strRekapCerpStavbaBezDPHSoucetSODInvestor"));
                        }
                        else
                        {
                            wb.Worksheets[list].Cells[row, 2].PutValue(StringResource.GetString("strRekapCerpStavbaBezDPHSoucetZBVInvestor"));
                        }
                        wb.Worksheets[list].Cells[row, 3].SetStyle(stData);
                        wb.Worksheets[list].Cells[row, 4].SetStyle(stData);
                        wb.Worksheets[list].Cells[row, 5].SetStyle(stData);
                        wb.Worksheets[list].Cells[row, 6].SetStyle(stData);
                        wb.Worksheets[list].Cells[row, 7].SetStyle(stData);
                        wb.Worksheets[list].Cells[row, 8].SetStyle(stData);
                        // Each formula starts as "=0" and gets "+reference" appended per recorded
                        // row. For example, poleObj [8, 12] gives "=0+<col>9+<col>13". An empty
                        // list leaves the sum at 0 rather than producing an invalid formula.
                        wb.Worksheets[list].Cells[row, 3].Formula = "=0";
                        wb.Worksheets[list].Cells[row, 4].Formula = "=0";
                        wb.Worksheets[list].Cells[row, 5].Formula = "=0";
                        wb.Worksheets[list].Cells[row, 6].Formula = "=0";
                        wb.Worksheets[list].Cells[row, 7].Formula = "=0";
                        wb.Worksheets[list].Cells[row, 8].Formula = "=0";

                        foreach (int r in poleObj)
                        {
                            wb.Worksheets[list].Cells[row, 3].Formula = wb.Worksheets[list].Cells[row, 3].Formula + "+" + vratPismeno(4).ToString() + (r + 1).ToString();
                            wb.Worksheets[list].Cells[row, 4].Formula = wb.Worksheets[list].Cells[row, 4].Formula + "+" + vratPismeno(5).ToString() + (r + 1).ToString();
                            wb.Worksheets[list].Cells[row, 5].Formula = wb.Worksheets[list].Cells[row, 5].Formula + "+" + vratPismeno(6).ToString() + (r + 1).ToString();
                            wb.Worksheets[list].Cells[row, 6].Formula = wb.Worksheets[list].Cells[row, 6].Formula + "+" + vratPismeno(7).ToString() + (r + 1).ToString();
                            wb.Worksheets[list].Cells[row, 7].Formula = wb.Worksheets[list].Cells[row, 7].Formula + "+" + vratPismeno(8).ToString() + (r + 1).ToString();
                            wb.Worksheets[list].Cells[row, 8].Formula = wb.Worksheets[list].Cells[row, 8].Formula + "+" + vratPismeno(9).ToString() + (r + 1).ToString();
                        }

                        // The addendum subtotal sum is written on the row directly below the
                        // object sum. The grand total's r + 2 references depend on that fixed
                        // position.
                        if (bCerpani_dodatku)
                        {
                            row++;

                            wb.Worksheets[list].Cells[row, 2].SetStyle(stData);
                            wb.Worksheets[list].Cells[row, 2].PutValue(StringResource.GetString("strRekapCerpStavbaBezDPHSoucetZBVInvestor"));
                            wb.Worksheets[list].Cells[row, 3].SetStyle(stData);
                            wb.Worksheets[list].Cells[row, 4].SetStyle(stData);
                            wb.Worksheets[list].Cells[row, 5].SetStyle(stData);
                            wb.Worksheets[list].Cells[row, 6].SetStyle(stData);
                            wb.Worksheets[list].Cells[row, 7].SetStyle(stData);
                            wb.Worksheets[list].Cells[row, 8].SetStyle(stData);
                            wb.Worksheets[list].Cells[row, 3].Formula = "=0";
                            wb.Worksheets[list].Cells[row, 4].Formula = "=0";
                            wb.Worksheets[list].Cells[row, 5].Formula = "=0";
                            wb.Worksheets[list].Cells[row, 6].Formula = "=0";
                            wb.Worksheets[list].Cells[row, 7].Formula = "=0";
                            wb.Worksheets[list].Cells[row, 8].Formula = "=0";

                            foreach (int r in poleZBV)
                            {
                                wb.Worksheets[list].Cells[row, 3].Formula = wb.Worksheets[list].Cells[row, 3].Formula + "+" + vratPismeno(4).ToString() + (r + 1).ToString();
                                wb.Worksheets[list].Cells[row, 4].Formula = wb.Worksheets[list].Cells[row, 4].Formula + "+" + vratPismeno(5).ToString() + (r + 1).ToString();
                                wb.Worksheets[list].Cells[row, 5].Formula = wb.Worksheets[list].Cells[row, 5].Formula + "+" + vratPismeno(6).ToString() + (r + 1).ToString();
                                wb.Worksheets[list].Cells[row, 6].Formula = wb.Worksheets[list].Cells[row, 6].Formula + "+" + vratPismeno(7).ToString() + (r + 1).ToString();
                                wb.Worksheets[list].Cells[row, 7].Formula = wb.Worksheets[list].Cells[row, 7].Formula + "+" + vratPismeno(8).ToString() + (r + 1).ToString();
                                wb.Worksheets[list].Cells[row, 8].Formula = wb.Worksheets[list].Cells[row, 8].Formula + "+" + vratPismeno(9).ToString() + (r + 1).ToString();
                            }
                        }

                        // row moves past the footer, so on the last sheet the grand totals start
                        // right after it. list then moves to the next sheet index.
                        row++;

                        list++;
                    }
                    // After the loop, list is one past the last sheet, so it is stepped back to
                    // write the grand totals there. If Objekty_a_ZP had no rows, no sheet was set
                    // up, and the totals go to row 0 of sheet 0 and sum to 0.
                    if (list != 0)
                    {
                        list--;
                    }

                    // Grand total row on the last sheet. It is captioned as the object-sum total
                    // when cerpani_dodatku is set, and otherwise as the overall total.
                    stData.Font.IsBold = true;
                    wb.Worksheets[list].Cells[row, 2].SetStyle(stData);
                    if (bCerpani_dodatku)
                    {
                        wb.Worksheets[list].Cells[row, 2].PutValue(StringResource.GetString("strRekapCerpStavbaBezDPHSoucetSOD"));
                    }
                    else
                    {
                        wb.Worksheets[list].Cells[row, 2].PutValue(StringResource.GetString("strRekapCerpStavbaBezDPHSoucetZaSestavu"));
                    }
                    wb.Worksheets[list].Cells[row, 3].SetStyle(stData);
                    wb.Worksheets[list].Cells[row, 4].SetStyle(stData);
                    wb.Worksheets[list].Cells[row, 5].SetStyle(stData);
                    wb.Worksheets[list].Cells[row, 6].SetStyle(stData);
                    wb.Worksheets[list].Cells[row, 7].SetStyle(stData);
                    wb.Worksheets[list].Cells[row, 8].SetStyle(stData);
                    wb.Worksheets[list].Cells[row, 3].Formula = "=0";
                    wb.Worksheets[list].Cells[row, 4].Formula = "=0";
                    wb.Worksheets[list].Cells[row, 5].Formula = "=0";
                    wb.Worksheets[list].Cells[row, 6].Formula = "=0";
                    wb.Worksheets[list].Cells[row, 7].Formula = "=0";
                    wb.Worksheets[list].Cells[row, 8].Formula = "=0";

                    // index_nazev is reused as a sheet index from 0. Each loop pass appended one
                    // entry to poleInvestSum and set up one sheet, so entry i and Worksheets[i]
                    // belong to the same investor.
                    index_nazev = 0;
                    foreach (int r in poleInvestSum)
                    {
                        // Builds "+'SheetName'!<col>N" for each sheet's investor sum. N is r + 1,
                        // the 1-based row of that sum.
                        string odkazListu = "'" + wb.Worksheets[index_nazev].Name.Replace("'", "''") + "'!";
                        wb.Worksheets[list].Cells[row, 3].Formula = wb.Worksheets[list].Cells[row, 3].Formula + "+" + odkazListu + vratPismeno(4).ToString() + (r + 1).ToString();
                        wb.Worksheets[list].Cells[row, 4].Formula = wb.Worksheets[list].Cells[row, 4].Formula + "+" + odkazListu + vratPismeno(5).ToString() + (r + 1).ToString();
                        wb.Worksheets[list].Cells[row, 5].Formula = wb.Worksheets[list].Cells[row, 5].Formula + "+" + odkazListu + vratPismeno(6).ToString() + (r + 1).ToString();
                        wb.Worksheets[list].Cells[row, 6].Formula = wb.Worksheets[list].Cells[row, 6].Formula + "+" + odkazListu + vratPismeno(7).ToString() + (r + 1).ToString();
                        wb.Worksheets[list].Cells[row, 7].Formula = wb.Worksheets[list].Cells[row, 7].Formula + "+" + odkazListu + vratPismeno(8).ToString() + (r + 1).ToString();
                        wb.Worksheets[list].Cells[row, 8].Formula = wb.Worksheets[list].Cells[row, 8].Formula + "+" + odkazListu + vratPismeno(9).ToString() + (r + 1).ToString();

                        index_nazev++;
                    }

                    // Under cerpani_dodatku two more grand rows follow: the sum of every sheet's
                    // addendum subtotal row, then a row adding that sum to the object total.
                    row++;

                    if (bCerpani_dodatku)
                    {
                        wb.Worksheets[list].Cells[row, 2].SetStyle(stData);
                        wb.Worksheets[list].Cells[row, 2].PutValue(StringResource.GetString("strRekapCerpStavbaBezDPHSoucetZBV"));
                        wb.Worksheets[list].Cells[row, 3].SetStyle(stData);
                        wb.Worksheets[list].Cells[row, 4].SetStyle(stData);
                        wb.Worksheets[list].Cells[row, 5].SetStyle(stData);
                        wb.Worksheets[list].Cells[row, 6].SetStyle(stData);
                        wb.Worksheets[list].Cells[row, 7].SetStyle(stData);
                        wb.Worksheets[list].Cells[row, 8].SetStyle(stData);
                        wb.Worksheets[list].Cells[row, 3].Formula = "=0";
                        wb.Worksheets[list].Cells[row, 4].Formula = "=0";
                        wb.Worksheets[list].Cells[row, 5].Formula = "=0";
                        wb.Worksheets[list].Cells[row, 6].Formula = "=0";
                        wb.Worksheets[list].Cells[row, 7].Formula = "=0";
                        wb.Worksheets[list].Cells[row, 8].Formula = "=0";

                        index_nazev = 0;
                        foreach (int r in poleInvestSum)
                        {
                            // The single quotes are doubled, as Excel sheet references require, so
                            // a sheet named A'B becomes 'A''B'!. r + 2 is the 1-based number of
                            // the row just below each investor sum, which holds that sheet's
                            // addendum subtotal sum.
                            string odkazListuZBV = "'" + wb.Worksheets[index_nazev].Name.Replace("'", "''") + "'!";
                            wb.Worksheets[list].Cells[row, 3].Formula = wb.Worksheets[list].Cells[row, 3].Formula + "+" + odkazListuZBV + vratPismeno(4).ToString() + (r + 2).ToString();
                            wb.Worksheets[list].Cells[row, 4].Formula = wb.Worksheets[list].Cells[row, 4].Formula + "+" + odkazListuZBV + vratPismeno(5).ToString() + (r + 2).ToString();
                            wb.Worksheets[list].Cells[row, 5].Formula = wb.Worksheets[list].Cells[row, 5].Formula + "+" + odkazListuZBV + vratPismeno(6).ToString() + (r + 2).ToString();
                            wb.Worksheets[list].Cells[row, 6].Formula = wb.Worksheets[list].Cells[row, 6].Formula + "+" + odkazListuZBV + vratPismeno(7).ToString() + (r + 2).ToString();
                            wb.Worksheets[list].Cells[row, 7].Formula = wb.Worksheets[list].Cells[row, 7].Formula + "+" + odkazListuZBV + vratPismeno(8).ToString() + (r + 2).ToString();
                            wb.Worksheets[list].Cells[row, 8].Formula = wb.Worksheets[list].Cells[row, 8].Formula + "+" + odkazListuZBV + vratPismeno(9).ToString() + (r + 2).ToString();

                            index_nazev++;
                        }

                        // The last row adds the two grand rows directly above it. With 0-based row
                        // 20, (row - 1) and row give Excel rows 19 and 20, which are the 0-based
                        // rows 18 and 19.
                        row++;

                        wb.Worksheets[list].Cells[row, 2].SetStyle(stData);
                        wb.Worksheets[list].Cells[row, 2].PutValue(StringResource.GetString("strRekapCerpStavbaBezDPHSoucetZaSestavu"));
                        wb.Worksheets[list].Cells[row, 3].SetStyle(stData);
                        wb.Worksheets[list].Cells[row, 3].Formula = "=" + vratPismeno(4).ToString() + (row - 1).ToString() + "+" + vratPismeno(4).ToString() + (row).ToString();
                        wb.Worksheets[list].Cells[row, 4].SetStyle(stData);
                        wb.Worksheets[list].Cells[row, 4].Formula = "=" + vratPismeno(5).ToString() + (row - 1).ToString() + "+" + vratPismeno(5).ToString() + (row).ToString();
                        wb.Worksheets[list].Cells[row, 5].SetStyle(stData);
                        wb.Worksheets[list].Cells[row, 5].Formula = "=" + vratPismeno(6).ToString() + (row - 1).ToString() + "+" + vratPismeno(6).ToString() + (row).ToString();
                        wb.Worksheets[list].Cells[row, 6].SetStyle(stData);
                        wb.Worksheets[list].Cells[row, 6].Formula = "=" + vratPismeno(7).ToString() + (row - 1).ToString() + "+" + vratPismeno(7).ToString() + (row).ToString();
                        wb.Worksheets[list].Cells[row, 7].SetStyle(stData);
                        wb.Worksheets[list].Cells[row, 7].Formula = "=" + vratPismeno(8).ToString() + (row - 1).ToString() + "+" + vratPismeno(8).ToString() + (row).ToString();
                        wb.Worksheets[list].Cells[row, 8].SetStyle(stData);
                        wb.Worksheets[list].Cells[row, 8].Formula = "=" + vratPismeno(9).ToString() + (row - 1).ToString() + "+" + vratPismeno(9).ToString() + (row).ToString();
                    }

                    // Signature captions are placed two rows below the last written row, in
                    // columns 1 and 3, as plain unstyled text.
                    if ((bool)ds.Tables["Parametry"].Rows[0]["Tisknout_podpisy"])
                    {
                        row = row + 2;
                        wb.Worksheets[list].Cells[row, 1].PutValue(StringResource.GetString("strRekapCerpStavbaZaZhotovitele"));
                        wb.Worksheets[list].Cells[row, 3].PutValue(StringResource.GetString("strRekapCerpStavbaZaStavDozor"));
                    }

                    // Bold is switched off only here, once all footer and grand-total rows of this
                    // branch have been written.
                    stData.Font.IsBold = false;
                }
                else
                {
                    // Single-sheet layout. The sheet takes its name from the strRekapitulace
                    // resource; the 31-character trim and the duplicate handling of the investor
                    // branch are not applied.
                    wb.Worksheets[list].Name = StringResource.GetString("strRekapitulace");
                    wb.Worksheets[list].IsGridlinesVisible = false;
                    // The column widths, row heights, logo and firm cell match the investor
                    // branch. Without an investor line, the header row moves up to 0-based row 5.
                    wb.Worksheets[list].Cells.SetColumnWidth(0, 0.5);
                    wb.Worksheets[list].Cells.SetColumnWidth(1, 17);
                    wb.Worksheets[list].Cells.SetColumnWidth(2, 75);
                    wb.Worksheets[list].Cells.SetColumnWidth(3, 20);
                    wb.Worksheets[list].Cells.SetColumnWidth(4, 20);
                    wb.Worksheets[list].Cells.SetColumnWidth(5, 20);
                    wb.Worksheets[list].Cells.SetColumnWidth(6, 20);
                    wb.Worksheets[list].Cells.SetColumnWidth(7, 20);
                    wb.Worksheets[list].Cells.SetColumnWidth(8, 20);

                    wb.Worksheets[list].Cells.SetRowHeight(0, 13);
                    wb.Worksheets[list].Cells.SetRowHeight(1, 20);
                    wb.Worksheets[list].Cells.SetRowHeight(2, 6);
                    wb.Worksheets[list].Cells.SetRowHeight(3, 14);
                    wb.Worksheets[list].Cells.SetRowHeight(4, 6);

                    wb.Worksheets[list].Pictures.Add(0, 0, logoASPE);
                    wb.Worksheets[list].Pictures[0].Height = 20;
                    wb.Worksheets[list].Pictures[0].Width = 20;

                    wb.Worksheets[list].Cells[0, 1].PutValue("   Aspe");
                    wb.Worksheets[list].Cells[0, 2].PutValue(StringResource.GetString("strFirma") + (ds.Tables["Firma"].Rows[0]["nazev"] == null || ds.Tables["Firma"].Rows[0]["nazev"] == System.DBNull.Value ? "" : ds.Tables["Firma"].Rows[0]["nazev"].ToString().Trim()));
                    row++;
                    // Same period text and title selection as in the investor branch.
                    nazevListu = ds.Tables["Parametry"].Rows[0]["Mesic"].ToString().Trim() + "/" + ds.Tables["Parametry"].Rows[0]["Rok"].ToString().Trim() + " - " + ds.Tables["Parametry"].Rows[0]["Mesic_do"].ToString().Trim() + "/" + ds.Tables["Parametry"].Rows[0]["Rok_do"].ToString().Trim();
                    wb.Worksheets[list].Cells[row, 1].SetStyle(st1);

                    if ((bool)ds.Tables["Parametry"].Rows[0]["tisk_s_DPH"])
                    {
                        wb.Worksheets[list].Cells[row, 1].PutValue(StringResource.GetString("strRekapCerpStavbaSDPHZaObdobi") + nazevListu);
                    }
                    else
                    {
                        wb.Worksheets[list].Cells[row, 1].PutValue(StringResource.GetString("strRekapCerpStavbaBezDPHZaObdobi") + nazevListu);
                    }

                    wb.Worksheets[list].Cells.Merge(row, 1, 1, 8, false);
                    row = row + 2;

                    wb.Worksheets[list].Cells[row, 1].SetStyle(st2);
                    wb.Worksheets[list].Cells[row, 1].PutValue(StringResource.GetString("strStavba"));
                    // The construction line is built exactly as in the investor branch, with the
                    // same " " start and " - " separator.
                    strZnacka = " ";
                    if (ds.Tables["Zakazka"].Rows[0]["znacka"] != null && ds.Tables["Zakazka"].Rows[0]["znacka"] != System.DBNull.Value)
                    {
                        if (ds.Tables["Zakazka"].Rows[0]["znacka"].ToString().Length != 0)
                        {
                            strZnacka = ds.Tables["Zakazka"].Rows[0]["znacka"].ToString().Trim();
                        }
                    }
                    if (ds.Tables["Zakazka"].Rows[0]["nazev"] != null && ds.Tables["Zakazka"].Rows[0]["nazev"] != System.DBNull.Value)
                    {
                        if (ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Length != 0)
                        {
                            strZnacka = strZnacka + " - " + ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Trim();
                        }
                    }
                    st2.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
                    wb.Worksheets[list].Cells[row, 2].SetStyle(st2);
                    wb.Worksheets[list].Cells[row, 2].PutValue(strZnacka);
                    st2.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                    row = row + 2;

                    // Header captions match the investor branch. Here they sit at 0-based row 5,
                    // since no investor line precedes them.
                    wb.Worksheets[list].Cells[row, 1].SetStyle(stBorder);
                    wb.Worksheets[list].Cells[row, 1].PutValue(StringResource.GetString("strRekapCerpStavbaBezDPHCisloObj"));
                    wb.Worksheets[list].Cells[row, 2].SetStyle(stBorder);
                    wb.Worksheets[list].Cells[row, 2].PutValue(StringResource.GetString("strRekapCerpStavbaBezDPHNazevObj"));
                    wb.Worksheets[list].Cells[row, 3].SetStyle(stBorder);
                    wb.Worksheets[list].Cells[row, 3].PutValue(StringResource.GetString("strRekapCerpStavbaBezDPHCenaObj"));
                    wb.Worksheets[list].Cells[row, 4].SetStyle(stBorder);
                    wb.Worksheets[list].Cells[row, 4].PutValue(StringResource.GetString("strRekapCerpStavbaBezDPHCerpDoKoncePredchObdobi"));
                    wb.Worksheets[list].Cells[row, 5].SetStyle(stBorder);
                    wb.Worksheets[list].Cells[row, 5].PutValue(StringResource.GetString("strRekapCerpStavbaBezDPHCerpZaObdobi"));
                    wb.Worksheets[list].Cells[row, 6].SetStyle(stBorder);
                    wb.Worksheets[list].Cells[row, 6].PutValue(StringResource.GetString("strRekapCerpStavbaBezDPHCerpCelkem"));
                    wb.Worksheets[list].Cells[row, 7].SetStyle(stBorder);
                    wb.Worksheets[list].Cells[row, 7].PutValue(StringResource.GetString("strRekapCerpStavbaBezDPHCerpPoValor"));
                    wb.Worksheets[list].Cells[row, 8].SetStyle(stBorder);
                    wb.Worksheets[list].Cells[row, 8].PutValue(StringResource.GetString("strRekapCerpStavbaBezDPHCerpZbyva"));
                    wb.Worksheets[list].AutoFitRow(row);
                    // A7 is the first cell below the header at 0-based row 5 (Excel row 6), so the
                    // title, construction line and headers stay in view while scrolling.
                    wb.Worksheets[list].FreezePanes("A7", 8, 1);
                    row++;

                    // Every Objekty_a_ZP row is listed on this one sheet, with no investor filter.
                    // The column sources, zero defaults and rounding rule are the same as in the
                    // investor branch.
                    foreach (System.Data.DataRow dr in ds.Tables["Objekty_a_ZP"].Rows)
                    {
                        stData.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        strFltName = "ZNACKA_objektu";
                        if (dr[strFltName] != null && dr[strFltName] != System.DBNull.Value)
                        {
                            if (dr[strFltName].ToString().Length != 0)
                            {
                                wb.Worksheets[list].Cells[row, 1].SetStyle(stData);
                                wb.Worksheets[list].Cells[row, 1].PutValue(dr[strFltName].ToString().Trim());
                            }
                        }
                        strFltName = "NAZEV_objektu";
                        if (dr[strFltName] != null && dr[strFltName] != System.DBNull.Value)
                        {
                            if (dr[strFltName].ToString().Length != 0)
                            {
                                wb.Worksheets[list].Cells[row, 2].SetStyle(stNazev);
                                wb.Worksheets[list].Cells[row, 2].PutValue(dr[strFltName].ToString().Trim());
                                wb.Worksheets[list].AutoFitRow(row);
                            }
                        }

                        stData.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                        if (bCerpani_dodatku)
                        {
                            if ((bool)ds.Tables["Parametry"].Rows[0]["tisk_s_DPH"])
                            {
                                strFltName = "OS_oc_puv_dph";
                            }
                            else
                            {
                                strFltName = "OS_oc_puv";
                            }
                        }
                        else
                        {
                            if ((bool)ds.Tables["Parametry"].Rows[0]["tisk_s_DPH"])
                            {
                                strFltName = "OS_oc_dph";
                            }
                            else
                            {
                                strFltName = "OS_oc";
                            }
                        }
                        wb.Worksheets[list].Cells[row, 3].SetStyle(stData);
                        if (dr[strFltName] != null && dr[strFltName] != System.DBNull.Value)
                        {
                            if (dr[strFltName].ToString().Length != 0)
                            {
                                if (ds.Tables["Parametry"].Rows[0]["Zaokrouhlit"].ToString().Trim() == "true")
                                {
                                    wb.Worksheets[list].Cells[row, 3].PutValue(Math.Round(System.Convert.ToDecimal(dr[strFltName]), 0));
                                }
                                else
                                {
                                    wb.Worksheets[list].Cells[row, 3].PutValue(System.Convert.ToDecimal(dr[strFltName]));
                                }
                            }
                            else
                            {
                                wb.Worksheets[list].Cells[row, 3].PutValue(0);
                            }
                        }
                        else
                        {
                            wb.Worksheets[list].Cells[row, 3].PutValue(0);
                        }

                        stData.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                        if ((bool)ds.Tables["Parametry"].Rows[0]["tisk_s_DPH"])
                        {
                            if ((bool)ds.Tables["Parametry"].Rows[0]["TiskProvedeno"])
                            {
                                strFltName = "po_celkova_cena_provedeno";
                            }
                            else
                            {
                                strFltName = "po_celkova_cena";
                            }
                        }
                        else
                        {
                            if ((bool)ds.Tables["Parametry"].Rows[0]["TiskProvedeno"])
                            {
                                strFltName = "po_zaklad_provedeno";
                            }
                            else
                            {
                                strFltName = "po_zaklad";
                            }
                        }
                        wb.Worksheets[list].Cells[row, 4].SetStyle(stData);
                        if (dr[strFltName] != null && dr[strFltName] != System.DBNull.Value)
                        {
                            if (dr[strFltName].ToString().Length != 0)
                            {
                                if (ds.Tables["Parametry"].Rows[0]["Zaokrouhlit"].ToString().Trim() == "true")
                                {
                                    wb.Worksheets[list].Cells[row, 4].PutValue(Math.Round(System.Convert.ToDecimal(dr[strFltName]), 0));
                                }
                                else
                                {
                                    wb.Worksheets[list].Cells[row, 4].PutValue(System.Convert.ToDecimal(dr[strFltName]));
                                }
                            }
                            else
                            {
                                wb.Worksheets[list].Cells[row, 4].PutValue(0);
                            }
                        }
                        else
                        {
                            wb.Worksheets[list].Cells[row, 4].PutValue(0);
                        }

                        stData.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                        if ((bool)ds.Tables["Parametry"].Rows[0]["tisk_s_DPH"])
                        {
                            if ((bool)ds.Tables["Parametry"].Rows[0]["TiskProvedeno"])
                            {
                                strFltName = "oo_celkova_cena_provedeno";
                            }
                            else
                            {
                                strFltName = "oo_celkova_cena";
                            }
                        }
                        else
                        {
                            if ((bool)ds.Tables["Parametry"].Rows[0]["TiskProvedeno"])
                            {
                                strFltName = "oo_zaklad_provedeno";
                            }
                            else
                            {
                                strFltName = "oo_zaklad";
                            }
                        }
                        wb.Worksheets[list].Cells[row, 5].SetStyle(stData);
                        if (dr[strFltName] != null && dr[strFltName] != System.DBNull.Value)
                        {
                            if (dr[strFltName].ToString().Length != 0)
                            {
                                if (ds.Tables["Parametry"].Rows[0]["Zaokrouhlit"].ToString().Trim() == "true")
                                {
                                    wb.Worksheets[list].Cells[row, 5].PutValue(Math.Round(System.Convert.ToDecimal(dr[strFltName]), 0));
                                }
                                else
                                {
                                    wb.Worksheets[list].Cells[row, 5].PutValue(System.Convert.ToDecimal(dr[strFltName]));
                                }
                            }
                            else
                            {
                                wb.Worksheets[list].Cells[row, 5].PutValue(0);
                            }
                        }
                        else
                        {
                            wb.Worksheets[list].Cells[row, 5].PutValue(0);
                        }

                        wb.Worksheets[list].Cells[row, 6].SetStyle(stData);
                        // Same per-row total formula as in the investor branch: the two columns
                        // just written on this row, rounded to 2 decimals.
                        wb.Worksheets[list].Cells[row, 6].Formula = "=ROUND(" + vratPismeno(5).ToString() + (row + 1).ToString() + "+" + vratPismeno(6).ToString() + (row + 1).ToString() + ",2)";

                        stData.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                        // Column 7 follows the investor branch: the provedeno base fields with
                        // TiskProvedeno set, otherwise the valorised base fields, with missing
                        // parts counted as 0.
                        if ((bool)ds.Tables["Parametry"].Rows[0]["TiskProvedeno"])
                        {
                            dPuv = 0;

                            strFltName = "oo_zaklad_provedeno";
                            if (dr[strFltName] != null && dr[strFltName] != System.DBNull.Value)
                            {
                                if (dr[strFltName].ToString().Length != 0)
                                {
                                    if (ds.Tables["Parametry"].Rows[0]["Zaokrouhlit"].ToString().Trim() == "true")
                                    {
                                        dPuv = dPuv + Math.Round(System.Convert.ToDecimal(dr[strFltName]), 0);
                                    }
                                    else
                                    {
                                        dPuv = dPuv + System.Convert.ToDecimal(dr[strFltName]);
                                    }
                                }
                            }

                            strFltName = "po_zaklad_provedeno";
                            if (dr[strFltName] != null && dr[strFltName] != System.DBNull.Value)
                            {
                                if (dr[strFltName].ToString().Length != 0)
                                {
                                    if (ds.Tables["Parametry"].Rows[0]["Zaokrouhlit"].ToString().Trim() == "true")
                                    {
                                        dPuv = dPuv + Math.Round(System.Convert.ToDecimal(dr[strFltName]), 0);
                                    }
                                    else
                                    {
                                        dPuv = dPuv + System.Convert.ToDecimal(dr[strFltName]);
                                    }
                                }
                            }

                            wb.Worksheets[list].Cells[row, 7].SetStyle(stData);
                            wb.Worksheets[list].Cells[row, 7].PutValue(dPuv);
                        }
                        else
                        {
                            strFltName = "po_zaklad_s_valorizaci";
                            if (dr[strFltName] != null && dr[strFltName] != System.DBNull.Value)
                            {
                                if (dr[strFltName].ToString().Length != 0)
                                {
                                    if (ds.Tables["Parametry"].Rows[0]["Zaokrouhlit"].ToString().Trim() == "true")
                                    {
                                        dPuv = Math.Round(System.Convert.ToDecimal(dr[strFltName]), 0);
                                    }
                                    else
                                    {
                                        dPuv = System.Convert.ToDecimal(dr[strFltName]);
                                    }
                                }
                                else
                                {
                                    dPuv = 0;
                                }
                            }
                            else
                            {
                                dPuv = 0;
                            }

                            strFltName = "oo_zaklad_s_valorizaci";
                            wb.Worksheets[list].Cells[row, 7].SetStyle(stData);
                            if (dr[strFltName] != null && dr[strFltName] != System.DBNull.Value)
                            {
                                if (dr[strFltName].ToString().Length != 0)
                                {
                                    if (ds.Tables["Parametry"].Rows[0]["Zaokrouhlit"].ToString().Trim() == "true")
                                    {
                                        wb.Worksheets[list].Cells[row, 7].PutValue(Math.Round(System.Convert.ToDecimal(dr[strFltName]), 0) + dPuv);
                                    }
                                    else
                                    {
                                        wb.Worksheets[list].Cells[row, 7].PutValue(System.Convert.ToDecimal(dr[strFltName]) + dPuv);
                                    }
                                }
                                else
                                {
                                    wb.Worksheets[list].Cells[row, 7].PutValue(0 + dPuv);
                                }
                            }
                            else
                            {
                                wb.Worksheets[list].Cells[row, 7].PutValue(0 + dPuv);
                            }
                        }

                        wb.Worksheets[list].Cells[row, 8].SetStyle(stData);
                        // Remainder formula. The object's row index is kept in poleObj for the
                        // footer sum.
                        wb.Worksheets[list].Cells[row, 8].Formula = "=ROUND(" + vratPismeno(4).ToString() + (row + 1).ToString() + "-" + vratPismeno(7).ToString() + (row + 1).ToString() + ",2)";
                        poleObj.Add(row);
                        row++;

                        // Unlike the investor branch, the fill is chosen even when cerpani_dodatku
                        // is off. The reset after the object means no row is affected unless
                        // addenda were written.
                        if ((bool)ds.Tables["Parametry"].Rows[0]["Barevne_zvyraznit"])
                        {
                            stData.ForegroundColor = zluta;
                            stNazev.ForegroundColor = zluta;
                        }
                        else
                        {
                            stData.ForegroundColor = sedomodra;
                            stNazev.ForegroundColor = sedomodra;
                        }

                        radekZacatekZBV = row;

                        // The addendum block only runs with cerpani_dodatku.
                        if (bCerpani_dodatku)
                        {
                            // Addenda are matched on the object code alone, since this branch does
                            // not split by investor.
                            foreach (System.Data.DataRow drDodatku in ds.Tables["Dodatky_a_ZP"].Select("kod_objektu = " + (int)dr["kod_objektu"]))
                            {
                                // The addendum code and name cells use the same rules and fill as
                                // in the investor branch.
                                stData.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                                strFltName = "znacka";
                                if (drDodatku[strFltName] != null && drDodatku[strFltName] != System.DBNull.Value)
                                {
                                    if (drDodatku[strFltName].ToString().Length != 0)
                                    {
                                        wb.Worksheets[list].Cells[row, 1].SetStyle(stData);
                                        wb.Worksheets[list].Cells[row, 1].PutValue(drDodatku[strFltName].ToString().Trim());
                                    }
                                }
                                strFltName = "nazev";
                                if (drDodatku[strFltName] != null && drDodatku[strFltName] != System.DBNull.Value)
                                {
                                    if (drDodatku[strFltName].ToString().Length != 0)
                                    {
                                        wb.Worksheets[list].Cells[row, 2].SetStyle(stNazev);
                                        wb.Worksheets[list].Cells[row, 2].PutValue(drDodatku[strFltName].ToString().Trim());
                                        wb.Worksheets[list].AutoFitRow(row);
                                    }
                                }

                                // Addendum price from cena_fakt or cena_fakt_s_dph, then the po_
                                // and oo_ columns with the same choices as for objects.
                                stData.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                                if ((bool)ds.Tables["Parametry"].Rows[0]["tisk_s_DPH"])
                                {
                                    strFltName = "cena_fakt_s_dph";
                                }
                                else
                                {
                                    strFltName = "cena_fakt";
                                }
                                wb.Worksheets[list].Cells[row, 3].SetStyle(stData);
                                if (drDodatku[strFltName] != null && drDodatku[strFltName] != System.DBNull.Value)
                                {
                                    if (drDodatku[strFltName].ToString().Length != 0)
                                    {
                                        if (ds.Tables["Parametry"].Rows[0]["Zaokrouhlit"].ToString().Trim() == "true")
                                        {
                                            wb.Worksheets[list].Cells[row, 3].PutValue(Math.Round(System.Convert.ToDecimal(drDodatku[strFltName]), 0));
                                        }
                                        else
                                        {
                                            wb.Worksheets[list].Cells[row, 3].PutValue(System.Convert.ToDecimal(drDodatku[strFltName]));
                                        }
                                    }
                                    else
                                    {
                                        wb.Worksheets[list].Cells[row, 3].PutValue(0);
                                    }
                                }
                                else
                                {
                                    wb.Worksheets[list].Cells[row, 3].PutValue(0);
                                }

                                stData.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                                if ((bool)ds.Tables["Parametry"].Rows[0]["tisk_s_DPH"])
                                {
                                    if ((bool)ds.Tables["Parametry"].Rows[0]["TiskProvedeno"])
                                    {
                                        strFltName = "po_celkova_cena_provedeno";
                                    }
                                    else
                                    {
                                        strFltName = "po_celkova_cena";
                                    }
                                }
                                else
                                {
                                    if ((bool)ds.Tables["Parametry"].Rows[0]["TiskProvedeno"])
                                    {
                                        strFltName = "po_zaklad_provedeno";
                                    }
                                    else
                                    {
                                        strFltName = "po_zaklad";
                                    }
                                }
                                wb.Worksheets[list].Cells[row, 4].SetStyle(stData);
                                if (drDodatku[strFltName] != null && drDodatku[strFltName] != System.DBNull.Value)
                                {
                                    if (drDodatku[strFltName].ToString().Length != 0)
                                    {
                                        if (ds.Tables["Parametry"].Rows[0]["Zaokrouhlit"].ToString().Trim() == "true")
                                        {
                                            wb.Worksheets[list].Cells[row, 4].PutValue(Math.Round(System.Convert.ToDecimal(drDodatku[strFltName]), 0));
                                        }
                                        else
                                        {
                                            wb.Worksheets[list].Cells[row, 4].PutValue(System.Convert.ToDecimal(drDodatku[strFltName]));
                                        }
                                    }
                                    else
                                    {
                                        wb.Worksheets[list].Cells[row, 4].PutValue(0);
                                    }
                                }
                                else
                                {
                                    wb.Worksheets[list].Cells[row, 4].PutValue(0);
                                }

                                stData.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                                if ((bool)ds.Tables["Parametry"].Rows[0]["tisk_s_DPH"])
                                {
                                    if ((bool)ds.Tables["Parametry"].Rows[0]["TiskProvedeno"])
                                    {
                                        strFltName = "oo_celkova_cena_provedeno";
                                    }
                                    else
                                    {
                                        strFltName = "oo_celkova_cena";
                                    }
                                }
                                else
                                {
                                    if ((bool)ds.Tables["Parametry"].Rows[0]["TiskProvedeno"])
                                    {
                                        strFltName = "oo_zaklad_provedeno";
                                    }
                                    else
                                    {
                                        strFltName = "oo_zaklad";
                                    }
                                }
                                wb.Worksheets[list].Cells[row, 5].SetStyle(stData);
                                if (drDodatku[strFltName] != null && drDodatku[strFltName] != System.DBNull.Value)
                                {
                                    if (drDodatku[strFltName].ToString().Length != 0)
                                    {
                                        if (ds.Tables["Parametry"].Rows[0]["Zaokrouhlit"].ToString().Trim() == "true")
                                        {
                                            wb.Worksheets[list].Cells[row, 5].PutValue(Math.Round(System.Convert.ToDecimal(drDodatku[strFltName]), 0));
                                        }
                                        else
                                        {
                                            wb.Worksheets[list].Cells[row, 5].PutValue(System.Convert.ToDecimal(drDodatku[strFltName]));
                                        }
                                    }
                                    else
                                    {
                                        wb.Worksheets[list].Cells[row, 5].PutValue(0);
                                    }
                                }
                                else
                                {
                                    wb.Worksheets[list].Cells[row, 5].PutValue(0);
                                }

                                // Same per-row total formula as for object rows.
                                wb.Worksheets[list].Cells[row, 6].SetStyle(stData);
                                wb.Worksheets[list].Cells[row, 6].Formula = "=ROUND(" + vratPismeno(5).ToString() + (row + 1).ToString() + "+" + vratPismeno(6).ToString() + (row + 1).ToString() + ",2)";

                                stData.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                                // Column 7 for an addendum row: provedeno base fields or valorised
                                // base fields, with missing parts counted as 0.
                                if ((bool)ds.Tables["Parametry"].Rows[0]["TiskProvedeno"])
                                {
                                    dPuv = 0;

                                    strFltName = "oo_zaklad_provedeno";
                                    if (drDodatku[strFltName] != null && drDodatku[strFltName] != System.DBNull.Value)
                                    {
                                        if (drDodatku[strFltName].ToString().Length != 0)
                                        {
                                            if (ds.Tables["Parametry"].Rows[0]["Zaokrouhlit"].ToString().Trim() == "true")
                                            {
                                                dPuv = dPuv + Math.Round(System.Convert.ToDecimal(drDodatku[strFltName]), 0);
                                            }
                                            else
                                            {
                                                dPuv = dPuv + System.Convert.ToDecimal(drDodatku[strFltName]);
                                            }
                                        }
                                    }

                                    strFltName = "po_zaklad_provedeno";
                                    if (drDodatku[strFltName] != null && drDodatku[strFltName] != System.DBNull.Value)
                                    {
                                        if (drDodatku[strFltName].ToString().Length != 0)
                                        {
                                            if (ds.Tables["Parametry"].Rows[0]["Zaokrouhlit"].ToString().Trim() == "true")
                                            {
                                                dPuv = dPuv + Math.Round(System.Convert.ToDecimal(drDodatku[strFltName]), 0);
                                            }
                                            else
                                            {
                                                dPuv = dPuv + System.Convert.ToDecimal(drDodatku[strFltName]);
                                            }
                                        }
                                    }

                                    wb.Worksheets[list].Cells[row, 7].SetStyle(stData);
                                    wb.Worksheets[list].Cells[row, 7].PutValue(dPuv);
                                }
                                else
                                {
                                    strFltName = "po_zaklad_s_valorizaci";
                                    if (drDodatku[strFltName] != null && drDodatku[strFltName] != System.DBNull.Value)
                                    {
                                        if (drDodatku[strFltName].ToString().Length != 0)
                                        {
                                            if (ds.Tables["Parametry"].Rows[0]["Zaokrouhlit"].ToString().Trim() == "true")
                                            {
                                                dPuv = Math.Round(System.Convert.ToDecimal(drDodatku[strFltName]), 0);
                                            }
                                            else
                                            {
                                                dPuv = System.Convert.ToDecimal(drDodatku[strFltName]);
                                            }
                                        }
                                        else
                                        {
                                            dPuv = 0;
                                        }
                                    }
                                    else
                                    {
                                        dPuv = 0;
                                    }

                                    strFltName = "oo_zaklad_s_valorizaci";
                                    wb.Worksheets[list].Cells[row, 7].SetStyle(stData);
                                    if (drDodatku[strFltName] != null && drDodatku[strFltName] != System.DBNull.Value)
                                    {
                                        if (drDodatku[strFltName].ToString().Length != 0)
                                        {
                                            if (ds.Tables["Parametry"].Rows[0]["Zaokrouhlit"].ToString().Trim() == "true")
                                            {
                                                wb.Worksheets[list].Cells[row, 7].PutValue(Math.Round(System.Convert.ToDecimal(drDodatku[strFltName]), 0) + dPuv);
                                            }
                                            else
                                            {
                                                wb.Worksheets[list].Cells[row, 7].PutValue(System.Convert.ToDecimal(drDodatku[strFltName]) + dPuv);
                                            }
                                        }
                                        else
                                        {
                                            wb.Worksheets[list].Cells[row, 7].PutValue(0 + dPuv);
                                        }
                                    }
                                    else
                                    {
                                        wb.Worksheets[list].Cells[row, 7].PutValue(0 + dPuv);
                                    }
                                }

                                wb.Worksheets[list].Cells[row, 8].SetStyle(stData);
                                // Remainder formula for the addendum row; row then advances past
                                // it.
                                wb.Worksheets[list].Cells[row, 8].Formula = "=ROUND(" + vratPismeno(4).ToString() + (row + 1).ToString() + "-" + vratPismeno(7).ToString() + (row + 1).ToString() + ",2)";

                                row++;
                            }

                            // Grouping and subtotal are written only when at least one addendum
                            // row was added. The SUM ranges run from the block start to the row
                            // just above, as in the investor branch.
                            if (radekZacatekZBV != row)
                            {
                                wb.Worksheets[list].Cells.GroupRows(radekZacatekZBV, row - 1);

                                stData.Font.IsBold = true;
                                wb.Worksheets[list].Cells[row, 1].SetStyle(stData);
                                wb.Worksheets[list].Cells[row, 2].SetStyle(stData);
                                wb.Worksheets[list].Cells[row, 2].PutValue(StringResource.GetString("strRekapCerpStavbaBezDPHZBVCelkem"));
                                wb.Worksheets[list].Cells[row, 3].SetStyle(stData);
                                wb.Worksheets[list].Cells[row, 3].Formula = "=SUM(" + vratPismeno(4).ToString() + (radekZacatekZBV + 1).ToString() + ":" + vratPismeno(4).ToString() + row.ToString() + ")";
                                wb.Worksheets[list].Cells[row, 4].SetStyle(stData);
                                wb.Worksheets[list].Cells[row, 4].Formula = "=SUM(" + vratPismeno(5).ToString() + (radekZacatekZBV + 1).ToString() + ":" + vratPismeno(5).ToString() + row.ToString() + ")";
                                wb.Worksheets[list].Cells[row, 5].SetStyle(stData);
                                wb.Worksheets[list].Cells[row, 5].Formula = "=SUM(" + vratPismeno(6).ToString() + (radekZacatekZBV + 1).ToString() + ":" + vratPismeno(6).ToString() + row.ToString() + ")";
                                wb.Worksheets[list].Cells[row, 6].SetStyle(stData);
                                wb.Worksheets[list].Cells[row, 6].Formula = "=SUM(" + vratPismeno(7).ToString() + (radekZacatekZBV + 1).ToString() + ":" + vratPismeno(7).ToString() + row.ToString() + ")";
                                wb.Worksheets[list].Cells[row, 7].SetStyle(stData);
                                wb.Worksheets[list].Cells[row, 7].Formula = "=SUM(" + vratPismeno(8).ToString() + (radekZacatekZBV + 1).ToString() + ":" + vratPismeno(8).ToString() + row.ToString() + ")";
                                wb.Worksheets[list].Cells[row, 8].SetStyle(stData);
                                wb.Worksheets[list].Cells[row, 8].Formula = "=SUM(" + vratPismeno(9).ToString() + (radekZacatekZBV + 1).ToString() + ":" + vratPismeno(9).ToString() + row.ToString() + ")";
                                stData.Font.IsBold = false;

                                // The subtotal row is recorded so the footer's addendum sum can
                                // add it.
                                poleZBV.Add(row);
                                row++;
                            }
                        }

                        stData.ForegroundColor = bila;
                        stNazev.ForegroundColor = bila;
                    }

                    // First footer row of the single sheet. It adds every object row via poleObj,
                    // starting from "=0".
                    stData.Font.IsBold = true;
                    wb.Worksheets[list].Cells[row, 2].SetStyle(stData);
                    if (bCerpani_dodatku)
                    {
                        wb.Worksheets[list].Cells[row, 2].PutValue(StringResource.GetString("strRekapCerpStavbaBezDPHSoucetSOD"));
                    }
                    else
                    {
                        wb.Worksheets[list].Cells[row, 2].PutValue(StringResource.GetString("strRekapCerpStavbaBezDPHSoucetZaSestavu"));
                    }
                    wb.Worksheets[list].Cells[row, 3].SetStyle(stData);
                    wb.Worksheets[list].Cells[row, 4].SetStyle(stData);
                    wb.Worksheets[list].Cells[row, 5].SetStyle(stData);
                    wb.Worksheets[list].Cells[row, 6].SetStyle(stData);
                    wb.Worksheets[list].Cells[row, 7].SetStyle(stData);
                    wb.Worksheets[list].Cells[row, 8].SetStyle(stData);
                    wb.Worksheets[list].Cells[row, 3].Formula = "=0";
                    wb.Worksheets[list].Cells[row, 4].Formula = "=0";
                    wb.Worksheets[list].Cells[row, 5].Formula = "=0";
                    wb.Worksheets[list].Cells[row, 6].Formula = "=0";
                    wb.Worksheets[list].Cells[row, 7].Formula = "=0";
                    wb.Worksheets[list].Cells[row, 8].Formula = "=0";

                    foreach (int radek in poleObj)
                    {
                        wb.Worksheets[list].Cells[row, 3].Formula = wb.Worksheets[list].Cells[row, 3].Formula + "+" + vratPismeno(4).ToString() + (radek + 1).ToString();
                        wb.Worksheets[list].Cells[row, 4].Formula = wb.Worksheets[list].Cells[row, 4].Formula + "+" + vratPismeno(5).ToString() + (radek + 1).ToString();
                        wb.Worksheets[list].Cells[row, 5].Formula = wb.Worksheets[list].Cells[row, 5].Formula + "+" + vratPismeno(6).ToString() + (radek + 1).ToString();
                        wb.Worksheets[list].Cells[row, 6].Formula = wb.Worksheets[list].Cells[row, 6].Formula + "+" + vratPismeno(7).ToString() + (radek + 1).ToString();
                        wb.Worksheets[list].Cells[row, 7].Formula = wb.Worksheets[list].Cells[row, 7].Formula + "+" + vratPismeno(8).ToString() + (radek + 1).ToString();
                        wb.Worksheets[list].Cells[row, 8].Formula = wb.Worksheets[list].Cells[row, 8].Formula + "+" + vratPismeno(9).ToString() + (radek + 1).ToString();
                    }

                    // Under cerpani_dodatku the addendum subtotal sum follows, then a final row
                    // adding the two rows above it. The arithmetic is the same as in the investor
                    // branch's grand totals.
                    if (bCerpani_dodatku)
                    {
                        row++;

                        wb.Worksheets[list].Cells[row, 2].SetStyle(stData);
                        wb.Worksheets[list].Cells[row, 2].PutValue(StringResource.GetString("strRekapCerpStavbaBezDPHSoucetZBV"));
                        wb.Worksheets[list].Cells[row, 3].SetStyle(stData);
                        wb.Worksheets[list].Cells[row, 4].SetStyle(stData);
                        wb.Worksheets[list].Cells[row, 5].SetStyle(stData);
                        wb.Worksheets[list].Cells[row, 6].SetStyle(stData);
                        wb.Worksheets[list].Cells[row, 7].SetStyle(stData);
                        wb.Worksheets[list].Cells[row, 8].SetStyle(stData);
                        wb.Worksheets[list].Cells[row, 3].Formula = "=0";
                        wb.Worksheets[list].Cells[row, 4].Formula = "=0";
                        wb.Worksheets[list].Cells[row, 5].Formula = "=0";
                        wb.Worksheets[list].Cells[row, 6].Formula = "=0";
                        wb.Worksheets[list].Cells[row, 7].Formula = "=0";
                        wb.Worksheets[list].Cells[row, 8].Formula = "=0";

                        foreach (int radek in poleZBV)
                        {
                            wb.Worksheets[list].Cells[row, 3].Formula = wb.Worksheets[list].Cells[row, 3].Formula + "+" + vratPismeno(4).ToString() + (radek + 1).ToString();
                            wb.Worksheets[list].Cells[row, 4].Formula = wb.Worksheets[list].Cells[row, 4].Formula + "+" + vratPismeno(5).ToString() + (radek + 1).ToString();
                            wb.Worksheets[list].Cells[row, 5].Formula = wb.Worksheets[list].Cells[row, 5].Formula + "+" + vratPismeno(6).ToString() + (radek + 1).ToString();
                            wb.Worksheets[list].Cells[row, 6].Formula = wb.Worksheets[list].Cells[row, 6].Formula + "+" + vratPismeno(7).ToString() + (radek + 1).ToString();
                            wb.Worksheets[list].Cells[row, 7].Formula = wb.Worksheets[list].Cells[row, 7].Formula + "+" + vratPismeno(8).ToString() + (radek + 1).ToString();
                            wb.Worksheets[list].Cells[row, 8].Formula = wb.Worksheets[list].Cells[row, 8].Formula + "+" + vratPismeno(9).ToString() + (radek + 1).ToString();
                        }

                        // This row references the object sum and the addendum sum, which are the
                        // two rows directly above it.
                        row++;
                        wb.Worksheets[list].Cells[row, 2].SetStyle(stData);
                        wb.Worksheets[list].Cells[row, 2].PutValue(StringResource.GetString("strRekapCerpStavbaBezDPHSoucetZaSestavu"));
                        wb.Worksheets[list].Cells[row, 3].SetStyle(stData);
                        wb.Worksheets[list].Cells[row, 3].Formula = "=" + vratPismeno(4).ToString() + (row - 1).ToString() + "+" + vratPismeno(4).ToString() + (row).ToString();
                        wb.Worksheets[list].Cells[row, 4].SetStyle(stData);
                        wb.Worksheets[list].Cells[row, 4].Formula = "=" + vratPismeno(5).ToString() + (row - 1).ToString() + "+" + vratPismeno(5).ToString() + (row).ToString();
                        wb.Worksheets[list].Cells[row, 5].SetStyle(stData);
                        wb.Worksheets[list].Cells[row, 5].Formula = "=" + vratPismeno(6).ToString() + (row - 1).ToString() + "+" + vratPismeno(6).ToString() + (row).ToString();
                        wb.Worksheets[list].Cells[row, 6].SetStyle(stData);
                        wb.Worksheets[list].Cells[row, 6].Formula = "=" + vratPismeno(7).ToString() + (row - 1).ToString() + "+" + vratPismeno(7).ToString() + (row).ToString();
                        wb.Worksheets[list].Cells[row, 7].SetStyle(stData);
                        wb.Worksheets[list].Cells[row, 7].Formula = "=" + vratPismeno(8).ToString() + (row - 1).ToString() + "+" + vratPismeno(8).ToString() + (row).ToString();
                        wb.Worksheets[list].Cells[row, 8].SetStyle(stData);
                        wb.Worksheets[list].Cells[row, 8].Formula = "=" + vratPismeno(9).ToString() + (row - 1).ToString() + "+" + vratPismeno(9).ToString() + (row).ToString();
                    }

                    // Signature captions go two rows below the last written row, as in the
                    // investor branch.
                    if ((bool)ds.Tables["Parametry"].Rows[0]["Tisknout_podpisy"])
                    {
                        row = row + 2;
                        wb.Worksheets[list].Cells[row, 1].PutValue(StringResource.GetString("strRekapCerpStavbaZaZhotovitele"));
                        wb.Worksheets[list].Cells[row, 3].PutValue(StringResource.GetString("strRekapCerpStavbaZaStavDozor"));
                    }

                    stData.Font.IsBold = false;
                }

                // The empty check is the only guard on the path; the file name comes from the
                // dialog unchanged.
                if (soubor != string.Empty)
                {
                    try
                    {
                        // Format follows the dialog filter: 1 gives Excel 97-2003, 2 gives xlsx
                        // and 3 gives ODS. Any other index falls back to Excel 97-2003.
                        switch (filterIndex)
                        {
                            case 1:
                                wb.Save(soubor, new XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
                                break;
                            case 2:
                                wb.Save(soubor, new XlsSaveOptions(Aspose.Cells.SaveFormat.Excel2007Xlsx));
                                break;
                            case 3:
                                wb.Save(soubor, Aspose.Cells.SaveFormat.Ods);
                                break;
                            default:
                                wb.Save(soubor, new XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
                                break;
                        }
                    }
                    catch
                    {
                        // Any exception during saving shows one generic error and returns, so no
                        // attempt is made to open a file that may not have been written.
                        System.Windows.Forms.MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        return;
                    }

                    // Opening is attempted only when saving succeeded. It shows its own error if
                    // the file cannot be opened.
                    try
                    {
                        // The saved path is passed to Process.Start as is, to open the file just
                        // written.
                        System.Diagnostics.Process.Start(soubor);
                    }
                    catch
                    {
                        System.Windows.Forms.MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), "Info", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                }
            }
        }
    }
}
