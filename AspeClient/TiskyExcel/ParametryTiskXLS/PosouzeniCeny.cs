/*
 * Builds a price-assessment workbook that compares the matched bids of one variant against the
 * reference bill, and saves it to the path the user picks. The constructor climbs from the given
 * element to its variant and loads the bids into a checked combo. The save dialog fills the target
 * path, and the create button runs VytvorExcel on a separate thread while a modal progress window
 * polls a shared completion flag. VytvorExcel checks the threshold, asks the server for the print
 * dataset and writes a fixed header block with one column per bidder. It then calls
 * VratChybnePolozky for the per-item checks and writes their flags and messages downward using a
 * running row index. The fields procenta, castka, mena and celkCenaZaoukrouhleni must be set
 * before VratChybnePolozky runs because it reads them directly, and the error field carries the
 * outcome from the export thread back to the click handler.
 */
using System;
using System.IO;
using System.Reflection;
using System.Data;
using System.Collections;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.C1Ex;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.PS;
using AspeClient.SdileneCtrls.Progress;
using AspeClient.SdileneCtrls.Expander;
using AspeServer.Interface;
using AspeClient.Tools;
using Aspose.Cells;
using Aspose.Cells.Drawing;
using Aspose.Cells.GridDesktop;
using System.Threading;
using AspeShared.Dodatky;

using tisk = AspeServer.Interface.TISK_TYP_SESTAVY;
using AspeClient.CR_cz;

namespace AspeClient.TiskyExcel.ParametryTiskXLS
{
    /// <summary>
    /// Inherits toolTip, helpProvider and errorProvider from AspeBaseForm; InitializeComponent uses
    /// all three, and none is declared here. One instance serves one variant: the bid list is
    /// loaded once in the constructor, while each export reads the controls as they stand when the
    /// create button is pressed.
    /// </summary>
    public class PosouzeniCeny : AspeClient.Tools.AspeBaseForm
    {
        /// <summary>
        /// After the constructor this holds the variant found by walking up the parents, not the
        /// element that was passed in. It is the first positional parameter of the server print
        /// request and the source of the currency and the bid list.
        /// </summary>
        private IPrvek _prvek;
        /// <summary>
        /// Save-dialog filter in the usual description|pattern form with a single entry, so
        /// FilterIndex 1 selects it. Only the description text comes from the string resources; the
        /// pattern is always *.xls.
        /// </summary>
        private string filter = "xls " + StringResource.GetString("strFiles") + " (*.xls)|*.xls";
        /// <summary>
        /// Outcome flag of one export run. The click handler resets it to false. The export thread
        /// sets it to true on an unparsable threshold or on any exception while building or saving.
        /// The UI thread reads it only after joining that thread.
        /// </summary>
        private bool error = false;
        private int kodVarianty = -1;
        /// <summary>
        /// Text shown in the progress window. It is assigned on the UI thread before the export
        /// thread starts, and DoSomeWork reads it again on every 250 ms pass.
        /// </summary>
        private string hlaska_progressu;
        /// <summary>
        /// Completion flag shared by three threads. ProvedExport clears it on the export thread,
        /// ExportHotovo sets it when the thread helper raises its completion event, and DoSomeWork
        /// stops polling once it reads true.
        /// </summary>
        private bool th_end = false;
        /// <summary>
        /// Bid rows for the variant, one per matched bid joined with its partner. Its row order
        /// defines the combo item indexes. Its row count sets the width of the merged message cells
        /// and the column that holds the generation date.
        /// </summary>
        private DataSet dsSehraneNab;
        /// <summary>
        /// Percent threshold for the price check, read later by VratChybnePolozky. It is assigned
        /// only while percent mode is selected, so in amount mode it keeps the value an earlier run
        /// left, which is 0 on a fresh form.
        /// </summary>
        private int procenta;
        /// <summary>
        /// Absolute threshold for the price check, in currency units. Like procenta, it is assigned
        /// only in its own mode and otherwise keeps its previous value.
        /// </summary>
        private decimal castka;
        /// <summary>
        /// Currency of the variant. It is shown next to the amount field and appended after both
        /// prices in every price-deviation message.
        /// </summary>
        private string mena = String.Empty;
        private int mnozstviZaokrouhleni;
        private int jcZaokrouhleni;
        /// <summary>
        /// Number of decimals for total prices, as sent by the server. It sets the Excel number
        /// format of the price cells and the rounding of absolute differences in amount mode, so it
        /// must be read before VratChybnePolozky runs.
        /// </summary>
        private int celkCenaZaoukrouhleni;

        /// <summary>
        /// Not a full resource name. Nastav_logo_ASPE picks the embedded resource whose name
        /// contains this text.
        /// </summary>
        private string nazevLogo = "ASPE9-CR.bmp";
        private string nazevLogo_mini = "ASPE9-mini.bmp";
		/// <summary>
		/// Stream of the logo bitmap. Nastav_logo_ASPE fills it just before the workbook is built,
		/// and near the end of VytvorExcel it is inserted as a picture at A1.
		/// </summary>
		protected Stream logoASPE;

        #region Designer
        /// <summary>
        /// Designer container for non-visual components; Dispose releases it when the form is
        /// disposed.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Bidders whose offer prices form the average. Item i shows the text of dsSehraneNab row
        /// i, so the checked indexes can be used as row indexes.
        /// </summary>
        private AspeClient.SdileneCtrls.Ja.CheckedComboBox checkedComboPrumCena;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Percent mode, checked by default in the designer. Its CheckedChanged handler is the only
        /// one wired for the threshold pair. It also fires when rbCastka takes the check, because
        /// both buttons sit directly on the form and so form one radio group.
        /// </summary>
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbProcento;
        /// <summary>
        /// Percent threshold input. Its text is converted with Convert.ToInt32, so only whole
        /// numbers pass the check in VytvorExcel.
        /// </summary>
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox_Procento;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbCastka;
        /// <summary>
        /// Amount threshold input. It stays disabled until amount mode is selected, and its text is
        /// converted with Convert.ToDecimal in the current culture.
        /// </summary>
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1ExTextBoxCastka;
        private System.Windows.Forms.Label label3;
        private DropDownPanel dropDownPanel1;
        /// <summary>
        /// The three display options share dropDownPanel1, so checking one clears the other two.
        /// rbNetisknout is the designer default.
        /// </summary>
        private AspeRadioButton rbZeStavby;
        private AspeRadioButton rbZKoreneUtvaru;
        private AspeRadioButton rbNetisknout;
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Free-text summary. Its Text is written unchanged into column A below the summary heading
        /// near the end of the sheet.
        /// </summary>
        private AspeClient.SdileneCtrls.AspeDescriptionDDP tbShrnuti;
        private Label label5;
        /// <summary>
        /// Place name. It is trimmed and passed as the first argument of the place-and-date format
        /// string.
        /// </summary>
        private AspeTextBox textBoxMisto;
        private Label label6;
        private Label label4;
        /// <summary>
        /// Holds the target path in its likeTextBox. VytvorExcel saves to that text exactly as
        /// written, and returns without output when it is empty.
        /// </summary>
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookSoubor;
        private Button button2;
        private Button bVytvorExcel;
        private Label labelVypracoval;
        /// <summary>
        /// Date printed in the place-and-date line. Its Value is cast to DateTime when the sheet is
        /// written.
        /// </summary>
        private AspeDateTimePicker aspeDateTimePicker1;
        private SaveFileDialog saveFileDialog1;
        /// <summary>
        /// Author field. Its likeTextBox text is appended directly after the author label in the
        /// last written row.
        /// </summary>
        private modulCiselniky.ucAutoLookUpTextBox ucAutoLookVypracoval;
        private CachedCR_Cerpani_MesicniMnCelk cachedCR_Cerpani_MesicniMnCelk1;
        /// <summary>
        /// Shows the variant currency set in the constructor.
        /// </summary>
        private Label labelMena;
        private DropDownPanel dropDownPanel2;
        /// <summary>
        /// The three ordering options share dropDownPanel2, so exactly one stays checked;
        /// rbPoradiSehrani is the designer default. The checked one decides both the server
        /// parameter tipCeny and the left-to-right order of the bidder columns.
        /// </summary>
        private AspeRadioButton rbDodavatele;
        private AspeRadioButton rbCeny;
        private AspeRadioButton rbPoradiSehrani;
        private Label cislo_sestavy;
        #endregion


        /// <summary>
        /// The passed element is walked up through its parents until a variant is found. The
        /// variant supplies the currency, its key and the list of matched bids.
        /// </summary>
        public PosouzeniCeny(IPrvek prvek)
        {
            // Must run first, because every control used below, including labelMena and the combo,
            // is created here.
            InitializeComponent();

            _prvek = prvek;

            // Precondition: the element itself or one of its ancestors implements IVarianta. If
            // the element already is a variant, the loop body never runs.
            while (!(_prvek is IVarianta))
                _prvek = _prvek.Parent;

            // The currency is fetched once here. Later exports reuse the stored text instead of
            // asking the variant again.
            mena = (_prvek as IVarianta).VratMenuVarianty();
            this.labelMena.Text = mena;

            // Matches the designer default of percent mode. From here on rbProcento_CheckedChanged
            // keeps the two threshold fields in step.
            this.c1ExTextBoxCastka.Enabled = false;

            kodVarianty = (_prvek as IVarianta).KodVety;

            // The variant key is concatenated straight into the SQL text. One row is returned per
            // bid, joined to its partner record.
            this.dsSehraneNab = (_prvek as IVarianta).ProvedPrikazVracejiciData("SELECT * FROM n_zakazky_var, c_partneri WHERE (n_zakazky_var.k_varianta = " + (_prvek as IVarianta).KodVety + ") AND (c_partneri.kod = n_zakazky_var.k_dodavatel)");
            // With no bids, the error is shown and Close is requested from inside the constructor.
            // The combo below is still filled, with no items.
            if (this.dsSehraneNab.Tables[0].Rows.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show(StringResource.GetString("strPosouzeniCenyNejsouNab"),
                        "Aspe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                this.Close();
            }

            // Clearing first makes each item index equal its row index, which the average
            // calculation relies on.
            this.checkedComboPrumCena.Items.Clear();
            // Combo items are added in the same order as the dsSehraneNab rows. The average-price
            // calculation depends on that order.
            foreach (DataRow dr in this.dsSehraneNab.Tables[0].Rows)
            {
                // The item text joins three trimmed columns with " - ". Every item starts
                // unchecked, so the average stays 0 until the user checks at least one bidder.
                this.checkedComboPrumCena.Items.Add(dr["znacka1"].ToString().Trim() + " - " + dr["nazev1"].ToString().Trim() + " - " + dr["nazev"].ToString().Trim(), false);               
            }
        }

     
        /// <summary>
        /// Closes without exporting; no file is written and no server request is made.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

   

        /// <summary>
        /// Only one threshold field is editable at a time, matching the selected mode.
        /// </summary>
        private void rbProcento_CheckedChanged(object sender, EventArgs e)
        {
            // When percent mode is checked, the percent field is enabled and the amount field
            // disabled. Any other state, which here means amount mode, does the reverse.
            if (this.rbProcento.Checked)
            {
                this.c1TextBox_Procento.Enabled = true;
                this.c1ExTextBoxCastka.Enabled = false;
            }
            else
            {
                this.c1TextBox_Procento.Enabled = false;
                this.c1ExTextBoxCastka.Enabled = true;
            }
        }


        #region Vytvoreni Excel souboru

        /// <summary>
        /// Nastavuje licenci pro aspose
        /// </summary>
        public void Nastav_licenci_ASPOSE()
        {
            // Both licenses are read from embedded resources of the assembly that contains
            // Tools.Resource. GridDesktop and Cells are licensed separately.
            Assembly asm = Assembly.GetAssembly(typeof(AspeClient.Tools.Resource));
            
			// GetManifestResourceStream matches the exact resource name, so these strings must
			// equal the embedded file names, including their namespace prefix.
			Stream aspeGridStream = asm.GetManifestResourceStream("AspeClient.Tools.Resources.Aspose.Cells.GridDesktop.xml");
            Stream aspeCellsStream = asm.GetManifestResourceStream("AspeClient.Tools.Resources.Aspose.Cells.xml");

            // Called at the start of each export and before the Workbook is created, so the
            // licence is in place for every workbook this form builds.
            new Aspose.Cells.GridDesktop.License().SetLicense(aspeGridStream);
            new Aspose.Cells.License().SetLicense(aspeCellsStream);
        }


        /// <summary>
        /// Nastaví logo Aspe jako stream do proměnné logoASPE.
        /// </summary>
		protected void Nastav_logo_ASPE(string nazev_bmp_souboru)
        {
            // Searches the executing assembly, not the one that holds Tools.Resource, so the
            // bitmap has to be embedded in the assembly that contains this form.
            Assembly a = System.Reflection.Assembly.GetExecutingAssembly();
            string[] resources = a.GetManifestResourceNames();
            string resource_name = "";
            // Any resource name that contains the given text is a match, and the loop does not
            // stop at the first one. When several names match, the last one in the returned order
            // wins.
            foreach (string resourceName in resources)
            {
                if (resourceName.Contains(nazev_bmp_souboru))
                {
                    resource_name = resourceName;
                }
            }
            // The new stream replaces any earlier one in the field. It is read later, when the
            // picture is added to the sheet.
            logoASPE = a.GetManifestResourceStream(resource_name);
        }


        /// <summary>
        /// Export runs on a separate thread while a modal progress window runs on the UI thread.
        /// ShowDialog blocks until the progress window closes and Join then waits for the export
        /// thread, so error is read only after the export has finished.
        /// </summary>
        private void bVytvorExcel_Click(object sender, EventArgs e)
        {
            // Reset on each run, so an earlier failure cannot turn a successful export into an
            // error message.
            error = false;
            this.hlaska_progressu = StringResource.GetString("strRekapNOProvadimExport");
            // The "ASPE" call-context value is captured on the UI thread and handed to the worker,
            // which reinstates it before exporting.
            ObecnyThread thread = new ObecnyThread(System.Runtime.Remoting.Messaging.CallContext.GetData("ASPE"));
            // ProvedExport does the work on the thread started below, and ExportHotovo raises the
            // completion flag that ends the polling loop.
            thread.OnOperaceProved += new ObecnyThread.OperaceProvedCallBack(ProvedExport);
            thread.OnOperaceHotova += new ObecnyThread.OperaceHotovaCallBack(ExportHotovo);

            // The export thread starts before the progress window exists. ShowDialog below then
            // blocks the UI thread until DoSomeWork ends the window.
            System.Threading.Thread thrParametrizace = new System.Threading.Thread(thread.Starter);
            thrParametrizace.Start();
            ProgressWindow pForm = new ProgressWindow();
            // Infinite mode shows a running indicator with the polled text instead of a
            // percentage.
            pForm.InfiniteMode = true;

            // The poller runs on a thread-pool thread and receives the window through its
            // IProgressCallback interface.
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(DoSomeWork), pForm);
            pForm.ShowDialog();
            thrParametrizace.Join();

            // The error flag is read after Join has returned, so the last value written by the
            // export thread is the one tested here.
            if (!error)
            {
                System.Windows.Forms.MessageBox.Show(StringResource.GetString("strRekapNOExportOK"), StringResource.GetString("strObecna001"),
                   System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(StringResource.GetString("strRekapNOExportError"), StringResource.GetString("strObecna001"),
                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

            // The form closes after every run, successful or not, so a new export needs the form
            // to be opened again.
            this.Close();
        }

       

        /// <summary>
        /// Runs on the worker thread. The call context is set first so that server calls made
        /// during the export see the caller's context.
        /// </summary>
        private void ProvedExport(object context, object status)
        {
            this.th_end = false;
            System.Runtime.Remoting.Messaging.CallContext.SetData("ASPE", context);
            // Everything happens inside this one call: validation, the licence, the server
            // request, building the sheet and saving the file.
            this.VytvorExcel();
        }

        /// <summary>
        /// Signals DoSomeWork to stop polling, which ends the progress window.
        /// </summary>
        private void ExportHotovo(object status)
        {
            this.th_end = true;
        }

        /// <summary>
        /// Polls every 250 ms until the user aborts or the export reports completion. End is called
        /// in every case, including after an exception, so the modal window always closes.
        /// </summary>
        private void DoSomeWork(object status)
        {
            // If the state object is not an IProgressCallback, ipc is null. Begin then throws, the
            // catch swallows the exception, and the null check in finally skips End.
            IProgressCallback ipc = status as IProgressCallback;

            try
            {
                ipc.Begin();

                for (int i = 0; true; ++i)
                {
                    // The text is sent on every pass, so a change to hlaska_progressu appears
                    // within one polling interval.
                    ipc.SetText(this.hlaska_progressu);

                    // Aborting ends only this loop and the window. The export thread keeps
                    // running, and Join in the click handler still waits for it.
                    if (ipc.IsAborting)
                        return;

                    if (th_end == true)
                        return;

                    // The 250 ms pause limits how long the window stays open after the export
                    // reports completion.
                    System.Threading.Thread.Sleep(250);
                }
            }
            catch
            {

                // Any exception from the callback ends the polling quietly, and finally still
                // closes the window.
                return;
            }
            finally
            {
                if (ipc != null)
                    ipc.End();
            }


        }


 


        /// <summary>
        /// Runs on the worker thread and sets error for the caller. An empty target path returns
        /// before any output is produced and leaves error unchanged. Any exception while building
        /// or saving the workbook only sets error, and no partial file is reported.
        /// </summary>
        private void VytvorExcel()
        {

            if (this.ucAutoLookSoubor.likeTextBox.Text == "")
                return;



            try
            {
                // The percent threshold is read only when percent mode is selected, and the amount
                // only when amount mode is selected. The other field is ignored, even if it holds
                // text that is not a number.
                if (rbProcento.Checked)
                        procenta = Convert.ToInt32(c1TextBox_Procento.Text);
                
            }
            catch
            {
                // Returns before the licence, the server call or the workbook, so nothing is
                // written. Convert.ToInt32 accepts only whole numbers, so text such as 12.5 also
                // ends up here.
                error = true;
                System.Windows.Forms.MessageBox.Show(StringResource.GetString("strPosouzeniCenyProcNeniCislo"), "Aspe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
            try
            {
                if (rbCastka.Checked)
                    castka = Convert.ToDecimal(c1ExTextBoxCastka.Text);
            }
            catch
            {
                // The same early exit applies to an amount that Convert.ToDecimal cannot parse in
                // the current culture.
                error = true;
                System.Windows.Forms.MessageBox.Show(StringResource.GetString("strPosouzeniCenyCastkaNeniCislo"), "Aspe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
            
            try
            {
 
                // The licence and logo are set up inside this try, so any exception they raise
                // also ends the run with error set.
                this.Nastav_licenci_ASPOSE();
                this.Nastav_logo_ASPE(this.nazevLogo);

                // Price ordering sends 1, supplier ordering sends 2 and the default (order of
                // matching) sends 0.
                int tipCeny = 0;
                if (rbCeny.Checked)
                    tipCeny = 1;
                if (rbDodavatele.Checked)
                    tipCeny = 2;

                // Root-unit display sends 1, whole-construction display sends 2 and "do not print"
                // (the default) sends 0.
                int tipZobrazeni = 0;
                if (rbZKoreneUtvaru.Checked)
                    tipZobrazeni = 1;
                if (rbZeStavby.Checked)
                    tipZobrazeni = 2;

                // Positional parameters for the print request, in this order: element, ordering
                // code, display code.
                object[] oo = new object[3];

                oo[0] = _prvek;
                oo[1] = tipCeny;
                oo[2] = tipZobrazeni;

                // The returned dataset is read by table name below: Zaokrouhleni, SehraneNabidky,
                // Stavba, Zadavatel and InvestCena. VratChybnePolozky also reads investor and
                // every table after it, treating each of those as one bidder's bill.
                DataSet ds_tisk = SdileneObjekty.ModulASPESpravce.Tisk(tisk.POSOUZENICEN_STROM, oo);
				
				// Decimal counts for quantity, unit price and total price come from the first
				// "Zaokrouhleni" row. A value that does not parse becomes 0.
				Int32.TryParse(ds_tisk.Tables["Zaokrouhleni"].Rows[0]["pocet_des_mnoz_pr"].ToString(), out mnozstviZaokrouhleni);
                Int32.TryParse(ds_tisk.Tables["Zaokrouhleni"].Rows[0]["pocet_des_jedn_oc_pr"].ToString(), out jcZaokrouhleni);
                Int32.TryParse(ds_tisk.Tables["Zaokrouhleni"].Rows[0]["pocet_des_celk_oc_pr"].ToString(), out celkCenaZaoukrouhleni);


                // Holds the sum of the checked offer prices, then their mean. It stays 0 when
                // nothing is checked.
                decimal prumCena = 0M;

                // The count check also keeps the division below from having a zero divisor.
                if (this.checkedComboPrumCena.CheckedItems.Count != 0)
                {

                    // Checked indices refer to dsSehraneNab rows. This relies on the combo having
                    // been filled from those rows in the same order in the constructor.
                    foreach (int indexVybranePolozky in this.checkedComboPrumCena.CheckedIndices)
                    {
                        // The bid code comes from dsSehraneNab, but the price comes from the
                        // server's SehraneNabidky. If no row there has that code, indexing [0]
                        // throws and the run ends with error set.
                        prumCena = prumCena + (decimal)ds_tisk.Tables["SehraneNabidky"].Select("kod = " + (int)dsSehraneNab.Tables[0].Rows[indexVybranePolozky]["kod"])[0]["nabidkova_cena"];
                    }

                    // Plain mean of the offer prices of the checked bidders. For example, 100000
                    // and 120000 give 110000. With nothing checked it stays 0, and the
                    // deviation-from-average row is left empty.
                    prumCena = prumCena / this.checkedComboPrumCena.CheckedItems.Count;
                }


                // Bidder rows in column order. Every later per-bidder loop, and every header band
                // width, uses its row count.
                DataTable uchazeci = null;

                // The ordering radio buttons are exclusive and one of them is always checked
                // (rbPoradiSehrani by default). ToTable copies the sorted view, and that copy
                // fixes the left-to-right column order of bidders.
                if (this.rbPoradiSehrani.Checked)
                {
                    DataView dataview = ds_tisk.Tables["SehraneNabidky"].DefaultView;
                    dataview.Sort = "poradi asc";
                    // ToTable copies the rows in view order together with all the columns the
                    // server returned, so later code can read poradi, nazev_uchazec and
                    // nabidkova_cena from the copy.
                    uchazeci = dataview.ToTable();
                }
                if (this.rbCeny.Checked)
                {
                    DataView dataview = ds_tisk.Tables["SehraneNabidky"].DefaultView;
                    // Cheapest offer first, so the cheapest bidder lands in column C.
                    dataview.Sort = "nabidkova_cena asc";
                    uchazeci = dataview.ToTable();
                }
                if (this.rbDodavatele.Checked)
                {
                    DataView dataview = ds_tisk.Tables["SehraneNabidky"].DefaultView;
                    // Sorted by the bidder name column.
                    dataview.Sort = "uchazec asc";
                    uchazeci = dataview.ToTable();
                }


                Workbook workbook = new Workbook(); //создаём	новый	документ	Aspose
                Aspose.Cells.Worksheet worksheet = workbook.Worksheets[0]; //получили первый лист
                // Row 1 is set to 20 points high to fit the 16-point title.
                worksheet.Cells.Rows[0].Height = 20;
                // The sheet is renamed from the string resources. A new workbook has one sheet,
                // and no other sheet is added.
                worksheet.Name = StringResource.GetString("strPosouzeniCenyTabPosouzeni");

                // The generation date is placed in the column just right of the last bidder:
                // column index 1 + number of bids.
                worksheet.Cells[0, 1 + this.dsSehraneNab.Tables[0].Rows.Count].PutValue(StringResource.GetString("strPosouzeniCenyGenerovanoDne") + DateTime.Now.ToShortDateString());
                // The title goes into B1. A1 is left for the logo and its caption, which are
                // written at the end.
                worksheet.Cells["B1"].PutValue(StringResource.GetString("strPosouzeniCenyVysledekPosCeny"));

                // Merge takes zero-based first row, first column, row count and column count, so
                // this joins B1:C1.
                worksheet.Cells.Merge(0, 1, 1, 2);

                Aspose.Cells.Style style = null;
                style = worksheet.Cells[0, 1].GetStyle();
                style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                style.Font.IsBold = true;
                style.Font.Size = 16;
                // Only B1 is styled. The merged title shows B1's alignment, bold face and 16-point
                // size.
                worksheet.Cells[0, 1].SetStyle(style);

                worksheet.Cells["A2"].PutValue(StringResource.GetString("strPosouzeniCenyPodPorCislem"));
                // Joins A2:B2. The cells to its right in row 2 hold each bidder's rank, from
                // column C on.
                worksheet.Cells.Merge(1, 0, 1, 2);

                style = worksheet.Cells[1, 0].GetStyle();

                style.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                style.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                style.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                style.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                style.Font.IsBold = true;
                worksheet.Cells[1, 0].SetStyle(style);
                // Both cells of the merge get the bordered style, so the box is closed on every
                // side.
                worksheet.Cells[1, 1].SetStyle(style);


                worksheet.Cells["A3"].PutValue(StringResource.GetString("strPosouzeniCenyVerZakazka"));

                style = worksheet.Cells[2, 0].GetStyle();
                style.Font.IsBold = true;
                worksheet.Cells[2, 0].SetStyle(style);
                // Construction name from the first Stavba row. An empty Stavba table makes Rows[0]
                // throw, which ends the run with error set.
                worksheet.Cells["B3"].PutValue(ds_tisk.Tables["Stavba"].Rows[0]["stavba"].ToString());
                style = worksheet.Cells[2, 1].GetStyle();
                style.Font.IsBold = true;
                style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                style.ForegroundColor = Color.WhiteSmoke;
                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                worksheet.Cells[2, 1].SetStyle(style);

                
                worksheet.Cells["A4"].PutValue(StringResource.GetString("strPosouzeniCenyZadavatel"));
                style = worksheet.Cells[3, 0].GetStyle();
                style.Font.IsBold = true;
                worksheet.Cells[3, 0].SetStyle(style);

                // B4 stays empty when Zadavatel has no rows or when its first value is null or
                // DBNull.
                if (ds_tisk.Tables["Zadavatel"].Rows.Count != 0)
                    if (ds_tisk.Tables["Zadavatel"].Rows[0][0] != null)
                        if (ds_tisk.Tables["Zadavatel"].Rows[0][0] != DBNull.Value)
                            worksheet.Cells["B4"].PutValue(ds_tisk.Tables["Zadavatel"].Rows[0][0].ToString().Trim());

                style = worksheet.Cells[3, 1].GetStyle();
                style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                worksheet.Cells[3, 1].SetStyle(style);

                worksheet.Cells["A5"].PutValue(StringResource.GetString("strPosouzeniCenyKontrolniSoupisPraci"));
                style = worksheet.Cells[4, 0].GetStyle();
                style.Font.IsBold = true;
                worksheet.Cells[4, 0].SetStyle(style);
                // The reference price oc is unboxed straight to decimal, so a DBNull here throws
                // and ends the run with error set. The same value later drives the row for
                // deviation from the reference price.
                worksheet.Cells["B5"].PutValue((decimal)ds_tisk.Tables["InvestCena"].Rows[0]["oc"]);




                string nasobitel = "";
                string formatovani = "";
                // Builds an Excel number format with as many decimals as the total-price
                // precision. For example, 2 gives "#,##0.00" and 0 gives "#,##0".
                for (int i = 0; i < this.celkCenaZaoukrouhleni; i++)
                    nasobitel += "0";

                if (celkCenaZaoukrouhleni == 0)
                    formatovani = "#,##0";
                else
                    formatovani = "#,##0." + nasobitel;


                style = worksheet.Cells[4, 1].GetStyle();
                style.Font.IsBold = true;
                style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                style.ForegroundColor = Color.WhiteSmoke;
                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                style.Custom = formatovani;
                // B5 shows the reference price with the total-price number format built above.
                worksheet.Cells[4, 1].SetStyle(style);

                worksheet.Cells["A6"].PutValue(StringResource.GetString("strPosouzeniCenyPrumCena"));

                style = worksheet.Cells[5, 0].GetStyle();
                style.Font.IsBold = true;
                worksheet.Cells[5, 0].SetStyle(style);
                // Average price in B6. It is 0 when no bidder was checked.
                worksheet.Cells["B6"].PutValue(prumCena);
                style = worksheet.Cells[5, 1].GetStyle();
                style.Font.IsBold = true;
                style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                style.ForegroundColor = Color.WhiteSmoke;
                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                style.Custom = formatovani;
                worksheet.Cells[5, 1].SetStyle(style);



                worksheet.Cells["A7"].PutValue(StringResource.GetString("strPosouzeniCenyNabCena"));
                // A7 and A8 receive the same label, and both rows later hold the same offer price
                // for each bidder.
                worksheet.Cells["A8"].PutValue(StringResource.GetString("strPosouzeniCenyNabCena"));
                worksheet.Cells["A9"].PutValue(StringResource.GetString("strPosouzeniCenyOdchylkaPrumCena"));
                worksheet.Cells["A10"].PutValue(StringResource.GetString("strPosouzeniCenyOdchylkaInvCena"));


                // Each label in rows 7 to 10 is merged across A:B, matching the two label columns
                // used throughout the sheet.
                worksheet.Cells.Merge(6, 0, 1, 2);
                worksheet.Cells.Merge(7, 0, 1, 2);
                worksheet.Cells.Merge(8, 0, 1, 2);
                worksheet.Cells.Merge(9, 0, 1, 2);

                // One bold style taken from A7 is reused for the other three labels.
                style = worksheet.Cells[6, 0].GetStyle();
                style.Font.IsBold = true;
                worksheet.Cells[6, 0].SetStyle(style);
                worksheet.Cells[7, 0].SetStyle(style);
                worksheet.Cells[8, 0].SetStyle(style);
                worksheet.Cells[9, 0].SetStyle(style);


                worksheet.Cells["A11"].PutValue(StringResource.GetString("strPosouzeniCenyKontrolaUplnosti"));
                // Header band for the completeness checks: shaded, with a medium border above and
                // a thin one below.
                worksheet.Cells.Merge(10, 0, 1, 2);
                style = worksheet.Cells[10, 0].GetStyle();
                style.Font.IsBold = true;
                style.ForegroundColor = Color.LightGray;
                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                style.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                style.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                worksheet.Cells[10, 0].SetStyle(style);
                worksheet.Cells[10, 1].SetStyle(style);


                worksheet.Cells["A12"].PutValue(StringResource.GetString("strPosouzeniCenyKontrolaStruktury"));
                worksheet.Cells["A13"].PutValue(StringResource.GetString("strPosouzeniCenyKontrolaDilciSoupisy"));
                worksheet.Cells["A14"].PutValue(StringResource.GetString("strPosouzeniCenyKontrolaPocetPol"));

                // Labels for the three checks in rows 12 to 14, each merged across A:B.
                worksheet.Cells.Merge(11, 0, 1, 2);
                worksheet.Cells.Merge(12, 0, 1, 2);
                worksheet.Cells.Merge(13, 0, 1, 2);


                // The band over the bidder columns is one merge starting at column C. With three
                // bidders it spans C11:E11.
                worksheet.Cells.Merge(10, 2, 1, uchazeci.Rows.Count);
                for (int i = 0; i < uchazeci.Rows.Count; i++)
                {
                    // Borders are set cell by cell because each cell of a merged range keeps its
                    // own border settings.
                    style = worksheet.Cells[10, i + 2].GetStyle();
                    style.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.ForegroundColor = Color.LightGray;
                    style.Pattern = Aspose.Cells.BackgroundType.Solid;
                    worksheet.Cells[10, i + 2].SetStyle(style);
                }


                // Column index 2 is C, the first bidder column. The third bidder in sort order
                // therefore lands in column E.
                int uchazeciIndex = 2;
                foreach (DataRow uchazec in uchazeci.Rows)
                {
                    // Rank from the poradi column, placed in row 2 next to the A2:B2 label.
                    worksheet.Cells[1, uchazeciIndex].PutValue(uchazec["poradi"]);
                    style = worksheet.Cells[1, uchazeciIndex].GetStyle();
                    style.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                    style.Font.IsBold = true;
                    worksheet.Cells[1, uchazeciIndex].SetStyle(style);

                    worksheet.Cells[2, uchazeciIndex].PutValue(uchazec["nazev_uchazec"]);
                    // The bidder name is merged over rows 3 to 6 of its column, so the style for
                    // rows 4 to 6 only adds the side borders.
                    worksheet.Cells.Merge(2, uchazeciIndex, 4, 1);
                    // The merged name cell wraps its text and is shaded like the header bands.
                    style = worksheet.Cells[2, uchazeciIndex].GetStyle();
                    style.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                    style.IsTextWrapped = true;
                    style.Font.IsBold = true;
                    style.ForegroundColor = Color.LightGray;
                    style.Pattern = Aspose.Cells.BackgroundType.Solid;
                    worksheet.Cells[2, uchazeciIndex].SetStyle(style);

                    style = worksheet.Cells[3, uchazeciIndex].GetStyle();
                    style.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    worksheet.Cells[3, uchazeciIndex].SetStyle(style);
                    worksheet.Cells[4, uchazeciIndex].SetStyle(style);
                    worksheet.Cells[5, uchazeciIndex].SetStyle(style);

                    // Both offer-price rows (7 and 8) receive the same value.
                    worksheet.Cells[6, uchazeciIndex].PutValue(uchazec["nabidkova_cena"]);
                    worksheet.Cells[7, uchazeciIndex].PutValue(uchazec["nabidkova_cena"]);

                    // One bordered, centred style with the price format is reused for rows 7 to 10
                    // of this column.
                    style = worksheet.Cells[6, uchazeciIndex].GetStyle();
                    style.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.Custom = formatovani;
                    style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                    worksheet.Cells[6, uchazeciIndex].SetStyle(style);
                    worksheet.Cells[7, uchazeciIndex].SetStyle(style);

                    // Percentage deviation from the average price, rounded to 2 places. For
                    // example, 105000 against an average of 100000 gives 105000 / 1000 - 100 =
                    // 5.00. A zero average leaves the cell empty.
                    if (prumCena != 0)
                    {
                        worksheet.Cells[8, uchazeciIndex].PutValue(Znacky.Round5((decimal)uchazec["nabidkova_cena"] / (prumCena / 100) - 100, 2));
                    }
                    // The same calculation against the client's reference price "oc". A zero
                    // reference leaves the cell empty.
                    if ((decimal)ds_tisk.Tables["InvestCena"].Rows[0]["oc"] != 0)
                    {
                        worksheet.Cells[9, uchazeciIndex].PutValue(Znacky.Round5((decimal)uchazec["nabidkova_cena"] / ((decimal)ds_tisk.Tables["InvestCena"].Rows[0]["oc"] / 100) - 100, 2));
                    }
                    // The deviation percentages reuse the price style, so they are shown with the
                    // same number of decimals as the prices.
                    worksheet.Cells[8, uchazeciIndex].SetStyle(style);
                    worksheet.Cells[9, uchazeciIndex].SetStyle(style);

                    // The structure, sub-bill and item-count checks are always written as "yes".
                    // No data is consulted for them.
                    worksheet.Cells[11, uchazeciIndex].PutValue(StringResource.GetString("strPosouzeniCenyANO"));
                    worksheet.Cells[12, uchazeciIndex].PutValue(StringResource.GetString("strPosouzeniCenyANO"));
                    worksheet.Cells[13, uchazeciIndex].PutValue(StringResource.GetString("strPosouzeniCenyANO"));
                    style = worksheet.Cells[11, uchazeciIndex].GetStyle();
                    style.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                    worksheet.Cells[11, uchazeciIndex].SetStyle(style);
                    worksheet.Cells[12, uchazeciIndex].SetStyle(style);
                    worksheet.Cells[13, uchazeciIndex].SetStyle(style);
                    // Moves to the next bidder column.
                    uchazeciIndex++;
                }


                // Detail sections start below the fixed header block. Row index 16 is sheet row
                // 17, and every section advances runningIndex by the rows it uses.
                int runningIndex = 16;


                // Must run after the thresholds, the currency and the total-price decimals are set
                // above, because the comparison reads those fields directly.
                System.Collections.ArrayList vychozi = VratChybnePolozky(ds_tisk);

                System.Collections.ArrayList polozkyKontPorCislaVypis = vychozi[0] as System.Collections.ArrayList;
                System.Collections.ArrayList polozkyKontNazvuVypis = vychozi[1] as System.Collections.ArrayList;
                System.Collections.ArrayList polozkyKontMJVypis = vychozi[2] as System.Collections.ArrayList;
                System.Collections.ArrayList polozkyKontMnozstviVypis = vychozi[3] as System.Collections.ArrayList;
                // One row of seven flags per bidder table. Its rows fill every yes/no row below,
                // one bidder column per row.
                DataTable dtZmeny = vychozi[4] as DataTable;
                System.Collections.ArrayList polozkyKontCenaVypis = vychozi[5] as System.Collections.ArrayList;
                System.Collections.ArrayList chybiciPolozky = vychozi[6] as System.Collections.ArrayList;


                // Collects the messages for one merged cell. It is cleared before each cell is
                // filled.
                string jasaltku = "";

                worksheet.Cells["A15"].PutValue(StringResource.GetString("strPosouzeniCenyKontrolaPolSoupisuPraci"));
                worksheet.Cells.Merge(14, 0, 1, 2);
                // Header band for the item checks, built the same way as the completeness band in
                // row 11.
                worksheet.Cells.Merge(14, 2, 1, uchazeci.Rows.Count);
                style = worksheet.Cells[14, 0].GetStyle();
                style.Font.IsBold = true;
                style.ForegroundColor = Color.LightGray;
                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                style.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                style.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                worksheet.Cells[14, 0].SetStyle(style);
                worksheet.Cells[14, 1].SetStyle(style);
                for (int i = 0; i < uchazeci.Rows.Count; i++)
                {
                    style = worksheet.Cells[14, i + 2].GetStyle();
                    style.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.ForegroundColor = Color.LightGray;
                    style.Pattern = Aspose.Cells.BackgroundType.Solid;
                    worksheet.Cells[14, i + 2].SetStyle(style);
                }



                // Row 16 holds the label for the order-number check, and its flags fill the same
                // row from column C on.
                worksheet.Cells["A16"].PutValue(StringResource.GetString("strPosouzeniCenyPorCisla"));
                worksheet.Cells.Merge(15, 0, 1, 2);


                uchazeciIndex = 2;
                // dtZmeny rows follow the order of the bidder tables in ds_tisk, which the server
                // creates in the same sort order as uchazeci used for the columns above.
                foreach (DataRow dr in dtZmeny.Rows)
                {
                    // Flag 0 is shown as yes when true and as no when false, and the no is printed
                    // in red.
                    worksheet.Cells[15, uchazeciIndex].PutValue((bool)dr[0] ? StringResource.GetString("strPosouzeniCenyANO") : StringResource.GetString("strPosouzeniCenyNE"));
                    style = worksheet.Cells[15, uchazeciIndex].GetStyle();
                    style.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;

                    if (!(bool)dr[0])
                        style.Font.Color = Color.Red;
                    worksheet.Cells[15, uchazeciIndex].SetStyle(style);
                    uchazeciIndex++;
                }

                // Message rows appear only when at least one order-number mismatch was found. With
                // none, the next label goes straight into row 17.
                if (polozkyKontPorCislaVypis.Count != 0)
                {
                    // Each pass fills one row and takes up to 31 messages from the list. For
                    // example, 70 messages become rows holding 31, 31 and 8.
                    do
                    {
                        style = worksheet.Cells[runningIndex, 0].GetStyle();
                        style.IsTextWrapped = true;
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        worksheet.Cells[runningIndex, 0].SetStyle(style);
                        // The message cell is merged across both label columns and every bidder
                        // column.
                        worksheet.Cells.Merge(runningIndex, 0, 1, 2 + this.dsSehraneNab.Tables[0].Rows.Count);
                        // The row height grows with the number of messages still left, starting
                        // from the current height, and is capped at 546 pixels. For example, 5
                        // remaining messages at 17 px give 5·17+20 = 105.
                        if ((polozkyKontPorCislaVypis.Count * worksheet.Cells.GetRowHeightPixel(runningIndex) + 20) < 546)
                            worksheet.Cells.SetRowHeightPixel(runningIndex, polozkyKontPorCislaVypis.Count * worksheet.Cells.GetRowHeightPixel(runningIndex) + 20);
                        else
                            worksheet.Cells.SetRowHeightPixel(runningIndex, 546);

                       
                        // Each message row is grouped and collapsed, so the detail stays hidden
                        // until the group is expanded.
                        worksheet.Cells.GroupRows(runningIndex, runningIndex, true);
                        jasaltku = "";
                        // At most 31 messages go into one cell. Longer lists continue in further
                        // rows. Messages are removed from the list as they are written, so the
                        // list is empty afterwards.
                        for (int i = 0; i < 31; i++)
                        {
                            // Every message ends with a line break, including the last one in the
                            // cell.
                            jasaltku += polozkyKontPorCislaVypis[0].ToString().Trim() + Environment.NewLine ;
                            polozkyKontPorCislaVypis.RemoveAt(0);

                            if (polozkyKontPorCislaVypis.Count == 0)
                                break;
                        }
                        worksheet.Cells[runningIndex, 0].PutValue(jasaltku);


                        // Next free row, for the following label or message row.
                        runningIndex++;
                    }
                    while (polozkyKontPorCislaVypis.Count != 0);
                }
                // This writes at runningIndex, which equals 16 when there were no order-number
                // messages. The label row therefore follows directly after any message rows.
                worksheet.Cells[runningIndex, 0].PutValue(StringResource.GetString("strPosouzeniCenyZatrideniPol"));
                // The label is merged across A:B, and the flags fill the bidder columns of the
                // same row.
                worksheet.Cells.Merge(runningIndex, 0, 1, 2);


                uchazeciIndex = 2;
                foreach (DataRow dr in dtZmeny.Rows)
                {
                    // Flag 4 (missing or extra item) is shown here and again in the later "all
                    // items" row.
                    worksheet.Cells[runningIndex, uchazeciIndex].PutValue((bool)dr[4] ? StringResource.GetString("strPosouzeniCenyANO") : StringResource.GetString("strPosouzeniCenyNE"));
                    style = worksheet.Cells[runningIndex, uchazeciIndex].GetStyle();
                    style.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;

                    if (!(bool)dr[4])
                        style.Font.Color = Color.Red;
                    worksheet.Cells[runningIndex, uchazeciIndex].SetStyle(style);
                    uchazeciIndex++;
                }
                // Moves past the classification row to where the missing or extra item messages
                // start.
                runningIndex++;

                jasaltku = "";
                // Missing and extra item messages sit under the classification row because both
                // report flag 4. The same chunking, row-height and grouping rules apply as for the
                // order-number messages.
                if (chybiciPolozky.Count != 0)
                {
                    do
                    {
                        style = worksheet.Cells[runningIndex, 0].GetStyle();
                        style.IsTextWrapped = true;
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        worksheet.Cells[runningIndex, 0].SetStyle(style);
                        worksheet.Cells.Merge(runningIndex, 0, 1, 2 + this.dsSehraneNab.Tables[0].Rows.Count);
                        if ((chybiciPolozky.Count * worksheet.Cells.GetRowHeightPixel(runningIndex) + 20) < 546)
                            worksheet.Cells.SetRowHeightPixel(runningIndex, chybiciPolozky.Count * worksheet.Cells.GetRowHeightPixel(runningIndex) + 20);
                        else
                            worksheet.Cells.SetRowHeightPixel(runningIndex, 546);

                       
                        worksheet.Cells.GroupRows(runningIndex, runningIndex, true);
                        jasaltku = "";
                        for (int i = 0; i < 31; i++)
                        {
                            jasaltku += chybiciPolozky[0].ToString().Trim() + Environment.NewLine ;
                            chybiciPolozky.RemoveAt(0);

                            if (chybiciPolozky.Count == 0)
                                break;
                        }
                        worksheet.Cells[runningIndex, 0].PutValue(jasaltku);


                        runningIndex++;
                    }
                    while (chybiciPolozky.Count != 0);
                }
                // Description row, filled from flag 1. Its messages follow directly below it.
                worksheet.Cells[runningIndex, 0].PutValue(StringResource.GetString("strPosouzeniCenyPopisPol"));
                worksheet.Cells.Merge(runningIndex, 0, 1, 2);


                uchazeciIndex = 2;
                foreach (DataRow dr in dtZmeny.Rows)
                {
                    worksheet.Cells[runningIndex, uchazeciIndex].PutValue((bool)dr[1] ? StringResource.GetString("strPosouzeniCenyANO") : StringResource.GetString("strPosouzeniCenyNE"));
                    style = worksheet.Cells[runningIndex, uchazeciIndex].GetStyle();
                    style.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;

                    if (!(bool)dr[1])
                        style.Font.Color = Color.Red;
                    worksheet.Cells[runningIndex, uchazeciIndex].SetStyle(style);
                    uchazeciIndex++;
                }
                runningIndex++;





                jasaltku = "";
                // Description mismatch messages, split into rows of up to 31.
                if (polozkyKontNazvuVypis.Count != 0)
                {
                    do
                    {
                        style = worksheet.Cells[runningIndex, 0].GetStyle();
                        style.IsTextWrapped = true;
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        worksheet.Cells[runningIndex, 0].SetStyle(style);
                        worksheet.Cells.Merge(runningIndex, 0, 1, 2 + this.dsSehraneNab.Tables[0].Rows.Count);
                        if ((polozkyKontNazvuVypis.Count * worksheet.Cells.GetRowHeightPixel(runningIndex) + 20) < 546)
                            worksheet.Cells.SetRowHeightPixel(runningIndex, polozkyKontNazvuVypis.Count * worksheet.Cells.GetRowHeightPixel(runningIndex) + 20);
                        else
                            worksheet.Cells.SetRowHeightPixel(runningIndex, 546);

                        
                        worksheet.Cells.GroupRows(runningIndex, runningIndex, true);
                        jasaltku = "";
                        for (int i = 0; i < 31; i++)
                        {
                            jasaltku += polozkyKontNazvuVypis[0].ToString().Trim() + Environment.NewLine ;
                            polozkyKontNazvuVypis.RemoveAt(0);

                            if (polozkyKontNazvuVypis.Count == 0)
                                break;
                        }
                        worksheet.Cells[runningIndex, 0].PutValue(jasaltku);
                        runningIndex++;
                    } while (polozkyKontNazvuVypis.Count != 0);
                }


                // Unit row, filled from flag 2.
                worksheet.Cells[runningIndex, 0].PutValue(StringResource.GetString("strPosouzeniCenyMJ"));
                worksheet.Cells.Merge(runningIndex, 0, 1, 2);


                uchazeciIndex = 2;
                foreach (DataRow dr in dtZmeny.Rows)
                {
                    worksheet.Cells[runningIndex, uchazeciIndex].PutValue((bool)dr[2] ? StringResource.GetString("strPosouzeniCenyANO") : StringResource.GetString("strPosouzeniCenyNE"));
                    style = worksheet.Cells[runningIndex, uchazeciIndex].GetStyle();
                    style.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;

                    if (!(bool)dr[2])
                        style.Font.Color = Color.Red;
                    worksheet.Cells[runningIndex, uchazeciIndex].SetStyle(style);
                    uchazeciIndex++;
                }
                runningIndex++;







                jasaltku = "";
                // Unit mismatch messages, placed under the unit row.
                if (polozkyKontMJVypis.Count != 0)
                {
                    do
                    {
                        style = worksheet.Cells[runningIndex, 0].GetStyle();
                        style.IsTextWrapped = true;
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        worksheet.Cells[runningIndex, 0].SetStyle(style);
                        worksheet.Cells.Merge(runningIndex, 0, 1, 2 + this.dsSehraneNab.Tables[0].Rows.Count);
                        if ((polozkyKontMJVypis.Count * worksheet.Cells.GetRowHeightPixel(runningIndex) + 20) < 546)
                            worksheet.Cells.SetRowHeightPixel(runningIndex, polozkyKontMJVypis.Count * worksheet.Cells.GetRowHeightPixel(runningIndex) + 20);
                        else
                            worksheet.Cells.SetRowHeightPixel(runningIndex, 546);

                        
                        worksheet.Cells.GroupRows(runningIndex, runningIndex, true);
                        jasaltku = "";
                        for (int i = 0; i < 31; i++)
                        {
                            jasaltku += polozkyKontMJVypis[0].ToString().Trim() + Environment.NewLine ;
                            polozkyKontMJVypis.RemoveAt(0);

                            if (polozkyKontMJVypis.Count == 0)
                                break;
                        }
                        worksheet.Cells[runningIndex, 0].PutValue(jasaltku);

                        runningIndex++;
                    } while (polozkyKontMJVypis.Count != 0);
                }

                // Quantity row, filled from flag 3.
                worksheet.Cells[runningIndex, 0].PutValue(StringResource.GetString("strPosouzeniCenyPocetMJ"));
                worksheet.Cells.Merge(runningIndex, 0, 1, 2);


                uchazeciIndex = 2;
                foreach (DataRow dr in dtZmeny.Rows)
                {
                    worksheet.Cells[runningIndex, uchazeciIndex].PutValue((bool)dr[3] ? StringResource.GetString("strPosouzeniCenyANO") : StringResource.GetString("strPosouzeniCenyNE"));
                    style = worksheet.Cells[runningIndex, uchazeciIndex].GetStyle();
                    style.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;

                    if (!(bool)dr[3])
                        style.Font.Color = Color.Red;
                    worksheet.Cells[runningIndex, uchazeciIndex].SetStyle(style);
                    uchazeciIndex++;
                }
                runningIndex++;






                jasaltku = "";
                // Quantity mismatch messages, placed under the quantity row.
                if (polozkyKontMnozstviVypis.Count != 0)
                {
                    do
                    {
                        style = worksheet.Cells[runningIndex, 0].GetStyle();
                        style.IsTextWrapped = true;
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        worksheet.Cells[runningIndex, 0].SetStyle(style);
                        worksheet.Cells.Merge(runningIndex, 0, 1, 2 + this.dsSehraneNab.Tables[0].Rows.Count);
                        if ((polozkyKontMnozstviVypis.Count * worksheet.Cells.GetRowHeightPixel(runningIndex) + 20) < 546)
                            worksheet.Cells.SetRowHeightPixel(runningIndex, polozkyKontMnozstviVypis.Count * worksheet.Cells.GetRowHeightPixel(runningIndex) + 20);
                        else
                            worksheet.Cells.SetRowHeightPixel(runningIndex, 546);

                        
                        worksheet.Cells.GroupRows(runningIndex, runningIndex, true);
                        jasaltku = "";
                        for (int i = 0; i < 31; i++)
                        {
                            jasaltku += polozkyKontMnozstviVypis[0].ToString().Trim() + Environment.NewLine ;
                            polozkyKontMnozstviVypis.RemoveAt(0);

                            if (polozkyKontMnozstviVypis.Count == 0)
                                break;
                        }
                        worksheet.Cells[runningIndex, 0].PutValue(jasaltku);
                        runningIndex++;
                    } while (polozkyKontMnozstviVypis.Count != 0 );
                }

                worksheet.Cells[runningIndex, 0].PutValue(StringResource.GetString("strPosouzeniCenyTechParam"));
                worksheet.Cells.Merge(runningIndex, 0, 1, 2);
                // The technical-parameter band has a thin top border and a medium bottom border,
                // the reverse of the other section bands.
                worksheet.Cells.Merge(runningIndex, 2, 1, uchazeci.Rows.Count);
                style = worksheet.Cells[runningIndex, 0].GetStyle();
                style.Font.IsBold = true;
                style.ForegroundColor = Color.LightGray;
                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                style.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                style.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                worksheet.Cells[runningIndex, 0].SetStyle(style);
                worksheet.Cells[runningIndex, 1].SetStyle(style);
                for (int i = 0; i < uchazeci.Rows.Count; i++)
                {
                    style = worksheet.Cells[runningIndex, i + 2].GetStyle();
                    style.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.ForegroundColor = Color.LightGray;
                    style.Pattern = Aspose.Cells.BackgroundType.Solid;
                    worksheet.Cells[runningIndex, i + 2].SetStyle(style);
                }





                // Steps past the band, merges A:B of an empty spacer row and steps past that row
                // too, so one blank row separates the two sections.
                runningIndex++;
                worksheet.Cells.Merge(runningIndex, 0, 1, 2);
                runningIndex++;

                worksheet.Cells[runningIndex, 0].PutValue(StringResource.GetString("strPosouzeniCenyPosouzeniSoupPraci"));
                worksheet.Cells.Merge(runningIndex, 0, 1, 2);
                // Header band for the bill-of-works assessment, styled like the completeness band.
                worksheet.Cells.Merge(runningIndex, 2, 1, uchazeci.Rows.Count);
                style = worksheet.Cells[runningIndex, 0].GetStyle();
                style.Font.IsBold = true;
                style.ForegroundColor = Color.LightGray;
                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                style.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                style.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                worksheet.Cells[runningIndex, 0].SetStyle(style);
                worksheet.Cells[runningIndex, 1].SetStyle(style);
                for (int i = 0; i < uchazeci.Rows.Count; i++)
                {
                    style = worksheet.Cells[runningIndex, i + 2].GetStyle();
                    style.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.ForegroundColor = Color.LightGray;
                    style.Pattern = Aspose.Cells.BackgroundType.Solid;
                    worksheet.Cells[runningIndex, i + 2].SetStyle(style);
                }
                runningIndex++;

                // Row for all sub-bills. Its cells are written once per dtZmeny row, without
                // reading any flag.
                worksheet.Cells[runningIndex, 0].PutValue(StringResource.GetString("strPosouzeniCenyVsechnySoupisy"));
                worksheet.Cells.Merge(runningIndex, 0, 1, 2);


                uchazeciIndex = 2;
                foreach (DataRow dr in dtZmeny.Rows)
                {
                    // Every bidder is always shown as "yes" for all sub-bills.
                    worksheet.Cells[runningIndex, uchazeciIndex].PutValue(StringResource.GetString("strPosouzeniCenyANO"));
                    style = worksheet.Cells[runningIndex, uchazeciIndex].GetStyle();
                    style.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                    worksheet.Cells[runningIndex, uchazeciIndex].SetStyle(style);
                    uchazeciIndex++;
                }
                runningIndex++;


                // Row for all items, filled from flag 4 again.
                worksheet.Cells[runningIndex, 0].PutValue(StringResource.GetString("strPosouzeniCenyVsechnyPol"));
                worksheet.Cells.Merge(runningIndex, 0, 1, 2);


                uchazeciIndex = 2;
                foreach (DataRow dr in dtZmeny.Rows)
                {
                    worksheet.Cells[runningIndex, uchazeciIndex].PutValue((bool)dr[4] ? StringResource.GetString("strPosouzeniCenyANO") : StringResource.GetString("strPosouzeniCenyNE"));
                    style = worksheet.Cells[runningIndex, uchazeciIndex].GetStyle();
                    style.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                    if (!(bool)dr[4])
                        style.Font.Color = Color.Red;
                    worksheet.Cells[runningIndex, uchazeciIndex].SetStyle(style);
                    uchazeciIndex++;
                }
                runningIndex++;


                // Row for unpriced items, filled from flag 5. A red no means at least one such
                // item was found for that bidder.
                worksheet.Cells[runningIndex, 0].PutValue(StringResource.GetString("strPosouzeniCenyNeocenenePol"));
                worksheet.Cells.Merge(runningIndex, 0, 1, 2);


                uchazeciIndex = 2;
                foreach (DataRow dr in dtZmeny.Rows)
                {
                    worksheet.Cells[runningIndex, uchazeciIndex].PutValue((bool)dr[5] ? StringResource.GetString("strPosouzeniCenyANO") : StringResource.GetString("strPosouzeniCenyNE"));
                    style = worksheet.Cells[runningIndex, uchazeciIndex].GetStyle();
                    style.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;

                    if (!(bool)dr[5])
                        style.Font.Color = Color.Red;
                    worksheet.Cells[runningIndex, uchazeciIndex].SetStyle(style);
                    uchazeciIndex++;

                }
                runningIndex++;

                // Row for unchanged data, filled from flag 6.
                worksheet.Cells[runningIndex, 0].PutValue(StringResource.GetString("strPosouzeniCenyNezmeneneUdaje"));
                worksheet.Cells.Merge(runningIndex, 0, 1, 2);


                uchazeciIndex = 2;
                foreach (DataRow dr in dtZmeny.Rows)
                {
                    worksheet.Cells[runningIndex, uchazeciIndex].PutValue((bool)dr[6] ? StringResource.GetString("strPosouzeniCenyANO") : StringResource.GetString("strPosouzeniCenyNE"));
                    style = worksheet.Cells[runningIndex, uchazeciIndex].GetStyle();
                    style.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;

                    if (!(bool)dr[6])
                        style.Font.Color = Color.Red;
                    worksheet.Cells[runningIndex, uchazeciIndex].SetStyle(style);
                    uchazeciIndex++;
                }
                runningIndex++;

                // Row for the format check.
                worksheet.Cells[runningIndex, 0].PutValue(StringResource.GetString("strPosouzeniCenyFormatOK"));
                worksheet.Cells.Merge(runningIndex, 0, 1, 2);


                uchazeciIndex = 2;
                foreach (DataRow dr in dtZmeny.Rows)
                {
                    // The format check is always shown as "yes".
                    worksheet.Cells[runningIndex, uchazeciIndex].PutValue(StringResource.GetString("strPosouzeniCenyANO"));
                    style = worksheet.Cells[runningIndex, uchazeciIndex].GetStyle();
                    style.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                    worksheet.Cells[runningIndex, uchazeciIndex].SetStyle(style);
                    uchazeciIndex++;
                }
                runningIndex++;

                worksheet.Cells[runningIndex, 0].PutValue(StringResource.GetString("strPosouzeniCenyMimoradneNizkeCeny"));
                worksheet.Cells.Merge(runningIndex, 0, 1, 2);
                // Header band for extremely low prices, with borders on all four sides.
                worksheet.Cells.Merge(runningIndex, 2, 1, uchazeci.Rows.Count);
                style = worksheet.Cells[runningIndex, 0].GetStyle();
                style.Font.IsBold = true;
                style.ForegroundColor = Color.LightGray;
                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                style.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                style.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                style.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                style.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                worksheet.Cells[runningIndex, 0].SetStyle(style);
                worksheet.Cells[runningIndex, 1].SetStyle(style);
                for (int i = 0; i < uchazeci.Rows.Count; i++)
                {
                    style = worksheet.Cells[runningIndex, i + 2].GetStyle();
                    style.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.ForegroundColor = Color.LightGray;
                    style.Pattern = Aspose.Cells.BackgroundType.Solid;
                    worksheet.Cells[runningIndex, i + 2].SetStyle(style);
                }
                runningIndex++;

                jasaltku = "";
                // Price deviation messages go directly under this band. They have no flag row of
                // their own.
                if (polozkyKontCenaVypis.Count != 0)
                {
                    do
                    {
                        style = worksheet.Cells[runningIndex, 0].GetStyle();
                        style.IsTextWrapped = true;
                        style.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
                        style.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        worksheet.Cells[runningIndex, 0].SetStyle(style);
                        worksheet.Cells.Merge(runningIndex, 0, 1, 2 + this.dsSehraneNab.Tables[0].Rows.Count);
                        if ((polozkyKontCenaVypis.Count * worksheet.Cells.GetRowHeightPixel(runningIndex) + 20) < 546)
                            worksheet.Cells.SetRowHeightPixel(runningIndex, polozkyKontCenaVypis.Count * worksheet.Cells.GetRowHeightPixel(runningIndex) + 20);
                        else
                            worksheet.Cells.SetRowHeightPixel(runningIndex, 546);

                        
                        worksheet.Cells.GroupRows(runningIndex, runningIndex, true);
                        jasaltku = "";
                        for (int i = 0; i < 31; i++)
                        {
                            jasaltku += polozkyKontCenaVypis[0].ToString().Trim() + Environment.NewLine ;
                            polozkyKontCenaVypis.RemoveAt(0);

                            if (polozkyKontCenaVypis.Count == 0)
                                break;
                        }
                        worksheet.Cells[runningIndex, 0].PutValue(jasaltku);

                        runningIndex++;
                    } while (polozkyKontCenaVypis.Count != 0);
                }


                // Committee band. It is bordered on all sides, but only A:B is shaded; the bidder
                // cells are not.
                worksheet.Cells[runningIndex, 0].PutValue(StringResource.GetString("strPosouzeniCenyHodnoticiKomise"));
                worksheet.Cells.Merge(runningIndex, 0, 1, 2);
                style = worksheet.Cells[runningIndex, 0].GetStyle();
                style.Font.IsBold = true;
                style.ForegroundColor = Color.LightGray;
                style.Pattern = Aspose.Cells.BackgroundType.Solid;
                style.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                style.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                style.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                style.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                worksheet.Cells[runningIndex, 0].SetStyle(style);
                worksheet.Cells[runningIndex, 1].SetStyle(style);
                for (int i = 0; i < uchazeci.Rows.Count; i++)
                {
                    style = worksheet.Cells[runningIndex, i + 2].GetStyle();
                    style.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    worksheet.Cells[runningIndex, i + 2].SetStyle(style);
                }






                // The three-row gaps separate the committee block, the summary, the place and date
                // line and the author line.
                runningIndex += 3;

                // Summary heading, three rows below the committee band.
                worksheet.Cells[runningIndex, 0].PutValue(StringResource.GetString("strPosouzeniCenyShrnuti"));

                runningIndex++;


                worksheet.Cells[runningIndex, 0].PutValue(this.tbShrnuti.Text);
                // The place-and-date line comes three rows further down.
                runningIndex += 3;

                // The date is built as day.month.year without zero padding. For example, 5 May
                // gives 5.5.year.
                worksheet.Cells[runningIndex, 0].PutValue(String.Format(StringResource.GetString("strPosouzeniCenyMisto"),
                    this.textBoxMisto.Text.Trim(),
                    ((DateTime)this.aspeDateTimePicker1.Value).Day.ToString().Trim() + "." + ((DateTime)this.aspeDateTimePicker1.Value).Month.ToString().Trim() + "." + ((DateTime)this.aspeDateTimePicker1.Value).Year.ToString().Trim()));
                runningIndex += 3;

                // Author line. The label and the looked-up text are joined by direct
                // concatenation.
                worksheet.Cells[runningIndex, 0].PutValue(StringResource.GetString("strPosouzeniCenyVypracoval") + this.ucAutoLookVypracoval.likeTextBox.Text);
               
                // Column widths are in characters: A is 30, B is 65, and each bidder column is 30.
                worksheet.Cells.Columns[0].Width = 30;
                worksheet.Cells.Columns[1].Width = 65;
              
                // One width per bidder column. Columns after the last bidder keep the default
                // width.
                for (int i = 0; i < uchazeci.Rows.Count; i++)
                {
                    worksheet.Cells.Columns[i + 2].Width = 30;
                }

                // The logo is placed at A1 and scaled to 16 × 16. The leading spaces in the A1
                // text keep the caption clear of the picture.
                workbook.Worksheets[0].Pictures.Add(0, 0, logoASPE);


                ((Aspose.Cells.Drawing.Shape)workbook.Worksheets[0].Pictures[0]).Height = 16;
                ((Aspose.Cells.Drawing.Shape)workbook.Worksheets[0].Pictures[0]).Width = 16;
                // Writes the A1 caption, which sits next to the picture at A1. Nothing else is
                // written to A1 in this method.
                workbook.Worksheets[0].Cells[0, 0].PutValue("    Aspe");
                Aspose.Cells.Style tt = workbook.Worksheets[0].Cells[0, 0].GetStyle();
                tt.Font.IsBold = true;
                // Only the caption cell is made bold. The picture is not affected.
                workbook.Worksheets[0].Cells[0, 0].SetStyle(tt);



                // Saves to the path chosen in the file field. The format follows the file's
                // extension.
                workbook.Save(this.ucAutoLookSoubor.likeTextBox.Text);

            }
            catch (Exception)
            {
                // Only the flag is set here. The click handler shows the failure message after the
                // join, and no file is saved when the exception happens before Save.
                error = true;
            }


        }




        /// <summary>
        /// Compares every reference item in the "investor" table with each bidder's table and
        /// returns seven results in a fixed order. 0 is the order-number messages, 1 the
        /// description messages, 2 the unit messages, 3 the quantity messages, 4 the per-bidder
        /// flag table, 5 the price messages and 6 the missing/extra messages. VytvorExcel reads
        /// them back by these indexes, so the order of the Add calls at the end must not change.
        /// </summary>
        System.Collections.ArrayList VratChybnePolozky(DataSet ds_tisk)
        {
            // Outer result list. Its seven entries are added at the end of the method.
            System.Collections.ArrayList arrList = new System.Collections.ArrayList();


            // Each message list holds formatted strings in the order the items are visited: by
            // object, then by object/sub-bill pair, then by item rows as Select returns them.
            System.Collections.ArrayList arrN_PorCislo = new System.Collections.ArrayList();
            System.Collections.ArrayList arrN_Popis = new System.Collections.ArrayList();
            System.Collections.ArrayList arrN_MJ = new System.Collections.ArrayList();
            System.Collections.ArrayList arrN_Mnozstvi = new System.Collections.ArrayList();
            System.Collections.ArrayList arrN_Cena = new System.Collections.ArrayList();
            System.Collections.ArrayList arrChybiciPolHodn = new System.Collections.ArrayList();


            // Distinct objects, one row for each object mark and code pair found in investor.
            DataTable tabCheckList = new DataTable();
            tabCheckList.Columns.Add("oKod", typeof(string));
            tabCheckList.Columns.Add("oZnacka", typeof(string));
            tabCheckList.Columns.Add("oNazev", typeof(string));
            tabCheckList.Columns.Add("oNazevPar", typeof(string));


            //tabulka se vsemi investory
            DataTable tabProObs = new DataTable();
            tabProObs.Columns.Add("oKod", typeof(string));
            tabProObs.Columns.Add("sdKod", typeof(string));
            tabProObs.Columns.Add("sdZnacka", typeof(string));
            tabProObs.Columns.Add("sdNazev", typeof(string));

            // Builds two de-duplicated lists from "investor": objects unique by object mark and
            // code, and object/sub-bill pairs unique by object code and sub-bill mark. The nested
            // loop below walks every combination and skips pairs that have no items.
            foreach (DataRow dr in ds_tisk.Tables["investor"].Rows)
            {
                // Filter values are placed in single quotes without escaping. A value containing
                // an apostrophe changes the filter expression.
                if (tabCheckList.Select("oZnacka = '" + dr["oZnacka"].ToString() + "' and oKod = '" + dr["oKod"].ToString() + "'").Length == 0)
                {
                    DataRow dr2 = tabCheckList.NewRow();
                    dr2["oZnacka"] = dr["oZnacka"];
                    dr2["oKod"] = dr["oKod"];
                    dr2["oNazev"] = dr["oNazev"];
                    dr2["oNazevPar"] = dr["oNazevPar"];
                    tabCheckList.Rows.Add(dr2);
                }

                // The same de-duplication for object code and sub-bill mark. The first row seen
                // supplies sdKod and sdNazev.
                if (tabProObs.Select("oKod = '" + dr["oKod"].ToString() + "' and sdZnacka = '" + dr["sdZnacka"].ToString() + "'").Length == 0)
                {
                    DataRow dr2 = tabProObs.NewRow();

                    dr2["sdZnacka"] = dr["sdZnacka"];
                    dr2["oKod"] = dr["oKod"];
                    dr2["sdNazev"] = dr["sdNazev"];
                    dr2["sdKod"] = dr["sdKod"];

                    tabProObs.Rows.Add(dr2);
                }
            }


            // Flag columns by index: 0 order number, 1 description, 2 unit, 3 quantity, 4 missing
            // or extra item, 5 unpriced item, 6 any changed data. VytvorExcel reads them as
            // dr[0]..dr[6], so the column order is part of the contract.
            DataTable dtZmeny = new DataTable();
            dtZmeny.Columns.Add("porCislo", typeof(bool));
            dtZmeny.Columns.Add("popis", typeof(bool));
            dtZmeny.Columns.Add("mj", typeof(bool));
            dtZmeny.Columns.Add("mnozstvi", typeof(bool));
            dtZmeny.Columns.Add("chybiPrebiva", typeof(bool));
            dtZmeny.Columns.Add("neocenena", typeof(bool));
            dtZmeny.Columns.Add("zmeneneUdaje", typeof(bool));


            // One flag row per table that follows "investor" in ds_tisk. Each of those tables
            // holds one bidder's bill, so flag row k belongs to table IndexOf("investor") + 1 + k.
            // All seven flags start true and are only ever switched to false.
            for (int i = ds_tisk.Tables.IndexOf("investor") + 1; i < ds_tisk.Tables.Count; i++)
            {
                DataRow drn = dtZmeny.NewRow();
                drn[0] = true;
                drn[1] = true;
                drn[2] = true;
                drn[3] = true;
                drn[4] = true;
                drn[5] = true;
                drn[6] = true;
                dtZmeny.Rows.Add(drn);
            }

            // The item label is rebuilt for each reference item and reused by every message about
            // that item.
            string popis = "";
            foreach (DataRow dr in tabCheckList.Rows)
            {
                foreach (DataRow trasa in tabProObs.Rows)
                {
                    // This selects by sdKod, while tabProObs was made unique by sdZnacka. Two
                    // sub-bills sharing a mark under one object therefore appear only once in
                    // tabProObs.
                    DataRow[] vyberPolozek = ds_tisk.Tables["investor"].Select("oKod = '" + dr["oKod"] + "' and sdKod ='" + trasa["sdKod"] + "'");
                    // The nested loops pair every object with every object/sub-bill row, and only
                    // pairs whose sub-bill belongs to that object return items. With 2 objects and
                    // 3 pairs, 6 selects run.
                    if (vyberPolozek.Length != 0)
                    {
                        foreach (DataRow vybranaPolozka in vyberPolozek)
                        {
                            // Items are matched by object code, sub-bill mark, item mark and item
                            // variant, not by order number. This is why a changed order number can
                            // still be detected below.
                            string wClauseRes = "oKod= '" + vybranaPolozka["oKod"].ToString().Trim() + "' AND sdZnacka= '" + vybranaPolozka["sdZnacka"].ToString().Trim() + "' and pZnacka='" + vybranaPolozka["pZnacka"] + "' and pVarianta='" + vybranaPolozka["pVarianta"] + "'";

                            // The item label used in every message has the form
                            // object/sub-bill/item.variant name.
                            popis = dr["oZnacka"].ToString().Trim() + "/" + trasa["sdZnacka"] + "/" + vybranaPolozka["pZnacka"].ToString().Trim() + "." + vybranaPolozka["pVarianta"].ToString().Trim() + " " + vybranaPolozka["pNazev"].ToString().Trim();

                            // An item with inv_pol false is not part of the reference bill. Any
                            // bidder whose table contains it gets an "extra item" message and
                            // loses flag 4.
                            if (!Convert.ToBoolean(vybranaPolozka["inv_pol"]))
                            {
                                // Checks every bidder table for the non-reference item. Each table
                                // that contains it gets one extra-item message per matching
                                // reference row.
                                for (int id = ds_tisk.Tables.IndexOf("investor") + 1; id < ds_tisk.Tables.Count; id++)
                                {
                                    DataRow[] obsahChybiciPol = ds_tisk.Tables[id].Select(wClauseRes);
                                    String Nazev = String.Empty;
                                    if (obsahChybiciPol.Length != 0)
                                    {
                                        // Maps the table index back to its flag row. For example,
                                        // with "investor" at index 5, table 6 updates flag row 0.
                                        dtZmeny.Rows[id - (ds_tisk.Tables.IndexOf("investor") + 1)][4] = false;


                                        try
                                        {
                                            // The bidder table's name is parsed as the bidder code
                                            // and looked up in "SehraneNabidky". If the name is
                                            // not a number or no row matches, the message is
                                            // written with an empty bidder name instead of
                                            // failing.
                                            int obs_kod = Convert.ToInt32(ds_tisk.Tables[id].TableName);
                                            Nazev = ds_tisk.Tables["SehraneNabidky"].Select("kod = " + obs_kod)[0]["uchazec"].ToString().Trim();
                                        }
                                        catch
                                        {

                                            Nazev = String.Empty;
                                        }
                                        // Message arguments: the item label, then the bidder name.
                                        arrChybiciPolHodn.Add(String.Format(StringResource.GetString("strPosouzeniCenyPolPrebyva"), popis, Nazev));
                                    }
                                }
                            }

                            // This runs for every reference row, whatever its inv_pol value. For
                            // a reference item (inv_pol true), a bidder table with no row matching
                            // the same object, sub-bill, item mark and variant produces a "missing
                            // item" message.
                            for (int id = ds_tisk.Tables.IndexOf("investor") + 1; id < ds_tisk.Tables.Count; id++)
                            {
                                String Nazev = String.Empty;

                                try
                                {
                                    // The bidder name is looked up again for each bidder table and
                                    // each item.
                                    int obs_kod = Convert.ToInt32(ds_tisk.Tables[id].TableName);
                                    Nazev = ds_tisk.Tables["SehraneNabidky"].Select("kod = " + obs_kod)[0]["uchazec"].ToString().Trim();
                                }
                                catch
                                {

                                    Nazev = String.Empty;
                                }



                                // Uses the same match keys as the extra-item check. The result
                                // feeds both the missing-item test and the field comparisons
                                // below.
                                DataRow[] controlResult = ds_tisk.Tables[id].Select(wClauseRes);
                                // A missing item clears flag 4 and adds one message for each
                                // bidder table that lacks it.
                                if (controlResult.Length == 0 && Convert.ToBoolean(vybranaPolozka["inv_pol"]))
                                {
                                    dtZmeny.Rows[id - (ds_tisk.Tables.IndexOf("investor") + 1)][4] = false;
                                    arrChybiciPolHodn.Add(String.Format(StringResource.GetString("strPosouzeniCenyPolChybi"), popis, Nazev));
                                }

                                // With no match nothing is compared. With several matching rows,
                                // each one is compared and can add its own messages.
                                foreach (DataRow rw in controlResult)
                                {
                                    // Each field comparison applies only to reference items
                                    // (inv_pol true). Order number, description and unit are
                                    // compared as trimmed text, so differences in surrounding
                                    // whitespace do not count.
                                    if (!(vybranaPolozka["pPorCislo"].ToString().Trim().Equals(rw["pPorCislo"].ToString().Trim())) && Convert.ToBoolean(vybranaPolozka["inv_pol"]))
                                    {
                                        // Arguments: item label, reference value, bidder name,
                                        // bidder value.
                                        arrN_PorCislo.Add(String.Format(StringResource.GetString("strPosouzeniCenyPolPorCisloVypis"),
                                            popis,
                                            vybranaPolozka["pPorCislo"].ToString().Trim(),
                                            Nazev, rw["pPorCislo"].ToString().Trim()));

                                        dtZmeny.Rows[id - (ds_tisk.Tables.IndexOf("investor") + 1)][0] = false;
                                        // Any of the four field mismatches also clears flag 6, the
                                        // summary "unchanged data" flag.
                                        dtZmeny.Rows[id - (ds_tisk.Tables.IndexOf("investor") + 1)][6] = false;
                                    }
                                    if (!(vybranaPolozka["pNazev"].ToString().Trim().Equals(rw["pNazev"].ToString().Trim())) && Convert.ToBoolean(vybranaPolozka["inv_pol"]))
                                    {
                                        // Only the bidder's description is passed, because the
                                        // reference description is already part of the item label.
                                        arrN_Popis.Add(String.Format(StringResource.GetString("strPosouzeniCenyPolPopisVypis"), popis,
                                            Nazev, rw["pNazev"].ToString().Trim()));
                                        dtZmeny.Rows[id - (ds_tisk.Tables.IndexOf("investor") + 1)][1] = false;
                                        dtZmeny.Rows[id - (ds_tisk.Tables.IndexOf("investor") + 1)][6] = false;
                                    }
                                    if (!(vybranaPolozka["pMerna_jednotka"].ToString().Trim().Equals(rw["pMerna_jednotka"].ToString().Trim())) && Convert.ToBoolean(vybranaPolozka["inv_pol"]))
                                    {
                                        arrN_MJ.Add(String.Format(StringResource.GetString("strPosouzeniCenyPolMJVypis"),
                                            popis,
                                            vybranaPolozka["pMerna_jednotka"].ToString().Trim(),
                                            Nazev, rw["pMerna_jednotka"].ToString().Trim()));
                                        dtZmeny.Rows[id - (ds_tisk.Tables.IndexOf("investor") + 1)][2] = false;
                                        dtZmeny.Rows[id - (ds_tisk.Tables.IndexOf("investor") + 1)][6] = false;
                                    }
                                    // Quantities are compared as exact decimals with no rounding.
                                    // For example, 10.000 and 10 compare equal, but 10.001 does
                                    // not.
                                    if (!rw["pMnozstvi"].Equals(vybranaPolozka["pMnozstvi"]) && Convert.ToBoolean(vybranaPolozka["inv_pol"]))
                                    {
                                        // Quantities are passed unformatted, as stored.
                                        arrN_Mnozstvi.Add(String.Format(StringResource.GetString("strPosouzeniCenyPolMnozstviVypis"), popis,
                                            vybranaPolozka["pMnozstvi"],
                                            Nazev, rw["pMnozstvi"]));
                                        dtZmeny.Rows[id - (ds_tisk.Tables.IndexOf("investor") + 1)][3] = false;
                                        dtZmeny.Rows[id - (ds_tisk.Tables.IndexOf("investor") + 1)][6] = false;
                                    }

                                    // An item counts as unpriced when the bidder's price is null
                                    // or 0 while the reference price is present and non-zero. A
                                    // reference price of 0 never marks the bidder as unpriced.
                                    if (rw["pCena"] == DBNull.Value || (decimal)rw["pCena"] == 0)
                                        if (vybranaPolozka["pCena"] != DBNull.Value && (decimal)vybranaPolozka["pCena"] != 0 && Convert.ToBoolean(vybranaPolozka["inv_pol"]))
                                            dtZmeny.Rows[id - (ds_tisk.Tables.IndexOf("investor") + 1)][5] = false;

                                    // A threshold of 0 in the selected mode skips the whole price
                                    // deviation check for every item.
                                    if (!rbProcento.Checked || procenta != 0)
                                    {
                                        // If the deviation conditions below fail but both prices
                                        // are present, the item is a reference item and the
                                        // reference unit price is exactly 0, then the item is
                                        // listed without any threshold test.
                                        if (!rbCastka.Checked || castka != 0)
                                        {
                                            // The deviation is computed only when both prices are
                                            // present, the reference unit price and quantity are
                                            // non-zero and the bidder quantity is present. The
                                            // first two conditions keep the percentage division
                                            // below from dividing by zero.
                                            if (rw["pCena"] != DBNull.Value && vybranaPolozka["pCena"] != DBNull.Value && (decimal)vybranaPolozka["pCena"] != 0 && rw["pMnozstvi"] != DBNull.Value && (decimal)vybranaPolozka["pMnozstvi"] != 0 && Convert.ToBoolean(vybranaPolozka["inv_pol"]))
                                            {
                                                // Holds either a percentage or an absolute amount,
                                                // depending on the selected mode.
                                                decimal vyslednaCenaDif = 0M;


                                                if (rbProcento.Checked)
                                                {
                                                    // Percentage difference of the bidder's line total
                                                    // against the reference line total, rounded to 3
                                                    // places. For example, a bidder at 110 × 2 = 220
                                                    // against a reference of 100 × 2 = 200 gives -(100 -
                                                    // 220/200·100) = 10.
                                                    vyslednaCenaDif = -(100 - (((decimal)rw["pCena"] * (decimal)rw["pMnozstvi"]) / ((decimal)vybranaPolozka["pCena"] * (decimal)vybranaPolozka["pMnozstvi"]) * 100));
                                                    vyslednaCenaDif = Math.Round(vyslednaCenaDif, 3);
                                                }
                                                else
                                                {
                                                    // Absolute difference of the line totals, rounded to
                                                    // the total-price precision. For example, 220 - 200
                                                    // gives 20.
                                                    vyslednaCenaDif = ((decimal)rw["pCena"] * (decimal)rw["pMnozstvi"]) - ((decimal)vybranaPolozka["pCena"] * (decimal)vybranaPolozka["pMnozstvi"]);
                                                    vyslednaCenaDif = Math.Round(vyslednaCenaDif, celkCenaZaoukrouhleni);
                                                }

                                                // The mode is tested again for the threshold
                                                // comparison. Both modes produce the same message,
                                                // with unit prices and the currency.
                                                if (rbProcento.Checked)
                                                {
                                                    // The comparison uses the absolute value, so items
                                                    // priced below and above the reference are both
                                                    // listed once the deviation reaches the threshold.
                                                    // Reaching it exactly counts.
                                                    if (Math.Abs(vyslednaCenaDif) >= procenta)
                                                        arrN_Cena.Add(String.Format(StringResource.GetString("strPosouzeniCenyPolJinaCenaVypis"), popis, (decimal)vybranaPolozka["pCena"],
                                                            mena,
                                                            Nazev, (decimal)rw["pCena"],
                                                            mena));
                                                }
                                                else
                                                {
                                                    // Amount mode compares line totals, but the message
                                                    // shows unit prices. For example, with castka 50,
                                                    // totals of 140 and 200 differ by 60 and are listed,
                                                    // while 170 and 200 differ by 30 and are not.
                                                    if (Math.Abs(vyslednaCenaDif) >= castka)
                                                        arrN_Cena.Add(String.Format(StringResource.GetString("strPosouzeniCenyPolJinaCenaVypis"), popis, (decimal)vybranaPolozka["pCena"],
                                                            mena,
                                                            Nazev, (decimal)rw["pCena"],
                                                            mena));
                                                }
                                            }
                                            else if (rw["pCena"] != DBNull.Value && vybranaPolozka["pCena"] != DBNull.Value && (decimal)vybranaPolozka["pCena"] == 0 && Convert.ToBoolean(vybranaPolozka["inv_pol"]))
                                                arrN_Cena.Add(String.Format(StringResource.GetString("strPosouzeniCenyPolJinaCenaVypis"), popis,
                                                (decimal)vybranaPolozka["pCena"],
                                                mena, Nazev,
                                                (decimal)rw["pCena"],
                                                mena));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // This order must match the indexes read in VytvorExcel.
            arrList.Add(arrN_PorCislo);
            arrList.Add(arrN_Popis);
            arrList.Add(arrN_MJ);
            arrList.Add(arrN_Mnozstvi);
            arrList.Add(dtZmeny);
            arrList.Add(arrN_Cena);
            arrList.Add(arrChybiciPolHodn);

            // Messages and flags come back in one untyped list, and the caller casts each entry.
            return arrList;
        }


        /// <summary>
        /// The Create button is enabled only after a file has been confirmed in the save dialog.
        /// The dialog asks before overwriting an existing file and adds the extension when it is
        /// missing.
        /// </summary>
        private void ucAutoLookSoubor_OnThreeDotButtonClick(object sender)
        {
            // The dialog is set up again on every click, so no earlier setting carries over.
            this.saveFileDialog1.Filter = this.filter;
            // FilterIndex is one-based, so 1 selects the single xls entry.
            this.saveFileDialog1.FilterIndex = 1;
            // The process current directory is restored after the dialog closes.
            this.saveFileDialog1.RestoreDirectory = true;
            this.saveFileDialog1.ValidateNames = true;
            this.saveFileDialog1.OverwritePrompt = true;
            this.saveFileDialog1.AddExtension = true;
            if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Only a confirmed path is copied into the field that VytvorExcel saves to.
                // Cancelling leaves both the path and the button state unchanged.
                this.ucAutoLookSoubor.likeTextBox.Text = this.saveFileDialog1.FileName;
                bVytvorExcel.Enabled = true;
            }
                
        }
   
        #endregion


        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit dispose, and the base form then releases
            // the rest.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Designer layout code. Texts and positions come from the form's resources through
        /// ApplyResources. The code here sets the defaults the rest of the class relies on: percent
        /// mode, no display and matching order are checked, and both threshold boxes are decimal
        /// inputs starting at 0. It also wires the handlers for the percent button, the three-dot
        /// file button, the close button and the create button.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PosouzeniCeny));
            this.label1 = new System.Windows.Forms.Label();
            this.checkedComboPrumCena = new AspeClient.SdileneCtrls.Ja.CheckedComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.rbProcento = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.c1TextBox_Procento = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.rbCastka = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.c1ExTextBoxCastka = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.dropDownPanel1 = new AspeClient.SdileneCtrls.Expander.DropDownPanel();
            this.rbZeStavby = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbZKoreneUtvaru = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbNetisknout = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.dropDownPanel2 = new AspeClient.SdileneCtrls.Expander.DropDownPanel();
            this.rbDodavatele = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbCeny = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbPoradiSehrani = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.tbShrnuti = new AspeClient.SdileneCtrls.AspeDescriptionDDP();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxMisto = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ucAutoLookSoubor = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.bVytvorExcel = new System.Windows.Forms.Button();
            this.labelVypracoval = new System.Windows.Forms.Label();
            this.aspeDateTimePicker1 = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.ucAutoLookVypracoval = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.cachedCR_Cerpani_MesicniMnCelk1 = new AspeClient.CR_cz.CachedCR_Cerpani_MesicniMnCelk();
            this.labelMena = new System.Windows.Forms.Label();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox_Procento)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTextBoxCastka)).BeginInit();
            this.dropDownPanel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.dropDownPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aspeDateTimePicker1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // checkedComboPrumCena
            // 
            resources.ApplyResources(this.checkedComboPrumCena, "checkedComboPrumCena");
            this.checkedComboPrumCena.CheckOnClick = true;
            this.checkedComboPrumCena.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.checkedComboPrumCena.DropDownHeight = 1;
            this.checkedComboPrumCena.FormattingEnabled = true;
            this.checkedComboPrumCena.Name = "checkedComboPrumCena";
            this.toolTip.SetToolTipTitle(this.checkedComboPrumCena, resources.GetString("checkedComboPrumCena.ToolTipTitle"));
            this.checkedComboPrumCena.ValueSeparator = ", ";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // rbProcento
            // 
            resources.ApplyResources(this.rbProcento, "rbProcento");
            this.rbProcento.Checked = true;
            this.rbProcento.Name = "rbProcento";
            this.rbProcento.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbProcento, resources.GetString("rbProcento.ToolTipTitle"));
            this.rbProcento.UseVisualStyleBackColor = true;
            this.rbProcento.CheckedChanged += new System.EventHandler(this.rbProcento_CheckedChanged);
            // 
            // c1TextBox_Procento
            // 
            this.c1TextBox_Procento.AcceptsTab = false;
            this.c1TextBox_Procento.AllowDbNull = true;
            this.c1TextBox_Procento.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox_Procento.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox_Procento.CaseSensitive = false;
            this.c1TextBox_Procento.CopyWithLiterals = true;
            this.c1TextBox_Procento.Culture = 0;
            this.c1TextBox_Procento.CurrentTimeZone = true;
            this.c1TextBox_Procento.CustomFormat = "";
            this.c1TextBox_Procento.DataSource = null;
            this.c1TextBox_Procento.DataType = typeof(decimal);
            this.c1TextBox_Procento.DateTimeInput = false;
            this.c1TextBox_Procento.EditMask = null;
            this.c1TextBox_Procento.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBox_Procento, "c1TextBox_Procento");
            this.c1TextBox_Procento.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBox_Procento.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.c1TextBox_Procento.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBox_Procento.MaxLength = 32767;
            this.c1TextBox_Procento.Multiline = false;
            this.c1TextBox_Procento.Name = "c1TextBox_Procento";
            this.c1TextBox_Procento.NullText = "";
            this.c1TextBox_Procento.PasswordChar = '\0';
            this.c1TextBox_Procento.ReadOnly = false;
            this.c1TextBox_Procento.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.c1TextBox_Procento.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBox_Procento, resources.GetString("c1TextBox_Procento.ToolTipTitle"));
            this.c1TextBox_Procento.TrimEnd = true;
            this.c1TextBox_Procento.TrimStart = false;
            this.c1TextBox_Procento.UserCultureOverride = true;
            this.c1TextBox_Procento.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBox_Procento.WordWrap = true;
            // 
            // rbCastka
            // 
            resources.ApplyResources(this.rbCastka, "rbCastka");
            this.rbCastka.Name = "rbCastka";
            this.rbCastka.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbCastka, resources.GetString("rbCastka.ToolTipTitle"));
            this.rbCastka.UseVisualStyleBackColor = true;
            // 
            // c1ExTextBoxCastka
            // 
            this.c1ExTextBoxCastka.AcceptsTab = false;
            this.c1ExTextBoxCastka.AllowDbNull = true;
            this.c1ExTextBoxCastka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1ExTextBoxCastka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1ExTextBoxCastka.CaseSensitive = false;
            this.c1ExTextBoxCastka.CopyWithLiterals = true;
            this.c1ExTextBoxCastka.Culture = 0;
            this.c1ExTextBoxCastka.CurrentTimeZone = true;
            this.c1ExTextBoxCastka.CustomFormat = "";
            this.c1ExTextBoxCastka.DataSource = null;
            this.c1ExTextBoxCastka.DataType = typeof(decimal);
            this.c1ExTextBoxCastka.DateTimeInput = false;
            this.c1ExTextBoxCastka.EditMask = null;
            this.c1ExTextBoxCastka.EmptyAsNull = false;
            resources.ApplyResources(this.c1ExTextBoxCastka, "c1ExTextBoxCastka");
            this.c1ExTextBoxCastka.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1ExTextBoxCastka.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.c1ExTextBoxCastka.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1ExTextBoxCastka.MaxLength = 32767;
            this.c1ExTextBoxCastka.Multiline = false;
            this.c1ExTextBoxCastka.Name = "c1ExTextBoxCastka";
            this.c1ExTextBoxCastka.NullText = "";
            this.c1ExTextBoxCastka.PasswordChar = '\0';
            this.c1ExTextBoxCastka.ReadOnly = false;
            this.c1ExTextBoxCastka.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.c1ExTextBoxCastka.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1ExTextBoxCastka, resources.GetString("c1ExTextBoxCastka.ToolTipTitle"));
            this.c1ExTextBoxCastka.TrimEnd = true;
            this.c1ExTextBoxCastka.TrimStart = false;
            this.c1ExTextBoxCastka.UserCultureOverride = true;
            this.c1ExTextBoxCastka.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1ExTextBoxCastka.WordWrap = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // dropDownPanel1
            // 
            this.dropDownPanel1.Akce = false;
            this.dropDownPanel1.AutoCollapseDelay = -1;
            this.dropDownPanel1.BackColor = System.Drawing.Color.White;
            this.dropDownPanel1.Controls.Add(this.rbZeStavby);
            this.dropDownPanel1.Controls.Add(this.rbZKoreneUtvaru);
            this.dropDownPanel1.Controls.Add(this.rbNetisknout);
            this.dropDownPanel1.EnableHeaderMenu = false;
            this.dropDownPanel1.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Fast;
            this.dropDownPanel1.Expanded = true;
            this.dropDownPanel1.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dropDownPanel1.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.dropDownPanel1.HeaderHeight = 24;
            this.dropDownPanel1.HeaderIconNormal = null;
            this.dropDownPanel1.HeaderIconOver = null;
            resources.ApplyResources(this.dropDownPanel1, "dropDownPanel1");
            this.dropDownPanel1.HomeLocation = new System.Drawing.Point(3, 3);
            this.dropDownPanel1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Over;
            this.dropDownPanel1.ManageControls = false;
            this.dropDownPanel1.Moveable = false;
            this.dropDownPanel1.Name = "dropDownPanel1";
            this.dropDownPanel1.RoundedCorners = false;
            this.toolTip.SetToolTipTitle(this.dropDownPanel1, resources.GetString("dropDownPanel1.ToolTipTitle"));
            // 
            // rbZeStavby
            // 
            resources.ApplyResources(this.rbZeStavby, "rbZeStavby");
            this.rbZeStavby.Name = "rbZeStavby";
            this.toolTip.SetToolTipTitle(this.rbZeStavby, resources.GetString("rbZeStavby.ToolTipTitle"));
            this.rbZeStavby.UseVisualStyleBackColor = true;
            // 
            // rbZKoreneUtvaru
            // 
            resources.ApplyResources(this.rbZKoreneUtvaru, "rbZKoreneUtvaru");
            this.rbZKoreneUtvaru.Name = "rbZKoreneUtvaru";
            this.toolTip.SetToolTipTitle(this.rbZKoreneUtvaru, resources.GetString("rbZKoreneUtvaru.ToolTipTitle"));
            this.rbZKoreneUtvaru.UseVisualStyleBackColor = true;
            // 
            // rbNetisknout
            // 
            resources.ApplyResources(this.rbNetisknout, "rbNetisknout");
            this.rbNetisknout.Checked = true;
            this.rbNetisknout.Name = "rbNetisknout";
            this.rbNetisknout.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbNetisknout, resources.GetString("rbNetisknout.ToolTipTitle"));
            this.rbNetisknout.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.dropDownPanel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dropDownPanel2, 0, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTipTitle"));
            // 
            // dropDownPanel2
            // 
            this.dropDownPanel2.Akce = false;
            this.dropDownPanel2.AutoCollapseDelay = -1;
            this.dropDownPanel2.BackColor = System.Drawing.Color.White;
            this.dropDownPanel2.Controls.Add(this.rbDodavatele);
            this.dropDownPanel2.Controls.Add(this.rbCeny);
            this.dropDownPanel2.Controls.Add(this.rbPoradiSehrani);
            this.dropDownPanel2.EnableHeaderMenu = true;
            this.dropDownPanel2.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Fast;
            this.dropDownPanel2.Expanded = true;
            this.dropDownPanel2.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dropDownPanel2.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.dropDownPanel2.HeaderHeight = 24;
            this.dropDownPanel2.HeaderIconNormal = null;
            this.dropDownPanel2.HeaderIconOver = null;
            resources.ApplyResources(this.dropDownPanel2, "dropDownPanel2");
            this.dropDownPanel2.HomeLocation = new System.Drawing.Point(3, 117);
            this.dropDownPanel2.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Over;
            this.dropDownPanel2.ManageControls = false;
            this.dropDownPanel2.Moveable = false;
            this.dropDownPanel2.Name = "dropDownPanel2";
            this.dropDownPanel2.RoundedCorners = false;
            this.toolTip.SetToolTipTitle(this.dropDownPanel2, resources.GetString("dropDownPanel2.ToolTipTitle"));
            // 
            // rbDodavatele
            // 
            resources.ApplyResources(this.rbDodavatele, "rbDodavatele");
            this.rbDodavatele.Name = "rbDodavatele";
            this.rbDodavatele.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbDodavatele, resources.GetString("rbDodavatele.ToolTipTitle"));
            this.rbDodavatele.UseVisualStyleBackColor = true;
            // 
            // rbCeny
            // 
            resources.ApplyResources(this.rbCeny, "rbCeny");
            this.rbCeny.Name = "rbCeny";
            this.rbCeny.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbCeny, resources.GetString("rbCeny.ToolTipTitle"));
            this.rbCeny.UseVisualStyleBackColor = true;
            // 
            // rbPoradiSehrani
            // 
            resources.ApplyResources(this.rbPoradiSehrani, "rbPoradiSehrani");
            this.rbPoradiSehrani.Checked = true;
            this.rbPoradiSehrani.Name = "rbPoradiSehrani";
            this.rbPoradiSehrani.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbPoradiSehrani, resources.GetString("rbPoradiSehrani.ToolTipTitle"));
            this.rbPoradiSehrani.UseVisualStyleBackColor = true;
            // 
            // tbShrnuti
            // 
            this.tbShrnuti.Akce = false;
            resources.ApplyResources(this.tbShrnuti, "tbShrnuti");
            this.tbShrnuti.AutoCollapseDelay = -1;
            this.tbShrnuti.BackColor = System.Drawing.Color.White;
            this.tbShrnuti.EnableHeaderMenu = false;
            this.tbShrnuti.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Fast;
            this.tbShrnuti.Expanded = true;
            this.tbShrnuti.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbShrnuti.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.tbShrnuti.HeaderHeight = 24;
            this.tbShrnuti.HeaderIconNormal = null;
            this.tbShrnuti.HeaderIconOver = null;
            this.tbShrnuti.HomeLocation = new System.Drawing.Point(76, 129);
            this.tbShrnuti.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Over;
            this.tbShrnuti.ManageControls = false;
            this.tbShrnuti.Moveable = false;
            this.tbShrnuti.Name = "tbShrnuti";
            this.tbShrnuti.ReadOnly = false;
            this.tbShrnuti.RoundedCorners = false;
            this.helpProvider.SetShowHelp(this.tbShrnuti, ((bool)(resources.GetObject("tbShrnuti.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tbShrnuti, resources.GetString("tbShrnuti.ToolTipTitle"));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.toolTip.SetToolTipTitle(this.label5, resources.GetString("label5.ToolTipTitle"));
            // 
            // textBoxMisto
            // 
            resources.ApplyResources(this.textBoxMisto, "textBoxMisto");
            this.textBoxMisto.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxMisto.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxMisto.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxMisto.EmptyORFull = true;
            this.textBoxMisto.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxMisto.MaxLength = 32767;
            this.textBoxMisto.Multiline = false;
            this.textBoxMisto.Name = "textBoxMisto";
            this.textBoxMisto.PasswordChar = '\0';
            this.textBoxMisto.ReadOnly = false;
            this.textBoxMisto.SelectionStart = 0;
            this.textBoxMisto.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxMisto.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxMisto, resources.GetString("textBoxMisto.ToolTipTitle"));
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.toolTip.SetToolTipTitle(this.label6, resources.GetString("label6.ToolTipTitle"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
            // 
            // ucAutoLookSoubor
            // 
            resources.ApplyResources(this.ucAutoLookSoubor, "ucAutoLookSoubor");
            this.ucAutoLookSoubor.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookSoubor.ExpressionFilter = null;
            this.ucAutoLookSoubor.FirstBoxWidth = 80;
            this.ucAutoLookSoubor.Name = "ucAutoLookSoubor";
            this.ucAutoLookSoubor.ReadOnly = false;
            this.ucAutoLookSoubor.SecondTextBoxVisible = true;
            this.ucAutoLookSoubor.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookSoubor, ((bool)(resources.GetObject("ucAutoLookSoubor.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookSoubor, resources.GetString("ucAutoLookSoubor.ToolTipTitle"));
            this.ucAutoLookSoubor.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.UkladaniExcelSestav;
            this.ucAutoLookSoubor.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookSoubor_OnThreeDotButtonClick);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.helpProvider.SetShowHelp(this.button2, ((bool)(resources.GetObject("button2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button2, resources.GetString("button2.ToolTipTitle"));
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // bVytvorExcel
            // 
            resources.ApplyResources(this.bVytvorExcel, "bVytvorExcel");
            this.bVytvorExcel.Name = "bVytvorExcel";
            this.helpProvider.SetShowHelp(this.bVytvorExcel, ((bool)(resources.GetObject("bVytvorExcel.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.bVytvorExcel, resources.GetString("bVytvorExcel.ToolTipTitle"));
            this.bVytvorExcel.UseVisualStyleBackColor = true;
            this.bVytvorExcel.Click += new System.EventHandler(this.bVytvorExcel_Click);
            // 
            // labelVypracoval
            // 
            resources.ApplyResources(this.labelVypracoval, "labelVypracoval");
            this.labelVypracoval.Name = "labelVypracoval";
            this.helpProvider.SetShowHelp(this.labelVypracoval, ((bool)(resources.GetObject("labelVypracoval.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelVypracoval, resources.GetString("labelVypracoval.ToolTipTitle"));
            // 
            // aspeDateTimePicker1
            // 
            resources.ApplyResources(this.aspeDateTimePicker1, "aspeDateTimePicker1");
            this.aspeDateTimePicker1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeDateTimePicker1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeDateTimePicker1.Checked = true;
            this.aspeDateTimePicker1.CustomFormat = null;
            this.aspeDateTimePicker1.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.aspeDateTimePicker1.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.aspeDateTimePicker1.Name = "aspeDateTimePicker1";
            this.aspeDateTimePicker1.NullValue = " ";
            this.aspeDateTimePicker1.ReadOnly = false;
            this.toolTip.SetToolTipTitle(this.aspeDateTimePicker1, resources.GetString("aspeDateTimePicker1.ToolTipTitle"));
            this.aspeDateTimePicker1.Value = new System.DateTime(2015, 5, 5, 12, 33, 29, 86);
            // 
            // ucAutoLookVypracoval
            // 
            resources.ApplyResources(this.ucAutoLookVypracoval, "ucAutoLookVypracoval");
            this.ucAutoLookVypracoval.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookVypracoval.ExpressionFilter = "";
            this.ucAutoLookVypracoval.FirstBoxWidth = 112;
            this.ucAutoLookVypracoval.Name = "ucAutoLookVypracoval";
            this.ucAutoLookVypracoval.ReadOnly = false;
            this.ucAutoLookVypracoval.SecondTextBoxVisible = true;
            this.ucAutoLookVypracoval.SecondTextExpression = "LTRIM(RTRIM(ISNULL(titul_pred,\'\')) + \' \' + RTRIM(ISNULL(jmeno,\'\')) + \' \'+ RTRIM(ISN" +
    "ULL(prijmeni,\'\')) + \' \'+ RTRIM(ISNULL(titul_za,\'\')))";
            this.helpProvider.SetShowHelp(this.ucAutoLookVypracoval, ((bool)(resources.GetObject("ucAutoLookVypracoval.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookVypracoval, resources.GetString("ucAutoLookVypracoval.ToolTipTitle"));
            this.ucAutoLookVypracoval.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.PoradatelKalkulaceCen;
            // 
            // labelMena
            // 
            resources.ApplyResources(this.labelMena, "labelMena");
            this.labelMena.Name = "labelMena";
            this.toolTip.SetToolTipTitle(this.labelMena, resources.GetString("labelMena.ToolTipTitle"));
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            this.toolTip.SetToolTipTitle(this.cislo_sestavy, resources.GetString("cislo_sestavy.ToolTipTitle"));
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.labelMena);
            this.Controls.Add(this.ucAutoLookVypracoval);
            this.Controls.Add(this.aspeDateTimePicker1);
            this.Controls.Add(this.labelVypracoval);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.bVytvorExcel);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.ucAutoLookSoubor);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.textBoxMisto);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tbShrnuti);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.c1ExTextBoxCastka);
            this.Controls.Add(this.rbCastka);
            this.Controls.Add(this.c1TextBox_Procento);
            this.Controls.Add(this.rbProcento);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.checkedComboPrumCena);
            this.Controls.Add(this.label1);
            this.Name = "PosouzeniCeny";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox_Procento)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTextBoxCastka)).EndInit();
            this.dropDownPanel1.ResumeLayout(false);
            this.dropDownPanel1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.dropDownPanel2.ResumeLayout(false);
            this.dropDownPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aspeDateTimePicker1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
