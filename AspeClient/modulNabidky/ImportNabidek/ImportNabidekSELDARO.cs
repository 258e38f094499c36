/*
 * Imports a supplier's priced bid from an Excel workbook into the variant given to the
 * constructor, as a one-page wizard. The user picks a supplier and a file, and ProvedKontroly
 * enables Finish only when both are set. A supplier that already has a bid in the variant is
 * refused. Finish runs Importuj on a separate thread behind a modal progress window, which a
 * thread-pool loop ends by polling the shared th_end flag, while akceProbehlaOK reports success
 * back to the UI thread. Importuj checks a format marker, turns the sheets into four linked tables
 * for header, objects, sections and items, and passes them to the variant in one call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

using Aspose.Cells;
using Aspose.Cells.GridDesktop;
using System.Threading;

using AspeClient.Tools;
using AspeClient.SdileneCtrls.Progress;
using AspeServer.Interface;
using AspeClient.modulNabidky.ImportNabidek;
using AspeClient.SdileneCtrls.PS;



using System.IO;
using System.Reflection;



namespace AspeClient.modulNabidky.ImportNabidek
{
    public partial class ImportNabidekSELDARO : AspeBaseForm
    {
        /// <summary>
        /// Target variant. It supplies KodVety for the duplicate check and the header row, runs the
        /// duplicate query, returns the object structure and receives the finished DataSet.
        /// </summary>
        IVarianta varianta;

        /// <summary>
        /// MIDELOR picks which marker Importuj expects in cell A1 of the second sheet and which
        /// format error it shows.
        /// </summary>
        public ImportNabidekSELDARO(IVarianta var, bool MIDELOR)
        {
            InitializeComponent();
            this.varianta = var;
            this.isMIDELOR = MIDELOR;

            this.ucAutoLookSoubor.likeTextBox.Text = "";
            this.ucAutoLookUp_Dodavatel.likeTextBox.Text = "";

            // Both boxes are read-only, so the file path is set only by the file dialog handler
            // below.
            ucAutoLookSoubor.likeTextBox.ReadOnly = true;
            ucAutoLookUp_Dodavatel.likeTextBox.ReadOnly = true;

            openFileDialog1.Filter = StringResource.GetString("strImportSELDAROSouboryMSExcel");
        }

        /// <summary>
        /// Enables Finish only when the supplier key is set and the file path is not blank. It runs
        /// after each file pick and each supplier choice. Example: a file is chosen but the
        /// duplicate check has reset the supplier key to DBNull, so Finish stays disabled.
        /// </summary>
        private void ProvedKontroly()
        {
            bool e = true;

            if (ucAutoLookUp_Dodavatel.likeTextBox.KodX == null || ucAutoLookUp_Dodavatel.likeTextBox.KodX == DBNull.Value)
            {
                e = false;
            }
            else if (ucAutoLookSoubor.likeTextBox.Text.Trim() == "")
            {
                e = false;
            }

            wizardControl1.FinishButton.Enabled = e;
        }
        private void wizardControl1_CancelClick(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs when a supplier is chosen. If n_zakazky_var already has a row for this variant and
        /// supplier, the choice is refused and the key is reset to DBNull. ProvedKontroly then
        /// keeps Finish disabled, so this form cannot create a second bid from the same supplier in
        /// one variant.
        /// </summary>
        private void ucAutoLookUp_Dodavatel_OnMHDVyberUdaje(object zdroj, bool Changed)
        {
            if (ucAutoLookUp_Dodavatel.likeTextBox.KodX != null && ucAutoLookUp_Dodavatel.likeTextBox.KodX != DBNull.Value)
            {
                string sql = "select * from n_zakazky_var where k_varianta =" + varianta.KodVety + " AND k_dodavatel = " + Convert.ToInt32(ucAutoLookUp_Dodavatel.likeTextBox.KodX);

                DataSet data = varianta.ProvedPrikazVracejiciData(sql);

                if (data != null && data.Tables.Count > 0 && data.Tables[0].Rows.Count > 0)
                {
                    MessageBox.Show(this, StringResource.GetString("strNabidkaExistuje"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ucAutoLookUp_Dodavatel.likeTextBox.KodX = DBNull.Value;
                }
            }

            // Called whether or not the supplier was accepted, so the Finish state always follows
            // the current key.
            this.ProvedKontroly(); 
        }

        /// <summary>
        /// Reads two embedded license resources from the assembly holding AspeClient.Tools.Resource
        /// and applies one to Aspose.Cells.GridDesktop and one to Aspose.Cells. Importuj calls it
        /// before opening the workbook.
        /// </summary>
        public void Nastav_licenci_ASPOSE()
        {

            Assembly currentAssem = Assembly.GetAssembly(typeof(AspeClient.Tools.Resource));

            System.IO.Stream stream1 = currentAssem.GetManifestResourceStream("AspeClient.Tools.Resources.Aspose.Cells.GridDesktop.xml");

            System.IO.Stream stream2 = currentAssem.GetManifestResourceStream("AspeClient.Tools.Resources.Aspose.Cells.xml");

            //Instantiate license and set it to use stream

            Aspose.Cells.GridDesktop.License lic1 = new Aspose.Cells.GridDesktop.License();

            lic1.SetLicense(stream1);
     
            Aspose.Cells.License lic2 = new Aspose.Cells.License();

            lic2.SetLicense(stream2);


        }

        /// <summary>
        /// Resets the result flag, then blocks in ImportujToVThreadu until the modal progress
        /// window closes. The success message and closing follow only when Importuj reached its
        /// last step (akceProbehlaOK) and the worker reported completion (th_end); otherwise
        /// nothing more happens here.
        /// </summary>
        private void wizardControl1_FinishClick(object sender, EventArgs e)
        {
            akceProbehlaOK = false;

            ImportujToVThreadu();

            if (akceProbehlaOK && th_end)
            {
                MessageBox.Show(StringResource.GetString("strImportSELDAROImportOK"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
            }
        }

        /// <summary>
        /// Runs the import on a new thread and keeps the UI busy with a modal progress window. The
        /// ASPE call-context value is read here on the UI thread and handed to ObecnyThread, which
        /// passes it to ProvedImport. OperaceHotova sets th_end, and a thread-pool item polls
        /// th_end and calls End on the window once it is set.
        /// </summary>
        private void ImportujToVThreadu()
        {
            object context = System.Runtime.Remoting.Messaging.CallContext.GetData("ASPE");

            // th_end must be false before the worker starts; otherwise the poller in DoSomeWork
            // would stop at once.
            th_end = false;
            this.hlaska_progressu = StringResource.GetString("strImportSELDAROProbihaImport");

            ObecnyThread oth = new ObecnyThread(context);

            oth.OnOperaceProved += new ObecnyThread.OperaceProvedCallBack(ProvedImport);
            oth.OnOperaceHotova += new ObecnyThread.OperaceHotovaCallBack(OperaceHotova);
            Thread thread = new Thread(new ThreadStart(oth.Starter));

            thread.Start();

            // The window is passed to DoSomeWork as its IProgressCallback. InfiniteMode is used
            // because only the text in hlaska_progressu is reported, with no amount of progress.
            ProgressWindow frmpw = new ProgressWindow();
            frmpw.InfiniteMode = true;

            ThreadPool.QueueUserWorkItem(new WaitCallback(DoSomeWork), frmpw);

            frmpw.ShowDialog(this);

        }

        /// <summary>
        /// Completion flag shared by three threads: OperaceHotova sets it, DoSomeWork polls it, and
        /// wizardControl1_FinishClick reads it after the progress window closes.
        /// </summary>
        private bool th_end;

        /// <summary>
        /// Text for the progress window. It is set before the worker starts and written to the
        /// window on each poll.
        /// </summary>
        private string hlaska_progressu;

        /// <summary>
        /// Handler for ObecnyThread's OnOperaceHotova; it only marks the worker as done.
        /// </summary>
        private void OperaceHotova(object status)
        {
            th_end = true;
        }

        /// <summary>
        /// Thread-pool loop that rewrites the progress text every 500 ms until the user aborts or
        /// th_end is set, so the window ends within about 500 ms after completion. Exceptions are
        /// swallowed, and End runs in finally so the window is ended on every path.
        /// </summary>
        private void DoSomeWork(object status)
        {
           
            IProgressCallback pcb = status as IProgressCallback;
            try
            {
                pcb.Begin();
                while (true)
                {
                    pcb.SetText(this.hlaska_progressu);

                    if (pcb.IsAborting)
                        break;

                    if (th_end)
                        break;         
                    Thread.Sleep(500);
                }
            }
            catch
            {
            }
            finally
            {
                if (pcb != null)
                    pcb.End();
            }
           
        }

        /// <summary>
        /// Set true only as the last step of Importuj, after ImportujNabidkuSELDARO returns. Every
        /// early return and every exception leaves it false.
        /// </summary>
        private bool akceProbehlaOK;
        private bool isMIDELOR;

        /// <summary>
        /// Metoda pro zpracovani dotazu v jinem threadu
        /// </summary>
        /// <param name="status">object,ktery se posila z threadu</param>
        private void ProvedImport(object context, object status)
        {
            th_end = false;
            // Values stored with CallContext.SetData belong to one thread, so the ASPE value
            // captured on the UI thread is restored here before Importuj calls varianta.
            System.Runtime.Remoting.Messaging.CallContext.SetData("ASPE", context);

            Importuj();            
        } 

        /// <summary>
        /// Reads sheet 0 as the bid header and every later sheet as one object, then sends four
        /// tables to ImportujNabidkuSELDARO in a single call. Any exception is shown as a message
        /// and leaves akceProbehlaOK false.
        /// </summary>
        private void Importuj()
        {
            // Declared outside try so that finally closes the file on every path, including the
            // early returns.
            FileStream fsSource1 = null;

            try
            {
                Nastav_licenci_ASPOSE();

                // FileMode.Open requires an existing file; a missing file throws, and the catch
                // reports it.
                fsSource1 = new FileStream(ucAutoLookSoubor.likeTextBox.Text.Trim(), FileMode.Open);

                Aspose.Cells.Workbook wb1 = new Aspose.Cells.Workbook(fsSource1);

                Aspose.Cells.Worksheet ws = null;

                System.Data.DataTable dtJednaStranaNabidky = null;               

                Stack<int> uroven = new Stack<int>();

                String jmenoObjektu = "";
                String kodAZnacka = "";
                String nazev = "";

                int pocetObjektu = 0;
                int cisloNadrizeneVety = 0;
                int cisloVety = 0;
                int uroven_akt = 0;
                int kod_etapa_docasny = -1;
               


                // The format marker is cell A1 of the second sheet: "MIDELOR05" for the MIDELOR
                // variant, otherwise "SŽDC05". A workbook with one sheet is rejected.
                if (wb1.Worksheets.Count > 1)
                {
                     ws = wb1.Worksheets[1];
                     // ExportDataTableAsString takes zero-based first row, first column, row count
                     // and column count, and is used that way throughout; 0,0,1,1 reads cell A1
                     // alone.
                     dtJednaStranaNabidky = ws.Cells.ExportDataTableAsString(0, 0, 1, 1, false);
                     if (isMIDELOR)
                     {
                         // On a wrong marker the form is closed and Importuj returns before any
                         // table is built, so akceProbehlaOK stays false.
                         if (dtJednaStranaNabidky.Rows[0][0].ToString().Trim() != "MIDELOR05")
                         {
                             MessageBox.Show(StringResource.GetString("strImportMIDELORSpatnyFormat"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                             this.Close();
                             return;
                         }
                     }
                     else if (dtJednaStranaNabidky.Rows[0][0].ToString().Trim() != "SŽDC05")
                     {
                         MessageBox.Show(StringResource.GetString("strImportSELDAROSpatnyFormat"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                         this.Close();
                         return;
                     }
                     
                }
                else
                {
                    if (isMIDELOR)
                    {
                        MessageBox.Show(StringResource.GetString("strImportMIDELORSpatnyFormat"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Close();
                        return;
                    }
                    else 
                    {
                        MessageBox.Show(StringResource.GetString("strImportSELDAROSpatnyFormat"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Close();
                        return;
                    }
                  
                }

                // Existing objects of the variant. Tables[0] is searched by its id column for each
                // object path built below, and its k_etapa gives the stage of that object.
                DataSet DsObjektovaStruktura = this.varianta.VratStrukturuObjektuVar();

                DataSet DsImportNabidka = new DataSet();

                // The four tables link through counters that Importuj assigns itself.
                // n_kr_listy.kod is pocetObjektu and n_stav_dily.k_kr_listy points to it.
                // n_stav_dily.kod is cisloNadrizeneVety and n_polozky.k_n_stav_dil points to that.
                DataTable n_zakazky_var = new DataTable();

                n_zakazky_var.TableName = "n_zakazky_var";
                n_zakazky_var.Columns.Add("k_varianta", typeof(Int32));
                n_zakazky_var.Columns.Add("k_dodavatel", typeof(Int32));
                n_zakazky_var.Columns.Add("znacka", typeof(String));
                n_zakazky_var.Columns.Add("nazev", typeof(String));

                DataTable n_kr_listy = new DataTable();

                n_kr_listy.TableName = "n_kr_listy";
                n_kr_listy.Columns.Add("kod", typeof(Int32));
                n_kr_listy.Columns.Add("k_etapa", typeof(Int32));               
                n_kr_listy.Columns.Add("znacka", typeof(String));
                n_kr_listy.Columns.Add("nazev", typeof(String));

                DataTable n_stav_dily = new DataTable();

                n_stav_dily.TableName = "n_stav_dily";
                n_stav_dily.Columns.Add("kod", typeof(Int32));
                n_stav_dily.Columns.Add("k_kr_listy", typeof(Int32));
                n_stav_dily.Columns.Add("znacka", typeof(String));
                n_stav_dily.Columns.Add("nazev", typeof(String));                

                DataTable n_polozky = new DataTable();

                n_polozky.TableName = "n_polozky";
                n_polozky.Columns.Add("k_n_stav_dil", typeof(Int32));
                n_polozky.Columns.Add("znacka", typeof(String));
                n_polozky.Columns.Add("nazev", typeof(String));
                n_polozky.Columns.Add("varianta", typeof(String));
                n_polozky.Columns.Add("popis", typeof(String));
                n_polozky.Columns.Add("por_cislo", typeof(String));
                n_polozky.Columns.Add("mj", typeof(String));
                n_polozky.Columns.Add("mnozstvi", typeof(Decimal));
                n_polozky.Columns.Add("vymera", typeof(String));
                n_polozky.Columns.Add("typ_sazby", typeof(Int32));
                n_polozky.Columns.Add("joc", typeof(Decimal));
                n_polozky.Columns.Add("jhm1", typeof(Decimal));
                n_polozky.Columns.Add("specifikace", typeof(String));


                // Sheet 0 holds the bid header: row 5, columns A and B, give znacka and nazev of
                // the single n_zakazky_var row.
                ws = wb1.Worksheets[0];

                dtJednaStranaNabidky = ws.Cells.ExportDataTableAsString(4, 0, 1, 2, false);

                DataRow rwNzakVar = n_zakazky_var.NewRow();

                rwNzakVar["k_varianta"] = this.varianta.KodVety;
                // KodX is the supplier key that ucAutoLookUp_Dodavatel_OnMHDVyberUdaje already
                // checked for duplicates.
                rwNzakVar["k_dodavatel"] = ucAutoLookUp_Dodavatel.likeTextBox.KodX;
                rwNzakVar["znacka"] = dtJednaStranaNabidky.Rows[0][0].ToString().Trim();
                rwNzakVar["nazev"] = dtJednaStranaNabidky.Rows[0][1].ToString().Trim();               

                n_zakazky_var.Rows.Add(rwNzakVar);

                // Each sheet after the first is one top-level object. uroven and cisloVety are
                // reset per sheet, while pocetObjektu and cisloNadrizeneVety keep counting across
                // sheets, so their values stay unique in the whole import.
                for (int i = 1; i < wb1.Worksheets.Count; i++)
                {
                    ws = wb1.Worksheets[i];
                    
                    uroven.Clear();
                    cisloVety = 0;

                    // Row 4, columns C to E: C is the object code and E its name. The path starts
                    // as "[code]", which is the root for nested objects on this sheet.
                    dtJednaStranaNabidky = ws.Cells.ExportDataTableAsString(3, 2, 1, 3, false);

                    jmenoObjektu = "[" + dtJednaStranaNabidky.Rows[0][0].ToString().Trim() + "]";

                    kodAZnacka = dtJednaStranaNabidky.Rows[0][0].ToString().Trim();
                    nazev = dtJednaStranaNabidky.Rows[0][2].ToString().Trim();

                    // pocetObjektu counts sheets and O rows alike; each value is the key of a
                    // possible n_kr_listy row.
                    pocetObjektu = pocetObjektu + 1;

                    // Data rows start at the eighth row. Each read takes a block of 4 rows by 16
                    // columns because an item row is followed by three text rows used below.
                    for (int j = 7; j < ws.Cells.Rows.Count; j++)
                    {
                        dtJednaStranaNabidky = ws.Cells.ExportDataTableAsString(j, 0, 4, 16, false);
                        // Rows with an empty column A are skipped. Column A gives the row kind: O
                        // plus a level, SD, or P.
                        if (dtJednaStranaNabidky.Rows[0][0] != null && dtJednaStranaNabidky.Rows[0][0] != DBNull.Value)
                        {
                            if (dtJednaStranaNabidky.Rows[0][0].ToString().Trim().Substring(0, 1) == "O")
                            {
                                // The level is the text after the leading O, so "O2" gives 2.
                                Int32.TryParse(dtJednaStranaNabidky.Rows[0][0].ToString().Trim().Substring(1, dtJednaStranaNabidky.Rows[0][0].ToString().Trim().Length - 1).ToString().Trim(), out uroven_akt);
                         
                                kodAZnacka = dtJednaStranaNabidky.Rows[0][2].ToString().Trim();
                                nazev = dtJednaStranaNabidky.Rows[0][4].ToString().Trim();

                                pocetObjektu = pocetObjektu + 1;

                                // uroven holds the length of each bracketed segment added below
                                // the sheet root, so a segment can be cut off by length. Same
                                // level replaces the last segment, a deeper level appends one, and
                                // a shallower level pops cisloVety - uroven_akt + 1 segments
                                // before appending. Example with root "[S1]": O1 "A" gives
                                // "[S1][A]" (push 3), O2 "B1" gives "[S1][A][B1]" (push 4), O2
                                // "B2" gives "[S1][A][B2]", and O1 "C" pops 4 and 3 and gives
                                // "[S1][C]".
                                if (uroven_akt == cisloVety)
                                {

                                    int poslUroven = uroven.Pop();

                                    jmenoObjektu = jmenoObjektu.Substring(0, jmenoObjektu.Length - poslUroven) + "[" + kodAZnacka + "]";

                                    uroven.Push(kodAZnacka.Length + 2);

                                }
                                else if (uroven_akt > cisloVety)
                                {
                                    jmenoObjektu = jmenoObjektu + "[" + kodAZnacka + "]";

                                    uroven.Push(kodAZnacka.Length + 2);
                                }
                                else
                                {
                                    for (int p = 0; p <= cisloVety - uroven_akt; p++)
                                    {
                                        int poslUroven = uroven.Pop();

                                        jmenoObjektu = jmenoObjektu.Substring(0, jmenoObjektu.Length - poslUroven);

                                    }

                                    jmenoObjektu = jmenoObjektu + "[" + kodAZnacka + "]";

                                    uroven.Push(kodAZnacka.Length + 2);
                                }

                                // Remembers the level of this O row for the comparison at the next
                                // one.
                                cisloVety = uroven_akt;
                            }
                            else if (dtJednaStranaNabidky.Rows[0][0].ToString().Trim() == "SD")
                            {
                                // Each SD row gets the next section number, which the P rows below
                                // it use as k_n_stav_dil.
                                cisloNadrizeneVety = cisloNadrizeneVety + 1;

                                // kod_etapa_docasny holds the last object that got an n_kr_listy
                                // row, so an object with several SD rows is added only once. An
                                // object with no SD rows is never added.
                                if (kod_etapa_docasny != pocetObjektu)
                                {

                                    // The path must match an id in the variant's structure.
                                    // Otherwise the import stops here without sending anything,
                                    // and akceProbehlaOK stays false.
                                    if (DsObjektovaStruktura.Tables[0].Select("id = '" + jmenoObjektu + "'").Length == 0)
                                    {
                                        MessageBox.Show(StringResource.GetString("strImportSELDAROSpatnaObjektovaStruktura"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        return;
                                    }

                                    DataRow rw_n_kr_list = n_kr_listy.NewRow();

                                    rw_n_kr_list["kod"] = pocetObjektu;
                                    rw_n_kr_list["k_etapa"] = (Int32)DsObjektovaStruktura.Tables[0].Select("id = '" + jmenoObjektu + "'")[0]["k_etapa"];

                                    rw_n_kr_list["znacka"] = kodAZnacka;
                                    rw_n_kr_list["nazev"] = nazev;                                    

                                    n_kr_listy.Rows.Add(rw_n_kr_list);

                                    kod_etapa_docasny = pocetObjektu;
                                }

                                DataRow rw_n_stav_dily = n_stav_dily.NewRow();

                                rw_n_stav_dily["kod"] = cisloNadrizeneVety;
                                // The section belongs to the object current at this row, which is
                                // the latest sheet or O row.
                                rw_n_stav_dily["k_kr_listy"] = pocetObjektu;
                                rw_n_stav_dily["znacka"] = dtJednaStranaNabidky.Rows[0][2].ToString().Trim();
                                rw_n_stav_dily["nazev"] = dtJednaStranaNabidky.Rows[0][4].ToString().Trim();                               

                                n_stav_dily.Rows.Add(rw_n_stav_dily);

                               
                            }
                            else if (dtJednaStranaNabidky.Rows[0][0].ToString().Trim() == "P")
                            {

                                // Layout of a P block. In the first row, column B gives por_cislo,
                                // C znacka, D varianta, E nazev, F mj, G mnozstvi, H jhm1, L joc
                                // and P typ_sazby. Column E of the next three rows gives popis,
                                // vymera and specifikace. The DataTable converts the text values
                                // to the Decimal and Int32 column types, and a value it cannot
                                // convert throws into the catch.
                                DataRow rw_n_polozky = n_polozky.NewRow();

                                rw_n_polozky["k_n_stav_dil"] = cisloNadrizeneVety;
                                rw_n_polozky["znacka"] = dtJednaStranaNabidky.Rows[0][2].ToString().Trim();
                                rw_n_polozky["nazev"] = dtJednaStranaNabidky.Rows[0][4].ToString().Trim();                                
                                rw_n_polozky["varianta"] = dtJednaStranaNabidky.Rows[0][3].ToString().Trim();
                                rw_n_polozky["popis"] = dtJednaStranaNabidky.Rows[1][4].ToString().Trim();
                                rw_n_polozky["por_cislo"] = dtJednaStranaNabidky.Rows[0][1].ToString().Trim();
                                rw_n_polozky["mj"] = dtJednaStranaNabidky.Rows[0][5].ToString().Trim();
                                rw_n_polozky["mnozstvi"] = dtJednaStranaNabidky.Rows[0][6].ToString().Trim();
                                rw_n_polozky["vymera"] = dtJednaStranaNabidky.Rows[2][4].ToString().Trim();
                                rw_n_polozky["typ_sazby"] = dtJednaStranaNabidky.Rows[0][15].ToString().Trim();
                                rw_n_polozky["joc"] = dtJednaStranaNabidky.Rows[0][11].ToString().Trim();
                                rw_n_polozky["jhm1"] = dtJednaStranaNabidky.Rows[0][7].ToString().Trim();
                                rw_n_polozky["specifikace"] = dtJednaStranaNabidky.Rows[3][4].ToString().Trim();

                                n_polozky.Rows.Add(rw_n_polozky);


                                // When column J of the first row is filled, a second item row is
                                // added with the same data but with joc taken from column J
                                // instead of L.
                                if (dtJednaStranaNabidky.Rows[0][9].ToString().Trim() != "")
                                {  

                                    DataRow rw_n_polozky2 = n_polozky.NewRow();

                                    rw_n_polozky2["k_n_stav_dil"] = cisloNadrizeneVety;
                                    rw_n_polozky2["znacka"] = dtJednaStranaNabidky.Rows[0][2].ToString().Trim();
                                    rw_n_polozky2["nazev"] = dtJednaStranaNabidky.Rows[0][4].ToString().Trim();                                   
                                    rw_n_polozky2["varianta"] = dtJednaStranaNabidky.Rows[0][3].ToString().Trim();
                                    rw_n_polozky2["popis"] = dtJednaStranaNabidky.Rows[1][4].ToString().Trim();
                                    rw_n_polozky2["por_cislo"] = dtJednaStranaNabidky.Rows[0][1].ToString().Trim();
                                    rw_n_polozky2["mj"] = dtJednaStranaNabidky.Rows[0][5].ToString().Trim();
                                    rw_n_polozky2["mnozstvi"] = dtJednaStranaNabidky.Rows[0][6].ToString().Trim();
                                    rw_n_polozky2["vymera"] = dtJednaStranaNabidky.Rows[2][4].ToString().Trim();
                                    rw_n_polozky2["typ_sazby"] = dtJednaStranaNabidky.Rows[0][15].ToString().Trim();
                                    rw_n_polozky2["joc"] = dtJednaStranaNabidky.Rows[0][9].ToString().Trim();
                                    rw_n_polozky2["jhm1"] = dtJednaStranaNabidky.Rows[0][7].ToString().Trim();
                                    rw_n_polozky2["specifikace"] = dtJednaStranaNabidky.Rows[3][4].ToString().Trim();

                                    n_polozky.Rows.Add(rw_n_polozky2);
                                }

                                // Together with the loop's own increment, this moves 4 rows on,
                                // past the three text rows of the item.
                                j = j + 3;

                               

                            }
                        }
                    }
                }

                DsImportNabidka.Tables.Add(n_zakazky_var);
                DsImportNabidka.Tables.Add(n_kr_listy);
                DsImportNabidka.Tables.Add(n_stav_dily);
                DsImportNabidka.Tables.Add(n_polozky);

                // The whole bid goes to the variant in one call. The import counts as successful
                // only after this call returns.
                varianta.ImportujNabidkuSELDARO(DsImportNabidka);

                akceProbehlaOK = true;           
            }
            catch(Exception e)
            {
                // Exceptions, including those from reading cells or converting values, are shown
                // as their message text, and akceProbehlaOK stays false.
                MessageBox.Show(e.Message);     
            }
            finally
            {
                if (fsSource1 != null)
                {
                    fsSource1.Close();
                }
            }
        }

        /// <summary>
        /// Puts the chosen path into the read-only box and re-evaluates Finish. Cancelling the
        /// dialog leaves both unchanged.
        /// </summary>
        private void ucAutoLookSoubor_OnThreeDotButtonClick(object sender)
        {
            if (System.Windows.Forms.DialogResult.OK == this.openFileDialog1.ShowDialog())
            {
                this.ucAutoLookSoubor.likeTextBox.Text = this.openFileDialog1.FileName;
                this.ProvedKontroly();
            }

        }

        /// <summary>
        /// Text that is exactly " - " is cleared to empty, so the blank-path check in
        /// ProvedKontroly treats it as no file.
        /// </summary>
        private void ucAutoLookSoubor_Leave(object sender, EventArgs e)
        {
            if (ucAutoLookSoubor.likeTextBox.Text == " - ")
            {
                ucAutoLookSoubor.likeTextBox.Text = "";
            }
        }

        /// <summary>
        /// Same clearing of " - " for the supplier box. The supplier check itself uses KodX, not
        /// this text.
        /// </summary>
        private void ucAutoLookUp_Dodavatel_Leave(object sender, EventArgs e)
        {
            if (ucAutoLookUp_Dodavatel.likeTextBox.Text == " - ")
            {
                ucAutoLookUp_Dodavatel.likeTextBox.Text = "";
            }
        }
    }
}
