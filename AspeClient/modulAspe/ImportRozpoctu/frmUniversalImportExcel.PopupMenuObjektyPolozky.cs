/*
 * Binds the column of the selected cell in the previewed workbook to one import field, one
 * popup-menu command per field. Each handler reads the column letters of the selected cell in
 * gridDesktop1 and marks the active sheet as checked in the table behind dataGridViewSesity. It
 * writes the letters into column 1 of a fixed row in whichever mapping grid is visible
 * (dataGridViewObjekt, dataGridViewSD or dataGridViewPolozka) and puts the smazat resource into
 * column 2 of that row. It then rebuilds a semicolon-joined string from column 1 of that grid, in
 * row order. For the two-row object and SD grids the string is stored for every ticked sheet in
 * pametSloupceObjekt or pametSloupceSD; for the twenty-row item grid it is handed to
 * NastaveniSloupceSesitu. When chbGridVyslednyExcel is checked, NaplnNovyExcel runs last to
 * rebuild the result preview.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml.Serialization;

using AspeClient.Tools;

using Aspose.Cells;
using Aspose.Cells.GridDesktop;

using ICSharpCode.SharpZipLib.Zip;


using C1.Win.C1FlexGrid;
using C1.Win.C1List;
using System.Data.SqlTypes;
using AspeClient.SdileneCtrls.TextBoxs;

namespace AspeClient.modulAspe.ImportRozpoctu
{
    public partial class frmUniversalImportExcel : AspeBaseForm
    {
        #region objekty "Popup menu"
        /// <summary>
        /// Značka Objektu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miZnackaObjektu_Click(object sender, EventArgs e)
        {
            // Holds the column letters of the selected cell, such as "C" or "AB"; this is the
            // value written into the mapping grid.
            string propojenySloup = "";
            // Starts at -1 because the loops below increment it before use, so the first row of
            // dataGridViewSesity gets index 0 and the index always equals the row position.
            int indexSesit = -1;

            // Marks the active sheet as selected in the DataTable behind dataGridViewSesity. The
            // row is found by gridDesktop1.ActiveSheetIndex, so the table must hold one row per
            // worksheet in the same order. The "check" value must be a bool, because a DBNull
            // there makes the cast throw.
            if (!(bool)((DataTable)dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"])
            {
                ((DataTable)dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"] = true;
            }

            // Column indexes 0 to 25 are the single-letter columns A to Z; from index 26 on, the
            // column part of the cell name has two letters, AA, AB and so on.
            if (getSelectedCellColumn() < 26)
            {
                // Name is the A1-style address of the cell, so its first character is the column
                // letter. For example, the cell at row index 6 and column index 2 has Name "C7"
                // and yields "C".
                propojenySloup = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[getSelectedCellRow(), getSelectedCellColumn()].Name.ToString().Substring(0, 1);
            }
            else
            {
                // Takes the first two characters of the name. For example, column index 27 at row
                // index 9 gives Name "AB10" and yields "AB".
                propojenySloup = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[getSelectedCellRow(), getSelectedCellColumn()].Name.ToString().Substring(0, 2);
            }

            // Only the first visible grid, checked in the order object, SD, item, receives the
            // column. If none is visible, the sheet is still ticked and the optional preview
            // refresh below still runs.
            if (dataGridViewObjekt.Visible)
            {
                // Row 0 of the object grid is bound by this command; column 1 holds the letters
                // that later become the first segment of the mapping string.
                dataGridViewObjekt.Rows[0].Cells[1].Value = propojenySloup;
                // Column 2 of the same row gets the smazat resource, set alongside every column
                // that is bound.
                dataGridViewObjekt.Rows[0].Cells[2].Value = AspeClient.modulAspe.Properties.Resources.smazat;

                // Joins the two object rows in grid order, so "B" in row 0 and "D" in row 1 give
                // "B;D". An unbound row adds an empty segment, as in "B;". Both cells must be
                // non-null, because ToString on a null Value throws.
                string nastaveniSloup = dataGridViewObjekt.Rows[0].Cells[1].Value.ToString().Trim() + ";" + dataGridViewObjekt.Rows[1].Cells[1].Value.ToString().Trim();
                // Copies the same mapping to every ticked sheet, not only the active one. Binding
                // a column on one sheet therefore overwrites the stored object mapping of all
                // checked sheets.
                foreach (DataGridViewRow dgvr in dataGridViewSesity.Rows)
                {
                    // Incremented before the tick test so that indexSesit keeps matching the
                    // position of dgvr even for rows that are skipped.
                    indexSesit++;
                    // Cell 1 of a sheet row holds its tick. The cast needs a bool there, so an
                    // empty cell would throw.
                    if ((bool)dgvr.Cells[1].Value)
                    {
                        // pametSloupceObjekt is indexed by row position in dataGridViewSesity, so
                        // it needs at least as many entries as that grid has rows.
                        pametSloupceObjekt[indexSesit] = nastaveniSloup;
                    }
                }
            }
            else if (dataGridViewSD.Visible)
            {
                // The SD grid has the same two-row layout as the object grid, and this command
                // binds its row 0.
                dataGridViewSD.Rows[0].Cells[1].Value = propojenySloup;
                dataGridViewSD.Rows[0].Cells[2].Value = AspeClient.modulAspe.Properties.Resources.smazat;

                // Builds the same two-segment string from SD rows 0 and 1; for example, "A" and
                // "C" give "A;C".
                string nastaveniSloup = dataGridViewSD.Rows[0].Cells[1].Value.ToString().Trim() + ";" + dataGridViewSD.Rows[1].Cells[1].Value.ToString().Trim();
                // Uses the same indexSesit counter with its -1 start; only one branch runs per
                // click, so the counter starts fresh here.
                foreach (DataGridViewRow dgvr in dataGridViewSesity.Rows)
                {
                    indexSesit++;
                    if ((bool)dgvr.Cells[1].Value)
                    {
                        // pametSloupceSD is indexed the same way as pametSloupceObjekt, by row
                        // position in dataGridViewSesity.
                        pametSloupceSD[indexSesit] = nastaveniSloup;
                    }
                }
            }
            else if (dataGridViewPolozka.Visible)
            {
                // In the item grid this command fills row 1, not row 0, because row 0 is the order
                // number bound by miPorCislo_Click.
                dataGridViewPolozka.Rows[1].Cells[1].Value = propojenySloup;
                dataGridViewPolozka.Rows[1].Cells[2].Value = AspeClient.modulAspe.Properties.Resources.smazat;

                // Joins column 1 of all twenty item rows, 0 to 19, with ";". The string always has
                // nineteen separators, and each segment's position equals its grid row. With only
                // rows 0 and 1 bound to "A" and "B", it reads "A;B" followed by eighteen empty
                // segments. The grid must have at least twenty rows with no null value in column
                // 1.
                string nastaveniSloup = dataGridViewPolozka.Rows[0].Cells[1].Value.ToString().Trim() +
                                       ";" + dataGridViewPolozka.Rows[1].Cells[1].Value.ToString().Trim() +
                                       ";" + dataGridViewPolozka.Rows[2].Cells[1].Value.ToString().Trim() +
                                       ";" + dataGridViewPolozka.Rows[3].Cells[1].Value.ToString().Trim() +
                                       ";" + dataGridViewPolozka.Rows[4].Cells[1].Value.ToString().Trim() +
                                       ";" + dataGridViewPolozka.Rows[5].Cells[1].Value.ToString().Trim() +
                                       ";" + dataGridViewPolozka.Rows[6].Cells[1].Value.ToString().Trim() +
                                       ";" + dataGridViewPolozka.Rows[7].Cells[1].Value.ToString().Trim() +
                                       ";" + dataGridViewPolozka.Rows[8].Cells[1].Value.ToString().Trim() +
                                       ";" + dataGridViewPolozka.Rows[9].Cells[1].Value.ToString().Trim() +
                                       ";" + dataGridViewPolozka.Rows[10].Cells[1].Value.ToString().Trim() +
                                       ";" + dataGridViewPolozka.Rows[11].Cells[1].Value.ToString().Trim() +
                                       ";" + dataGridViewPolozka.Rows[12].Cells[1].Value.ToString().Trim() +
                                       ";" + dataGridViewPolozka.Rows[13].Cells[1].Value.ToString().Trim() +
                                       ";" + dataGridViewPolozka.Rows[14].Cells[1].Value.ToString().Trim() +
                                       ";" + dataGridViewPolozka.Rows[15].Cells[1].Value.ToString().Trim() +
                                       ";" + dataGridViewPolozka.Rows[16].Cells[1].Value.ToString().Trim() +
                                       ";" + dataGridViewPolozka.Rows[17].Cells[1].Value.ToString().Trim() +
                                       ";" + dataGridViewPolozka.Rows[18].Cells[1].Value.ToString().Trim() +
                                       ";" + dataGridViewPolozka.Rows[19].Cells[1].Value.ToString().Trim();

                // The item mapping is not stored per sheet here; NastaveniSloupceSesitu receives
                // the whole twenty-segment string.
                NastaveniSloupceSesitu(nastaveniSloup);
            }

            // The control is cast to CheckBox before Checked is read. When it is ticked, the
            // result preview is rebuilt straight away.
            if (((CheckBox)chbGridVyslednyExcel).Checked)
            {
                // Called last, after the pamet arrays or NastaveniSloupceSesitu have been updated,
                // and even when no mapping grid was visible.
                NaplnNovyExcel();
            }
        }

        /// <summary>
        /// Popisek objektu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miPopisObjektu_Click(object sender, EventArgs e)
        {
            // Works like miZnackaObjektu_Click, but the column goes into row 1 of the object and
            // SD grids and into row 3 of the item grid.
            string propojenySloup = "";
            // Position counter for the dataGridViewSesity rows in the loops below; it is raised
            // before each tick test, so it starts one below zero.
            int indexSesit = -1;

            // Ticks the active sheet's row, found by ActiveSheetIndex, before its column is bound;
            // an already ticked row is left untouched.
            if (!(bool)((DataTable)dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"])
            {
                ((DataTable)dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"] = true;
            }

            // Uses the same split: indexes 0 to 25 give one letter, and 26 and above give two.
            if (getSelectedCellColumn() < 26)
            {
                // For example, "E12" yields "E".
                propojenySloup = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[getSelectedCellRow(), getSelectedCellColumn()].Name.ToString().Substring(0, 1);
            }
            else
            {
                // For example, "AC3" yields "AC".
                propojenySloup = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[getSelectedCellRow(), getSelectedCellColumn()].Name.ToString().Substring(0, 2);
            }

            if (dataGridViewObjekt.Visible)
            {
                // Row 1 of the object grid is the second segment of its mapping string.
                dataGridViewObjekt.Rows[1].Cells[1].Value = propojenySloup;
                dataGridViewObjekt.Rows[1].Cells[2].Value = AspeClient.modulAspe.Properties.Resources.smazat;

                // For example, with row 0 already "B" and this click setting row 1 to "E", the
                // stored mapping becomes "B;E".
                string nastaveniSloup = dataGridViewObjekt.Rows[0].Cells[1].Value.ToString().Trim() + ";" + dataGridViewObjekt.Rows[1].Cells[1].Value.ToString().Trim();
                // Stores the mapping for every ticked sheet, including the active sheet ticked
                // above whenever that tick is the cell read here.
                foreach (DataGridViewRow dgvr in dataGridViewSesity.Rows)
                {
                    indexSesit++;
                    if ((bool)dgvr.Cells[1].Value)
                    {
                        // Overwrites any earlier object mapping held at that sheet position.
                        pametSloupceObjekt[indexSesit] = nastaveniSloup;
                    }
                }
            }
            else if (dataGridViewSD.Visible)
            {
                // Row 1 of the SD grid, the second segment of its mapping.
                dataGridViewSD.Rows[1].Cells[1].Value = propojenySloup;
                dataGridViewSD.Rows[1].Cells[2].Value = AspeClient.modulAspe.Properties.Resources.smazat;

                // For example, "A" in row 0 and "F" set here give "A;F".
                string nastaveniSloup = dataGridViewSD.Rows[0].Cells[1].Value.ToString().Trim() + ";" + dataGridViewSD.Rows[1].Cells[1].Value.ToString().Trim();
                foreach (DataGridViewRow dgvr in dataGridViewSesity.Rows)
                {
                    indexSesit++;
                    if ((bool)dgvr.Cells[1].Value)
                    {
                        // Indexed by row position, like pametSloupceObjekt.
                        pametSloupceSD[indexSesit] = nastaveniSloup;
                    }
                }
            }
            else if (dataGridViewPolozka.Visible)
            {
                // Row 3 of the item grid, the fourth segment of the item mapping string.
                dataGridViewPolozka.Rows[3].Cells[1].Value = propojenySloup;
                dataGridViewPolozka.Rows[3].Cells[2].Value = AspeClient.modulAspe.Properties.Resources.smazat;

                // Rebuilds all twenty segments so the string keeps a fixed position for each
                // field; only the fourth segment changes on this click.
                string nastaveniSloup = dataGridViewPolozka.Rows[0].Cells[1].Value.ToString().Trim() +
                                       ";" + dataGridViewPolozka.Rows[1].Cells[1].Value.ToString().Trim() +
                                       ";" + dataGridViewPolozka.Rows[2].Cells[1].Value.ToString().Trim() +
                                       ";" + dataGridViewPolozka.Rows[3].Cells[1].Value.ToString().Trim() +
                                       ";" + dataGridViewPolozka.Rows[4].Cells[1].Value.ToString().Trim() +
                                       ";" + dataGridViewPolozka.Rows[5].Cells[1].Value.ToString().Trim() +
                                       ";" + dataGridViewPolozka.Rows[6].Cells[1].Value.ToString().Trim() +
                                       ";" + dataGridViewPolozka.Rows[7].Cells[1].Value.ToString().Trim() +
                                       ";" + dataGridViewPolozka.Rows[8].Cells[1].Value.ToString().Trim() +
                                       ";" + dataGridViewPolozka.Rows[9].Cells[1].Value.ToString().Trim() +
                                       ";" + dataGridViewPolozka.Rows[10].Cells[1].Value.ToString().Trim() +
                                       ";" + dataGridViewPolozka.Rows[11].Cells[1].Value.ToString().Trim() +
                                       ";" + dataGridViewPolozka.Rows[12].Cells[1].Value.ToString().Trim() +
                                       ";" + dataGridViewPolozka.Rows[13].Cells[1].Value.ToString().Trim() +
                                       ";" + dataGridViewPolozka.Rows[14].Cells[1].Value.ToString().Trim() +
                                       ";" + dataGridViewPolozka.Rows[15].Cells[1].Value.ToString().Trim() +
                                       ";" + dataGridViewPolozka.Rows[16].Cells[1].Value.ToString().Trim() +
                                       ";" + dataGridViewPolozka.Rows[17].Cells[1].Value.ToString().Trim() +
                                       ";" + dataGridViewPolozka.Rows[18].Cells[1].Value.ToString().Trim() +
                                       ";" + dataGridViewPolozka.Rows[19].Cells[1].Value.ToString().Trim();

                // Passes the updated twenty-segment mapping on for the active workbook settings.
                NastaveniSloupceSesitu(nastaveniSloup);
            }

            // The preview is refreshed whether or not a mapping grid was visible.
            if (((CheckBox)chbGridVyslednyExcel).Checked)
            {
                NaplnNovyExcel();
            }
        }

        #endregion

        #region polozky "Popup menu" 
        /// <summary>
        /// Poradove číslo položky
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miPorCislo_Click(object sender, EventArgs e)
        {
            // The item commands do nothing unless dataGridViewPolozka is visible. In that case
            // even the sheet tick is skipped, unlike in the object commands.
            if (dataGridViewPolozka.Visible)
            {
                // Receives the one or two column letters of the selected cell.
                string propojenySloup = "";
                // Ticks the active sheet before the column is bound; the table row is found by
                // ActiveSheetIndex.
                if (!(bool)((DataTable)dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"])
                {
                    ((DataTable)dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"] = true;
                }

                // One letter below index 26, otherwise two.
                if (getSelectedCellColumn() < 26)
                {
                    propojenySloup = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[getSelectedCellRow(), getSelectedCellColumn()].Name.ToString().Substring(0, 1);
                }
                else
                {
                    propojenySloup = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[getSelectedCellRow(), getSelectedCellColumn()].Name.ToString().Substring(0, 2);
                }
                // Row 0 of the item grid is the order number, the first segment of the mapping
                // string.
                dataGridViewPolozka.Rows[0].Cells[1].Value = propojenySloup;
                // Puts the smazat resource into column 2 next to the bound letters.
                dataGridViewPolozka.Rows[0].Cells[2].Value = AspeClient.modulAspe.Properties.Resources.smazat;

                // For example, with "A" selected and no other row bound, the result is "A"
                // followed by nineteen semicolons. Each of the twenty rows must hold a non-null
                // value.
                string nastaveniSloup = dataGridViewPolozka.Rows[0].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[1].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[2].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[3].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[4].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[5].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[6].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[7].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[8].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[9].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[10].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[11].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[12].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[13].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[14].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[15].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[16].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[17].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[18].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[19].Cells[1].Value.ToString().Trim();

                // Hands the whole item mapping over; nothing is written to the pamet arrays by the
                // item commands.
                NastaveniSloupceSesitu(nastaveniSloup);

                // Inside the visibility check, so the preview is refreshed only when the item grid
                // was updated.
                if (((CheckBox)chbGridVyslednyExcel).Checked)
                {
                    // Rebuilds the result preview after the new mapping has been passed on.
                    NaplnNovyExcel();
                }
            }
        }

        /// <summary>
        /// Varianta položky
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miVariantaPol_Click(object sender, EventArgs e)
        {
            // Acts only while the item grid is visible.
            if (dataGridViewPolozka.Visible)
            {
                string propojenySloup = "";
                // Ticks the active sheet in the sheet table.
                if (!(bool)((DataTable)dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"])
                {
                    ((DataTable)dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"] = true;
                }

                // One letter below index 26, otherwise two.
                if (getSelectedCellColumn() < 26)
                {
                    propojenySloup = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[getSelectedCellRow(), getSelectedCellColumn()].Name.ToString().Substring(0, 1);
                }
                else
                {
                    propojenySloup = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[getSelectedCellRow(), getSelectedCellColumn()].Name.ToString().Substring(0, 2);
                }
                // Row 2 of the item grid, the variant, is the third segment of the mapping.
                dataGridViewPolozka.Rows[2].Cells[1].Value = propojenySloup;
                // Sets the smazat resource beside the variant column.
                dataGridViewPolozka.Rows[2].Cells[2].Value = AspeClient.modulAspe.Properties.Resources.smazat;

                // For example, with row 0 "A" and this click binding "C", the string starts "A;;C"
                // and continues with empty segments up to twenty.
                string nastaveniSloup = dataGridViewPolozka.Rows[0].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[1].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[2].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[3].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[4].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[5].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[6].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[7].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[8].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[9].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[10].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[11].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[12].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[13].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[14].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[15].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[16].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[17].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[18].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[19].Cells[1].Value.ToString().Trim();

                // Passes the updated item mapping on.
                NastaveniSloupceSesitu(nastaveniSloup);

                // Refreshes the preview only if chbGridVyslednyExcel is ticked.
                if (((CheckBox)chbGridVyslednyExcel).Checked)
                {
                    NaplnNovyExcel();
                }
            }
        }

        /// <summary>
        /// Měrná jednotka položky
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miMJPol_Click(object sender, EventArgs e)
        {
            // Acts only while the item grid is visible.
            if (dataGridViewPolozka.Visible)
            {
                string propojenySloup = "";
                // Ticks the active sheet in the sheet table.
                if (!(bool)((DataTable)dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"])
                {
                    ((DataTable)dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"] = true;
                }

                // One letter below index 26, otherwise two.
                if (getSelectedCellColumn() < 26)
                {
                    propojenySloup = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[getSelectedCellRow(), getSelectedCellColumn()].Name.ToString().Substring(0, 1);
                }
                else
                {
                    propojenySloup = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[getSelectedCellRow(), getSelectedCellColumn()].Name.ToString().Substring(0, 2);
                }
                // Row 4 of the item grid, the unit of measure, is the fifth segment of the
                // mapping.
                dataGridViewPolozka.Rows[4].Cells[1].Value = propojenySloup;
                // Sets the smazat resource beside the unit column.
                dataGridViewPolozka.Rows[4].Cells[2].Value = AspeClient.modulAspe.Properties.Resources.smazat;

                // Rebuilds all twenty segments, so the unit letters land after the fourth ";".
                string nastaveniSloup = dataGridViewPolozka.Rows[0].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[1].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[2].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[3].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[4].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[5].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[6].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[7].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[8].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[9].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[10].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[11].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[12].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[13].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[14].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[15].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[16].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[17].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[18].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[19].Cells[1].Value.ToString().Trim();

                // Passes the updated item mapping on.
                NastaveniSloupceSesitu(nastaveniSloup);

                // Refreshes the preview only if chbGridVyslednyExcel is ticked.
                if (((CheckBox)chbGridVyslednyExcel).Checked)
                {
                    NaplnNovyExcel();
                }
            }
        }

        /// <summary>
        /// Množství položky
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miMnozstviPol_Click(object sender, EventArgs e)
        {
            // Acts only while the item grid is visible.
            if (dataGridViewPolozka.Visible)
            {
                string propojenySloup = "";
                // Ticks the active sheet in the sheet table.
                if (!(bool)((DataTable)dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"])
                {
                    ((DataTable)dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"] = true;
                }

                // One letter below index 26, otherwise two.
                if (getSelectedCellColumn() < 26)
                {
                    propojenySloup = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[getSelectedCellRow(), getSelectedCellColumn()].Name.ToString().Substring(0, 1);
                }
                else
                {
                    propojenySloup = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[getSelectedCellRow(), getSelectedCellColumn()].Name.ToString().Substring(0, 2);
                }
                // Row 5 of the item grid, the quantity, is the sixth segment of the mapping.
                dataGridViewPolozka.Rows[5].Cells[1].Value = propojenySloup;
                // Sets the smazat resource beside the quantity column.
                dataGridViewPolozka.Rows[5].Cells[2].Value = AspeClient.modulAspe.Properties.Resources.smazat;

                // Rebuilds all twenty segments; for example, binding "F" here puts "F" after the
                // fifth ";".
                string nastaveniSloup = dataGridViewPolozka.Rows[0].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[1].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[2].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[3].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[4].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[5].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[6].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[7].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[8].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[9].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[10].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[11].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[12].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[13].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[14].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[15].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[16].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[17].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[18].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[19].Cells[1].Value.ToString().Trim();

                // Passes the updated item mapping on.
                NastaveniSloupceSesitu(nastaveniSloup);

                // Refreshes the preview only if chbGridVyslednyExcel is ticked.
                if (((CheckBox)chbGridVyslednyExcel).Checked)
                {
                    NaplnNovyExcel();
                }
            }
        }

        /// <summary>
        /// Celková nákladová cena položky
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miNCPol_Click(object sender, EventArgs e)
        {
            // Acts only while the item grid is visible.
            if (dataGridViewPolozka.Visible)
            {
                string propojenySloup = "";
                // Ticks the active sheet in the sheet table.
                if (!(bool)((DataTable)dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"])
                {
                    ((DataTable)dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"] = true;
                }

                // One letter below index 26, otherwise two.
                if (getSelectedCellColumn() < 26)
                {
                    propojenySloup = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[getSelectedCellRow(), getSelectedCellColumn()].Name.ToString().Substring(0, 1);
                }
                else
                {
                    propojenySloup = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[getSelectedCellRow(), getSelectedCellColumn()].Name.ToString().Substring(0, 2);
                }
                // Row 6 of the item grid, the total cost price, is the seventh segment of the
                // mapping.
                dataGridViewPolozka.Rows[6].Cells[1].Value = propojenySloup;
                // Sets the smazat resource beside the cost-price column.
                dataGridViewPolozka.Rows[6].Cells[2].Value = AspeClient.modulAspe.Properties.Resources.smazat;

                // Rebuilds all twenty segments, so the cost-price letters land after the sixth
                // ";".
                string nastaveniSloup = dataGridViewPolozka.Rows[0].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[1].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[2].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[3].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[4].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[5].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[6].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[7].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[8].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[9].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[10].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[11].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[12].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[13].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[14].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[15].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[16].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[17].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[18].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[19].Cells[1].Value.ToString().Trim();

                // Passes the updated item mapping on.
                NastaveniSloupceSesitu(nastaveniSloup);

                // Refreshes the preview only if chbGridVyslednyExcel is ticked.
                if (((CheckBox)chbGridVyslednyExcel).Checked)
                {
                    NaplnNovyExcel();
                }
            }
        }

        /// <summary>
        /// Procento marže/rezie z nákladové ceny položky
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miProcentoPol_Click(object sender, EventArgs e)
        {
            // Acts only while the item grid is visible.
            if (dataGridViewPolozka.Visible)
            {
                string propojenySloup = "";
                // Ticks the active sheet in the sheet table.
                if (!(bool)((DataTable)dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"])
                {
                    ((DataTable)dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"] = true;
                }

                // One letter below index 26, otherwise two.
                if (getSelectedCellColumn() < 26)
                {
                    propojenySloup = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[getSelectedCellRow(), getSelectedCellColumn()].Name.ToString().Substring(0, 1);
                }
                else
                {
                    propojenySloup = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[getSelectedCellRow(), getSelectedCellColumn()].Name.ToString().Substring(0, 2);
                }
                // Row 7 of the item grid, the margin or overhead percentage, is the eighth segment
                // of the mapping.
                dataGridViewPolozka.Rows[7].Cells[1].Value = propojenySloup;
                // Sets the smazat resource beside the percentage column.
                dataGridViewPolozka.Rows[7].Cells[2].Value = AspeClient.modulAspe.Properties.Resources.smazat;

                // Rebuilds all twenty segments, so the percentage letters land after the seventh
                // ";".
                string nastaveniSloup = dataGridViewPolozka.Rows[0].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[1].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[2].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[3].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[4].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[5].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[6].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[7].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[8].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[9].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[10].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[11].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[12].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[13].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[14].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[15].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[16].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[17].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[18].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[19].Cells[1].Value.ToString().Trim();

                // Passes the updated item mapping on.
                NastaveniSloupceSesitu(nastaveniSloup);

                // Refreshes the preview only if chbGridVyslednyExcel is ticked.
                if (((CheckBox)chbGridVyslednyExcel).Checked)
                {
                    NaplnNovyExcel();
                }
            }
        }

        /// <summary>
        /// Celková jednotková cena položky
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miJCPol_Click(object sender, EventArgs e)
        {
            // Acts only while the item grid is visible; rows 9 to 19 are read below but bound by
            // no command in this file.
            if (dataGridViewPolozka.Visible)
            {
                string propojenySloup = "";
                // Ticks the active sheet in the sheet table.
                if (!(bool)((DataTable)dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"])
                {
                    ((DataTable)dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"] = true;
                }

                // One letter below index 26, otherwise two.
                if (getSelectedCellColumn() < 26)
                {
                    propojenySloup = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[getSelectedCellRow(), getSelectedCellColumn()].Name.ToString().Substring(0, 1);
                }
                else
                {
                    propojenySloup = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[getSelectedCellRow(), getSelectedCellColumn()].Name.ToString().Substring(0, 2);
                }
                // Row 8 of the item grid, the total unit price, is the ninth segment of the
                // mapping.
                dataGridViewPolozka.Rows[8].Cells[1].Value = propojenySloup;
                // Sets the smazat resource beside the unit-price column.
                dataGridViewPolozka.Rows[8].Cells[2].Value = AspeClient.modulAspe.Properties.Resources.smazat;

                // Rebuilds all twenty segments; for example, binding "AB" here puts "AB" after the
                // eighth ";".
                string nastaveniSloup = dataGridViewPolozka.Rows[0].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[1].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[2].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[3].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[4].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[5].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[6].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[7].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[8].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[9].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[10].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[11].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[12].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[13].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[14].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[15].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[16].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[17].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[18].Cells[1].Value.ToString().Trim() +
                                        ";" + dataGridViewPolozka.Rows[19].Cells[1].Value.ToString().Trim();

                // Passes the updated item mapping on.
                NastaveniSloupceSesitu(nastaveniSloup);

                // Refreshes the preview only if chbGridVyslednyExcel is ticked.
                if (((CheckBox)chbGridVyslednyExcel).Checked)
                {
                    // Rebuilds the result preview as the last step of the command.
                    NaplnNovyExcel();
                }
            }
        }
        #endregion
    }
}
