/*
 * Builds a normalized import sheet out of the loaded source workbook, and records the colours of a
 * source row. NaplnSeznamRadkuPolozka lays out a fixed 20-row grid listing the item data fields.
 * NaplnNovyExcel walks the DtMapaTypuRadku rows of the sheets ticked in dataGridViewSesity. For
 * each row it reads values from gridDesktop1 through per-sheet column-letter maps
 * (pametSloupceObjekt, pametSloupceSD, pametSloupcePolozka, pametStartEndRowColVV) and writes one
 * output row into sheet 0 of gridDesktop2. PP, VV and TS rows produce no row of their own; they
 * append text into the item row written just before them, tracked by predRadek and three
 * first-comment flags. UlozDoPametiObarveniRadku stores one source row's cell colours as a
 * '|'-separated string in DtPuvodniObarveniRadku.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeShared;
using Aspose.Cells;
using Aspose.Cells.GridDesktop;
using ICSharpCode.SharpZipLib.Zip;
namespace AspeClient.modulAspe.ImportRozpoctu
{
    /// <summary>
    /// Dialog pro import dat z Excelu.
    /// </summary>
    public partial class frmUniversalImportExcel : AspeBaseForm
    {
        #region PupilMethods


        /// <summary>
        /// Procedura pro naplnění mapy typu řádků.
        /// </summary>
        private void NaplnSeznamRadkuPolozka()
        {
            //Sloupce
            dataGridViewPolozka.Columns.Add("datSlozka", "datSlozka");
            dataGridViewPolozka.Columns.Add("sloupec", "sloupec");

            // Column 0 takes all width left after the fixed columns and cannot be edited or
            // sorted, so the rows keep the fixed order set below, which the field positions rely
            // on.
            dataGridViewPolozka.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewPolozka.Columns[0].HeaderText = StringResource.GetString("strUIDatovaSlozkaR");
            dataGridViewPolozka.Columns[0].ReadOnly = true;
            dataGridViewPolozka.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;

            // Column 1 has a fixed, non-resizable width and centred text; like column 0 it is
            // read-only and unsortable.
            dataGridViewPolozka.Columns[1].Width = 60;
            dataGridViewPolozka.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewPolozka.Columns[1].HeaderText = StringResource.GetString("strUISloupecR");
            dataGridViewPolozka.Columns[1].ReadOnly = true;
            dataGridViewPolozka.Columns[1].Resizable = DataGridViewTriState.False;
            dataGridViewPolozka.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;

            // A narrow image column is added as the third column, which is why it is configured
            // below through index 2.
            DataGridViewImageColumn imgCol = new DataGridViewImageColumn();
            imgCol.Width = 25;
            dataGridViewPolozka.Columns.Add(imgCol);

            dataGridViewPolozka.Columns[2].Resizable = DataGridViewTriState.False;
            dataGridViewPolozka.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewPolozka.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
            //Radky
            dataGridViewPolozka.Rows.Add();
            // Exactly twenty rows are created, one per field; the label and bitmap assignments
            // below index rows 0 to 19 and would throw if fewer rows existed.
            dataGridViewPolozka.Rows.Add();
            dataGridViewPolozka.Rows.Add();
            dataGridViewPolozka.Rows.Add();
            dataGridViewPolozka.Rows.Add();
            dataGridViewPolozka.Rows.Add();
            dataGridViewPolozka.Rows.Add();
            dataGridViewPolozka.Rows.Add();
            dataGridViewPolozka.Rows.Add();
            dataGridViewPolozka.Rows.Add();
            dataGridViewPolozka.Rows.Add();
            dataGridViewPolozka.Rows.Add();
            dataGridViewPolozka.Rows.Add();
            dataGridViewPolozka.Rows.Add();
            dataGridViewPolozka.Rows.Add();
            dataGridViewPolozka.Rows.Add();
            dataGridViewPolozka.Rows.Add();
            dataGridViewPolozka.Rows.Add();
            dataGridViewPolozka.Rows.Add();
            dataGridViewPolozka.Rows.Add();

            // The label order matches header cells B1 to U1 written by NaplnNovyExcel and the
            // indexes 0 to 19 of the split pametSloupcePolozka string, so row k here describes
            // output column k+1.
            dataGridViewPolozka.Rows[0].Cells[0].Value = StringResource.GetString("strUIPoradoveCislo");
            dataGridViewPolozka.Rows[1].Cells[0].Value = StringResource.GetString("strUIPolozkaR");
            dataGridViewPolozka.Rows[2].Cells[0].Value = StringResource.GetString("strUIVariantaPolozky");
            dataGridViewPolozka.Rows[3].Cells[0].Value = StringResource.GetString("strUIPopisR");
            dataGridViewPolozka.Rows[4].Cells[0].Value = StringResource.GetString("strUIMernaJednotkaR");
            dataGridViewPolozka.Rows[5].Cells[0].Value = StringResource.GetString("strUIMnozstviR");
            dataGridViewPolozka.Rows[6].Cells[0].Value = StringResource.GetString("strUINakladovaCenaR");
            dataGridViewPolozka.Rows[7].Cells[0].Value = StringResource.GetString("strUIProcentoR");
            dataGridViewPolozka.Rows[8].Cells[0].Value = StringResource.GetString("strUIJednotkovaCenaR");
            dataGridViewPolozka.Rows[9].Cells[0].Value = StringResource.GetString("strUIPopisAnglR");
            dataGridViewPolozka.Rows[10].Cells[0].Value = StringResource.GetString("strUIDoplnujiciPopisR");
            dataGridViewPolozka.Rows[11].Cells[0].Value = StringResource.GetString("strUIDoplnujiciPopisAnglR");
            dataGridViewPolozka.Rows[12].Cells[0].Value = StringResource.GetString("strUIJednotkovaHmotnostR");
            dataGridViewPolozka.Rows[13].Cells[0].Value = StringResource.GetString("strUIJednotkovaHmotnost2R");
            dataGridViewPolozka.Rows[14].Cells[0].Value = StringResource.GetString("strUIVyrazR");
            dataGridViewPolozka.Rows[15].Cells[0].Value = StringResource.GetString("strUIVyraz2R");
            dataGridViewPolozka.Rows[16].Cells[0].Value = StringResource.GetString("strUISpecifikaceR");
            dataGridViewPolozka.Rows[17].Cells[0].Value = StringResource.GetString("strUICenovaSoustavaR");
            dataGridViewPolozka.Rows[18].Cells[0].Value = StringResource.GetString("strUIDodavkaR");
            dataGridViewPolozka.Rows[19].Cells[0].Value = StringResource.GetString("strUIMontazR");


            // Each image cell gets its own empty 25x25 bitmap, the same size as the column width,
            // so every row starts with a blank picture rather than the column's null-value image.
            dataGridViewPolozka.Rows[0].Cells[2].Value = new Bitmap(25, 25);
            dataGridViewPolozka.Rows[1].Cells[2].Value = new Bitmap(25, 25);
            dataGridViewPolozka.Rows[2].Cells[2].Value = new Bitmap(25, 25);
            dataGridViewPolozka.Rows[3].Cells[2].Value = new Bitmap(25, 25);
            dataGridViewPolozka.Rows[4].Cells[2].Value = new Bitmap(25, 25);
            dataGridViewPolozka.Rows[5].Cells[2].Value = new Bitmap(25, 25);
            dataGridViewPolozka.Rows[6].Cells[2].Value = new Bitmap(25, 25);
            dataGridViewPolozka.Rows[7].Cells[2].Value = new Bitmap(25, 25);
            dataGridViewPolozka.Rows[8].Cells[2].Value = new Bitmap(25, 25);
            dataGridViewPolozka.Rows[9].Cells[2].Value = new Bitmap(25, 25);
            dataGridViewPolozka.Rows[10].Cells[2].Value = new Bitmap(25, 25);
            dataGridViewPolozka.Rows[11].Cells[2].Value = new Bitmap(25, 25);
            dataGridViewPolozka.Rows[12].Cells[2].Value = new Bitmap(25, 25);
            dataGridViewPolozka.Rows[13].Cells[2].Value = new Bitmap(25, 25);
            dataGridViewPolozka.Rows[14].Cells[2].Value = new Bitmap(25, 25);
            dataGridViewPolozka.Rows[15].Cells[2].Value = new Bitmap(25, 25);
            dataGridViewPolozka.Rows[16].Cells[2].Value = new Bitmap(25, 25);
            dataGridViewPolozka.Rows[17].Cells[2].Value = new Bitmap(25, 25);
            dataGridViewPolozka.Rows[18].Cells[2].Value = new Bitmap(25, 25);
            dataGridViewPolozka.Rows[19].Cells[2].Value = new Bitmap(25, 25);
        }

        /// <summary>
        /// Naplní tabulku pro obsah nově budvaného Excelu.
        /// </summary>
        private void NaplnNovyExcel()
        {
            // While probihaNacitaniExcelu is set the method returns immediately and leaves
            // gridDesktop2 exactly as it was.
            if (probihaNacitaniExcelu)
                return;

            //Nechá překreslit okno
            gridDesktop2.Refresh();

            // The target grid is cleared before the header is written, so every call rebuilds the
            // whole output from scratch instead of appending to an earlier result.
            gridDesktop2.Clear();
            // Row 1 holds fixed field names, one per column A to U; data rows start below it, and
            // column indexes 0 to 20 used later refer to these headers.
            gridDesktop2.Worksheets[0].Cells["A1"].Value = "typ_radku";
            gridDesktop2.Worksheets[0].Cells["B1"].Value = "por_cislo";
            gridDesktop2.Worksheets[0].Cells["C1"].Value = "polozka";
            gridDesktop2.Worksheets[0].Cells["D1"].Value = "var_polozky";
            gridDesktop2.Worksheets[0].Cells["E1"].Value = "popis";
            gridDesktop2.Worksheets[0].Cells["F1"].Value = "mj";
            gridDesktop2.Worksheets[0].Cells["G1"].Value = "mnozstvi";
            gridDesktop2.Worksheets[0].Cells["H1"].Value = "nakl_cena";
            gridDesktop2.Worksheets[0].Cells["I1"].Value = "procento";
            gridDesktop2.Worksheets[0].Cells["J1"].Value = "jedn_cena";
            gridDesktop2.Worksheets[0].Cells["K1"].Value = "popis_anglicky";
            gridDesktop2.Worksheets[0].Cells["L1"].Value = "doplnujici_popis";
            gridDesktop2.Worksheets[0].Cells["M1"].Value = "doplnujici_popis_anglcky";
            gridDesktop2.Worksheets[0].Cells["N1"].Value = "jedn_hmot";
            gridDesktop2.Worksheets[0].Cells["O1"].Value = "jedn_hmot2";
            gridDesktop2.Worksheets[0].Cells["P1"].Value = "vyraz";
            gridDesktop2.Worksheets[0].Cells["Q1"].Value = "vyraz2";
            gridDesktop2.Worksheets[0].Cells["R1"].Value = "specifikace";
            gridDesktop2.Worksheets[0].Cells["S1"].Value = "cenova_soustava";
            gridDesktop2.Worksheets[0].Cells["T1"].Value = "dod";
            gridDesktop2.Worksheets[0].Cells["U1"].Value = "mon";

            // radek is the zero-based index of the next output row, starting at 1 just below the
            // header. predRadek records the kind of the last row written: -1 none, 0 object, 1 SD,
            // 2 P, 3 PN.
            int radek = 1;
            int predRadek = -1;

            // These flags make the first PP, VV or TS text after an item replace the target cell
            // instead of appending to it; P and PN rows set all three back to true.
            bool prvniKomentarPolnozka = false;
            bool prvniKomentarVykaz = false;
            bool prvniKomentarBorovice = false;

            // The first data row is always an "S" row carrying the two text box values in columns
            // C and E, written before any sheet content.
            gridDesktop2.Worksheets[0].Cells[radek, 0].Value = "S";
            gridDesktop2.Worksheets[0].Cells[radek, 2].Value = aspeTextBoxZnackaZak.Text;
            gridDesktop2.Worksheets[0].Cells[radek, 4].Value = aspeTextBoxNazevZak.Text;
            radek++;
            //Vygenerování filtru na tabulku
            int indexListu = 0;
            // The filter keeps mapping rows whose sheet index belongs to a ticked row of
            // dataGridViewSesity; the sheet index is the row position in that grid.
            string sqlText = "";
            foreach (DataGridViewRow row in dataGridViewSesity.Rows)
            {
                // The cast requires every value in the second column of dataGridViewSesity to be a
                // bool.
                if ((bool)row.Cells[1].Value)
                {
                    sqlText += "list = '" + indexListu + "' OR ";
                }
                indexListu++;
            }
            // Removes the trailing " OR " (4 characters). For example, ticks on sheets 0 and 2
            // give "list = '0' OR list = '2'". With nothing ticked the filter stays empty, and
            // DataTable.Select then returns every row.
            if (sqlText != "")
                sqlText = sqlText.Substring(0, sqlText.Length - 4);

            // Sorting by sheet, then by row, makes the output follow source order; the PP, VV and
            // TS append logic depends on each of those rows coming right after its item.
            DataRow[] dr = DtMapaTypuRadku.Select(sqlText, "list ASC, radek ASC");

            foreach (DataRow dro in dr)
            {
                // radekpom is the zero-based source row, used for index-based cell access in the
                // VV range branch.
                int radekpom = Convert.ToInt32(dro["radek"]);
                string radekString;
                // Cell addresses are built A1-style from a column letter and a 1-based row, e.g.
                // source row 4 with column "C" gives "C5".
                radekString = (Convert.ToInt32(dro["radek"]) + 1).ToString();
                string[] objekt;
                string[] polozka;
                string[] sd;
                string[] vv;

                // Any type starting with "O" writes an object row here before the switch; the
                // switch then reaches default, because no case begins with "O".
                if (dro["typ"].ToString().Substring(0, 1) == "O")
                {
                    gridDesktop2.Worksheets[0].Cells[radek, 0].Value = dro["typ"].ToString();

                    // The sheet's object mapping is split on ';' into a code column in [0] and a
                    // name column in [1].
                    objekt = pametSloupceObjekt[Convert.ToInt32(dro["list"])].ToString().Split(';');
                    // When both are mapped to the same column, that one cell is treated as "code -
                    // name" and split at the first '-'.
                    if ((objekt[0] != "") && (objekt[0] == objekt[1]))
                    {
                        if (gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[objekt[0] + radekString].Value != null &&
                            gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[objekt[0] + radekString].Value.ToString().Trim().IndexOf('-') != -1)
                        {
                            // The code is the text before the dash, but it never exceeds 15
                            // characters. For "SO01 - Budova", the dash is at index 5, so the code
                            // is "SO01".
                            if (gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[objekt[0] + radekString].Value.ToString().Trim().IndexOf('-') < 15)
                            {
                                gridDesktop2.Worksheets[0].Cells[radek, 2].Value = gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[objekt[0] + radekString].Value.ToString().Trim().Substring(0, gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[objekt[0] + radekString].Value.ToString().Trim().IndexOf('-')).Trim();
                            }
                            else
                            {
                                gridDesktop2.Worksheets[0].Cells[radek, 2].Value = gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[objekt[0] + radekString].Value.ToString().Trim().Substring(0, 15).Trim();
                            }

                            if (gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[objekt[1] + radekString].Value != null)
                            {
                                // The name is everything after the first dash, trimmed. Because
                                // both indexes point at the same cell, "SO01 - Budova" gives
                                // "Budova".
                                gridDesktop2.Worksheets[0].Cells[radek, 4].Value = gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[objekt[1] + radekString].Value.ToString().Trim().Substring((gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[objekt[0] + radekString].Value.ToString().Trim().IndexOf('-')) + 1, gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[objekt[0] + radekString].Value.ToString().Trim().Length - gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[objekt[0] + radekString].Value.ToString().Trim().IndexOf('-') - 1).Trim();
                            }
                        }
                        else
                        {
                            // Without a dash, the code is the whole trimmed text cut to 15
                            // characters, and the name is the full text.
                            if (gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[objekt[0] + radekString].Value != null)
                            {
                                if (gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[objekt[0] + radekString].Value.ToString().Trim().Length < 15)
                                {
                                    gridDesktop2.Worksheets[0].Cells[radek, 2].Value = gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[objekt[0] + radekString].Value.ToString().Trim();
                                }
                                else
                                {
                                    gridDesktop2.Worksheets[0].Cells[radek, 2].Value = gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[objekt[0] + radekString].Value.ToString().Trim().Substring(0, 15).Trim();
                                }
                            }

                            if (gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[objekt[1] + radekString].Value != null)
                            {
                                gridDesktop2.Worksheets[0].Cells[radek, 4].Value = gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[objekt[1] + radekString].Value.ToString().Trim();
                            }
                        }
                    }
                    else
                    {
                        // With separate or unmapped columns, each part is read on its own. Only
                        // the code is cut to 15 characters, and an unmapped or empty cell leaves
                        // its output column blank.
                        if (objekt[0] != "" && gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[objekt[0] + radekString].Value != null)
                        {
                            if (gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[objekt[0] + radekString].Value.ToString().Trim().Length < 15)
                            {
                                gridDesktop2.Worksheets[0].Cells[radek, 2].Value = gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[objekt[0] + radekString].Value.ToString().Trim();
                            }
                            else
                            {
                                gridDesktop2.Worksheets[0].Cells[radek, 2].Value = gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[objekt[0] + radekString].Value.ToString().Trim().Substring(0, 15).Trim();
                            }
                        }
                        if (objekt[1] != "" && gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[objekt[1] + radekString].Value != null)
                        {
                            gridDesktop2.Worksheets[0].Cells[radek, 4].Value = gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[objekt[1] + radekString].Value.ToString().Trim();
                        }
                    }
                    // predRadek 0 marks an object row, so PP, VV and TS rows that follow it are
                    // ignored until a P or PN row appears.
                    predRadek = 0;
                    radek++;
                }

                // The exact type string picks the handling; each branch that writes a row advances
                // radek by one.
                switch (dro["typ"].ToString())
                {
                    case "SD":
                        {
                            gridDesktop2.Worksheets[0].Cells[radek, 0].Value = "SD";
                            // SD rows follow the same code/name rules as object rows, using the
                            // pametSloupceSD mapping with a 10-character code limit instead of 15.
                            sd = pametSloupceSD[Convert.ToInt32(dro["list"])].ToString().Split(';');
                            if (sd[0] != "" && gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[sd[0] + radekString].Value != null)
                            {
                                gridDesktop2.Worksheets[0].Cells[radek, 2].Value = gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[sd[0] + radekString].Value.ToString().Trim();
                            }
                            if (sd[1] != "" && gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[sd[1] + radekString].Value != null)
                            {
                                gridDesktop2.Worksheets[0].Cells[radek, 4].Value = gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[sd[1] + radekString].Value.ToString().Trim();
                            }
                            // Same-column case: the text is split at the first dash. The code is
                            // cut at the dash or at 10 characters, whichever comes first, and the
                            // name is the text after the dash.
                            if ((sd[0] != "") && (sd[0] == sd[1]))
                            {
                                if (gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[sd[0] + radekString].Value != null &&
                                    gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[sd[0] + radekString].Value.ToString().Trim().IndexOf('-') != -1)
                                {
                                    if (gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[sd[0] + radekString].Value.ToString().Trim().IndexOf('-') < 10)
                                    {
                                        gridDesktop2.Worksheets[0].Cells[radek, 2].Value = gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[sd[0] + radekString].Value.ToString().Trim().Substring(0, gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[sd[0] + radekString].Value.ToString().Trim().IndexOf('-')).Trim();
                                    }
                                    else
                                    {
                                        gridDesktop2.Worksheets[0].Cells[radek, 2].Value = gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[sd[0] + radekString].Value.ToString().Trim().Substring(0, 10).Trim();
                                    }

                                    if (gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[sd[1] + radekString].Value != null)
                                    {
                                        gridDesktop2.Worksheets[0].Cells[radek, 4].Value = gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[sd[1] + radekString].Value.ToString().Trim().Substring((gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[sd[0] + radekString].Value.ToString().Trim().IndexOf('-')) + 1, gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[sd[0] + radekString].Value.ToString().Trim().Length - gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[sd[0] + radekString].Value.ToString().Trim().IndexOf('-') - 1).Trim();
                                    }
                                }
                                else
                                {
                                    if (gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[sd[0] + radekString].Value != null)
                                    {
                                        if (gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[sd[0] + radekString].Value.ToString().Trim().Length < 10)
                                        {
                                            gridDesktop2.Worksheets[0].Cells[radek, 2].Value = gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[sd[0] + radekString].Value.ToString().Trim();
                                        }
                                        else
                                        {
                                            gridDesktop2.Worksheets[0].Cells[radek, 2].Value = gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[sd[0] + radekString].Value.ToString().Trim().Substring(0, 10).Trim();
                                        }
                                    }

                                    if (gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[sd[1] + radekString].Value != null)
                                    {
                                        gridDesktop2.Worksheets[0].Cells[radek, 4].Value = gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[sd[1] + radekString].Value.ToString().Trim();
                                    }
                                }
                            }
                            else
                            {
                                if (sd[0] != "" && gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[sd[0] + radekString].Value != null)
                                {
                                    if (gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[sd[0] + radekString].Value.ToString().Trim().Length < 10)
                                    {
                                        gridDesktop2.Worksheets[0].Cells[radek, 2].Value = gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[sd[0] + radekString].Value.ToString().Trim();
                                    }
                                    else
                                    {
                                        gridDesktop2.Worksheets[0].Cells[radek, 2].Value = gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[sd[0] + radekString].Value.ToString().Trim().Substring(0, 10).Trim();
                                    }
                                }
                                if (sd[1] != "" && gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[sd[1] + radekString].Value != null)
                                {
                                    gridDesktop2.Worksheets[0].Cells[radek, 4].Value = gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[sd[1] + radekString].Value.ToString().Trim();
                                }
                            }
                            // predRadek 1 marks an SD row, so later PP, VV and TS rows are not
                            // attached to it.
                            predRadek = 1;
                            radek++;
                        }
                        break;
                    case "P":
                        {
                            gridDesktop2.Worksheets[0].Cells[radek, 0].Value = "P";

                            // A new item resets all three flags, so its first PP, VV and TS text
                            // starts a fresh cell value.
                            prvniKomentarPolnozka = prvniKomentarBorovice = prvniKomentarVykaz = true;
                            polozka = pametSloupcePolozka[Convert.ToInt32(dro["list"])].ToString().Split(';');
                            // Index i of the split item mapping is the source column letter for
                            // output column i+1, covering B (i=0) to U (i=19).
                            for (int i = 0; i < 20; i++)
                            {
                                // Indexes 10, 14 and 16 are skipped when the same sheet contains
                                // any PP, VV or TS rows respectively, because those rows fill
                                // output columns L, P and R by appending. The DataTable query runs
                                // only for those three indexes.
                                if (i != 10 || DtMapaTypuRadku.Select("list = '" + dro["list"].ToString().Trim() +
                              "' AND typ = 'PP'").Length == 0)
                                {
                                    if (i != 14 || DtMapaTypuRadku.Select("list = '" + dro["list"].ToString().Trim() +
                                  "' AND typ = 'VV'").Length == 0)
                                    {
                                        if (i != 16 || DtMapaTypuRadku.Select("list = '" + dro["list"].ToString().Trim() +
                                      "' AND typ = 'TS'").Length == 0)
                                        {
                                            // Unmapped indexes 0 and 5 write 0 into columns B and
                                            // G; other unmapped indexes leave their cells
                                            // untouched.
                                            if (i == 0 || i == 5)
                                            {
                                                if (polozka[i] == "")
                                                {
                                                    gridDesktop2.Worksheets[0].Cells[radek, i + 1].Value = 0;
                                                }
                                            }
                                            if (polozka[i] != "")
                                            {
                                                if (gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[polozka[i] + radekString].Value != null)
                                                {
                                                    // Line breaks become spaces, then one pass each
                                                    // collapses runs of three spaces and of two spaces.
                                                    // For example, "a\r\nb" becomes "a  b", then "a b".
                                                    gridDesktop2.Worksheets[0].Cells[radek, i + 1].Value = gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[polozka[i] + radekString].Value.ToString().Replace('\n', ' ').Replace('\r', ' ').Replace("   ", " ").Replace("  ", " ");
                                                }
                                                else
                                                {
                                                    // A mapped but empty source cell becomes an empty
                                                    // string rather than null.
                                                    gridDesktop2.Worksheets[0].Cells[radek, i + 1].Value = "";
                                                }
                                            }

                                        }
                                    }
                                }
                            }

                            // With the checkbox ticked and the dod column (index 18) mapped, the
                            // dod value is moved from column T into column U. This happens when
                            // the mon column (index 19) is unmapped, or when its cell in this row
                            // is null or blank.
                            if (achbDODBezMON.Checked && polozka[18] != "")
                            {
                                if (polozka[19] != "")
                                {
                                    // If the mon cell holds text, both columns keep the values
                                    // copied by the loop above.
                                    if (gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[polozka[19] + radekString].Value == null || gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[polozka[19] + radekString].Value.ToString().Trim() == "")
                                    {
                                        gridDesktop2.Worksheets[0].Cells[radek, 19].Value = null;
                                        gridDesktop2.Worksheets[0].Cells[radek, 20].Value = gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[polozka[18] + radekString].Value;
                                    }

                                }
                                else
                                {
                                    gridDesktop2.Worksheets[0].Cells[radek, 19].Value = null;
                                    gridDesktop2.Worksheets[0].Cells[radek, 20].Value = gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[polozka[18] + radekString].Value;
                                }

                            }

                            // predRadek 2 marks a P row, which PP, VV and TS rows may append to.
                            predRadek = 2;
                            radek++;
                        }
                        break;

                    case "PN":
                        {
                            // When importZBV is set, PN rows are dropped entirely: nothing is
                            // written, and radek and predRadek stay unchanged, so following PP, VV
                            // and TS rows attach to whatever row came before.
                            if (importZBV)
                            {
                                break; // z polozkových souborů se nemusí vytvářet ZBV
                            }
                            gridDesktop2.Worksheets[0].Cells[radek, 0].Value = "PN";

                            prvniKomentarPolnozka = prvniKomentarBorovice = prvniKomentarVykaz = true;

                            polozka = pametSloupcePolozka[Convert.ToInt32(dro["list"])].ToString().Split(';');

                            for (int i = 0; i < 20; i++)
                            {
                                if (i != 10 || DtMapaTypuRadku.Select("list = '" + dro["list"].ToString().Trim() +
                              "' AND typ = 'PP'").Length == 0)
                                {
                                    if (i != 14 || DtMapaTypuRadku.Select("list = '" + dro["list"].ToString().Trim() +
                                  "' AND typ = 'VV'").Length == 0)
                                    {
                                        if (i != 16 || DtMapaTypuRadku.Select("list = '" + dro["list"].ToString().Trim() +
                                      "' AND typ = 'TS'").Length == 0)
                                        {
                                            if (i == 0 || i == 5)
                                            {
                                                if (polozka[i] == "")
                                                {
                                                    gridDesktop2.Worksheets[0].Cells[radek, i + 1].Value = 0;
                                                }
                                            }
                                            if (polozka[i] != "")
                                            {
                                                // Unlike P rows, PN rows copy the raw cell value: no
                                                // text cleanup, no null-to-empty replacement, and no
                                                // dod/mon adjustment.
                                                gridDesktop2.Worksheets[0].Cells[radek, i + 1].Value = gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[polozka[i] + radekString].Value;
                                            }
                                        }
                                    }
                                }
                            }

                            // predRadek 3 marks a PN row, which PP, VV and TS rows may append to.
                            predRadek = 3;
                            radek++;
                        }
                        break;

                    case "PP":
                        {
                            // Only after a P or PN row is anything done. PP does not change
                            // predRadek, so consecutive PP rows keep appending to the same item.
                            if (predRadek == 2 || predRadek == 3)
                            {
                                // Stepping back one row targets the item just written. The
                                // matching increment below restores radek, so no new output row is
                                // created.
                                radek--;
                                string pom = "";
                                polozka = pametSloupcePolozka[Convert.ToInt32(dro["list"])].ToString().Split(';');
                                if (polozka[10] != "")
                                {
                                    // The first PP after an item, or a null cell, starts from an
                                    // empty string, which also makes the ToString below safe.
                                    if (gridDesktop2.Worksheets[0].Cells[radek, 11].Value == null || prvniKomentarPolnozka)
                                    {
                                        gridDesktop2.Worksheets[0].Cells[radek, 11].Value = "";
                                        prvniKomentarPolnozka = false;
                                    }

                                    // Each non-null source cell is appended trimmed with a
                                    // trailing newline. For example, PP rows "A" and "B" give
                                    // "A\nB\n" in column L; null cells add nothing.
                                    pom = gridDesktop2.Worksheets[0].Cells[radek, 11].Value.ToString() +
                                          (gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[polozka[10] + radekString].Value != null ? gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[polozka[10] + radekString].Value.ToString().Trim() + "\n" : "");
                                    gridDesktop2.Worksheets[0].Cells[radek, 11].Value = pom;
                                }
                                // Restores radek to the next free output row after appending to
                                // the previous one.
                                radek++;
                            }
                        }
                        break;

                    case "VV":
                        {
                            // VV rows append to column P of the preceding P or PN item, following
                            // the same step-back and restore pattern as PP.
                            if (predRadek == 2 || predRadek == 3)
                            {
                                radek--;
                                string pom = "";
                                vv = pametSloupcePolozka[Convert.ToInt32(dro["list"])].ToString().Split(';');
                                if (vv[14] != "")
                                {
                                    if (gridDesktop2.Worksheets[0].Cells[radek, 15].Value == null || prvniKomentarVykaz)
                                    {
                                        gridDesktop2.Worksheets[0].Cells[radek, 15].Value = "";
                                        prvniKomentarVykaz = false;
                                    }

                                    // pokud je pro list zadán rozsah sloupců výkazu výměr, text se skládá z více buněk řádku

                                    string[] TStartEndRowColQQ = pametStartEndRowColVV[Convert.ToInt32(dro["list"])].ToString().Split(';');
                                    // The two values from pametStartEndRowColVV are used as
                                    // zero-based column indexes in the loop below, not as rows.
                                    int idxSRow = -1, idxERow = -1;
                                    int.TryParse(TStartEndRowColQQ[0].Trim(), out idxSRow);
                                    int.TryParse(TStartEndRowColQQ[1].Trim(), out idxERow);

                                    // With -1 in either value, the text comes from the single
                                    // mapped vv[14] column, exactly as for PP.
                                    if (idxSRow == -1 || idxERow == -1)
                                    {
                                        pom = gridDesktop2.Worksheets[0].Cells[radek, 15].Value.ToString() +
                                              (gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[vv[14] + radekString].Value != null ? gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[vv[14] + radekString].Value.ToString().Trim() + "\n" : "");
                                        gridDesktop2.Worksheets[0].Cells[radek, 15].Value = pom;
                                    }
                                    else
                                    {
                                        // přečteme celý text z několika buněk
                                        string vvText = "";
                                        // Otherwise the cells from the start to the end column of
                                        // the same source row, inclusive, are joined. Each
                                        // non-null cell contributes its trimmed text plus a space;
                                        // for example, columns 2 to 4 holding "x", null and "y"
                                        // give "x y ".
                                        for (int i = idxSRow; i <= idxERow; i++)
                                        {
                                            // The cell is found by index, and its Name is then
                                            // used to read the value by address.
                                            vvText += gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[radekpom, i].Name].Value != null ? gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[radekpom, i].Name].Value.ToString().Trim() + " " : "";
                                        }
                                        // Unlike the single-cell branch, a newline is appended
                                        // even when every cell in the range is null.
                                        pom = gridDesktop2.Worksheets[0].Cells[radek, 15].Value.ToString() +
                                            vvText + "\n";
                                        gridDesktop2.Worksheets[0].Cells[radek, 15].Value = pom;
                                    }
                                }
                                radek++;
                            }
                        }
                        break;

                    case "TS":
                        {
                            // TS rows append to column R of the preceding P or PN item, using
                            // mapping index 16 and the same step-back pattern as PP.
                            if (predRadek == 2 || predRadek == 3)
                            {
                                radek--;
                                string pom = "";
                                vv = pametSloupcePolozka[Convert.ToInt32(dro["list"])].ToString().Split(';');
                                if (vv[16] != "")
                                {
                                    if (gridDesktop2.Worksheets[0].Cells[radek, 17].Value == null || prvniKomentarBorovice)
                                    {
                                        gridDesktop2.Worksheets[0].Cells[radek, 17].Value = "";
                                        prvniKomentarBorovice = false;
                                    }

                                    pom = gridDesktop2.Worksheets[0].Cells[radek, 17].Value.ToString() +
                                          (gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[vv[16] + radekString].Value != null ? gridDesktop1.Worksheets[Convert.ToInt32(dro["list"])].Cells[vv[16] + radekString].Value.ToString().Trim() + "\n" : "");
                                    gridDesktop2.Worksheets[0].Cells[radek, 17].Value = pom;
                                }
                                radek++;
                            }
                        }
                        break;
                    default:
                        // Rows whose type has no case, including the object rows handled above,
                        // continue the loop without touching radek or predRadek.
                        continue;
                }
            }
        }

        /// <summary>
        /// Zálohuje původní obarvení len radek
        /// </summary>
        private void UlozDoPametiObarveniRadku(int list, int radek)
        {
            // The string gets one entry per column of the sheet, each ending in '|' except the
            // last visible one; hidden columns contribute only '|' and so leave an empty entry.
            string retezec = "";
            Aspose.Cells.GridDesktop.Style style;
            // ColumnsCount bounds the loop, so the entry count follows the sheet's current column
            // count.
            for (int i = 0; i < gridDesktop1.Worksheets[list].ColumnsCount; i++)
            {
                // Hidden columns store no colour, but the separator is kept so that entry
                // positions still line up with column indexes.
                if (gridDesktop1.Worksheets[list].Columns[i].Hidden)
                {
                    retezec += "|";
                    continue;
                }
                style = gridDesktop1.Worksheets[list].Cells[radek, i].GetStyle();
                // For three visible columns, the result has the form "c0|c1|c2", with each entry
                // being a Color.Name value.
                if (i < gridDesktop1.Worksheets[list].ColumnsCount - 1)
                    retezec += style.Color.Name.ToString().Trim() + "|";
                else
                    retezec += style.Color.Name.ToString().Trim();
            }
            // Each call adds a new record for the sheet and row; calling it twice for the same row
            // stores two records.
            DataRow dr = DtPuvodniObarveniRadku.NewRow();
            dr["list"] = list;
            dr["radek"] = radek;
            dr["retezec"] = retezec;
            DtPuvodniObarveniRadku.Rows.Add(dr);
        }
        #endregion
    }
}
