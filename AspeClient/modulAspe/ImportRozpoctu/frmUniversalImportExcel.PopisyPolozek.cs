/*
 * Lets the user tag spreadsheet rows and map spreadsheet columns to item fields while importing a
 * workbook, and keeps the form's splitters and side panels sized. The three item buttons and a
 * cell double-click write a column letter pair such as "B" or "AB" into a row of
 * dataGridViewPolozka. They then join that grid's 20 second-column values with semicolons and hand
 * the string to NastaveniSloupceSesitu. Each selected spreadsheet row gets a type code in
 * DtMapaTypuRadku, keyed by sheet and row index, and is restyled in gridDesktop1. Most paths then
 * rebuild the preview through NaplnNovyExcel when chbGridVyslednyExcel is checked, and call
 * gridDesktop1_SelectedCellRangeChanged directly to refresh the dependent controls.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeClient.SdileneCtrls.Expander;

namespace AspeClient.modulAspe.ImportRozpoctu
{
    public partial class frmUniversalImportExcel : AspeBaseForm
    {
        #region "Popis boxu, technick specifikace a volní řádky"
        /// <summary>
        /// Maps the selected cell's column to row 10 of dataGridViewPolozka, tags every selected
        /// row "PP", draws thin silver borders on its visible cells, and, when a column is mapped
        /// in slot 10, gives that row's mapped cell the popisBackgroudStyle color. It ends by
        /// refreshing the sheet coloring and the selection-dependent controls.
        /// </summary>
        private void buttonPopisPol_Click(object sender, EventArgs e)
        {
            // The sheet index is captured once and used as the first key part for DtMapaTypuRadku,
            // DtPuvodniObarveniRadku and pametSloupcePolozka, so all three are addressed by the
            // same sheet.
            int sheetIndex = gridDesktop1.ActiveSheetIndex;
            Aspose.Cells.GridDesktop.Style st = null;


            // Marks the active sheet as checked in the table bound to dataGridViewSesity, whose
            // rows are indexed here by sheet position, so a mapping made on a sheet also selects
            // it for the import.
            if (!(bool)((DataTable)dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"])
            {
                ((DataTable)dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"] = true;
            }

            string cellColumsName = "";
            // Cell names are A1-style, so the column letters are the name's prefix: indexes 0 to
            // 25 have one letter and the following ones two. For example, column 1 with row index
            // 4 is "B5" and yields "B", and column 27 with row index 11 is "AB12" and yields "AB".
            if (getSelectedCellColumn() < 26)
            {
                cellColumsName = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[getSelectedCellRow(), getSelectedCellColumn()].Name.ToString().Substring(0, 1);
            }
            else
            {
                cellColumsName = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[getSelectedCellRow(), getSelectedCellColumn()].Name.ToString().Substring(0, 2);
            }



            // Row 10 holds the column for this kind of row, and cell 2 gets the smazat resource
            // image next to the chosen column.
            dataGridViewPolozka.Rows[10].Cells[1].Value = cellColumsName;
            dataGridViewPolozka.Rows[10].Cells[2].Value = AspeClient.modulAspe.Properties.Resources.smazat;

            string radekExcelZaznamu;


            // Joins the second cell of rows 0 to 19 into one semicolon-separated string, so field
            // k of the result always belongs to grid row k. With only rows 0 and 10 filled, for
            // example, the string is "A;;;;;;;;;;C;;;;;;;;;".
            radekExcelZaznamu = dataGridViewPolozka.Rows[0].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[1].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[2].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[3].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[4].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[5].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[6].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[7].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[8].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[9].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[10].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[11].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[12].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[13].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[14].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[15].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[16].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[17].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[18].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[19].Cells[1].Value.ToString().Trim();


            // Runs after row 10 is updated, so the joined string already contains the new column.
            NastaveniSloupceSesitu(radekExcelZaznamu);

            // A selection can hold several separate ranges, and every row of each range is
            // handled. A row covered by two ranges is processed twice, which gives the same
            // result.
            var thisCellRanges = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].GetAllSelectedRanges();

            foreach (Aspose.Cells.GridDesktop.CellRange cellRange in thisCellRanges)
            {
                for (int i = cellRange.StartRow; i <= cellRange.EndRow; i++)
                {
                    // Rows.Find with an object array needs a two-column primary key on
                    // DtMapaTypuRadku, matched in order as sheet index, then row index. A missing
                    // row is added and an existing one has its type overwritten, so each sheet and
                    // row pair keeps one type.
                    DataRow dr = DtMapaTypuRadku.Rows.Find(new object[] { sheetIndex, i });
                    string[] pom;
                    if (dr == null)
                    {
                        DataRow newRow = DtMapaTypuRadku.NewRow();
                        newRow["list"] = sheetIndex;
                        newRow["radek"] = i;
                        newRow["typ"] = "PP";
                        DtMapaTypuRadku.Rows.Add(newRow);
                    }
                    else
                    {
                        dr["typ"] = "PP";
                    }
                    // The row's current coloring is saved only when no entry exists yet for this
                    // sheet and row, so repeated clicks keep the first saved state instead of
                    // overwriting it with styling applied here.
                    if (DtPuvodniObarveniRadku.Select("radek = " + i + " AND list = " + sheetIndex).Length == 0)
                        UlozDoPametiObarveniRadku(sheetIndex, i);
                    // Hidden columns are skipped. The style object is read, changed and written
                    // back with SetStyle, because changing it alone does not reach the cell.
                    for (int j = 0; j < gridDesktop1.Worksheets[sheetIndex].ColumnsCount; j++)
                    {
                        if (!gridDesktop1.Worksheets[sheetIndex].Columns[j].Hidden)
                        {
                            st = gridDesktop1.Worksheets[sheetIndex].Cells[i, j].GetStyle();
                            st.SetBorderLine(Aspose.Cells.GridDesktop.BorderType.BottomBorder, Aspose.Cells.GridDesktop.BorderLineType.Thin);
                            st.SetBorderLine(Aspose.Cells.GridDesktop.BorderType.LeftBorder, Aspose.Cells.GridDesktop.BorderLineType.Thin);
                            st.SetBorderLine(Aspose.Cells.GridDesktop.BorderType.RightBorder, Aspose.Cells.GridDesktop.BorderLineType.Thin);
                            st.SetBorderLine(Aspose.Cells.GridDesktop.BorderType.TopBorder, Aspose.Cells.GridDesktop.BorderLineType.Thin);
                            st.SetBorderColor(Aspose.Cells.GridDesktop.BorderType.BottomBorder, System.Drawing.Color.Silver);
                            st.SetBorderColor(Aspose.Cells.GridDesktop.BorderType.LeftBorder, System.Drawing.Color.Silver);
                            st.SetBorderColor(Aspose.Cells.GridDesktop.BorderType.RightBorder, System.Drawing.Color.Silver);
                            st.SetBorderColor(Aspose.Cells.GridDesktop.BorderType.TopBorder, System.Drawing.Color.Silver);
                            gridDesktop1.Worksheets[sheetIndex].Cells[i, j].SetStyle(st);
                        }
                    }
                    // pametSloupcePolozka holds one semicolon-separated entry per sheet. Split
                    // keeps empty fields, so position 10 is the slot that row 10 of
                    // dataGridViewPolozka occupies in the joined layout above.
                    pom = pametSloupcePolozka[sheetIndex].ToString().Split(new char[] { ';' });
                    // An empty slot means no column is mapped, and then the row keeps only the
                    // borders set above.
                    if (pom[10] != "")
                    {
                        // The saved coloring is applied to the row before the highlight, so only
                        // the mapped cell carries popisBackgroudStyle afterwards.
                        ObarvyRadekNaPuvodniObarveni(sheetIndex, i);
                        // The address joins the column letters with a one-based row number,
                        // because i is zero-based. For example, slot "C" and i = 4 give "C5".
                        st = gridDesktop1.Worksheets[sheetIndex].Cells[pom[10] + (i + 1)].GetStyle();

                        st.Color = popisBackgroudStyle.Color;
                        st.SetBorderLine(Aspose.Cells.GridDesktop.BorderType.BottomBorder, Aspose.Cells.GridDesktop.BorderLineType.Thin);
                        st.SetBorderLine(Aspose.Cells.GridDesktop.BorderType.LeftBorder, Aspose.Cells.GridDesktop.BorderLineType.Thin);
                        st.SetBorderLine(Aspose.Cells.GridDesktop.BorderType.RightBorder, Aspose.Cells.GridDesktop.BorderLineType.Thin);
                        st.SetBorderLine(Aspose.Cells.GridDesktop.BorderType.TopBorder, Aspose.Cells.GridDesktop.BorderLineType.Thin);
                        st.SetBorderColor(Aspose.Cells.GridDesktop.BorderType.BottomBorder, System.Drawing.Color.Silver);
                        st.SetBorderColor(Aspose.Cells.GridDesktop.BorderType.LeftBorder, System.Drawing.Color.Silver);
                        st.SetBorderColor(Aspose.Cells.GridDesktop.BorderType.RightBorder, System.Drawing.Color.Silver);
                        st.SetBorderColor(Aspose.Cells.GridDesktop.BorderType.TopBorder, System.Drawing.Color.Silver);
                        gridDesktop1.Worksheets[sheetIndex].Cells[pom[10] + (i + 1)].SetStyle(st);
                    }
                }
            }

            // The result preview is rebuilt only while its checkbox is ticked. Otherwise it is
            // left as it was.
            if (chbGridVyslednyExcel.Checked)
            {
                NaplnNovyExcel();
            }
            // Colors every checked sheet, and then the handler is run directly with null sender
            // and arguments, so that handler must not depend on either.
            NastavObarveniVybranychSesitu();
            gridDesktop1_SelectedCellRangeChanged(null, null);
        }

        /// <summary>
        /// Maps the selected cell's column to row 14 of dataGridViewPolozka and tags each selected
        /// row "VV". Unlike the other item buttons, it stores the current startRowCol and endRowCol
        /// for every checked sheet, changes no cell styling itself, and does not rebuild the
        /// preview.
        /// </summary>
        private void buttonVykazVymerPol_Click(object sender, EventArgs e)
        {
            int sheetIndex = gridDesktop1.ActiveSheetIndex;
            // rowIndex is read here but not used later in this method.
            int rowIndex = getSelectedCellRow();
            int lineIndex = -1;


            if (!(bool)((DataTable)dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"])
            {
                ((DataTable)dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"] = true;
            }


            // lineIndex starts at -1 and is incremented before use, so the first grid row gets
            // position 0 and each position matches a row of dataGridViewSesity.
            foreach (DataGridViewRow dr in dataGridViewSesity.Rows)
            {
                lineIndex++;
                if ((Boolean)dr.Cells[1].Value)
                {
                    // Stores both values as one "start;end" string, trimmed, for each sheet whose
                    // cell 1 is true. Sheets that are not checked keep their earlier entry.
                    pametStartEndRowColVV[lineIndex] = startRowCol.ToString().Trim() + ";" + endRowCol.ToString().Trim();
                }
            }


            // Unlike buttonPopisPol_Click, the row types are written before NastaveniSloupceSesitu
            // runs, and no original coloring is saved.
            var thisCellRanges = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].GetAllSelectedRanges();
            foreach (Aspose.Cells.GridDesktop.CellRange cellRange in thisCellRanges)
            {
                for (int i = cellRange.StartRow; i <= cellRange.EndRow; i++)
                {
                    DataRow dr = DtMapaTypuRadku.Rows.Find(new object[] { sheetIndex, i });
                    if (dr == null)
                    {
                        DataRow newRow = DtMapaTypuRadku.NewRow();
                        newRow["list"] = sheetIndex;
                        newRow["radek"] = i;
                        newRow["typ"] = "VV";
                        DtMapaTypuRadku.Rows.Add(newRow);
                    }
                    else
                    {
                        dr["typ"] = "VV";
                    }
                }
            }

            // The column letters come from the A1-style name: one letter below index 26 and two
            // letters from index 26 on.
            string cellColumsName = "";
            if (getSelectedCellColumn() < 26)
            {
                cellColumsName = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[getSelectedCellRow(), getSelectedCellColumn()].Name.ToString().Substring(0, 1);
            }
            else
            {
                cellColumsName = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[getSelectedCellRow(), getSelectedCellColumn()].Name.ToString().Substring(0, 2);
            }


            // Row 14 of dataGridViewPolozka, and therefore slot 14 of the joined string, holds
            // this column.
            dataGridViewPolozka.Rows[14].Cells[1].Value = cellColumsName;
            dataGridViewPolozka.Rows[14].Cells[2].Value = AspeClient.modulAspe.Properties.Resources.smazat;

            string radekExcelZaznamu;


            // Field k of the joined string again comes from row k, 0 to 19.
            radekExcelZaznamu = dataGridViewPolozka.Rows[0].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[1].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[2].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[3].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[4].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[5].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[6].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[7].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[8].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[9].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[10].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[11].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[12].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[13].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[14].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[15].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[16].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[17].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[18].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[19].Cells[1].Value.ToString().Trim();


            // Recoloring follows the mapping update, so Obarvi sees the new settings.
            NastaveniSloupceSesitu(radekExcelZaznamu);
            NastavObarveniVybranychSesitu();
            gridDesktop1_SelectedCellRangeChanged(null, null);
        }

        /// <summary>
        /// Calls Obarvi with the position of each row in dataGridViewSesity whose cell 1 is true.
        /// Unchecked sheets are not touched.
        /// </summary>
        private void NastavObarveniVybranychSesitu()
        {
            int lineIndex = -1;
            foreach (DataGridViewRow dr in dataGridViewSesity.Rows)
            {
                lineIndex++;
                if ((Boolean)dr.Cells[1].Value)
                {
                    Obarvi(lineIndex);
                }
            }
        }

        /// <summary>
        /// Works like buttonPopisPol_Click, but stores the column in row and slot 16 of
        /// dataGridViewPolozka, tags rows "TS" and highlights the mapped cell with
        /// TechSpecBackgroudStyle.
        /// </summary>
        private void buttonTechnickaSpecPol_Click(object sender, System.EventArgs e)
        {
            int sheetIndex = gridDesktop1.ActiveSheetIndex;
            Aspose.Cells.GridDesktop.Style st = null;


            if (!(bool)((DataTable)dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"])
            {
                ((DataTable)dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"] = true;
            }


            // One-letter column names below index 26, two-letter names from index 26 on, taken
            // from the A1-style cell name.
            string cellColumsName = "";
            if (getSelectedCellColumn() < 26)
            {
                cellColumsName = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[getSelectedCellRow(), getSelectedCellColumn()].Name.ToString().Substring(0, 1);
            }
            else
            {
                cellColumsName = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[getSelectedCellRow(), getSelectedCellColumn()].Name.ToString().Substring(0, 2);
            }


            // Row 16 holds this column. Cell 2 gets the smazat image.
            dataGridViewPolozka.Rows[16].Cells[1].Value = cellColumsName;
            dataGridViewPolozka.Rows[16].Cells[2].Value = AspeClient.modulAspe.Properties.Resources.smazat;

            string radekExcelZaznamu;


            // The same 20-field semicolon join, in grid row order.
            radekExcelZaznamu = dataGridViewPolozka.Rows[0].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[1].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[2].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[3].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[4].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[5].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[6].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[7].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[8].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[9].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[10].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[11].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[12].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[13].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[14].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[15].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[16].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[17].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[18].Cells[1].Value.ToString().Trim() + ";" +
                                dataGridViewPolozka.Rows[19].Cells[1].Value.ToString().Trim();


            NastaveniSloupceSesitu(radekExcelZaznamu);

            var thisCellRanges = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].GetAllSelectedRanges();

            // Each row of every selected range is tagged, its first coloring is saved if none
            // exists yet, and its visible cells get thin silver borders.
            foreach (Aspose.Cells.GridDesktop.CellRange cellRange in thisCellRanges)
            {
                for (int i = cellRange.StartRow; i <= cellRange.EndRow; i++)
                {
                    // The lookup key is sheet index, then row index, in the order of
                    // DtMapaTypuRadku's primary key.
                    DataRow dr = DtMapaTypuRadku.Rows.Find(new object[] { sheetIndex, i });
                    string[] pom;
                    if (dr == null)
                    {
                        DataRow newRow = DtMapaTypuRadku.NewRow();
                        newRow["list"] = sheetIndex;
                        newRow["radek"] = i;
                        newRow["typ"] = "TS";
                        DtMapaTypuRadku.Rows.Add(newRow);
                    }
                    else
                    {
                        dr["typ"] = "TS";
                    }
                    // Saves the coloring only on first contact with this sheet and row, so later
                    // restores return to the first saved state.
                    if (DtPuvodniObarveniRadku.Select("radek = " + i + " AND list = " + sheetIndex).Length == 0)
                        UlozDoPametiObarveniRadku(sheetIndex, i);
                    // Hidden columns are skipped. Each change is written back with SetStyle.
                    for (int j = 0; j < gridDesktop1.Worksheets[sheetIndex].ColumnsCount; j++)
                    {
                        if (!gridDesktop1.Worksheets[sheetIndex].Columns[j].Hidden)
                        {
                            st = gridDesktop1.Worksheets[sheetIndex].Cells[i, j].GetStyle();

                            st.SetBorderLine(Aspose.Cells.GridDesktop.BorderType.BottomBorder, Aspose.Cells.GridDesktop.BorderLineType.Thin);
                            st.SetBorderLine(Aspose.Cells.GridDesktop.BorderType.LeftBorder, Aspose.Cells.GridDesktop.BorderLineType.Thin);
                            st.SetBorderLine(Aspose.Cells.GridDesktop.BorderType.RightBorder, Aspose.Cells.GridDesktop.BorderLineType.Thin);
                            st.SetBorderLine(Aspose.Cells.GridDesktop.BorderType.TopBorder, Aspose.Cells.GridDesktop.BorderLineType.Thin);
                            st.SetBorderColor(Aspose.Cells.GridDesktop.BorderType.BottomBorder, System.Drawing.Color.Silver);
                            st.SetBorderColor(Aspose.Cells.GridDesktop.BorderType.LeftBorder, System.Drawing.Color.Silver);
                            st.SetBorderColor(Aspose.Cells.GridDesktop.BorderType.RightBorder, System.Drawing.Color.Silver);
                            st.SetBorderColor(Aspose.Cells.GridDesktop.BorderType.TopBorder, System.Drawing.Color.Silver);
                            gridDesktop1.Worksheets[sheetIndex].Cells[i, j].SetStyle(st);
                        }
                    }

                    // Slot 16 of the sheet's stored entry matches row 16 of dataGridViewPolozka.
                    // When it is empty, only the borders are applied.
                    pom = pametSloupcePolozka[sheetIndex].ToString().Split(new char[] { ';' });
                    if (pom[16] != "")
                    {
                        // Restores the saved row coloring first, so the highlight remains only on
                        // the mapped cell.
                        ObarvyRadekNaPuvodniObarveni(sheetIndex, i);
                        // The column letters plus the one-based row number form the address. For
                        // example, "E" and i = 9 give "E10".
                        st = gridDesktop1.Worksheets[sheetIndex].Cells[pom[16] + (i + 1)].GetStyle();

                        st.Color = TechSpecBackgroudStyle.Color;
                        st.SetBorderLine(Aspose.Cells.GridDesktop.BorderType.BottomBorder, Aspose.Cells.GridDesktop.BorderLineType.Thin);
                        st.SetBorderLine(Aspose.Cells.GridDesktop.BorderType.LeftBorder, Aspose.Cells.GridDesktop.BorderLineType.Thin);
                        st.SetBorderLine(Aspose.Cells.GridDesktop.BorderType.RightBorder, Aspose.Cells.GridDesktop.BorderLineType.Thin);
                        st.SetBorderLine(Aspose.Cells.GridDesktop.BorderType.TopBorder, Aspose.Cells.GridDesktop.BorderLineType.Thin);
                        st.SetBorderColor(Aspose.Cells.GridDesktop.BorderType.BottomBorder, System.Drawing.Color.Silver);
                        st.SetBorderColor(Aspose.Cells.GridDesktop.BorderType.LeftBorder, System.Drawing.Color.Silver);
                        st.SetBorderColor(Aspose.Cells.GridDesktop.BorderType.RightBorder, System.Drawing.Color.Silver);
                        st.SetBorderColor(Aspose.Cells.GridDesktop.BorderType.TopBorder, System.Drawing.Color.Silver);
                        gridDesktop1.Worksheets[sheetIndex].Cells[pom[16] + (i + 1)].SetStyle(st);
                    }
                }
            }

            // Rebuilds the preview only while chbGridVyslednyExcel is checked, then recolors the
            // checked sheets and refreshes the selection-dependent controls.
            if (chbGridVyslednyExcel.Checked)
            {
                NaplnNovyExcel();
            }
            NastavObarveniVybranychSesitu();
            gridDesktop1_SelectedCellRangeChanged(null, null);
        }

        /// <summary>
        /// Tags every row of the selected ranges "VR" and colors each with volnyBackgroudStyle
        /// through ObarviRadek. It maps no column, saves no coloring and leaves the sheet's check
        /// flag as it was.
        /// </summary>
        private void buttonVolnyRadek_Click(object sender, System.EventArgs e)
        {
            int sheetIndex = gridDesktop1.ActiveSheetIndex;
            var thisCellRanges = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].GetAllSelectedRanges();
            foreach (Aspose.Cells.GridDesktop.CellRange cellRange in thisCellRanges)
            {
                for (int i = cellRange.StartRow; i <= cellRange.EndRow; i++)
                {
                    // A new key pair adds a row. An existing pair keeps its row and only changes
                    // the type.
                    DataRow dr = DtMapaTypuRadku.Rows.Find(new object[] { sheetIndex, i });
                    if (dr == null)
                    {
                        DataRow newRow = DtMapaTypuRadku.NewRow();
                        newRow["list"] = sheetIndex;
                        newRow["radek"] = i;
                        newRow["typ"] = "VR";
                        DtMapaTypuRadku.Rows.Add(newRow);
                    }
                    else
                    {
                        dr["typ"] = "VR";
                    }
                    ObarviRadek(sheetIndex, i, volnyBackgroudStyle);
                }
            }
            if (chbGridVyslednyExcel.Checked)
            {
                NaplnNovyExcel();
            }
            // Refreshes the controls that depend on the selection, passing null for sender and
            // arguments.
            gridDesktop1_SelectedCellRangeChanged(null, null);
        }
        #endregion

        #region "Uživatelské rozhraní aplikace"
        /// <summary>
        /// Records the size before a manual resize so that ResizeEnd can work out the change.
        /// Clearing provedNastaveniSplitter keeps the Resize handler from resetting the splitter
        /// while the user drags.
        /// </summary>
        private void frmUniversalImportExcel_ResizeBegin(object sender, EventArgs e)
        {
            provedNastaveniSplitter = false;
            pametFormWidth = this.Width;
            pametFormHeight = this.Height;
        }

        /// <summary>
        /// Moves both splitters by the size change, unless the window is maximized. For example, a
        /// width going from 1000 to 1200 moves mySplitter1 from 680 to 880. The height change moves
        /// mySplitter2 in the same way.
        /// </summary>
        private void frmUniversalImportExcel_ResizeEnd(object sender, EventArgs e)
        {
            if (this.WindowState != FormWindowState.Maximized)
            {
                mySplitter1.SplitPosition = (mySplitter1.SplitPosition + this.Width - pametFormWidth);
                mySplitter2.SplitPosition = (mySplitter2.SplitPosition + this.Height - pametFormHeight);
            }
        }

        /// <summary>
        /// Sets mySplitter1 to Width - 320 in three cases, so a width of 1280 gives 960. This
        /// happens once while provedNastaveniSplitter is set, on every resize while maximized, and
        /// once when the window returns from maximized to normal.
        /// </summary>
        private void frmUniversalImportExcel_Resize(object sender, EventArgs e)
        {
            if (provedNastaveniSplitter)
            {
                this.mySplitter1.SplitPosition = (this.Width - 320);
                provedNastaveniSplitter = false;
            }
            // oknoMaximalizovano remembers the maximized state, so the following check can detect
            // a return to Normal.
            if (this.WindowState == FormWindowState.Maximized)
            {
                oknoMaximalizovano = true;
                this.mySplitter1.SplitPosition = (this.Width - 320);
            }
            // Clearing the flag limits this reset to the first resize after leaving maximized.
            if ((oknoMaximalizovano) && (this.WindowState == FormWindowState.Normal))
            {
                oknoMaximalizovano = false;
                this.mySplitter1.SplitPosition = (this.Width - 320);
            }
        }

        /// <summary>
        /// Sets tableLayoutPanel2's height to the sum of the drop-down panel heights plus 22,
        /// leaving out dropDownPanel4 while rezimOceneni is set. Heights of 100, 150, 80 and 120
        /// give 472, or 352 in that mode. The other three panel handlers repeat this calculation,
        /// so any panel resize gives the same total.
        /// </summary>
        private void dropDownPanel1_Resize(object sender, EventArgs e)
        {
            this.tableLayoutPanel2.Size = new System.Drawing.Size(this.tableLayoutPanel2.Size.Width, this.dropDownPanel1.Size.Height +
                                                                                                     this.dropDownPanel2.Size.Height +
                                                                                                     this.dropDownPanel3.Size.Height +
                                                                                                     (rezimOceneni ? 0 : this.dropDownPanel4.Size.Height) + 22);
        }

        /// <summary>
        /// Same height calculation as dropDownPanel1_Resize.
        /// </summary>
        private void dropDownPanel2_Resize(object sender, EventArgs e)
        {
            this.tableLayoutPanel2.Size = new System.Drawing.Size(this.tableLayoutPanel2.Size.Width, this.dropDownPanel1.Size.Height +
                                                                                                     this.dropDownPanel2.Size.Height +
                                                                                                     this.dropDownPanel3.Size.Height +
                                                                                                     (rezimOceneni ? 0 : this.dropDownPanel4.Size.Height) + 22);
        }

        /// <summary>
        /// Same height calculation as dropDownPanel1_Resize.
        /// </summary>
        private void dropDownPanel3_Resize(object sender, EventArgs e)
        {
            this.tableLayoutPanel2.Size = new System.Drawing.Size(this.tableLayoutPanel2.Size.Width, this.dropDownPanel1.Size.Height +
                                                                                                     this.dropDownPanel2.Size.Height +
                                                                                                     this.dropDownPanel3.Size.Height +
                                                                                                     (rezimOceneni ? 0 : this.dropDownPanel4.Size.Height) + 22);
        }

        /// <summary>
        /// Same height calculation as dropDownPanel1_Resize. While rezimOceneni is set, this
        /// panel's own height does not count.
        /// </summary>
        private void dropDownPanel4_Resize(object sender, EventArgs e)
        {
            this.tableLayoutPanel2.Size = new System.Drawing.Size(this.tableLayoutPanel2.Size.Width, this.dropDownPanel1.Size.Height +
                                                                                                     this.dropDownPanel2.Size.Height +
                                                                                                     this.dropDownPanel3.Size.Height +
                                                                                                     (rezimOceneni ? 0 : this.dropDownPanel4.Size.Height) + 22);
        }

        /// <summary>
        /// Writes the double-clicked cell's column letters into the current row of whichever
        /// mapping grid is visible. Grids are tried in the order dataGridViewObjekt,
        /// dataGridViewSD, dataGridViewPolozka, so only the first visible one is updated. If none
        /// is visible, only the preview rebuild can run.
        /// </summary>
        private void gridDesktop1_CellDoubleClick(object sender, Aspose.Cells.GridDesktop.CellEventArgs e)
        {
            string cellColumsName = "";
            int lineIndex = -1;
            // Uses the clicked cell's own column index instead of the current selection: one
            // letter below 26, two from 26 on.
            if (e.Cell.Column < 26)
            {
                cellColumsName = e.Cell.Name.ToString().Substring(0, 1);
            }
            else
            {
                cellColumsName = e.Cell.Name.ToString().Substring(0, 2);
            }

            // Each branch first marks the active sheet as checked, so the mapping is stored for it
            // in the loop that follows.
            if (dataGridViewObjekt.Visible)
            {
                if (!(bool)((DataTable)dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"])
                {
                    ((DataTable)dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"] = true;
                }
                // The column goes into the row the user has current in the grid, not into a fixed
                // row as with the buttons.
                dataGridViewObjekt.Rows[dataGridViewObjekt.CurrentCell.RowIndex].Cells[1].Value = cellColumsName;
                dataGridViewObjekt.Rows[dataGridViewObjekt.CurrentCell.RowIndex].Cells[2].Value = AspeClient.modulAspe.Properties.Resources.smazat;

                // The Objekt mapping has two fields, joined as "row0;row1". For example, "A;D".
                string radekExcelZaznamu = dataGridViewObjekt.Rows[0].Cells[1].Value.ToString().Trim() + ";" +
                                            dataGridViewObjekt.Rows[1].Cells[1].Value.ToString().Trim();
                // Copies the same two-field string to every checked sheet's position in
                // pametSloupceObjekt. lineIndex starts at -1, so positions are zero-based.
                foreach (DataGridViewRow dr in dataGridViewSesity.Rows)
                {
                    lineIndex++;
                    if ((Boolean)dr.Cells[1].Value)
                    {
                        pametSloupceObjekt[lineIndex] = radekExcelZaznamu;
                    }
                }
            }
            else if (dataGridViewSD.Visible)
            {
                // The same flow as the Objekt branch, stored in pametSloupceSD.
                if (!(bool)((DataTable)dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"])
                {
                    ((DataTable)dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"] = true;
                }
                dataGridViewSD.Rows[dataGridViewSD.CurrentCell.RowIndex].Cells[1].Value = cellColumsName;
                dataGridViewSD.Rows[dataGridViewSD.CurrentCell.RowIndex].Cells[2].Value = AspeClient.modulAspe.Properties.Resources.smazat;

                // Two fields from rows 0 and 1 of dataGridViewSD, joined with a semicolon.
                string radekExcelZaznamu = dataGridViewSD.Rows[0].Cells[1].Value.ToString().Trim() + ";" +
                                            dataGridViewSD.Rows[1].Cells[1].Value.ToString().Trim();
                foreach (DataGridViewRow dr in dataGridViewSesity.Rows)
                {
                    lineIndex++;
                    if ((Boolean)dr.Cells[1].Value)
                    {
                        pametSloupceSD[lineIndex] = radekExcelZaznamu;
                    }
                }
            }
            else if (dataGridViewPolozka.Visible)
            {
                // The item grid uses all 20 rows and passes the joined string to
                // NastaveniSloupceSesitu instead of a per-sheet array.
                if (!(bool)((DataTable)dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"])
                {
                    ((DataTable)dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"] = true;
                }
                dataGridViewPolozka.Rows[dataGridViewPolozka.CurrentCell.RowIndex].Cells[1].Value = cellColumsName;
                dataGridViewPolozka.Rows[dataGridViewPolozka.CurrentCell.RowIndex].Cells[2].Value = AspeClient.modulAspe.Properties.Resources.smazat;

                // Field k of the string comes from row k of dataGridViewPolozka, so the column
                // just set lands in the slot of the current row.
                string radekExcelZaznamu = dataGridViewPolozka.Rows[0].Cells[1].Value.ToString().Trim() + ";" +
                                           dataGridViewPolozka.Rows[1].Cells[1].Value.ToString().Trim() + ";" +
                                           dataGridViewPolozka.Rows[2].Cells[1].Value.ToString().Trim() + ";" +
                                           dataGridViewPolozka.Rows[3].Cells[1].Value.ToString().Trim() + ";" +
                                           dataGridViewPolozka.Rows[4].Cells[1].Value.ToString().Trim() + ";" +
                                           dataGridViewPolozka.Rows[5].Cells[1].Value.ToString().Trim() + ";" +
                                           dataGridViewPolozka.Rows[6].Cells[1].Value.ToString().Trim() + ";" +
                                           dataGridViewPolozka.Rows[7].Cells[1].Value.ToString().Trim() + ";" +
                                           dataGridViewPolozka.Rows[8].Cells[1].Value.ToString().Trim() + ";" +
                                           dataGridViewPolozka.Rows[9].Cells[1].Value.ToString().Trim() + ";" +
                                           dataGridViewPolozka.Rows[10].Cells[1].Value.ToString().Trim() + ";" +
                                           dataGridViewPolozka.Rows[11].Cells[1].Value.ToString().Trim() + ";" +
                                           dataGridViewPolozka.Rows[12].Cells[1].Value.ToString().Trim() + ";" +
                                           dataGridViewPolozka.Rows[13].Cells[1].Value.ToString().Trim() + ";" +
                                           dataGridViewPolozka.Rows[14].Cells[1].Value.ToString().Trim() + ";" +
                                           dataGridViewPolozka.Rows[15].Cells[1].Value.ToString().Trim() + ";" +
                                           dataGridViewPolozka.Rows[16].Cells[1].Value.ToString().Trim() + ";" +
                                           dataGridViewPolozka.Rows[17].Cells[1].Value.ToString().Trim() + ";" +
                                           dataGridViewPolozka.Rows[18].Cells[1].Value.ToString().Trim() + ";" +
                                           dataGridViewPolozka.Rows[19].Cells[1].Value.ToString().Trim();

                NastaveniSloupceSesitu(radekExcelZaznamu);
            }
            // Rebuilds the preview after any double-click while chbGridVyslednyExcel is checked,
            // even when no mapping grid was visible.
            if (chbGridVyslednyExcel.Checked)
            {
                NaplnNovyExcel();
            }
        }

        /// <summary>
        /// Leaving this text box rebuilds the preview, but only while chbGridVyslednyExcel is
        /// checked.
        /// </summary>
        private void aspeTextBoxZnackaZak_Leave(object sender, EventArgs e)
        {
            if (chbGridVyslednyExcel.Checked)
            {
                NaplnNovyExcel();
            }
        }

        /// <summary>
        /// Same as aspeTextBoxZnackaZak_Leave: rebuilds the preview on leave only while
        /// chbGridVyslednyExcel is checked.
        /// </summary>
        private void aspeTextBoxNazevZak_Leave(object sender, EventArgs e)
        {
            if (chbGridVyslednyExcel.Checked)
            {
                NaplnNovyExcel();
            }
        }
        #endregion
    }
}
