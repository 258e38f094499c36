/*
 * Handles the Excel import form's row marking on the loaded workbook grid, its sheet list with a
 * template combo and a check box per sheet, and its list of saved import templates. Row types live
 * in DtMapaTypuRadku, keyed by sheet and row. DtPuvodniObarveniRadku keeps each row's original
 * cell colors so that unmarking can repaint them. Templates come from GlobalObj.modulAspeI into
 * DtSablony, and into DtSablonyGridSesity, which adds a -1 "no template" entry for the combo
 * column. Long operations run on a worker thread through ObecnyThread while a modal infinite
 * ProgressWindow blocks the form, and most marking actions end by calling
 * gridDesktop1_SelectedCellRangeChanged to refresh the dependent panels.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.Runtime.Remoting.Messaging;
using Aspose.Cells.GridDesktop;
using ICSharpCode.SharpZipLib.Zip;
using AspeClient.Tools;
using AspeClient.SdileneCtrls.Buttons;
using AspeClient.SdileneCtrls.PS;
using AspeClient.SdileneCtrls.Progress;

namespace AspeClient.modulAspe.ImportRozpoctu
{
    public partial class frmUniversalImportExcel : AspeBaseForm
    {
        /// <summary>
        /// Unmarks every row in the active sheet's selection. It drops the row's entries from the
        /// row-type map and repaints each visible cell with the color stored for it in
        /// DtPuvodniObarveniRadku. Rows that were never marked are skipped, so their current colors
        /// stay. Afterwards the result workbook is rebuilt when chbGridVyslednyExcel is checked,
        /// and the selection handler is called with null arguments to refresh the dependent views.
        /// </summary>
        private void buttonOdznacRadek_Click(object sender, EventArgs e)
        {
            Style rozpoctyBackgroudStyle = null;

            foreach (CellRange range in gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].GetAllSelectedRanges())
            {
                for (int i = range.StartRow; i <= range.EndRow; ++i)
                {
                    // The filter uses both row and sheet because the map holds rows of every
                    // sheet; it is built from integers, so no quoting is needed.
                    DataRow[] drRadky = DtMapaTypuRadku.Select("radek = " + i.ToString() + " AND list = " + gridDesktop1.ActiveSheetIndex);

                    if (drRadky != null && drRadky.Length > 0)
                    {
                        // Rows can be removed inside this loop because Select returned its own
                        // array rather than enumerating Rows.
                        foreach (DataRow dr in drRadky)
                            DtMapaTypuRadku.Rows.Remove(dr);

                        // smazal jsem a ted je potreba vratit zpet puvodni barvy u smazaneho radku
                        string[] barvy = (DtPuvodniObarveniRadku.Select("radek = " + i.ToString() + " AND list = " + gridDesktop1.ActiveSheetIndex)[0]["retezec"].ToString().Split(new[] { '|' }));

                        // The stored string holds one entry per column index, separated by '|'.
                        // For example, "0|Red|1A2B3C" gives column 0 white, column 1 the named
                        // color and column 2 the hex color. The lookup above reads element [0]
                        // directly, so it expects a stored coloring for every marked row.
                        for (int k = 0; k < gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].ColumnsCount; k++)
                        {
                            // Hidden columns keep their style untouched, and columns beyond the
                            // stored string's length are skipped as well.
                            if (!gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Columns[k].Hidden)
                            {
                                if (barvy.Length > k)
                                {
                                    // Takes the cell's current style so that only its color
                                    // changes while the rest of the style is written back as it
                                    // was.
                                    rozpoctyBackgroudStyle = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[i, k].GetStyle();
                                    // "0" is the stored marker for a cell without a background
                                    // color, which is repainted white.
                                    if (barvy[k] == "0")
                                        rozpoctyBackgroudStyle.Color = Color.White;
                                    else
                                    {
                                        // Non-zero entries are either known color names or hex
                                        // digits without the leading '#'.
                                        rozpoctyBackgroudStyle.Color = Color.FromName(barvy[k]);
                                        // Color.FromName yields a color with all ARGB components
                                        // zero for text that is not a known color name, so zero
                                        // alpha, blue and green mean the entry is hex: "1A2B3C"
                                        // becomes "#1A2B3C" for ColorTranslator.FromHtml.
                                        if (rozpoctyBackgroudStyle.Color.A == 0 && rozpoctyBackgroudStyle.Color.B == 0 && rozpoctyBackgroudStyle.Color.G == 0)
                                            rozpoctyBackgroudStyle.Color = ColorTranslator.FromHtml("#" + barvy[k]);
                                    }
                                    gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[i, k].SetStyle(rozpoctyBackgroudStyle);
                                }
                            }
                        }
                    }
                }
            }

            // The separate result workbook is regenerated only when its view is switched on.
            if (this.chbGridVyslednyExcel.Checked)
                NaplnNovyExcel();

            gridDesktop1_SelectedCellRangeChanged(null, null);
        }

        /// <summary>
        /// Measures, for every worksheet, the last row holding a non-empty visible cell and the
        /// right-most such column. It appends them to pametMaxSloupec and pametMaxRadek, so
        /// position k in each list belongs to worksheet k. It also flags each examined visible cell
        /// as protected and, on sheets with more than 500 merged areas, unmerges the scanned cells.
        /// Scanning is bounded twice: a row stops after 50 visible cells, and a sheet stops after
        /// 1000 consecutive rows without a filled cell. Both lists are cleared first, so each call
        /// rebuilds them.
        /// </summary>
        private void ZjistiMaxVyplnenyRadekSloupec()
        {
            int maxRadek = 0;
            int maxSloupec = 0;
            int nevyplnenychNaRadku = 0;
            int nevyplnenychCykluNaRadku = 0;
            bool mergesJeVelke = false;
            // jeVyplneno stays true while the current row has no filled cell. It is not reset
            // between sheets, so a sheet's first row sees the last row state of the previous
            // sheet.
            bool jeVyplneno = true;

            pametMaxSloupec.Clear();
            pametMaxRadek.Clear();

            #region Vyhledavani vyplneneho prostoru na kazdem excelu

            for (int k = 0; k < gridDesktop1.Worksheets.Count; k++)
            {
                maxRadek = 0;
                maxSloupec = 0;
                nevyplnenychCykluNaRadku = 0;
                // Large merge counts are handled by unmerging cell by cell. This runs before the
                // hidden-column check, so it also reaches hidden columns.
                mergesJeVelke = (gridDesktop1.Worksheets[k].MergesCount > 500);

                for (int i = 0; i < gridDesktop1.Worksheets[k].RowsCount; i++)
                {
                    nevyplnenychNaRadku = 0;
                    // The empty-row run counter restarts after a row that contained data;
                    // otherwise the sheet's scan ends once 1000 empty rows have passed. Example:
                    // data ends at row 20 and rows 21 to 1020 are empty, so the loop breaks at the
                    // start of row 1021 with maxRadek 20.
                    if (jeVyplneno == false)
                    {
                        nevyplnenychCykluNaRadku = 0;
                    }
                    else
                    {
                        if (nevyplnenychCykluNaRadku == 1000)
                        {
                            break;
                        }
                    }
                    jeVyplneno = true;
                    for (int j = 0; j < gridDesktop1.Worksheets[k].ColumnsCount; j++)
                    {
                        // nejde moc s mergesama udelat "nastaveni"
                        if (mergesJeVelke)
                        {
                            gridDesktop1.Worksheets[k].Unmerge(i, j);
                        }
                        // jestli sloupec je skryty, tak ho preskakuje, teda predpoklada se, ze uzivatel to v nem nechce
                        if (!gridDesktop1.Worksheets[k].Columns[j].Hidden)
                        {
                            // Protection is set only on the cells the scan reaches; cells past the
                            // 50-cell cut or past the row cut keep their previous setting.
                            gridDesktop1.Worksheets[k].Cells[i, j].Protected = true;
                            // zjisteni max sloupce
                            if (gridDesktop1.Worksheets[k].Cells[i, j].Value != null && gridDesktop1.Worksheets[k].Cells[i, j].Value.ToString().Trim() != "")
                            {
                                // A filled cell clears jeVyplneno and makes this row the new last
                                // filled row; maxSloupec only grows here.
                                jeVyplneno = false;
                                maxRadek = i;
                                if (maxSloupec < j)
                                    maxSloupec = j;
                            }
                            // This counts every visible cell examined, filled or not, so the cut
                            // below depends on position, not on content.
                            nevyplnenychNaRadku = nevyplnenychNaRadku + 1;

                            // nemá smysl kontrolovat hodně buněk na řádku (50), protože
                            // kontrola trvá velmi dlouho
                            if (nevyplnenychNaRadku == 50)
                            {
                                // At the 50th visible cell maxSloupec is overwritten with this
                                // column. Any sheet with at least 50 visible columns therefore
                                // reports that column wherever its data ends; with no hidden
                                // columns that is index 49.
                                maxSloupec = j;
                                break;
                            }
                        }
                    }
                    // Incremented after every row; it is reset only at the start of the next row
                    // when this one had data.
                    nevyplnenychCykluNaRadku = nevyplnenychCykluNaRadku + 1;
                }

                // Appended once per sheet in sheet order, including sheets where nothing was found
                // and both values stay 0.
                pametMaxSloupec.Add(maxSloupec);
                pametMaxRadek.Add(maxRadek);
            }
            #endregion
        }

        /// <summary>
        /// Fills the object-level dropdown with five localized labels and keeps the same labels in
        /// fields. ddbObjekt_ItemClickedEvent identifies the chosen level by comparing the clicked
        /// item's text against those fields. The click handler is attached in this method.
        /// </summary>
        private void NactiItemsDropDownButtonObjekt()
        {
            List<string> items = new List<string>();
            items.Add(StringResource.GetString("strUIObjektyUroven1"));
            items.Add(StringResource.GetString("strUIObjektyUroven2"));
            items.Add(StringResource.GetString("strUIObjektyUroven3"));
            items.Add(StringResource.GetString("strUIObjektyUroven4"));
            items.Add(StringResource.GetString("strUIObjektyUroven5"));

            // vemu si jejich nazvy jako properties
            strUIObjektyUroven1 = StringResource.GetString("strUIObjektyUroven1");
            strUIObjektyUroven2 = StringResource.GetString("strUIObjektyUroven2");
            strUIObjektyUroven3 = StringResource.GetString("strUIObjektyUroven3");
            strUIObjektyUroven4 = StringResource.GetString("strUIObjektyUroven4");
            strUIObjektyUroven5 = StringResource.GetString("strUIObjektyUroven5");

            ddbObjekt.Items = items;
            ddbObjekt.ItemClickedEvent += ddbObjekt_ItemClickedEvent;
        }

        /// <summary>
        /// Marks every row of the active sheet's selection as an object row at the chosen level,
        /// storing type code "O" for the first label and "O1" to "O4" for the next four. Each row
        /// is upserted in DtMapaTypuRadku, so re-marking replaces the previous type instead of
        /// adding a second entry. The row is then repainted with objektBackgroudStyle. Afterwards
        /// the object mapping grid is shown in place of the SD and item grids.
        /// </summary>
        private void ddbObjekt_ItemClickedEvent(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            ToolStripItem item = e.ClickedItem;
            string co = item.Text;
            int list = gridDesktop1.ActiveSheetIndex;

            #region Vyberu řádky jako Objekt 0

            // The match is by display text, so it depends on the fields from
            // NactiItemsDropDownButtonObjekt holding the same localized strings as the menu items.
            if (co == strUIObjektyUroven1)
            {
                foreach (CellRange range in gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].GetAllSelectedRanges())
                {
                    for (int i = range.StartRow; i <= range.EndRow; ++i)
                    {
                        // Rows.Find with two values needs a primary key made of the sheet column
                        // followed by the row column, in the same order as this array.
                        DataRow dr = DtMapaTypuRadku.Rows.Find(new object[] { list, i });

                        // New rows get all three columns; an existing row only has its type
                        // replaced, so a row carries one type at a time.
                        if (dr == null)
                        {
                            DataRow drNovy = DtMapaTypuRadku.NewRow();
                            drNovy["list"] = list;
                            drNovy["radek"] = i;
                            drNovy["typ"] = "O";

                            DtMapaTypuRadku.Rows.Add(drNovy);
                        }
                        else
                        {
                            dr["typ"] = "O";
                        }

                        // All five levels share the same background style; only the stored type
                        // code tells them apart.
                        ObarviRadek(list, i, this.objektBackgroudStyle);
                    }
                }

                this.gridDesktop1_SelectedCellRangeChanged(null, null);
            }
            #endregion

            #region  Vyberu řádky jako Objekt podúrovně 1
            else if (co == strUIObjektyUroven2)
            {
                foreach (CellRange range in gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].GetAllSelectedRanges())
                {
                    for (int i = range.StartRow; i <= range.EndRow; ++i)
                    {
                        DataRow dr = DtMapaTypuRadku.Rows.Find(new object[] { list, i });

                        if (dr == null)
                        {
                            DataRow drNovy = DtMapaTypuRadku.NewRow();
                            drNovy["list"] = list;
                            drNovy["radek"] = i;
                            drNovy["typ"] = "O1";
                            DtMapaTypuRadku.Rows.Add(drNovy);
                        }
                        else
                        {
                            dr["typ"] = "O1";
                        }

                        ObarviRadek(list, i, this.objektBackgroudStyle);
                    }
                }

                this.gridDesktop1_SelectedCellRangeChanged(null, null);
            }
            #endregion

            #region Vyberu řádky jako Objekt podúrovně 2
            else if (co == strUIObjektyUroven3)
            {
                foreach (CellRange range in gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].GetAllSelectedRanges())
                {
                    for (int i = range.StartRow; i <= range.EndRow; ++i)
                    {
                        DataRow dr = DtMapaTypuRadku.Rows.Find(new object[] { list, i });

                        if (dr == null)
                        {
                            DataRow drNovy = DtMapaTypuRadku.NewRow();
                            drNovy["list"] = list;
                            drNovy["radek"] = i;
                            drNovy["typ"] = "O2";
                            DtMapaTypuRadku.Rows.Add(drNovy);
                        }
                        else
                        {
                            dr["typ"] = "O2";
                        }

                        ObarviRadek(list, i, this.objektBackgroudStyle);
                    }
                }

                this.gridDesktop1_SelectedCellRangeChanged(null, null);
            }
            #endregion

            #region Vyberu řádky jako Objekt podúrovně 3
            else if (co == strUIObjektyUroven4)
            {
                foreach (CellRange range in gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].GetAllSelectedRanges())
                {
                    for (int i = range.StartRow; i <= range.EndRow; ++i)
                    {
                        DataRow dr = DtMapaTypuRadku.Rows.Find(new object[] { list, i });

                        if (dr == null)
                        {
                            DataRow drNovy = DtMapaTypuRadku.NewRow();
                            drNovy["list"] = list;
                            drNovy["radek"] = i;
                            drNovy["typ"] = "O3";
                            DtMapaTypuRadku.Rows.Add(drNovy);
                        }
                        else
                        {
                            dr["typ"] = "O3";
                        }

                        ObarviRadek(list, i, this.objektBackgroudStyle);
                    }
                }

                this.gridDesktop1_SelectedCellRangeChanged(null, null);
            }
            #endregion

            #region Vyberu řádky jako Objekt podúrovně 4
            else if (co == strUIObjektyUroven5)
            {
                foreach (CellRange range in gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].GetAllSelectedRanges())
                {
                    for (int i = range.StartRow; i <= range.EndRow; ++i)
                    {
                        DataRow dr = DtMapaTypuRadku.Rows.Find(new object[] { list, i });

                        if (dr == null)
                        {
                            DataRow drNovy = DtMapaTypuRadku.NewRow();
                            drNovy["list"] = list;
                            drNovy["radek"] = i;
                            drNovy["typ"] = "O4";
                            DtMapaTypuRadku.Rows.Add(drNovy);
                        }
                        else
                        {
                            dr["typ"] = "O4";
                        }

                        ObarviRadek(list, i, this.objektBackgroudStyle);
                    }
                }

                this.gridDesktop1_SelectedCellRangeChanged(null, null);
            }
            #endregion

            // These lines run for any clicked item, including one that matches no label.
            this.dataGridViewObjekt.Visible = true;
            this.dataGridViewSD.Visible = false;
            this.dataGridViewPolozka.Visible = false;

            this.lVyberUmisteniSloupce.Text = StringResource.GetString("strUIVyberUmisteniO");
        }

        /// <summary>
        /// Sets the check column of every sheet row in the bound table and shows the count, which
        /// equals the number of rows.
        /// </summary>
        private void buttonOznacVsechnyListy_Click(object sender, EventArgs e)
        {
            int pocetOznacenych = 0;

            foreach (DataRow dr in (dataGridViewSesity.DataSource as DataTable).Rows)
            {
                dr["check"] = true;
                pocetOznacenych += 1;
            }
            this.atbPocetOznacenychListu.Text = pocetOznacenych.ToString();
        }

        /// <summary>
        /// Clears every check and sets the counter to 0 directly instead of counting.
        /// </summary>
        private void buttonOdznacitVsechnyListy_Click(object sender, EventArgs e)
        {
            foreach (DataRow dr in (dataGridViewSesity.DataSource as DataTable).Rows)
            {
                dr["check"] = false;
            }
            this.atbPocetOznacenychListu.Text = "0";
        }

        /// <summary>
        /// Flips each sheet's check and counts the ones that end up checked; with 3 of 5 sheets
        /// checked before, the counter shows 2 afterwards.
        /// </summary>
        private void buttonInvertovatOznaceniListu_Click(object sender, EventArgs e)
        {
            int pocetOznacenych = 0;

            foreach (DataRow dr in (dataGridViewSesity.DataSource as DataTable).Rows)
            {
                dr["check"] = !Convert.ToBoolean(dr["check"]);
                if (Convert.ToBoolean(dr["check"]))
                {
                    pocetOznacenych += 1;
                }
            }
            this.atbPocetOznacenychListu.Text = pocetOznacenych.ToString();
        }

        /// <summary>
        /// Reloads saved import templates from the server into DtSablony, the source for the
        /// templates grid. It also rebuilds DtSablonyGridSesity, the option list for the template
        /// combo in the sheets grid. That list always starts with a row of kod -1 and a blank name,
        /// whether or not the server returned anything. While a workbook is being loaded, the combo
        /// cells and their data source are left alone.
        /// </summary>
        private void ReloadSablon()
        {
            DtSablony = null;
            DtSablonyGridSesity.Clear();
            DataSet dataSet = GlobalObj.modulAspeI.VratSablonyImportExcel();
            if (dataSet != null && dataSet.Tables.Count > 0 && dataSet.Tables[0] != null)
            {
                // Copy gives a table that belongs to no DataSet, so it can be bound here and later
                // added to another DataSet in ModifyGrid.
                DtSablony = dataSet.Tables[0].Copy();
                DataRow dr = DtSablonyGridSesity.NewRow();
                // The name is a single space, so the combo shows an empty-looking entry for the
                // no-template choice.
                dr["kod"] = -1;
                dr["nazev"] = " ";
                DtSablonyGridSesity.Rows.Add(dr);
                foreach (DataRow dr1 in dataSet.Tables[0].Rows)
                {
                    DataRow dr2 = DtSablonyGridSesity.NewRow();
                    dr2["kod"] = dr1["kod"];
                    dr2["nazev"] = dr1["nazev"];
                    DtSablonyGridSesity.Rows.Add(dr2);
                }
            }
            else
            {
                DataRow dr2 = DtSablonyGridSesity.NewRow();
                dr2["kod"] = -1;
                dr2["nazev"] = " ";
                DtSablonyGridSesity.Rows.InsertAt(dr2, 0);
            }

            if (!probihaNacitaniExcelu)
            {
                // Every sheet's combo is set to -1 before the option list is rebound, so no cell
                // keeps a kod from the old list. A -1 value makes
                // dataGridViewSesity_CellValueChanged return without loading a template.
                foreach (DataGridViewRow dgvr in dataGridViewSesity.Rows)
                    (dgvr.Cells[0] as DataGridViewComboBoxCell).Value = (int)-1;
                this.ColumnSablona.DataSource = DtSablonyGridSesity;
            }

            if (DtSablony != null)
            {
                this.dataGridViewSablony.DataSource = DtSablony;

                // Every column is hidden and nazev is then shown again, so only the name column
                // stays visible and fills the grid width.
                for (int i = 0; i < dataGridViewSablony.ColumnCount; i++)
                {
                    dataGridViewSablony.Columns[i].Visible = false;

                    this.dataGridViewSablony.Columns["nazev"].Visible = true;
                    this.dataGridViewSablony.Columns["nazev"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }

                // Highlights the first template's name when the list is not empty.
                if (this.dataGridViewSablony.RowCount != 0)
                {
                    this.dataGridViewSablony.Rows[0].Cells["nazev"].Selected = true;
                }
            }
        }

        /// <summary>
        /// Asks for a new template name, then creates the template on a worker thread through
        /// threadNovaSablona while a modal progress window blocks the form. The name reaches the
        /// worker through the nazevNoveSablony field, which is set before the thread starts. When
        /// the window closes, the last row of the templates grid is selected and put into edit
        /// mode, and user row adding is switched off.
        /// </summary>
        private void buttonNovaSablona_Click(object sender, EventArgs e)
        {
            frmObecnyImportExcelNovaSablona formNovySablona = new frmObecnyImportExcelNovaSablona();
            // Cancel leaves everything unchanged; any other dialog result continues.
            if (formNovySablona.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            nazevNoveSablony = formNovySablona.VratNazevSablony;

            // nova sablona volana ze tridu SablonaExcel
            Object data = CallContext.GetData("ASPE");
            // The ASPE call-context data read above is handed to ObecnyThread for the worker, and
            // th_end is reset to false before every worker start in this file.
            th_end = false;
            ObecnyThread ob = new ObecnyThread(data);
            ob.OnOperaceProved += new ObecnyThread.OperaceProvedCallBack(this.threadNovaSablona);
            ob.OnOperaceHotova += new ObecnyThread.OperaceHotovaCallBack(this.VlaknoHotovo);
            Thread thread = new Thread(new ThreadStart(ob.Starter));
            // The worker gets the application's current culture for both formatting and resources,
            // so text it produces matches the form's language.
            string idioma = SdileneObjekty.VratAktualniCulture();
            thread.CurrentCulture = new CultureInfo(idioma);
            thread.CurrentUICulture = new CultureInfo(idioma);
            thread.Start();

            // DoSomeWorkZalozHarm receives the progress window on a pool thread. ShowDialog blocks
            // here, so the code after it runs only once the window has been closed.
            ProgressWindow pW = new ProgressWindow();
            hlaska_progressu = StringResource.GetString("strUIProbihaUkladaniNoveSablony");
            pW.InfiniteMode = true;

            ThreadPool.QueueUserWorkItem(new WaitCallback(DoSomeWorkZalozHarm), pW);
            pW.ShowDialog(this);

            // Picks the last grid row as the new template and opens it for editing; finishing that
            // edit reaches ModifyGrid through dataGridViewSablony_CellEndEdit.
            this.dataGridViewSablony.Rows[this.dataGridViewSablony.Rows.Count - 1].Cells["nazev"].Selected = true;
            this.dataGridViewSablony.BeginEdit(true);
            this.dataGridViewSablony.AllowUserToAddRows = false;
        }

        /// <summary>
        /// Loads the template in the templates grid's current row through threadNacteniSablony,
        /// using the same worker and progress pattern as creating one. The workbook grid is hidden
        /// until the progress window closes. Without a current row nothing happens.
        /// </summary>
        private void buttonNactiSablonu_Click(object sender, EventArgs e)
        {
            if (this.dataGridViewSablony.CurrentRow != null)
            {
                gridDesktop1.Visible = false;
                // volana ze tridu SablonaExcel - konkretni sablona
                Object data = CallContext.GetData("ASPE");
                th_end = false;
                ObecnyThread ob = new ObecnyThread(data);
                ob.OnOperaceProved += new ObecnyThread.OperaceProvedCallBack(this.threadNacteniSablony);
                ob.OnOperaceHotova += new ObecnyThread.OperaceHotovaCallBack(this.VlaknoHotovo);
                Thread thread = new Thread(new ThreadStart(ob.Starter));
                string idioma = SdileneObjekty.VratAktualniCulture();
                thread.CurrentCulture = new CultureInfo(idioma);
                thread.CurrentUICulture = new CultureInfo(idioma);
                thread.Start();

                ProgressWindow pW = new ProgressWindow();
                hlaska_progressu = StringResource.GetString("strUIProbihaNacitaniSablony");
                pW.InfiniteMode = true;

                ThreadPool.QueueUserWorkItem(new WaitCallback(DoSomeWorkZalozHarm), pW);
                pW.ShowDialog(this);
                gridDesktop1.Visible = true;
            }
        }

        /// <summary>
        /// Deletes the current template after an ownership check. A template whose owner code
        /// differs from the current user's is refused with a message, while one with a null owner
        /// can be deleted by anyone. The server call gets a DataSet with one table,
        /// g_sablony_excel, holding a copy of the chosen row in DtSablony's schema, and the list is
        /// then reloaded.
        /// </summary>
        private void buttonSmazSablonu_Click(object sender, EventArgs e)
        {
            if (this.dataGridViewSablony.CurrentRow != null)
            {
                if ((this.dataGridViewSablony.CurrentRow.Cells["kod_uzivatele"].Value != DBNull.Value) && (((int)this.dataGridViewSablony.CurrentRow.Cells["kod_uzivatele"].Value) != SdileneObjekty.ModulASPESpravce.KodAktualnihoUzivatele))
                {
                    MessageBox.Show(StringResource.GetString("strUINelzeSmazatSablonu"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                int kodSablony = Convert.ToInt32(this.dataGridViewSablony.CurrentRow.Cells["kod"].Value);
                DataRow[] dr = DtSablony.Select("kod = " + kodSablony);

                DataSet ds = new DataSet();
                // Clone copies only the schema and ItemArray copies the values, so DtSablony
                // itself is not changed.
                DataTable dt = DtSablony.Clone();
                dt.Rows.Add(dr[0].ItemArray);
                ds.Tables.Add(dt);
                ds.Tables[0].TableName = "g_sablony_excel";

                GlobalObj.modulAspeI.SmazSablonuImportExcel(ds);
                ReloadSablon();
            }
        }

        private void dataGridViewSablony_EditModeChanged(object sender, EventArgs e)
        {
            if (this.dataGridViewSablony.EditMode == DataGridViewEditMode.EditOnEnter)
            {
            }
        }

        /// <summary>
        /// Records which templates-grid row is selected and the kod of the current row, then defers
        /// the save to ModifyGrid with BeginInvoke. The deferral lets the end-edit event return
        /// before ReloadSablon rebinds the grid, because replacing the data source inside the
        /// grid's own edit event would re-enter its current-cell handling.
        /// </summary>
        private void dataGridViewSablony_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            dataGridViewRowIndex = 0;
            // With several selected rows the last one found wins; with none, index 0 is kept.
            for (int i = 0; i < this.dataGridViewSablony.Rows.Count; i++)
            {
                if (this.dataGridViewSablony.Rows[i].Selected)
                {
                    dataGridViewRowIndex = i;
                }
            }
            // indexRadku receives the template's kod; -1 marks a row that ModifyGrid saves on its
            // own.
            indexRadku = Convert.ToInt32(this.dataGridViewSablony.CurrentRow.Cells["kod"].Value);
            dataGridViewSablony.BeginInvoke((MethodInvoker)this.ModifyGrid);
        }

        /// <summary>
        /// Saves template edits. For kod -1, only that row is copied into a new DataSet and saved.
        /// Otherwise every template in DtSablony is deleted and saved again in one DataSet, so the
        /// whole list is written back, including the edited name. The list is then reloaded and the
        /// remembered row is reselected by position.
        /// </summary>
        private void ModifyGrid()
        {
            if (indexRadku == -1)
            {
                DataSet ds = new DataSet();
                ds.Tables.Add(DtSablony.Clone());
                ds.Tables[0].TableName = "g_sablony_excel";

                DataRow[] dr = DtSablony.Select("kod = -1 ");
                if (dr[0] != null)
                {
                    ds.Tables[0].Rows.Add(dr[0].ItemArray);

                    GlobalObj.modulAspeI.UlozSablonyImportExcel(ds);
                }

            }
            else
            {
                DataSet ds = new DataSet();
                // Here DtSablony itself goes into the DataSet, and the next line renames it to
                // g_sablony_excel, the table name every server call in this file receives.
                ds.Tables.Add(DtSablony);
                ds.Tables[0].TableName = "g_sablony_excel";

                GlobalObj.modulAspeI.SmazSablonuImportExcel(ds);
                GlobalObj.modulAspeI.UlozSablonyImportExcel(ds);
            }

            ReloadSablon();
            // Reselection is by index, so it lands on the same template only if the reloaded order
            // matches the previous one.
            dataGridViewSablony.Rows[dataGridViewRowIndex].Cells["nazev"].Selected = true;
        }

        /// <summary>
        /// In normal mode a user-initiated close asks for confirmation: No cancels, Yes stops
        /// myTimer and sets DialogResult to Abort. The form configuration is then written unless it
        /// is being loaded, even if the close was cancelled or not started by the user. In
        /// rezimOceneni mode a Yes/No/Cancel question follows only while Ulozit is true. Yes runs
        /// the save and keeps the form open if Ulozit is still true afterwards, No closes and
        /// Cancel stays.
        /// </summary>
        private void frmUniversalImportExcel_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!rezimOceneni)
            {
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    if (MessageBox.Show(StringResource.GetString("strUIDotazUkoncitRozpracovanyExcel"), StringResource.GetString("strASPE"), MessageBoxButtons.YesNo, MessageBoxIcon.Hand) == DialogResult.No)
                    {
                        e.Cancel = true;
                    }
                    else
                    {
                        myTimer.Stop();
                        DialogResult = DialogResult.Abort;
                    }
                }

                if (!nacitaSeKonfigurace)
                {
                    ArrayList konfigurace = ZjistiAktualniKonfiguraci();
                    // An empty configuration list is not written.
                    if (konfigurace.Count > 0)
                        Konfigurace.ZapisKonfiguraci("frmUniversalImportExcel", konfigurace, true);
                }
            }
            else
            {
                if (Ulozit)
                {

                    DialogResult result = MessageBox.Show(StringResource.GetString("strUIDotazUkoncitRozpracovanyExcelOceneni"), StringResource.GetString("strASPE"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                    if (result == DialogResult.Yes)
                    {
                        buttonUlozit_Click(null, null);

                        e.Cancel = Ulozit;
                    }
                    else if (result == DialogResult.No)
                    {
                        e.Cancel = false;
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                    }
                }
            }

        }

        /// <summary>
        /// When the current templates-grid row has kod -1, that row alone is copied into a
        /// g_sablony_excel DataSet and saved, as in ModifyGrid. The list is reloaded in every case.
        /// </summary>
        private void dataGridViewSablony_RowHeaderCellChanged(object sender, DataGridViewRowEventArgs e)
        {
            if (Convert.ToInt32(this.dataGridViewSablony.CurrentRow.Cells["kod"].Value) == -1)
            {
                DataSet ds = new DataSet();
                ds.Tables.Add(DtSablony.Clone());
                ds.Tables[0].TableName = "g_sablony_excel";

                DataRow[] dr = DtSablony.Select("kod = -1 ");
                if (dr[0] != null)
                {
                    ds.Tables[0].Rows.Add(dr[0].ItemArray);

                    GlobalObj.modulAspeI.UlozSablonyImportExcel(ds);
                }

            }
            ReloadSablon();
        }

        /// <summary>
        /// Removes every row marking on all sheets. Each marked row is repainted from its stored
        /// original colors, then the row-type map is emptied and Obarvi(-1) is called before the
        /// panels are refreshed. Clearing comes after the loop because the loop enumerates
        /// DtMapaTypuRadku.Rows, and changing that collection during foreach throws.
        /// </summary>
        private void buttonZrusitVsechnaOznaceni_Click(object sender, EventArgs e)
        {
            Style rozpoctyBackgroudStyle = null;
            foreach (DataRow dr in DtMapaTypuRadku.Rows)
            {
                // smazal jsem a ted je potreba vratit zpet puvodni barvy u smazaneho radku
                string[] barvy = (DtPuvodniObarveniRadku.Select("radek = " + Convert.ToInt32(dr["radek"]) + " AND list = " + Convert.ToInt32(dr["list"]))[0]["retezec"].ToString().Split(new[] { '|' }));

                // Unlike unmarking a selection, this uses the sheet stored in each map row, not
                // only the active sheet.
                for (int k = 0; k < gridDesktop1.Worksheets[Convert.ToInt32(dr["list"])].ColumnsCount; k++)
                {
                    if (!gridDesktop1.Worksheets[Convert.ToInt32(dr["list"])].Columns[k].Hidden && barvy.Length > k)
                    {
                        rozpoctyBackgroudStyle = gridDesktop1.Worksheets[Convert.ToInt32(dr["list"])].Cells[Convert.ToInt32(dr["radek"]), k].GetStyle();
                        if (barvy[k] == "0")
                            rozpoctyBackgroudStyle.Color = Color.White;
                        else
                        {
                            rozpoctyBackgroudStyle.Color = Color.FromName(barvy[k]);
                            if (rozpoctyBackgroudStyle.Color.A == 0 && rozpoctyBackgroudStyle.Color.B == 0 && rozpoctyBackgroudStyle.Color.G == 0)
                                rozpoctyBackgroudStyle.Color = ColorTranslator.FromHtml("#" + barvy[k]);
                        }
                        gridDesktop1.Worksheets[Convert.ToInt32(dr["list"])].Cells[Convert.ToInt32(dr["radek"]), k].SetStyle(rozpoctyBackgroudStyle);
                    }
                }
            }

            DtMapaTypuRadku.Clear();
            Obarvi(-1);

            gridDesktop1_SelectedCellRangeChanged(null, null);
        }

        /// <summary>
        /// Marks rows across all sheets on a worker thread through
        /// threadOznacovaniRadkuNaVsechListech, with the workbook grid hidden until the progress
        /// window closes.
        /// </summary>
        private void buttonOznacRadekNaVsechListech_Click(object sender, EventArgs e)
        {
            gridDesktop1.Visible = false;
            Object data = CallContext.GetData("ASPE");
            th_end = false;
            ObecnyThread ob = new ObecnyThread(data);
            ob.OnOperaceProved += new ObecnyThread.OperaceProvedCallBack(this.threadOznacovaniRadkuNaVsechListech);
            ob.OnOperaceHotova += new ObecnyThread.OperaceHotovaCallBack(this.VlaknoHotovo);
            Thread thread = new Thread(new ThreadStart(ob.Starter));
            string idioma = SdileneObjekty.VratAktualniCulture();
            thread.CurrentCulture = new CultureInfo(idioma);
            thread.CurrentUICulture = new CultureInfo(idioma);
            thread.Start();

            ProgressWindow pW = new ProgressWindow();
            hlaska_progressu = StringResource.GetString("strUIProbihaOznacovaniRadkuNaVsechListech");
            pW.InfiniteMode = true;

            ThreadPool.QueueUserWorkItem(new WaitCallback(DoSomeWorkZalozHarm), pW);
            pW.ShowDialog(this);
            gridDesktop1.Visible = true;
        }

        /// <summary>
        /// Keeps the workbook grid's active sheet in step with the current row of the sheets grid,
        /// where row index equals sheet index. The sheet-changed handler is detached while the
        /// index is set, so that assignment does not run gridDesktop1_SelectedSheetIndexChanged,
        /// and is then reattached. Column settings and panels are refreshed even without a current
        /// cell.
        /// </summary>
        private void dataGridViewSesity_SelectionChanged(object sender, EventArgs e)
        {
            if (dataGridViewSesity.CurrentCell != null)
            {
                this.gridDesktop1.SelectedSheetIndexChanged -= this.gridDesktop1_SelectedSheetIndexChanged;
                this.gridDesktop1.ActiveSheetIndex = this.dataGridViewSesity.CurrentCell.RowIndex;
                this.gridDesktop1.SelectedSheetIndexChanged += this.gridDesktop1_SelectedSheetIndexChanged;
            }
            NastavSloupceSesitu();
            gridDesktop1_SelectedCellRangeChanged(null, null);
        }

        /// <summary>
        /// Column 0 holds the template combo and column 1 the sheet's check box. Choosing a real
        /// template stores its kod in kodSablona, checks the active sheet and loads the template on
        /// a worker, with sablonaZComboBoxu true only for that load. The -1 entry does nothing, and
        /// a change in column 1 recounts the checked sheets.
        /// </summary>
        private void dataGridViewSesity_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                DataGridViewComboBoxCell cb = (dataGridViewSesity.Rows[e.RowIndex].Cells[0] as DataGridViewComboBoxCell);
                if (cb.Value != null)
                {
                    // A value that does not parse leaves kodSablona at 0, which passes the -1
                    // check below.
                    int.TryParse(cb.Value.ToString().Trim(), out kodSablona);

                    if (kodSablona == -1)
                        return;

                    // The row updated is the active sheet's, not e.RowIndex; the two match when
                    // the active sheet follows the current row, as
                    // dataGridViewSesity_SelectionChanged arranges.
                    if (!Convert.ToBoolean((dataGridViewSesity.DataSource as DataTable).Rows[gridDesktop1.ActiveSheetIndex]["check"]))
                        (dataGridViewSesity.DataSource as DataTable).Rows[gridDesktop1.ActiveSheetIndex]["check"] = true;


                    gridDesktop1.Visible = false;
                    sablonaZComboBoxu = true;
                    // volana ze tridu SablonaExcel - konkretni sablona
                    Object data = CallContext.GetData("ASPE");
                    th_end = false;
                    ObecnyThread ob = new ObecnyThread(data);
                    ob.OnOperaceProved += new ObecnyThread.OperaceProvedCallBack(this.threadNacteniSablony);
                    ob.OnOperaceHotova += new ObecnyThread.OperaceHotovaCallBack(this.VlaknoHotovo);
                    Thread thread = new Thread(new ThreadStart(ob.Starter));
                    string idioma = SdileneObjekty.VratAktualniCulture();
                    thread.CurrentCulture = new CultureInfo(idioma);
                    thread.CurrentUICulture = new CultureInfo(idioma);
                    thread.Start();

                    ProgressWindow pW = new ProgressWindow();
                    hlaska_progressu = StringResource.GetString("strUIProbihaNacitaniSablony");
                    pW.InfiniteMode = true;

                    ThreadPool.QueueUserWorkItem(new WaitCallback(DoSomeWorkZalozHarm), pW);
                    pW.ShowDialog(this);
                    sablonaZComboBoxu = false;
                    gridDesktop1.Visible = true;
                }
            }
            else if (e.ColumnIndex == 1)
            {
                int pocetOznacenych = 0;
                foreach (DataGridViewRow dr in dataGridViewSesity.Rows)
                {
                    // The cast expects every check cell to hold a bool.
                    if ((bool)dr.Cells[1].Value)
                        pocetOznacenych += 1;
                }
                this.atbPocetOznacenychListu.Text = pocetOznacenych.ToString();
            }

        }

        /// <summary>
        /// Commits a combo or check box change as soon as the cell becomes dirty, so
        /// CellValueChanged fires at once instead of when the cell loses focus.
        /// </summary>
        private void dataGridViewSesity_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (dataGridViewSesity.IsCurrentCellDirty)
            {
                dataGridViewSesity.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }
    }
}
