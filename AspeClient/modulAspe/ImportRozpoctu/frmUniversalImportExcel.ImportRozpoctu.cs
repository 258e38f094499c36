/*
 * Drives the column-mapping and import steps of the universal Excel import form. Menu and grid
 * handlers record, for each workbook sheet, which Excel column feeds each budget field, and a
 * background check fills dtKontrola with errors and warnings before anything is imported. The
 * per-sheet mappings live in pametSloupcePolozka, pametSloupceObjekt and pametSloupceSD, indexed
 * by the sheet's row position in dataGridViewSesity. DtMapaTypuRadku holds the type of each marked
 * row, keyed by sheet and zero-based row. The import button runs the check first, and the ignore
 * handlers rewrite DtMapaTypuRadku and then re-run that check or pricing. Two serializers flatten
 * the sheet flags, the row map and the mappings into '?'-separated strings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Globalization;
using System.Runtime.Remoting.Messaging;
using System.Text;
using System.Threading;
using AspeClient.modulAspe.Properties;
using AspeClient.SdileneCtrls.PS;
using AspeClient.Tools;
using AspeShared;
using C1.Win.C1Command;
using C1.Win.C1TrueDBGrid;
using UtilityLibrary;
using System.Windows.Forms;
using System.Data.SqlTypes;

namespace AspeClient.modulAspe.ImportRozpoctu
{   
    public partial class frmUniversalImportExcel : Tools.AspeBaseForm
    {
        #region eventy menu chyb
        /// <summary>
        /// Assigns the column of the selected cell to the item field held in row 16 of
        /// dataGridViewPolozka. It then stores the whole item mapping for every checked sheet and
        /// recolours the active sheet. Nothing happens while the item mapping grid is hidden.
        /// </summary>
        private void miTechnickaSpecPol_Click(Object sender, EventArgs e)
        {
            if (dataGridViewPolozka.Visible)
            {
                string nazev = "";
                // The active sheet is marked as checked first because NastaveniSloupceSesitu
                // writes only to checked sheets, so without this the active sheet would not
                // receive the mapping built below.
                if ((bool)((DataTable)dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"] == false)
                {
                    ((DataTable)dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"] = true;
                }

                // Column indexes 0 to 25 have a one-letter name and later ones have two letters,
                // so the letter prefix is cut from the cell name. For example, column 27 in row 5
                // gives "AB5" and so "AB".
                if (getSelectedCellColumn() < 26)
                {
                    nazev = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[getSelectedCellRow(), getSelectedCellColumn()].Name.ToString().Substring(0, 1);;
                }
                else
                {
                    nazev = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[getSelectedCellRow(), getSelectedCellColumn()].Name.ToString().Substring(0, 2);
                }
                
                // Column 1 holds the mapped column letters, and column 2 shows the delete icon
                // next to a mapping that is set.
                dataGridViewPolozka.Rows[16].Cells[1].Value = nazev;
                dataGridViewPolozka.Rows[16].Cells[2].Value = Resources.smazat;

                // Joins column 1 of rows 0 to 19 into twenty ';'-separated fields in row order, so
                // field n comes from grid row n. existujeMontazDodavka reads fields 18 and 19 by
                // this position. Every one of the twenty rows must hold a non-null value in column
                // 1.
                String stringPametPolozka = dataGridViewPolozka.Rows[0].Cells[1].Value.ToString().Trim() + ";" + dataGridViewPolozka.Rows[1].Cells[1].Value.ToString().Trim() + ";" + dataGridViewPolozka.Rows[2].Cells[1].Value.ToString().Trim() + ";" +
                                            dataGridViewPolozka.Rows[3].Cells[1].Value.ToString().Trim() + ";" + dataGridViewPolozka.Rows[4].Cells[1].Value.ToString().Trim() + ";" + dataGridViewPolozka.Rows[5].Cells[1].Value.ToString().Trim() + ";" +
                                            dataGridViewPolozka.Rows[6].Cells[1].Value.ToString().Trim() + ";" + dataGridViewPolozka.Rows[7].Cells[1].Value.ToString().Trim() + ";" + dataGridViewPolozka.Rows[8].Cells[1].Value.ToString().Trim() + ";" +
                                            dataGridViewPolozka.Rows[9].Cells[1].Value.ToString().Trim() + ";" + dataGridViewPolozka.Rows[10].Cells[1].Value.ToString().Trim() + ";" + dataGridViewPolozka.Rows[11].Cells[1].Value.ToString().Trim() + ";" +
                                            dataGridViewPolozka.Rows[12].Cells[1].Value.ToString().Trim() + ";" + dataGridViewPolozka.Rows[13].Cells[1].Value.ToString().Trim() + ";" + dataGridViewPolozka.Rows[14].Cells[1].Value.ToString().Trim() + ";" +
                                            dataGridViewPolozka.Rows[15].Cells[1].Value.ToString().Trim() + ";" + dataGridViewPolozka.Rows[16].Cells[1].Value.ToString().Trim() + ";" + dataGridViewPolozka.Rows[17].Cells[1].Value.ToString().Trim() + ";" + dataGridViewPolozka.Rows[18].Cells[1].Value.ToString().Trim() + ";" + dataGridViewPolozka.Rows[19].Cells[1].Value.ToString().Trim();
                // The string is stored for all checked sheets, not only the active one, so
                // checking several sheets applies one mapping to all of them.
                NastaveniSloupceSesitu(stringPametPolozka);
                Obarvi(gridDesktop1.ActiveSheetIndex);
            }   
        }

        
        /// <summary>
        /// Writes the given item mapping into pametSloupcePolozka at the position of every sheet
        /// row whose column 1 is true. The list is assigned by index and never added to, so it must
        /// already have an entry for each sheet row.
        /// </summary>
        private void NastaveniSloupceSesitu(string stringPametPolozka)
        {
            int index = -1;
            foreach (DataGridViewRow dr in dataGridViewSesity.Rows)
            {
                index++;
                if ((bool)dr.Cells[1].Value)
                {
                    pametSloupcePolozka[index] = stringPametPolozka;
                }
            }
        }
        #endregion

        /// <summary>
        /// Shows or hides the preview of the resulting Excel. Before the check has run, the preview
        /// lives in panel4 below the source sheet, which is opened by docking panel3 to the top.
        /// After the check, the same area swaps between gridDesktop2 and the error grid
        /// c1TrueDBGrid1.
        /// </summary>
        private void chbGridVyslednyExcel_CheckedChanged(object sender, EventArgs e)
        {
            if (chbGridVyslednyExcel.Checked)
            {
                if (kontrolaProvedena == true)
                {
                    gridDesktop2.Visible = true;
                    c1TrueDBGrid1.Visible = false;
                }
                else
                {
                    panel3.Dock = System.Windows.Forms.DockStyle.Top;
                    mySplitter2.Visible = true;
                    panel4.Visible = true;
                }

                // The preview is rebuilt each time it is shown, so it reflects mappings that
                // changed while it was hidden.
                NaplnNovyExcel();
            }
            else
            {
                if (kontrolaProvedena == true)
                {
                    gridDesktop2.Visible = false;
                    c1TrueDBGrid1.Visible = true;
                }
                else
                {
                    panel4.Visible = false;
                    mySplitter2.Visible = false;
                    panel3.Dock = System.Windows.Forms.DockStyle.Fill;
                }
            }
        }

        #region Draw funkce pro dataGridViewSesity

        /// <summary>
        /// Paints the sheet list itself: every cell gets its back colour filled, and for data rows
        /// of column 1 a custom check box replaces the default drawing.
        /// </summary>
        void dataGridViewSesity_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Cells outside column 1 are not marked handled, so the default painting still runs
            // over this background fill.
            e.Graphics.FillRectangle(new System.Drawing.SolidBrush(e.CellStyle.BackColor), e.CellBounds);
            e.Graphics.DrawRectangle(new Pen(e.CellStyle.BackColor), new Rectangle(e.CellBounds.X, e.CellBounds.Y, e.CellBounds.Width, e.CellBounds.Height));

            if (this.dataGridViewSesity.Columns[1].Index == e.ColumnIndex && e.RowIndex >= 0)
            {
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                // The tick runs from (9, Y+11) down to (12, Y+14) and up to (16, Y+7), where Y is
                // the cell top, so it sits inside the 12-pixel box drawn at (7, Y+5). The X values
                // are fixed numbers and are not offset by the cell's left edge.
                Point pb = new Point(9, 12 + e.CellBounds.Y - 1);    // first point of the Tick
                Point pm = new Point(12, 12 + e.CellBounds.Y + 2);    // middle point of the tick
                Point pm1 = new Point(12, 12 + e.CellBounds.Y + 2);   // middle point of the tick
                Point pe = new Point(16, 12 + e.CellBounds.Y - 5);   // Last point of the Tick

                GraphicsPath gp = new GraphicsPath();
                gp.AddLine(pb, pm);
                gp.AddLine(pm1, pe);

                e.Graphics.DrawRectangle(new Pen(Color.Gray), new Rectangle(7, 5 + e.CellBounds.Y, 12, 12)); // x,y,w,h of the checkbox

                // The tick state comes from column 0 of the bound DataTable row, not from the
                // value of the cell being painted.
                if ((bool)((DataTable)dataGridViewSesity.DataSource).Rows[e.RowIndex][0])
                {
                    e.Graphics.DrawPath(new Pen(new SolidBrush(Color.Black), 2.1f), gp);
                }

                // Setting Handled stops the grid from drawing its own check box over this one.
                e.Handled = true;
            }
        }

        #endregion

        /// <summary>
        /// Reports whether any checked sheet has a column in item mapping field 18 or 19 and also
        /// has at least one row typed 'P' in DtMapaTypuRadku. The first such sheet in row order is
        /// stored in indexSesituDodavkaMontaz before true is returned. Otherwise false is returned
        /// and that field keeps its previous value.
        /// </summary>
        private bool existujeMontazDodavka()
        {
            int pocitadlo = -1;

            foreach (DataRow dr in ((DataTable)dataGridViewSesity.DataSource).Rows)
            {
                pocitadlo++;
                if ((bool)dr["check"])
                {
                    // The split relies on the twenty-field layout built in
                    // miTechnickaSpecPol_Click; a stored string with fewer fields would put index
                    // 18 out of range.
                    string[] polozkaSplit = pametSloupcePolozka[pocitadlo].ToString().Split(';');
                    // Fields 18 and 19 come from rows 18 and 19 of dataGridViewPolozka, and a
                    // column in either one of them is enough.
                    if (((string)polozkaSplit[18].ToString() != "") || ((string)polozkaSplit[19].ToString() != ""))
                    {
                        // The sheet index goes straight into the filter expression, and typ must
                        // be exactly 'P', so rows set to 'VR' by the ignore handlers do not count.
                        if (DtMapaTypuRadku.Select("typ = 'P' AND list = " + pocitadlo).Length > 0)
                        {
                            indexSesituDodavkaMontaz = pocitadlo;
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        #region Importuj rozpočet 

        /// <summary>
        /// Validates the contract mark, runs the import check on a worker thread behind a modal
        /// progress window, and then acts on the result. Critical errors block the import, warnings
        /// import only after the user confirms, and a clean check imports at once. In every case
        /// that does not return early, the found problems are shown in c1TrueDBGrid1 at the end.
        /// </summary>
        private void buttonImportovatRozpocet_Click(object sender, EventArgs e)
        {
            //Kontroly pro import.
            if (aspeTextBoxZnackaZak.Text == "")
            {
                // Both modes need the mark, but the ZBV import shows its own message.
                if (!importZBV)
                    System.Windows.Forms.MessageBox.Show(StringResource.GetString("strUIZnackaStavbyPrazdna"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    System.Windows.Forms.MessageBox.Show(StringResource.GetString("strUIZnackaZBVPrazdna"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // dtKontrola and the two flags are reset before the worker starts because
            // threadKontrolaImport fills them. The column order matters later, since display
            // columns 0, 1, 2 and 4 are addressed by position.
            dtKontrola = new DataTable();
            nalezenaKritickaChyba = false;
            nalezenoVarovani = false;
            dtKontrola.Columns.Add("typRadku", typeof(System.Int32));
            dtKontrola.Columns.Add("listIndex", typeof(System.Int32));
            dtKontrola.Columns.Add("typChyba", typeof(System.String));
            dtKontrola.Columns.Add("List", typeof(System.String));
            dtKontrola.Columns.Add("radek", typeof(System.Int32));
            dtKontrola.Columns.Add("Chyba", typeof(System.String));

            // The "ASPE" call-context object is read here on the UI thread and handed to
            // ObecnyThread, which runs the check.
            object data_object = CallContext.GetData("ASPE");
            th_end = false;
            SdileneCtrls.PS.ObecnyThread ot = new ObecnyThread(data_object);
            ot.OnOperaceProved += new ObecnyThread.OperaceProvedCallBack(threadKontrolaImport);
            ot.OnOperaceHotova += new ObecnyThread.OperaceHotovaCallBack(VlaknoHotovo);
            Thread thread = new Thread(new ThreadStart(ot.Starter));

            // The worker gets the application's current culture, so number and text handling
            // during the check matches the UI.
            thread.CurrentCulture = new CultureInfo(SdileneObjekty.VratAktualniCulture());
            thread.CurrentUICulture = new CultureInfo(SdileneObjekty.VratAktualniCulture());

            thread.Start();

            SdileneCtrls.Progress.ProgressWindow pw = new SdileneCtrls.Progress.ProgressWindow();
            hlaska_progressu = StringResource.GetString("strUIKontrolaExceluProImport");
            pw.InfiniteMode = true;
            // The progress window is passed to DoSomeWorkZalozHarm on a pool thread, and
            // hlaska_progressu is set just before so the queued work finds the check message.
            ThreadPool.QueueUserWorkItem(DoSomeWorkZalozHarm, pw);
            // ShowDialog blocks until the progress window closes, and an abort ends the import.
            // Only after the check has ended are nalezenaKritickaChyba, nalezenoVarovani and
            // dtKontrola read below.
            pw.ShowDialog(this);
            if (pw.IsAborting)
                return;

            // A critical error only shows a message, and control then drops to the result display
            // below so the user sees the error list.
            if (nalezenaKritickaChyba == true)
            {
                System.Windows.Forms.MessageBox.Show(StringResource.GetString("strUIKritickeChybyImportu"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (nalezenoVarovani == true && nalezenaKritickaChyba == false)
            {
                // On Yes, the import goes ahead exactly as for a clean check. On No, nothing is
                // imported and the warnings are listed below.
                if (MessageBox.Show(StringResource.GetString("strUIVarovaniImportu"), StringResource.GetString("strASPE"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (importZBV)
                    {
                        // The autosave timer is stopped under these conditions: outside pricing
                        // mode, with autosave on and with input workbooks present. This happens
                        // before the form hands over to the pairing dialog.
                        if (this.rezimOceneni == false)
                            if ((this.achbPrubezneUkladani.Checked == true) && (this.vstupniExcely.Length > 0))
                                this.myTimer.Stop();

                        // The ZBV import finishes in frmParovaniImportZBV with the objects, SD and
                        // items gathered in dtObjektyZBV, dtSDZBV and dtPolozkyZBV. Cancelling
                        // that dialog returns from this method without showing the check results.
                        frmParovaniImportZBV frmParovaniImportZBV_1 = new frmParovaniImportZBV(aspeTextBoxZnackaZak.Text, aspeTextBoxNazevZak.Text,
                                                                                dtObjektyZBV, dtSDZBV, dtPolozkyZBV, SdileneObjekty.ModulASPESpravce.VratVariantu((int)this.kodVarianty));
                        if (frmParovaniImportZBV_1.ShowDialog() == DialogResult.OK)
                        {
                            // The FormClosing handler is detached so it does not run for this
                            // close made from code. Close does not leave this method, so the
                            // result grid setup below still executes.
                            this.FormClosing -= frmUniversalImportExcel_FormClosing;
                            this.DialogResult = DialogResult.OK;
                            this.Close();
                        }
                        else
                            return;
                    }

                    //ulož excel do LOCAL DISK
                    if (!importZBV)
                    {
                        // The resulting workbook in gridDesktop2 is written to a fixed file name
                        // in the temp folder, after deleting any earlier copy, and that file name
                        // is kept in Path.
                        if (File.Exists(System.IO.Path.GetTempPath() + "ObecnyImportExcel.xlsx"))
                        {
                            File.Delete(System.IO.Path.GetTempPath() + "ObecnyImportExcel.xlsx");
                        }
                        gridDesktop2.ExportExcelFile(System.IO.Path.GetTempPath() + "ObecnyImportExcel.xlsx");
                        Path = System.IO.Path.GetTempPath() + "ObecnyImportExcel.xlsx";
                        // dataExcelOcenDoc and existujeDodavkaMontaz are computed only now, after
                        // the check, so they reflect the final sheet flags, row types and
                        // mappings.
                        dataExcelOcenDoc = VytvorStringDataOcenExcelDoc();
                        existujeDodavkaMontaz = existujeMontazDodavka();
                        if (this.rezimOceneni == false)
                            if ((this.achbPrubezneUkladani.Checked == true) && (this.vstupniExcely.Length > 0))
                                this.myTimer.Stop();
                        this.FormClosing -= frmUniversalImportExcel_FormClosing;
                        Close();
                    }
                }

            }
            else
            {
                // Same hand-over as in the warning branch, reached when the check found neither
                // errors nor warnings.
                if (importZBV)
                {
                    if (this.rezimOceneni == false)
                        if ((this.achbPrubezneUkladani.Checked == true) && (this.vstupniExcely.Length > 0))
                            this.myTimer.Stop();
                    frmParovaniImportZBV frmParovaniImportZBV_1 = new frmParovaniImportZBV(aspeTextBoxZnackaZak.Text, aspeTextBoxNazevZak.Text,
                                                                                dtObjektyZBV, dtSDZBV, dtPolozkyZBV, SdileneObjekty.ModulASPESpravce.VratVariantu((int)this.kodVarianty));
                    if (frmParovaniImportZBV_1.ShowDialog() == DialogResult.OK)
                    {
                        this.FormClosing -= frmUniversalImportExcel_FormClosing;
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                    else
                        return;
                }

                //ulož excel do LOCAL DISK
                if (!importZBV)
                {
                    // Same export, state capture and close as in the warning branch.
                    if (File.Exists(System.IO.Path.GetTempPath() + "ObecnyImportExcel.xlsx"))
                    {
                        File.Delete(System.IO.Path.GetTempPath() + "ObecnyImportExcel.xlsx");
                    }
                    gridDesktop2.ExportExcelFile(System.IO.Path.GetTempPath() + "ObecnyImportExcel.xlsx");
                    Path = System.IO.Path.GetTempPath() + "ObecnyImportExcel.xlsx";
                    dataExcelOcenDoc = VytvorStringDataOcenExcelDoc();
                    existujeDodavkaMontaz = existujeMontazDodavka();
                    if (this.rezimOceneni == false)
                        if ((this.achbPrubezneUkladani.Checked == true) && (this.vstupniExcely.Length > 0))
                            this.myTimer.Stop();
                    this.FormClosing -= frmUniversalImportExcel_FormClosing;
                    Close();
                }
            }

            //zobrazeni kontrol rozpoctu
            kontrolaProvedena = true;
            // kontrolaProvedena is set just above, so unchecking the preview box fires
            // chbGridVyslednyExcel_CheckedChanged, which now swaps in the error grid. If the box
            // is already clear, the lower panel is opened directly.
            if (chbGridVyslednyExcel.Checked)                            // .NET-1276-C#
                chbGridVyslednyExcel.Checked = false;                 // .NET-1276-C#
            else                                                      // .NET-1276-C#
            {                                                         // .NET-1276-C#
                panel3.Dock = System.Windows.Forms.DockStyle.Top;     // .NET-1276-C#
                mySplitter2.Visible = true;                           // .NET-1276-C#
                panel4.Visible = true;                                // .NET-1276-C#
            }                                                         // .NET-1276-C#

            // Sorting groups the results by type, then sheet, then row. ToTable copies the sorted
            // view into a new table, so the grid and the DoubleClick handler see rows in that
            // order.
            dtKontrola.DefaultView.Sort = "typChyba ASC, listIndex ASC, radek ASC";
            dtKontrola = dtKontrola.DefaultView.ToTable();
            c1TrueDBGrid1.DataSource = dtKontrola;
            c1TrueDBGrid1.AllowUpdate = false;

            c1TrueDBGrid1.FetchRowStyles = true;
            // Display columns follow dtKontrola's column order: typRadku and listIndex are hidden,
            // typChyba shows without a caption, and radek gets a localized caption.
            c1TrueDBGrid1.Splits[0].DisplayColumns[0].Visible = false;
            c1TrueDBGrid1.Splits[0].DisplayColumns[1].Visible = false;
            c1TrueDBGrid1.Splits[0].DisplayColumns[2].DataColumn.Caption = "";
            c1TrueDBGrid1.Splits[0].DisplayColumns[4].DataColumn.Caption = StringResource.GetString("strUIKontrolaRadek");

            // A new context menu replaces the old one on every check, so the grid never carries
            // more than one ignore item.
            c1TrueDBGrid1.ContextMenu = new System.Windows.Forms.ContextMenu();
            System.Windows.Forms.MenuItem mi1 = new System.Windows.Forms.MenuItem(StringResource.GetString("strUIIgnorovatRadkyPol"));
            mi1.Click += new EventHandler(c1TrueDBGrid1_IgnorovatClick);
            c1TrueDBGrid1.ContextMenu.MenuItems.Add(mi1);


            gridDesktop2.Visible = false;
            c1TrueDBGrid1.Visible = true;
        }
        #endregion

        #region Context menu ignorovat chyby

        /// <summary>
        /// Turns every error about a missing item mark, description, unit, quantity, SD mark or
        /// object mark into an ordinary row. Its DtMapaTypuRadku entry becomes 'VR' and its colour
        /// is reset. The preview, the selection state and the whole import check are then run
        /// again.
        /// </summary>
        private void c1TrueDBGrid1_IgnorovatClick(object o, EventArgs e)
        {
            Int32 list = 0;
            Int32 radek = 0;
            foreach (DataRow dr in dtKontrola.Rows)
            {
                // Rows are matched by their localized texts, so this only works while typChyba and
                // Chyba hold exactly these StringResource values.
                if (dr["typChyba"].ToString() == StringResource.GetString("strUIKontrolaChyba"))
                {
                    if (dr["Chyba"].ToString() == StringResource.GetString("strUIKontrolaChybiZnackaP") || dr["Chyba"].ToString() == StringResource.GetString("strUIKontrolaChybiPopisP") ||
                      dr["Chyba"].ToString() == StringResource.GetString("strUIKontrolaChybiMJP") || dr["Chyba"].ToString() == StringResource.GetString("strUIKontrolaChybiMnozstviP") ||
                      dr["Chyba"].ToString() == StringResource.GetString("strUIKontrolaChybiZnackaSD") || dr["Chyba"].ToString() == StringResource.GetString("strUIKontrolaChybiZnackaObjektu"))
                    {
                        // radek in dtKontrola is one-based, while DtMapaTypuRadku and the sheet
                        // use zero-based rows, hence radek - 1. For example, reported row 8
                        // updates map row 7.
                        Int32.TryParse(dr["listIndex"].ToString(), out list);
                        Int32.TryParse(dr["radek"].ToString(), out radek);

                        // Rows.Find with two values needs DtMapaTypuRadku to have a primary key of
                        // list and radek, in that order.
                        DataRow newR1 = DtMapaTypuRadku.Rows.Find(new object[] { list, radek - 1 });
                        if (newR1 == null)
                        {
                            DataRow newR = DtMapaTypuRadku.NewRow();
                            newR["list"] = list;
                            newR["radek"] = radek - 1;
                            newR["typ"] = "VR"; //označen jako normalni radek
                                                //pøi "ignorovat" není nutné vkládat øádek do pøíslušného grid view, pøichází pouze o barvu
                            DtMapaTypuRadku.Rows.Add(newR);
                        }
                        else
                        {
                            newR1["typ"] = "VR"; //označen jako normalni radek
                        }

                        // pokud chceme ignorovat ale dana oblast neni oznacena, tak bude oznacena jako normalni a barva se ji nastavi natvrdo
                        ObarviRadek(list, radek - 1, volnyBackgroudStyle);
                    }
                }
            }

            // The preview is refreshed only while it is visible, as in the other mapping handlers.
            if (chbGridVyslednyExcel.Checked)
            {
                NaplnNovyExcel();
            }

            // Re-runs the range selection handler with null arguments so that state derived from
            // the current selection reflects the new row types.
            gridDesktop1_SelectedCellRangeChanged(null, null);
            // Re-running the import check rebuilds dtKontrola without the ignored errors, and if
            // nothing blocking is left the import proceeds.
            buttonImportovatRozpocet_Click(this, EventArgs.Empty);
            
        }

        /// <summary>
        /// Pricing-mode variant of the ignore handler. Only missing item, SD and object marks are
        /// ignored, the preview is not refreshed, and pricing is re-run through buttonOcenit_Click
        /// instead of the import.
        /// </summary>
        private void c1TrueDBGrid1_IgnorovatOcenClick(object o, EventArgs e)
        {
            Int32 list = 0;
            Int32 radek = 0;

            foreach (DataRow dr in dtKontrola.Rows)
            {
                if (dr["typChyba"].ToString() == StringResource.GetString("strUIKontrolaChyba"))
                {
                    if (dr["Chyba"].ToString() == StringResource.GetString("strUIKontrolaChybiZnackaP") || dr["Chyba"].ToString() == StringResource.GetString("strUIKontrolaChybiZnackaSD") || dr["Chyba"].ToString() == StringResource.GetString("strUIKontrolaChybiZnackaObjektu"))
                    {
                        Int32.TryParse(dr["listIndex"].ToString(), out list);
                        Int32.TryParse(dr["radek"].ToString(), out radek);

                        DataRow newR1 = DtMapaTypuRadku.Rows.Find(new object[] { list, radek - 1 });
                        if (newR1 == null)
                        {
                            DataRow newR = DtMapaTypuRadku.NewRow();
                            newR["list"] = list;
                            newR["radek"] = radek - 1;
                            newR["typ"] = "VR"; //označen jako normalni radek
                                                //pøi "ignorovat" není nutné vkládat øádek do pøíslušného grid view, pøichází pouze o barvu

                            DtMapaTypuRadku.Rows.Add(newR);
                        }
                        else
                        {
                            newR1["typ"] = "VR"; //označen jako normalni radek
                        }
                        // pokud chceme ignorovat ale dana oblast neni oznacena, tak bude oznacena jako normalni a barva se ji nastavi natvrdo
                        ObarviRadek(list, radek - 1, volnyBackgroudStyle);
                    }
                }
            }
            gridDesktop1_SelectedCellRangeChanged(null, null);
            buttonOcenit_Click(this, EventArgs.Empty);
        }
        #endregion

        #region VytvorStringDataOcenExcelDoc

        /// <summary>
        /// Builds the string for pricing from three sections, each ended by '?'. The first holds
        /// checked sheet indexes joined by '|', the second holds "list;radek;typ" map entries of
        /// those sheets sorted by sheet and row, and the third holds an "objekt-SD-polozka" mapping
        /// for each checked sheet joined by '|'. With sheets 0 and 2 checked and map rows (0,4,P)
        /// and (2,7,VR), the result starts "0|2?0;4;P|2;7;VR?".
        /// </summary>
        string VytvorStringDataOcenExcelDoc()
        {
            dataExcelOcenDoc = "";
            int index = 0;
            string multipleOren = "";
            foreach (DataGridViewRow radek in this.dataGridViewSesity.Rows)
            {
                if ((bool)radek.Cells["check"].Value == true)
                {
                    // Builds a filter such as "list = '0' OR list = '2' OR ", whose trailing " OR
                    // " is cut by four characters below.
                    multipleOren += "list = '" + index + "' OR ";
                    dataExcelOcenDoc = dataExcelOcenDoc + index + "|";
                }
                index++;
            }

            // The last '|' is replaced by the section end '?'. With no checked sheet the section
            // is empty and only '?' is added.
            if (dataExcelOcenDoc != "")
                dataExcelOcenDoc = dataExcelOcenDoc.Substring(0, dataExcelOcenDoc.Length - 1) + "?";
            else
                dataExcelOcenDoc = dataExcelOcenDoc + "?";


            if (multipleOren != "")
                multipleOren = multipleOren.Substring(0, multipleOren.Length - 4);

            // With no checked sheet the filter stays empty, and DataTable.Select with an empty
            // filter returns every row, so then all map rows are written.
            foreach (DataRow item in DtMapaTypuRadku.Select(multipleOren, "list ASC, radek ASC"))
            {
                dataExcelOcenDoc = dataExcelOcenDoc + item["list"].ToString().Trim() + ";" + item["radek"].ToString().Trim() + ";" + item["typ"].ToString().Trim() + "|";
            }

            // The same query runs again only to learn whether a trailing '|' must be replaced.
            if (DtMapaTypuRadku.Select(multipleOren, "list ASC, radek ASC").Length > 0)
                dataExcelOcenDoc = dataExcelOcenDoc.Substring(0, dataExcelOcenDoc.Length - 1) + "?";
            else
                dataExcelOcenDoc = dataExcelOcenDoc + "?";

            index = 0;
            bool prvni = false;
            foreach (DataGridViewRow dgrv in this.dataGridViewSesity.Rows)
            {
                if ((bool)dgrv.Cells["check"].Value == true)
                {
                    prvni = true;
                    // An empty mapping list contributes an empty part, so the '-' separators keep
                    // every entry at three parts even before any column is mapped.
                    if (pametSloupceObjekt.Count != 0)
                        dataExcelOcenDoc = dataExcelOcenDoc + pametSloupceObjekt[index].ToString();
                    dataExcelOcenDoc = dataExcelOcenDoc + "-";
                    if (pametSloupceSD.Count != 0)
                        dataExcelOcenDoc = dataExcelOcenDoc + pametSloupceSD[index].ToString();
                    dataExcelOcenDoc = dataExcelOcenDoc + "-";
                    if (pametSloupcePolozka.Count != 0)
                        dataExcelOcenDoc = dataExcelOcenDoc + pametSloupcePolozka[index].ToString();
                    dataExcelOcenDoc = dataExcelOcenDoc + "|";
                }
                index++;
            }
            // prvni is true once a checked sheet was written, so the trailing '|' is dropped.
            // Otherwise the string ends with the second '?'.
            if (prvni)
                return dataExcelOcenDoc.Substring(0, dataExcelOcenDoc.Length - 1);

            return dataExcelOcenDoc;
        }
        #endregion

        #region VytvorStringDataExcelPamet


        /// <summary>
        /// Builds the same three-section layout as VytvorStringDataOcenExcelDoc, but the row-type
        /// section holds every DtMapaTypuRadku row in table order, and the mapping section covers
        /// every sheet, checked or not. Only the first section is limited to checked sheets.
        /// </summary>
        string VytvorStringDataExcelPamet()
        {
            dataExcelPamet = "";
            int index = 0;
            foreach (DataGridViewRow dgrv in this.dataGridViewSesity.Rows)
            {
                if ((bool)dgrv.Cells["check"].Value == true)//radek je oznaceny
                {
                    dataExcelPamet = dataExcelPamet + index + "|";
                }
                index++;
            }
            if (dataExcelPamet != "")
                dataExcelPamet = dataExcelPamet.Substring(0, dataExcelPamet.Length - 1) + "?";
            else
                dataExcelPamet = dataExcelPamet + "?";

            foreach (DataRow item in DtMapaTypuRadku.Rows)
            {
                dataExcelPamet = dataExcelPamet + item["list"].ToString().Trim() + ";" + item["radek"].ToString().Trim() + ";" + item["typ"].ToString().Trim() + "|";
            }

            if (DtMapaTypuRadku.Rows.Count > 0)
                dataExcelPamet = dataExcelPamet.Substring(0, dataExcelPamet.Length - 1) + "?";
            else
                dataExcelPamet = dataExcelPamet + "?";

            index = 0;
            bool prvni = false;
            // Every sheet row is written here, so prvni is true whenever the sheet list has rows.
            // Each non-empty mapping list must hold an entry for every sheet.
            foreach (DataGridViewRow dgrv in this.dataGridViewSesity.Rows)
            {
                prvni = true;
                if (pametSloupceObjekt.Count != 0)
                    dataExcelPamet = dataExcelPamet + pametSloupceObjekt[index].ToString();
                dataExcelPamet = dataExcelPamet + "-";
                if (pametSloupceSD.Count != 0)
                    dataExcelPamet = dataExcelPamet + pametSloupceSD[index].ToString();
                dataExcelPamet = dataExcelPamet + "-";
                if (pametSloupcePolozka.Count != 0)
                    dataExcelPamet = dataExcelPamet + pametSloupcePolozka[index].ToString();
                dataExcelPamet = dataExcelPamet + "|";
                index++;
            }
            if (prvni)
                return dataExcelPamet.Substring(0, dataExcelPamet.Length - 1);

            return dataExcelPamet;
        }
        #endregion

        #region Ulož šablonu

        /// <summary>
        /// Overwrites the selected template with the current settings after an ownership check and
        /// a confirmation, and starts a new template instead when no row is current. Saving runs in
        /// threadDataProUlozitSablonu behind a progress window, and then the grid is rebuilt.
        /// </summary>
        private void buttonUlozitSablonu_Click(object sender, EventArgs e)
        {
            if (dataGridViewSablony.CurrentRow == null)
            {
                buttonNovaSablona_Click(null, null);
                return;
            }

            if (dataGridViewSablony.CurrentRow.Index < 0)
            {
                return;
            }

            //sablonu jineho uzivatele nemam prava prepisovat, sablonu bez kodu uzivatele prepsat lze
            if (dataGridViewSablony.CurrentRow.Cells["kod_uzivatele"].Value != System.DBNull.Value)
            {
                if ((int)dataGridViewSablony.CurrentRow.Cells["kod_uzivatele"].Value != SdileneObjekty.ModulASPESpravce.KodAktualnihoUzivatele)
                {
                    System.Windows.Forms.MessageBox.Show(StringResource.GetString("strUINematePravoPrepsatSablonu"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            // The question is followed by the trimmed template name and '?', and answering No
            // leaves the template untouched.
            if (System.Windows.Forms.MessageBox.Show(StringResource.GetString("strUIDotazPrejeteSiPrepsatSablonu") +
                       dataGridViewSablony.Rows[dataGridViewSablony.CurrentRow.Index].Cells["nazev"].Value.ToString().Trim() + "?", StringResource.GetString("strASPE"), MessageBoxButtons.YesNo,
                          MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            object data_object = CallContext.GetData("ASPE");
            th_end = false;
            SdileneCtrls.PS.ObecnyThread ot = new ObecnyThread(data_object);
            ot.OnOperaceProved += new ObecnyThread.OperaceProvedCallBack(threadDataProUlozitSablonu);
            ot.OnOperaceHotova += new ObecnyThread.OperaceHotovaCallBack(VlaknoHotovo);
            Thread thread = new Thread(new ThreadStart(ot.Starter));

            thread.CurrentCulture = new CultureInfo(SdileneObjekty.VratAktualniCulture());
            thread.CurrentUICulture = new CultureInfo(SdileneObjekty.VratAktualniCulture());

            thread.Start();

            SdileneCtrls.Progress.ProgressWindow pw = new SdileneCtrls.Progress.ProgressWindow();
            hlaska_progressu = StringResource.GetString("strUIProbihaUkladaniSablony");
            pw.InfiniteMode = true;
            ThreadPool.QueueUserWorkItem(DoSomeWorkZalozHarm, pw);
            pw.ShowDialog(this);

            // The saved template's kod and the index of a selected grid row are stored in
            // indexRadku and dataGridViewRowIndex before ModifyGrid runs. The loop keeps the last
            // selected row, or 0 when none is selected.
            indexRadku = Convert.ToInt32(dataGridViewSablony.CurrentRow.Cells["kod"].Value);
            dataGridViewRowIndex = 0;
            for (int i = 0; i < dataGridViewSablony.Rows.Count; i++)
            {
                if (dataGridViewSablony.Rows[i].Selected == true)
                {
                    dataGridViewRowIndex = i;
                }
            }
            ModifyGrid();
        }
        #endregion

        /// <summary>
        /// Jumps from a row of the error list to its place in the source workbook. It activates the
        /// sheet, selects that sheet in the sheet list, scrolls, and selects the whole offending
        /// row.
        /// </summary>
        private void c1TrueDBGrid1_DoubleClick(object sender, EventArgs e)
        {
            if (c1TrueDBGrid1.VisibleRows == 0)
            {
                return;
            }

            // The change handlers are detached while the sheet and the sheet list are switched
            // from code, so their reactions to a user selection do not run, and they are attached
            // again right after.
            this.gridDesktop1.SelectedSheetIndexChanged -= new EventHandler(gridDesktop1_SelectedSheetIndexChanged);
            gridDesktop1.ActiveSheetIndex = (Int32)c1TrueDBGrid1[c1TrueDBGrid1.Row, "listIndex"];
            this.gridDesktop1.SelectedSheetIndexChanged += new EventHandler(gridDesktop1_SelectedSheetIndexChanged);

            dataGridViewSesity.SelectionChanged -= new EventHandler(dataGridViewSesity_SelectionChanged);
            dataGridViewSesity.Rows[gridDesktop1.ActiveSheetIndex].Selected = true;
            dataGridViewSesity.SelectionChanged += new EventHandler(dataGridViewSesity_SelectionChanged);

            // The row is shown with five rows above it where possible. For example, reported row
            // 12 makes sheet row 7 the first visible one, while reported rows up to 5 scroll to
            // the top.
            if (((Int32)c1TrueDBGrid1[c1TrueDBGrid1.Row, "radek"] - 5) > 0)
            {
                gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].SetFirstVisibleRow((Int32)c1TrueDBGrid1[c1TrueDBGrid1.Row, "radek"] - 5);
            }
            else
            {
                gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].SetFirstVisibleRow(0);
            }

            gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].ClearSelection();
            // Reported rows are one-based, so row n selects sheet row n - 1 across all columns. A
            // reported 0 selects row 0, since n - 1 would be negative.
            if ((Int32)c1TrueDBGrid1[c1TrueDBGrid1.Row, "radek"] == 0)
            {
                gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].AddSelectedRange(new Aspose.Cells.GridDesktop.CellRange((Int32)c1TrueDBGrid1[c1TrueDBGrid1.Row, "radek"], 0, (Int32)c1TrueDBGrid1[c1TrueDBGrid1.Row, "radek"], gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].ColumnsCount));
            }
            else
            {
                gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].AddSelectedRange(new Aspose.Cells.GridDesktop.CellRange((Int32)c1TrueDBGrid1[c1TrueDBGrid1.Row, "radek"] - 1, 0, (Int32)c1TrueDBGrid1[c1TrueDBGrid1.Row, "radek"] - 1, gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].ColumnsCount));
            }
        }

        /// <summary>
        /// Clicking the delete icon in column 2 of the object mapping grid clears that field's
        /// column and icon, after making sure the active sheet is checked. It then stores the
        /// two-field object mapping for every checked sheet.
        /// </summary>
        private void dataGridViewObjekt_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 2 && e.RowIndex != -1)
            {
                if ((bool)((DataTable)dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"] == false)
                {
                    ((DataTable)dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"] = true;
                }

                dataGridViewObjekt.Rows[e.RowIndex].Cells[1].Value = "";
                // A blank 25x25 bitmap replaces the icon rather than null, so the cell keeps an
                // image.
                dataGridViewObjekt.Rows[e.RowIndex].Cells[2].Value = new Bitmap(25, 25);
                // The object mapping always has two fields, rows 0 and 1 joined by ';', and both
                // rows must have a non-null value in column 1.
                String stringPametObjekt = dataGridViewObjekt.Rows[0].Cells[1].Value.ToString().Trim() + ";" + dataGridViewObjekt.Rows[1].Cells[1].Value.ToString().Trim();
                int index = -1;
                foreach (DataGridViewRow dr in dataGridViewSesity.Rows)
                {
                    index++;
                    if ((bool)dr.Cells[1].Value)
                    {
                        pametSloupceObjekt[index] = stringPametObjekt;
                    }
                }
                if (chbGridVyslednyExcel.Checked)
                {
                    NaplnNovyExcel();
                }
            }
        }

        /// <summary>
        /// Same as dataGridViewObjekt_CellClick, but for the SD mapping grid, storing its two-field
        /// string in pametSloupceSD.
        /// </summary>
        private void dataGridViewSD_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 2 && e.RowIndex != -1)
            {
                if ((bool)((DataTable)dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"] == false)
                {
                    ((DataTable)dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"] = true;
                }

                dataGridViewSD.Rows[e.RowIndex].Cells[1].Value = "";
                dataGridViewSD.Rows[e.RowIndex].Cells[2].Value = new Bitmap(25, 25);
                String stringPametSD = dataGridViewSD.Rows[0].Cells[1].Value.ToString().Trim() + ";" + dataGridViewSD.Rows[1].Cells[1].Value.ToString().Trim();
                int index = -1;
                foreach (DataGridViewRow dr in dataGridViewSesity.Rows)
                {
                    index++;
                    if ((bool)dr.Cells[1].Value)
                    {
                        pametSloupceSD[index] = stringPametSD;
                    }
                }
                if (chbGridVyslednyExcel.Checked)
                {
                    NaplnNovyExcel();
                }
            }
        }
    }
}
