/*
 * Exports the items of a selected element into a one-sheet price list using Aspose.Cells. The
 * constructor reads the layout, position index, target path and file format from a parameter
 * dialog. It then loads a DataSet with the tables Zakazka, limitka_SD, Polozky and group4, and
 * collapses all cost sections into one when the project carries the higher aggregation flag.
 * zkontrolujExcel sets the licences and creates the shared workbook field; it must succeed before
 * ZobrazExcel writes into that workbook. ZobrazExcel walks the sections, and within each section
 * the items sorted by code, writing group header rows whenever the first four code characters
 * change, item rows with a quantity-times-price formula, section subtotals and a project total
 * built from cell references. Items whose codes are shorter than four characters are only
 * collected in the log field, which is shown after the file is saved and opened.
 */
using System;
using System.Collections.Generic;
using System.Text;
using AspeClient.Tools;

using Aspose.Cells;
using System.IO;
using System.Drawing;


using System.Data;
using System.Windows.Forms;

namespace AspeClient.TiskyExcel
{
    /// <summary>
    /// Builds the master price list spreadsheet entirely from the constructor: it shows the
    /// parameter dialog, loads the data, fills one worksheet in the chosen layout, then saves and
    /// opens the file. Nothing else needs to be called after construction.
    /// </summary>
    public class SoupisPraciPeldarex
    {
        /// <summary>
        /// Applies the licences for both Aspose.Cells and its GridDesktop part from resources
        /// embedded in the AspeClient.Tools assembly. It has to run before the first Workbook is
        /// created, which is why zkontrolujExcel calls it first.
        /// </summary>
        public void Nastav_licenci_ASPOSE()
        {
            // Resolves the assembly that defines AspeClient.Tools.Resource, because both licence
            // files are embedded as resources in that assembly and not in this one.
            System.Reflection.Assembly SourceAssembly = System.Reflection.Assembly.GetAssembly(typeof(AspeClient.Tools.Resource));

            // The resource names must match the embedded resource paths exactly, because
            // GetManifestResourceStream returns null when no resource matches.
            System.IO.Stream stream = SourceAssembly.GetManifestResourceStream("AspeClient.Tools.Resources.Aspose.Cells.GridDesktop.xml");
            System.IO.Stream stream2 = SourceAssembly.GetManifestResourceStream("AspeClient.Tools.Resources.Aspose.Cells.xml");

            // Two licence objects are needed because the GridDesktop part and the core Cells
            // library each have their own License class, and each reads its own resource stream.
            Aspose.Cells.GridDesktop.License licenceGD = new Aspose.Cells.GridDesktop.License();
            Aspose.Cells.License licence = new Aspose.Cells.License();


            // Each SetLicense call consumes the stream opened above it. Both licences are applied
            // again every time zkontrolujExcel runs, which is once for each export started from
            // the constructor.
            licenceGD.SetLicense(stream);
            licence.SetLicense(stream2);
        }
        /// <summary>
        /// Selects the layout in ZobrazExcel: 1 is the wide nominal layout in columns A to M, 2 is
        /// the layout in A to H with the contractor code column, and 3 is the compact layout in A
        /// to G with quantity. It stays 0 when the dialog does not pass an int, and then no layout
        /// case runs.
        /// </summary>
        int typ_ses;
        /// <summary>
        /// Passed unchanged to the server as the position index when the dataset is requested.
        /// </summary>
        string index_pozice_dz;
        /// <summary>
        /// Created by zkontrolujExcel and filled by ZobrazExcel. It holds a usable workbook only
        /// after zkontrolujExcel has returned true, so ZobrazExcel depends on that call having come
        /// first.
        /// </summary>
        Aspose.Cells.Workbook workbook;

        /// <summary>
        /// When true, all cost sections are merged into one and the project total adds up the
        /// individual item price cells instead of the section subtotals.
        /// </summary>
        bool Vyssi_Agregace;
        /// <summary>
        /// Target file path taken from the dialog. ZobrazExcel saves and opens the file only when
        /// this is not empty; otherwise the finished workbook is left unsaved.
        /// </summary>
        string path;
        /// <summary>
        /// Save format chosen in the dialog: 1 is xlsx, 2 is the 97-2003 xls format, 3 is ODS, and
        /// any other value falls back to xlsx.
        /// </summary>
        int filtrXLS;

        /// <summary>
        /// Column letters by zero-based index. Only index 9 ("J") is used, for a merge in layout 1.
        /// </summary>
        string[] chr_sloupec = new string[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };

        /// <summary>
        /// Collects one line for each item skipped because its code is shorter than four
        /// characters. Shown to the user after the export when it is not empty.
        /// </summary>
        string log = "";

        /// <summary>
        /// Returns without exporting when the dialog is cancelled, when Param does not have exactly
        /// two entries, or when the second entry is null. In each error case a message is shown
        /// first.
        /// </summary>
        public SoupisPraciPeldarex(AspeServer.Interface.IPrvek prvek)
        {
            // Holds the pair {layout type, position index} returned by the dialog.
            object[] zabDesTypSes = new object[2];

            // The dialog receives the selected element. Its Param, Path and FiltrXLS properties
            // are read only after it has been closed with OK.
            AspeClient.TiskyExcel.ParametryTiskXLS.SoupisPraciPeldarexParam frm = new ParametryTiskXLS.SoupisPraciPeldarexParam(prvek);
            // ShowDialog blocks until the user closes the dialog, so the DialogResult checked next
            // is the user's final choice.
            frm.ShowDialog();

            // Any result other than OK, such as Cancel or closing the window, ends the constructor
            // with no message, no data request and no file.
            if (frm.DialogResult == DialogResult.OK)
            {
                // The array returned by the dialog replaces the two-element array created above.
                // Its length is therefore whatever Param provides, and it is checked below before
                // any entry is read.
                zabDesTypSes = frm.Param;


                // Path and format are stored before Param is validated, but they are used only
                // later by ZobrazExcel, which is never reached when validation fails.
                this.path = frm.Path;
                this.filtrXLS = frm.FiltrXLS;



                // Param must hold exactly two entries. The first is the layout number and the
                // second is the position index string.
                if (zabDesTypSes.Length == 2)
                {
                    // A non-int first entry leaves typ_ses at its default of 0.
                    if (zabDesTypSes[0] is int)
                        this.typ_ses = Convert.ToInt32(zabDesTypSes[0]);

                    // A missing position index is reported as an error and ends the export before
                    // any data is loaded.
                    if (zabDesTypSes[1] == null)
                    { MessageBox.Show(StringResource.GetString("strChybaNeniCS"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error); return; }

                    // A second entry that is not null but also not a string leaves index_pozice_dz
                    // null. The export still continues and passes that null index to the server.
                    if (zabDesTypSes[1] is string)
                        this.index_pozice_dz = zabDesTypSes[1].ToString();
                }
                else
                { MessageBox.Show(StringResource.GetString("strNedostatekParam"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error); return; }
            }
            else
                return;



            // The dataset is requested only after the licence has been set and a Workbook was
            // created successfully.
            if (zkontrolujExcel())
            {
                // Casting to IVarianta assumes the selected element also implements that
                // interface.
                DataSet ds = ((AspeServer.Interface.IVarianta)prvek).VratDatasetProTiskSoupPraciPeldarex(prvek, index_pozice_dz);

                // Restores the normal cursor once the dataset request has returned.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;




                // A null dataset means the server returned nothing for this element. The user sees
                // an error, and neither ZobrazExcel nor the log window runs.
                if (ds != null)
                {

                    /////////////////////////
                    //rozpoznam vyšší agregaci
                    AspeServer.Interface.IPrvek prv = prvek;
                    // Walks up the parent chain to the project (ZAKAZKA) node, because the
                    // higher-aggregation flag is stored on the project and not on the selected
                    // element.
                    while (prv.TypPrvku != AspeSdilene.Enums.TYP_UZLU.ZAKAZKA)
                    {
                        // Each pass moves one level up the tree. The loop ends as soon as the node
                        // type is ZAKAZKA, which can be the selected element itself, in which case
                        // no step is taken.
                        prv = prv.Parent;
                    }
                    // The property is read by name from the project node cast to IVarianta. The
                    // result is a plain object that may be null or of some other type, which the
                    // next line accounts for.
                    object vy = ((AspeServer.Interface.IVarianta)prv).VratVlastnost("vyssi_agregace");//povolí (true)zadat jako celek pro SO
                    // Any value that is not a bool, including null, counts as false.
                    Vyssi_Agregace = (vy is bool) ? Convert.ToBoolean(vy) : false;

                    /////////////////////////

                    //smazani limitky nese pod zakazkou
                    if (Vyssi_Agregace)
                    {
                        // Commits pending changes first. After that, Delete below only marks rows
                        // as deleted, and the second AcceptChanges removes them.
                        ds.AcceptChanges();
                        // Collapses every cost section into a single one with key -1. Each
                        // section's items are moved to -1 first, while the section row still has
                        // its old key to select by. Changing the section key first would match no
                        // items.
                        foreach (DataRow row in ds.Tables["limitka_SD"].Rows)
                        {
                            // Select returns an array of the matching item rows, so setting
                            // k_lim_sd to -1 inside this loop does not change what is being
                            // iterated. The filter is built by appending the section key straight
                            // after the operator.
                            foreach (DataRow row2 in ds.Tables["polozky"].Select("k_lim_sd = " + row["kod_lim_sd"]))
                            {
                                // Every item of the section is moved to the shared key -1, so that
                                // the single Select per section in ZobrazExcel later finds all
                                // items of the project together.
                                row2["k_lim_sd"] = -1;
                            }
                            // Changing a column value does not add or remove rows, so the outer
                            // foreach over Rows can continue. After the loop every section row
                            // carries key -1.
                            row["kod_lim_sd"] = -1;
                        }
                        // Select skips rows already marked deleted, so each pass sees one row
                        // fewer. The loop stops when exactly one section row with key -1 is left.
                        // For example, 4 sections become 1 after 3 deletions.
                        DataRow[] rows = ds.Tables["limitka_SD"].Select("kod_lim_sd= -1");
                        // With only one section in the table, rows has length 1 from the start and
                        // the loop deletes nothing.
                        while (rows.Length > 1)
                        {
                            // The first matching row is deleted each time. The remaining row is
                            // used only for its key -1, because section headings and subtotals are
                            // not written in this mode.
                            rows[0].Delete();
                            // Select is run again after each Delete, because the earlier array
                            // still contains the row that was just marked deleted.
                            rows = ds.Tables["limitka_SD"].Select("kod_lim_sd= -1");
                        }
                        // Removes the deleted rows for good, so the layout loop sees only the one
                        // remaining section.
                        ds.Tables["limitka_SD"].AcceptChanges();
                    }

                    // ds is passed by reference, but ZobrazExcel only reads it.
                    ZobrazExcel(ref ds);

                    // Lists the items that could not be printed, with a heading that explains the
                    // line format: mark.variant - name; object, budget.
                    if (log != "")
                    {
                        // The explanatory heading is prepended once, after ZobrazExcel has
                        // finished adding lines, so each skipped item appears as one line below
                        // the heading and the blank line that follows it.
                        log = "Následující položky neodpovídají formátu tisku a nebyly vytisknuty:" + Environment.NewLine + "Formát zápisu : značka.varianta - název položky; objekt, rozpočet" + Environment.NewLine + Environment.NewLine + log;
                        // frmLog receives the whole text and a window title. ShowDialog keeps the
                        // constructor waiting until the user closes the report.
                        AspeClient.Tools.frmLog zprava = new AspeClient.Tools.frmLog(log, "Závěrečná zpráva tisku");
                        zprava.ShowDialog();
                    }
                }
                else
                    MessageBox.Show(StringResource.GetString("strNedostatekDat"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Drops the local reference to the dialog on every path that gets this far. The early
            // returns above leave the method before this line.
            frm = null;
        }


        /// <summary>
        /// Sets the licence and creates the workbook field that ZobrazExcel writes into. Returns
        /// false, after showing an error, when the Workbook constructor throws. The caller then
        /// skips the whole export.
        /// </summary>
        private bool zkontrolujExcel()
        {
            // Starts as false, so any failure before the assignment inside the try block makes the
            // method report failure.
            bool povoleno = false;

            // The licence call sits outside the try block, so an exception thrown while setting a
            // licence is not caught here and propagates to the constructor.
            Nastav_licenci_ASPOSE();

            try
            {
                // A new Workbook is created for every export and kept in the field. A new workbook
                // already contains a worksheet, which ZobrazExcel reads as Worksheets[0].
                workbook = new Aspose.Cells.Workbook();
                povoleno = true;
            }
            catch (Exception)
            {
                // Exceptions of every type are caught and replaced by one localized message; the
                // exception details are not shown to the user.
                System.Windows.Forms.MessageBox.Show(StringResource.GetString("strExcelError"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }





            // True only when the Workbook constructor completed without throwing.
            return povoleno;
        }

        /// <summary>
        /// Fills the first worksheet using the layout in typ_ses, sets up the print page, and saves
        /// to path in the format from filtrXLS before opening the file.
        /// </summary>
        private void ZobrazExcel(ref DataSet ds)
        {
            // vytvorit styly pro cisla
            string xmnozstvi = "";
            // Unit price format with two decimals and spaces as thousands groups, for example
            // 1234567.5 is shown as "1 234 567.50".
            string xjcena = "### ### ### ##0.00";

            // The number of quantity decimals comes from the project row. With 0 decimals the
            // format has no decimal point. With 3 decimals it becomes "### ### ### ##0.000", so
            // 12.5 is shown as "12.500".
            if (Convert.ToInt32(ds.Tables["Zakazka"].Rows[0]["pocet_des_mnoz_pr"]) == 0)
                xmnozstvi = "### ### ### ##0";
            else
                xmnozstvi = "### ### ### ##0.";

            // Appends one zero for each decimal place after the point added above. With 2 places
            // the result is "### ### ### ##0.00". A zero or negative count adds nothing. The count
            // is read from the first Zakazka row, which must exist, and is converted again on
            // every loop test.
            for (int i = 0; i < Convert.ToInt32(ds.Tables["Zakazka"].Rows[0]["pocet_des_mnoz_pr"]); i++)
                xmnozstvi += "0";

            // Background colours. The first is for group header rows, the second for the project
            // total row, and the third for section headings and subtotals.
            Color barvaPozadi_sd = Color.FromArgb(204, 255, 204);
            // Used only by Styl_stavba_nadpis3, the style of the final project total row.
            Color barvaPozadi_total_stavba = Color.FromArgb(204, 153, 255);
            // Shared by Styl_so_nadpis2 and Styl_so_nadpis2_jce, so section headings and section
            // subtotals get the same blue fill.
            Color barvaPozadi_total_so = Color.FromArgb(153, 204, 255);

            //styl pro hlavičku
            Aspose.Cells.Style Styl_hlavicka = new Aspose.Cells.Style();
            // Base style for column headings and for the centred cells of item blocks: black 8 pt
            // Arial, solid white fill, wrapped text and centred content.
            Styl_hlavicka.Font.Color = System.Drawing.Color.Black;
            Styl_hlavicka.Font.Name = "Arial";
            Styl_hlavicka.Font.Size = 8;
            Styl_hlavicka.Pattern = Aspose.Cells.BackgroundType.Solid;
            Styl_hlavicka.ForegroundColor = System.Drawing.Color.White;
            Styl_hlavicka.IsTextWrapped = true;
            Styl_hlavicka.HorizontalAlignment = TextAlignmentType.Center;

            // All borders are set thin, and the next line sets the diagonal line style back to
            // none, so only the cell edges are drawn. Every style below repeats this pair of
            // lines.
            Styl_hlavicka.Borders.SetStyle(Aspose.Cells.CellBorderType.Thin);
            Styl_hlavicka.Borders.DiagonalStyle = Aspose.Cells.CellBorderType.None;

            //styl pro polozky - textove
            Aspose.Cells.Style Styl_polozky_text = new Aspose.Cells.Style();
            // Same look as the heading style but left-aligned, used for description cells in item
            // blocks.
            Styl_polozky_text.Font.Color = System.Drawing.Color.Black;
            Styl_polozky_text.Font.Name = "Arial";
            Styl_polozky_text.Font.Size = 8;
            Styl_polozky_text.Pattern = Aspose.Cells.BackgroundType.Solid;
            Styl_polozky_text.ForegroundColor = System.Drawing.Color.White;
            Styl_polozky_text.IsTextWrapped = true;
            Styl_polozky_text.HorizontalAlignment = TextAlignmentType.Left;

            Styl_polozky_text.Borders.SetStyle(Aspose.Cells.CellBorderType.Thin);
            Styl_polozky_text.Borders.DiagonalStyle = Aspose.Cells.CellBorderType.None;

            //styl pro mnozstvi
            Aspose.Cells.Style Styl_polozky_decimal = new Aspose.Cells.Style();
            // Right-aligned quantity style. Its Custom number format is xmnozstvi, so quantities
            // show exactly the project's number of decimals.
            Styl_polozky_decimal.Font.Color = System.Drawing.Color.Black;
            Styl_polozky_decimal.Font.Name = "Arial";
            Styl_polozky_decimal.Font.Size = 8;
            Styl_polozky_decimal.Pattern = Aspose.Cells.BackgroundType.Solid;
            Styl_polozky_decimal.ForegroundColor = System.Drawing.Color.White;
            Styl_polozky_decimal.IsTextWrapped = true;
            Styl_polozky_decimal.HorizontalAlignment = TextAlignmentType.Right;
            Styl_polozky_decimal.Custom = xmnozstvi;

            Styl_polozky_decimal.Borders.SetStyle(Aspose.Cells.CellBorderType.Thin);
            Styl_polozky_decimal.Borders.DiagonalStyle = Aspose.Cells.CellBorderType.None;

            //styl pro jce
            Aspose.Cells.Style Styl_polozky_decimal2 = new Aspose.Cells.Style();
            // Right-aligned money style for unit price and total columns, always with two decimals
            // through xjcena.
            Styl_polozky_decimal2.Font.Color = System.Drawing.Color.Black;
            Styl_polozky_decimal2.Font.Name = "Arial";
            Styl_polozky_decimal2.Font.Size = 8;
            Styl_polozky_decimal2.Pattern = Aspose.Cells.BackgroundType.Solid;
            Styl_polozky_decimal2.ForegroundColor = System.Drawing.Color.White;
            Styl_polozky_decimal2.IsTextWrapped = true;
            Styl_polozky_decimal2.HorizontalAlignment = TextAlignmentType.Right;
            Styl_polozky_decimal2.Custom = xjcena;

            Styl_polozky_decimal2.Borders.SetStyle(Aspose.Cells.CellBorderType.Thin);
            Styl_polozky_decimal2.Borders.DiagonalStyle = Aspose.Cells.CellBorderType.None;

            //styl pro specialni typ zapis
            Aspose.Cells.Style Styl_polozky_decimal_aktualizace = new Aspose.Cells.Style();
            // Centred style with a yellow BackgroundColor. In layout 1 it is applied, with all
            // flags, to the whole column heading row A3 to M3.
            Styl_polozky_decimal_aktualizace.Font.Color = System.Drawing.Color.Black;
            Styl_polozky_decimal_aktualizace.Font.Name = "Arial";
            Styl_polozky_decimal_aktualizace.Font.Size = 8;
            Styl_polozky_decimal_aktualizace.Pattern = Aspose.Cells.BackgroundType.Solid;
            Styl_polozky_decimal_aktualizace.ForegroundColor = System.Drawing.Color.White;
            Styl_polozky_decimal_aktualizace.IsTextWrapped = true;
            Styl_polozky_decimal_aktualizace.HorizontalAlignment = TextAlignmentType.Center;

            Styl_polozky_decimal_aktualizace.Borders.SetStyle(Aspose.Cells.CellBorderType.Thin);
            Styl_polozky_decimal_aktualizace.Borders.DiagonalStyle = Aspose.Cells.CellBorderType.None;

            Styl_polozky_decimal_aktualizace.BackgroundColor = Color.Yellow;

            //styl SD
            Aspose.Cells.Style Styl_sd_nadpis = new Aspose.Cells.Style();
            // 9 pt, left-aligned and filled with barvaPozadi_sd. Used for group header rows and
            // for the description part of those rows.
            Styl_sd_nadpis.Font.Color = System.Drawing.Color.Black;
            Styl_sd_nadpis.Font.Name = "Arial";
            Styl_sd_nadpis.Font.Size = 9;
            Styl_sd_nadpis.Pattern = Aspose.Cells.BackgroundType.Solid;
            Styl_sd_nadpis.ForegroundColor = barvaPozadi_sd;
            Styl_sd_nadpis.HorizontalAlignment = TextAlignmentType.Left;

            Styl_sd_nadpis.Borders.SetStyle(Aspose.Cells.CellBorderType.Thin);
            Styl_sd_nadpis.Borders.DiagonalStyle = Aspose.Cells.CellBorderType.None;

            //styl SD nominal
            Aspose.Cells.Style Styl_sd_nominal = new Aspose.Cells.Style();
            // Centred variant of the group header style, used for the index and prefix cells of
            // group headers and, in layouts 1 and 3, for a whole header row.
            Styl_sd_nominal.Font.Color = System.Drawing.Color.Black;
            Styl_sd_nominal.Font.Name = "Arial";
            Styl_sd_nominal.Font.Size = 9;
            Styl_sd_nominal.Pattern = Aspose.Cells.BackgroundType.Solid;
            Styl_sd_nominal.ForegroundColor = barvaPozadi_sd;
            Styl_sd_nominal.HorizontalAlignment = TextAlignmentType.Center;

            Styl_sd_nominal.Borders.SetStyle(Aspose.Cells.CellBorderType.Thin);
            Styl_sd_nominal.Borders.DiagonalStyle = Aspose.Cells.CellBorderType.None;

            //styl stavba nadpis
            Aspose.Cells.Style Styl_stavba_nadpis = new Aspose.Cells.Style();
            // 10 pt and centred on a yellow fill. Used for the "MASTER CENÍK" title in row 1 of
            // every layout.
            Styl_stavba_nadpis.Font.Color = System.Drawing.Color.Black;
            Styl_stavba_nadpis.Font.Name = "Arial";
            Styl_stavba_nadpis.Font.Size = 10;
            Styl_stavba_nadpis.Pattern = Aspose.Cells.BackgroundType.Solid;
            Styl_stavba_nadpis.ForegroundColor = Color.Yellow;
            Styl_stavba_nadpis.HorizontalAlignment = TextAlignmentType.Center;

            Styl_stavba_nadpis.Borders.SetStyle(Aspose.Cells.CellBorderType.Thin);
            Styl_stavba_nadpis.Borders.DiagonalStyle = Aspose.Cells.CellBorderType.None;

            //styl so nadpis
            Aspose.Cells.Style Styl_so_nadpis = new Aspose.Cells.Style();
            // Bold, centred 10 pt on white. Used for the project label in row 2.
            Styl_so_nadpis.Font.Color = System.Drawing.Color.Black;
            Styl_so_nadpis.Font.Name = "Arial";
            Styl_so_nadpis.Font.Size = 10;
            Styl_so_nadpis.Font.IsBold = true;
            Styl_so_nadpis.Pattern = Aspose.Cells.BackgroundType.Solid;
            Styl_so_nadpis.ForegroundColor = Color.White;
            Styl_so_nadpis.HorizontalAlignment = TextAlignmentType.Center;

            Styl_so_nadpis.Borders.SetStyle(Aspose.Cells.CellBorderType.Thin);
            Styl_so_nadpis.Borders.DiagonalStyle = Aspose.Cells.CellBorderType.None;

            //styl so nadpis
            Aspose.Cells.Style Styl_so_nadpis2 = new Aspose.Cells.Style();
            // Bold and centred on the section blue. Used for the section heading rows in layouts 1
            // and 2.
            Styl_so_nadpis2.Font.Color = System.Drawing.Color.Black;
            Styl_so_nadpis2.Font.Name = "Arial";
            Styl_so_nadpis2.Font.Size = 10;
            Styl_so_nadpis2.Font.IsBold = true;
            Styl_so_nadpis2.Pattern = Aspose.Cells.BackgroundType.Solid;
            Styl_so_nadpis2.ForegroundColor = barvaPozadi_total_so;
            Styl_so_nadpis2.HorizontalAlignment = TextAlignmentType.Center;

            Styl_so_nadpis2.Borders.SetStyle(Aspose.Cells.CellBorderType.Thin);
            Styl_so_nadpis2.Borders.DiagonalStyle = Aspose.Cells.CellBorderType.None;

            //styl so nadpis JCE
            Aspose.Cells.Style Styl_so_nadpis2_jce = new Aspose.Cells.Style();
            // Bold and left-aligned on the section blue, with the price format. Used for subtotal
            // rows, for the section name block in layout 1 and for whole section headings in
            // layout 3.
            Styl_so_nadpis2_jce.Font.Color = System.Drawing.Color.Black;
            Styl_so_nadpis2_jce.Font.Name = "Arial";
            Styl_so_nadpis2_jce.Font.Size = 10;
            Styl_so_nadpis2_jce.Font.IsBold = true;
            Styl_so_nadpis2_jce.Pattern = Aspose.Cells.BackgroundType.Solid;
            Styl_so_nadpis2_jce.ForegroundColor = barvaPozadi_total_so;
            Styl_so_nadpis2_jce.HorizontalAlignment = TextAlignmentType.Left;
            Styl_so_nadpis2_jce.Custom = xjcena;

            Styl_so_nadpis2_jce.Borders.SetStyle(Aspose.Cells.CellBorderType.Thin);
            Styl_so_nadpis2_jce.Borders.DiagonalStyle = Aspose.Cells.CellBorderType.None;

            //styl stavba nadpis nominal
            Aspose.Cells.Style Styl_stavba_nadpis3 = new Aspose.Cells.Style();
            // Bold and right-aligned on the project total colour, with the price format. Used only
            // for the final project total row.
            Styl_stavba_nadpis3.Font.Color = System.Drawing.Color.Black;
            Styl_stavba_nadpis3.Font.Name = "Arial";
            Styl_stavba_nadpis3.Font.Size = 10;
            Styl_stavba_nadpis3.Font.IsBold = true;
            Styl_stavba_nadpis3.Pattern = Aspose.Cells.BackgroundType.Solid;
            Styl_stavba_nadpis3.ForegroundColor = barvaPozadi_total_stavba;
            Styl_stavba_nadpis3.HorizontalAlignment = TextAlignmentType.Right;
            Styl_stavba_nadpis3.Custom = xjcena;

            Styl_stavba_nadpis3.Borders.SetStyle(Aspose.Cells.CellBorderType.Thin);
            Styl_stavba_nadpis3.Borders.DiagonalStyle = Aspose.Cells.CellBorderType.None;

            // Only the first sheet of a new workbook is used.
            Worksheet worksheet = workbook.Worksheets[0];


            // Renames the sheet. This name is independent of the page header text set at the end
            // of the method.
            worksheet.Name = "List 1";

            // One range variable is reassigned for every block of cells that is styled or merged
            // in turn.
            Aspose.Cells.Range range;

            // Working copies that are read back from cells, adjusted, and written again.
            Aspose.Cells.Style QtrStyle = new Aspose.Cells.Style();
            // Filled by GetStyle from a cell, then changed and written back with SetStyle or
            // ApplyStyle.
            Aspose.Cells.Style style = new Aspose.Cells.Style();


            // Running reference index. It numbers every written row, including section, group,
            // item and total rows.
            int cislo = 1;

            // radek v excelu (index)
            int radek = 4;

            // The four-character code prefix of the group currently open. It is not reset between
            // sections, so a section whose first item continues the previous prefix gets no new
            // group header.
            string clen_jce = "";

            // Formula text for the project total, built by appending "+<column><row>" terms. For
            // example, subtotals on rows 8 and 15 in layout 1 give "=M8+M15".
            string clen_jce_sd = "";


            // temp1 and temp2 are the first and last item rows of the current section, which feed
            // the section SUM. They are reset after each section.
            int temp1 = 0;
            int temp2 = 0;

            // temp3 and temp4 are the first and last item rows of the current group block. They
            // are used to restyle the block once it is finished.
            int temp3 = 0;
            int temp4 = 0;


            // All style attributes are applied, so every ApplyStyle call fully replaces the
            // earlier formatting of the range.
            Aspose.Cells.StyleFlag styleFlag = new Aspose.Cells.StyleFlag();
            styleFlag.All = true;

            // A value of typ_ses other than 1, 2 or 3 writes nothing into the sheet. The page
            // setup and the save below still run and produce a sheet without content.
            switch (typ_ses)
            {

                // Besides code, description, unit, quantity and prices, layout 1 has separate
                // columns for object, budget, budget item number, row type and variant.
                case 1: //Nominal
                    {
                        // Holds the project label for row 2. The same label is built again under
                        // other names for the total row and the page header.
                        string nazev2 = "";
                        // Layout 1 spans the 13 columns A to M.
                        range = worksheet.Cells.CreateRange("A1", "M1");
                        // The title is written into A1 before the merge. The merged block A1 to M1
                        // shows the content of its top-left cell.
                        worksheet.Cells["A1"].PutValue("MASTER CENÍK");
                        range.Merge();
                        range.ApplyStyle(Styl_stavba_nadpis, styleFlag);
                        // SetOutlineBorders draws one thin black frame around the whole merged
                        // range.
                        range.SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, Color.Black);

                        // The project label is built as "mark - name", or from whichever part is
                        // present. Empty or whitespace parts are dropped.
                        if (ds.Tables["Zakazka"].Rows[0]["znacka"] != DBNull.Value && ds.Tables["Zakazka"].Rows[0]["znacka"].ToString().Trim() != "")
                            nazev2 = ds.Tables["Zakazka"].Rows[0]["znacka"].ToString().Trim();

                        // The name is appended after the mark with " - ", so mark "S01" and name
                        // "Road" give "S01 - Road". Without a mark the label is just the name.
                        if (ds.Tables["Zakazka"].Rows[0]["nazev"] != DBNull.Value && ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Trim() != "")
                        {
                            if (nazev2 != "")
                                nazev2 += " - " + ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Trim();
                            else
                                nazev2 = ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Trim();
                        }

                        // Row 2 is styled first and gets its text afterwards. The merge across A2
                        // to M2 keeps the text that sits in A2.
                        range = worksheet.Cells.CreateRange("A2", "M2");
                        range.ApplyStyle(Styl_so_nadpis, styleFlag);
                        range.SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, Color.Black);
                        worksheet.Cells["A2"].PutValue(nazev2);
                        range.Merge();

                        // Column headings go into row 3. Widths use zero-based column indexes, so
                        // Columns[0] is A and Columns[12] is M.
                        worksheet.Cells["A3"].PutValue("ref. Index");
                        worksheet.Cells.Columns[0].Width = 7;

                        worksheet.Cells["B3"].PutValue("Aspe položka");
                        worksheet.Cells.Columns[1].Width = 7;

                        worksheet.Cells["C3"].PutValue("SO");
                        worksheet.Cells.Columns[2].Width = 7;

                        worksheet.Cells["D3"].PutValue("Rozpočet");
                        worksheet.Cells.Columns[3].Width = 7;

                        worksheet.Cells["E3"].PutValue("Položka rozpočtu");
                        worksheet.Cells.Columns[4].Width = 7;

                        worksheet.Cells["F3"].PutValue("Typ řádku");
                        worksheet.Cells.Columns[5].Width = 7;

                        worksheet.Cells["G3"].PutValue("Typ položky");
                        worksheet.Cells.Columns[6].Width = 7;

                        worksheet.Cells["H3"].PutValue("Kód zhotovitele");
                        worksheet.Cells.Columns[7].Width = 7;

                        worksheet.Cells["I3"].PutValue("Popis");
                        worksheet.Cells.Columns[8].Width = 60;


                        worksheet.Cells["J3"].PutValue("MJ");
                        worksheet.Cells.Columns[9].Width = 7;

                        worksheet.Cells["K3"].PutValue("Množství");
                        worksheet.Cells.Columns[10].Width = 12;

                        worksheet.Cells["L3"].PutValue("Jednotková cena");
                        // Unit price column L gets width 20 for the grouped thousands format.
                        worksheet.Cells.Columns[11].Width = 20;


                        worksheet.Cells["M3"].PutValue("Cena celkem v KČ");
                        // Total column M also gets width 20, matching the unit price column.
                        worksheet.Cells.Columns[12].Width = 20;

                        // Rows are zero-based as well: Rows[2] is row 3, the column heading row,
                        // which is given height 22.
                        worksheet.Cells.Rows[2].Height = 22;

                        // The whole header row is styled first. H3, the contractor code heading,
                        // is then given a yellow background.
                        range = worksheet.Cells.CreateRange("A3", "M3");
                        // Applies the heading style to every column heading cell before the
                        // single-cell change to H3.
                        range.ApplyStyle(Styl_hlavicka, styleFlag);
                        // GetStyle returns the cell's current style. It is edited here and written
                        // back with SetStyle on the next lines.
                        style = worksheet.Cells["H3"].GetStyle();
                        style.BackgroundColor = Color.Yellow;
                        worksheet.Cells["H3"].SetStyle(style);
                        // Applies the centred yellow-background style to the whole range A3 to M3
                        // with all flags, after the change to H3.
                        range.ApplyStyle(Styl_polozky_decimal_aktualizace, styleFlag);




                        // One block for each cost section: an optional heading row, the items
                        // grouped by code prefix, and an optional subtotal row.
                        foreach (DataRow LimitkaSD in ds.Tables["limitka_SD"].Rows)
                        {
                            // Section heading and subtotal rows are written only when sections are
                            // not collapsed into one.
                            if (!Vyssi_Agregace)
                            {
                                // The section index is written as text through ToString, while
                                // group and item rows write cislo as a number. The heading is
                                // written at radek without moving it on; the first group header or
                                // item of the section advances radek before writing.
                                worksheet.Cells["A" + radek].PutValue((cislo++).ToString());
                                // The section code goes into B with an apostrophe prefix, as every
                                // code written into column B in this method does.
                                worksheet.Cells["B" + radek].PutValue("'" + LimitkaSD["znacka"].ToString().Trim());
                                // F is the row type column: SD on section headings, P on item
                                // rows, and empty on group headers.
                                worksheet.Cells["F" + radek].PutValue("SD");
                                if (LimitkaSD["nazev"] != DBNull.Value && LimitkaSD["nazev"].ToString().Trim() != "")
                                {
                                    worksheet.Cells["I" + radek].PutValue(LimitkaSD["nazev"].ToString().Trim());
                                }

                                range = worksheet.Cells.CreateRange("A" + radek.ToString(), "M" + radek.ToString());
                                // The bold blue heading style covers A to M. The lines below reset
                                // the index cell and merge sub-blocks of the row.
                                range.ApplyStyle(Styl_so_nadpis2, styleFlag);

                                // Keeps the index cell of the heading row non-bold.
                                QtrStyle = worksheet.Cells["A" + radek.ToString()].GetStyle();
                                QtrStyle.Font.IsBold = false;
                                worksheet.Cells["A" + radek.ToString()].SetStyle(QtrStyle);

                                range = worksheet.Cells.CreateRange("C" + radek.ToString(), "E" + radek.ToString());
                                range.Merge();
                                range.SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, Color.Black);

                                range = worksheet.Cells.CreateRange("G" + radek.ToString(), "H" + radek.ToString());
                                range.Merge();
                                range.SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, Color.Black);

                                range = worksheet.Cells.CreateRange("I" + radek.ToString(), "M" + radek.ToString());
                                range.Merge();
                                // The name block gets the left-aligned price style, so the section
                                // name starts at the left edge of column I.
                                range.ApplyStyle(Styl_so_nadpis2_jce, styleFlag);
                                range.SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, Color.Black);
                            }
                            {
                                // Stays true until the first item of this section has been
                                // written. After that, an extra blank row is left before each new
                                // group header.
                                bool Polozka = true;
                                // Items of this section are sorted by code, so items that share
                                // the first four characters come one after another and form one
                                // group.
                                DataRow[] foundRows = ds.Tables["Polozky"].Select(string.Format("k_lim_sd = {0}", LimitkaSD["kod_lim_sd"]), "znacka");
                                // A section without items writes no rows here. Its subtotal then
                                // gets "=0", because temp1 stays 0.
                                if (foundRows.Length > 0)
                                {
                                    // Each item falls into one of three cases: a code too short
                                    // (only logged), a new four-character prefix (group header,
                                    // then the item), or the same prefix as the previous item
                                    // (item row only).
                                    foreach (DataRow Polozky in foundRows)
                                    {
                                        // Items whose code is shorter than four characters have no
                                        // group prefix. They are only added to the log in the form
                                        // "mark.variant - name; object, budget".
                                        if (Polozky["znacka"].ToString().Trim().Length < 4)
                                        {
                                            // Builds the log line. Each part after the code is
                                            // added only when its trimmed text is not empty. For
                                            // example, code "AB", variant "1" and object "SO1"
                                            // with no name or budget give "AB.1; SO1".
                                            string nazev = "";
                                            nazev = Polozky["znacka"].ToString().Trim();
                                            if (Polozky["varianta"].ToString().Trim() != "")
                                                nazev += "." + Polozky["varianta"].ToString().Trim();
                                            if (Polozky["nazev"].ToString().Trim() != "")
                                                nazev += " - " + Polozky["nazev"].ToString().Trim();
                                            if (Polozky["znacka_so"].ToString().Trim() != "")
                                                nazev += "; " + Polozky["znacka_so"].ToString().Trim();
                                            if (Polozky["znacka_rozp"].ToString().Trim() != "")
                                                nazev += ", " + Polozky["znacka_rozp"].ToString().Trim();
                                            // Skipped items write no row and change none of radek,
                                            // cislo, temp1 to temp4 or clen_jce.
                                            log += nazev + Environment.NewLine;
                                        }
                                        else
                                            if (Polozky["znacka"].ToString().Trim().Substring(0, 4) != clen_jce)//clen nebyl nebo je jiny
                                            {
                                                //styl pro posledni naplneny blok
                                                if (temp3 != 0 && temp4 != 0)
                                                {
                                                    //borders
                                                    range = worksheet.Cells.CreateRange("A" + temp3.ToString(), "M" + temp4.ToString());
                                                    // Gives the finished group block its final styles
                                                    // before the new header is written. The block A to M
                                                    // first gets the centred heading style and a frame,
                                                    // and then the description, quantity and price
                                                    // columns get their own styles.
                                                    range.ApplyStyle(Styl_hlavicka, styleFlag);
                                                    range.SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, Color.Black);

                                                    range = worksheet.Cells.CreateRange("I" + temp3.ToString(), "I" + temp4.ToString());
                                                    range.ApplyStyle(Styl_polozky_text, styleFlag);

                                                    range = worksheet.Cells.CreateRange("K" + temp3.ToString(), "K" + temp4.ToString());
                                                    range.ApplyStyle(Styl_polozky_decimal, styleFlag);

                                                    range = worksheet.Cells.CreateRange("L" + temp3.ToString(), "M" + temp4.ToString());
                                                    range.ApplyStyle(Styl_polozky_decimal2, styleFlag);
                                                }


                                                // The new prefix is stored before the header is
                                                // written, so the following items that share these
                                                // four characters go to the item-only branch further
                                                // below.
                                                clen_jce = Polozky["znacka"].ToString().Trim().Substring(0, 4);

                                                // The block range starts again; the item written
                                                // below sets temp3 and temp4 to its own row.
                                                temp3 = 0;
                                                temp4 = 0;
                                                // Together with the increment below, this leaves one
                                                // blank row between groups once the section already
                                                // has items.
                                                radek++;



                                                // Looks up the group description by prefix. Only an
                                                // exact single match adds the description to the
                                                // header row. With none or several matches, the
                                                // header shows the code without a description.
                                                DataRow[] foundRows2 = ds.Tables["group4"].Select(string.Format("znacka = '{0}'", Polozky["znacka"].ToString().Trim().Substring(0, 4)));
                                                // The prefix is matched against group4.znacka,
                                                // placed between single quotes in the filter text.
                                                if (foundRows2.Length == 1)
                                                {

                                                    // Trace: with the section heading on row 4, the
                                                    // first header goes on 5 and its item on 6. A later
                                                    // group after an item on row 7 gets its header on 9,
                                                    // and row 8 stays empty.
                                                    if (!Polozka)
                                                        radek++;

                                                    // Group header rows also take the next reference
                                                    // index, so the numbers in column A run through
                                                    // section, header, item and total rows alike.
                                                    worksheet.Cells["A" + radek.ToString()].PutValue(cislo++);
                                                    // The group header shows just the four-character
                                                    // prefix.
                                                    worksheet.Cells["B" + radek.ToString()].PutValue("'" + Polozky["znacka"].ToString().Trim().Substring(0, 4));
                                                    // The group description from group4 goes into I, the
                                                    // description column.
                                                    worksheet.Cells["I" + radek.ToString()].PutValue(foundRows2[0]["popis"].ToString().Trim());

                                                    range = worksheet.Cells.CreateRange("A" + radek.ToString(), "M" + radek.ToString());
                                                    range.ApplyStyle(Styl_sd_nominal, styleFlag);
                                                    range.SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, Color.Black);

                                                    range = worksheet.Cells.CreateRange("C" + radek.ToString(), "H" + radek.ToString());
                                                    // C to H is merged into one empty block on the
                                                    // header row.
                                                    range.Merge();

                                                    range = worksheet.Cells.CreateRange("I" + radek.ToString(), "M" + radek.ToString());
                                                    range.Merge();
                                                    range.ApplyStyle(Styl_sd_nadpis, styleFlag);


                                                    // The item that opened the group goes on the row
                                                    // directly below its header.
                                                    radek++;
                                                    worksheet.Cells["A" + radek.ToString()].PutValue(cislo++);
                                                    worksheet.Cells["B" + radek.ToString()].PutValue("'" + Polozky["znacka"].ToString().Trim());
                                                    worksheet.Cells["C" + radek.ToString()].PutValue(Polozky["znacka_so"].ToString().Trim());
                                                    worksheet.Cells["D" + radek.ToString()].PutValue(Polozky["znacka_rozp"].ToString().Trim());
                                                    worksheet.Cells["E" + radek.ToString()].PutValue(Polozky["por_cislo"].ToString().Trim());
                                                    worksheet.Cells["F" + radek.ToString()].PutValue("P");
                                                    // The variant is passed as the raw column value, not
                                                    // as trimmed text.
                                                    worksheet.Cells["G" + radek.ToString()].PutValue(Polozky["varianta"]);

                                                    worksheet.Cells["I" + radek.ToString()].PutValue(Polozky["nazev"].ToString().Trim());
                                                    worksheet.Cells["J" + radek.ToString()].PutValue(Polozky["mj"].ToString().Trim());

                                                    // Quantity and unit price are passed as the raw
                                                    // DataRow values, so numeric columns become numeric
                                                    // cells that the formula in M can multiply.
                                                    worksheet.Cells["K" + radek.ToString()].PutValue(Polozky["mnozstvi"]);

                                                    worksheet.Cells["L" + radek.ToString()].PutValue(Polozky["joc"]);
                                                    // Total price is a live formula, quantity times unit
                                                    // price, so the sheet recalculates when values are
                                                    // edited.
                                                    worksheet.Cells["M" + radek.ToString()].Formula = "=K" + radek.ToString() + "*L" + radek.ToString();

                                                    //pro vysi agregace SO
                                                    if (Vyssi_Agregace)
                                                    {
                                                        // In aggregated mode there are no subtotal rows, so
                                                        // each item's total cell joins the project formula
                                                        // directly: items on rows 6, 7 and 10 give
                                                        // "=M6+M7+M10".
                                                        if (clen_jce_sd == "")
                                                            clen_jce_sd = "=M" + radek.ToString();
                                                        else
                                                            clen_jce_sd += "+M" + radek.ToString();
                                                    }

                                                    // Marks that the section now has at least one item
                                                    // row, which turns on the empty row before each
                                                    // later group header in this section.
                                                    Polozka = false;



                                                    // temp1 is set only once per section, at its first
                                                    // item row. temp2 always moves to the latest item
                                                    // row.
                                                    if (temp1 == 0)
                                                        temp1 = radek;

                                                    // The SUM range of the section ends at this row
                                                    // until a later item moves it further down.
                                                    temp2 = radek;

                                                    // temp3 is set by the first item of a group block
                                                    // and temp4 follows the latest item, so the finished
                                                    // block spans temp3 to temp4.
                                                    if (temp3 == 0)
                                                        temp3 = radek;

                                                    temp4 = radek;
                                                }
                                                else
                                                {
                                                    //styl pro posledni naplneny blok
                                                    if (temp3 != 0 && temp4 != 0)
                                                    {
                                                        //borders
                                                        range = worksheet.Cells.CreateRange("A" + temp3.ToString(), "M" + temp4.ToString());
                                                        range.ApplyStyle(Styl_hlavicka, styleFlag);
                                                        range.SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, Color.Black);

                                                        range = worksheet.Cells.CreateRange("A" + temp3.ToString(), "H" + temp4.ToString());
                                                        range.ApplyStyle(Styl_hlavicka, styleFlag);

                                                        range = worksheet.Cells.CreateRange("J" + temp3.ToString(), "J" + temp4.ToString());
                                                        range.ApplyStyle(Styl_hlavicka, styleFlag);

                                                        range = worksheet.Cells.CreateRange("K" + temp3.ToString(), "K" + temp4.ToString());
                                                        range.ApplyStyle(Styl_polozky_decimal, styleFlag);

                                                        range = worksheet.Cells.CreateRange("L" + temp3.ToString(), "M" + temp4.ToString());
                                                        range.ApplyStyle(Styl_polozky_decimal2, styleFlag);
                                                    }

                                                    // Uses the same empty-row rule as the matched
                                                    // branch: a blank row is left only when the section
                                                    // already has an item row.
                                                    if (!Polozka)
                                                        radek++;

                                                    // This header carries only the prefix; without a
                                                    // single group4 match there is no description to
                                                    // write.
                                                    worksheet.Cells["A" + radek.ToString()].PutValue(cislo++);
                                                    worksheet.Cells["B" + radek.ToString()].PutValue("'" + Polozky["znacka"].ToString().Trim().Substring(0, 4));

                                                    range = worksheet.Cells.CreateRange("A" + radek.ToString(), "M" + radek.ToString());
                                                    // The left-aligned group style and a frame cover the
                                                    // row, and A and B then get the centred variant.
                                                    range.ApplyStyle(Styl_sd_nadpis, styleFlag);
                                                    range.SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, Color.Black);

                                                    range = worksheet.Cells.CreateRange("A" + radek.ToString(), "B" + radek.ToString());
                                                    range.ApplyStyle(Styl_sd_nominal, styleFlag);

                                                    // B to H is merged, so the prefix in B spans the
                                                    // code and detail columns.
                                                    range = worksheet.Cells.CreateRange("B" + radek.ToString(), "H" + radek.ToString());
                                                    range.Merge();

                                                    // Index 9 is column J, so J to M are merged on this
                                                    // header row.
                                                    range = worksheet.Cells.CreateRange(chr_sloupec[9] + radek.ToString(), "M" + radek.ToString());
                                                    range.Merge();

                                                    // The first item of the group follows on the next
                                                    // row, with the same columns and formula as in the
                                                    // matched branch.
                                                    radek++;
                                                    worksheet.Cells["A" + radek.ToString()].PutValue(cislo++);
                                                    worksheet.Cells["B" + radek.ToString()].PutValue("'" + Polozky["znacka"].ToString().Trim());
                                                    worksheet.Cells["C" + radek.ToString()].PutValue(Polozky["znacka_so"].ToString().Trim());
                                                    worksheet.Cells["D" + radek.ToString()].PutValue(Polozky["znacka_rozp"].ToString().Trim());
                                                    worksheet.Cells["E" + radek.ToString()].PutValue(Polozky["por_cislo"].ToString().Trim());
                                                    worksheet.Cells["F" + radek.ToString()].PutValue("P");
                                                    worksheet.Cells["G" + radek.ToString()].PutValue(Polozky["varianta"]);
                                                    worksheet.Cells["I" + radek.ToString()].PutValue(Polozky["nazev"].ToString().Trim());
                                                    worksheet.Cells["J" + radek.ToString()].PutValue(Polozky["mj"].ToString().Trim());

                                                    worksheet.Cells["K" + radek.ToString()].PutValue(Polozky["mnozstvi"]);

                                                    worksheet.Cells["L" + radek.ToString()].PutValue(Polozky["joc"]);
                                                    worksheet.Cells["M" + radek.ToString()].Formula = "=K" + radek.ToString() + "*L" + radek.ToString();

                                                    //pro vysi agregace SO
                                                    if (Vyssi_Agregace)
                                                    {
                                                        // Same aggregated-mode rule: this item's total cell
                                                        // is added to the project formula.
                                                        if (clen_jce_sd == "")
                                                            clen_jce_sd = "=M" + radek.ToString();
                                                        else
                                                            clen_jce_sd += "+M" + radek.ToString();
                                                    }


                                                    Polozka = false;



                                                    // The first item row of the section is recorded here
                                                    // when no earlier group has set it.
                                                    if (temp1 == 0)
                                                        temp1 = radek;

                                                    temp2 = radek;

                                                    if (temp3 == 0)
                                                        temp3 = radek;

                                                    temp4 = radek;

                                                }
                                            }
                                            else
                                            {
                                                // An item that continues the current prefix goes
                                                // straight on the next row, with no empty row and no
                                                // header.
                                                radek++;
                                                worksheet.Cells["A" + radek.ToString()].PutValue(cislo++);
                                                worksheet.Cells["B" + radek.ToString()].PutValue("'" + Polozky["znacka"].ToString().Trim());
                                                worksheet.Cells["C" + radek.ToString()].PutValue(Polozky["znacka_so"].ToString().Trim());
                                                worksheet.Cells["D" + radek.ToString()].PutValue(Polozky["znacka_rozp"].ToString().Trim());
                                                worksheet.Cells["E" + radek.ToString()].PutValue(Polozky["por_cislo"].ToString().Trim());
                                                worksheet.Cells["F" + radek.ToString()].PutValue("P");
                                                worksheet.Cells["G" + radek.ToString()].PutValue(Polozky["varianta"]);
                                                worksheet.Cells["I" + radek.ToString()].PutValue(Polozky["nazev"].ToString().Trim());
                                                worksheet.Cells["J" + radek.ToString()].PutValue(Polozky["mj"].ToString().Trim());

                                                worksheet.Cells["K" + radek.ToString()].PutValue(Polozky["mnozstvi"]);

                                                worksheet.Cells["L" + radek.ToString()].PutValue(Polozky["joc"]);
                                                // Each item row gets its own product formula. With
                                                // quantity 12.5 in K and unit price 100 in L, M
                                                // shows "1 250.00".
                                                worksheet.Cells["M" + radek.ToString()].Formula = "=K" + radek.ToString() + "*L" + radek.ToString();

                                                //pro vysi agregace SO
                                                if (Vyssi_Agregace)
                                                {
                                                    // Same aggregated-mode rule for items that continue
                                                    // a group.
                                                    if (clen_jce_sd == "")
                                                        clen_jce_sd = "=M" + radek.ToString();
                                                    else
                                                        clen_jce_sd += "+M" + radek.ToString();
                                                }

                                                Polozka = false;

                                                if (temp1 == 0)
                                                    temp1 = radek;

                                                temp2 = radek;

                                                if (temp3 == 0)
                                                    temp3 = radek;

                                                // Extends the open block by this row, so the block
                                                // restyled at the next prefix change or at the end
                                                // of the section includes it.
                                                temp4 = radek;
                                            }
                                    }

                                    //styl pro posledni naplneny blok
                                    if (temp3 != 0 && temp4 != 0)
                                    {
                                        //borders
                                        range = worksheet.Cells.CreateRange("A" + temp3.ToString(), "M" + temp4.ToString());
                                        // After the last item of the section, the still open block
                                        // is finished with the same styles as in the no-match
                                        // branch. temp3 and temp4 keep their values afterwards, so
                                        // the next group header in a later section styles this
                                        // range once more before resetting them.
                                        range.ApplyStyle(Styl_hlavicka, styleFlag);
                                        range.SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, Color.Black);

                                        range = worksheet.Cells.CreateRange("A" + temp3.ToString(), "H" + temp4.ToString());
                                        range.ApplyStyle(Styl_hlavicka, styleFlag);

                                        range = worksheet.Cells.CreateRange("J" + temp3.ToString(), "J" + temp4.ToString());
                                        range.ApplyStyle(Styl_hlavicka, styleFlag);

                                        range = worksheet.Cells.CreateRange("K" + temp3.ToString(), "K" + temp4.ToString());
                                        range.ApplyStyle(Styl_polozky_decimal, styleFlag);

                                        range = worksheet.Cells.CreateRange("L" + temp3.ToString(), "M" + temp4.ToString());
                                        range.ApplyStyle(Styl_polozky_decimal2, styleFlag);
                                    }
                                }

                            }
                            // Moves to the row after the last item, where the section subtotal
                            // goes.
                            radek++;


                            //total sd
                            if (!Vyssi_Agregace)
                            {
                                // The subtotal label joins code and name, for example "S1 -
                                // Earthworks", or is just the code when the name is missing or
                                // blank.
                                string nazev = "";

                                if (LimitkaSD["nazev"] != DBNull.Value && LimitkaSD["nazev"].ToString().Trim() != "")
                                    nazev = LimitkaSD["znacka"].ToString().Trim() + " - " + LimitkaSD["nazev"].ToString().Trim();
                                else
                                    nazev = LimitkaSD["znacka"].ToString().Trim();

                                // Each subtotal row is also added to the project formula below, so
                                // subtotals on rows 11 and 20 give the project total "=M11+M20".
                                worksheet.Cells["A" + radek.ToString()].PutValue(cislo++);

                                worksheet.Cells["B" + radek.ToString()].PutValue("Celkem za SD " + nazev);
                                // The SUM runs from the first to the last item row of the section.
                                // Group headers and empty rows inside that span hold no numbers in
                                // M, so only item totals add up: items on rows 6 to 10 give
                                // "=SUM(M6:M10)".
                                worksheet.Cells["M" + radek.ToString()].Formula = (temp1 == 0) ? "=0" : "=SUM(M" + temp1.ToString() + ":M" + temp2.ToString() + ")";

                                //pro so
                                if (clen_jce_sd == "")
                                    clen_jce_sd = "=M" + radek.ToString();
                                else
                                    clen_jce_sd += "+M" + radek.ToString();





                                // The whole row gets the subtotal style. The index cell is then
                                // reset to centred, non-bold and without the number format.
                                range = worksheet.Cells.CreateRange("A" + radek.ToString(), "M" + radek.ToString());
                                range.ApplyStyle(Styl_so_nadpis2_jce, styleFlag);
                                // A one-cell range is used so that the edited style of A can be
                                // applied with all flags.
                                range = worksheet.Cells.CreateRange("A" + radek.ToString(), "A" + radek.ToString());
                                style = worksheet.Cells["A" + radek.ToString()].GetStyle();
                                style.Font.IsBold = false;
                                style.Custom = "";
                                style.HorizontalAlignment = TextAlignmentType.Center;
                                range.ApplyStyle(style, styleFlag);
                                // The subtotal style is left-aligned, so M is set right-aligned
                                // again to line up with the item totals above it.
                                style = worksheet.Cells["M" + radek.ToString()].GetStyle();
                                style.HorizontalAlignment = TextAlignmentType.Right;
                                worksheet.Cells["M" + radek.ToString()].SetStyle(style, styleFlag);

                                // The label runs across B to L, so the sum stays alone in M.
                                range = worksheet.Cells.CreateRange("B" + radek.ToString(), "L" + radek.ToString());
                                // Merging B to L keeps the label in B and leaves M as the only
                                // separate value cell.
                                range.Merge();


                                // Freezes the three header rows and the columns before N. This
                                // runs again for every section with the same arguments.
                                worksheet.FreezePanes("N4", 4, 14);
                            }





                            // The section range is cleared so the next section's SUM starts at its
                            // own first item.
                            temp1 = 0;
                            temp2 = 0;

                            // Leaves one empty row between a subtotal and the next section.
                            if (!Vyssi_Agregace)
                                radek += 2;
                        }

                        // Same label rule as in row 2: mark and name joined by " - ", or whichever
                        // part is present.
                        string nazev3 = "";
                        if (ds.Tables["Zakazka"].Rows[0]["znacka"] != DBNull.Value && ds.Tables["Zakazka"].Rows[0]["znacka"].ToString().Trim() != "")
                            nazev3 = ds.Tables["Zakazka"].Rows[0]["znacka"].ToString().Trim();

                        if (ds.Tables["Zakazka"].Rows[0]["nazev"] != DBNull.Value && ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Trim() != "")
                        {
                            if (nazev3 == "")
                                nazev3 = ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Trim();
                            else
                                nazev3 += " - " + ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Trim();
                        }

                        // Project total row directly after the last section. It uses the formula
                        // built in clen_jce_sd.
                        worksheet.Cells["A" + radek.ToString()].PutValue((cislo++).ToString());
                        // Without aggregation, radek now sits two rows below the last subtotal,
                        // leaving one empty row. With aggregation, it is the row directly below
                        // the last item.
                        worksheet.Cells["B" + radek.ToString()].PutValue("Celkem za stavbu " + nazev3);
                        // Without aggregation the formula lists every subtotal cell; with
                        // aggregation it lists every item total cell, because no subtotal rows
                        // were written.
                        worksheet.Cells["M" + radek.ToString()].Formula = clen_jce_sd;
                        range = worksheet.Cells.CreateRange("A" + radek.ToString(), "M" + radek.ToString());
                        range.SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, Color.Black);
                        // The project total style is applied over A to M after the outline is
                        // drawn.
                        range.ApplyStyle(Styl_stavba_nadpis3, styleFlag);


                        // The index cell of the total row is centred and not bold, unlike the rest
                        // of the row.
                        style = worksheet.Cells["A" + radek.ToString()].GetStyle();
                        style.Font.IsBold = false;
                        style.HorizontalAlignment = TextAlignmentType.Center;
                        worksheet.Cells["A" + radek.ToString()].SetStyle(style, styleFlag);
                        // M is right-aligned to match the column of totals above it.
                        style = worksheet.Cells["M" + radek.ToString()].GetStyle();
                        style.HorizontalAlignment = TextAlignmentType.Right;
                        worksheet.Cells["M" + radek.ToString()].SetStyle(style, styleFlag);

                        range = worksheet.Cells.CreateRange("B" + radek.ToString(), "L" + radek.ToString());
                        // B to L is merged, so the label spans the row and the total stands alone
                        // in M.
                        range.Merge();

                        // Leaves the layout switch; the page setup and the save below run for
                        // every layout.
                        break;
                    }

                // Layout 2 spans A to H. It has no object, budget, row type or variant columns,
                // and C is the yellow contractor code column that stays empty.
                case 2:
                    {
                        //styl prazdne on kraji
                        Aspose.Cells.Style Styl_prazdny = new Aspose.Cells.Style();
                        string nazev3 = "";

                        // The title spans A1 to H1. Here the style and the merge come before the
                        // text, which still lands in the merged block through A1.
                        range = worksheet.Cells.CreateRange("A1", "H1");
                        range.ApplyStyle(Styl_stavba_nadpis, styleFlag);
                        range.Merge();
                        range.SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, Color.Black);

                        worksheet.Cells["A1"].PutValue("MASTER CENÍK");


                        if (ds.Tables["Zakazka"].Rows[0]["znacka"] != DBNull.Value && ds.Tables["Zakazka"].Rows[0]["znacka"].ToString().Trim() != "")
                            nazev3 = ds.Tables["Zakazka"].Rows[0]["znacka"].ToString().Trim();

                        if (ds.Tables["Zakazka"].Rows[0]["nazev"] != DBNull.Value && ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Trim() != "")
                        {
                            if (nazev3 != "")
                                nazev3 += " - " + ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Trim();
                            else
                                nazev3 = ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Trim();
                        }

                        // Row 2 is styled, framed and merged, and then the label is written into
                        // A2.
                        range = worksheet.Cells.CreateRange("A2", "H2");
                        range.ApplyStyle(Styl_so_nadpis, styleFlag);
                        range.SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, Color.Black);
                        range.Merge();
                        worksheet.Cells["A2"].PutValue(nazev3);

                        // Headings: A index, B code, C contractor code, D description, E unit, F
                        // quantity, G unit price and H total.
                        worksheet.Cells["A3"].PutValue("ref. Index");
                        worksheet.Cells["B3"].PutValue("Aspe položka");
                        worksheet.Cells["C3"].PutValue("Kód zhotovitele");
                        worksheet.Cells["D3"].PutValue("Popis");
                        worksheet.Cells["E3"].PutValue("MJ");
                        worksheet.Cells["F3"].PutValue("Množství");
                        worksheet.Cells["G3"].PutValue("Jednotková cena");
                        worksheet.Cells["H3"].PutValue("Cena celkem v KČ");
                        // Row 3 is given height 22, as in layout 1.
                        worksheet.Cells.Rows[2].Height = 22;

                        // Styles and frames the whole heading row A3 to H3 before the contractor
                        // code cell is recoloured.
                        range = worksheet.Cells.CreateRange("A3", "H3");
                        range.SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, Color.Black);
                        range.ApplyStyle(Styl_hlavicka, styleFlag);

                        // Marks the contractor code heading in yellow.
                        style = worksheet.Cells["C3"].GetStyle();
                        style.ForegroundColor = System.Drawing.Color.Yellow;
                        worksheet.Cells["C3"].SetStyle(style, styleFlag);


                        // Same section loop as layout 1, writing into the eight columns of this
                        // layout, with totals in column H.
                        foreach (DataRow LimitkaSD in ds.Tables["limitka_SD"].Rows)
                        {
                            if (!Vyssi_Agregace)
                            {
                                // The section index is written as text at radek, and radek is not
                                // moved until the first group header or item.
                                worksheet.Cells["A" + radek].PutValue((cislo++).ToString());
                                worksheet.Cells["B" + radek].PutValue("'" + LimitkaSD["znacka"].ToString().Trim());

                                // Section names go into D, the description column of this layout,
                                // and only when present and not blank.
                                if (LimitkaSD["nazev"] != DBNull.Value && LimitkaSD["nazev"].ToString().Trim() != "")
                                    worksheet.Cells["D" + radek].PutValue(LimitkaSD["nazev"].ToString().Trim());

                                // The section row is framed and then given the bold, centred blue
                                // heading style.
                                range = worksheet.Cells.CreateRange("A" + radek.ToString(), "H" + radek.ToString());
                                range.SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, Color.Black);
                                range.ApplyStyle(Styl_so_nadpis2, styleFlag);

                                // The index cell is reset to non-bold after the row style.
                                style = worksheet.Cells["A" + radek.ToString()].GetStyle();
                                style.Font.IsBold = false;
                                worksheet.Cells["A" + radek.ToString()].SetStyle(style, styleFlag);

                                // D is set left-aligned, because the heading style centres its
                                // content.
                                style = worksheet.Cells["D" + radek.ToString()].GetStyle();
                                style.HorizontalAlignment = TextAlignmentType.Left;
                                worksheet.Cells["D" + radek.ToString()].SetStyle(style, styleFlag);

                                // D to H is merged into one block for the section name.
                                range = worksheet.Cells.CreateRange("D" + radek.ToString(), "H" + radek.ToString());
                                range.Merge();
                            }
                            {
                                // Same first-item flag as in layout 1: it controls the empty row
                                // before later group headers.
                                bool Polozka = true;
                                // Items of this section sorted by code, so items sharing the first
                                // four characters follow one another.
                                DataRow[] foundRows = ds.Tables["Polozky"].Select(string.Format("k_lim_sd = {0}", LimitkaSD["kod_lim_sd"]), "znacka");
                                if (foundRows.Length > 0)
                                {
                                    foreach (DataRow Polozky in foundRows)
                                    {
                                        // Codes shorter than four characters are logged in the
                                        // same format as in layout 1 and get no row.
                                        if (Polozky["znacka"].ToString().Trim().Length < 4)
                                        {
                                            string nazev = "";
                                            nazev = Polozky["znacka"].ToString().Trim();
                                            if (Polozky["varianta"].ToString().Trim() != "")
                                                nazev += "." + Polozky["varianta"].ToString().Trim();
                                            if (Polozky["nazev"].ToString().Trim() != "")
                                                nazev += " - " + Polozky["nazev"].ToString().Trim();
                                            if (Polozky["znacka_so"].ToString().Trim() != "")
                                                nazev += "; " + Polozky["znacka_so"].ToString().Trim();
                                            if (Polozky["znacka_rozp"].ToString().Trim() != "")
                                                nazev += ", " + Polozky["znacka_rozp"].ToString().Trim();
                                            log += nazev + Environment.NewLine;
                                        }
                                        else
                                            if (Polozky["znacka"].ToString().Trim().Substring(0, 4) != clen_jce)//clen nebyl nebo je jiny
                                            {
                                                //styl pro posledni naplneny blok
                                                if (temp3 != 0 && temp4 != 0)
                                                {
                                                    //borders
                                                    range = worksheet.Cells.CreateRange("A" + temp3.ToString(), "H" + temp4.ToString());
                                                    // Finishes the previous block when a matched group
                                                    // starts: A to H gets the heading style and a frame,
                                                    // then quantity F and prices G to H get their number
                                                    // styles.
                                                    range.ApplyStyle(Styl_hlavicka, styleFlag);
                                                    range.SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, Color.Black);

                                                    range = worksheet.Cells.CreateRange("A" + temp3.ToString(), "B" + temp4.ToString());
                                                    range.ApplyStyle(Styl_hlavicka, styleFlag);

                                                    range = worksheet.Cells.CreateRange("F" + temp3.ToString(), "F" + temp4.ToString());
                                                    range.ApplyStyle(Styl_polozky_decimal, styleFlag);

                                                    range = worksheet.Cells.CreateRange("G" + temp3.ToString(), "H" + temp4.ToString());
                                                    range.ApplyStyle(Styl_polozky_decimal2, styleFlag);
                                                }


                                                // The new prefix is stored before its header row is
                                                // written.
                                                clen_jce = Polozky["znacka"].ToString().Trim().Substring(0, 4);

                                                temp3 = 0;
                                                temp4 = 0;
                                                // Moves past the section heading or the last item
                                                // before the header row.
                                                radek++;



                                                // Group description lookup by prefix; only a single
                                                // match leads into the branch below.
                                                DataRow[] foundRows2 = ds.Tables["group4"].Select(string.Format("znacka = '{0}'", Polozky["znacka"].ToString().Trim().Substring(0, 4)));
                                                if (foundRows2.Length == 1)
                                                {

                                                    // Leaves one empty row before the header when the
                                                    // section already has items.
                                                    if (!Polozka)
                                                        radek++;

                                                    worksheet.Cells["A" + radek.ToString()].PutValue(cislo++);
                                                    worksheet.Cells["B" + radek.ToString()].PutValue("'" + Polozky["znacka"].ToString().Trim().Substring(0, 4));
                                                    // The group4 description goes into D.
                                                    worksheet.Cells["D" + radek.ToString()].PutValue(foundRows2[0]["popis"].ToString().Trim());

                                                    range = worksheet.Cells.CreateRange("A" + radek.ToString(), "H" + radek.ToString());
                                                    // The left-aligned group style and a frame cover the
                                                    // row, and A and B then get the centred variant.
                                                    range.ApplyStyle(Styl_sd_nadpis, styleFlag);
                                                    range.SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, Color.Black);
                                                    range = worksheet.Cells.CreateRange("A" + radek.ToString(), "B" + radek.ToString());
                                                    range.ApplyStyle(Styl_sd_nominal, styleFlag);

                                                    // D to H is merged for the group description.
                                                    range = worksheet.Cells.CreateRange("D" + radek.ToString(), "H" + radek.ToString());
                                                    range.Merge();


                                                    // The first item of the group follows on the row
                                                    // directly below its header.
                                                    radek++;
                                                    worksheet.Cells["A" + radek.ToString()].PutValue(cislo++);
                                                    worksheet.Cells["B" + radek.ToString()].PutValue("'" + Polozky["znacka"].ToString().Trim());
                                                    worksheet.Cells["D" + radek.ToString()].PutValue(Polozky["nazev"].ToString().Trim());
                                                    worksheet.Cells["E" + radek.ToString()].PutValue(Polozky["mj"].ToString().Trim());
                                                    worksheet.Cells["F" + radek.ToString()].PutValue(Polozky["mnozstvi"]);
                                                    worksheet.Cells["G" + radek.ToString()].PutValue(Polozky["joc"]);
                                                    // The total in H is the quantity in F times the unit
                                                    // price in G.
                                                    worksheet.Cells["H" + radek.ToString()].Formula = "=F" + radek.ToString() + "*G" + radek.ToString();

                                                    //pro vysi agregace SO
                                                    if (Vyssi_Agregace)
                                                    {
                                                        // In aggregated mode each item's H cell joins the
                                                        // project formula directly.
                                                        if (clen_jce_sd == "")
                                                            clen_jce_sd = "=H" + radek.ToString();
                                                        else
                                                            clen_jce_sd += "+H" + radek.ToString();
                                                    }


                                                    // Marks that the section now has an item row.
                                                    Polozka = false;



                                                    if (temp1 == 0)
                                                        temp1 = radek;

                                                    // Moves the end of the section SUM range to this
                                                    // row.
                                                    temp2 = radek;

                                                    if (temp3 == 0)
                                                        temp3 = radek;

                                                    // Extends the open block to this row.
                                                    temp4 = radek;
                                                }
                                                else
                                                {
                                                    //styl pro posledni naplneny blok
                                                    if (temp3 != 0 && temp4 != 0)
                                                    {
                                                        //borders
                                                        range = worksheet.Cells.CreateRange("A" + temp3.ToString(), "H" + temp4.ToString());
                                                        // In this branch, finished blocks get the
                                                        // left-aligned text style over the whole range. The
                                                        // index, code and unit columns are then centred
                                                        // again.
                                                        range.ApplyStyle(Styl_polozky_text, styleFlag);
                                                        range.SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, Color.Black);

                                                        range = worksheet.Cells.CreateRange("A" + temp3.ToString(), "B" + temp4.ToString());
                                                        range.ApplyStyle(Styl_hlavicka, styleFlag);

                                                        range = worksheet.Cells.CreateRange("E" + temp3.ToString(), "E" + temp4.ToString());
                                                        range.ApplyStyle(Styl_hlavicka, styleFlag);

                                                        range = worksheet.Cells.CreateRange("F" + temp3.ToString(), "F" + temp4.ToString());
                                                        range.ApplyStyle(Styl_polozky_decimal, styleFlag);

                                                        range = worksheet.Cells.CreateRange("G" + temp3.ToString(), "H" + temp4.ToString());
                                                        range.ApplyStyle(Styl_polozky_decimal2, styleFlag);
                                                    }

                                                    // Same empty-row rule before a header when the
                                                    // section already has items.
                                                    if (!Polozka)
                                                        radek++;

                                                    worksheet.Cells["A" + radek.ToString()].PutValue(cislo++);
                                                    // The header row for a group with no group4 entry
                                                    // shows the prefix together with the current item's
                                                    // name.
                                                    worksheet.Cells["B" + radek.ToString()].PutValue("'" + Polozky["znacka"].ToString().Trim().Substring(0, 4));
                                                    worksheet.Cells["D" + radek.ToString()].PutValue(Polozky["nazev"].ToString().Trim());




                                                    // Group style and frame over A to H, then D to H is
                                                    // merged for the name.
                                                    range = worksheet.Cells.CreateRange("A" + radek.ToString(), "H" + radek.ToString());
                                                    range.ApplyStyle(Styl_sd_nadpis, styleFlag);
                                                    range.SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, Color.Black);
                                                    range = worksheet.Cells.CreateRange("D" + radek.ToString(), "H" + radek.ToString());
                                                    range.Merge();


                                                    // The first item row repeats the same name in D,
                                                    // directly below its header.
                                                    radek++;
                                                    worksheet.Cells["A" + radek.ToString()].PutValue(cislo++);
                                                    worksheet.Cells["B" + radek.ToString()].PutValue("'" + Polozky["znacka"].ToString().Trim());
                                                    worksheet.Cells["D" + radek.ToString()].PutValue(Polozky["nazev"].ToString().Trim());
                                                    worksheet.Cells["E" + radek.ToString()].PutValue(Polozky["mj"].ToString().Trim());
                                                    worksheet.Cells["F" + radek.ToString()].PutValue(Polozky["mnozstvi"]);
                                                    worksheet.Cells["G" + radek.ToString()].PutValue(Polozky["joc"]);
                                                    // Same product formula in H.
                                                    worksheet.Cells["H" + radek.ToString()].Formula = "=F" + radek.ToString() + "*G" + radek.ToString();

                                                    //pro vysi agregace SO
                                                    if (Vyssi_Agregace)
                                                    {
                                                        // Aggregated-mode rule: this item's H cell joins the
                                                        // project formula.
                                                        if (clen_jce_sd == "")
                                                            clen_jce_sd = "=H" + radek.ToString();
                                                        else
                                                            clen_jce_sd += "+H" + radek.ToString();
                                                    }

                                                    Polozka = false;



                                                    if (temp1 == 0)
                                                        temp1 = radek;

                                                    temp2 = radek;

                                                    if (temp3 == 0)
                                                        temp3 = radek;

                                                    temp4 = radek;

                                                }
                                            }
                                            else
                                            {
                                                // An item that continues the current prefix goes on
                                                // the next row, with no header.
                                                radek++;
                                                worksheet.Cells["A" + radek.ToString()].PutValue(cislo++);
                                                worksheet.Cells["B" + radek.ToString()].PutValue("'" + Polozky["znacka"].ToString().Trim());
                                                worksheet.Cells["D" + radek.ToString()].PutValue(Polozky["nazev"].ToString().Trim());
                                                worksheet.Cells["E" + radek.ToString()].PutValue(Polozky["mj"].ToString().Trim());
                                                worksheet.Cells["F" + radek.ToString()].PutValue(Polozky["mnozstvi"]);

                                                worksheet.Cells["G" + radek.ToString()].PutValue(Polozky["joc"]);
                                                // Same product formula in H for continuing items.
                                                worksheet.Cells["H" + radek.ToString()].Formula = "=F" + radek.ToString() + "*G" + radek.ToString();

                                                //pro vysi agregace SO
                                                if (Vyssi_Agregace)
                                                {
                                                    // Aggregated-mode rule for continuing items.
                                                    if (clen_jce_sd == "")
                                                        clen_jce_sd = "=H" + radek.ToString();
                                                    else
                                                        clen_jce_sd += "+H" + radek.ToString();
                                                }

                                                Polozka = false;

                                                if (temp1 == 0)
                                                    temp1 = radek;

                                                temp2 = radek;

                                                if (temp3 == 0)
                                                    temp3 = radek;

                                                // Extends the open block to this row.
                                                temp4 = radek;
                                            }
                                    }

                                    //styl pro posledni naplneny blok
                                    if (temp3 != 0 && temp4 != 0)
                                    {
                                        //borders
                                        range = worksheet.Cells.CreateRange("A" + temp3.ToString(), "H" + temp4.ToString());
                                        // The closing block of the section uses the left-aligned
                                        // text style over A to H, like the no-match branch, and
                                        // then re-centres A to B and E.
                                        range.ApplyStyle(Styl_polozky_text, styleFlag);
                                        range.SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, Color.Black);
                                        range = worksheet.Cells.CreateRange("A" + temp3.ToString(), "B" + temp4.ToString());
                                        range.ApplyStyle(Styl_hlavicka, styleFlag);

                                        range = worksheet.Cells.CreateRange("E" + temp3.ToString(), "E" + temp4.ToString());
                                        range.ApplyStyle(Styl_hlavicka, styleFlag);

                                        // Quantity F and prices G to H get their number formats
                                        // last, so they override the text style.
                                        range = worksheet.Cells.CreateRange("F" + temp3.ToString(), "F" + temp4.ToString());
                                        range.ApplyStyle(Styl_polozky_decimal, styleFlag);

                                        range = worksheet.Cells.CreateRange("G" + temp3.ToString(), "H" + temp4.ToString());
                                        range.ApplyStyle(Styl_polozky_decimal2, styleFlag);
                                    }
                                }

                            }
                            // Moves to the row after the last item, where the subtotal goes.
                            radek++;



                            //total sd
                            if (!Vyssi_Agregace)
                            {
                                // Subtotal label joins code and name, or is just the code when the
                                // name is missing or blank.
                                string nazev = "";

                                if (LimitkaSD["nazev"] != DBNull.Value && LimitkaSD["nazev"].ToString().Trim() != "")
                                    nazev = LimitkaSD["znacka"].ToString().Trim() + " - " + LimitkaSD["nazev"].ToString().Trim();
                                else
                                    nazev = LimitkaSD["znacka"].ToString().Trim();

                                // The subtotal row takes a reference index as a number.
                                worksheet.Cells["A" + radek.ToString()].PutValue(cislo++);

                                worksheet.Cells["B" + radek.ToString()].PutValue("Celkem za SD " + nazev);
                                // Section subtotal over the item total cells in column H.
                                worksheet.Cells["H" + radek.ToString()].Formula = (temp1 == 0) ? "=0" : "=SUM(H" + temp1.ToString() + ":H" + temp2.ToString() + ")";



                                //pro so
                                if (clen_jce_sd == "")
                                    clen_jce_sd = "=H" + radek.ToString();
                                else
                                    clen_jce_sd += "+H" + radek.ToString();





                                // Subtotal style and a frame over A to H; the index and total
                                // cells are then adjusted.
                                range = worksheet.Cells.CreateRange("A" + radek.ToString(), "H" + radek.ToString());
                                range.ApplyStyle(Styl_so_nadpis2_jce, styleFlag);
                                range.SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, Color.Black);
                                // The index cell is centred and loses the price number format.
                                style = worksheet.Cells["A" + radek.ToString()].GetStyle();
                                style.HorizontalAlignment = TextAlignmentType.Center;
                                style.Custom = "";
                                worksheet.Cells["A" + radek.ToString()].SetStyle(style);
                                // H is right-aligned to line up with the item totals.
                                style = worksheet.Cells["H" + radek.ToString()].GetStyle();
                                style.HorizontalAlignment = TextAlignmentType.Right;
                                worksheet.Cells["H" + radek.ToString()].SetStyle(style);

                                // B to G is merged, so the sum stands alone in H.
                                range = worksheet.Cells.CreateRange("B" + radek.ToString(), "G" + radek.ToString());
                                range.Merge();

                            }





                            // Clears the section SUM range so the next section starts its own.
                            temp1 = 0;
                            temp2 = 0;

                            // Leaves one empty row after a subtotal before the next section
                            // heading.
                            if (!Vyssi_Agregace)
                                radek += 2;

                        }

                        // Same project label rule, for the total row.
                        string nazev2 = "";
                        if (ds.Tables["Zakazka"].Rows[0]["znacka"] != DBNull.Value && ds.Tables["Zakazka"].Rows[0]["znacka"].ToString().Trim() != "")
                            nazev2 = ds.Tables["Zakazka"].Rows[0]["znacka"].ToString().Trim();

                        if (ds.Tables["Zakazka"].Rows[0]["nazev"] != DBNull.Value && ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Trim() != "")
                        {
                            if (nazev2 == "")
                                nazev2 = ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Trim();
                            else
                                nazev2 += " - " + ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Trim();
                        }

                        // The project total row sits on the current radek, as in layout 1.
                        worksheet.Cells["A" + radek.ToString()].PutValue((cislo++).ToString());
                        worksheet.Cells["B" + radek.ToString()].PutValue("Celkem za stavbu " + nazev2);
                        // Lists subtotal H cells, or item H cells in aggregated mode.
                        worksheet.Cells["H" + radek.ToString()].Formula = clen_jce_sd;
                        range = worksheet.Cells.CreateRange("A" + radek.ToString(), "H" + radek.ToString());
                        // Project total style and a frame over A to H.
                        range.ApplyStyle(Styl_stavba_nadpis3, styleFlag);
                        range.SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, Color.Black);
                        // The index cell is centred and loses the price format.
                        style = worksheet.Cells["A" + radek.ToString()].GetStyle();
                        style.HorizontalAlignment = TextAlignmentType.Center;
                        style.Custom = "";
                        worksheet.Cells["A" + radek.ToString()].SetStyle(style);
                        // H is right-aligned to match the column of totals.
                        style = worksheet.Cells["H" + radek.ToString()].GetStyle();
                        style.HorizontalAlignment = TextAlignmentType.Right;
                        worksheet.Cells["H" + radek.ToString()].SetStyle(style);


                        // B to G is merged for the label.
                        range = worksheet.Cells.CreateRange("B" + radek.ToString(), "G" + radek.ToString());
                        range.Merge();

                        // Column widths are set through one-cell ranges in row 1. Setting the
                        // width affects the whole column.
                        range = worksheet.Cells.CreateRange("B1", "B1");
                        range.ColumnWidth = 9;

                        range = worksheet.Cells.CreateRange("D1", "D1");
                        // Description column D is given width 75.
                        range.ColumnWidth = 75;

                        range = worksheet.Cells.CreateRange("F1", "F1");
                        // Quantity column F is given width 10.
                        range.ColumnWidth = 10;

                        range = worksheet.Cells.CreateRange("G1", "H1");
                        // ColumnWidth on the range G1 to H1 sets both G and H to 17.
                        range.ColumnWidth = 17;

                        // Freezes the three header rows and the columns A to H.
                        worksheet.FreezePanes("I4", 4, 8);

                        // Leaves the layout switch.
                        break;
                    }


                // Layout 3 spans A to G: index, code, description, unit, quantity, unit price and
                // total.
                case 3: //novy s mnozstvim
                    {

                        // Project label for row 2 in layout 3.
                        string nazev4 = "";

                        // The title spans A1 to G1 and is styled, framed and merged before its
                        // text is written.
                        range = worksheet.Cells.CreateRange("A1", "G1");
                        range.ApplyStyle(Styl_stavba_nadpis, styleFlag);
                        range.SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, Color.Black);
                        range.Merge();

                        worksheet.Cells["A1"].PutValue("MASTER CENÍK");

                        if (ds.Tables["Zakazka"].Rows[0]["znacka"] != DBNull.Value && ds.Tables["Zakazka"].Rows[0]["znacka"].ToString().Trim() != "")
                            nazev4 = ds.Tables["Zakazka"].Rows[0]["znacka"].ToString().Trim();

                        if (ds.Tables["Zakazka"].Rows[0]["nazev"] != DBNull.Value && ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Trim() != "")
                        {
                            if (nazev4 != "")
                                nazev4 += " - " + ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Trim();
                            else
                                nazev4 = ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Trim();
                        }

                        // The label goes into A2 before row 2 is styled and merged.
                        worksheet.Cells["A2"].PutValue(nazev4);
                        range = worksheet.Cells.CreateRange("A2", "G2");
                        range.ApplyStyle(Styl_so_nadpis, styleFlag);
                        range.SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, Color.Black);
                        range.Merge();

                        // Headings: A index, B code, C description, D unit, E quantity, F unit
                        // price and G total.
                        worksheet.Cells["A3"].PutValue("ref. Index");
                        worksheet.Cells["B3"].PutValue("Aspe položka");
                        worksheet.Cells["C3"].PutValue("Popis");
                        worksheet.Cells["D3"].PutValue("MJ");
                        worksheet.Cells["E3"].PutValue("Množství");
                        worksheet.Cells["F3"].PutValue("Jednotková cena");
                        worksheet.Cells["G3"].PutValue("Cena celkem v KČ");
                        worksheet.Cells.Rows[2].Height = 22;

                        // Styles and frames the heading row A3 to G3; this layout has no
                        // contractor code column.
                        range = worksheet.Cells.CreateRange("A3", "G3");
                        range.ApplyStyle(Styl_hlavicka, styleFlag);
                        range.SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, Color.Black);

                        // Same section loop, writing into the seven columns of this layout, with
                        // totals in column G.
                        foreach (DataRow LimitkaSD in ds.Tables["limitka_SD"].Rows)
                        {
                            if (!Vyssi_Agregace)
                            {
                                // The section index is written as text at radek without moving it.
                                worksheet.Cells["A" + radek].PutValue((cislo++).ToString());
                                worksheet.Cells["B" + radek].PutValue("'" + LimitkaSD["znacka"].ToString().Trim());

                                // Section names go into C, the description column here.
                                if (LimitkaSD["nazev"] != DBNull.Value && LimitkaSD["nazev"].ToString().Trim() != "")
                                    worksheet.Cells["C" + radek].PutValue(LimitkaSD["nazev"].ToString().Trim());

                                range = worksheet.Cells.CreateRange("A" + radek.ToString(), "G" + radek.ToString());
                                range.SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, Color.Black);
                                // In this layout the section heading uses the left-aligned price
                                // style. The index and code cells are centred afterwards.
                                range.ApplyStyle(Styl_so_nadpis2_jce, styleFlag);

                                // The index cell is centred and not bold.
                                style = worksheet.Cells["A" + radek.ToString()].GetStyle();
                                style.HorizontalAlignment = TextAlignmentType.Center;
                                style.Font.IsBold = false;
                                worksheet.Cells["A" + radek.ToString()].SetStyle(style, styleFlag);

                                // B is centred as well, because the section style is left-aligned.
                                style = worksheet.Cells["B" + radek.ToString()].GetStyle();
                                style.HorizontalAlignment = TextAlignmentType.Center;
                                worksheet.Cells["B" + radek.ToString()].SetStyle(style, styleFlag);

                                // C to G is merged for the section name.
                                range = worksheet.Cells.CreateRange("C" + radek.ToString(), "G" + radek.ToString());
                                range.Merge();
                            }
                            {
                                // First-item flag for the empty row before later group headers.
                                bool Polozka = true;
                                // Items of this section sorted by code.
                                DataRow[] foundRows = ds.Tables["Polozky"].Select(string.Format("k_lim_sd = {0}", LimitkaSD["kod_lim_sd"]), "znacka");
                                if (foundRows.Length > 0)
                                {
                                    foreach (DataRow Polozky in foundRows)
                                    {
                                        // Short codes are logged in the same format as in the
                                        // other layouts and get no row.
                                        if (Polozky["znacka"].ToString().Trim().Length < 4)
                                        {
                                            string nazev = "";
                                            nazev = Polozky["znacka"].ToString().Trim();
                                            if (Polozky["varianta"].ToString().Trim() != "")
                                                nazev += "." + Polozky["varianta"].ToString().Trim();
                                            if (Polozky["nazev"].ToString().Trim() != "")
                                                nazev += " - " + Polozky["nazev"].ToString().Trim();
                                            if (Polozky["znacka_so"].ToString().Trim() != "")
                                                nazev += "; " + Polozky["znacka_so"].ToString().Trim();
                                            if (Polozky["znacka_rozp"].ToString().Trim() != "")
                                                nazev += ", " + Polozky["znacka_rozp"].ToString().Trim();
                                            log += nazev + Environment.NewLine;
                                        }
                                        else
                                            if (Polozky["znacka"].ToString().Trim().Substring(0, 4) != clen_jce)//clen nebyl nebo je jiny
                                            {
                                                //styl pro posledni naplneny blok
                                                if (temp3 != 0 && temp4 != 0)
                                                {
                                                    //borders
                                                    range = worksheet.Cells.CreateRange("A" + temp3.ToString(), "G" + temp4.ToString());
                                                    range.ApplyStyle(Styl_hlavicka, styleFlag);
                                                    range.SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, Color.Black);

                                                    style = worksheet.Cells["C" + radek.ToString()].GetStyle();
                                                    style.HorizontalAlignment = TextAlignmentType.Left;
                                                    worksheet.Cells["C" + radek.ToString()].SetStyle(style, styleFlag);


                                                    // Quantity E and prices F to G get their number
                                                    // styles.
                                                    range = worksheet.Cells.CreateRange("E" + temp3.ToString(), "E" + temp4.ToString());
                                                    range.ApplyStyle(Styl_polozky_decimal, styleFlag);

                                                    range = worksheet.Cells.CreateRange("F" + temp3.ToString(), "G" + temp4.ToString());
                                                    range.ApplyStyle(Styl_polozky_decimal2, styleFlag);
                                                }


                                                // The new prefix is stored before its header row is
                                                // written.
                                                clen_jce = Polozky["znacka"].ToString().Trim().Substring(0, 4);

                                                temp3 = 0;
                                                temp4 = 0;
                                                // Moves past the section heading or the last item.
                                                radek++;



                                                // Group description lookup by prefix.
                                                DataRow[] foundRows2 = ds.Tables["group4"].Select(string.Format("znacka = '{0}'", Polozky["znacka"].ToString().Trim().Substring(0, 4)));
                                                if (foundRows2.Length == 1)
                                                {

                                                    // Leaves one empty row before the header when the
                                                    // section already has items.
                                                    if (!Polozka)
                                                        radek++;

                                                    worksheet.Cells["A" + radek.ToString()].PutValue(cislo++);
                                                    worksheet.Cells["B" + radek.ToString()].PutValue("'" + Polozky["znacka"].ToString().Trim().Substring(0, 4));
                                                    // The group4 description goes into C.
                                                    worksheet.Cells["C" + radek.ToString()].PutValue(foundRows2[0]["popis"].ToString().Trim());

                                                    range = worksheet.Cells.CreateRange("A" + radek.ToString(), "G" + radek.ToString());
                                                    // The matched group header uses the centred style
                                                    // over A to G; only C is then left-aligned.
                                                    range.ApplyStyle(Styl_sd_nominal, styleFlag);
                                                    range.SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, Color.Black);

                                                    style = worksheet.Cells["C" + radek.ToString()].GetStyle();
                                                    style.HorizontalAlignment = TextAlignmentType.Left;
                                                    worksheet.Cells["C" + radek.ToString()].SetStyle(style, styleFlag);



                                                    // C to G is merged for the description.
                                                    range = worksheet.Cells.CreateRange("C" + radek.ToString(), "G" + radek.ToString());
                                                    range.Merge();


                                                    // The first item of the group follows directly below
                                                    // its header.
                                                    radek++;
                                                    worksheet.Cells["A" + radek.ToString()].PutValue(cislo++);
                                                    worksheet.Cells["B" + radek.ToString()].PutValue("'" + Polozky["znacka"].ToString().Trim());
                                                    worksheet.Cells["C" + radek.ToString()].PutValue(Polozky["nazev"].ToString().Trim());
                                                    worksheet.Cells["D" + radek.ToString()].PutValue(Polozky["mj"].ToString().Trim());
                                                    worksheet.Cells["E" + radek.ToString()].PutValue(Polozky["mnozstvi"]);
                                                    worksheet.Cells["F" + radek.ToString()].PutValue(Polozky["joc"]);
                                                    // The total in G is the quantity in E times the unit
                                                    // price in F.
                                                    worksheet.Cells["G" + radek.ToString()].Formula = "=E" + radek.ToString() + "*F" + radek.ToString();

                                                    //pro vysi agregace SO
                                                    if (Vyssi_Agregace)
                                                    {
                                                        // Aggregated-mode rule: this item's G cell joins the
                                                        // project formula.
                                                        if (clen_jce_sd == "")
                                                            clen_jce_sd = "=G" + radek.ToString();
                                                        else
                                                            clen_jce_sd += "+G" + radek.ToString();
                                                    }


                                                    Polozka = false;



                                                    // First item row of the section for the SUM range.
                                                    if (temp1 == 0)
                                                        temp1 = radek;

                                                    temp2 = radek;

                                                    if (temp3 == 0)
                                                        temp3 = radek;

                                                    // Extends the open block to this row.
                                                    temp4 = radek;
                                                }
                                                else
                                                {
                                                    //styl pro posledni naplneny blok
                                                    if (temp3 != 0 && temp4 != 0)
                                                    {
                                                        //borders
                                                        range = worksheet.Cells.CreateRange("A" + temp3.ToString(), "G" + temp4.ToString());
                                                        // Finishes the previous block for the no-match case:
                                                        // the heading style and a frame over A to G.
                                                        range.ApplyStyle(Styl_hlavicka, styleFlag);
                                                        range.SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, Color.Black);

                                                        // Reads the style of column C on the block's last
                                                        // row, left-aligns it and applies it to the whole
                                                        // block. E to G then get their number styles again
                                                        // below.
                                                        style = worksheet.Cells["C" + temp4.ToString()].GetStyle();
                                                        style.HorizontalAlignment = TextAlignmentType.Left;
                                                        range.ApplyStyle(style, styleFlag);

                                                        range = worksheet.Cells.CreateRange("E" + temp3.ToString(), "E" + temp4.ToString());
                                                        range.ApplyStyle(Styl_polozky_decimal, styleFlag);

                                                        range = worksheet.Cells.CreateRange("F" + temp3.ToString(), "G" + temp4.ToString());
                                                        range.ApplyStyle(Styl_polozky_decimal2, styleFlag);
                                                    }

                                                    // Same empty-row rule before a header.
                                                    if (!Polozka)
                                                        radek++;

                                                    worksheet.Cells["A" + radek.ToString()].PutValue(cislo++);
                                                    worksheet.Cells["B" + radek.ToString()].PutValue("'" + Polozky["znacka"].ToString().Trim().Substring(0, 4));

                                                    range = worksheet.Cells.CreateRange("A" + radek.ToString(), "G" + radek.ToString());
                                                    // Left-aligned group style and a frame over the row,
                                                    // then A and B centred.
                                                    range.ApplyStyle(Styl_sd_nadpis, styleFlag);
                                                    range.SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, Color.Black);

                                                    range = worksheet.Cells.CreateRange("A" + radek.ToString(), "B" + radek.ToString());
                                                    range.ApplyStyle(Styl_sd_nominal, styleFlag);

                                                    // B to G is merged, so this header shows only the
                                                    // prefix across the row.
                                                    range = worksheet.Cells.CreateRange("B" + radek.ToString(), "G" + radek.ToString());
                                                    range.Merge();


                                                    // First item row below the header.
                                                    radek++;
                                                    worksheet.Cells["A" + radek.ToString()].PutValue(cislo++);
                                                    worksheet.Cells["B" + radek.ToString()].PutValue("'" + Polozky["znacka"].ToString().Trim());
                                                    worksheet.Cells["C" + radek.ToString()].PutValue(Polozky["nazev"].ToString().Trim());
                                                    worksheet.Cells["D" + radek.ToString()].PutValue(Polozky["mj"].ToString().Trim());
                                                    worksheet.Cells["E" + radek.ToString()].PutValue(Polozky["mnozstvi"]);
                                                    worksheet.Cells["F" + radek.ToString()].PutValue(Polozky["joc"]);
                                                    // Same product formula in G.
                                                    worksheet.Cells["G" + radek.ToString()].Formula = "=E" + radek.ToString() + "*F" + radek.ToString();

                                                    //pro vysi agregace SO
                                                    if (Vyssi_Agregace)
                                                    {
                                                        // Aggregated-mode rule.
                                                        if (clen_jce_sd == "")
                                                            clen_jce_sd = "=G" + radek.ToString();
                                                        else
                                                            clen_jce_sd += "+G" + radek.ToString();
                                                    }

                                                    Polozka = false;



                                                    if (temp1 == 0)
                                                        temp1 = radek;

                                                    temp2 = radek;

                                                    if (temp3 == 0)
                                                        temp3 = radek;

                                                    temp4 = radek;

                                                }
                                            }
                                            else
                                            {
                                                // An item continuing the current prefix goes on the
                                                // next row, with no header.
                                                radek++;
                                                worksheet.Cells["A" + radek.ToString()].PutValue(cislo++);
                                                worksheet.Cells["B" + radek.ToString()].PutValue("'" + Polozky["znacka"].ToString().Trim());
                                                worksheet.Cells["C" + radek.ToString()].PutValue(Polozky["nazev"].ToString().Trim());
                                                worksheet.Cells["D" + radek.ToString()].PutValue(Polozky["mj"].ToString().Trim());
                                                worksheet.Cells["E" + radek.ToString()].PutValue(Polozky["mnozstvi"]);

                                                worksheet.Cells["F" + radek.ToString()].PutValue(Polozky["joc"]);
                                                // Same product formula in G.
                                                worksheet.Cells["G" + radek.ToString()].Formula = "=E" + radek.ToString() + "*F" + radek.ToString();

                                                //pro vysi agregace SO
                                                if (Vyssi_Agregace)
                                                {
                                                    // Aggregated-mode rule for continuing items.
                                                    if (clen_jce_sd == "")
                                                        clen_jce_sd = "=G" + radek.ToString();
                                                    else
                                                        clen_jce_sd += "+G" + radek.ToString();
                                                }

                                                Polozka = false;

                                                if (temp1 == 0)
                                                    temp1 = radek;

                                                temp2 = radek;

                                                if (temp3 == 0)
                                                    temp3 = radek;

                                                // Extends the open block to this row.
                                                temp4 = radek;
                                            }
                                    }

                                    //styl pro posledni naplneny blok
                                    if (temp3 != 0 && temp4 != 0)
                                    {
                                        //borders
                                        range = worksheet.Cells.CreateRange("A" + temp3.ToString(), "G" + temp4.ToString());
                                        // Closing block of the section: the heading style and a
                                        // frame over A to G.
                                        range.ApplyStyle(Styl_hlavicka, styleFlag);
                                        range.SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, Color.Black);
                                        style = worksheet.Cells["C" + temp3.ToString()].GetStyle();
                                        style.HorizontalAlignment = TextAlignmentType.Left;
                                        worksheet.Cells["C" + temp3.ToString()].SetStyle(style, styleFlag);


                                        // Quantity and price number styles applied last.
                                        range = worksheet.Cells.CreateRange("E" + temp3.ToString(), "E" + temp4.ToString());
                                        range.ApplyStyle(Styl_polozky_decimal, styleFlag);

                                        range = worksheet.Cells.CreateRange("F" + temp3.ToString(), "G" + temp4.ToString());
                                        range.ApplyStyle(Styl_polozky_decimal2, styleFlag);
                                    }
                                }

                            }

                            // Moves to the subtotal row below the last item.
                            radek++;



                            //total sd
                            if (!Vyssi_Agregace)
                            {
                                // Subtotal label: code and name, or the code alone.
                                string nazev = "";

                                if (LimitkaSD["nazev"] != DBNull.Value && LimitkaSD["nazev"].ToString().Trim() != "")
                                    nazev = LimitkaSD["znacka"].ToString().Trim() + " - " + LimitkaSD["nazev"].ToString().Trim();
                                else
                                    nazev = LimitkaSD["znacka"].ToString().Trim();

                                // Subtotal index written as a number.
                                worksheet.Cells["A" + radek.ToString()].PutValue(cislo++);

                                worksheet.Cells["B" + radek.ToString()].PutValue("Celkem za SD " + nazev);
                                // Section subtotal over the item total cells in column G.
                                worksheet.Cells["G" + radek.ToString()].Formula = (temp1 == 0) ? "=0" : "=SUM(G" + temp1.ToString() + ":G" + temp2.ToString() + ")";


                                //pro so
                                if (clen_jce_sd == "")
                                    clen_jce_sd = "=G" + radek.ToString();
                                else
                                    clen_jce_sd += "+G" + radek.ToString();





                                // Subtotal style and a frame over A to G.
                                range = worksheet.Cells.CreateRange("A" + radek.ToString(), "G" + radek.ToString());
                                range.ApplyStyle(Styl_so_nadpis2_jce, styleFlag);
                                range.SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, Color.Black);
                                // The index cell is centred, not bold and without the price
                                // format.
                                style = worksheet.Cells["A" + radek.ToString()].GetStyle();
                                style.Font.IsBold = false;
                                style.HorizontalAlignment = TextAlignmentType.Center;
                                style.Custom = "";
                                worksheet.Cells["A" + radek.ToString()].SetStyle(style, styleFlag);

                                // G is right-aligned to match the item totals.
                                style = worksheet.Cells["G" + radek.ToString()].GetStyle();
                                style.HorizontalAlignment = TextAlignmentType.Right;
                                worksheet.Cells["G" + radek.ToString()].SetStyle(style, styleFlag);

                                // B to F is merged, so the sum stands alone in G.
                                range = worksheet.Cells.CreateRange("B" + radek.ToString(), "F" + radek.ToString());
                                range.Merge();

                            }





                            // Clears the section SUM range.
                            temp1 = 0;
                            temp2 = 0;

                            // Leaves one empty row before the next section.
                            if (!Vyssi_Agregace)
                                radek += 2;

                        }

                        // Same project label rule, for the total row.
                        string nazev3 = "";
                        if (ds.Tables["Zakazka"].Rows[0]["znacka"] != DBNull.Value && ds.Tables["Zakazka"].Rows[0]["znacka"].ToString().Trim() != "")
                            nazev3 = ds.Tables["Zakazka"].Rows[0]["znacka"].ToString().Trim();

                        if (ds.Tables["Zakazka"].Rows[0]["nazev"] != DBNull.Value && ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Trim() != "")
                        {
                            if (nazev3 == "")
                                nazev3 = ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Trim();
                            else
                                nazev3 += " - " + ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Trim();
                        }

                        // Project total row at the current radek.
                        worksheet.Cells["A" + radek.ToString()].PutValue((cislo++).ToString());
                        worksheet.Cells["B" + radek.ToString()].PutValue("Celkem za stavbu " + nazev3);
                        // Lists subtotal G cells, or item G cells in aggregated mode.
                        worksheet.Cells["G" + radek.ToString()].Formula = clen_jce_sd;
                        range = worksheet.Cells.CreateRange("A" + radek.ToString(), "G" + radek.ToString());
                        range.SetOutlineBorders(Aspose.Cells.CellBorderType.Thin, Color.Black);
                        // Project total style applied after the frame.
                        range.ApplyStyle(Styl_stavba_nadpis3, styleFlag);
                        // The index cell is centred and not bold.
                        style = worksheet.Cells["A" + radek.ToString()].GetStyle();
                        style.Font.IsBold = false;
                        style.HorizontalAlignment = TextAlignmentType.Center;
                        worksheet.Cells["A" + radek.ToString()].SetStyle(style, styleFlag);

                        // G is right-aligned.
                        style = worksheet.Cells["G" + radek.ToString()].GetStyle();
                        style.HorizontalAlignment = TextAlignmentType.Right;
                        worksheet.Cells["G" + radek.ToString()].SetStyle(style, styleFlag);

                        range = worksheet.Cells.CreateRange("A1", "A1");

                        range = worksheet.Cells.CreateRange("B1", "B1");
                        // Code column B is given width 9.
                        range.ColumnWidth = 9;


                        range = worksheet.Cells.CreateRange("C1", "C1");
                        // Description column C is given width 90.
                        range.ColumnWidth = 90;

                        range = worksheet.Cells.CreateRange("D1", "D1");


                        range = worksheet.Cells.CreateRange("E1", "E1");
                        // Quantity column E is given width 10.
                        range.ColumnWidth = 10;

                        range = worksheet.Cells.CreateRange("F1", "G1");
                        // Price columns F and G are both given width 17.
                        range.ColumnWidth = 17;

                        // Freezes the rows above row 4 and the columns before H.
                        worksheet.FreezePanes("H4", 3, 8);

                        // Leaves the layout switch.
                        break;
                    }


            }



            // The same project label, used in the printed page header.
            string nazev_listu = "";
            // Yields "mark - name", only the mark, only the name, or an empty string when both are
            // missing or blank.
            if (ds.Tables["Zakazka"].Rows[0]["znacka"] != DBNull.Value && ds.Tables["Zakazka"].Rows[0]["znacka"].ToString().Trim() != "")
                nazev_listu = ds.Tables["Zakazka"].Rows[0]["znacka"].ToString().Trim();

            if (ds.Tables["Zakazka"].Rows[0]["nazev"] != DBNull.Value && ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Trim() != "")
            {
                if (nazev_listu == "")
                    nazev_listu = ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Trim();
                else
                    nazev_listu += " - " + ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Trim();
            }

            // Landscape, one page wide. FitToPagesTall = 0 leaves the number of pages in height
            // unlimited.
            worksheet.PageSetup.Orientation = PageOrientationType.Landscape; // Sets the page orientation as landscape
            worksheet.PageSetup.FitToPagesTall = 0;
            // Together with the unlimited height, every column of the layout is scaled onto the
            // page width.
            worksheet.PageSetup.FitToPagesWide = 1;
            // Header section 0 is the left part and 2 is the right part. &D and &T insert the
            // print date and time, and &P / &N insert the page number and the page count.
            worksheet.PageSetup.SetHeader(0, nazev_listu + ", Master ceník");
            worksheet.PageSetup.SetHeader(2, "&D, &T");
            // The right footer shows, for example, "Strana 3 / 10" on the third page of ten.
            worksheet.PageSetup.SetFooter(2, "Strana &P / &N");


            // Clears the local range reference once all cell work is done.
            range = null;

            // With an empty path the sheet is built but neither saved nor opened.
            if (path != string.Empty)
            {

                // Save errors of any kind are caught. The user sees one message and the method
                // returns, so the file is not opened.
                try
                {
                    // 1 is xlsx, 2 is the 97-2003 xls format, 3 is ODS, and any other value is
                    // saved as xlsx.
                    switch (this.filtrXLS)
                    {
                        case 1:
                            // Saves in xlsx format through XlsSaveOptions.
                            workbook.Save(path, new XlsSaveOptions(SaveFormat.Excel2007Xlsx));
                            break;

                        case 2:
                            // Saves in the 97-2003 binary format.
                            workbook.Save(path, new XlsSaveOptions(SaveFormat.Excel97To2003));
                            break;

                        case 3:
                            // ODS is saved by passing the format directly, without XlsSaveOptions.
                            workbook.Save(path, SaveFormat.ODS);
                            break;

                        default:

                            // Values of filtrXLS other than 1, 2 or 3, including 0, save as xlsx.
                            workbook.Save(path, new XlsSaveOptions(SaveFormat.Excel2007Xlsx));
                            break;
                    }
                }
                catch
                {
                    // Reports the failed save and stops before the file is opened.
                    MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }


                try
                {
                    // Opens the file with the application registered for its extension. This runs
                    // only after a successful save.
                    System.Diagnostics.Process.Start(path);
                }
                catch
                {
                    // A failure to open the file, for example when no program is registered for
                    // its extension, only shows a message; the saved file stays in place.
                    MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }


    }
}
