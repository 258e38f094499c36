/*
 * Exports the chosen variant's item list into a protected Excel workbook with one summary sheet
 * and one sheet per object. The sheets hold formulas, so unit prices typed into unlocked cells
 * roll up into subtotals and summary totals. The constructor reads the rounding decimals from the
 * parent order, builds the number formats and fills the object tree, and choosing a file enables
 * Finish. FinishClick runs ProvedExport on a new thread, which restores the call context and calls
 * VytvorExcel or VytvorExcelMIDELOR according to isMIDELOR. Meanwhile a pool thread drives a modal
 * progress window until th_end is set. After the join, the error flags choose the message and the
 * form closes.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Drawing;
using Aspose.Cells;
using Aspose.Cells.Drawing;
using AspeServer.Interface;
using UtilityLibrary;
using System.Threading;

namespace AspeClient.Rozpocet.in_ex
{
    /// <summary>
    /// Průvodce exportem soupisu prací do Excelu.
    /// </summary>
    public class SELDAROTvorbaPodkladu : Tools.AspeBaseForm
    {
        /// <summary>
        /// The variant being exported. Its Parent is cast to IZakazka to read the rounding
        /// settings, and it also runs the tree query and the export queries.
        /// </summary>
        private AspeServer.Interface.IVarianta varianta;
        /// <summary>
        /// Supplied by the caller and assigned to treeView1 in the constructor. Every node that
        /// vytvorStrom builds uses image index 6 from this list, for both the normal and the
        /// selected state.
        /// </summary>
        private ImageList imageList;
        /// <summary>
        /// Set by either export method when any exception escapes it. FinishClick reads it after
        /// the progress dialog closes.
        /// </summary>
        private bool error = false;
        /// <summary>
        /// Set when the export rows fail the structure check, meaning an "O" row is not followed
        /// directly by an "O1" row. FinishClick shows a separate message for this case.
        /// </summary>
        private bool errorStruktura = false;

        /// <summary>
        /// Excel number formats for the quantity, unit-price and total-price cells.
        /// nastavStyleZaokrouhleni builds them from the decimal counts below.
        /// </summary>
        private string mnozstviZaokrouhleniStyle = "";
        private string jcZaokrouhleniStyle = "";
        private string celkCenaZaokrouhleniStyle = "";

        /// <summary>
        /// Status text shown by the progress window. DoSomeWork reads it every 250 ms.
        /// </summary>
        private string hlaska_progressu = "";
        /// <summary>
        /// Written by the export thread when it finishes and polled by the progress thread, so it
        /// is the only signal that closes the progress window.
        /// </summary>
        private bool th_end = false;

        /// <summary>
        /// Decimal places for quantity, unit price and total price, read from the parent order.
        /// They appear both in the display formats and as the digits argument of ROUND in the
        /// generated price formulas.
        /// </summary>
        private int mnozstviZaokrouhleni = 0;
        private int jcZaokrouhleni = 0;
        private int celkCenaZaoukrouhleni = 0;

        /// <summary>
        /// Target file path. It stays empty until the save dialog returns OK, and both export
        /// methods return without doing anything while it is empty.
        /// </summary>
        private string nazevSouboru = "";
        /// <summary>
        /// These are fragments of manifest resource names, not full names. Nastav_logo_ASPE and its
        /// two siblings pick the embedded resource whose name contains the fragment, so the
        /// namespace prefix that the build puts in front of an embedded file does not have to be
        /// spelled out here.
        /// </summary>
        private string nazevLogo = "ASPE10-CR.bmp";
        private string nazevLogoSELDARO = "logoSELDARO3.bmp";
        private string nazevLogoMIDELOR = "logoMIDELOR.bmp";

        /// <summary>
        /// Suppresses treeView1_AfterCheck while code changes check states itself. Without it, each
        /// programmatic Checked change would cascade through the subtree again.
        /// </summary>
        private bool _afterCheckBloked = false;
        /// <summary>
        /// Chooses which layout ProvedExport builds. It is fixed when the form is constructed.
        /// </summary>
        private bool isMIDELOR;

        /// <summary>
        /// Logo image streams that Pictures.Add reads for every sheet header. VytvorExcel fills
        /// logoASPE and logoSELDARO, and VytvorExcelMIDELOR fills logoASPE and logoMIDELOR, each
        /// time an export starts, so every export works with streams it loaded itself.
        /// </summary>
        protected System.IO.Stream logoASPE;
        protected System.IO.Stream logoSELDARO;
        protected System.IO.Stream logoMIDELOR;

        #region Deklarace controlů

        /// <summary>
        /// Designer component container. Dispose releases it together with the form when disposing
        /// is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Crownwood.Magic.Controls.WizardControl wizardControl1;
        private Crownwood.Magic.Controls.WizardPage wizardPage1;
        private AspeClient.SdileneCtrls.Expander.AspePanel aspePanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button buttonVse;
        private System.Windows.Forms.Button buttonNic;
        private System.Windows.Forms.Button buttonInverze;
        private System.Windows.Forms.TreeView treeView1;
        /// <summary>
        /// Its inner text box shows the chosen file path. The constructor makes that text box
        /// read-only, so nazevSouboru can only be set through the save dialog opened by the
        /// three-dot button.
        /// </summary>
        public AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookSoubor;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.SaveFileDialog saveFileDialogExportRozpoctu;
        /// <summary>
        /// Both exporters pass rbPorCislo.Checked straight to ExportDoExceluSELDARO, so the
        /// server's row ordering depends only on this button. rbCisloPol is never read by the
        /// export code. The designer starts with rbPorCislo checked, which sends true unless the
        /// user changes it.
        /// </summary>
        private SdileneCtrls.TextBoxs.AspeRadioButton rbPorCislo;
        private SdileneCtrls.TextBoxs.AspeRadioButton rbCisloPol;
        private System.Windows.Forms.Label label2;
        #endregion

        /// <summary>
        /// Wizard that exports the variant into a protected workbook. The MIDELOR flag picks the
        /// second layout and changes the window title.
        /// </summary>
        public SELDAROTvorbaPodkladu(AspeServer.Interface.IVarianta var, ImageList imgList, bool MIDELOR)
        {
            // This call must come first. Every following line touches controls that
            // InitializeComponent creates, and reaching them earlier would find null fields.
            this.InitializeComponent();
            // Docks the wizard's inner tab control so that it fills the whole wizard area.
            this.wizardControl1.TabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            // The path box cannot be typed into. The only route to nazevSouboru is the save
            // dialog, which is also where the rule against fixed drives on a terminal server is
            // applied.
            this.ucAutoLookSoubor.likeTextBox.ReadOnly = true;
            // Finish stays disabled until a file has been accepted in
            // ucAutoLookSoubor_OnThreeDotButtonClick. Both exporters also return at once on an
            // empty nazevSouboru, so a run without a target never builds a workbook.
            this.wizardControl1.FinishButton.Enabled = false;
            // Stored once and read only in ProvedExport on the worker thread, so the layout cannot
            // change between opening the wizard and pressing Finish.
            this.isMIDELOR = MIDELOR;
            if (MIDELOR)
            {
                // Only the second layout replaces the title. Otherwise the title from the designer
                // resources stays.
                this.Text = StringResource.GetString("strMIDELORTvorbaPodkladu");
            }

            // The filter offers only .xlsx. Aspose picks the save format from this extension when
            // the file is written.
            this.saveFileDialogExportRozpoctu.Filter = "Office files|*.xlsx";

            // The next three lines cast varianta.Parent to IZakazka without a check. A parent of
            // another type throws InvalidCastException out of the constructor, and the form is
            // never shown.
            this.varianta = var;
            // The three decimal counts come from the parent order. Convert.ToInt32 throws if a
            // property is DBNull, and the exception escapes the constructor.
            this.mnozstviZaokrouhleni = Convert.ToInt32(((AspeServer.Interface.IZakazka)varianta.Parent).VratVlastnost("pocet_des_mnoz_pr"));
            this.jcZaokrouhleni = Convert.ToInt32(((AspeServer.Interface.IZakazka)varianta.Parent).VratVlastnost("pocet_des_jedn_oc_pr"));
            this.celkCenaZaoukrouhleni = Convert.ToInt32(((AspeServer.Interface.IZakazka)varianta.Parent).VratVlastnost("pocet_des_celk_oc_pr"));

            this.imageList = imgList;
            this.treeView1.ImageList = imageList;

            // The rounding styles must exist before any export runs. Building the tree first has
            // no effect on them.
            this.nactiObjekty();
            this.nastavStyleZaokrouhleni();
            this.treeView1.ExpandAll();
            // ExpandAll followed by CollapseAll leaves every node created but shows only the top
            // level.
            this.treeView1.CollapseAll();

            // An empty tree, for example a variant with no child objects, leaves no node selected.
            // Otherwise the first top-level node becomes the selection, and HideSelection = false
            // from the designer keeps that highlight visible when the tree loses focus.
            if (this.treeView1.Nodes.Count > 0)
                this.treeView1.SelectedNode = this.treeView1.Nodes[0];


            // The selection buttons and checkboxes are switched off, so the tree only shows the
            // objects. The export itself ignores which nodes are checked.
            this.buttonVse.Visible = false;
            this.buttonNic.Visible = false;
            this.buttonInverze.Visible = false;
            this.treeView1.CheckBoxes = false;

        }

        /// <summary>
        /// Metoda pro nastavení prvotních stylů zaokrouhlení
        /// </summary>
        private void nastavStyleZaokrouhleni()
        {
            // Each of the three blocks builds one format in the same way. For example, 2 decimals
            // give zaokrouhleni = "00" and the style "#,##0.00", so 1234.5 shows as 1,234.50,
            // while 3 decimals give "#,##0.000". The buffer is emptied before each block so that
            // zeros from one setting do not carry into the next.
            string zaokrouhleni = "";

            // Appends one "0" per decimal place. A negative count leaves the string empty and
            // falls through to the branch with a dot and no digits.
            for (int i = 0; i < this.mnozstviZaokrouhleni; i++)
            {
                zaokrouhleni = zaokrouhleni + "0";
            }
            // Zero decimals needs its own branch. "#,##0." with a trailing dot would make Excel
            // show a dangling decimal point, for example 1,234. instead of 1,234.
            if (this.mnozstviZaokrouhleni == 0)
            {
                this.mnozstviZaokrouhleniStyle = "#,##0";
            }
            else
            {
                this.mnozstviZaokrouhleniStyle = "#,##0." + zaokrouhleni;
            }

            // Reset before the unit-price block. Without it, the unit-price format would start
            // with the quantity's zeros and show more decimals than configured.
            zaokrouhleni = "";
            for (int i = 0; i < this.jcZaokrouhleni; i++)
            {
                zaokrouhleni = zaokrouhleni + "0";
            }
            if (this.jcZaokrouhleni == 0)
            {
                this.jcZaokrouhleniStyle = "#,##0";
            }
            else
            {
                this.jcZaokrouhleniStyle = "#,##0." + zaokrouhleni;
            }

            zaokrouhleni = "";
            for (int i = 0; i < this.celkCenaZaoukrouhleni; i++)
            {
                zaokrouhleni = zaokrouhleni + "0";
            }
            if (this.celkCenaZaoukrouhleni == 0)
            {
                this.celkCenaZaokrouhleniStyle = "#,##0";
            }
            else
            {
                this.celkCenaZaokrouhleniStyle = "#,##0." + zaokrouhleni;
            }
        }


        /// <summary>
        /// Metoda pro vytvoření stromové struktury objektů
        /// </summary>
        private void nactiObjekty()
        {
            // KodRStrom is concatenated straight into the SQL, so it must be an integer code.
            string sql = " select st.*, r_etapy_var.znacka, r_etapy_var.nazev " +
                " from r_etapy_var " +
                " inner join dbo.uf_Nasledniky(" + this.varianta.KodRStrom + ",12) st on (r_etapy_var.kod = st.k_vety)";

            // Runs on the server through the variant. vytvorStrom reads kod, k_predch, znacka and
            // nazev from the rows by name, so the query must keep returning all four, whether from
            // the function's columns through st.* or from r_etapy_var.
            DataSet ds = this.varianta.ProvedPrikazVracejiciData(sql);

            // The first call passes a null parent, so the first level goes straight into
            // treeView1.Nodes. The variant's own KodRStrom serves as k_predch for that level, so
            // rows whose predecessor is the variant node become the top-level nodes.
            vytvorStrom(null, ds, this.varianta.KodRStrom);
        }

        /// <summary>
        /// Rekuruzivní metoda pro vytvoření stromu - načtou se objekty v tomto patře a postupně se zanořuje do dalších pater, dokud neprojde všechny
        /// </summary>
        /// <param name="nodeParent">uzel, do kterého se mají podřízené uzly přidávat</param>
        /// <param name="ds">dataset se všemi potřebnými daty</param>
        /// <param name="kPredch">klíč předchozího objektu (kód předchozí vazby)</param>
        private void vytvorStrom(TreeNode nodeParent, DataSet ds, Int32 kPredch)
        {
            // A top-level call with a null parent adds to the tree itself. Recursive calls add
            // under the node they were given.
            TreeNodeCollection nodeCollection = this.treeView1.Nodes;
            if (nodeParent != null)
            {
                nodeCollection = nodeParent.Nodes;
            }
            // DataTable.Select filter. The table must contain the k_predch column, and kPredch is
            // formatted into the filter as an integer.
            DataRow[] rowsPod = ds.Tables[0].Select("k_predch = " + kPredch);

            // Each matching row becomes a node and the method then recurses with that row's kod,
            // so the whole subtree below a row is built before its next sibling. The order that
            // Select returns does not affect the display, because the designer turns on
            // treeView1.Sorted, which orders nodes by their text.
            foreach (DataRow rowPod in rowsPod)
            {

                // The node text is "znacka - nazev" with both parts trimmed. A DBNull value
                // becomes an empty string through ToString, so a missing name still produces text
                // that ends in " - ".
                TreeNode nodePod = nodeCollection.Add(rowPod["znacka"].ToString().Trim() + " - " + rowPod["nazev"].ToString().Trim());
                // The Tag holds the kod for lookups. The (Int32) cast below requires that column
                // to be an int.
                nodePod.Tag = rowPod["kod"];

                // Every node gets the same image, index 6 of the ImageList passed to the
                // constructor, whether it is selected or not.
                nodePod.ImageIndex = 6;
                nodePod.SelectedImageIndex = 6;
                // Nodes are created checked. The export never reads check state, so this only
                // matters for what the tree would show with check boxes turned on.
                nodePod.Checked = true;

                // The recursion goes as deep as the object hierarchy that the query returns. Each
                // level calls Select again on the same DataSet, with the child's kod as the key.
                vytvorStrom(nodePod, ds, (Int32)rowPod["kod"]);
            }
        }

        /// <summary>
        /// Tlačítko cancel - zavřu okno
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wizardControl1_CancelClick(object sender, EventArgs e)
        {
            // Closes without starting an export, so no file is written and no message is shown.
            this.Close();
        }

        /// <summary>
        /// Tlačítko finish - spojím se serverem a vytvořím excelový soubor s požadovanými záznamy
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wizardControl1_FinishClick(object sender, EventArgs e)
        {
            // Reset both flags so that a second Finish does not report the previous run's outcome.
            this.error = false;
            this.errorStruktura = false;

            // The progress text is set once before the worker starts. Nothing else in this class
            // changes hlaska_progressu, so the same message stays on screen for the whole export.
            this.hlaska_progressu = StringResource.GetString("strSELDAROTvorbaPodkladuProvadimExport");

            // The ASPE call context is captured on the UI thread and passed to the worker.
            // ProvedExport restores it there, because CallContext data does not follow a new
            // Thread by itself here.
            SdileneCtrls.PS.ObecnyThread func = new SdileneCtrls.PS.ObecnyThread(System.Runtime.Remoting.Messaging.CallContext.GetData("ASPE"));
            // ProvedExport becomes the body of the worker thread and receives the context captured
            // in the ObecnyThread constructor above.
            func.OnOperaceProved += new SdileneCtrls.PS.ObecnyThread.OperaceProvedCallBack(ProvedExport);
            // ExportHotovo sets th_end. That flag is the only signal DoSomeWork watches before it
            // closes the progress window.
            func.OnOperaceHotova += new SdileneCtrls.PS.ObecnyThread.OperaceHotovaCallBack(ExportHotovo);

            // A dedicated thread runs func.Starter, the entry point of the object that holds both
            // callbacks, so the export runs off the UI thread.
            Thread th = new Thread(new ThreadStart(func.Starter));
            // The worker uses the UI culture of this thread's culture, so resource strings in
            // sheet names and headers match the user's language.
            th.CurrentUICulture = th.CurrentCulture;
            th.Start();

            // Created on the UI thread, shown modally below, and closed from the pool thread
            // through its IProgressCallback interface.
            SdileneCtrls.Progress.ProgressWindow progressWindow = new SdileneCtrls.Progress.ProgressWindow();
            // The export reports no percentage, so the window runs in indeterminate mode and only
            // its text is refreshed.
            progressWindow.InfiniteMode = true;
            // The progress window is driven from a pool thread that polls th_end. ShowDialog
            // returns once that thread calls End.
            ThreadPool.QueueUserWorkItem(new WaitCallback(DoSomeWork), progressWindow);

            // Blocks this handler while the dialog's own message loop keeps the UI painting.
            // ShowDialog returns once DoSomeWork calls End, whether that follows completion, the
            // user's Cancel or an exception in the poller.
            progressWindow.ShowDialog();
            // The result flags are read only after the export thread has finished.
            th.Join();

            // A structure error takes precedence over the general error flag in the message shown.
            if (this.errorStruktura)
            {
                // Shown when the data failed the O and O1 structure check. VytvorExcel returns
                // before creating any workbook in that case, so no file was saved.
                MessageBox.Show(StringResource.GetString("strSELDAROTvorbaPodkladuExportErrStruktura"), "Aspe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            else
            {
                // error is true when any exception escaped the exporter, including one thrown by
                // Save. False means either that Save completed or that no file name was set.
                if (!this.error)
                {
                    MessageBox.Show(StringResource.GetString("strSELDAROTvorbaPodkladuExportOK"), "Aspe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(StringResource.GetString("strSELDAROTvorbaPodkladuExportErr"), "Aspe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }


            // The form closes after every Finish, whatever the outcome.
            this.Close();
        }

        /// <summary>
        /// Worker-thread body. It must restore the call context before any server call the export
        /// makes.
        /// </summary>
        private void ProvedExport(object context, object status)
        {
            // Cleared here so the progress poller does not stop at once because of a true value
            // left from an earlier run.
            this.th_end = false;
            // The new worker thread starts without the ASPE entry in its call context. Setting it
            // here, before either exporter calls the variant's server methods, makes those calls
            // run with the same context as the UI thread.
            System.Runtime.Remoting.Messaging.CallContext.SetData("ASPE", context);

            // isMIDELOR was fixed in the constructor, and exactly one exporter runs per Finish.
            if (this.isMIDELOR)
            {
                this.VytvorExcelMIDELOR();
            }
            else
            {
                this.VytvorExcel();
            }
        }

        /// <summary>
        /// Completion callback. It does not inspect the result, because error and errorStruktura
        /// carry success or failure separately and are read only after th.Join.
        /// </summary>
        private void ExportHotovo(object status)
        {
            this.th_end = true;
        }

        /// <summary>
        /// Polls every 250 ms until the export reports it is done or the user aborts. The finally
        /// block always ends the progress window so the modal ShowDialog returns.
        /// </summary>
        private void DoSomeWork(Object status)
        {
            // The state object is the ProgressWindow that FinishClick queued. It is used here only
            // through its IProgressCallback interface: Begin, SetText, IsAborting and End.
            SdileneCtrls.Progress.IProgressCallback progressBar = status as SdileneCtrls.Progress.IProgressCallback;

            try
            {
                // Indikace začátku
                progressBar.Begin();

                // Čekání na dokončení exportu
                while (true)
                {
                    // Nastavení stavového řádku
                    progressBar.SetText(this.hlaska_progressu);
                    // An abort only closes the progress window. The export thread keeps running,
                    // and FinishClick waits for it before reading its result flags.
                    if (progressBar.IsAborting)
                    {
                        // Někdo stiskl Cancel
                        return;
                    }

                    if (th_end)
                    {
                        return;
                    }

                    // Polling interval. The window closes at most about 250 ms after th_end is
                    // set, and the status text is refreshed at the same rate.
                    Thread.Sleep(250);

                }
            }
            catch
            {
                // Any exception in the polling loop ends it quietly. The finally block still calls
                // End, so the modal ShowDialog on the UI thread returns.
                return;
            }
            finally
            {
                // Zánik progress baru
                if (progressBar != null)
                    progressBar.End();
            }
        }

        /// <summary>
        /// Loads both Aspose licences from embedded resources. It must run before the Workbook is
        /// created, or Aspose runs unlicensed.
        /// </summary>
        public void Nastav_licenci_ASPOSE()
        {
            // The licence resources are looked up in the assembly that contains Tools.Resource.
            // The logo methods below look in the executing assembly instead.
            Assembly assemblyToUse = Assembly.GetAssembly(typeof(global::AspeClient.Tools.Resource));

            Stream isG = assemblyToUse.GetManifestResourceStream("AspeClient.Tools.Resources.Aspose.Cells.GridDesktop.xml");
            Stream is1 = assemblyToUse.GetManifestResourceStream("AspeClient.Tools.Resources.Aspose.Cells.xml");

            // Two licences are set, one for GridDesktop and one for Cells, each from its own
            // embedded XML resource stream.
            Aspose.Cells.GridDesktop.License licG = new Aspose.Cells.GridDesktop.License();
            licG.SetLicense(isG);

            Aspose.Cells.License lic = new Aspose.Cells.License();
            lic.SetLicense(is1);
        }

        /// <summary>
        /// Finds an embedded resource whose name contains the given file name. If several match,
        /// the last one wins. If none match, an empty name is passed to GetManifestResourceStream.
        /// </summary>
        protected void Nastav_logo_ASPE(string nazev_bmp_souboru)
        {
            // Nastav_logo_ASPE, Nastav_logo_SELDARO and Nastav_logo_MIDELOR share this matching
            // logic. They differ only in the field they fill.
            Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            string[] names = assembly.GetManifestResourceNames();

            string nazev_logo = "";

            // A simple substring test over every resource name. A name that ends in the given file
            // name matches, so the fragment has to be distinctive enough not to appear in other
            // resource names.
            foreach (string name in names)
            {
                if (name.Contains(nazev_bmp_souboru))
                {
                    nazev_logo = name;
                }
            }

            logoASPE = assembly.GetManifestResourceStream(nazev_logo);
        }

        /// <summary>
        /// Same resource matching as Nastav_logo_ASPE. The stream goes to logoSELDARO, which only
        /// VytvorExcel places on its sheets.
        /// </summary>
        protected void Nastav_logo_SELDARO(string nazev_bmp_souboru)
        {
            Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            string[] names = assembly.GetManifestResourceNames();

            string nazev_logo = "";

            foreach (string name in names)
            {
                if (name.Contains(nazev_bmp_souboru))
                {
                    nazev_logo = name;
                }
            }

            logoSELDARO = assembly.GetManifestResourceStream(nazev_logo);
        }

        /// <summary>
        /// Same resource matching as Nastav_logo_ASPE. The stream goes to logoMIDELOR, which only
        /// VytvorExcelMIDELOR places on its sheets.
        /// </summary>
        protected void Nastav_logo_MIDELOR(string nazev_bmp_souboru)
        {
            Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            string[] names = assembly.GetManifestResourceNames();

            string nazev_logo = "";

            foreach (string name in names)
            {
                if (name.Contains(nazev_bmp_souboru))
                {
                    nazev_logo = name;
                }
            }

            logoMIDELOR = assembly.GetManifestResourceStream(nazev_logo);
        }

        /// <summary>
        /// Vytvoření excelu
        /// </summary>
        private void VytvorExcel()
        {
            // No file has been chosen, so nothing is done and neither flag is set, and FinishClick
            // reports success.
            if (this.nazevSouboru == "")
            {
                return;
            }

            try
            {
                // The licence is applied on every export, before the Workbook below is created.
                Nastav_licenci_ASPOSE();
                // Fresh logo streams are opened for this export. The summary sheet and every
                // object sheet add pictures from these same two streams.
                Nastav_logo_ASPE(nazevLogo);
                Nastav_logo_SELDARO(nazevLogoSELDARO);

                // rbPorCislo chooses the ordering the server applies to the rows.
                DataSet dsRozpoctProExport = varianta.ExportDoExceluSELDARO(this.rbPorCislo.Checked);

                // Order-level VAT rates, read only from Rows[0]. sazba1 to sazba3 are written into
                // O3:O5 as text and cast to decimal in the VAT formulas, so an empty table or a
                // DBNull rate throws and the export ends as a general error.
                DataTable dtSazby = this.varianta.VratSazbyZakazka();

                // The first row of this result supplies the five decimal-count values that are
                // written into hidden P1:P5 of every object sheet.
                DataSet dsZakazka = this.varianta.destinnaMistaVsechna();

                #region kontrola, jestli na konci není prázdný list
                // The last row must not be an "O". An empty table makes Rows[Count - 1] throw,
                // which is caught below and reported as a general error.
                if (dsRozpoctProExport.Tables[0].Rows[dsRozpoctProExport.Tables[0].Rows.Count - 1]["typ_radku"].ToString().Trim() == "O")
                {
                    // Set before any workbook exists, so returning here saves no file. FinishClick
                    // then shows the structure message instead of the general one.
                    this.errorStruktura = true;
                    return;
                }

                // Every "O" must be followed immediately by an "O1". The sheet logic relies on
                // this: an O row only adds a summary line, and the O1 row that follows opens the
                // sheet.
                for (int i = 1; i < dsRozpoctProExport.Tables[0].Rows.Count; i++)
                {
                    // Checks each adjacent pair of rows. For example, the types S, O, O1, SD, P
                    // pass, while S, O, SD fails at the SD because it follows an O directly.
                    if (dsRozpoctProExport.Tables[0].Rows[i - 1]["typ_radku"].ToString().Trim() == "O" &&
                        dsRozpoctProExport.Tables[0].Rows[i]["typ_radku"].ToString().Trim() != "O1")
                    {
                        this.errorStruktura = true;
                        return;
                    }
                }
                #endregion

        #region Definice proměnných
                // style is a scratch variable used for almost every cell. Each block gets a cell's
                // current style, changes it and sets it back on one or more cells.
                Style style = null;
                // objekt and objektNazev come from the S row and are printed in C3 and E3 of every
                // object sheet. objektO and objektONazev come from the latest O row.
                string objekt = "";
                string objektNazev = "";
                string objektO = "";
                string objektONazev = "";
                int poradiRadku = 0;
                // lineNum is the 0-based data row on the current sheet. 7 is Excel row 8, directly
                // under the three-row column header (rows 5 to 7).
                int lineNum = 7;
                // 0-based row of the latest SD row. Each P row appends its L and M cells, and each
                // PN row its J and K cells, to the formulas on this row.
                int offset = 0;

                // Summary rows are written from 0-based row 9 (Excel row 10), under the header in
                // row 9. lineNumRLRekap remembers the row of the current O, and lineNumRPRekap is
                // the next free row.
                int lineNumRLRekap = 9;

                // Both summary counters start at 0-based row 9, the first data row under the
                // header that the S row writes on Excel row 9.
                int lineNumRPRekap = 9;

                // Index of the current object sheet. When the next O1 arrives, szList - 1 refers
                // to the sheet that has just been completed.
                int szList = 0;
                // Carries the VAT rate type of the last P row over to the PN row that follows it.
                int typ_sazby = 0;

                // Parallel lists for the current sheet: list holds the level markers ("O", "SD" or
                // the level digits of On), and listLine holds the 1-based Excel row of each. They
                // drive the subtotal formulas written once the sheet is complete.
                ArrayList list = new ArrayList();
                ArrayList listLine = new ArrayList();
                #endregion

        #region Rekapitulace

                // A new workbook has one sheet, index 0, which becomes the summary. Every O1 row
                // adds a sheet after it, so the object sheets follow in data order.
                Workbook excel = new Workbook();

                Worksheet worksheet = null;
                Worksheet worksheetRekapitulace = null;
                // 0-based summary row that a completed sheet's M3 links to, written as C followed
                // by that row plus one.
                int szPrekapitulace = 0;
                worksheetRekapitulace = excel.Worksheets[0];

                // Landscape printing is set here and again on each object sheet.
                worksheetRekapitulace.PageSetup.Orientation = Aspose.Cells.PageOrientationType.Landscape;


                // The first row is made tall so that the logo over the merged A1:A3 block has
                // room.
                worksheetRekapitulace.Cells.Rows[0].Height = 57;
                // Merges A1:A3 so the logo added below covers it as a single block.
                worksheetRekapitulace.Cells.Merge(0, 0, 3, 1);

                // The small logo and the "Aspe" label share cell F4. The picture is then resized
                // and positioned by pixel offsets.
                worksheetRekapitulace.Pictures.Add(3, 5, logoASPE);
                // Index 0 is the first picture added, the small logo. Its size and X/Y pixel
                // offsets place it next to the "Aspe" label in F4.
                worksheetRekapitulace.Pictures[0].Height = 5;
                worksheetRekapitulace.Pictures[0].Width = 5;
                worksheetRekapitulace.Pictures[0].Y = 116;
                worksheetRekapitulace.Pictures[0].X = 342;

                // F4 carries the label beside the small logo. The bold, centred style keeps it in
                // the middle of the cell.
                worksheetRekapitulace.Cells[3, 5].PutValue("Aspe");
                Style templates = worksheetRekapitulace.Cells[3, 5].GetStyle();
                templates.Font.IsBold = true;
                templates.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                templates.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                worksheetRekapitulace.Cells[3, 5].SetStyle(templates);

                // The second picture on the sheet, so index 1, anchored at A1 over the merged
                // A1:A3 block.
                worksheetRekapitulace.Pictures.Add(0, 0, logoSELDARO);
                worksheetRekapitulace.Pictures[1].Height = 110;
                worksheetRekapitulace.Pictures[1].Width = 62;

                // Solid header fill for B1:F3. The same colour fills the header band of every
                // object sheet.
                style = worksheetRekapitulace.Cells[0, 1].GetStyle();
                style.ForegroundColor = System.Drawing.Color.FromArgb(255, 82, 0);
                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                
                // Fills B1:F3 with the header colour. The title merge happens later, when the S
                // row is processed.
                for(int x = 0; x < 3; x++)
                {
                    for(int y = 1; y < 6; y++)
                    {
                        worksheetRekapitulace.Cells[x, y].SetStyle(style);
                    }
                }

                // The summary sheet is named from a resource string, and the M3 links on the
                // object sheets rebuild the name from the same resource to reference it. Both must
                // keep using one key, or the links break.
                worksheetRekapitulace.Name = StringResource.GetString("strSELDAROTvorbaPodkladuRekapitulace");
        #endregion


        #region Foreach generování listů
                
                // One pass over the rows, dispatched on the trimmed typ_radku. S builds the
                // summary header, O adds a summary line, O1 opens a sheet, other O types add level
                // rows, SD adds a group row, P adds an item block and PN adds supply pricing to
                // the preceding P. Any other type writes nothing. An empty type makes Substring(0,
                // 1) throw, which ends the export as a general error.
                foreach (DataRow rowRZExport in dsRozpoctProExport.Tables[0].Rows)
                {
                    // 1-based count of the rows read so far in this loop.
                    poradiRadku++;

                    // The S row writes the whole summary header. The values come from the row, and
                    // C6 and C7 are reset to "=0" so that each following O row can append to them.
                    if (rowRZExport["typ_radku"].ToString().Trim() == "S")
                    {
                        // Kept for the object sheets opened later, which show them in C3 and E3.
                        objekt = rowRZExport["polozka"].ToString().Trim();
                        objektNazev = rowRZExport["nazev"].ToString().Trim();

                        #region náhled rekapitulace

                        // B1 holds the sheet title in large white bold text over the coloured
                        // header, and the merge below extends it down to B3.
                        worksheetRekapitulace.Cells["B1"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuSoupisObjektu"));
                        style = worksheetRekapitulace.Cells["B1"].GetStyle();
                        style.Font.IsBold = true;
                        style.Font.Size = 16;
                        style.Font.Color = Color.White;
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        worksheetRekapitulace.Cells["B1"].SetStyle(style);
                        // Merges B1:B3 into one title block, next to the logo block in A1:A3.
                        worksheetRekapitulace.Cells.Merge(0, 1, 3, 1);
                        worksheetRekapitulace.Cells.Rows[1].Height = 20;

                        // A4 and B4 show the S row's code and name. B4 is later merged across
                        // B4:E4 and wraps.
                        worksheetRekapitulace.Cells["A4"].PutValue(objekt);
                        worksheetRekapitulace.Cells["B4"].PutValue(objektNazev);

                        style = worksheetRekapitulace.Cells["A4"].GetStyle();
                        style.Font.IsBold = true;
                        style.Font.Size = 16;
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        worksheetRekapitulace.Cells["A4"].SetStyle(style);

                        style = worksheetRekapitulace.Cells["B4"].GetStyle();
                        style.Font.IsBold = true;
                        style.Font.Size = 16;
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        style.IsTextWrapped = true;
                        worksheetRekapitulace.Cells["B4"].SetStyle(style);
                        // Merges B4:E4 so that a long name can wrap across the width of the four
                        // value columns.
                        worksheetRekapitulace.Cells.Merge(3, 1, 1, 4);
                        worksheetRekapitulace.Cells.Rows[3].Height = 40;

                        // The variant name may be DBNull. znacka is assumed to be non-null.
                        object vstup = this.varianta.VratVlastnost("nazev");
                        // Row 5 shows the variant's own znacka and name. VratVlastnost("znacka")
                        // must not return null, since ToString is called on it directly.
                        worksheetRekapitulace.Cells["A5"].PutValue(this.varianta.VratVlastnost("znacka").ToString().Trim());
                        worksheetRekapitulace.Cells["B5"].PutValue((vstup != DBNull.Value) ? vstup.ToString().Trim() : "");

                        style = worksheetRekapitulace.Cells["B5"].GetStyle();
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        style.IsTextWrapped = true;
                        worksheetRekapitulace.Cells["B5"].SetStyle(style);

                        // Merges B5:E5 in the same way as row 4, so the variant name wraps across
                        // the value columns.
                        worksheetRekapitulace.Cells.Merge(4, 1, 1, 4);
                        worksheetRekapitulace.Cells.Rows[4].Height = 30;

                        style = worksheetRekapitulace.Cells["A5"].GetStyle();
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        worksheetRekapitulace.Cells["A5"].SetStyle(style);

                        // B6 and B7 label the grand totals that C6 and C7 compute from the O
                        // summary lines.
                        worksheetRekapitulace.Cells["B6"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuOdbytovaCena"));
                        worksheetRekapitulace.Cells["B7"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuOCDPH"));

                        style = worksheetRekapitulace.Cells["B6"].GetStyle();
                        style.Font.IsBold = true;
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;

                        worksheetRekapitulace.Cells["B6"].SetStyle(style);
                        worksheetRekapitulace.Cells["B7"].SetStyle(style);

                        // Column headers on Excel row 9. The O and O1 summary lines start at row
                        // 10 directly below, which matches lineNumRPRekap = 9.
                        worksheetRekapitulace.Cells["A9"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuObjekt"));
                        worksheetRekapitulace.Cells["B9"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuPopis"));
                        worksheetRekapitulace.Cells["C9"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuOC"));
                        worksheetRekapitulace.Cells["D9"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuDPH"));
                        worksheetRekapitulace.Cells["E9"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuOCDPH2"));
                        worksheetRekapitulace.Cells["F9"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuNeocenenePol"));

                        // One grey, bordered, centred style shared by all six header cells.
                        style = worksheetRekapitulace.Cells["A9"].GetStyle();
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        style.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                        style.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                        style.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                        style.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                        style.ForegroundColor = System.Drawing.Color.LightGray;
                        style.Pattern = Aspose.Cells.BackgroundType.Solid;

                        worksheetRekapitulace.Cells["A9"].SetStyle(style);
                        worksheetRekapitulace.Cells["B9"].SetStyle(style);
                        worksheetRekapitulace.Cells["C9"].SetStyle(style);
                        worksheetRekapitulace.Cells["D9"].SetStyle(style);
                        worksheetRekapitulace.Cells["E9"].SetStyle(style);
                        worksheetRekapitulace.Cells["F9"].SetStyle(style);

                        // Column widths for A to F of the summary. B is the widest because it
                        // holds the names.
                        worksheetRekapitulace.Cells.Columns[0].Width = 25;
                        worksheetRekapitulace.Cells.Columns[1].Width = 66;
                        worksheetRekapitulace.Cells.Columns[2].Width = 20;
                        worksheetRekapitulace.Cells.Columns[3].Width = 20;
                        worksheetRekapitulace.Cells.Columns[4].Width = 20;
                        worksheetRekapitulace.Cells.Columns[5].Width = 30;

                        // C6 and C7 show totals, so they take the total-price format.
                        style = worksheetRekapitulace.Cells["C6"].GetStyle();
                        style.Custom = this.celkCenaZaokrouhleniStyle;
                        worksheetRekapitulace.Cells["C6"].SetStyle(style);

                        style = worksheetRekapitulace.Cells["C7"].GetStyle();
                        style.Custom = this.celkCenaZaokrouhleniStyle;
                        worksheetRekapitulace.Cells["C7"].SetStyle(style);

                        // Protection is applied before formulas are written. Only cells whose
                        // style is later set to IsLocked = false (the blue price cells) can be
                        // edited in Excel.
                        worksheetRekapitulace.Protect(Aspose.Cells.ProtectionType.All, "SHEET_PASSWORD", null);

                        // C6 holds the sum of column C and C7 the sum of column E over the O
                        // summary rows. Each O row below appends "+C<row>" and "+E<row>" to them.
                        worksheetRekapitulace.Cells["C6"].Formula = "=0";
                        worksheetRekapitulace.Cells["C7"].Formula = "=0";

                        #endregion

                    }
                    #region vytvoření nového objektu
                    else if (rowRZExport["typ_radku"].ToString().Trim() == "O")
                    {
                        // The O code and name are kept because the O1 sheet that follows prints
                        // them in C4/E4 and L3.
                        objektO = rowRZExport["polozka"].ToString().Trim();
                        objektONazev = rowRZExport["nazev"].ToString().Trim();

                        #region vytvoření rek
                        // Writes the O code and name into the next free summary row. Its C, E and
                        // F totals are filled later by the O1 rows that follow.
                        worksheetRekapitulace.Cells[lineNumRPRekap, 0].PutValue(rowRZExport["polozka"].ToString().Trim());
                        worksheetRekapitulace.Cells[lineNumRPRekap, 1].PutValue(rowRZExport["nazev"].ToString().Trim());
                        // An O summary row starts its own totals at "=0". Each of its O1 rows
                        // appends its own row to C, E and F.
                        worksheetRekapitulace.Cells[lineNumRPRekap, 2].Formula = "=0";
                        // VAT is a fixed 21% of the net price. For example, 1000 in C gives 210 in
                        // D.
                        worksheetRekapitulace.Cells[lineNumRPRekap, 3].Formula = "=" + worksheetRekapitulace.Cells[lineNumRPRekap, 2].Name + "*0.21";
                        // E and F also start at "=0" and receive appends from each O1 row. For
                        // example, an O at 0-based row 9 with O1 rows at 10 and 11 ends with C10
                        // "=0+C11+C12", E10 "=0+E11+E12" and F10 "=0+F11+F12".
                        worksheetRekapitulace.Cells[lineNumRPRekap, 4].Formula = "=0";
                        worksheetRekapitulace.Cells[lineNumRPRekap, 5].Formula = "=0";

                        // Text cells of the summary line are left aligned, top aligned and
                        // bordered.
                        style = worksheetRekapitulace.Cells[lineNumRPRekap, 0].GetStyle();
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
                        style.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                        style.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                        style.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                        style.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;

                        worksheetRekapitulace.Cells[lineNumRPRekap, 0].SetStyle(style);

                        // Only the name in B wraps. A was styled before wrapping was switched on
                        // for this style.
                        style.IsTextWrapped = true;
                        worksheetRekapitulace.Cells[lineNumRPRekap, 1].SetStyle(style);

                        // The numeric cells of the summary line start from C's style, right
                        // aligned and bordered.
                        style = worksheetRekapitulace.Cells[lineNumRPRekap, 2].GetStyle();

                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;
                        style.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                        style.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                        style.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                        style.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);

                        // Column F counts unpriced items, so it is formatted as a whole number
                        // before the price format is set on the same style object.
                        worksheetRekapitulace.Cells[lineNumRPRekap, 5].SetStyle(style);

                        style.Custom = this.celkCenaZaokrouhleniStyle;

                        worksheetRekapitulace.Cells[lineNumRPRekap, 2].SetStyle(style);
                        worksheetRekapitulace.Cells[lineNumRPRekap, 3].SetStyle(style);
                        worksheetRekapitulace.Cells[lineNumRPRekap, 4].SetStyle(style);

                        // Lines are 0-based, but formula references are 1-based, hence + 1. For
                        // example, summary row 9 is referenced as C10.
                        worksheetRekapitulace.Cells["C6"].Formula += "+C" + (lineNumRPRekap + 1);
                        worksheetRekapitulace.Cells["C7"].Formula += "+E" + (lineNumRPRekap + 1); ;

                        // szPrekapitulace remembers the previous O summary row, which the sheet
                        // completed at the next O1 links its M3 to. lineNumRLRekap then moves to
                        // this O row.
                        szPrekapitulace = lineNumRLRekap;
                        lineNumRLRekap = lineNumRPRekap;


                        // The row height is fitted after the name is written, so wrapped text is
                        // fully shown.
                        worksheetRekapitulace.AutoFitRow(lineNumRPRekap);

                        #endregion

                        // Next free summary row. The first O1 of this object lands directly below
                        // its O line.
                        lineNumRPRekap++;
                    }
                    else if (rowRZExport["typ_radku"].ToString().Trim() == "O1")
                    {
                        // Each O1 opens a new sheet, and its data rows restart at Excel row 8.
                        lineNum = 7;
                        // Add returns the index of the new sheet. szList keeps it so that the
                        // completion step can find this sheet later as szList - 1.
                        szList = excel.Worksheets.Add();

                        worksheet = excel.Worksheets[szList];

                        // Landscape printing, as on the summary sheet.
                        worksheet.PageSetup.Orientation = Aspose.Cells.PageOrientationType.Landscape;

                        // Protection is set first. The header and rows below are still written
                        // through the API afterwards, and only cells later given IsLocked = false
                        // stay editable in Excel.
                        worksheet.Protect(Aspose.Cells.ProtectionType.All, "SHEET_PASSWORD", null);

                        // Characters that Excel forbids in sheet names are replaced by "_". The
                        // formulas that reference this sheet must apply the same replacements or
                        // they will not match the name.
                        worksheet.Name = rowRZExport["polozka"].ToString().Trim().Replace(":", "_").Replace(@"\", "_").Replace("/", "_").Replace("?", "_").Replace("*", "_").Replace("[", "_").Replace("]", "_");

                        #region Záhlaví
                                
                        // The picture indexes 0 and 1 below rely on these being the only two
                        // pictures on a new sheet.
                        worksheet.Pictures.Add(2, 13, logoASPE);
                        // Picture 0 is the small logo at N3. Its size and X/Y pixel offsets place
                        // it beside the "Aspe" label.
                        worksheet.Pictures[0].Height = 6;
                        worksheet.Pictures[0].Width = 9;
                        worksheet.Pictures[0].Y = 39;
                        worksheet.Pictures[0].X = 845;

                        // N3 holds the label next to the small logo, bold and centred.
                        worksheet.Cells[2, 13].PutValue("Aspe");
                        templates = worksheet.Cells[2, 13].GetStyle();
                        templates.Font.IsBold = true;
                        templates.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        templates.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        worksheet.Cells[2, 13].SetStyle(templates);

                        // Picture 1 is anchored at C1 and sits over the merged C1:C2.
                        worksheet.Pictures.Add(0, 2, logoSELDARO);
                        worksheet.Pictures[1].Height = 34;
                        worksheet.Pictures[1].Width = 64;

                        // A taller first row for the logo and the title.
                        worksheet.Cells.Rows[0].Height = 35;
                        // Hidden columns: A holds the row type marker, J and K the supply prices,
                        // and O to Q the VAT helpers and the zero-price flags. Formulas still use
                        // them.
                        worksheet.Cells.Columns[0].Width = 0;
                        worksheet.Cells.Columns[9].Width = 0;
                        worksheet.Cells.Columns[10].Width = 0;
                        worksheet.Cells.Columns[14].Width = 0;
                        worksheet.Cells.Columns[15].Width = 0;
                        worksheet.Cells.Columns[16].Width = 0;

                        // These merges must match the cells filled below: C1:C2 holds the logo,
                        // E1:E2 the title, and E3:H3 and E4:H4 the names.
                        worksheet.Cells.Merge(0, 2, 2, 1);
                        // E1:E2 holds the title. E3:H3 and E4:H4 hold the construction name and
                        // the object name.
                        worksheet.Cells.Merge(0, 4, 2, 1);
                        worksheet.Cells.Merge(2, 4, 1, 4);
                        worksheet.Cells.Merge(3, 4, 1, 4);

                        #endregion

                        #region náhled rekapitulace
                        // The leading spaces indent O1 rows under their O row in the summary.
                        worksheetRekapitulace.Cells[lineNumRPRekap, 0].PutValue("  " + rowRZExport["polozka"].ToString().Trim());
                        // B holds the O1 name, and C to F are formulas that read this object's
                        // sheet.
                        worksheetRekapitulace.Cells[lineNumRPRekap, 1].PutValue(rowRZExport["nazev"].ToString().Trim());
                        // The net price of an object is supply total K8 plus item total M8, both
                        // in row 8 of the object's sheet, which is the O1 row. Its K and M cells
                        // receive the subtotal formulas built later.
                        worksheetRekapitulace.Cells[lineNumRPRekap, 2].Formula = "='" + rowRZExport["polozka"].ToString().Trim().Replace(":", "_").Replace(@"\", "_").Replace("/", "_").Replace("?", "_").Replace("*", "_").Replace("[", "_").Replace("]", "_") + "'!K8+'"
                                                                               + rowRZExport["polozka"].ToString().Trim().Replace(":", "_").Replace(@"\", "_").Replace("/", "_").Replace("?", "_").Replace("*", "_").Replace("[", "_").Replace("]", "_") + "'!M8";
                        // D is 21% of C, and E is C plus D. For example, C = 1000 gives D = 210
                        // and E = 1210.
                        worksheetRekapitulace.Cells[lineNumRPRekap, 3].Formula = "=" + worksheetRekapitulace.Cells[lineNumRPRekap, 2].Name + "*0.21";
                        worksheetRekapitulace.Cells[lineNumRPRekap, 4].Formula = "=" + worksheetRekapitulace.Cells[lineNumRPRekap, 2].Name + "+" + worksheetRekapitulace.Cells[lineNumRPRekap, 3].Name;
                        // F takes the sheet's unpriced-item count from T7.
                        worksheetRekapitulace.Cells[lineNumRPRekap, 5].Formula = "='" + rowRZExport["polozka"].ToString().Trim().Replace(":", "_").Replace(@"\", "_").Replace("/", "_").Replace("?", "_").Replace("*", "_").Replace("[", "_").Replace("]", "_") + "'!T7";

                        // This O1 row's net, gross and unpriced-count totals are added to its
                        // parent O summary row.
                        worksheetRekapitulace.Cells[lineNumRLRekap, 2].Formula += "+C" + (lineNumRPRekap + 1);
                        // The parent O line is row lineNumRLRekap, set when that O was processed.
                        // Its C, E and F formulas grow by one term for each O1.
                        worksheetRekapitulace.Cells[lineNumRLRekap, 4].Formula += "+E" + (lineNumRPRekap + 1);
                        worksheetRekapitulace.Cells[lineNumRLRekap, 5].Formula += "+F" + (lineNumRPRekap + 1);

                        // Summary text cells of the O1 line, styled like those of the O line.
                        style = worksheetRekapitulace.Cells[lineNumRPRekap, 0].GetStyle();
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;
                        style.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                        style.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                        style.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                        style.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                        worksheetRekapitulace.Cells[lineNumRPRekap, 0].SetStyle(style);

                        style.IsTextWrapped = true;
                        worksheetRekapitulace.Cells[lineNumRPRekap, 1].SetStyle(style);

                        // The numeric cells start from C's style. F is styled before the price
                        // format is added, so the unpriced-item count shows as a plain number.
                        style = worksheetRekapitulace.Cells[lineNumRPRekap, 2].GetStyle();
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;
                        style.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                        style.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                        style.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                        style.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                        worksheetRekapitulace.Cells[lineNumRPRekap, 5].SetStyle(style);

                        style.Custom = this.celkCenaZaokrouhleniStyle;
                        worksheetRekapitulace.Cells[lineNumRPRekap, 2].SetStyle(style);
                        worksheetRekapitulace.Cells[lineNumRPRekap, 3].SetStyle(style);
                        worksheetRekapitulace.Cells[lineNumRPRekap, 4].SetStyle(style);

                        // Refits the row so that wrapped names are fully visible.
                        worksheetRekapitulace.AutoFitRow(lineNumRPRekap);

                        // Moves to the next free summary row for the next O or O1.
                        lineNumRPRekap++;
                        #endregion

                        // L3 shows the parent O code. M3 is filled later with a link to the O
                        // summary total once the sheet is completed.
                        worksheet.Cells["L3"].PutValue(objektO);

                        // L3 and M3 are centred vertically in the tall third row. Their borders
                        // come from the header formatting further below.
                        style = worksheet.Cells["L3"].GetStyle();
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        worksheet.Cells["L3"].SetStyle(style);

                        style = worksheet.Cells["M3"].GetStyle();
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        worksheet.Cells["M3"].SetStyle(style);

                        // The arrival of a new O1 means the previous sheet is complete, so its
                        // subtotal formulas are written now. The last sheet is handled after the
                        // loop.
                        if (list != null && list.Count != 0)
                        {
                            // Sheets are added in order after the summary, so szList - 1 is the
                            // sheet that the previous O1 opened.
                            Aspose.Cells.Worksheet worksheet2 = excel.Worksheets[szList - 1];

                            // Highest level number among the stored level rows. A value of 0
                            // selects the simpler method below.
                            int maxLevel = 0;

                            int valInt = 0;
                            int valIntNext = 0;

                            // The highest numeric level among the level rows. "O" and "SD" are
                            // skipped, and any text that fails to parse counts as 0.
                            foreach (object value in list)
                            {
                                if (value.ToString().Trim() == "O" || value.ToString().Trim() == "SD")
                                {

                                }
                                else
                                {
                                    // A value that does not parse leaves valInt at 0, so it never
                                    // raises maxLevel.
                                    int.TryParse(value.ToString(), out valInt);

                                    if (valInt > maxLevel)
                                    {
                                        maxLevel = valInt;
                                    }
                                }
                            }

                            // Formula strings for the four price columns of a level row: formulaO0
                            // goes to J, formulaO1 to K, formulaSD0 to L and formulaSD1 to M.
                            string formulaO0 = "=0";
                            string formulaO1 = "=0";
                            string formulaSD0 = "=0";
                            string formulaSD1 = "=0";

                            // With no nested levels, each SD row keeps its own sums. The O1 row
                            // and M3 fall back to the summary link below.
                            if (maxLevel == 0)
                            {
                                formulaO1 = "=0";

                                formulaSD1 = "=0";

                                foreach (object value in listLine)
                                {
                                    // listLine value 1 is the "O" placeholder added per sheet, not
                                    // a real data row.
                                    if (value.ToString() != "1")
                                    {
                                        formulaO1 += "+K" + value.ToString().Trim();

                                        formulaSD1 += "+M" + value.ToString().Trim();
                                    }
                                }

                                // M3 shows the total of the O summary row this sheet belongs to.
                                worksheet2.Cells["M3"].Formula = "='" + StringResource.GetString("strSELDAROTvorbaPodkladuRekapitulace") + "'!C" + (szPrekapitulace + 1);

                                style = worksheet2.Cells["M3"].GetStyle();
                                style.Custom = this.celkCenaZaokrouhleniStyle;
                                worksheet2.Cells["M3"].SetStyle(style);
                            }
                            else
                            {
                                // For each level row, its J to M cells become the sum of its
                                // direct children. Those are either a run of SD rows that follow
                                // it, or the rows one level deeper up to the next row of the same
                                // or a higher level.
                                for (int poradilist = 0; poradilist < list.Count; poradilist++)
                                {
                                    // Index 0 holds the only "O" entry, so this branch runs once
                                    // per sheet and writes the M3 link to the summary.
                                    if (list[poradilist].ToString().Trim() == "O")
                                    {
                                        formulaO1 = "=0";

                                        formulaSD1 = "=0";

                                        for (int a = 1; a < list.Count; a++)
                                        {
                                            if (list[a].ToString().Trim() == "1")
                                            {
                                                formulaO1 += "+K" + listLine[a].ToString();

                                                formulaSD1 += "+M" + listLine[a].ToString();
                                            }
                                        }

                                        // Quotes the summary sheet name and links M3 to column C
                                        // of summary row szPrekapitulace + 1. For example,
                                        // szPrekapitulace = 9 gives a reference to C10 on the
                                        // summary sheet.
                                        worksheet2.Cells["M3"].Formula = "='" + StringResource.GetString("strSELDAROTvorbaPodkladuRekapitulace") + "'!C" + (szPrekapitulace + 1);

                                        style = worksheet2.Cells["M3"].GetStyle();
                                        style.Custom = this.celkCenaZaokrouhleniStyle;
                                        worksheet2.Cells["M3"].SetStyle(style);
                                    }
                                    else if ((list[poradilist].ToString().Trim() != "SD") && (list.Count != (poradilist + 1)))
                                    {
                                        // A level row directly followed by SD rows sums that run
                                        // of SD rows. For example, a level row at Excel row 8
                                        // followed by SD rows at 9 and 15 gives J8 "=0+J9+J15", K8
                                        // "=0+K9+K15", L8 "=0+L9+L15" and M8 "=0+M9+M15".
                                        if (list[poradilist + 1].ToString().Trim() == "SD")
                                        {
                                            formulaO0 = "=0";
                                            formulaO1 = "=0";
                                            formulaSD0 = "=0";
                                            formulaSD1 = "=0";


                                            int indexSD = poradilist + 1;

                                            // Stops at the first entry that is not SD, or at the
                                            // end of the list.
                                            while (indexSD < list.Count)
                                            {
                                                if (list[indexSD].ToString().Trim() != "SD")
                                                {
                                                    break;
                                                }

                                                formulaO0 += "+J" + listLine[indexSD].ToString().Trim();

                                                formulaO1 += "+K" + listLine[indexSD].ToString().Trim();

                                                formulaSD0 += "+L" + listLine[indexSD].ToString().Trim();

                                                formulaSD1 += "+M" + listLine[indexSD].ToString().Trim();

                                                indexSD++;
                                            }

                                            // Column letters J to M hold supply unit, supply
                                            // total, item unit and item total. Their target row is
                                            // the parent's Excel row from listLine.
                                            worksheet2.Cells["J" + listLine[poradilist].ToString().Trim()].Formula = formulaO0;
                                            worksheet2.Cells["K" + listLine[poradilist].ToString().Trim()].Formula = formulaO1;
                                            worksheet2.Cells["L" + listLine[poradilist].ToString().Trim()].Formula = formulaSD0;
                                            worksheet2.Cells["M" + listLine[poradilist].ToString().Trim()].Formula = formulaSD1;
                                        }
                                        else
                                        {
                                            // Otherwise the level row sums the entries exactly one
                                            // level deeper. For example, list O, 1, 2, 3, 2 with
                                            // rows 1, 8, 9, 10, 11: for the "1" at row 8, rows 9
                                            // and 11 are added and the "3" is passed over, giving
                                            // K8 "=0+K9+K11". For the "2" at row 9, row 10 is
                                            // added and the scan stops at the next "2".
                                            formulaO0 = "=0";
                                            formulaO1 = "=0";
                                            formulaSD0 = "=0";
                                            formulaSD1 = "=0";

                                            int indexSD = poradilist + 1;

                                            // Rows deeper than level + 1 are passed over without
                                            // stopping the scan. An SD row parses as 0 and
                                            // therefore ends the scan.
                                            while (indexSD < list.Count)
                                            {
                                                // valInt is parsed again on each pass so that an
                                                // earlier TryParse call cannot leave a stale value
                                                // in it.
                                                int.TryParse(list[poradilist].ToString().Trim(), out valInt);

                                                int.TryParse(list[indexSD].ToString().Trim(), out valIntNext);

                                                if (valIntNext == valInt + 1)
                                                {
                                                    formulaO0 += "+J" + listLine[indexSD].ToString().Trim();

                                                    formulaO1 += "+K" + listLine[indexSD].ToString().Trim();

                                                    formulaSD0 += "+L" + listLine[indexSD].ToString().Trim();

                                                    formulaSD1 += "+M" + listLine[indexSD].ToString().Trim();
                                                }
                                                else if (valIntNext <= valInt)
                                                {
                                                    break;
                                                }

                                                indexSD++;
                                            }

                                            // The four sums replace the J to M cells of the level
                                            // row, which until now held only a style.
                                            worksheet2.Cells["J" + listLine[poradilist].ToString().Trim()].Formula = formulaO0;
                                            worksheet2.Cells["K" + listLine[poradilist].ToString().Trim()].Formula = formulaO1;
                                            worksheet2.Cells["L" + listLine[poradilist].ToString().Trim()].Formula = formulaSD0;
                                            worksheet2.Cells["M" + listLine[poradilist].ToString().Trim()].Formula = formulaSD1;
                                        }
                                    }
                                }
                            }
                        }

                        // A switch that decides which summary row the next completed sheet links
                        // to.
                        bool nemáObjekty = false;

                        for (int i = poradiRadku - 1; i < dsRozpoctProExport.Tables[0].Rows.Count; i++)
                        {
                            if (dsRozpoctProExport.Tables[0].Rows[i]["typ_radku"].ToString().Trim() == "O1")
                            {
                                break;
                            }

                            if (dsRozpoctProExport.Tables[0].Rows[i]["typ_radku"].ToString().Trim() == "O")
                            {
                                nemáObjekty = true;
                                break;
                            }
                        }


                        if (nemáObjekty == false)
                        {
                            szPrekapitulace = lineNumRLRekap;
                        }

                        // The lists are reset for the new sheet. Index 0 is always the "O"
                        // placeholder with row 1, so real rows start at index 1.
                        list.Clear();
                        listLine.Clear();

                        list.Add("O");
                        listLine.Add(1);

                        // Fixed template markers in hidden column A, identifying the layout and
                        // the header rows.
                        worksheet.Cells["A1"].PutValue("SŽDC05");
                        // A3 and A4 mark the two header rows in the hidden type column.
                        worksheet.Cells["A3"].PutValue("S");
                        worksheet.Cells["A4"].PutValue("O");

                        #region formátování záhlaví listu

                        // Hidden column A is filled orange on rows 1 to 4.
                        style = worksheet.Cells[0, 0].GetStyle();
                        style.ForegroundColor = Color.Orange;
                        style.Pattern = Aspose.Cells.BackgroundType.Solid;

                        worksheet.Cells[0, 0].SetStyle(style);
                        worksheet.Cells[1, 0].SetStyle(style);
                        worksheet.Cells[2, 0].SetStyle(style);
                        worksheet.Cells[3, 0].SetStyle(style);

                        // The header band B1:N2 gets the same fill colour as the summary header.
                        style = worksheet.Cells[0, 1].GetStyle();
                        style.ForegroundColor = Color.FromArgb(255, 82, 0);
                        style.Pattern = Aspose.Cells.BackgroundType.Solid;

                        // Column C is skipped so that the logo cell keeps its own style.
                        for (int i = 0; i < 2; i++)
                        {
                            for (int j = 1; j < 14; j++)
                            {
                                if (j != 2)
                                {
                                    worksheet.Cells[i, j].SetStyle(style);
                                }
                            }
                        }

                        // L3 and M3 get a thin box and centring. They show the parent O code and
                        // the linked summary total.
                        style = worksheet.Cells[2, 11].GetStyle();
                        style.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                        style.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                        style.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                        style.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;

                        worksheet.Cells[2, 11].SetStyle(style);
                        worksheet.Cells[2, 12].SetStyle(style);



                        // E1 holds the sheet title, which is styled large, white and bold, and is
                        // merged over E1:E2.
                        worksheet.Cells["E1"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuPrilohaKFormulari"));
                        worksheet.Cells.Rows[1].Height = 20;

                        style = worksheet.Cells[0, 4].GetStyle();
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        style.Font.IsBold = true;
                        style.Font.Size = 16;
                        style.Font.Color = Color.White;

                        worksheet.Cells[0, 4].SetStyle(style);

                        // B3 labels the construction, and the merge below joins C3:D3 for its
                        // code.
                        worksheet.Cells["B3"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuStavba"));
                        worksheet.Cells.Merge(2, 2, 1, 2);

                        // The construction code and name from the S row. If no S row came before
                        // this O1, both stay empty.
                        worksheet.Cells["C3"].PutValue(objekt);
                        worksheet.Cells["E3"].PutValue(objektNazev);


                        // Rates and decimal counts are written into hidden columns O and P of the
                        // sheet header.
                        worksheet.Cells["O3"].PutValue(dtSazby.Rows[0]["sazba1"].ToString());
                        worksheet.Cells["O4"].PutValue(dtSazby.Rows[0]["sazba2"].ToString());
                        worksheet.Cells["O5"].PutValue(dtSazby.Rows[0]["sazba3"].ToString());

                        // The first row of destinnaMistaVsechna must exist. An empty table throws
                        // here, and the export ends as an error.
                        worksheet.Cells["P1"].PutValue(dsZakazka.Tables[0].Rows[0]["pocet_des_mnoz_pr"].ToString());
                        worksheet.Cells["P2"].PutValue(dsZakazka.Tables[0].Rows[0]["pocet_des_mnoz_pr_cerp"].ToString());
                        worksheet.Cells["P3"].PutValue(dsZakazka.Tables[0].Rows[0]["pocet_des_jedn_oc_pr"].ToString());
                        worksheet.Cells["P4"].PutValue(dsZakazka.Tables[0].Rows[0]["pocet_des_celk_oc_pr"].ToString());
                        worksheet.Cells["P5"].PutValue(dsZakazka.Tables[0].Rows[0]["pocet_des_celk_oc_pr_cerp"].ToString());

                        // Bold 11-point text for the labels and codes on rows 3 and 4.
                        style = worksheet.Cells["B3"].GetStyle();
                        style.Font.IsBold = true;
                        style.Font.Size = 11;
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        worksheet.Cells["B3"].SetStyle(style);

                        worksheet.Cells["C3"].SetStyle(style);
                        worksheet.Cells["B4"].SetStyle(style);
                        worksheet.Cells["C4"].SetStyle(style);



                        // The names in E3 and E4 wrap inside their merged E to H ranges.
                        style = worksheet.Cells["E3"].GetStyle();
                        style.Font.IsBold = true;
                        style.Font.Size = 11;
                        style.IsTextWrapped = true;
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        worksheet.Cells["E3"].SetStyle(style);
                        worksheet.Cells["E4"].SetStyle(style);

                        // Rows 3 and 4 are taller so that two lines of wrapped names fit.
                        worksheet.Cells.Rows[2].Height = 32;
                        worksheet.Cells.Rows[3].Height = 32;

                        // B4 labels the object, and C4:D4 is merged for its code.
                        worksheet.Cells["B4"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuObjekt2"));
                        worksheet.Cells.Merge(3, 2, 1, 2);

                        // C4 and E4 show the parent O row's code and name.
                        worksheet.Cells["C4"].PutValue(objektO);
                        worksheet.Cells["E4"].PutValue(objektONazev);

                        // The column headers span Excel rows 5 to 7, and each single-column header
                        // is merged over the three rows.
                        worksheet.Cells["A5"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuTyp"));
                        worksheet.Cells.Merge(4, 0, 3, 1);

                        worksheet.Cells["B5"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuPorCislo"));
                        worksheet.Cells.Merge(4, 1, 3, 1);

                        worksheet.Cells["C5"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuKodPolozky"));
                        worksheet.Cells.Merge(4, 2, 3, 1);

                        worksheet.Cells["D5"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuVarianta2"));
                        worksheet.Cells.Merge(4, 3, 3, 1);

                        worksheet.Cells["E5"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuNazevPol"));
                        worksheet.Cells.Merge(4, 4, 3, 1);

                        worksheet.Cells["F5"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuMJ"));
                        worksheet.Cells.Merge(4, 5, 3, 1);

                        worksheet.Cells["G5"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuMnozstvi"));
                        worksheet.Cells.Merge(4, 6, 3, 1);

                        worksheet.Cells["H5"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuJednotkovaHmotnost"));
                        worksheet.Cells.Merge(4, 7, 3, 1);

                        worksheet.Cells["I5"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuCelkovaHmotnost"));
                        worksheet.Cells.Merge(4, 8, 3, 1);

                        // L5:M6 merge into one "price" header. J6:K6 covers the supply
                        // sub-columns.
                        worksheet.Cells["L5"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuCena"));
                        worksheet.Cells.Merge(4, 11, 2, 2);


                        worksheet.Cells["J6"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuDodavka"));
                        worksheet.Cells.Merge(5, 9, 1, 2);

                        // Row 7 splits each price group into a unit column and a total column: J
                        // and K, then L and M.
                        worksheet.Cells["J7"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuJednotkova"));
                        worksheet.Cells["K7"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuCelkem"));
                        worksheet.Cells["L7"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuJednotkova"));
                        worksheet.Cells["M7"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuCelkem"));

                        // N5 holds the price-system header. Column N of each item row shows that
                        // item's price-system text.
                        worksheet.Cells["N5"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuCenovaSoustava"));
                        // S7 labels the unpriced-item count that the P rows write into T7.
                        worksheet.Cells["S7"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuPocetPolSNulovouCenou"));
                        worksheet.Cells.Merge(4, 13, 3, 1);



                        // A grey, bordered, wrapped style applied to the whole header block A5:N7.
                        style = worksheet.Cells[4, 0].GetStyle();
                        style.ForegroundColor = Color.LightGray;
                        style.Pattern = Aspose.Cells.BackgroundType.Solid;
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        style.IsTextWrapped = true;

                        style.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                        style.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                        style.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                        style.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);



                        for (int i = 4; i < 7; i++)
                        {
                            for (int j = 0; j < 14; j++)
                            {
                                worksheet.Cells[i, j].SetStyle(style);
                            }
                        }

                        // The codes in C3 and C4 are right aligned.
                        style = worksheet.Cells["C3"].GetStyle();
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;

                        worksheet.Cells["C3"].SetStyle(style);
                        worksheet.Cells["C4"].SetStyle(style);


                        // Freezes the pane at N8, so columns A to M and rows 1 to 7 stay visible
                        // while scrolling.
                        worksheet.FreezePanes("N8", 8, 0);

                        // Widths of the visible columns. J, K and O to Q keep the width 0 set
                        // earlier, and A stays hidden.
                        worksheet.Cells.Columns[1].Width = 11;
                        worksheet.Cells.Columns[2].Width = 14;
                        worksheet.Cells.Columns[3].Width = 9;
                        worksheet.Cells.Columns[4].Width = 70;
                        worksheet.Cells.Columns[5].Width = 11;
                        worksheet.Cells.Columns[6].Width = 16;
                        worksheet.Cells.Columns[7].Width = 16;
                        worksheet.Cells.Columns[8].Width = 16;
                        worksheet.Cells.Columns[11].Width = 16;
                        worksheet.Cells.Columns[12].Width = 16;
                        worksheet.Cells.Columns[13].Width = 16;
                        worksheet.Cells.Columns[18].Width = 30;

                        #endregion

                        #region řádek objektu
                        // The O1 row itself is written at Excel row 8. Its level is the text after
                        // "O", so "1" for O1, and the subtotal builder uses that.
                        worksheet.Cells[lineNum, 0].PutValue(rowRZExport["typ_radku"].ToString().Trim());
                        // C holds the code. D stays empty on level rows.
                        worksheet.Cells[lineNum, 2].PutValue(rowRZExport["polozka"].ToString().Trim());
                        // Stores the part after the leading "O". For example, "O3" becomes "3",
                        // and the subtotal nesting is parsed from it.
                        list.Add(rowRZExport["typ_radku"].ToString().Trim().Substring(1, rowRZExport["typ_radku"].ToString().Trim().Length - 1));
                        // listLine stores the 1-based Excel row, so the O1 row on a new sheet is
                        // stored as 8.
                        listLine.Add(lineNum + 1);

                        // Level codes are bold and right aligned.
                        style = worksheet.Cells[lineNum, 2].GetStyle();
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;
                        style.Font.IsBold = true;
                        worksheet.Cells[lineNum, 2].SetStyle(style);

                        // J and L take the unit-price format and K and M the total format, ready
                        // for the subtotal formulas written when the sheet is completed.
                        style = worksheet.Cells[lineNum, 9].GetStyle();
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;
                        style.Custom = this.jcZaokrouhleniStyle;
                        worksheet.Cells[lineNum, 9].SetStyle(style);
                        worksheet.Cells[lineNum, 11].SetStyle(style);

                        style = worksheet.Cells[lineNum, 10].GetStyle();
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;
                        style.Custom = this.celkCenaZaokrouhleniStyle;
                        worksheet.Cells[lineNum, 10].SetStyle(style);
                        worksheet.Cells[lineNum, 12].SetStyle(style);

                        // E holds the level row's name, bold and wrapped.
                        worksheet.Cells[lineNum, 4].PutValue(rowRZExport["nazev"].ToString().Trim());

                        style = worksheet.Cells[lineNum, 4].GetStyle();
                        style.Font.IsBold = true;
                        style.IsTextWrapped = true;
                        worksheet.Cells[lineNum, 4].SetStyle(style);

                        worksheet.AutoFitRow(lineNum);

                        // The next row on this sheet goes directly below.
                        lineNum++;
                        #endregion
                    }
                    #endregion
        #region Vazebný list
                    else if (rowRZExport["typ_radku"].ToString().Trim().Substring(0, 1) == "O" && rowRZExport["typ_radku"].ToString().Trim().Length > 1)
                    {
                        // Deeper level rows, any type that starts with "O" and is neither "O" nor
                        // "O1", are written on the current sheet like the O1 row, without opening
                        // a new sheet. Before any O1, worksheet is still null, so this throws and
                        // the export ends as an error.
                        worksheet.Cells[lineNum, 0].PutValue(rowRZExport["typ_radku"].ToString().Trim());
                        worksheet.Cells[lineNum, 2].PutValue(rowRZExport["polozka"].ToString().Trim());
                        // Stores the level text after "O". "O2" stores "2", which the subtotal
                        // step treats as a child of level 1.
                        list.Add(rowRZExport["typ_radku"].ToString().Trim().Substring(1, rowRZExport["typ_radku"].ToString().Trim().Length - 1));
                        // 1-based Excel row of this level row, which becomes the target of its
                        // subtotal formulas.
                        listLine.Add(lineNum + 1);

                        style = worksheet.Cells[lineNum, 2].GetStyle();
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;
                        style.Font.IsBold = true;
                        worksheet.Cells[lineNum, 2].SetStyle(style);

                        style = worksheet.Cells[lineNum, 9].GetStyle();
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;
                        style.Custom = this.jcZaokrouhleniStyle;
                        worksheet.Cells[lineNum, 9].SetStyle(style);
                        worksheet.Cells[lineNum, 11].SetStyle(style);

                        style = worksheet.Cells[lineNum, 10].GetStyle();
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;
                        style.Custom = this.celkCenaZaokrouhleniStyle;
                        worksheet.Cells[lineNum, 10].SetStyle(style);
                        worksheet.Cells[lineNum, 12].SetStyle(style);

                        worksheet.Cells[lineNum, 4].PutValue(rowRZExport["nazev"].ToString().Trim());

                        style = worksheet.Cells[lineNum, 4].GetStyle();
                        style.Font.IsBold = true;
                        style.IsTextWrapped = true;
                        worksheet.Cells[lineNum, 4].SetStyle(style);

                        worksheet.AutoFitRow(lineNum);

                        lineNum++;
                    }
        #endregion
        #region Jednostkový / komplexní list
                    else if (rowRZExport["typ_radku"].ToString().Trim() == "SD")
                    {
                        // An SD row starts at "=0" in J to M. The P and PN rows that follow append
                        // their cells, and offset marks this row for them.
                        worksheet.Cells[lineNum, 0].PutValue(rowRZExport["typ_radku"].ToString().Trim());
                        // C holds the SD code, bold and right aligned below.
                        worksheet.Cells[lineNum, 2].PutValue(rowRZExport["polozka"].ToString().Trim());
                        offset = lineNum;

                        // J to M of the SD row start as "=0". For example, an SD at Excel row 9
                        // with P rows at 10 and 14 ends with L9 "=0+L10+L14" and M9 "=0+M10+M14",
                        // and J9 and K9 grow the same way from PN rows.
                        worksheet.Cells[offset, 9].Formula = "=0";
                        worksheet.Cells[offset, 10].Formula = "=0";
                        worksheet.Cells[offset, 11].Formula = "=0";
                        worksheet.Cells[offset, 12].Formula = "=0";

                        // The SD entries are what a level row directly above them sums in the
                        // completion step.
                        list.Add("SD");

                        // 1-based Excel row of the SD row, which is the reference used by its
                        // parent's subtotal.
                        listLine.Add(lineNum + 1);

                        style = worksheet.Cells[lineNum, 2].GetStyle();
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;
                        style.Font.IsBold = true;
                        worksheet.Cells[lineNum, 2].SetStyle(style);

                        // J and L take the unit-price format, and K and M the total format.
                        style = worksheet.Cells[lineNum, 9].GetStyle();
                        style.Custom = this.jcZaokrouhleniStyle;
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;
                        worksheet.Cells[lineNum, 9].SetStyle(style);
                        worksheet.Cells[lineNum, 11].SetStyle(style);

                        style = worksheet.Cells[lineNum, 10].GetStyle();
                        style.Custom = this.celkCenaZaokrouhleniStyle;
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;
                        worksheet.Cells[lineNum, 10].SetStyle(style);
                        worksheet.Cells[lineNum, 12].SetStyle(style);

                        worksheet.Cells[lineNum, 4].PutValue(rowRZExport["nazev"].ToString().Trim());

                        style = worksheet.Cells[lineNum, 4].GetStyle();
                        style.Font.IsBold = true;
                        style.IsTextWrapped = true;
                        worksheet.Cells[lineNum, 4].SetStyle(style);

                        worksheet.AutoFitRow(lineNum);

                        lineNum++;
                    }
        #endregion
        #region List polozek
                    else if (rowRZExport["typ_radku"].ToString().Trim() == "P")
                    {
                        // Appends this item to the totals of the current SD row. Before any SD
                        // row, offset is 0 and the sums go to Excel row 1.
                        worksheet.Cells[offset, 11].Formula += "+L" + (lineNum + 1);
                        // For example, with offset 8 (Excel row 9) and this item at 0-based row 9,
                        // M9 becomes "=0+M10" after the first item.
                        worksheet.Cells[offset, 12].Formula += "+M" + (lineNum + 1);

                        // Column A gets "P". The COUNTIFS in T7 counts only rows marked "P".
                        worksheet.Cells[lineNum, 0].PutValue(rowRZExport["typ_radku"].ToString().Trim());

                        // B holds the ordinal number, right and top aligned.
                        worksheet.Cells[lineNum, 1].PutValue(rowRZExport["por_cislo"].ToString().Trim());
                        style = worksheet.Cells[lineNum, 1].GetStyle();
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;
                        worksheet.Cells[lineNum, 1].SetStyle(style);

                        worksheet.Cells[lineNum, 2].PutValue(rowRZExport["polozka"].ToString().Trim());
                        style = worksheet.Cells[lineNum, 2].GetStyle();
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;
                        worksheet.Cells[lineNum, 2].SetStyle(style);

                        // D holds the item variant, E the name and F the unit.
                        worksheet.Cells[lineNum, 3].PutValue(rowRZExport["var_polozky"].ToString().Trim());
                        worksheet.Cells[lineNum, 4].PutValue(rowRZExport["nazev"].ToString().Trim());


                        worksheet.Cells[lineNum, 5].PutValue(rowRZExport["mj"].ToString().Trim());

                        style = worksheet.Cells[lineNum, 3].GetStyle();
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;
                        worksheet.Cells[lineNum, 3].SetStyle(style);

                        style = worksheet.Cells[lineNum, 4].GetStyle();
                        style.IsTextWrapped = true;
                        worksheet.Cells[lineNum, 4].SetStyle(style);

                        style = worksheet.Cells[lineNum, 5].GetStyle();
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;
                        worksheet.Cells[lineNum, 5].SetStyle(style);

                        // The (decimal) casts require mnozstvi and jhm1 to be non-null decimals.
                        // Otherwise the cast throws and the export fails.
                        worksheet.Cells[lineNum, 6].Value = (decimal)rowRZExport["mnozstvi"];
                        style = worksheet.Cells[lineNum, 6].GetStyle();
                        style.Custom = this.mnozstviZaokrouhleniStyle;
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;
                        worksheet.Cells[lineNum, 6].SetStyle(style);


                        worksheet.Cells[lineNum, 7].Value = (decimal)rowRZExport["jhm1"];
                        style = worksheet.Cells[lineNum, 7].GetStyle();
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;
                        worksheet.Cells[lineNum, 7].SetStyle(style);

                        // Total weight is quantity times unit weight, rounded to 6 places. For
                        // example, 2.5 × 0.12 gives 0.3.
                        worksheet.Cells[lineNum, 8].Formula = "=ROUND(" + worksheet.Cells[lineNum, 6].Name + "*" + worksheet.Cells[lineNum, 7].Name + ",6)";
                        style = worksheet.Cells[lineNum, 8].GetStyle();
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;
                        worksheet.Cells[lineNum, 8].SetStyle(style);

                        // N shows the price system. DBNull or blank text falls back to a resource
                        // text.
                        if ((rowRZExport["cenova_soustava"] != DBNull.Value) && (rowRZExport["cenova_soustava"].ToString().Trim() != ""))
                            worksheet.Cells[lineNum, 13].PutValue(rowRZExport["cenova_soustava"].ToString().Trim());
                        else
                            worksheet.Cells[lineNum, 13].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuBezVazbyNaDZ"));

                        style = worksheet.Cells[lineNum, 13].GetStyle();
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;
                        worksheet.Cells[lineNum, 13].SetStyle(style);

                        // The item unit price starts at 0 in an unlocked, blue cell. It is the
                        // input the user fills in the protected sheet.
                        worksheet.Cells[lineNum, 11].Value = 0;

                        // Unlocked so that it stays editable in the protected sheet. The light
                        // blue fill marks it as an input.
                        style = worksheet.Cells[lineNum, 11].GetStyle();
                        style.IsLocked = false;
                        style.Custom = this.jcZaokrouhleniStyle;
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;
                        style.ForegroundColor = Color.LightBlue;
                        style.Pattern = Aspose.Cells.BackgroundType.Solid;
                        worksheet.Cells[lineNum, 11].SetStyle(style);

                        // The total is the rounded unit price times the rounded quantity, rounded
                        // again. With 2/3/2 decimals: unit 12.345 becomes 12.35, quantity 1.2345
                        // becomes 1.235 (away from zero at .5), and 15.25225 becomes 15.25.
                        worksheet.Cells[lineNum, 12].Formula = "=ROUND(ROUND(" + worksheet.Cells[lineNum, 11].Name + "," + this.jcZaokrouhleni + ")*ROUND(" + worksheet.Cells[lineNum, 6].Name + "," + this.mnozstviZaokrouhleni + ")," + celkCenaZaoukrouhleni + ")";

                        // M is a locked formula cell with the total format, so the user cannot
                        // overwrite the computed total.
                        style = worksheet.Cells[lineNum, 12].GetStyle();
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;
                        style.Custom = this.celkCenaZaokrouhleniStyle;
                        worksheet.Cells[lineNum, 12].SetStyle(style);


                        // VAT is computed in hidden column O from the item total and rate 1, 2 or
                        // 3, chosen by typ_sazby. DBNull counts as 0, and any other value leaves O
                        // empty.
                        if (rowRZExport["typ_sazby"] == DBNull.Value || rowRZExport["typ_sazby"].ToString().Trim() == "0")
                        {
                            // The decimal is written with a dot because formula text needs "." as
                            // the decimal separator whatever the current culture.
                            worksheet.Cells[lineNum, 14].Formula = "=(" + worksheet.Cells[lineNum, 12].Name + "*" + ((decimal)dtSazby.Rows[0]["sazba1"]).ToString().Replace(",", ".") + ")/100";
                            // typ_sazby is remembered for the PN row that may follow this item.
                            typ_sazby = 0;
                        }
                        else if (rowRZExport["typ_sazby"].ToString().Trim() == "1")
                        {
                            // Rate type 1 uses sazba2 and type 2 uses sazba3. For example, M20 =
                            // 1000 with a rate of 21 gives O20 "=(M20*21)/100", which is 210.
                            worksheet.Cells[lineNum, 14].Formula = "=(" + worksheet.Cells[lineNum, 12].Name + "*" + ((decimal)dtSazby.Rows[0]["sazba2"]).ToString().Replace(",", ".") + ")/100";
                            typ_sazby = 1;
                        }
                        else if (rowRZExport["typ_sazby"].ToString().Trim() == "2")
                        {
                            worksheet.Cells[lineNum, 14].Formula = "=(" + worksheet.Cells[lineNum, 12].Name + "*" + ((decimal)dtSazby.Rows[0]["sazba3"]).ToString().Replace(",", ".") + ")/100";
                            typ_sazby = 2;
                        }

                        // P stores the rate type as text, with "0" when it is DBNull.
                        worksheet.Cells[lineNum, 15].PutValue((rowRZExport["typ_sazby"] != DBNull.Value) ? rowRZExport["typ_sazby"].ToString().Trim() : "0");

                        // T7 is rewritten on every item and counts P rows whose unit price is 0 or
                        // empty, plus the PN flags in column Q. The range always ends at the
                        // current row. Example: at Excel row 20 the range is L8:L20.
                        worksheet.Cells["T7"].Formula = "=COUNTIFS(L8:L" + (lineNum + 1) + ",\"=0\",A8:A" + (lineNum + 1) + ",\"P\") "
                                                            + "+ COUNTIFS(L8:L" + (lineNum + 1) + ",\"\",A8:A" + (lineNum + 1) + ",\"P\") + SUM(Q8:Q" + (lineNum + 1) + ")";

                        // Refits the item row once all its cells are written.
                        worksheet.AutoFitRow(lineNum);

                        // Each P writes four rows: the item, then the PP description, the VV row
                        // and the TS row. lineNum moves to the description row here.
                        lineNum++;

                        // Description row. Its row type "PP" in column A keeps it out of the P
                        // counts.
                        worksheet.Cells[lineNum, 0].PutValue("PP");

                        // Type markers are aligned to the top. Only the P rows are counted by T7.
                        style = worksheet.Cells[lineNum, 0].GetStyle();

                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;
                        worksheet.Cells[lineNum, 0].SetStyle(style);


                        // E of the description row wraps and is left aligned.
                        style = worksheet.Cells[lineNum, 4].GetStyle();
                        style.IsTextWrapped = true;
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        worksheet.Cells[lineNum, 4].SetStyle(style);

                        // Height is (newline count + 1) times the current row height, capped at
                        // 546 px. For example, 3 newlines at 17 px gives 68. AutoFitRow then
                        // refits the row after the text is placed.
                        int pocetRadku = ZjistiPocetRadku(rowRZExport["popis"].ToString().Trim()); ;
                        if (pocetRadku > 0)
                        {
                            if ((pocetRadku + 1) * worksheet.Cells.GetRowHeightPixel(lineNum) < 546)
                                worksheet.Cells.SetRowHeightPixel(lineNum, (pocetRadku + 1) * worksheet.Cells.GetRowHeightPixel(lineNum));
                            else
                                worksheet.Cells.SetRowHeightPixel(lineNum, 546);
                        }
                        // The text goes into E after the height has been set, and AutoFitRow then
                        // fits the row to it.
                        worksheet.Cells[lineNum, 4].PutValue(rowRZExport["popis"].ToString().Trim());
                        worksheet.AutoFitRow(lineNum);

                        // Next comes the VV row, which is shown in italics.
                        lineNum++;

                        // The "VV" marker identifies this row in the hidden type column.
                        worksheet.Cells[lineNum, 0].PutValue("VV");

                        style = worksheet.Cells[lineNum, 0].GetStyle();
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;
                        worksheet.Cells[lineNum, 0].SetStyle(style);

                        style = worksheet.Cells[lineNum, 4].GetStyle();
                        style.IsTextWrapped = true;
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        style.Font.IsItalic = true;
                        worksheet.Cells[lineNum, 4].SetStyle(style);
                        ///
                        ///   VV
                        ///

                        pocetRadku = ZjistiPocetRadku(rowRZExport["vv"].ToString().Trim());
                        if (pocetRadku > 0)
                        {
                            if ((pocetRadku + 1) * worksheet.Cells.GetRowHeightPixel(lineNum) < 546)
                                worksheet.Cells.SetRowHeightPixel(lineNum, (pocetRadku + 1) * worksheet.Cells.GetRowHeightPixel(lineNum));
                            else
                                worksheet.Cells.SetRowHeightPixel(lineNum, 546);
                        }
                        // Same height rule as the description row, applied to the vv text, then
                        // fitted.
                        worksheet.Cells[lineNum, 4].PutValue(rowRZExport["vv"].ToString().Trim());
                        worksheet.AutoFitRow(lineNum);

                        // Next comes the TS row, which holds the specifikace text.
                        lineNum++;

                        style = worksheet.Cells[lineNum, 4].GetStyle();
                        style.IsTextWrapped = true;
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        worksheet.Cells[lineNum, 4].SetStyle(style);

                        ///
                        ///   Specifikace
                        ///
                        pocetRadku = ZjistiPocetRadku(rowRZExport["specifikace"].ToString().Trim());
                        if (pocetRadku > 0)
                        {
                            if ((pocetRadku + 1) * worksheet.Cells.GetRowHeightPixel(lineNum) < 546)
                                worksheet.Cells.SetRowHeightPixel(lineNum, (pocetRadku + 1) * worksheet.Cells.GetRowHeightPixel(lineNum));
                            else
                                worksheet.Cells.SetRowHeightPixel(lineNum, 546);
                        }

                        // Marked "TS" in column A and filled from specifikace.
                        worksheet.Cells[lineNum, 0].PutValue("TS");
                        worksheet.Cells[lineNum, 4].PutValue(rowRZExport["specifikace"].ToString().Trim());
                        worksheet.AutoFitRow(lineNum);

                        // lineNum is now four rows past the P row. The PN branch relies on this
                        // through lineNum - 4.
                        lineNum++;
                    }
        #endregion
        #region List práci a náklady
                    else if (rowRZExport["typ_radku"].ToString().Trim() == "PN")
                    {
                        // A PN row belongs to the P written four rows earlier (P, PP, VV, TS). Its
                        // 0-based row is lineNum - 4, and its Excel row is lineNum - 3.
                        worksheet.Cells[offset, 9].Formula += "+J" + (lineNum - 3);
                        // For example, a P at 0-based row 19 (Excel row 20) leaves lineNum at 23,
                        // so lineNum - 3 = 20 and the SD row gets "+J20" and "+K20".
                        worksheet.Cells[offset, 10].Formula += "+K" + (lineNum - 3);

                        // The supply unit price of that P row becomes the second editable input.
                        worksheet.Cells[lineNum - 4, 9].Value = 0;

                        // Unlocked and light blue like the item unit price, so the user can type
                        // the supply price.
                        style = worksheet.Cells[lineNum - 4, 9].GetStyle();
                        style.IsLocked = false;
                        style.Custom = this.jcZaokrouhleniStyle;
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        style.ForegroundColor = Color.LightBlue;
                        style.Pattern = Aspose.Cells.BackgroundType.Solid;
                        worksheet.Cells[lineNum - 4, 9].SetStyle(style);

                        // Same rounding as the item total, applied to the supply unit price, with
                        // quantity from the same P row.
                        worksheet.Cells[lineNum - 4, 10].Formula = "=ROUND(ROUND(" + worksheet.Cells[lineNum - 4, 9].Name + "," + this.jcZaokrouhleni + ")*ROUND(" + worksheet.Cells[lineNum - 4, 6].Name + "," + this.mnozstviZaokrouhleni + ")," + this.celkCenaZaoukrouhleni + ")";

                        // Column Q flags an unpriced supply. T7 adds these flags to the unpriced
                        // item count.
                        worksheet.Cells[lineNum - 4, 16].Formula = "=IF(" + worksheet.Cells[lineNum - 4, 9].Name + "=0,1,0)";


                        // K of the P row shows the supply total with the total format.
                        style = worksheet.Cells[lineNum - 4, 10].GetStyle();
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        style.Custom = this.celkCenaZaokrouhleniStyle;
                        worksheet.Cells[lineNum - 4, 10].SetStyle(style);

                        // Supply VAT is appended to the item's VAT formula with the rate type
                        // remembered from that P row.
                        if (typ_sazby == 0)
                        {
                            // The rate follows the P branch: type 0 uses sazba1. For example, O20
                            // "=(M20*21)/100" becomes "=(M20*21)/100+(K20*21)/100".
                            worksheet.Cells[lineNum - 4, 14].Formula += "+(" + worksheet.Cells[lineNum - 4, 10].Name + "*" + ((decimal)dtSazby.Rows[0]["sazba1"]).ToString().Replace(",", ".") + ")/100";
                        }
                        else if (typ_sazby == 1)
                        {
                            worksheet.Cells[lineNum - 4, 14].Formula += "+(" + worksheet.Cells[lineNum - 4, 10].Name + "*" + ((decimal)dtSazby.Rows[0]["sazba2"]).ToString().Replace(",", ".") + ")/100";
                        }
                        else if (typ_sazby == 2)
                        {
                            worksheet.Cells[lineNum - 4, 14].Formula += "+(" + worksheet.Cells[lineNum - 4, 10].Name + "*" + ((decimal)dtSazby.Rows[0]["sazba3"]).ToString().Replace(",", ".") + ")/100";
                        }
                    }
                }
        #endregion
        #endregion
        #region Aktualizace objektů
                // Completes the last sheet, which no following O1 row triggered. Here M3 links to
                // the summary row of the current O.
                if (list != null && list.Count != 0)
                {
                    // After the loop, szList is the last sheet added, the one that no later O1
                    // completed.
                    Aspose.Cells.Worksheet worksheet2 = excel.Worksheets[szList];

                    int maxLevel = 0;

                    int valInt = 0;
                    int valIntNext = 0;

                    foreach (object value in list)
                    {
                        if (value.ToString().Trim() == "O" || value.ToString().Trim() == "SD")
                        {

                        }
                        else
                        {
                            int.TryParse(value.ToString(), out valInt);

                            if (valInt > maxLevel)
                            {
                                maxLevel = valInt;
                            }
                        }
                    }

                    string formulaO0 = "=0";
                    string formulaO1 = "=0";
                    string formulaSD0 = "=0";
                    string formulaSD1 = "=0";

                    if (maxLevel == 0)
                    {
                        formulaO1 = "=0";

                        formulaSD1 = "=0";

                        foreach (object value in listLine)
                        {
                            if (value.ToString() != "1")
                            {
                                formulaO1 += "+K" + value.ToString().Trim();

                                formulaSD1 += "+M" + value.ToString().Trim();
                            }
                        }

                        worksheet2.Cells["M3"].Formula = "='" + StringResource.GetString("strSELDAROTvorbaPodkladuRekapitulace") + "'!C" + (lineNumRLRekap + 1);

                        style = worksheet2.Cells["M3"].GetStyle();
                        style.Custom = this.celkCenaZaokrouhleniStyle;
                        worksheet2.Cells["M3"].SetStyle(style);
                    }
                    else
                    {
                        for (int poradilist = 0; poradilist < list.Count; poradilist++)
                        {
                            if (list[poradilist].ToString().Trim() == "O")
                            {
                                formulaO1 = "=0";

                                formulaSD1 = "=0";

                                for (int a = 1; a < list.Count; a++)
                                {
                                    if (list[a].ToString().Trim() == "1")
                                    {
                                        formulaO1 += "+K" + listLine[a].ToString();

                                        formulaSD1 += "+M" + listLine[a].ToString();
                                    }
                                }

                                worksheet2.Cells["M3"].Formula = "='" + StringResource.GetString("strSELDAROTvorbaPodkladuRekapitulace") + "'!C" + (lineNumRLRekap + 1);

                                style = worksheet2.Cells["M3"].GetStyle();
                                style.Custom = this.celkCenaZaokrouhleniStyle;
                                worksheet2.Cells["M3"].SetStyle(style);
                            }
                            else if ((list[poradilist].ToString().Trim() != "SD") && (list.Count != (poradilist + 1)))
                            {
                                // Same SD-run and one-level-deeper sums as inside the loop,
                                // applied to the last sheet.
                                if (list[poradilist + 1].ToString().Trim() == "SD")
                                {
                                    formulaO0 = "=0";
                                    formulaO1 = "=0";
                                    formulaSD0 = "=0";
                                    formulaSD1 = "=0";


                                    int indexSD = poradilist + 1;

                                    while (indexSD < list.Count)
                                    {
                                        if (list[indexSD].ToString().Trim() != "SD")
                                        {
                                            break;
                                        }

                                        formulaO0 += "+J" + listLine[indexSD].ToString().Trim();

                                        formulaO1 += "+K" + listLine[indexSD].ToString().Trim();

                                        formulaSD0 += "+L" + listLine[indexSD].ToString().Trim();

                                        formulaSD1 += "+M" + listLine[indexSD].ToString().Trim();

                                        indexSD++;
                                    }

                                    worksheet2.Cells["J" + listLine[poradilist].ToString().Trim()].Formula = formulaO0;
                                    worksheet2.Cells["K" + listLine[poradilist].ToString().Trim()].Formula = formulaO1;
                                    worksheet2.Cells["L" + listLine[poradilist].ToString().Trim()].Formula = formulaSD0;
                                    worksheet2.Cells["M" + listLine[poradilist].ToString().Trim()].Formula = formulaSD1;
                                }
                                else
                                {
                                    formulaO0 = "=0";
                                    formulaO1 = "=0";
                                    formulaSD0 = "=0";
                                    formulaSD1 = "=0";

                                    int indexSD = poradilist + 1;

                                    while (indexSD < list.Count)
                                    {
                                        int.TryParse(list[poradilist].ToString().Trim(), out valInt);

                                        int.TryParse(list[indexSD].ToString().Trim(), out valIntNext);

                                        if (valIntNext == valInt + 1)
                                        {
                                            formulaO0 += "+J" + listLine[indexSD].ToString().Trim();

                                            formulaO1 += "+K" + listLine[indexSD].ToString().Trim();

                                            formulaSD0 += "+L" + listLine[indexSD].ToString().Trim();

                                            formulaSD1 += "+M" + listLine[indexSD].ToString().Trim();
                                        }
                                        else if (valIntNext <= valInt)
                                        {
                                            break;
                                        }

                                        indexSD++;
                                    }

                                    worksheet2.Cells["J" + listLine[poradilist].ToString().Trim()].Formula = formulaO0;
                                    worksheet2.Cells["K" + listLine[poradilist].ToString().Trim()].Formula = formulaO1;
                                    worksheet2.Cells["L" + listLine[poradilist].ToString().Trim()].Formula = formulaSD0;
                                    worksheet2.Cells["M" + listLine[poradilist].ToString().Trim()].Formula = formulaSD1;
                                }
                            }
                        }
                    }
                }
        #endregion
                // Turns on automatic recalculation so that Excel computes all the generated
                // formulas when the workbook opens.
                excel.Settings.CalcMode = CalcModeType.Automatic;
                // Save is the last step, so an exception anywhere above means nothing is written.
                excel.Save(this.nazevSouboru);
            }
            catch (Exception)
            {
                // Every exception, including one from Save, is reduced to this flag. The exception
                // itself is not kept.
                this.error = true;
            }
        }


        /// <summary>
        /// Vytvoření excelu
        /// </summary>
        private void VytvorExcelMIDELOR()
        {
            // Same guard as in VytvorExcel: with no chosen file, nothing is done and no flag is
            // set.
            if (this.nazevSouboru == "")
            {
                return;
            }

            try
            {
                // The licence is applied before the Workbook is created.
                Nastav_licenci_ASPOSE();

                Nastav_logo_ASPE(nazevLogo);
                Nastav_logo_MIDELOR(nazevLogoMIDELOR);

                // The same server query as VytvorExcel, ordered by rbPorCislo. Unlike VytvorExcel,
                // no O and O1 structure check runs and no destination data is read, because here
                // each O row opens its own sheet.
                DataSet dsRozpoctProExport = varianta.ExportDoExceluSELDARO(rbPorCislo.Checked);

                DataTable dtSazby = this.varianta.VratSazbyZakazka();

                #region Definice proměnných
                Aspose.Cells.Style style = null;
                string objekt = "";
                string objektNazev = "";
                // Overwritten to 7 whenever a sheet opens. This value only matters if a data row
                // arrives before any O row.
                int lineNum = 8;
                // 0-based row of the latest SD row. P and PN rows append their cells to its
                // formulas.
                int offset = 0;

                // Next free summary row, starting at 0-based row 9 (Excel row 10) under the header
                // on row 9.
                int lineNumRPRekap = 9;

                // Rate type of the last P row, reused by a PN row that follows it.
                int typ_sazby = 0;

                // Level markers and their 1-based rows for the current sheet. Index 0 is the "O"
                // placeholder.
                ArrayList list = new ArrayList();
                ArrayList listLine = new ArrayList();
                #endregion

                #region Rekapitulace
                // Sheet 0 is the summary, and each O row adds one sheet.
                Workbook excel = new Workbook();

                Worksheet worksheet = null;
                int szList = 0;
                Worksheet worksheetRekapitulace = excel.Worksheets[0];

                worksheetRekapitulace.PageSetup.Orientation = Aspose.Cells.PageOrientationType.Landscape;

                // A shorter first row than in the other layout.
                worksheetRekapitulace.Cells.Rows[0].Height = 37;
                worksheetRekapitulace.Cells.Merge(0, 0, 3, 1);

                // Picture 0, the small logo, anchored at E4 and placed by pixel offsets.
                worksheetRekapitulace.Pictures.Add(3, 4, logoASPE);
                worksheetRekapitulace.Pictures[0].Height = 11;
                worksheetRekapitulace.Pictures[0].Width = 8;
                worksheetRekapitulace.Pictures[0].Y = 86;
                worksheetRekapitulace.Pictures[0].X = 270;

                // The label is padded with spaces so that it sits to the right of the small logo
                // in E4.
                worksheetRekapitulace.Cells[3, 4].PutValue("             Aspe");
                Style templates = worksheetRekapitulace.Cells[3, 4].GetStyle();
                templates.Font.IsBold = true;
                worksheetRekapitulace.Cells[3, 4].SetStyle(templates);

                // Picture 1, the large logo, anchored at A1 over the merged A1:A3.
                worksheetRekapitulace.Pictures.Add(0, 0, logoMIDELOR);
                worksheetRekapitulace.Pictures[1].Height = 80;
                worksheetRekapitulace.Pictures[1].Width = 62;

                style = worksheetRekapitulace.Cells[0, 1].GetStyle();
                style.ForegroundColor = Color.White;
                style.Pattern = Aspose.Cells.BackgroundType.Solid;

                // White fill on B1:E3. This layout's summary has five columns, A to E.
                for (int x = 0; x < 3; x++)
                {
                    for (int y = 1; y < 5; y++)
                    {
                        worksheetRekapitulace.Cells[x, y].SetStyle(style);
                    }
                }

                // Named from the same resource key that the sheets' totals reference.
                worksheetRekapitulace.Name = StringResource.GetString("strSELDAROTvorbaPodkladuRekapitulace");
                #endregion

                #region Foreach generování listů
                // Dispatches on typ_radku as VytvorExcel does, except that O opens the sheet and
                // O1 has no branch of its own, so an O1 row is handled as a level row.
                foreach (DataRow rowRZExport in dsRozpoctProExport.Tables[0].Rows)
                {
                    // Every row other than S rewrites the whole summary header and re-protects the
                    // sheet. The result is the same each time.
                    if (rowRZExport["typ_radku"].ToString().Trim() == "S")
                    {
                        // The S row only stores its code and name. The header is written by the
                        // first row after it.
                        objekt = rowRZExport["polozka"].ToString().Trim();
                        objektNazev = rowRZExport["nazev"].ToString().Trim();
                    }
                    else
                    {
                        #region nahled rekapitulace

                        // B1 gets the title in large bold text, without a white font because the
                        // header fill is white.
                        worksheetRekapitulace.Cells["B1"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuSoupisObjektu"));
                        style = worksheetRekapitulace.Cells["B1"].GetStyle();
                        style.Font.IsBold = true;
                        style.Font.Size = 16;
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        worksheetRekapitulace.Cells["B1"].SetStyle(style);
                        // Merges B1:B3 into one title block.
                        worksheetRekapitulace.Cells.Merge(0, 1, 3, 1);
                        worksheetRekapitulace.Cells.Rows[1].Height = 20;

                        // A4 and B4 show the S row's code and name in bold 16-point text.
                        worksheetRekapitulace.Cells["A4"].PutValue(objekt);
                        worksheetRekapitulace.Cells["B4"].PutValue(objektNazev);

                        // The same style object is set on B4 first, then right alignment is added
                        // before it is set on A4.
                        style = worksheetRekapitulace.Cells["B4"].GetStyle();
                        style.Font.IsBold = true;
                        style.Font.Size = 16;
                        worksheetRekapitulace.Cells["B4"].SetStyle(style);
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                        worksheetRekapitulace.Cells["A4"].SetStyle(style);
                        worksheetRekapitulace.Cells.Rows[3].Height = 20;

                        // The variant's znacka and name on row 5. A DBNull name becomes an empty
                        // string.
                        object vstup = this.varianta.VratVlastnost("nazev");
                        worksheetRekapitulace.Cells["A5"].PutValue(this.varianta.VratVlastnost("znacka").ToString().Trim());
                        worksheetRekapitulace.Cells["B5"].PutValue((vstup != DBNull.Value) ? vstup.ToString().Trim() : "");

                        style = worksheetRekapitulace.Cells["A5"].GetStyle();
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                        worksheetRekapitulace.Cells["A5"].SetStyle(style);

                        // Labels for the grand totals in C6 and C7.
                        worksheetRekapitulace.Cells["B6"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuOdbytovaCena"));
                        worksheetRekapitulace.Cells["B7"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuOCDPH"));

                        style = worksheetRekapitulace.Cells["B6"].GetStyle();
                        style.Font.IsBold = true;
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;

                        worksheetRekapitulace.Cells["B6"].SetStyle(style);
                        worksheetRekapitulace.Cells["B7"].SetStyle(style);

                        // Header row 9 has five columns, because this layout has no unpriced-item
                        // column.
                        worksheetRekapitulace.Cells["A9"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuObjekt"));
                        worksheetRekapitulace.Cells["B9"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuPopis"));
                        worksheetRekapitulace.Cells["C9"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuOC"));
                        worksheetRekapitulace.Cells["D9"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuDPH"));
                        worksheetRekapitulace.Cells["E9"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuOCDPH2"));

                        style = worksheetRekapitulace.Cells["A9"].GetStyle();
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        style.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                        style.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                        style.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                        style.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                        style.ForegroundColor = System.Drawing.Color.LightGray;
                        style.Pattern = Aspose.Cells.BackgroundType.Solid;

                        worksheetRekapitulace.Cells["A9"].SetStyle(style);
                        worksheetRekapitulace.Cells["B9"].SetStyle(style);
                        worksheetRekapitulace.Cells["C9"].SetStyle(style);
                        worksheetRekapitulace.Cells["D9"].SetStyle(style);
                        worksheetRekapitulace.Cells["E9"].SetStyle(style);

                        worksheetRekapitulace.Cells.Columns[0].Width = 25;
                        worksheetRekapitulace.Cells.Columns[1].Width = 66;
                        worksheetRekapitulace.Cells.Columns[2].Width = 20;
                        worksheetRekapitulace.Cells.Columns[3].Width = 20;
                        worksheetRekapitulace.Cells.Columns[4].Width = 20;

                        // C6 and C7 take the total format.
                        style = worksheetRekapitulace.Cells["C6"].GetStyle();
                        style.Custom = this.celkCenaZaokrouhleniStyle;
                        worksheetRekapitulace.Cells["C6"].SetStyle(style);

                        style = worksheetRekapitulace.Cells["C7"].GetStyle();
                        style.Custom = this.celkCenaZaokrouhleniStyle;
                        worksheetRekapitulace.Cells["C7"].SetStyle(style);

                        // Protection is applied again for every row after S. Only cells given
                        // IsLocked = false elsewhere stay editable.
                        worksheetRekapitulace.Protect(ProtectionType.All, "SHEET_PASSWORD", null);

                        #endregion

                        // Each O row opens a sheet. The O row itself is not written as a data row,
                        // so list keeps only the "O" placeholder at index 0.
                        if (rowRZExport["typ_radku"].ToString().Trim() == "O")
                        {
                            // Rows on the new sheet start at 0-based row 7 (Excel row 8).
                            lineNum = 7;
                            // Index of the new sheet. When the next O arrives, the completion step
                            // reads this sheet as szList - 1.
                            szList = excel.Worksheets.Add();

                            worksheet = excel.Worksheets[szList];

                            worksheet.PageSetup.Orientation = Aspose.Cells.PageOrientationType.Landscape;

                            // The sheet is protected first, and its content is still written below
                            // through the API.
                            worksheet.Protect(Aspose.Cells.ProtectionType.All, "SHEET_PASSWORD", null);

                            // The same character replacement as in VytvorExcel. The summary
                            // formula below repeats it so that the sheet reference matches the
                            // name.
                            worksheet.Name = rowRZExport["polozka"].ToString().Trim().Replace(":", "_").Replace(@"\", "_").Replace("/", "_").Replace("?", "_").Replace("*", "_").Replace("[", "_").Replace("]", "_");

#region Záhlaví

                            // Picture 0 at N3, the small logo.
                            worksheet.Pictures.Add(2, 13, logoASPE);
                            worksheet.Pictures[0].Height = 14;
                            worksheet.Pictures[0].Width = 10;
                            worksheet.Pictures[0].Y = 36;
                            worksheet.Pictures[0].X = 845;

                            // Padded label beside the small logo.
                            worksheet.Cells[2, 13].PutValue("           Aspe");
                            templates = worksheet.Cells[2, 13].GetStyle();
                            templates.Font.IsBold = true;
                            worksheet.Cells[2, 13].SetStyle(templates);

                            // Picture 1 at C1 over the merged C1:C2.
                            worksheet.Pictures.Add(0, 2, logoMIDELOR);
                            worksheet.Pictures[1].Height = 35;
                            worksheet.Pictures[1].Width = 63;

                            // Row heights for the header. Rows 3 and 4 are kept low here.
                            worksheet.Cells.Rows[0].Height = 25;
                            worksheet.Cells.Rows[2].Height = 15;
                            worksheet.Cells.Rows[3].Height = 15;
                            // Only A, O and P are hidden. J and K stay visible here and hold the
                            // supply prices.
                            worksheet.Cells.Columns[0].Width = 0;
                            worksheet.Cells.Columns[14].Width = 0;
                            worksheet.Cells.Columns[15].Width = 0;

                            // C1:C2 holds the logo and E1:E2 the title.
                            worksheet.Cells.Merge(0, 2, 2, 1);
                            worksheet.Cells.Merge(0, 4, 2, 1);
#endregion

            #region náhled rekapitulace
                            // A new summary line for this object: its code, its name and formulas
                            // that read its sheet.
                            worksheetRekapitulace.Cells[lineNumRPRekap, 0].PutValue(rowRZExport["polozka"].ToString().Trim());
                            worksheetRekapitulace.Cells[lineNumRPRekap, 1].PutValue(rowRZExport["nazev"].ToString().Trim());
                            // The net price is the sheet's M3. Its subtotal formula is written
                            // only when the next sheet opens or after the loop.
                            worksheetRekapitulace.Cells[lineNumRPRekap, 2].Formula = "='" + rowRZExport["polozka"].ToString().Trim().Replace(":", "_").Replace(@"\", "_").Replace("/", "_").Replace("?", "_").Replace("*", "_").Replace("[", "_").Replace("]", "_") + "'!M3";
                            // VAT starts at "=0". Each P row appends the VAT cell from its sheet's
                            // column O.
                            worksheetRekapitulace.Cells[lineNumRPRekap, 3].Formula = "=0";
                            // E is C plus D. For example, C = 1000 and D collecting 210 from the
                            // items' VAT cells gives E = 1210.
                            worksheetRekapitulace.Cells[lineNumRPRekap, 4].Formula = "=" + worksheetRekapitulace.Cells[lineNumRPRekap, 2].Name + "+" + worksheetRekapitulace.Cells[lineNumRPRekap, 3].Name;

                            // Bordered text cells for A and B.
                            style = worksheetRekapitulace.Cells[lineNumRPRekap, 0].GetStyle();
                            style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
                            style.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                            style.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                            style.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                            style.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                            worksheetRekapitulace.Cells[lineNumRPRekap, 0].SetStyle(style);

                            worksheetRekapitulace.Cells[lineNumRPRekap, 1].SetStyle(style);

                            // Bordered numeric cells C to E with the total format.
                            style = worksheetRekapitulace.Cells[lineNumRPRekap, 2].GetStyle();
                            style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                            style.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                            style.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                            style.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                            style.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                            style.Custom = this.celkCenaZaokrouhleniStyle;

                            worksheetRekapitulace.Cells[lineNumRPRekap, 2].SetStyle(style);
                            worksheetRekapitulace.Cells[lineNumRPRekap, 3].SetStyle(style);
                            worksheetRekapitulace.Cells[lineNumRPRekap, 4].SetStyle(style);

                            // Both totals are rewritten as SUMs over all summary rows so far. For
                            // example, after 3 objects C6 is "=SUM(C10:C12)".
                            worksheetRekapitulace.Cells["C6"].Formula = "=SUM(C10:C" + (lineNumRPRekap + 1) + ")";
                            worksheetRekapitulace.Cells["C7"].Formula = "=SUM(E10:E" + (lineNumRPRekap + 1) + ")";

                            // Next free summary row. The P rows on this sheet append to row
                            // lineNumRPRekap - 1.
                            lineNumRPRekap++;
        #endregion

                            // L3 shows this O row's own code. M3 gets the sheet total when the
                            // sheet is completed.
                            worksheet.Cells["L3"].PutValue(rowRZExport["polozka"].ToString().Trim());

                            // A new O means the previous sheet is complete, so its subtotal and M3
                            // formulas are written now. On the first O the list is still empty and
                            // nothing happens.
                            if (list != null && list.Count != 0)
                            {
                                // The previous sheet, one index below the one just added.
                                Worksheet worksheet2 = excel.Worksheets[szList - 1];

                                int maxLevel = 0;

                                int valInt = 0;
                                int valIntNext = 0;

                                foreach (object value in list)
                                {
                                    if (value.ToString().Trim() == "O" || value.ToString().Trim() == "SD")
                                    {

                                    }
                                    else
                                    {
                                        int.TryParse(value.ToString(), out valInt);

                                        if (valInt > maxLevel)
                                        {
                                            maxLevel = valInt;
                                        }
                                    }
                                }

                                string formulaO0 = "=0";
                                string formulaO1 = "=0";
                                string formulaSD0 = "=0";
                                string formulaSD1 = "=0";

                                // maxLevel 0 means the sheet had SD rows but no numbered level
                                // rows. Each SD row keeps its own sums, and M3 adds K and M of
                                // every stored row except the placeholder.
                                if (maxLevel == 0)
                                {
                                    formulaO1 = "=0";

                                    formulaSD1 = "=0";

                                    foreach (object value in listLine)
                                    {
                                        if (value.ToString() != "1")
                                        {
                                            formulaO1 += "+K" + value.ToString().Trim();

                                            formulaSD1 += "+M" + value.ToString().Trim();
                                        }
                                    }

                                    // M3 is the sum of all level supply totals and item totals.
                                    // Substring(2) drops the leading "=0", so "=0+K9" and "=0+M9"
                                    // give "=0+K9+M9".
                                    worksheet2.Cells["M3"].Formula = formulaO1 + formulaSD1.Substring(2, formulaSD1.Length - 2);

                                    style = worksheet2.Cells["M3"].GetStyle();
                                    style.Custom = this.celkCenaZaokrouhleniStyle;
                                    worksheet2.Cells["M3"].SetStyle(style);
                                }
                                else
                                {
                                    for (int poradilist = 0; poradilist < list.Count; poradilist++)
                                    {
                                        // With levels present, M3 sums K and M of the level-1 rows
                                        // only. For example, list O, 1, SD, 1, SD with rows 1, 8,
                                        // 9, 20, 21 gives "=0+K8+K20+M8+M20".
                                        if (list[poradilist].ToString().Trim() == "O")
                                        {
                                            formulaO1 = "=0";

                                            formulaSD1 = "=0";

                                            for (int a = 1; a < list.Count; a++)
                                            {
                                                if (list[a].ToString().Trim() == "1")
                                                {
                                                    formulaO1 += "+K" + listLine[a].ToString();

                                                    formulaSD1 += "+M" + listLine[a].ToString();
                                                }
                                            }

                                            worksheet2.Cells["M3"].Formula = formulaO1 + formulaSD1.Substring(2, formulaSD1.Length - 2);

                                            style = worksheet2.Cells["M3"].GetStyle();
                                            style.Custom = this.celkCenaZaokrouhleniStyle;
                                            worksheet2.Cells["M3"].SetStyle(style);
                                        }
                                        else if ((list[poradilist].ToString().Trim() != "SD") && (list.Count != (poradilist + 1)))
                                        {
                                            // The same SD-run and one-level-deeper sums as in
                                            // VytvorExcel, written to the previous sheet.
                                            if (list[poradilist + 1].ToString().Trim() == "SD")
                                            {
                                                formulaO0 = "=0";
                                                formulaO1 = "=0";
                                                formulaSD0 = "=0";
                                                formulaSD1 = "=0";


                                                int indexSD = poradilist + 1;

                                                while (indexSD < list.Count)
                                                {
                                                    if (list[indexSD].ToString().Trim() != "SD")
                                                    {
                                                        break;
                                                    }

                                                    formulaO0 += "+J" + listLine[indexSD].ToString().Trim();

                                                    formulaO1 += "+K" + listLine[indexSD].ToString().Trim();

                                                    formulaSD0 += "+L" + listLine[indexSD].ToString().Trim();

                                                    formulaSD1 += "+M" + listLine[indexSD].ToString().Trim();

                                                    indexSD++;
                                                }

                                                worksheet2.Cells["J" + listLine[poradilist].ToString().Trim()].Formula = formulaO0;
                                                worksheet2.Cells["K" + listLine[poradilist].ToString().Trim()].Formula = formulaO1;
                                                worksheet2.Cells["L" + listLine[poradilist].ToString().Trim()].Formula = formulaSD0;
                                                worksheet2.Cells["M" + listLine[poradilist].ToString().Trim()].Formula = formulaSD1;
                                            }
                                            else
                                            {
                                                formulaO0 = "=0";
                                                formulaO1 = "=0";
                                                formulaSD0 = "=0";
                                                formulaSD1 = "=0";

                                                int indexSD = poradilist + 1;

                                                while (indexSD < list.Count)
                                                {
                                                    int.TryParse(list[poradilist].ToString().Trim(), out valInt);

                                                    int.TryParse(list[indexSD].ToString().Trim(), out valIntNext);

                                                    if (valIntNext == valInt + 1)
                                                    {
                                                        formulaO0 += "+J" + listLine[indexSD].ToString().Trim();

                                                        formulaO1 += "+K" + listLine[indexSD].ToString().Trim();

                                                        formulaSD0 += "+L" + listLine[indexSD].ToString().Trim();

                                                        formulaSD1 += "+M" + listLine[indexSD].ToString().Trim();
                                                    }
                                                    else if (valIntNext <= valInt)
                                                    {
                                                        break;
                                                    }

                                                    indexSD++;
                                                }

                                                worksheet2.Cells["J" + listLine[poradilist].ToString().Trim()].Formula = formulaO0;
                                                worksheet2.Cells["K" + listLine[poradilist].ToString().Trim()].Formula = formulaO1;
                                                worksheet2.Cells["L" + listLine[poradilist].ToString().Trim()].Formula = formulaSD0;
                                                worksheet2.Cells["M" + listLine[poradilist].ToString().Trim()].Formula = formulaSD1;
                                            }
                                        }
                                    }
                                }
                            }

                            // The lists restart for the new sheet, and index 0 is again the "O"
                            // placeholder at row 1.
                            list.Clear();
                            listLine.Clear();

                            list.Add("O");
                            listLine.Add(1);

                            // A fixed layout marker in A1. A3 and A4 mark the header rows.
                            worksheet.Cells["A1"].PutValue("MIDELOR05");
                            worksheet.Cells["A3"].PutValue("S");
                            worksheet.Cells["A4"].PutValue("O");

                            #region formátování záhlaví listu

                            // Orange fill on the hidden A1:A4.
                            style = worksheet.Cells[0, 0].GetStyle();
                            style.ForegroundColor = Color.Orange;
                            style.Pattern = Aspose.Cells.BackgroundType.Solid;

                            worksheet.Cells[0, 0].SetStyle(style);
                            worksheet.Cells[1, 0].SetStyle(style);
                            worksheet.Cells[2, 0].SetStyle(style);
                            worksheet.Cells[3, 0].SetStyle(style);

                            // A white band over B1:N2, including the logo column C.
                            style = worksheet.Cells[0, 1].GetStyle();
                            style.ForegroundColor = Color.White;
                            style.Pattern = Aspose.Cells.BackgroundType.Solid;

                            for (int i = 0; i < 2; i++)
                            {
                                for (int j = 1; j < 14; j++)
                                {
                                    worksheet.Cells[i, j].SetStyle(style);
                                }
                            }

                            // L3 and M3 are bordered and centred, for the object code and the
                            // sheet total.
                            style = worksheet.Cells[2, 11].GetStyle();
                            style.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                            style.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                            style.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                            style.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                            style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;

                            worksheet.Cells[2, 11].SetStyle(style);
                            worksheet.Cells[2, 12].SetStyle(style);

                            // The title in E1, merged over E1:E2, large and bold.
                            worksheet.Cells["E1"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuPrilohaKFormulari"));
                            worksheet.Cells.Rows[1].Height = 20;

                            style = worksheet.Cells[0, 4].GetStyle();
                            style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                            style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                            style.Font.IsBold = true;
                            style.Font.Size = 16;

                            worksheet.Cells[0, 4].SetStyle(style);

                            // B3 labels the construction, and C3:D3 is merged for its code.
                            worksheet.Cells["B3"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuStavba"));
                            worksheet.Cells.Merge(2, 2, 1, 2);

                            // The construction code and name from the S row.
                            worksheet.Cells["C3"].PutValue(objekt);
                            worksheet.Cells["E3"].PutValue(objektNazev);

                            // Bold 11-point text for the labels, codes and names on rows 3 and 4.
                            style = worksheet.Cells["B3"].GetStyle();
                            style.Font.IsBold = true;
                            style.Font.Size = 11;
                            worksheet.Cells["B3"].SetStyle(style);
                            worksheet.Cells["C3"].SetStyle(style);
                            worksheet.Cells["E3"].SetStyle(style);
                            worksheet.Cells["B4"].SetStyle(style);
                            worksheet.Cells["C4"].SetStyle(style);
                            worksheet.Cells["E4"].SetStyle(style);

                            // B4 labels the object, and C4:D4 is merged for its code.
                            worksheet.Cells["B4"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuObjekt2"));
                            worksheet.Cells.Merge(3, 2, 1, 2);

                            // C4 and E4 show this O row's own code and name, not those of a
                            // parent.
                            worksheet.Cells["C4"].PutValue(rowRZExport["polozka"].ToString().Trim());
                            worksheet.Cells["E4"].PutValue(rowRZExport["nazev"].ToString().Trim());

                            // Column headers over Excel rows 5 to 7, each merged over the three
                            // rows.
                            worksheet.Cells["A5"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuTyp"));
                            worksheet.Cells.Merge(4, 0, 3, 1);

                            worksheet.Cells["B5"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuPorCislo"));
                            worksheet.Cells.Merge(4, 1, 3, 1);

                            worksheet.Cells["C5"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuKodPolozky"));
                            worksheet.Cells.Merge(4, 2, 3, 1);

                            worksheet.Cells["D5"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuVarianta2"));
                            worksheet.Cells.Merge(4, 3, 3, 1);

                            worksheet.Cells["E5"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuNazevPol"));
                            worksheet.Cells.Merge(4, 4, 3, 1);

                            worksheet.Cells["F5"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuMJ"));
                            worksheet.Cells.Merge(4, 5, 3, 1);

                            worksheet.Cells["G5"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuMnozstvi"));
                            worksheet.Cells.Merge(4, 6, 3, 1);

                            worksheet.Cells["H5"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuJednotkovaHmotnost"));
                            worksheet.Cells.Merge(4, 7, 3, 1);

                            worksheet.Cells["I5"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuCelkovaHmotnost"));
                            worksheet.Cells.Merge(4, 8, 3, 1);

                            // The price header spans J5:M5, with the supply group J6:K6 and a
                            // second group L6:M6 below it.
                            worksheet.Cells["J5"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuCena"));
                            worksheet.Cells.Merge(4, 9, 1, 4);

                            worksheet.Cells["J6"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuDodavka"));
                            worksheet.Cells.Merge(5, 9, 1, 2);

                            worksheet.Cells["L6"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuMontaz"));
                            worksheet.Cells.Merge(5, 11, 1, 2);

                            // Unit and total sub-headers for both price groups on row 7.
                            worksheet.Cells["J7"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuJednotkova"));
                            worksheet.Cells["K7"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuCelkem"));
                            worksheet.Cells["L7"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuJednotkova"));
                            worksheet.Cells["M7"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuCelkem"));

                            // N5:N7 holds the price-system header.
                            worksheet.Cells["N5"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuCenovaSoustava"));
                            worksheet.Cells.Merge(4, 13, 3, 1);

                            // A grey, bordered style over the whole header block A5:N7.
                            style = worksheet.Cells[4, 0].GetStyle();
                            style.ForegroundColor = Color.LightGray;
                            style.Pattern = Aspose.Cells.BackgroundType.Solid;
                            style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                            style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                            style.IsTextWrapped = true;

                            style.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                            style.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                            style.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                            style.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);

                            for (int i = 4; i < 7; i++)
                            {
                                for (int j = 0; j < 14; j++)
                                {
                                    worksheet.Cells[i, j].SetStyle(style);
                                }
                            }

                            // The codes in C3 and C4 are right aligned.
                            style = worksheet.Cells["C3"].GetStyle();
                            style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;

                            worksheet.Cells["C3"].SetStyle(style);
                            worksheet.Cells["C4"].SetStyle(style);

                            // The same freeze position as in the other layout.
                            worksheet.FreezePanes("N8", 8, 0);

                            #endregion

                            // Column widths. Here J and K are 16 wide and visible.
                            worksheet.Cells.Columns[1].Width = 11;
                            worksheet.Cells.Columns[2].Width = 14;
                            worksheet.Cells.Columns[3].Width = 9;
                            worksheet.Cells.Columns[4].Width = 70;
                            worksheet.Cells.Columns[5].Width = 11;
                            worksheet.Cells.Columns[6].Width = 16;
                            worksheet.Cells.Columns[7].Width = 16;
                            worksheet.Cells.Columns[8].Width = 16;
                            worksheet.Cells.Columns[9].Width = 16;
                            worksheet.Cells.Columns[10].Width = 16;
                            worksheet.Cells.Columns[11].Width = 16;
                            worksheet.Cells.Columns[12].Width = 16;
                            worksheet.Cells.Columns[13].Width = 16;



                        }
                        else if (rowRZExport["typ_radku"].ToString().Trim().Substring(0, 1) == "O" && rowRZExport["typ_radku"].ToString().Trim().Length > 1)
                        {
                            // Any O-prefixed type other than a plain "O", including "O1", becomes
                            // a level row on the current sheet. Such a row before the first O
                            // finds worksheet null and throws.
                            worksheet.Cells[lineNum, 0].PutValue(rowRZExport["typ_radku"].ToString().Trim());
                            worksheet.Cells[lineNum, 2].PutValue(rowRZExport["polozka"].ToString().Trim());
                            // The level is the text after "O", so "O1" gives "1".
                            list.Add(rowRZExport["typ_radku"].ToString().Trim().Substring(1, rowRZExport["typ_radku"].ToString().Trim().Length - 1));
                            listLine.Add(lineNum + 1);

                            style = worksheet.Cells[lineNum, 2].GetStyle();
                            style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                            style.Font.IsBold = true;
                            worksheet.Cells[lineNum, 2].SetStyle(style);

                            style = worksheet.Cells[lineNum, 9].GetStyle();
                            style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                            style.Custom = this.jcZaokrouhleniStyle;
                            worksheet.Cells[lineNum, 9].SetStyle(style);
                            worksheet.Cells[lineNum, 11].SetStyle(style);

                            style = worksheet.Cells[lineNum, 10].GetStyle();
                            style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                            style.Custom = this.celkCenaZaokrouhleniStyle;
                            worksheet.Cells[lineNum, 10].SetStyle(style);
                            worksheet.Cells[lineNum, 12].SetStyle(style);

                            worksheet.Cells[lineNum, 4].PutValue(rowRZExport["nazev"].ToString().Trim());

                            style = worksheet.Cells[lineNum, 4].GetStyle();
                            style.Font.IsBold = true;
                            style.IsTextWrapped = true;
                            worksheet.Cells[lineNum, 4].SetStyle(style);

                            // No AutoFitRow in this layout, so the row keeps its default height.
                            lineNum++;
                        }
                        else if (rowRZExport["typ_radku"].ToString().Trim() == "SD")
                        {
                            // SD group row. Its J to M start at "=0" and collect the items below
                            // it.
                            worksheet.Cells[lineNum, 0].PutValue(rowRZExport["typ_radku"].ToString().Trim());
                            worksheet.Cells[lineNum, 2].PutValue(rowRZExport["polozka"].ToString().Trim());
                            offset = lineNum;

                            worksheet.Cells[offset, 9].Formula = "=0";
                            worksheet.Cells[offset, 10].Formula = "=0";
                            worksheet.Cells[offset, 11].Formula = "=0";
                            worksheet.Cells[offset, 12].Formula = "=0";

                            // Marks this entry as SD for the subtotal step.
                            list.Add("SD");

                            listLine.Add(lineNum + 1);

                            style = worksheet.Cells[lineNum, 2].GetStyle();
                            style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                            style.Font.IsBold = true;
                            worksheet.Cells[lineNum, 2].SetStyle(style);

                            style = worksheet.Cells[lineNum, 9].GetStyle();
                            style.Custom = this.jcZaokrouhleniStyle;
                            style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                            worksheet.Cells[lineNum, 9].SetStyle(style);
                            worksheet.Cells[lineNum, 11].SetStyle(style);

                            style = worksheet.Cells[lineNum, 10].GetStyle();
                            style.Custom = this.celkCenaZaokrouhleniStyle;
                            style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                            worksheet.Cells[lineNum, 10].SetStyle(style);
                            worksheet.Cells[lineNum, 12].SetStyle(style);

                            worksheet.Cells[lineNum, 4].PutValue(rowRZExport["nazev"].ToString().Trim());

                            style = worksheet.Cells[lineNum, 4].GetStyle();
                            style.Font.IsBold = true;
                            style.IsTextWrapped = true;
                            worksheet.Cells[lineNum, 4].SetStyle(style);

                            lineNum++;
                        }
                        else if (rowRZExport["typ_radku"].ToString().Trim() == "P")
                        {
                            // The item's L and M are added to the current SD row's sums.
                            worksheet.Cells[offset, 11].Formula += "+L" + (lineNum + 1);
                            worksheet.Cells[offset, 12].Formula += "+M" + (lineNum + 1);

                            // The type marker "P" in hidden column A.
                            worksheet.Cells[lineNum, 0].PutValue(rowRZExport["typ_radku"].ToString().Trim());

                            worksheet.Cells[lineNum, 1].PutValue(rowRZExport["por_cislo"].ToString().Trim());
                            style = worksheet.Cells[lineNum, 1].GetStyle();
                            style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                            worksheet.Cells[lineNum, 1].SetStyle(style);

                            worksheet.Cells[lineNum, 2].PutValue(rowRZExport["polozka"].ToString().Trim());
                            style = worksheet.Cells[lineNum, 2].GetStyle();
                            style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                            worksheet.Cells[lineNum, 2].SetStyle(style);

                            worksheet.Cells[lineNum, 3].PutValue(rowRZExport["var_polozky"].ToString().Trim());
                            worksheet.Cells[lineNum, 4].PutValue(rowRZExport["nazev"].ToString().Trim());
                            worksheet.Cells[lineNum, 5].PutValue(rowRZExport["mj"].ToString().Trim());

                            style = worksheet.Cells[lineNum, 4].GetStyle();
                            style.IsTextWrapped = true;
                            worksheet.Cells[lineNum, 4].SetStyle(style);

                            style = worksheet.Cells[lineNum, 5].GetStyle();
                            style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                            worksheet.Cells[lineNum, 5].SetStyle(style);

                            // Quantity in G with the quantity format. mnozstvi must be a non-null
                            // decimal.
                            worksheet.Cells[lineNum, 6].Value = (decimal)rowRZExport["mnozstvi"];
                            style = worksheet.Cells[lineNum, 6].GetStyle();
                            style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                            style.Custom = this.mnozstviZaokrouhleniStyle;
                            worksheet.Cells[lineNum, 6].SetStyle(style);

                            worksheet.Cells[lineNum, 7].Value = (decimal)rowRZExport["jhm1"];
                            style = worksheet.Cells[lineNum, 7].GetStyle();
                            style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                            worksheet.Cells[lineNum, 7].SetStyle(style);

                            // Total weight rounded to 6 places, as in the other layout.
                            worksheet.Cells[lineNum, 8].Formula = "=ROUND(" + worksheet.Cells[lineNum, 6].Name + "*" + worksheet.Cells[lineNum, 7].Name + ",6)";
                            style = worksheet.Cells[lineNum, 8].GetStyle();
                            style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                            worksheet.Cells[lineNum, 8].SetStyle(style);

                            if ((rowRZExport["cenova_soustava"] != DBNull.Value) && (rowRZExport["cenova_soustava"].ToString().Trim() != ""))
                                worksheet.Cells[lineNum, 13].PutValue(rowRZExport["cenova_soustava"].ToString().Trim());
                            else
                                worksheet.Cells[lineNum, 13].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuBezVazbyNaDZ"));

                            style = worksheet.Cells[lineNum, 13].GetStyle();
                            style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                            worksheet.Cells[lineNum, 13].SetStyle(style);

                            // The editable item unit price, unlocked and light blue.
                            worksheet.Cells[lineNum, 11].Value = 0;

                            style = worksheet.Cells[lineNum, 11].GetStyle();
                            style.IsLocked = false;
                            style.Custom = this.jcZaokrouhleniStyle;
                            style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                            style.ForegroundColor = Color.LightBlue;
                            style.Pattern = Aspose.Cells.BackgroundType.Solid;
                            worksheet.Cells[lineNum, 11].SetStyle(style);

                            // The rounded total, with the same three-stage rounding as in the
                            // other layout.
                            worksheet.Cells[lineNum, 12].Formula = "=ROUND(ROUND(" + worksheet.Cells[lineNum, 11].Name + "," + this.jcZaokrouhleni + ")*ROUND(" + worksheet.Cells[lineNum, 6].Name + "," + this.mnozstviZaokrouhleni + ")," + this.celkCenaZaoukrouhleni + ")";

                            style = worksheet.Cells[lineNum, 12].GetStyle();
                            style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                            style.Custom = this.celkCenaZaokrouhleniStyle;
                            worksheet.Cells[lineNum, 12].SetStyle(style);

                            // VAT in hidden column O by rate type. typ_sazby is remembered for a
                            // PN row that follows.
                            if (rowRZExport["typ_sazby"] == DBNull.Value || rowRZExport["typ_sazby"].ToString().Trim() == "0")
                            {
                                worksheet.Cells[lineNum, 14].Formula = "=(" + worksheet.Cells[lineNum, 12].Name + "*" + ((decimal)dtSazby.Rows[0]["sazba1"]).ToString().Replace(",", ".") + ")/100";
                                typ_sazby = 0;
                            }
                            else if (rowRZExport["typ_sazby"].ToString().Trim() == "1")
                            {
                                worksheet.Cells[lineNum, 14].Formula = "=(" + worksheet.Cells[lineNum, 12].Name + "*" + ((decimal)dtSazby.Rows[0]["sazba2"]).ToString().Replace(",", ".") + ")/100";
                                typ_sazby = 1;
                            }
                            else if (rowRZExport["typ_sazby"].ToString().Trim() == "2")
                            {
                                worksheet.Cells[lineNum, 14].Formula = "=(" + worksheet.Cells[lineNum, 12].Name + "*" + ((decimal)dtSazby.Rows[0]["sazba3"]).ToString().Replace(",", ".") + ")/100";
                                typ_sazby = 2;
                            }

                            // The rate type as text in hidden column P.
                            worksheet.Cells[lineNum, 15].PutValue((rowRZExport["typ_sazby"] != DBNull.Value) ? rowRZExport["typ_sazby"].ToString().Trim() : "0");

                            // Adds this item's VAT cell to column D of the current summary row,
                            // which is the row just written, one above the next free row.
                            worksheetRekapitulace.Cells[lineNumRPRekap - 1, 3].Formula += "+'" + worksheet.Name + "'!" + worksheet.Cells[lineNum, 14].Name;

                            // Moves to the PP description row.
                            lineNum++;

                            worksheet.Cells[lineNum, 0].PutValue("PP");

                            style = worksheet.Cells[lineNum, 0].GetStyle();

                            style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;
                            worksheet.Cells[lineNum, 0].SetStyle(style);


                            style = worksheet.Cells[lineNum, 4].GetStyle();
                            style.IsTextWrapped = true;
                            style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
                            style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                            worksheet.Cells[lineNum, 4].SetStyle(style);

                            // The same height rule as in VytvorExcel: the newline count plus one,
                            // times the row height, capped at 546 px.
                            int pocetRadku = ZjistiPocetRadku(rowRZExport["popis"].ToString().Trim()); ;
                            if (pocetRadku > 0)
                            {
                                if ((pocetRadku + 1) * worksheet.Cells.GetRowHeightPixel(lineNum) < 546)
                                    worksheet.Cells.SetRowHeightPixel(lineNum, (pocetRadku + 1) * worksheet.Cells.GetRowHeightPixel(lineNum));
                                else
                                    worksheet.Cells.SetRowHeightPixel(lineNum, 546);
                            }
                            // The text is placed without AutoFitRow here.
                            worksheet.Cells[lineNum, 4].PutValue(rowRZExport["popis"].ToString().Trim());

                            lineNum++;

                            // The VV row, in italics.
                            worksheet.Cells[lineNum, 0].PutValue("VV");

                            style = worksheet.Cells[lineNum, 0].GetStyle();
                            style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;
                            worksheet.Cells[lineNum, 0].SetStyle(style);

                            style = worksheet.Cells[lineNum, 4].GetStyle();
                            style.IsTextWrapped = true;
                            style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
                            style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                            style.Font.IsItalic = true;
                            worksheet.Cells[lineNum, 4].SetStyle(style);
                            ///
                            ///   VV
                            ///

                            pocetRadku = ZjistiPocetRadku(rowRZExport["vv"].ToString().Trim());
                            if (pocetRadku > 0)
                            {
                                if ((pocetRadku + 1) * worksheet.Cells.GetRowHeightPixel(lineNum) < 546)
                                    worksheet.Cells.SetRowHeightPixel(lineNum, (pocetRadku + 1) * worksheet.Cells.GetRowHeightPixel(lineNum));
                                else
                                    worksheet.Cells.SetRowHeightPixel(lineNum, 546);
                            }
                            worksheet.Cells[lineNum, 4].PutValue(rowRZExport["vv"].ToString().Trim());

                            // The TS row comes next. In this layout it gets no type marker in
                            // column A.
                            lineNum++;

                            style = worksheet.Cells[lineNum, 4].GetStyle();
                            style.IsTextWrapped = true;
                            style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
                            style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                            worksheet.Cells[lineNum, 4].SetStyle(style);

                            ///
                            ///   Specifikace
                            ///
                            pocetRadku = ZjistiPocetRadku(rowRZExport["specifikace"].ToString().Trim());
                            if (pocetRadku > 0)
                            {
                                if ((pocetRadku + 1) * worksheet.Cells.GetRowHeightPixel(lineNum) < 546)
                                    worksheet.Cells.SetRowHeightPixel(lineNum, (pocetRadku + 1) * worksheet.Cells.GetRowHeightPixel(lineNum));
                                else
                                    worksheet.Cells.SetRowHeightPixel(lineNum, 546);
                            }

                            worksheet.Cells[lineNum, 4].PutValue(rowRZExport["specifikace"].ToString().Trim());

                            // lineNum is now four rows past the P row.
                            lineNum++;
                        }
                        else if (rowRZExport["typ_radku"].ToString().Trim() == "PN")
                        {
                            // Row offsets are the same as in the standard layout: the P row sits
                            // four rows above this PN row.
                            worksheet.Cells[offset, 9].Formula += "+J" + (lineNum - 3);
                            worksheet.Cells[offset, 10].Formula += "+K" + (lineNum - 3);

                            // The supply unit price on the P row is made editable.
                            worksheet.Cells[lineNum - 4, 9].Value = 0;

                            style = worksheet.Cells[lineNum - 4, 9].GetStyle();
                            style.IsLocked = false;
                            style.Custom = this.jcZaokrouhleniStyle;
                            style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                            style.ForegroundColor = Color.LightBlue;
                            style.Pattern = Aspose.Cells.BackgroundType.Solid;
                            worksheet.Cells[lineNum - 4, 9].SetStyle(style);

                            // The supply total in K, rounded like the item total.
                            worksheet.Cells[lineNum - 4, 10].Formula = "=ROUND(ROUND(" + worksheet.Cells[lineNum - 4, 9].Name + "," + this.jcZaokrouhleni + ")*ROUND(" + worksheet.Cells[lineNum - 4, 6].Name + "," + this.mnozstviZaokrouhleni + ")," + this.celkCenaZaoukrouhleni + ")";

                            style = worksheet.Cells[lineNum - 4, 10].GetStyle();
                            style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                            style.Custom = this.celkCenaZaokrouhleniStyle;
                            worksheet.Cells[lineNum - 4, 10].SetStyle(style);

                            // Supply VAT is appended to the P row's VAT cell. That cell is already
                            // referenced from the summary's D column, so the supply VAT reaches D
                            // as well.
                            if (typ_sazby == 0)
                            {
                                worksheet.Cells[lineNum - 4, 14].Formula += "+(" + worksheet.Cells[lineNum - 4, 10].Name + "*" + ((decimal)dtSazby.Rows[0]["sazba1"]).ToString().Replace(",", ".") + ")/100";
                            }
                            else if (typ_sazby == 1)
                            {
                                worksheet.Cells[lineNum - 4, 14].Formula += "+(" + worksheet.Cells[lineNum - 4, 10].Name + "*" + ((decimal)dtSazby.Rows[0]["sazba2"]).ToString().Replace(",", ".") + ")/100";
                            }
                            else if (typ_sazby == 2)
                            {
                                worksheet.Cells[lineNum - 4, 14].Formula += "+(" + worksheet.Cells[lineNum - 4, 10].Name + "*" + ((decimal)dtSazby.Rows[0]["sazba3"]).ToString().Replace(",", ".") + ")/100";
                            }

                        }
                    }

                }
                #endregion

                #region Aktualizace objektů


                if (list != null && list.Count != 0)
                {
                    // The last sheet, which no following O completed.
                    Worksheet worksheet2 = excel.Worksheets[szList];

                    int maxLevel = 0;

                    int valInt = 0;
                    int valIntNext = 0;

                    foreach (object value in list)
                    {
                        if (value.ToString().Trim() == "O" || value.ToString().Trim() == "SD")
                        {

                        }
                        else
                        {
                            int.TryParse(value.ToString(), out valInt);

                            if (valInt > maxLevel)
                            {
                                maxLevel = valInt;
                            }
                        }
                    }

                    string formulaO0 = "=0";
                    string formulaO1 = "=0";
                    string formulaSD0 = "=0";
                    string formulaSD1 = "=0";

                    if (maxLevel == 0)
                    {
                        formulaO1 = "=0";

                        formulaSD1 = "=0";

                        foreach (object value in listLine)
                        {
                            if (value.ToString() != "1")
                            {
                                formulaO1 += "+K" + value.ToString().Trim();

                                formulaSD1 += "+M" + value.ToString().Trim();
                            }
                        }

                        // M3 of the last sheet gets the same sum that is built for the earlier
                        // sheets.
                        worksheet2.Cells["M3"].Formula = formulaO1 + formulaSD1.Substring(2, formulaSD1.Length - 2);

                        style = worksheet2.Cells["M3"].GetStyle();
                        style.Custom = this.celkCenaZaokrouhleniStyle;
                        worksheet2.Cells["M3"].SetStyle(style);
                    }
                    else
                    {
                        for (int poradilist = 0; poradilist < list.Count; poradilist++)
                        {
                            if (list[poradilist].ToString().Trim() == "O")
                            {
                                formulaO1 = "=0";

                                formulaSD1 = "=0";

                                for (int a = 1; a < list.Count; a++)
                                {
                                    if (list[a].ToString().Trim() == "1")
                                    {
                                        formulaO1 += "+K" + listLine[a].ToString();

                                        formulaSD1 += "+M" + listLine[a].ToString();
                                    }
                                }

                                worksheet2.Cells["M3"].Formula = formulaO1 + formulaSD1.Substring(2, formulaSD1.Length - 2);

                                style = worksheet2.Cells["M3"].GetStyle();
                                style.Custom = this.celkCenaZaokrouhleniStyle;
                                worksheet2.Cells["M3"].SetStyle(style);
                            }
                            else if ((list[poradilist].ToString().Trim() != "SD") && (list.Count != (poradilist + 1)))
                            {
                                if (list[poradilist + 1].ToString().Trim() == "SD")
                                {
                                    formulaO0 = "=0";
                                    formulaO1 = "=0";
                                    formulaSD0 = "=0";
                                    formulaSD1 = "=0";


                                    int indexSD = poradilist + 1;

                                    while (indexSD < list.Count)
                                    {
                                        if (list[indexSD].ToString().Trim() != "SD")
                                        {
                                            break;
                                        }

                                        formulaO0 += "+J" + listLine[indexSD].ToString().Trim();

                                        formulaO1 += "+K" + listLine[indexSD].ToString().Trim();

                                        formulaSD0 += "+L" + listLine[indexSD].ToString().Trim();

                                        formulaSD1 += "+M" + listLine[indexSD].ToString().Trim();

                                        indexSD++;
                                    }

                                    worksheet2.Cells["J" + listLine[poradilist].ToString().Trim()].Formula = formulaO0;
                                    worksheet2.Cells["K" + listLine[poradilist].ToString().Trim()].Formula = formulaO1;
                                    worksheet2.Cells["L" + listLine[poradilist].ToString().Trim()].Formula = formulaSD0;
                                    worksheet2.Cells["M" + listLine[poradilist].ToString().Trim()].Formula = formulaSD1;
                                }
                                else
                                {
                                    formulaO0 = "=0";
                                    formulaO1 = "=0";
                                    formulaSD0 = "=0";
                                    formulaSD1 = "=0";

                                    int indexSD = poradilist + 1;

                                    while (indexSD < list.Count)
                                    {
                                        int.TryParse(list[poradilist].ToString().Trim(), out valInt);

                                        int.TryParse(list[indexSD].ToString().Trim(), out valIntNext);

                                        if (valIntNext == valInt + 1)
                                        {
                                            formulaO0 += "+J" + listLine[indexSD].ToString().Trim();

                                            formulaO1 += "+K" + listLine[indexSD].ToString().Trim();

                                            formulaSD0 += "+L" + listLine[indexSD].ToString().Trim();

                                            formulaSD1 += "+M" + listLine[indexSD].ToString().Trim();
                                        }
                                        else if (valIntNext <= valInt)
                                        {
                                            break;
                                        }

                                        indexSD++;
                                    }

                                    worksheet2.Cells["J" + listLine[poradilist].ToString().Trim()].Formula = formulaO0;
                                    worksheet2.Cells["K" + listLine[poradilist].ToString().Trim()].Formula = formulaO1;
                                    worksheet2.Cells["L" + listLine[poradilist].ToString().Trim()].Formula = formulaSD0;
                                    worksheet2.Cells["M" + listLine[poradilist].ToString().Trim()].Formula = formulaSD1;
                                }
                            }
                        }
                    }
                }
                #endregion

                // Automatic recalculation, so Excel evaluates the formulas when the workbook
                // opens.
                excel.Settings.CalcMode = CalcModeType.Automatic;

                // Save is the final step.
                excel.Save(this.nazevSouboru);
            }
            catch (Exception)
            {
                // Any exception becomes the error flag.
                this.error = true;
            }
        }

        /// <summary>
        /// Zjistí počet znaků nového řádku v textu
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        private int ZjistiPocetRadku(string source)
        {
            // Counts "\n" only, so "\r\n" counts once and a lone "\r" not at all. For example,
            // "a\nb\nc" gives 2 and an empty string gives 0.
            int pomLength = 0;
            int pocet = 0;

            // The search restarts just past each match, so every newline is counted once.
            while ((pomLength = source.IndexOf("\n", pomLength, StringComparison.InvariantCulture)) != -1)
            {
                // Moves past the match so that the next search starts after it.
                pomLength = pomLength + "\n".Length;
                pocet++;
            }
            return pocet;
        }

        /// <summary>
        /// Tlačítko pro výběr souboru, do kterého se export uloží
        /// </summary>
        private void ucAutoLookSoubor_OnThreeDotButtonClick(object sender)
        {
            // Fixed drives are listed before the dialog opens. A path is rejected when it starts
            // with one of their root names, such as "C:\".
            DriveInfo[] drives = DriveInfo.GetDrives();

            // Root names of the fixed drives, used below to reject paths on the local disks.
            ArrayList serversDrive = new ArrayList();
            foreach (DriveInfo iDrive in drives)
            {
                if (iDrive.DriveType == DriveType.Fixed)
                {
                    serversDrive.Add(iDrive.ToString());
                }
            }

            // The first dialog. OK or Cancel is kept in result.
            DialogResult result = this.saveFileDialogExportRozpoctu.ShowDialog();

            // Pokud běžíme na terminálovém serveru, není povoleno ukládat soubor na lokální disk serveru.
            if (Tools.SdileneObjekty.ModulASPESpravce.PELDARIATS)
            {
                // Repeats until the user cancels or picks a path that is not on a fixed drive.
                bool DruhyDisk = false;
                while (DruhyDisk == false && result == DialogResult.OK)
                {
                    DruhyDisk = true;
                    foreach (object driva in serversDrive)
                    {
                        // A prefix test on the root name, so a path on the C drive matches the
                        // root "C:\".
                        if (saveFileDialogExportRozpoctu.FileName.StartsWith(driva.ToString()))
                        {
                            MessageBox.Show(StringResource.GetString("strTSServer"), StringResource.GetString("strFromASPE9"), System.Windows.Forms.MessageBoxButtons.OK);
                            DruhyDisk = false;
                            break;
                        }
                    }

                    // The dialog is shown again after a rejected path, and Cancel ends the loop.
                    if (DruhyDisk == false)
                        result = this.saveFileDialogExportRozpoctu.ShowDialog();
                }
            }

            // Cancel leaves nazevSouboru and the Finish button unchanged, so an earlier choice
            // still holds.
            if (result == DialogResult.OK)
            {
                // The file path is stored, and Finish becomes enabled only once a target has been
                // chosen.
                this.nazevSouboru = this.ucAutoLookSoubor.likeTextBox.Text = this.saveFileDialogExportRozpoctu.FileName;
                this.wizardControl1.FinishButton.Enabled = true;
            }
        }

        /// <summary>
        /// Checks every node while the AfterCheck handler is suspended.
        /// </summary>
        private void buttonVse_Click(object sender, System.EventArgs e)
        {
            this._afterCheckBloked = true;

            foreach (TreeNode ch in this.treeView1.Nodes)
            {
                ch.Checked = true;
                // The subtree is set explicitly because the handler is suspended.
                CheckUncheckSubNodes(ch.Nodes, true);
            }

            this._afterCheckBloked = false;

        }

        /// <summary>
        /// Clears every check box, at the top level and in every subtree.
        /// </summary>
        private void buttonNic_Click(object sender, System.EventArgs e)
        {
            this._afterCheckBloked = true;

            foreach (TreeNode ch in this.treeView1.Nodes)
            {
                ch.Checked = false;
                CheckUncheckSubNodes(ch.Nodes, false);
            }

            this._afterCheckBloked = false;
        }

        /// <summary>
        /// Inverts each top-level node and forces its whole subtree to that new value, rather than
        /// inverting children one by one. For example, a checked parent with an unchecked child
        /// ends with both unchecked.
        /// </summary>
        private void buttonInverze_Click(object sender, System.EventArgs e)
        {
            this._afterCheckBloked = true;

            bool newChecked;
            foreach (TreeNode ch in this.treeView1.Nodes)
            {
                newChecked = !ch.Checked;
                ch.Checked = newChecked;
                CheckUncheckSubNodes(ch.Nodes, newChecked);
            }

            this._afterCheckBloked = false;

        }

        /// <summary>
        /// When a node is checked, all its ancestors and its subtree are checked too. Unchecking
        /// clears only its subtree. The flag stops these changes from firing the handler again.
        /// </summary>
        private void treeView1_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // Reacts only to changes the user makes. Code that changes check states sets the flag
            // first.
            if (_afterCheckBloked == false)
            {

                if (e.Node.Checked)
                {
                    this._afterCheckBloked = true;
                    // Expands the checked node so that its newly checked subtree is visible.
                    e.Node.ExpandAll();

                    this.AddParentNodes(e.Node);
                    CheckUncheckSubNodes(e.Node.Nodes, true);

                    this._afterCheckBloked = false;
                }
                else
                {
                    // Unchecking leaves the ancestors checked.
                    this._afterCheckBloked = true;
                    CheckUncheckSubNodes(e.Node.Nodes, false);

                    this._afterCheckBloked = false;
                }
            }
        }

        /// <summary>
        /// Checks every unchecked ancestor up to the root.
        /// </summary>
        private void AddParentNodes(System.Windows.Forms.TreeNode tn)
        {
            // Walks up through Parent to the root. The flag set by the caller keeps these changes
            // from re-entering the handler.
            for (System.Windows.Forms.TreeNode itemTn = tn.Parent; itemTn != null; itemTn = itemTn.Parent)
            {
                if (!itemTn.Checked)
                    itemTn.Checked = true;
            }
        }

        /// <summary>
        /// Recursive, so every level below gets the value. Checked is assigned only when it
        /// differs, to avoid extra AfterCheck events.
        /// </summary>
        private void CheckUncheckSubNodes(System.Windows.Forms.TreeNodeCollection nodes, bool val)
        {
            // Projdu kolekci sousedu a zaskrtnu (odskrtnu)
            foreach (System.Windows.Forms.TreeNode tn in nodes)
            {
                // For example, a node with two levels below it gets every descendant set, not just
                // its direct children.
                if (tn.Checked != val)
                    tn.Checked = val;

                // Pokud mají všechny poddřevo a ne jen první patro
                CheckUncheckSubNodes(tn.Nodes, val);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer components only when disposing is true.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SELDAROTvorbaPodkladu));
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.rbPorCislo = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbCisloPol = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.ucAutoLookSoubor = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.aspePanel1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonVse = new System.Windows.Forms.Button();
            this.buttonNic = new System.Windows.Forms.Button();
            this.buttonInverze = new System.Windows.Forms.Button();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.saveFileDialogExportRozpoctu = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.wizardPage1.SuspendLayout();
            this.aspePanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Picture = global::AspeClient.Rozpocet.Properties.Resources.aspe_logo_66x66_1;
            this.wizardControl1.SelectedIndex = 0;
            this.wizardControl1.ShowBackButton = Crownwood.Magic.Controls.WizardControl.Status.No;
            this.helpProvider.SetShowHelp(this.wizardControl1, ((bool)(resources.GetObject("wizardControl1.ShowHelp"))));
            this.wizardControl1.ShowNextButton = Crownwood.Magic.Controls.WizardControl.Status.No;
            this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
            this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage1});
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
            // 
            // wizardPage1
            // 
            resources.ApplyResources(this.wizardPage1, "wizardPage1");
            this.wizardPage1.Controls.Add(this.rbPorCislo);
            this.wizardPage1.Controls.Add(this.rbCisloPol);
            this.wizardPage1.Controls.Add(this.label2);
            this.wizardPage1.Controls.Add(this.ucAutoLookSoubor);
            this.wizardPage1.Controls.Add(this.label1);
            this.wizardPage1.Controls.Add(this.aspePanel1);
            this.wizardPage1.FullPage = false;
            this.wizardPage1.Name = "wizardPage1";
            this.helpProvider.SetShowHelp(this.wizardPage1, ((bool)(resources.GetObject("wizardPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
            // 
            // rbPorCislo
            // 
            resources.ApplyResources(this.rbPorCislo, "rbPorCislo");
            this.rbPorCislo.Checked = true;
            this.rbPorCislo.Name = "rbPorCislo";
            this.rbPorCislo.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbPorCislo, resources.GetString("rbPorCislo.ToolTipTitle"));
            this.rbPorCislo.UseVisualStyleBackColor = true;
            // 
            // rbCisloPol
            // 
            resources.ApplyResources(this.rbCisloPol, "rbCisloPol");
            this.rbCisloPol.Name = "rbCisloPol";
            this.toolTip.SetToolTipTitle(this.rbCisloPol, resources.GetString("rbCisloPol.ToolTipTitle"));
            this.rbCisloPol.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // ucAutoLookSoubor
            // 
            resources.ApplyResources(this.ucAutoLookSoubor, "ucAutoLookSoubor");
            this.ucAutoLookSoubor.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookSoubor.ExpressionFilter = null;
            this.ucAutoLookSoubor.FirstBoxWidth = 150;
            this.ucAutoLookSoubor.Name = "ucAutoLookSoubor";
            this.ucAutoLookSoubor.ReadOnly = false;
            this.ucAutoLookSoubor.SecondTextBoxVisible = true;
            this.ucAutoLookSoubor.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookSoubor, ((bool)(resources.GetObject("ucAutoLookSoubor.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookSoubor, resources.GetString("ucAutoLookSoubor.ToolTipTitle"));
            this.ucAutoLookSoubor.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.tcKatalogRozp;
            this.ucAutoLookSoubor.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookSoubor_OnThreeDotButtonClick);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // aspePanel1
            // 
            resources.ApplyResources(this.aspePanel1, "aspePanel1");
            this.aspePanel1.BackColor = System.Drawing.Color.White;
            this.aspePanel1.Controls.Add(this.panel1);
            this.aspePanel1.Controls.Add(this.treeView1);
            this.aspePanel1.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.aspePanel1.HeaderHeight = 24;
            this.aspePanel1.HomeLocation = new System.Drawing.Point(113, 13);
            this.aspePanel1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.aspePanel1.Name = "aspePanel1";
            this.helpProvider.SetShowHelp(this.aspePanel1, ((bool)(resources.GetObject("aspePanel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspePanel1, resources.GetString("aspePanel1.ToolTipTitle"));
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonVse);
            this.panel1.Controls.Add(this.buttonNic);
            this.panel1.Controls.Add(this.buttonInverze);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // buttonVse
            // 
            resources.ApplyResources(this.buttonVse, "buttonVse");
            this.buttonVse.Name = "buttonVse";
            this.helpProvider.SetShowHelp(this.buttonVse, ((bool)(resources.GetObject("buttonVse.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonVse, resources.GetString("buttonVse.ToolTipTitle"));
            this.buttonVse.Click += new System.EventHandler(this.buttonVse_Click);
            // 
            // buttonNic
            // 
            resources.ApplyResources(this.buttonNic, "buttonNic");
            this.buttonNic.Name = "buttonNic";
            this.helpProvider.SetShowHelp(this.buttonNic, ((bool)(resources.GetObject("buttonNic.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonNic, resources.GetString("buttonNic.ToolTipTitle"));
            this.buttonNic.Click += new System.EventHandler(this.buttonNic_Click);
            // 
            // buttonInverze
            // 
            resources.ApplyResources(this.buttonInverze, "buttonInverze");
            this.buttonInverze.Name = "buttonInverze";
            this.helpProvider.SetShowHelp(this.buttonInverze, ((bool)(resources.GetObject("buttonInverze.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonInverze, resources.GetString("buttonInverze.ToolTipTitle"));
            this.buttonInverze.Click += new System.EventHandler(this.buttonInverze_Click);
            // 
            // treeView1
            // 
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeView1.CheckBoxes = true;
            this.treeView1.HideSelection = false;
            this.treeView1.ItemHeight = 16;
            this.treeView1.Name = "treeView1";
            this.helpProvider.SetShowHelp(this.treeView1, ((bool)(resources.GetObject("treeView1.ShowHelp"))));
            this.treeView1.Sorted = true;
            this.toolTip.SetToolTipTitle(this.treeView1, resources.GetString("treeView1.ToolTipTitle"));
            this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
            // 
            // saveFileDialogExportRozpoctu
            // 
            this.saveFileDialogExportRozpoctu.DefaultExt = "xml";
            resources.ApplyResources(this.saveFileDialogExportRozpoctu, "saveFileDialogExportRozpoctu");
            // 
            // SELDAROTvorbaPodkladu
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.wizardControl1);
            this.Name = "SELDAROTvorbaPodkladu";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.wizardPage1.ResumeLayout(false);
            this.wizardPage1.PerformLayout();
            this.aspePanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
