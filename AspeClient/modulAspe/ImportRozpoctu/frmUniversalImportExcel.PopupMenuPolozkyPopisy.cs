/*
 * Click handlers that link the column of the selected spreadsheet cell to one of the field rows of
 * dataGridViewPolozka, each handler always writing to its own fixed row. Each handler flags the
 * active sheet in the table behind dataGridViewSesity, takes the column letters from the selected
 * cell's A1-style name, and puts them in column 1 of its row with the smazat resource in column 2.
 * It then joins column 1 of rows 0 to 19 with semicolons and passes the string to
 * NastaveniSloupceSesitu. Eight handlers next refill the result workbook through NaplnNovyExcel
 * when chbGridVyslednyExcel is checked, while miPopisPol_Click and miVykazVymerPol_Click call
 * Obarvi for the active sheet every time. While dataGridViewPolozka is hidden, a click does
 * nothing at all.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Aspose.Cells;
using Aspose.Cells.GridDesktop;
using ICSharpCode.SharpZipLib.Zip;
using Aspose.Cells.Charts;
using Excel = Microsoft.Office.Interop.Excel;
using System.Data.SqlClient;
using AspeClient.Tools;



namespace AspeClient.modulAspe.ImportRozpoctu
{
    public partial class frmUniversalImportExcel : AspeClient.Tools.AspeBaseForm
    {

            /// <summary>
            /// Links the selected column to row 9 of dataGridViewPolozka. Row 9 is the tenth
            /// semicolon-separated field of the string built below, counting from zero, because
            /// that string follows row order. To move this field to another row, only the two
            /// writes to Rows[9] need changing; its position in the string follows automatically.
            /// </summary>
            private void miPopisAnglickyPol_Click(object sender, EventArgs e)
            {
                // When the field grid is hidden, the click leaves the sheet flag, the grid and the
                // stored settings untouched.
                if (this.dataGridViewPolozka.Visible)
                {

                    // Starts empty, but one of the two branches below always overwrites it, so the
                    // empty value never reaches the grid.
                    string pismeno = "";
                    // Rows of the DataTable behind dataGridViewSesity are looked up by
                    // gridDesktop1.ActiveSheetIndex, so row k must describe worksheet k, in the
                    // same order and with as many rows as there are sheets. The "check" value must
                    // be a bool, because the unboxing cast throws on DBNull. Linking a column only
                    // ever raises this flag, and none of these handlers set it back to false.
                    if (!(bool)((System.Data.DataTable)this.dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"])
                    {
                        ((System.Data.DataTable)this.dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"] = true;
                    }


                    // Column indexes 0 to 25 have one-letter names A to Z, so for them the first
                    // character of the cell name is the whole column part. From index 26 (AA)
                    // onward the name starts with two letters. Example: a cell named "C5" at
                    // column index 2 gives "C", and a cell named "AB5" at index 27 gives "AB".
                    if (this.getSelectedCellColumn() < 26)
                    {
                        // The row of the selected cell only picks a cell within the chosen column,
                        // so any row gives the same letters. What gets stored is a column, not a
                        // single cell.
                        pismeno = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[this.getSelectedCellRow(), this.getSelectedCellColumn()].Name.ToString().Substring(0, 1);
                    }
                    else
                    {
                        // The number of characters taken depends only on the column index compared
                        // with 26, never on the length of the name itself.
                        pismeno = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[this.getSelectedCellRow(), this.getSelectedCellColumn()].Name.ToString().Substring(0, 2);
                    }

                    //zápis písmena sloupce do sloupce Excel

                    dataGridViewPolozka.Rows[9].Cells[1].Value = pismeno;

                    dataGridViewPolozka.Rows[9].Cells[2].Value = modulAspe.Properties.Resources.smazat; // aby bylo jasné že toto pole už je namapované

                    // Builds the whole mapping as twenty fields in row order 0 to 19, joined by
                    // ";" with no trailing separator, so a field's position is what identifies it.
                    // Row 9 was written just above, so the string already holds the new letters.
                    // ToString is called on every Value, so each of the twenty cells must be
                    // non-null; Trim removes surrounding spaces. Example: if this row holds "C"
                    // and every other cell is empty, the result is nine semicolons, then "C", then
                    // ten semicolons.
                    string nastaveni = dataGridViewPolozka.Rows[0].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[1].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[2].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[3].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[4].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[5].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[6].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[7].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[8].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[9].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[10].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[11].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[12].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[13].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[14].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[15].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[16].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[17].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[18].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[19].Cells[1].Value.ToString().Trim();

                    // The complete string goes over every time, not just the changed field, so
                    // NastaveniSloupceSesitu always receives all twenty mappings together.
                    NastaveniSloupceSesitu(nastaveni);

                    // The result workbook is refilled only when chbGridVyslednyExcel is checked.
                    // Otherwise the new mapping is stored, but the result view stays as it was
                    // until something else refills it.
                    if (this.chbGridVyslednyExcel.Checked)
                    {
                        this.NaplnNovyExcel();
                    }


                }



            }
        /// <summary>
        /// Same sequence as miPopisAnglickyPol_Click, but it writes row 11, which becomes field
        /// index 11 of the settings string. Row 10, the field between them, is written by
        /// miPopisPol_Click.
        /// </summary>
        private void miDoplnujiciPopisAnglickyPol_Click(object sender, EventArgs e)
        {
            // When the grid is hidden, nothing changes, including the "check" flag of the active
            // sheet.
            if (this.dataGridViewPolozka.Visible)
            {

                string pismeno = "";

                // If the sheet is already flagged, the row is left as it is; if it is not, it
                // becomes true. In both cases the sheet ends up flagged.
                if (!(bool)((System.Data.DataTable)this.dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"])
                {
                    ((System.Data.DataTable)this.dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"] = true;
                }

                // The threshold of 26 is the number of letters A to Z: index 25 is Z, and index 26
                // is the first two-letter column, AA.
                if (this.getSelectedCellColumn() < 26)
                {
                    pismeno = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[this.getSelectedCellRow(), this.getSelectedCellColumn()].Name.ToString().Substring(0, 1);
                }
                else
                {
                    pismeno = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[this.getSelectedCellRow(), this.getSelectedCellColumn()].Name.ToString().Substring(0, 2);
                }

                //zápis písmena sloupce do sloupce Excel

                dataGridViewPolozka.Rows[11].Cells[1].Value = pismeno;

                dataGridViewPolozka.Rows[11].Cells[2].Value = modulAspe.Properties.Resources.smazat; // aby bylo jasné že toto pole už je namapované

                // Row 11 already holds the new letters here. The other nineteen fields carry
                // whatever column 1 of their rows currently shows, whether or not those rows were
                // ever linked.
                string nastaveni = dataGridViewPolozka.Rows[0].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[1].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[2].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[3].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[4].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[5].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[6].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[7].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[8].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[9].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[10].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[11].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[12].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[13].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[14].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[15].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[16].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[17].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[18].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[19].Cells[1].Value.ToString().Trim();

                // Because the whole string is rebuilt, a value typed or changed earlier in another
                // row's column 1 is sent along with this mapping.
                NastaveniSloupceSesitu(nastaveni);

                // With the checkbox cleared, the settings call above is the only effect beyond the
                // grid and the sheet flag.
                if (this.chbGridVyslednyExcel.Checked)
                {
                    this.NaplnNovyExcel();
                }

            }



        }


        /// <summary>
        /// Links the selected column to row 12, which is field index 12 of the string passed to
        /// NastaveniSloupceSesitu. Apart from the row index, the steps match those of the other
        /// handlers that end in the NaplnNovyExcel check.
        /// </summary>
        private void miJednotkovaHmotnostPol_Click(object sender, EventArgs e)
        {
            if (this.dataGridViewPolozka.Visible)
            {

                string pismeno = "";
                // The index into the sheet table is read from gridDesktop1 again here, so it
                // always matches the worksheet whose cell supplies the letters below.
                if (!(bool)((System.Data.DataTable)this.dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"])
                {
                    ((System.Data.DataTable)this.dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"] = true;
                }


                // A cell named "Z3" at index 25 still takes the single-letter branch and gives
                // "Z"; the next column, "AA3", takes the other branch.
                if (this.getSelectedCellColumn() < 26)
                {
                    pismeno = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[this.getSelectedCellRow(), this.getSelectedCellColumn()].Name.ToString().Substring(0, 1);
                }
                else
                {
                    pismeno = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[this.getSelectedCellRow(), this.getSelectedCellColumn()].Name.ToString().Substring(0, 2);
                }

                //zápis písmena sloupce do sloupce Excel

                dataGridViewPolozka.Rows[12].Cells[1].Value = pismeno;

                dataGridViewPolozka.Rows[12].Cells[2].Value = modulAspe.Properties.Resources.smazat; // aby bylo jasné že toto pole už je namapované

                // Twenty fields with nineteen separators. If the grid had fewer than twenty rows,
                // indexing Rows[19] would throw before NastaveniSloupceSesitu is reached, and the
                // settings would not be updated even though row 12 was already written.
                string nastaveni = dataGridViewPolozka.Rows[0].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[1].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[2].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[3].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[4].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[5].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[6].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[7].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[8].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[9].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[10].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[11].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[12].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[13].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[14].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[15].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[16].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[17].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[18].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[19].Cells[1].Value.ToString().Trim();

                // Called before NaplnNovyExcel, so any refill happens after the new mapping has
                // been handed over.
                NastaveniSloupceSesitu(nastaveni);
                // The refill depends only on the checkbox state at the moment of the click.
                if (this.chbGridVyslednyExcel.Checked)
                {
                    this.NaplnNovyExcel();
                }
            }



        }

        /// <summary>
        /// Links the selected column to row 13, field index 13 of the settings string, which sits
        /// right after the row 12 field set by miJednotkovaHmotnostPol_Click.
        /// </summary>
        private void miJednotkovaHmotnost2Pol_Click(object sender, EventArgs e)
        {
            // All work, including raising the sheet flag, is gated on the field grid being
            // visible.
            if (this.dataGridViewPolozka.Visible)
            {
                string pismeno = "";
                // Raising the flag for the active sheet keeps the sheet list consistent with the
                // mapping: any sheet whose column was just linked is shown as checked.
                if (!(bool)((System.Data.DataTable)this.dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"])
                {
                    ((System.Data.DataTable)this.dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"] = true;
                }


                // The comparison uses the zero-based column index from getSelectedCellColumn, not
                // the number of characters in the cell name.
                if (this.getSelectedCellColumn() < 26)
                {
                    pismeno = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[this.getSelectedCellRow(), this.getSelectedCellColumn()].Name.ToString().Substring(0, 1);
                }
                else
                {
                    pismeno = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[this.getSelectedCellRow(), this.getSelectedCellColumn()].Name.ToString().Substring(0, 2);
                }

                //zápis písmena sloupce do sloupce Excel

                dataGridViewPolozka.Rows[13].Cells[1].Value = pismeno;

                // The smazat resource goes in column 2 of the same row as the letters, so rows 13
                // and 12 can each be recognised separately as linked.
                dataGridViewPolozka.Rows[13].Cells[2].Value = modulAspe.Properties.Resources.smazat; // aby bylo jasné že toto pole už je namapované

                // The same twenty-field layout as in every handler here. Because each handler
                // builds its own copy, any change to the field count or separator has to be
                // repeated in all ten handlers to keep the strings identical.
                string nastaveni = dataGridViewPolozka.Rows[0].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[1].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[2].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[3].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[4].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[5].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[6].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[7].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[8].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[9].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[10].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[11].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[12].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[13].Cells[1].Value.ToString().Trim() + ";" 
                                              + dataGridViewPolozka.Rows[14].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[15].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[16].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[17].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[18].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[19].Cells[1].Value.ToString().Trim();

                // Receives all twenty fields, with row 13 now carrying the letters just chosen.
                NastaveniSloupceSesitu(nastaveni);

                // Skipped when the checkbox is cleared; the mapping is still stored by the call
                // above.
                if (this.chbGridVyslednyExcel.Checked)
                {
                    this.NaplnNovyExcel();
                }


            }



        }


        /// <summary>
        /// Links the selected column to row 15, field index 15 of the settings string. Row 14 is
        /// written by miVykazVymerPol_Click, and row 16 is not written by any of these handlers;
        /// its column 1 value is passed along as it stands.
        /// </summary>
        private void miVyraz2Pol_Click(object sender, EventArgs e)
        {
            // With the grid hidden, the click has no effect.
            if (this.dataGridViewPolozka.Visible)
            {
                string pismeno = "";
                // The "check" flag is raised before the letters are read, so it is set even if
                // reading the cell name throws afterwards.
                if (!(bool)((System.Data.DataTable)this.dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"])
                {
                    ((System.Data.DataTable)this.dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"] = true;
                }

                // Example: column index 30 gives a name such as "AE7", and the two-letter branch
                // yields "AE".
                if (this.getSelectedCellColumn() < 26)
                {
                    pismeno = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[this.getSelectedCellRow(), this.getSelectedCellColumn()].Name.ToString().Substring(0, 1);
                }
                else
                {
                    pismeno = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[this.getSelectedCellRow(), this.getSelectedCellColumn()].Name.ToString().Substring(0, 2);
                }

                //zápis písmena sloupce do sloupce Excel

                dataGridViewPolozka.Rows[15].Cells[1].Value = pismeno;

                // Marks row 15 as linked in its third column, just as the other handlers mark
                // their own rows.
                dataGridViewPolozka.Rows[15].Cells[2].Value = modulAspe.Properties.Resources.smazat; // aby bylo jasné že toto pole už je namapované

                // Row 15 sits at field index 15, so in the joined string it follows fifteen
                // semicolons.
                string nastaveni = dataGridViewPolozka.Rows[0].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[1].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[2].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[3].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[4].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[5].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[6].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[7].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[8].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[9].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[10].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[11].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[12].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[13].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[14].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[15].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[16].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[17].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[18].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[19].Cells[1].Value.ToString().Trim();

                // The new string replaces the whole mapping at once, so fields from other rows are
                // sent again unchanged.
                NastaveniSloupceSesitu(nastaveni);

                // Only when chbGridVyslednyExcel is checked; otherwise the result workbook is not
                // touched.
                if (this.chbGridVyslednyExcel.Checked)
                {
                    this.NaplnNovyExcel();
                }




            }








        }



        /// <summary>
        /// Links the selected column to row 17, field index 17 of the settings string. Linking the
        /// same column again rewrites the same letters, and linking another column replaces them,
        /// because the row holds only one value.
        /// </summary>
        private void miCenSoustavaPol_Click(object sender, EventArgs e)
        {
            // Nothing is flagged or written while dataGridViewPolozka is hidden.
            if (this.dataGridViewPolozka.Visible)
            {

                string pismeno = "";
                // Looks up the sheet row by ActiveSheetIndex, so the flagged sheet is the one on
                // screen in gridDesktop1 when the click arrives.
                if (!(bool)((System.Data.DataTable)this.dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"])
                {
                    ((System.Data.DataTable)this.dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"] = true;
                }

                // The same one- or two-letter split as in every handler. A column name is taken
                // from the selected cell of the active worksheet, not from any other sheet.
                if (this.getSelectedCellColumn() < 26)
                {
                    pismeno = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[this.getSelectedCellRow(), this.getSelectedCellColumn()].Name.ToString().Substring(0, 1);
                }
                else
                {
                    pismeno = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[this.getSelectedCellRow(), this.getSelectedCellColumn()].Name.ToString().Substring(0, 2);
                }

                //zápis písmena sloupce do sloupce Excel

                dataGridViewPolozka.Rows[17].Cells[1].Value = pismeno;

                // The same resource is used for every linked row; only the row index differs.
                dataGridViewPolozka.Rows[17].Cells[2].Value = modulAspe.Properties.Resources.smazat; // aby bylo jasné že toto pole už je namapované

                // Row 17 was set just above, so field index 17 of this string already carries the
                // new letters.
                string nastaveni = dataGridViewPolozka.Rows[0].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[1].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[2].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[3].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[4].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[5].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[6].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[7].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[8].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[9].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[10].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[11].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[12].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[13].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[14].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[15].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[16].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[17].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[18].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[19].Cells[1].Value.ToString().Trim();

                // Settings are handed over before the optional refill below.
                NastaveniSloupceSesitu(nastaveni);

                // The result workbook is refreshed only when the checkbox is checked.
                if (this.chbGridVyslednyExcel.Checked)
                {
                    this.NaplnNovyExcel();
                }



            }

        }




        /// <summary>
        /// Links the selected column to row 18, field index 18, the second-to-last field of the
        /// settings string.
        /// </summary>
        private void miDodavkaPol_Click(object sender, EventArgs e)
        {
            // The whole handler is a no-op while the grid is hidden.
            if (this.dataGridViewPolozka.Visible)
            {

                string pismeno = "";


                // A sheet already marked as checked stays checked; one that was not becomes
                // checked because one of its columns is now linked.
                if (!(bool)((System.Data.DataTable)this.dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"])
                {
                    ((System.Data.DataTable)this.dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"] = true;
                }


                // A one-letter column name for indexes up to 25, two letters from 26 on.
                if (this.getSelectedCellColumn() < 26)
                {
                    pismeno = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[this.getSelectedCellRow(), this.getSelectedCellColumn()].Name.ToString().Substring(0, 1);
                }
                else
                {
                    pismeno = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[this.getSelectedCellRow(), this.getSelectedCellColumn()].Name.ToString().Substring(0, 2);
                }

                //zápis písmena sloupce do sloupce Excel

                dataGridViewPolozka.Rows[18].Cells[1].Value = pismeno;

                // Column 2 gets the smazat resource so that row 18 shows as linked.
                dataGridViewPolozka.Rows[18].Cells[2].Value = modulAspe.Properties.Resources.smazat; // aby bylo jasné že toto pole už je namapované




                // In the joined string, row 18 is followed by one more separator and the row 19
                // field.
                string nastaveni = dataGridViewPolozka.Rows[0].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[1].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[2].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[3].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[4].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[5].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[6].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[7].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[8].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[9].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[10].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[11].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[12].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[13].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[14].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[15].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[16].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[17].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[18].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[19].Cells[1].Value.ToString().Trim();

                // The full twenty-field string replaces the previous settings.
                NastaveniSloupceSesitu(nastaveni);

                // Refill only when chbGridVyslednyExcel is checked.
                if (this.chbGridVyslednyExcel.Checked)
                {
                    this.NaplnNovyExcel();
                }

            }
        }





        /// <summary>
        /// Links the selected column to row 19, the last field of the settings string. That field
        /// has no semicolon after it, so in the joined string the new letters are its final
        /// characters.
        /// </summary>
        private void miMontazPol_Click(object sender, EventArgs e)
        {
            // No change of any kind while the field grid is hidden.
            if (this.dataGridViewPolozka.Visible)
            {

                string pismeno = "";
                // The sheet list row for the active worksheet becomes checked if it was not
                // already.
                if (!(bool)((System.Data.DataTable)this.dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"])
                {
                    ((System.Data.DataTable)this.dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"] = true;
                }


                // Same column-letter rule: index 25 and below gives one letter, 26 and above gives
                // two.
                if (this.getSelectedCellColumn() < 26)
                {
                    pismeno = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[this.getSelectedCellRow(), this.getSelectedCellColumn()].Name.ToString().Substring(0, 1);
                }
                else
                {
                    pismeno = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[this.getSelectedCellRow(), this.getSelectedCellColumn()].Name.ToString().Substring(0, 2);
                }

                //zápis písmena sloupce do sloupce Excel

                dataGridViewPolozka.Rows[19].Cells[1].Value = pismeno;

                // Row 19 shows the smazat resource once it is linked.
                dataGridViewPolozka.Rows[19].Cells[2].Value = modulAspe.Properties.Resources.smazat; // aby bylo jasné že toto pole už je namapované


                // Example: if only this row holds "D" and every other cell is empty, the string is
                // nineteen semicolons followed by "D".
                string nastaveni = dataGridViewPolozka.Rows[0].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[1].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[2].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[3].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[4].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[5].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[6].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[7].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[8].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[9].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[10].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[11].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[12].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[13].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[14].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[15].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[16].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[17].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[18].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[19].Cells[1].Value.ToString().Trim();


                // The complete mapping, now ending with the row 19 letters, is sent in one call.
                NastaveniSloupceSesitu(nastaveni);

                // The result workbook is refilled only when the checkbox is checked.
                if (this.chbGridVyslednyExcel.Checked)
                {
                    this.NaplnNovyExcel();
                }


            }











        }


        /// <summary>
        /// Links the selected column to row 10, field index 10 of the settings string. Unlike the
        /// handlers that check chbGridVyslednyExcel, it always ends by calling Obarvi for the
        /// active sheet and never calls NaplnNovyExcel, whatever the checkbox state.
        /// </summary>
        private void miPopisPol_Click(object sender, EventArgs e)
        {
            // When the grid is hidden, neither the settings nor the coloring via Obarvi is
            // touched.
            if (this.dataGridViewPolozka.Visible)
            {
                string pismeno = "";

                // Same sheet flag as the other handlers: once one of its columns is linked, the
                // active sheet becomes checked in the sheet list.
                if (!(bool)((System.Data.DataTable)this.dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"])
                {
                    ((System.Data.DataTable)this.dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"] = true;
                }


                // Column letters are taken the same way as elsewhere; a cell named "B2" at index 1
                // gives "B".
                if (this.getSelectedCellColumn() < 26)
                {
                    pismeno = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[this.getSelectedCellRow(), this.getSelectedCellColumn()].Name.ToString().Substring(0, 1);
                }
                else
                {
                    pismeno = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[this.getSelectedCellRow(), this.getSelectedCellColumn()].Name.ToString().Substring(0, 2);
                }

                //zápis písmena sloupce do sloupce Excel

                dataGridViewPolozka.Rows[10].Cells[1].Value = pismeno;

                // Row 10 is marked with the smazat resource in column 2.
                dataGridViewPolozka.Rows[10].Cells[2].Value = modulAspe.Properties.Resources.smazat; // aby bylo jasné že toto pole už je namapované


                // Row 10 has already been updated, so field index 10 of the string holds the new
                // letters.
                string nastaveni = dataGridViewPolozka.Rows[0].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[1].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[2].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[3].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[4].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[5].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[6].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[7].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[8].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[9].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[10].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[11].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[12].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[13].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[14].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[15].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[16].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[17].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[18].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[19].Cells[1].Value.ToString().Trim();

                // Settings are stored first, so Obarvi runs after the new mapping has been passed
                // on.
                NastaveniSloupceSesitu(nastaveni);

                // Called with the active sheet index every time this branch runs, with no checkbox
                // test, so the active worksheet is recolored after each change to this row.
                this.Obarvi(this.gridDesktop1.ActiveSheetIndex);



            }




        }

        /// <summary>
        /// Links the selected column to row 14, field index 14 of the settings string. Like
        /// miPopisPol_Click, it ends with Obarvi on the active sheet instead of the NaplnNovyExcel
        /// check.
        /// </summary>
        private void miVykazVymerPol_Click(object sender, EventArgs e)
        {
            // With the grid hidden, the sheet flag, the grid row, the settings and the coloring
            // all stay as they were.
            if (this.dataGridViewPolozka.Visible)
            {

                string pismeno = "";


                // The sheet list row at ActiveSheetIndex is set to checked if it was false.
                if (!(bool)((System.Data.DataTable)this.dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"])
                {
                    ((System.Data.DataTable)this.dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"] = true;
                }


                // One letter for column indexes 0 to 25 and two letters from 26 on, decided by the
                // index alone.
                if (this.getSelectedCellColumn() < 26)
                {
                    pismeno = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[this.getSelectedCellRow(), this.getSelectedCellColumn()].Name.ToString().Substring(0, 1);
                }
                else
                {
                    pismeno = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[this.getSelectedCellRow(), this.getSelectedCellColumn()].Name.ToString().Substring(0, 2);
                }

                //zápis písmena sloupce do sloupce Excel

                dataGridViewPolozka.Rows[14].Cells[1].Value = pismeno;

                // Row 14 is shown as linked through the smazat resource in column 2.
                dataGridViewPolozka.Rows[14].Cells[2].Value = modulAspe.Properties.Resources.smazat; // aby bylo jasné že toto pole už je namapované
                

                // The string places row 14 at field index 14, between the row 13 and row 15 fields
                // set by miJednotkovaHmotnost2Pol_Click and miVyraz2Pol_Click.
                string nastaveni = dataGridViewPolozka.Rows[0].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[1].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[2].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[3].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[4].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[5].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[6].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[7].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[8].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[9].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[10].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[11].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[12].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[13].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[14].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[15].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[16].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[17].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[18].Cells[1].Value.ToString().Trim() + ";"
                                              + dataGridViewPolozka.Rows[19].Cells[1].Value.ToString().Trim();


                // Passes the full twenty-field string, including the new row 14 letters.
                NastaveniSloupceSesitu(nastaveni);
                // Runs straight after the settings call, with no checkbox test, so the active
                // worksheet is recolored on every change to this row.
                this.Obarvi(this.gridDesktop1.ActiveSheetIndex);



            }




        }



    }
}
