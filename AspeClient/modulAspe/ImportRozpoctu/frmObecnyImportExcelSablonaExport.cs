/*
 * Exports ticked templates to an XML file, or imports templates from such a file into storage,
 * depending on the import flag passed to the constructor. In export mode the caller's table is
 * copied and given a leading boolean "check" column, and the grid shows only the name and the
 * tick. OK then writes the ticked rows on a worker thread while a thread-pool loop drives a modal
 * progress window until the shared flag th_end is set. In import mode the constructor opens the
 * file picker at once; the "..." handler parses the file into an empty clone of the caller's
 * table, and OK saves each ticked loaded row through GlobalObj.modulAspeI.UlozSablonyImportExcel.
 * The loader reads fields in the exact order and with the single-space filler that exportSablon
 * writes. nastavEnableOK is re-run after path changes and bulk tick buttons so that OK tracks the
 * path and the ticks.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Xml.Schema;

using System.Threading;

using System.Runtime.Remoting.Messaging;

using System.Collections.Generic;


namespace AspeClient.modulAspe.ImportRozpoctu
{
    public class frmObecnyImportExcelSablonaExport : AspeClient.Tools.AspeBaseForm
    {
        /// <summary>
        /// The grid's data source. In export it is a copy of the caller's rows; in import it starts
        /// as an empty clone and is filled from the chosen file. Once loaded, it carries the
        /// "check" column at ordinal 0.
        /// </summary>
        DataTable dtSablony = null;
        /// <summary>
        /// Set once in the constructor. It selects the branch taken in the constructor, in
        /// bOK_Click and in the "..." handler.
        /// </summary>
        bool import = false;
        bool prvniNacteniImport = false;

        /// <summary>
        /// Shared across threads. bOK_Click and threadExportSablon set it to false, VlaknoHotovo
        /// sets it to true, and DoSomeWorkZalozHarm reads it on a pool thread to decide when to
        /// stop polling.
        /// </summary>
        bool th_end = false;
        // text zobrazovany v okne prubehu
        System.String hlaska_progressu = "";

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dataGridViewSablony;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button bCancel;
        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.Button bVse;
        private System.Windows.Forms.Button bNic;
        private System.Windows.Forms.Button bInverze;
        /// <summary>
        /// Used here only as a path field. Its likeTextBox text holds the file path, and its "..."
        /// button opens the save or open dialog.
        /// </summary>
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBox2;
        /// <summary>
        /// In export, its FileName carries the target path to exportSablon on the worker thread.
        /// bOK_Click sets it from the text box, so a typed path is used even when the dialog was
        /// never opened.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        
        /// <summary>
        /// The caller's table is not altered: export works on Copy (rows and schema), import on
        /// Clone (schema only). In both modes _dtSablony is dereferenced, so it must be non-null.
        /// </summary>
        public frmObecnyImportExcelSablonaExport(DataTable _dtSablony, bool _import)
        {
            // Must run first, because the text box whose event is hooked next is created here.
            InitializeComponent();

            // The inner text box raises TextChanged, so typing or choosing a path updates the OK
            // button state.
            ucAutoLookUpTextBox2.likeTextBox.TextChanged += new EventHandler(ucAutoLookUpTextBox2_TextChanged);
            
            import = _import;
            if (!import) // export
            {
                // kopie tabulky, ne odkaz na puvodni tabulku
                dtSablony = _dtSablony.Copy();
            }

            if (!import && dtSablony != null)
            {
                
                // The tick column is placed at ordinal 0. The painting code reads the tick state
                // from column 0 of the bound table.
                dtSablony.Columns.Add("check", System.Type.GetType("System.Boolean")).SetOrdinal(0);

                // The grid generates one column per table column, so "check" also becomes grid
                // column 0.
                dataGridViewSablony.DataSource = dtSablony;

                // Every column is hidden first; only the name and tick columns are then made
                // visible.
                for (int i=0; i < dataGridViewSablony.ColumnCount; i++)
                {
                    dataGridViewSablony.Columns[i].Visible = false;
                }

                dataGridViewSablony.Columns["nazev"].Visible = true;
                dataGridViewSablony.Columns["check"].Visible = true;

                       
                // In Fill mode the spare width is shared by weight, 1 to 150. On a grid about 520
                // px wide the tick column's share would be about 3 px, so the 30 px minimum
                // decides its width.
                dataGridViewSablony.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                dataGridViewSablony.Columns["check"].Resizable = DataGridViewTriState.False;
                dataGridViewSablony.Columns["check"].MinimumWidth = 30;

                // Only the tick column stays editable.
                dataGridViewSablony.Columns["nazev"].ReadOnly = true;

                dataGridViewSablony.Columns["check"].FillWeight = 1;
                dataGridViewSablony.Columns["nazev"].FillWeight = 150;                

                // Every row starts ticked, so every check cell holds a bool before any code casts
                // it.
                for (int i = 0; i < dataGridViewSablony.RowCount; i++)
                {
                    dataGridViewSablony.Rows[i].Cells["check"].Value = true;                    
                }
            }
            else // import
            {
                // Replaces the export title set by the designer.
                this.Text = StringResource.GetString("strUISablonyImportSablon");
                // Import starts from an empty table with the caller's schema; its rows come only
                // from the chosen XML file.
                dtSablony = _dtSablony.Clone();

                // The flag is raised only around this first call, so that cancelling the file
                // dialog here closes the form.
                prvniNacteniImport = true;
                // Passing null as the sender is enough, because the handler ignores it. This opens
                // the picker before the form is shown.
                ucAutoLookUpTextBox2_OnThreeDotButtonClick(null);
                prvniNacteniImport = false;
                
            }

            // Sets the initial OK state after the grid has been filled, or after the import file
            // pick.
            nastavEnableOK();
        }

        /// <summary>
        /// OK is enabled only when a path has been entered and at least one row is ticked. With an
        /// empty grid it stays disabled.
        /// </summary>
        private void nastavEnableOK()
        {
            // An empty path disables OK whatever the ticks.
            if(ucAutoLookUpTextBox2.likeTextBox.Text == "")
                bOK.Enabled = false;
            else
            {
                // Stops at the first ticked row. For ticks [false, true, false], OK is enabled at
                // i = 1 and the loop ends.
                for (int i = 0; i < dataGridViewSablony.RowCount; i++)
                {
                    // The cast needs a bool in every check cell, which the load loops provide by
                    // ticking all rows.
                    if ((bool)dataGridViewSablony.Rows[i].Cells["check"].Value == true)
                    {
                        bOK.Enabled = true;
                        return;
                    }
                }

                // Reached when the path is set but no row is ticked, including when the grid has
                // no rows.
                bOK.Enabled = false;
            }
        }

        /// <summary>
        /// Closes without writing or saving anything.
        /// </summary>
        private void bCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            if (!import)
            {
                // An empty path does nothing; OK is normally disabled in that case anyway.
                if (ucAutoLookUpTextBox2.likeTextBox.Text != "")
                {
                    // The path must contain a backslash and its parent directory must exist. A
                    // bare file name such as "a.xml" is rejected, and so is "C:\missing\a.xml"
                    // when C:\missing does not exist.
                    if ((ucAutoLookUpTextBox2.likeTextBox.Text.LastIndexOf('\\') == -1) || !Directory.Exists(ucAutoLookUpTextBox2.likeTextBox.Text.Substring(0, ucAutoLookUpTextBox2.likeTextBox.Text.LastIndexOf('\\'))))
                    {
                        // Returns with the form still open so the user can correct the path.
                        MessageBox.Show(StringResource.GetString("strUISablonyAdresarNeexistuje"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // ****** od tohoto mista se pou pouv na souasn ovldn threadu otevenm frmProgressBar

                    saveFileDialog1.FileName = ucAutoLookUpTextBox2.likeTextBox.Text;

                    // Captured on the UI thread, because call-context data belongs to the thread
                    // that set it; threadExportSablon stores a context object under the same
                    // "ASPE" name on the worker.
                    object context = System.Runtime.Remoting.Messaging.CallContext.GetData("ASPE");

                    // Cleared before the worker starts, so the progress loop cannot see a finished
                    // flag left over from an earlier run.
                    th_end = false;
                    
                    // The worker object is built with the captured context. The two handlers
                    // registered next are its hooks for doing the export and for signalling
                    // completion.
                    AspeClient.SdileneCtrls.PS.ObecnyThread obj = new AspeClient.SdileneCtrls.PS.ObecnyThread(context);

                    // zaregistrovn funkce pro voln pi zdren
                    obj.OnOperaceProved += new AspeClient.SdileneCtrls.PS.ObecnyThread.OperaceProvedCallBack(threadExportSablon);
                    // VlaknoHotovo sets th_end, which is what ends the progress polling loop and
                    // with it the modal progress window.
                    obj.OnOperaceHotova += new AspeClient.SdileneCtrls.PS.ObecnyThread.OperaceHotovaCallBack(VlaknoHotovo);

                    // A dedicated thread runs the export, which leaves the UI thread free to show
                    // the progress window. exportSablon reads the grid cells from this thread.
                    Thread pliczek = new Thread(new ThreadStart(obj.Starter));
                    pliczek.Start();

                    // vyvolat okno co nereaguje na Windows messages, pouze na tickovou zpravu pes OutstandingActionMessage ... neni-li 
                    // potreba, lze pouout pouze frmProgressbar
                    AspeClient.SdileneCtrls.Progress.ProgressWindow frmProgressBar = new AspeClient.SdileneCtrls.Progress.ProgressWindow();

                    // Stored in a field because the polling loop reads it on each pass.
                    hlaska_progressu = StringResource.GetString("strUISablonyProbihaExport");

                    frmProgressBar.InfiniteMode = true;

                    // The polling loop runs on the thread pool. It keeps the progress text current
                    // and ends the window once the export finishes or the user aborts.
                    ThreadPool.QueueUserWorkItem(new WaitCallback(DoSomeWorkZalozHarm), frmProgressBar);
                                                           
                    // ukzat frmProgressBar modln (poslan wakeup threadu je zasln a po dekdu), 
                    // po dokoneni arbitrama je vlkno z DoSomeWork ve finall ukoneno => frmProgressBar rovn
                    frmProgressBar.ShowDialog(this);

                    // Drops the "ASPE" slot from this thread's call context once the export is
                    // over.
                    System.Runtime.Remoting.Messaging.CallContext.FreeNamedDataSlot("ASPE");

                    // Short pause before the completion message, after the progress window has
                    // closed.
                    System.Threading.Thread.Sleep(100);

                    MessageBox.Show(StringResource.GetString("strUISablonyExportDokoncen"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // The form closes once the user has acknowledged the completion message.
                    Close();
                }
            }
            else
            {
                // Builds a one-row dataset with the schema of the template table, under the table
                // name used for storing templates, and without the grid-only "check" column.
                DataSet dsNove = new DataSet();
                // Clone copies structure only, so the new table starts empty. It also copies the
                // "check" column that was added to dtSablony after loading.
                dsNove.Tables.Add(dtSablony.Clone());
                dsNove.Tables[0].TableName = "g_sablony_excel";

                // Must come after Clone, which brought the column along.
                dsNove.Tables[0].Columns.Remove("check");

                // Only rows loaded from the file (kod -1) that are still ticked are stored.
                DataRow[] drs = dtSablony.Select("kod = -1 and check = 1");

                // One save per template. With three ticked rows loaded from the file,
                // UlozSablonyImportExcel is called three times, each time with a one-row table.
                foreach (DataRow dr in drs)
                {
                    // The same single row is cleared and refilled for each template, so each
                    // UlozSablonyImportExcel call stores exactly one template.
                    dsNove.Tables[0].Rows.Clear();
                    dsNove.Tables[0].Rows.Add();
                    // Columns are copied by name, so the caller's schema must include each of
                    // them. The "kod" marker is not copied.
                    dsNove.Tables[0].Rows[0]["nazev"] = dr["nazev"];
                    dsNove.Tables[0].Rows[0]["stavba"] = dr["stavba"];
                    dsNove.Tables[0].Rows[0]["objekt"] = dr["objekt"];
                    dsNove.Tables[0].Rows[0]["stav_dil"] = dr["stav_dil"];
                    dsNove.Tables[0].Rows[0]["polozka"] = dr["polozka"];
                    dsNove.Tables[0].Rows[0]["navazujici_polozka"] = dr["navazujici_polozka"];
                    dsNove.Tables[0].Rows[0]["sloupce"] = dr["sloupce"];
                    dsNove.Tables[0].Rows[0]["polozka_udaj_1"] = dr["polozka_udaj_1"];
                    dsNove.Tables[0].Rows[0]["polozka_udaj_2"] = dr["polozka_udaj_2"];
                    dsNove.Tables[0].Rows[0]["polozka_udaj_3"] = dr["polozka_udaj_3"];
                    dsNove.Tables[0].Rows[0]["polozka_udaj_4"] = dr["polozka_udaj_4"];
                    dsNove.Tables[0].Rows[0]["polozka_udaj_5"] = dr["polozka_udaj_5"];
                    dsNove.Tables[0].Rows[0]["polozka_udaj_6"] = dr["polozka_udaj_6"];
                    dsNove.Tables[0].Rows[0]["polozka_udaj_7"] = dr["polozka_udaj_7"];
                    dsNove.Tables[0].Rows[0]["polozka_udaj_8"] = dr["polozka_udaj_8"];
                    dsNove.Tables[0].Rows[0]["polozka_udaj_9"] = dr["polozka_udaj_9"];
                    dsNove.Tables[0].Rows[0]["polozka_udaj_10"] = dr["polozka_udaj_10"];
                    dsNove.Tables[0].Rows[0]["polozka_udaj_11"] = dr["polozka_udaj_11"];
                    dsNove.Tables[0].Rows[0]["polozka_udaj_12"] = dr["polozka_udaj_12"];
                    dsNove.Tables[0].Rows[0]["polozka_udaj_13"] = dr["polozka_udaj_13"];
                    dsNove.Tables[0].Rows[0]["polozka_udaj_14"] = dr["polozka_udaj_14"];
                    dsNove.Tables[0].Rows[0]["polozka_udaj_15"] = dr["polozka_udaj_15"];
                    dsNove.Tables[0].Rows[0]["polozka_udaj_16"] = dr["polozka_udaj_16"];
                    dsNove.Tables[0].Rows[0]["polozka_udaj_17"] = dr["polozka_udaj_17"];
                    dsNove.Tables[0].Rows[0]["polozka_udaj_18"] = dr["polozka_udaj_18"];
                    dsNove.Tables[0].Rows[0]["polozka_udaj_19"] = dr["polozka_udaj_19"];
                    dsNove.Tables[0].Rows[0]["polozka_udaj_20"] = dr["polozka_udaj_20"];
                    dsNove.Tables[0].Rows[0]["polozka_udaj_21"] = dr["polozka_udaj_21"];
                    dsNove.Tables[0].Rows[0]["objekt3"] = dr["objekt3"];
                    dsNove.Tables[0].Rows[0]["objekt2"] = dr["objekt2"];
                    dsNove.Tables[0].Rows[0]["objekt1"] = dr["objekt1"];

                    // The user code was set to the current user when the file was loaded, so
                    // imported templates belong to whoever imports them.
                    dsNove.Tables[0].Rows[0]["kod_uzivatele"] = dr["kod_uzivatele"];

                    // Called once per row, after the row is fully filled.
                    GlobalObj.modulAspeI.UlozSablonyImportExcel(dsNove);
                }

                // Shown whether or not any row matched the filter.
                MessageBox.Show(StringResource.GetString("strUISablonyImportDokoncen"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
        }

        /// <summary>
        /// Runs on the worker thread. It restores the caller's call context before exporting, so
        /// code running under that context sees the same "ASPE" data as the UI thread.
        /// </summary>
        private void threadExportSablon(System.Object context, System.Object status)
        {
            // Cleared again on the worker before the export begins.
            th_end = false;
            
            // Stores the context object under "ASPE" for this worker thread.
            System.Runtime.Remoting.Messaging.CallContext.SetData("ASPE", context);
            
            // analogie ke stavajcm dialogm mape, uloit jako
            exportSablon();
        }

        /// <summary>
        /// Writes every ticked row as a &lt;sablona&gt; element under the root &lt;ASPESABLONY&gt;.
        /// The child order here is the order the loader depends on.
        /// </summary>
        private void exportSablon()
        {
            // XmlWriter.Create with a path creates the file or overwrites an existing one. The
            // using block closes the file even if writing throws.
            using (XmlWriter writer = XmlWriter.Create(saveFileDialog1.FileName))
            {
                writer.WriteStartDocument();
                // The loader ignores the names of the root and "sablona" elements; it only matches
                // the field element names.
                writer.WriteStartElement("ASPESABLONY");

                // Reads the grid rather than dtSablony, so the rows follow the grid's current row
                // order.
                for (int i = 0; i < dataGridViewSablony.RowCount; i++)
                {
                    // Unticked rows are skipped entirely.
                    if ((bool)dataGridViewSablony.Rows[i].Cells["check"].Value == true)
                    {
                        writer.WriteStartElement("sablona");

                        // Values are trimmed, and an empty value is written as one space. For
                        // example, "  " becomes " " and " Most " becomes "Most". Every element
                        // then carries text, which the loader needs to read the value after the
                        // start tag.
                        writer.WriteElementString("nazev", (dataGridViewSablony.Rows[i].Cells["nazev"].Value.ToString().Trim() == "" ? " " : dataGridViewSablony.Rows[i].Cells["nazev"].Value.ToString().Trim()));
                        // DBNull.ToString() returns an empty string, so a database null is also
                        // written as a single space, like any blank value.
                        writer.WriteElementString("stavba", (dataGridViewSablony.Rows[i].Cells["stavba"].Value.ToString().Trim() == "" ? " " : dataGridViewSablony.Rows[i].Cells["stavba"].Value.ToString().Trim()));
                        writer.WriteElementString("objekt", (dataGridViewSablony.Rows[i].Cells["objekt"].Value.ToString().Trim() == "" ? " " : dataGridViewSablony.Rows[i].Cells["objekt"].Value.ToString().Trim()));
                        writer.WriteElementString("stav_dil", (dataGridViewSablony.Rows[i].Cells["stav_dil"].Value.ToString().Trim() == "" ? " " : dataGridViewSablony.Rows[i].Cells["stav_dil"].Value.ToString().Trim()));
                        writer.WriteElementString("polozka", (dataGridViewSablony.Rows[i].Cells["polozka"].Value.ToString().Trim() == "" ? " " : dataGridViewSablony.Rows[i].Cells["polozka"].Value.ToString().Trim()));
                        writer.WriteElementString("navazujici_polozka", (dataGridViewSablony.Rows[i].Cells["navazujici_polozka"].Value.ToString().Trim() == "" ? " " : dataGridViewSablony.Rows[i].Cells["navazujici_polozka"].Value.ToString().Trim()));
                        writer.WriteElementString("sloupce", (dataGridViewSablony.Rows[i].Cells["sloupce"].Value.ToString().Trim() == "" ? " " : dataGridViewSablony.Rows[i].Cells["sloupce"].Value.ToString().Trim()));

                        // The polozka_udaj fields follow in order 1 to 21, matching the loader's
                        // cases.
                        writer.WriteElementString("polozka_udaj_1", (dataGridViewSablony.Rows[i].Cells["polozka_udaj_1"].Value.ToString().Trim() == "" ? " " : dataGridViewSablony.Rows[i].Cells["polozka_udaj_1"].Value.ToString().Trim()));
                        writer.WriteElementString("polozka_udaj_2", (dataGridViewSablony.Rows[i].Cells["polozka_udaj_2"].Value.ToString().Trim() == "" ? " " : dataGridViewSablony.Rows[i].Cells["polozka_udaj_2"].Value.ToString().Trim()));
                        writer.WriteElementString("polozka_udaj_3", (dataGridViewSablony.Rows[i].Cells["polozka_udaj_3"].Value.ToString().Trim() == "" ? " " : dataGridViewSablony.Rows[i].Cells["polozka_udaj_3"].Value.ToString().Trim()));
                        writer.WriteElementString("polozka_udaj_4", (dataGridViewSablony.Rows[i].Cells["polozka_udaj_4"].Value.ToString().Trim() == "" ? " " : dataGridViewSablony.Rows[i].Cells["polozka_udaj_4"].Value.ToString().Trim()));
                        writer.WriteElementString("polozka_udaj_5", (dataGridViewSablony.Rows[i].Cells["polozka_udaj_5"].Value.ToString().Trim() == "" ? " " : dataGridViewSablony.Rows[i].Cells["polozka_udaj_5"].Value.ToString().Trim()));
                        writer.WriteElementString("polozka_udaj_6", (dataGridViewSablony.Rows[i].Cells["polozka_udaj_6"].Value.ToString().Trim() == "" ? " " : dataGridViewSablony.Rows[i].Cells["polozka_udaj_6"].Value.ToString().Trim()));
                        writer.WriteElementString("polozka_udaj_7", (dataGridViewSablony.Rows[i].Cells["polozka_udaj_7"].Value.ToString().Trim() == "" ? " " : dataGridViewSablony.Rows[i].Cells["polozka_udaj_7"].Value.ToString().Trim()));
                        writer.WriteElementString("polozka_udaj_8", (dataGridViewSablony.Rows[i].Cells["polozka_udaj_8"].Value.ToString().Trim() == "" ? " " : dataGridViewSablony.Rows[i].Cells["polozka_udaj_8"].Value.ToString().Trim()));
                        writer.WriteElementString("polozka_udaj_9", (dataGridViewSablony.Rows[i].Cells["polozka_udaj_9"].Value.ToString().Trim() == "" ? " " : dataGridViewSablony.Rows[i].Cells["polozka_udaj_9"].Value.ToString().Trim()));
                        writer.WriteElementString("polozka_udaj_10", (dataGridViewSablony.Rows[i].Cells["polozka_udaj_10"].Value.ToString().Trim() == "" ? " " : dataGridViewSablony.Rows[i].Cells["polozka_udaj_10"].Value.ToString().Trim()));
                        writer.WriteElementString("polozka_udaj_11", (dataGridViewSablony.Rows[i].Cells["polozka_udaj_11"].Value.ToString().Trim() == "" ? " " : dataGridViewSablony.Rows[i].Cells["polozka_udaj_11"].Value.ToString().Trim()));
                        writer.WriteElementString("polozka_udaj_12", (dataGridViewSablony.Rows[i].Cells["polozka_udaj_12"].Value.ToString().Trim() == "" ? " " : dataGridViewSablony.Rows[i].Cells["polozka_udaj_12"].Value.ToString().Trim()));
                        writer.WriteElementString("polozka_udaj_13", (dataGridViewSablony.Rows[i].Cells["polozka_udaj_13"].Value.ToString().Trim() == "" ? " " : dataGridViewSablony.Rows[i].Cells["polozka_udaj_13"].Value.ToString().Trim()));
                        writer.WriteElementString("polozka_udaj_14", (dataGridViewSablony.Rows[i].Cells["polozka_udaj_14"].Value.ToString().Trim() == "" ? " " : dataGridViewSablony.Rows[i].Cells["polozka_udaj_14"].Value.ToString().Trim()));
                        writer.WriteElementString("polozka_udaj_15", (dataGridViewSablony.Rows[i].Cells["polozka_udaj_15"].Value.ToString().Trim() == "" ? " " : dataGridViewSablony.Rows[i].Cells["polozka_udaj_15"].Value.ToString().Trim()));
                        writer.WriteElementString("polozka_udaj_16", (dataGridViewSablony.Rows[i].Cells["polozka_udaj_16"].Value.ToString().Trim() == "" ? " " : dataGridViewSablony.Rows[i].Cells["polozka_udaj_16"].Value.ToString().Trim()));
                        writer.WriteElementString("polozka_udaj_17", (dataGridViewSablony.Rows[i].Cells["polozka_udaj_17"].Value.ToString().Trim() == "" ? " " : dataGridViewSablony.Rows[i].Cells["polozka_udaj_17"].Value.ToString().Trim()));
                        writer.WriteElementString("polozka_udaj_18", (dataGridViewSablony.Rows[i].Cells["polozka_udaj_18"].Value.ToString().Trim() == "" ? " " : dataGridViewSablony.Rows[i].Cells["polozka_udaj_18"].Value.ToString().Trim()));
                        writer.WriteElementString("polozka_udaj_19", (dataGridViewSablony.Rows[i].Cells["polozka_udaj_19"].Value.ToString().Trim() == "" ? " " : dataGridViewSablony.Rows[i].Cells["polozka_udaj_19"].Value.ToString().Trim()));
                        writer.WriteElementString("polozka_udaj_20", (dataGridViewSablony.Rows[i].Cells["polozka_udaj_20"].Value.ToString().Trim() == "" ? " " : dataGridViewSablony.Rows[i].Cells["polozka_udaj_20"].Value.ToString().Trim()));
                        writer.WriteElementString("polozka_udaj_21", (dataGridViewSablony.Rows[i].Cells["polozka_udaj_21"].Value.ToString().Trim() == "" ? " " : dataGridViewSablony.Rows[i].Cells["polozka_udaj_21"].Value.ToString().Trim()));

                        // The three object fields are written in descending order, with objekt1
                        // last, because the loader adds the row to its table only when it reaches
                        // objekt1.
                        writer.WriteElementString("objekt3", (dataGridViewSablony.Rows[i].Cells["objekt3"].Value.ToString().Trim() == "" ? " " : dataGridViewSablony.Rows[i].Cells["objekt3"].Value.ToString().Trim()));
                        writer.WriteElementString("objekt2", (dataGridViewSablony.Rows[i].Cells["objekt2"].Value.ToString().Trim() == "" ? " " : dataGridViewSablony.Rows[i].Cells["objekt2"].Value.ToString().Trim()));
                        writer.WriteElementString("objekt1", (dataGridViewSablony.Rows[i].Cells["objekt1"].Value.ToString().Trim() == "" ? " " : dataGridViewSablony.Rows[i].Cells["objekt1"].Value.ToString().Trim()));
                                              
                        // Closes the "sablona" element for this row.
                        writer.WriteEndElement();
                    }
                }
                // Closes the root and the document, while the using block is still open.
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }

        /// <summary>
        /// Completion callback from the worker; the polling loop reads this flag.
        /// </summary>
        private void VlaknoHotovo(System.Object status)
        {
            // Only sets the flag. The polling thread notices it within about 500 ms and closes the
            // window.
            th_end = true;
        }

        /// <summary>
        /// Polls every 500 ms: it refreshes the text, then stops on a user abort or when th_end is
        /// set. The finally block always calls End, so the progress window closes even if a
        /// callback throws, and the catch swallows the exception.
        /// </summary>
        private void DoSomeWorkZalozHarm(Object status)
        {
            // status is the ProgressWindow passed to QueueUserWorkItem. If it did not implement
            // IProgressCallback, the as cast would give null, Begin would throw, the catch would
            // swallow it, and End would be skipped.
            AspeClient.SdileneCtrls.Progress.IProgressCallback callback = status as AspeClient.SdileneCtrls.Progress.IProgressCallback;

            try
            { 
                // Called once, before the first text update.
                callback.Begin();

                while (true)
                {
                    // Re-set on every pass, so a change to hlaska_progressu shows within one 500
                    // ms interval.
                    callback.SetText(hlaska_progressu);

                    if (callback.IsAborting)
                        break; // uivatelem nastvan stav - preruen

                    if (th_end)
                        break;
                   
                    // The 500 ms sleep sets the worst-case delay between completion and the window
                    // closing.
                    Thread.Sleep(500);
                }
            }
            catch { }
            finally
            {
                // End closes the window, which lets ShowDialog in bOK_Click return.
                if (callback != null) callback.End();
            }
        }

        /// <summary>
        /// Ticks every row, then re-evaluates OK, which becomes enabled whenever a path is set and
        /// the grid has at least one row.
        /// </summary>
        private void bVse_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dataGridViewSablony.RowCount; i++)
            {
                dataGridViewSablony.Rows[i].Cells["check"].Value = true;
            }
            nastavEnableOK();
        }

        /// <summary>
        /// With every row unticked, the following nastavEnableOK call always disables OK.
        /// </summary>
        private void bNic_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dataGridViewSablony.RowCount; i++)
            {
                dataGridViewSablony.Rows[i].Cells["check"].Value = false;
            }
            nastavEnableOK();
        }

        /// <summary>
        /// Flips each tick; for example [true, false, true] becomes [false, true, false].
        /// </summary>
        private void bInverze_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dataGridViewSablony.RowCount; i++)
            {
                // Each value is cast to bool. Every row's "check" value is set to true when the
                // table is loaded, so the cast has a value to work with.
                dataGridViewSablony.Rows[i].Cells["check"].Value = !(bool)dataGridViewSablony.Rows[i].Cells["check"].Value;
            }
            nastavEnableOK();
        }

        /// <summary>
        /// Custom painting. Every cell is filled with its back colour, and no borders are drawn. In
        /// the column at index 1, a 12x12 grey box is drawn with its top 5 px below the cell top. A
        /// tick mark is added when column 0 of the bound row is true.
        /// </summary>
        private void dataGridViewSablony_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Fills the whole cell, including its border area, with the cell's back colour.
            e.Graphics.FillRectangle(new SolidBrush(e.CellStyle.BackColor),e.CellBounds);
            // The border is drawn in the back colour, so no visible grid lines appear.
            e.Graphics.DrawRectangle(new Pen(e.CellStyle.BackColor), new Rectangle(e.CellBounds.X, e.CellBounds.Y, e.CellBounds.Width, e.CellBounds.Height));

            // Columns[1].Index is always 1. RowIndex >= 0 excludes the header row, which has index
            // -1.
            if (dataGridViewSablony.Columns[1].Index == e.ColumnIndex && e.RowIndex >= 0)
            {
                // kreslen checkmarku
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

                // The tick runs from (9, top+11) down to (12, top+14), then up to (16, top+7). It
                // sits inside the box, which spans top+5 to top+17.
                Point point1 = new Point(9, 12 + e.CellBounds.Y - 1);
                // point2 and point3 are the same point, so the two lines form one connected tick.
                Point point2 = new Point(12, 12 + e.CellBounds.Y + 2);
                Point point3 = new Point(12, 12 + e.CellBounds.Y + 2);
                Point point4 = new Point(16, 12 + e.CellBounds.Y - 5);
                GraphicsPath graphicsPath = new GraphicsPath();
                graphicsPath.AddLine(point1, point2);
                graphicsPath.AddLine(point3, point4);

                // The x coordinates of the box and the tick are fixed values, not offsets from
                // CellBounds.X; only the vertical position follows the cell.
                e.Graphics.DrawRectangle(new Pen(Color.Gray), new Rectangle(7, 5 + e.CellBounds.Y, 12, 12));

                // Reads the tick from the first column of the bound table at the same row index as
                // the grid row being painted.
                if ((bool)((DataTable)dataGridViewSablony.DataSource).Rows[e.RowIndex][0] == true)
                {
                    // A 2.1 px black pen, drawn with the anti-aliasing set above.
                    e.Graphics.DrawPath(new Pen(new SolidBrush(Color.Black), 2.1f), graphicsPath);
                }                

                // Suppresses the default painting for this cell so only the drawn box and tick
                // show.
                e.Handled = true;
            }
            
        }

        /// <summary>
        /// A click on a check cell makes it dirty. Committing at once writes the value to the table
        /// without the user leaving the cell, and the painting code reads the tick from the table.
        /// </summary>
        private void dataGridViewSablony_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (dataGridViewSablony.IsCurrentCellDirty)
            {
                dataGridViewSablony.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Handles the "..." button. In export mode it picks the target file. In import mode it
        /// picks a file, parses its templates into dtSablony and rebinds the grid with every row
        /// ticked.
        /// </summary>
        private void ucAutoLookUpTextBox2_OnThreeDotButtonClick(object sender)
        {
            if (!import)
            {
                // A single filter entry for *.xml; its label text comes from the string resources.
                saveFileDialog1.Filter = "xml " + StringResource.GetString("strSaveDialogFilterUISablony") + " (*.xml)|*.xml";

                // Cancelling leaves the current path unchanged.
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    ucAutoLookUpTextBox2.likeTextBox.Text = saveFileDialog1.FileName;
                }
            }
            else
            {
                // Clears the name left by the designer or by an earlier pick, so the dialog opens
                // with an empty name.
                openFileDialog1.FileName = "";
                openFileDialog1.Filter = "xml " + StringResource.GetString("strSaveDialogFilterUISablony") + " (*.xml)|*.xml";

                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // Name - absoltn cesta k souboru
                    ucAutoLookUpTextBox2.likeTextBox.Text = openFileDialog1.FileName;

                    // nactn xml souboru se sablonamy pro import
                    if (System.IO.File.Exists(openFileDialog1.FileName))
                    {
                        // Loading a file replaces whatever an earlier pick loaded, so picking a
                        // second file does not merge the two.
                        dtSablony.Rows.Clear();

                        // Holds the pending row between a "nazev" element and its "objekt1". A
                        // field element that comes before the first "nazev" would find this still
                        // null.
                        DataRow drRadek = null;

                        // The using block closes the file when parsing ends or throws.
                        using (XmlReader reader = XmlReader.Create(openFileDialog1.FileName))
                        {
                            while (reader.Read())
                            {
                                // The root and "sablona" start tags also arrive here; they match
                                // no case, so the switch ignores them.
                                if (reader.IsStartElement())
                                {
                                    // The element names are matched case-sensitively.
                                    switch (reader.Name)
                                    {
                                        // "nazev" opens a new template row. It is stamped with kod
                                        // -1, which later marks it as loaded from a file, and with
                                        // the current user's code.
                                        case "nazev":
                                            // Reads past the start tag to the text node that
                                            // follows. The exporter writes a single space in place
                                            // of an empty value, so an element written by this
                                            // form always has a text node here; Trim turns that
                                            // space back into an empty string.
                                            if (reader.Read())
                                            {
                                                // NewRow gives a detached row that enters the table
                                                // only at "objekt1". A template without "objekt1" is
                                                // dropped, and a second "nazev" before it replaces
                                                // the pending row.
                                                drRadek = dtSablony.NewRow();
                                                drRadek["nazev"] = reader.Value.Trim();
                                                drRadek["kod"] = -1;
                                                drRadek["kod_uzivatele"] = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.KodAktualnihoUzivatele;
                                            }
                                            break;

                                        // Each field case follows the same pattern: it steps to
                                        // the following text node and stores that node's trimmed
                                        // value in the pending row.
                                        case "stavba":
                                            if (reader.Read())
                                                drRadek["stavba"] = reader.Value.Trim();
                                            break;

                                        case "objekt":
                                            if (reader.Read())
                                                drRadek["objekt"] = reader.Value.Trim();
                                            break;

                                        case "stav_dil":
                                            if (reader.Read())
                                                drRadek["stav_dil"] = reader.Value.Trim();
                                            break;

                                        case "polozka":
                                            if (reader.Read())
                                                drRadek["polozka"] = reader.Value.Trim();
                                            break;

                                        case "navazujici_polozka":
                                            if (reader.Read())
                                                drRadek["navazujici_polozka"] = reader.Value.Trim();
                                            break;

                                        case "sloupce":
                                            if (reader.Read())
                                                drRadek["sloupce"] = reader.Value.Trim();
                                            break;

                                        case "polozka_udaj_1":
                                            if (reader.Read())
                                                drRadek["polozka_udaj_1"] = reader.Value.Trim();
                                            break;

                                        case "polozka_udaj_2":
                                            if (reader.Read())
                                                drRadek["polozka_udaj_2"] = reader.Value.Trim();
                                            break;

                                        case "polozka_udaj_3":
                                            if (reader.Read())
                                                drRadek["polozka_udaj_3"] = reader.Value.Trim();
                                            break;

                                        case "polozka_udaj_4":
                                            if (reader.Read())
                                                drRadek["polozka_udaj_4"] = reader.Value.Trim();
                                            break;

                                        case "polozka_udaj_5":
                                            if (reader.Read())
                                                drRadek["polozka_udaj_5"] = reader.Value.Trim();
                                            break;

                                        case "polozka_udaj_6":
                                            if (reader.Read())
                                                drRadek["polozka_udaj_6"] = reader.Value.Trim();
                                            break;

                                        case "polozka_udaj_7":
                                            if (reader.Read())
                                                drRadek["polozka_udaj_7"] = reader.Value.Trim();
                                            break;

                                        case "polozka_udaj_8":
                                            if (reader.Read())
                                                drRadek["polozka_udaj_8"] = reader.Value.Trim();
                                            break;

                                        case "polozka_udaj_9":
                                            if (reader.Read())
                                                drRadek["polozka_udaj_9"] = reader.Value.Trim();
                                            break;

                                        case "polozka_udaj_10":
                                            if (reader.Read())
                                                drRadek["polozka_udaj_10"] = reader.Value.Trim();
                                            break;

                                        case "polozka_udaj_11":
                                            if (reader.Read())
                                                drRadek["polozka_udaj_11"] = reader.Value.Trim();
                                            break;

                                        case "polozka_udaj_12":
                                            if (reader.Read())
                                                drRadek["polozka_udaj_12"] = reader.Value.Trim();
                                            break;

                                        case "polozka_udaj_13":
                                            if (reader.Read())
                                                drRadek["polozka_udaj_13"] = reader.Value.Trim();
                                            break;

                                        case "polozka_udaj_14":
                                            if (reader.Read())
                                                drRadek["polozka_udaj_14"] = reader.Value.Trim();
                                            break;

                                        case "polozka_udaj_15":
                                            if (reader.Read())
                                                drRadek["polozka_udaj_15"] = reader.Value.Trim();
                                            break;

                                        case "polozka_udaj_16":
                                            if (reader.Read())
                                                drRadek["polozka_udaj_16"] = reader.Value.Trim();
                                            break;

                                        case "polozka_udaj_17":
                                            if (reader.Read())
                                                drRadek["polozka_udaj_17"] = reader.Value.Trim();
                                            break;

                                        case "polozka_udaj_18":
                                            if (reader.Read())
                                                drRadek["polozka_udaj_18"] = reader.Value.Trim();
                                            break;

                                        case "polozka_udaj_19":
                                            if (reader.Read())
                                                drRadek["polozka_udaj_19"] = reader.Value.Trim();
                                            break;

                                        case "polozka_udaj_20":
                                            if (reader.Read())
                                                drRadek["polozka_udaj_20"] = reader.Value.Trim();
                                            break;

                                        case "polozka_udaj_21":
                                            if (reader.Read())
                                                drRadek["polozka_udaj_21"] = reader.Value.Trim();
                                            break;

                                        case "objekt3":
                                            if (reader.Read())
                                                drRadek["objekt3"] = reader.Value.Trim();
                                            break;

                                        case "objekt2":
                                            if (reader.Read())
                                                drRadek["objekt2"] = reader.Value.Trim();
                                            break;

                                        // "objekt1" closes the template, and only here is the
                                        // pending row added to the table. Tags between "nazev" and
                                        // "objekt1" fill the pending row, so the file must keep
                                        // this order: nazev first and objekt1 last, as
                                        // exportSablon writes it.
                                        case "objekt1":
                                            if (reader.Read())
                                            {
                                                drRadek["objekt1"] = reader.Value.Trim();
                                                // Adds the finished row. A second "objekt1" without
                                                // a new "nazev" would try to add the same row again,
                                                // which DataRowCollection.Add rejects.
                                                dtSablony.Rows.Add(drRadek);
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // From here the grid is rebound and laid out the same way as the export
                        // branch of the constructor.
                        if (dtSablony != null)
                        {
                            // The column is added only once. Loading a second file reuses the same
                            // table, and the column is already there.
                            if (!dtSablony.Columns.Contains("check"))
                                dtSablony.Columns.Add("check", System.Type.GetType("System.Boolean")).SetOrdinal(0);

                            // Rebinding regenerates the grid columns, so the visibility and width
                            // settings below are applied again after each load.
                            dataGridViewSablony.DataSource = dtSablony;

                            for (int i = 0; i < dataGridViewSablony.ColumnCount; i++)
                            {
                                dataGridViewSablony.Columns[i].Visible = false;
                            }

                            dataGridViewSablony.Columns["nazev"].Visible = true;
                            dataGridViewSablony.Columns["check"].Visible = true;


                            dataGridViewSablony.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                            dataGridViewSablony.Columns["check"].Resizable = DataGridViewTriState.False;
                            dataGridViewSablony.Columns["check"].MinimumWidth = 30;

                            dataGridViewSablony.Columns["check"].FillWeight = 1;
                            dataGridViewSablony.Columns["nazev"].FillWeight = 150;

                            // Every loaded row starts ticked, which gives each check cell a bool
                            // for the later casts.
                            for (int i = 0; i < dataGridViewSablony.RowCount; i++)
                            {
                                dataGridViewSablony.Rows[i].Cells["check"].Value = true;
                            }

                            // Marks the loaded rows and the initial ticks as unchanged. The rows
                            // then count as current data rather than pending edits before the user
                            // starts ticking.
                            dtSablony.AcceptChanges();
                        }
                    }
                }
                else
                {
                    // In import mode the constructor opens this dialog right away. Cancelling that
                    // first pick closes the form, because there is nothing to import. Cancelling a
                    // later pick keeps the form and its current list.
                    if (prvniNacteniImport)
                    {
                        Close();
                    }
                }
            }
            // Runs in both modes and after a cancelled pick, so OK reflects the current path and
            // rows.
            nastavEnableOK();
        }

        /// <summary>
        /// Hooked to the inner text box in the constructor, so typing a path and picking one both
        /// refresh OK.
        /// </summary>
        private void ucAutoLookUpTextBox2_TextChanged(object sender, EventArgs e)
        {
            nastavEnableOK();
        }

        /// <summary>
        /// Releases the designer components, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The grid has no column headers, row headers or cell borders, and allows
        /// neither adding nor deleting rows; selection is single and full-row. It wires the
        /// painting, dirty-state, button and "..." handlers. errorProvider, helpProvider and
        /// toolTip are inherited from AspeBaseForm.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridViewSablony = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.bCancel = new System.Windows.Forms.Button();
            this.bOK = new System.Windows.Forms.Button();
            this.bVse = new System.Windows.Forms.Button();
            this.bNic = new System.Windows.Forms.Button();
            this.bInverze = new System.Windows.Forms.Button();
            this.ucAutoLookUpTextBox2 = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSablony)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewSablony
            // 
            this.dataGridViewSablony.AllowUserToAddRows = false;
            this.dataGridViewSablony.AllowUserToDeleteRows = false;
            this.dataGridViewSablony.AllowUserToResizeRows = false;
            this.dataGridViewSablony.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewSablony.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewSablony.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridViewSablony.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSablony.ColumnHeadersVisible = false;
            this.dataGridViewSablony.GridColor = System.Drawing.SystemColors.Window;
            this.dataGridViewSablony.Location = new System.Drawing.Point(12, 40);
            this.dataGridViewSablony.MultiSelect = false;
            this.dataGridViewSablony.Name = "dataGridViewSablony";
            this.dataGridViewSablony.RowHeadersVisible = false;
            this.dataGridViewSablony.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.helpProvider.SetShowHelp(this.dataGridViewSablony, true);
            this.dataGridViewSablony.Size = new System.Drawing.Size(520, 287);
            this.dataGridViewSablony.TabIndex = 10;
            this.toolTip.SetToolTipTitle(this.dataGridViewSablony, "");
            this.dataGridViewSablony.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridViewSablony_CellPainting);
            this.dataGridViewSablony.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewSablony_CurrentCellDirtyStateChanged);
            // 
            // label1
            // 
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, false);
            this.label1.Size = new System.Drawing.Size(68, 23);
            this.label1.TabIndex = 11;
            this.label1.Text = "Soubor";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTipTitle(this.label1, "");
            // 
            // bCancel
            // 
            this.bCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bCancel.Location = new System.Drawing.Point(457, 364);
            this.bCancel.Name = "bCancel";
            this.helpProvider.SetShowHelp(this.bCancel, true);
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 14;
            this.bCancel.Text = "Cancel";
            this.toolTip.SetToolTipTitle(this.bCancel, "");
            this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // bOK
            // 
            this.bOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bOK.Location = new System.Drawing.Point(376, 364);
            this.bOK.Name = "bOK";
            this.helpProvider.SetShowHelp(this.bOK, true);
            this.bOK.Size = new System.Drawing.Size(75, 23);
            this.bOK.TabIndex = 13;
            this.bOK.Text = "OK";
            this.toolTip.SetToolTipTitle(this.bOK, "");
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // bVse
            // 
            this.bVse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bVse.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bVse.Location = new System.Drawing.Point(12, 335);
            this.bVse.Name = "bVse";
            this.helpProvider.SetShowHelp(this.bVse, true);
            this.bVse.Size = new System.Drawing.Size(75, 23);
            this.bVse.TabIndex = 15;
            this.bVse.Text = "Vše";
            this.toolTip.SetToolTipTitle(this.bVse, "");
            this.bVse.Click += new System.EventHandler(this.bVse_Click);
            // 
            // bNic
            // 
            this.bNic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bNic.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bNic.Location = new System.Drawing.Point(93, 335);
            this.bNic.Name = "bNic";
            this.helpProvider.SetShowHelp(this.bNic, true);
            this.bNic.Size = new System.Drawing.Size(75, 23);
            this.bNic.TabIndex = 16;
            this.bNic.Text = "Nic";
            this.toolTip.SetToolTipTitle(this.bNic, "");
            this.bNic.Click += new System.EventHandler(this.bNic_Click);
            // 
            // bInverze
            // 
            this.bInverze.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bInverze.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bInverze.Location = new System.Drawing.Point(174, 335);
            this.bInverze.Name = "bInverze";
            this.helpProvider.SetShowHelp(this.bInverze, true);
            this.bInverze.Size = new System.Drawing.Size(75, 23);
            this.bInverze.TabIndex = 17;
            this.bInverze.Text = "Inverze";
            this.toolTip.SetToolTipTitle(this.bInverze, "");
            this.bInverze.Click += new System.EventHandler(this.bInverze_Click);
            // 
            // ucAutoLookUpTextBox2
            // 
            this.ucAutoLookUpTextBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucAutoLookUpTextBox2.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.ucAutoLookUpTextBox2.ExpressionFilter = "";
            this.ucAutoLookUpTextBox2.FirstBoxWidth = 112;
            this.ucAutoLookUpTextBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ucAutoLookUpTextBox2.Location = new System.Drawing.Point(58, 11);
            this.ucAutoLookUpTextBox2.Margin = new System.Windows.Forms.Padding(88, 8, 16, 12);
            this.ucAutoLookUpTextBox2.Name = "ucAutoLookUpTextBox2";
            this.ucAutoLookUpTextBox2.Padding = new System.Windows.Forms.Padding(1);
            this.ucAutoLookUpTextBox2.ReadOnly = false;
            this.ucAutoLookUpTextBox2.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBox2.SecondTextExpression = "LTRIM(RTRIM(ISNULL(titul_pred,'')) + ' ' + RTRIM(ISNULL(jmeno,'')) + ' '+ RTRIM(ISNULL(prijmeni,'')) + ' '+ RTRIM(ISNULL(titul_za,'')))";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBox2, false);
            this.ucAutoLookUpTextBox2.Size = new System.Drawing.Size(474, 20);
            this.ucAutoLookUpTextBox2.TabIndex = 27;
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBox2, "");
            this.ucAutoLookUpTextBox2.typCiselniku = default(AspeClient.modulCiselniky.TypCiselnika);
            this.ucAutoLookUpTextBox2.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookUpTextBox2_OnThreeDotButtonClick);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // frmObecnyImportExcelSablonaExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(544, 399);
            this.Controls.Add(this.ucAutoLookUpTextBox2);
            this.Controls.Add(this.bInverze);
            this.Controls.Add(this.bNic);
            this.Controls.Add(this.bVse);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dataGridViewSablony);
            this.MinimumSize = new System.Drawing.Size(360, 238);
            this.Name = "frmObecnyImportExcelSablonaExport";
            this.helpProvider.SetShowHelp(this, false);
            this.Text = "Export šablon";
            this.toolTip.SetToolTipTitle(this, "");
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSablony)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
