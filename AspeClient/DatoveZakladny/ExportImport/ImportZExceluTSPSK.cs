/*
 * Turns an Excel workbook into an XML file for later import, running the conversion on a
 * background thread while a progress window is shown. The OK button starts a worker that calls
 * ProvedImport, which calls Nactidata. Nactidata first reads a weight table from the sheet named
 * "hmotnosti". It then walks every other sheet to write nested Struktura and polozka elements,
 * followed by a list of the distinct units found. The fields th_end and hlaska_progressu are
 * shared between the worker and the progress poller, and results are shown back on the UI thread
 * through Invoke.
 */
using System;
using System.Text;
using System.Windows.Forms;
using AspeClient.Tools;
using System.IO;
using System.Data;
using System.Collections;
using System.Threading;
using System.Runtime.Remoting.Messaging;
using AspeClient.DatoveZakladny.ExportImport;
using Excel = Microsoft.Office.Interop.Excel; 

using Aspose.Cells;
using System.Xml;

namespace AspeClient.DatoveZakladny.ExportImport
{
    /// <summary>
    /// Import CS z excelu
    /// </summary>
    public class ImportZExceluTSPSK : AspeBaseForm
    {
        /// <summary>
        /// Set to true by the finish callback and polled by DoSomeWork to end the progress window;
        /// it is written and read from different threads.
        /// </summary>
        private bool th_end;
        /// <summary>
        /// Progress text set by Nactidata at each stage; DoSomeWork copies it into the progress
        /// window every 500 ms.
        /// </summary>
        private string hlaska_progressu;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBox2;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;

        /// <summary>
        /// Nastavi licenci Excelu
        /// </summary>
        public void Nastav_licenci_ASPOSE()
        {
            //licence excel
            System.IO.Stream stream = System.Reflection.Assembly.GetAssembly(typeof(Resource)).GetManifestResourceStream("AspeClient.Tools.Resources.Aspose.Cells.xml");
            // Loads the Aspose.Cells license from the embedded resource stream; Nactidata calls
            // this before each workbook is opened.
            Aspose.Cells.License licence = new Aspose.Cells.License();
            licence.SetLicense(stream);
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public ImportZExceluTSPSK()
        {
            InitializeComponent();
        }
        private void Enabluj()
        {
            // The OK button is enabled only when the Excel path, the XML path and the code are all
            // non-empty; it is rechecked after each file dialog and after each edit of the code.
            if (ucAutoLookUpTextBox1.likeTextBox.Text != "" && ucAutoLookUpTextBox2.likeTextBox.Text != "" && c1TextBox1.Text != "")
                button1.Enabled = true;
            else
            {
                button1.Enabled = false;
            }
        }
        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void button1_Click(object sender, EventArgs e)
        {
            // Runs the whole conversion; the click handler returns only when the modal progress
            // window closes.
            ImportujToVThreadu();
        }
        #region THREAD
        /// <summary>
        /// zvoleno pro import
        /// </summary>
        private void ImportujToVThreadu()
        {
            // Captures the "ASPE" call-context value on the UI thread so ProvedImport can restore
            // it on the worker thread, where the context is not otherwise present.
            object context = CallContext.GetData("ASPE"); //nacteme AspeServer z threadu
            th_end = false;
            //import dat
            SdileneCtrls.PS.ObecnyThread thread = new SdileneCtrls.PS.ObecnyThread(context);
            // ProvedImport is attached as the work callback and OperaceHotova as the finish
            // callback; the finish callback sets th_end, which stops the progress poller.
            thread.OnOperaceProved += new SdileneCtrls.PS.ObecnyThread.OperaceProvedCallBack(ProvedImport);
            thread.OnOperaceHotova += new SdileneCtrls.PS.ObecnyThread.OperaceHotovaCallBack(OperaceHotova);
            Thread t = new Thread(new ThreadStart(thread.Starter));
            t.Start();
            //progreso
            SdileneCtrls.Progress.ProgressWindow progressdialog = new SdileneCtrls.Progress.ProgressWindow();
            hlaska_progressu = StringResource.GetString("strPreparationDateToImport");
            progressdialog.InfiniteMode = true;
            // The poller runs on a pool thread, so the UI thread stays free to run the modal
            // dialog below and to service the Invoke calls made by Nactidata.
            ThreadPool.QueueUserWorkItem(new WaitCallback(DoSomeWork), progressdialog);
            // Show the shared dialog and wait for the statusThread to return. 
            progressdialog.ShowDialog(this);

        }
        private void OperaceHotova(object status)
        {
            th_end = true;
        }
        private void DoSomeWork(object status)
        {
            // The window is used only through IProgressCallback; Begin and End bracket the
            // polling, and End runs in finally on every exit path.
            SdileneCtrls.Progress.IProgressCallback statusThread = status as SdileneCtrls.Progress.IProgressCallback;
            try
            {
                statusThread.Begin();
                while (true)
                {
                    statusThread.SetText(hlaska_progressu);
                    // Polling stops when the user aborts or when the import thread signals
                    // completion; each check comes at most 500 ms after the previous one.
                    if (statusThread.IsAborting) { return; }
                    if (th_end) { return; }
                    System.Threading.Thread.Sleep(500);
                }

            }
            catch
            {
                return;
            }
            finally
            {
                if (statusThread != null)
                    statusThread.End();
            }


        }
        /// <summary>
        /// Import dat
        /// </summary>
        /// <param name="status"></param>
        /// <param name="context"></param>
        private void ProvedImport(object context, object status)
        {
            // Clears the flag again on the worker thread before the work starts, then restores the
            // captured context so server calls made during the import can find it.
            th_end = false;
            CallContext.SetData("ASPE", context);
            Nactidata();
        }
        #endregion

        /// <summary>
        /// nacti data
        /// </summary>
        private void Nactidata()
        {
            // A non-empty chyba after the try block means failure; the final Invoke uses it to
            // choose between an error box and a success box.
            string chyba = "";
            DataTable dt = null;
            FileStream myStream = null;
            // Collects each distinct unit text from the item rows, in first-seen order, for the
            // C_MJ section.
            ArrayList mj_array = new ArrayList();
            XmlTextWriter w = null;
            // This runs on the worker thread, so the inputs are read on the UI thread.
            string souborXls = "", souborXml = "", znacka = "";
            // Invoke blocks until the delegate has run on the UI thread, so the three locals are
            // filled before the try block starts.
            Invoke((MethodInvoker)delegate
            {
                souborXls = ucAutoLookUpTextBox2.likeTextBox.Text;
                souborXml = ucAutoLookUpTextBox1.likeTextBox.Text;
                znacka = c1TextBox1.Text.Trim();
            });
            try
            {
                hlaska_progressu = StringResource.GetString("strReadFromExcel");

                Nastav_licenci_ASPOSE();
                if (myStream != null) myStream.Close();
                myStream = new FileStream(souborXls, FileMode.Open);
                Aspose.Cells.Workbook bb = new Aspose.Cells.Workbook(myStream);
                Aspose.Cells.Worksheet ws = null;
                // The target file is created, or overwritten, at this point, before any rows are
                // read.
                w = new XmlTextWriter(souborXml, System.Text.Encoding.UTF8);
                //nastaveni XMLka
                w.Formatting = System.Xml.Formatting.Indented;
                w.WriteStartDocument(); //zahajení dokumentu XML
                w.WriteStartElement("Datovky"); //root
                // Opens the root DZ element; its Agregace child receives the nested structure from
                // all sheets except "hmotnosti".
                w.WriteStartElement("DZ");
                writeString(w, "znacka", znacka);
                writeString(w, "nazev", "");
                writeString(w, "typ_DZ", "bPqooP5f6Vc=");
                w.WriteStartElement("Agregace");

                #region Plneni aggregace
                // Nesting state for the second pass: -1 means no Struktura is open, 0 means a
                // group Struktura from column B is open, and 1 or 2 mean a second Struktura from
                // column C is open inside it.
                int typ = -1;
                string kod_risk = "";

                string kod = "";
                // Maps a bracketed key to a decimal weight; it is filled from the "hmotnosti"
                // sheet and read when items are written.
                Hashtable res = new Hashtable();
                foreach (Aspose.Cells.Worksheet sheet in bb.Worksheets)
                {
                    ws = sheet;
                    // The sheet name must match exactly after trimming, including case; the weight
                    // pass reads every row from the first row down.
                    if (sheet.Name.Trim() == "hmotnosti")
                    {
                        for (int i = 0; i < sheet.Cells.Rows.Count; i++)
                        {
                            // Reads one row as seven strings starting at the second column, so
                            // index 0 is column B, 1 is C, 2 is D and 6 is H.
                            dt = sheet.Cells.ExportDataTableAsString(i, 1, 1, 7, false);
                            if (dt.Rows[0][0] != null && dt.Rows[0][0].ToString().Trim() != "")
                            {
                                // A value in column B starts a new group; the row carries no
                                // weight, and the group prefix applies to later rows.
                                kod_risk = "[" + dt.Rows[0][0].ToString().Trim() + "]";
                                continue;
                            }
                            if (dt.Rows[0][1] != null && dt.Rows[0][1].ToString().Trim() != "")
                            {
                                // Column C sets the current code, which later column D rows also
                                // use as their prefix.
                                kod = kod_risk + "[" + dt.Rows[0][1].ToString().Trim() + "]";
                                if (dt.Rows[0][6] != null && dt.Rows[0][6].ToString().Trim() != "")
                                {

                                    string prod = "";
                                    string text = dt.Rows[0][6].ToString().Trim();
                                    // Keeps only the leading run of digits, commas and dots, so
                                    // "12,5 kg" gives "12,5", and "cca 5" gives "" and therefore a
                                    // weight of 0.
                                    for (int j = 0; j < text.Length; j++)
                                    {
                                        char iznak = text[j];
                                        if (!Char.IsDigit(iznak) && iznak != ',' && iznak != '.')
                                        {

                                            break;
                                        }
                                        else
                                            prod = prod + iznak.ToString();
                                    }
                                    // The code is appended twice, so B="R1" and C="K5" give the
                                    // key "[R1][K5][K5]"; the second pass rebuilds the same form.
                                    // Hashtable.Add throws on a repeated key, which ends the whole
                                    // import through the catch block.
                                    res.Add(kod + "[" + dt.Rows[0][1].ToString().Trim() + "]", stringToDecimal(prod));
                                }
                            }
                            else if ((dt.Rows[0][2] != null && dt.Rows[0][2].ToString().Trim() != "") && (dt.Rows[0][6] != null && dt.Rows[0][6].ToString().Trim() != ""))
                            {
                                string prod = "";
                                string text = dt.Rows[0][6].ToString().Trim();
                                for (int j = 0; j < text.Length; j++)
                                {
                                    char iznak = text[j];
                                    if (!Char.IsDigit(iznak) && iznak != ',' && iznak != '.')
                                    {

                                        break;
                                    }
                                    else
                                        prod = prod + iznak.ToString();
                                }
                                // Rows with only column D get the key of the last code plus D; for
                                // example D="P3" under "[R1][K5]" gives "[R1][K5][P3]".
                                res.Add(kod + "[" + dt.Rows[0][2].ToString().Trim() + "]", stringToDecimal(prod));

                            }

                        }
                    }

                }
                for (int j = 0; j < bb.Worksheets.Count; j++)
                {
                    ws = bb.Worksheets[j];
                    typ = -1;
                    if (ws.Name.Trim() == "hmotnosti") continue;
                    // Starts at the seventh row, so the first six rows of each sheet are never
                    // read; six columns from column B are taken, with E as the name and G as the
                    // unit.
                    for (int i = 6; i < ws.Cells.Rows.Count; i++)
                    {
                        dt = ws.Cells.ExportDataTableAsString(i, 1, 1, 6, false);
                        if (dt.Rows[0][0] != null && dt.Rows[0][0].ToString().Trim() != "")
                        {
                            // A new group closes the elements left open by the previous group: one
                            // Struktura when typ is 0, and two when typ is 1 or 2.
                            if (typ >= 0)
                            {
                                w.WriteEndElement();//posledni element
                                if (typ >= 1)
                                {
                                    w.WriteEndElement();
                                }
                            }

                            typ = 0;
                            kod_risk = "[" + dt.Rows[0][0].ToString().Trim() + "]";
                            w.WriteStartElement("Struktura");
                            writeString(w, "znacka", dt.Rows[0][0].ToString().Trim());
                            writeString(w, "nazev", dt.Rows[0][3].ToString().Trim());
                            continue;
                        }
                        else if (dt.Rows[0][1] != null && dt.Rows[0][1].ToString().Trim() != "")
                        {
                            // A new code closes the previous code's Struktura, if one is open, so
                            // each code is a sibling inside the current group.
                            if (typ >= 1)
                            {
                                w.WriteEndElement();//posledni element                            
                            }
                            typ = 1;
                            kod = kod_risk + "[" + dt.Rows[0][1].ToString().Trim() + "]";
                            w.WriteStartElement("Struktura");
                            writeString(w, "znacka", dt.Rows[0][1].ToString().Trim());
                            writeString(w, "nazev", dt.Rows[0][3].ToString().Trim());
                            decimal hm1 = 0;
                            // Looks up the weight with the same doubled-code key that the weight
                            // pass built; if no weight is found, jhm1 is written as 0.
                            if (res.ContainsKey(kod + "[" + dt.Rows[0][1].ToString().Trim() + "]"))
                                hm1 = (decimal)res[kod + "[" + dt.Rows[0][1].ToString().Trim() + "]"];
                            // Each code row is also written as its own polozka inside its own
                            // Struktura, with the same code and name.
                            w.WriteStartElement("polozka");
                            writeString(w, "znacka", dt.Rows[0][1].ToString().Trim());
                            writeString(w, "nazev", dt.Rows[0][3].ToString().Trim());
                            writeString(w, "joc", 0);
                            writeString(w, "procento", 0);
                            writeString(w, "jnc", 0);
                            writeString(w, "typ_sazby", 2);
                            writeString(w, "dph", 0);
                            // writeString uses decimal.ToString(), which follows the current
                            // culture, so a weight of 12.5 is written as "12,5" when the culture
                            // uses a comma as the decimal separator.
                            writeString(w, "jhm1", hm1);
                            writeString(w, "jhm2", 0);
                            writeString(w, "k_mj", dt.Rows[0][5].ToString().Trim());
                            w.WriteEndElement();
                            // ArrayList.Contains compares strings exactly, so "ks" and "KS" are
                            // listed as two units.
                            if (!mj_array.Contains(dt.Rows[0][5].ToString().Trim())) mj_array.Add(dt.Rows[0][5].ToString().Trim());
                            continue;
                        }
                        else if (dt.Rows[0][2] != null && dt.Rows[0][2].ToString().Trim() != "")
                        {
                            // An item row opens no Struktura; it adds a polozka inside the current
                            // code's Struktura, so the closing logic treats 2 the same as 1.
                            typ = 2;
                            decimal hm1 = 0;
                            if (res.ContainsKey(kod + "[" + dt.Rows[0][2].ToString().Trim() + "]")) hm1 = (decimal)res[kod + "[" + dt.Rows[0][2].ToString().Trim() + "]"];
                            w.WriteStartElement("polozka");
                            writeString(w, "znacka", dt.Rows[0][2].ToString().Trim());
                            writeString(w, "nazev", dt.Rows[0][3].ToString().Trim());
                            writeString(w, "joc", 0);
                            writeString(w, "procento", 0);
                            writeString(w, "jnc", 0);
                            writeString(w, "typ_sazby", 2);
                            writeString(w, "dph", 0);
                            writeString(w, "jhm1", hm1);
                            writeString(w, "jhm2", 0);
                            writeString(w, "k_mj", dt.Rows[0][5].ToString().Trim());
                            w.WriteEndElement();
                            if (!mj_array.Contains(dt.Rows[0][5].ToString().Trim())) mj_array.Add(dt.Rows[0][5].ToString().Trim());
                            continue;
                        }
                    }
                    // At the end of a sheet the inner code Struktura is closed first, and then the
                    // group Struktura.
                    if (typ >= 1) w.WriteEndElement(); //posledni radek
                    if (typ != -1) w.WriteEndElement(); //posledni radek
                }

                #endregion
                w.WriteEndElement(); //agregace
                w.WriteEndElement(); //DZ
                // C_MJ is written after DZ is closed, so it is a sibling of DZ under the Datovky
                // root.
                w.WriteStartElement("C_MJ");//nakonec MJ
                foreach (object obj in mj_array)
                {
                    // Rows with an empty unit still add "" to the list, but no mj element is
                    // written for it.
                    if (obj.ToString().Trim() == "") continue;
                    w.WriteStartElement("mj");
                    writeString(w, "znacka", obj.ToString().Trim());
                    writeString(w, "nazev", "");
                    writeString(w, "symbol", "");
                    w.WriteEndElement();
                }
                w.WriteEndElement(); //C_MJ
                w.WriteEndElement(); //root
                w.WriteEndDocument(); //ukončení dokumentu XML

                w.Flush();
                w.Close();
            }
            catch (Exception ex)
            {
                // Any failure while reading or writing, including a repeated weight key or an
                // unparsable number, ends the conversion; the full exception text is reported.
                if (ex.ToString() == "") chyba = StringResource.GetString("strUndeclareError");
                else chyba = ex.ToString();
            }
            finally
            {
                // The input stream and the XML writer are closed in finally so the Excel file and
                // the output file are released after an exception too.
                if (myStream != null) myStream.Close();
                if (w != null) w.Close();
            }
            // Message boxes and Close must run on the UI thread; the form closes only on success,
            // so the user can correct the inputs and retry after an error.
            Invoke((MethodInvoker)delegate
            {
                if (chyba != "")
                    MessageBox.Show(this, StringResource.GetString("strErrorImport") + "\n\n" + chyba, "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                {
                    MessageBox.Show(this, "Data ulozena v souboru: " + ucAutoLookUpTextBox1.likeTextBox.Text.Trim(), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Close();
                }
            });
        }
        private void writeString(XmlTextWriter xWrite, string typ, object data)
        {
            // Null and DBNull values produce no element at all, so the reader must allow missing
            // child elements.
            if (data != null && data != DBNull.Value)
            {
                xWrite.WriteElementString(typ, data.ToString().Trim());
            }
        }
        /// <summary>
        /// convert string na decimal
        /// </summary>
        /// <param name="cislo"></param>
        /// <returns></returns>
        private decimal stringToDecimal(string cislo)
        {
            // An empty string gives 0. Otherwise commas and dots are both turned into the current
            // culture's decimal separator, so "12.5" and "12,5" both give 12.5.
            if (cislo != "")
            {
                string decimalSeperator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

                if (decimalSeperator == ",")
                    cislo = cislo.Replace(".", ",");
                else if (decimalSeperator == ".")
                    cislo = cislo.Replace(",", ".");
                // Convert.ToDecimal parses using the current culture, which is why the separators
                // are rewritten above; text such as "1,2,3" still makes it throw.
                decimal RetValue = Convert.ToDecimal(cislo);

                return RetValue;
            }
            else
                return 0;
        }

        private void ucAutoLookUpTextBox2_OnThreeDotButtonClick(object sender)
        {
            // The chosen path is written into the lookup box; the Excel file is opened only when
            // the import runs.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                ucAutoLookUpTextBox2.likeTextBox.Text = openFileDialog1.FileName;
            }
            Enabluj();
        }
        private void ucAutoLookUpTextBox1_OnThreeDotButtonClick(object sender)
        {
            // Uses a new dialog limited to .xml files; the chosen path becomes the output file
            // that Nactidata creates or overwrites.
            SaveFileDialog FD = new SaveFileDialog();
            FD.Filter = "Podporované formáty (*.xml)|*.xml";
            if (FD.ShowDialog() == DialogResult.OK)
            {
                ucAutoLookUpTextBox1.likeTextBox.Text = FD.FileName;
            }
            Enabluj();
        }

        /// <summary>
        /// Any change to the code text rechecks whether OK may be enabled.
        /// </summary>
        private void c1TextBox1_ValueChanged(object sender, EventArgs e)
        {
            Enabluj();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the controls and wires the two "..." lookup buttons, the code box and the OK and
        /// Cancel buttons to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportZExceluTSPSK));
            this.label1 = new System.Windows.Forms.Label();
            this.ucAutoLookUpTextBox2 = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.ucAutoLookUpTextBox1 = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.c1TextBox1 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(6, 14);
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, false);
            this.label1.Size = new System.Drawing.Size(75, 15);
            this.label1.TabIndex = 30;
            this.label1.Text = "Excel soubor";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTipTitle(this.label1, "");
            // 
            // ucAutoLookUpTextBox2
            // 
            this.ucAutoLookUpTextBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucAutoLookUpTextBox2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUpTextBox2.ExpressionFilter = "";
            this.ucAutoLookUpTextBox2.FirstBoxWidth = 112;
            this.ucAutoLookUpTextBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ucAutoLookUpTextBox2.Location = new System.Drawing.Point(87, 12);
            this.ucAutoLookUpTextBox2.Name = "ucAutoLookUpTextBox2";
            this.ucAutoLookUpTextBox2.Padding = new System.Windows.Forms.Padding(1);
            this.ucAutoLookUpTextBox2.ReadOnly = false;
            this.ucAutoLookUpTextBox2.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBox2.SecondTextExpression = "LTRIM(RTRIM(ISNULL(titul_pred,'')) + ' ' + RTRIM(ISNULL(jmeno,'')) + ' '+ RTRIM(ISNULL(prijmeni,'')) + ' '+ RTRIM(ISNULL(titul_za,'')))";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBox2, false);
            this.ucAutoLookUpTextBox2.Size = new System.Drawing.Size(434, 20);
            this.ucAutoLookUpTextBox2.TabIndex = 32;
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBox2, "");
            this.ucAutoLookUpTextBox2.typCiselniku = default(AspeClient.modulCiselniky.TypCiselnika);
            this.ucAutoLookUpTextBox2.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookUpTextBox2_OnThreeDotButtonClick);
            // 
            // ucAutoLookUpTextBox1
            // 
            this.ucAutoLookUpTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucAutoLookUpTextBox1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUpTextBox1.ExpressionFilter = "";
            this.ucAutoLookUpTextBox1.FirstBoxWidth = 112;
            this.ucAutoLookUpTextBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ucAutoLookUpTextBox1.Location = new System.Drawing.Point(87, 38);
            this.ucAutoLookUpTextBox1.Name = "ucAutoLookUpTextBox1";
            this.ucAutoLookUpTextBox1.Padding = new System.Windows.Forms.Padding(1);
            this.ucAutoLookUpTextBox1.ReadOnly = false;
            this.ucAutoLookUpTextBox1.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBox1.SecondTextExpression = "LTRIM(RTRIM(ISNULL(titul_pred,'')) + ' ' + RTRIM(ISNULL(jmeno,'')) + ' '+ RTRIM(ISNULL(prijmeni,'')) + ' '+ RTRIM(ISNULL(titul_za,'')))";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBox1, false);
            this.ucAutoLookUpTextBox1.Size = new System.Drawing.Size(434, 20);
            this.ucAutoLookUpTextBox1.TabIndex = 34;
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBox1, "");
            this.ucAutoLookUpTextBox1.typCiselniku = default(AspeClient.modulCiselniky.TypCiselnika);
            this.ucAutoLookUpTextBox1.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookUpTextBox1_OnThreeDotButtonClick);
            // 
            // label3
            // 
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(6, 40);
            this.label3.Name = "label3";
            this.helpProvider.SetShowHelp(this.label3, false);
            this.label3.Size = new System.Drawing.Size(75, 15);
            this.label3.TabIndex = 33;
            this.label3.Text = "XML soubor";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTipTitle(this.label3, "");
            // 
            // label2
            // 
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(6, 66);
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, false);
            this.label2.Size = new System.Drawing.Size(75, 15);
            this.label2.TabIndex = 40;
            this.label2.Text = "Značka CS";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTipTitle(this.label2, "");
            // 
            // c1TextBox1
            // 
            this.c1TextBox1.AcceptsTab = false;
            this.c1TextBox1.AllowDbNull = true;
            this.c1TextBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox1.CaseSensitive = false;
            this.c1TextBox1.CopyWithLiterals = true;
            this.c1TextBox1.Culture = 0;
            this.c1TextBox1.CurrentTimeZone = true;
            this.c1TextBox1.CustomFormat = "";
            this.c1TextBox1.DataSource = null;
            this.c1TextBox1.DataType = typeof(string);
            this.c1TextBox1.DateTimeInput = true;
            this.c1TextBox1.EditMask = null;
            this.c1TextBox1.EmptyAsNull = false;
            this.c1TextBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.c1TextBox1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBox1.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.c1TextBox1.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBox1.Location = new System.Drawing.Point(87, 64);
            this.c1TextBox1.MaxLength = 20;
            this.c1TextBox1.Multiline = false;
            this.c1TextBox1.Name = "c1TextBox1";
            this.c1TextBox1.NullText = "";
            this.c1TextBox1.Padding = new System.Windows.Forms.Padding(1);
            this.c1TextBox1.PasswordChar = '\0';
            this.c1TextBox1.PovinnePole = false;
            this.c1TextBox1.ReadOnly = false;
            this.c1TextBox1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBox1, false);
            this.c1TextBox1.Size = new System.Drawing.Size(434, 20);
            this.c1TextBox1.TabIndex = 39;
            this.c1TextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.c1TextBox1, "");
            this.c1TextBox1.TrimEnd = true;
            this.c1TextBox1.TrimStart = false;
            this.c1TextBox1.UserCultureOverride = true;
            this.c1TextBox1.Value = resources.GetObject("c1TextBox1.Value");
            this.c1TextBox1.WordWrap = true;
            this.c1TextBox1.ValueChanged += new System.EventHandler(this.c1TextBox1_ValueChanged);
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button2.Location = new System.Drawing.Point(270, 94);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 38;
            this.button2.Text = "Storno";
            this.toolTip.SetToolTipTitle(this.button2, "");
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button1.Location = new System.Drawing.Point(189, 94);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 37;
            this.button1.Text = "OK";
            this.toolTip.SetToolTipTitle(this.button1, "");
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "xls";
            this.openFileDialog1.Filter = "Podporované formáty (*.xls)|*.xls";
            // 
            // ImportZExceluTSPSK
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(533, 128);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.c1TextBox1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.ucAutoLookUpTextBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.ucAutoLookUpTextBox2);
            this.Controls.Add(this.label1);
            this.MaximumSize = new System.Drawing.Size(549, 167);
            this.MinimumSize = new System.Drawing.Size(549, 167);
            this.Name = "ImportZExceluTSPSK";
            this.helpProvider.SetShowHelp(this, false);
            this.Text = "Import CS z Excelu TSP SK";
            this.toolTip.SetToolTipTitle(this, "");
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
