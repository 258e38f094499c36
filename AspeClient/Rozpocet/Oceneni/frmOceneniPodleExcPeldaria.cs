/*
 * Prices the items of the current variant from an Excel workbook whose sheets follow a fixed
 * layout. Choosing a file opens it through Excel interop and reads cells C5 and C6 of each
 * worksheet as object and budget names. Each sheet is then listed in dgObjekty, paired with a
 * matching ASPE budget or with code -1, and the button column lets the user change the pairing.
 * Pricing runs OcenovaniPolozek on a separate thread while a pool thread keeps a modal progress
 * window open until th_end is set. OcenovaniPolozek matches sheet rows to budget items and writes
 * all new prices in one bulk call, and the unmatched items gathered in zprava are shown before the
 * form closes and Excel quits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Runtime.Remoting.Messaging;
using System.Text;
using System.Windows.Forms;
using AspeClient.modulCiselniky;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.Tools;
using AspeServer.Interface;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Win32;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;
using AspeClient.modulAspe;
using AspeClient.SdileneCtrls.PS;
using AspeClient.SdileneCtrls.Forms;
using AspeClient.SdileneCtrls.Progress;
using Crownwood.Magic.Menus;
using System.Threading;

namespace AspeClient.Rozpocet.Oceneni
{
    public partial class frmOceneniPodleExcPeldaria : AspeBaseForm
    {
        /// <summary>
        /// The variant being priced, taken from AktualniV in the constructor; every read and bulk
        /// write of this form goes through it.
        /// </summary>
        private IVarianta Akt_Varianta;
        /// <summary>
        /// Written by ZalozeniHotovo on the worker thread and polled by DoSomeWorkZalozHarm on a
        /// pool thread; once true, the polling loop ends and the progress window closes.
        /// </summary>
        bool th_end;
        string hlaska_progressu;
        /// <summary>
        /// Set by OcenovaniPolozek when any Excel item has no matching budget item; bOcenit_Click
        /// then shows the collected list without the no-errors line.
        /// </summary>
        bool nesparPol = false;
        /// <summary>
        /// One-based index of the worksheet being read while a file is loaded;
        /// PlneniDataGridObjekty writes it to the hidden indexList column so OcenovaniPolozek can
        /// reopen the same sheet.
        /// </summary>
        int indexList = 0;
        OpenFileDialog excelFile = new OpenFileDialog();
        /// <summary>
        /// When set, decides the recalculation after a bulk change: a control named "UdajeZakazka"
        /// refreshes itself, any other leads to KVSR_PrepocetSeSejvem; when null, no recalculation
        /// runs here.
        /// </summary>
        public System.Windows.Forms.UserControl ucBaseStrongRef;
        /// <summary>
        /// Loaded only in supplier mode; the first column of its first row is the subdelivery code
        /// passed to HromadnaZmenaOceneniDodRezimu.
        /// </summary>
        private DataTable dtSubdodavky;
        private System.Collections.ArrayList kodyObjektu = new System.Collections.ArrayList();
        private System.Collections.ArrayList jmenoObjektu = new System.Collections.ArrayList();
        /// <summary>
        /// Objects and budgets of the variant in row order; PlneniDataGridObjekty depends on that
        /// order, because it compares a row with the row after it.
        /// </summary>
        private DataTable dtObjekty;
        /// <summary>
        /// Staging table filled from columns A to G of one worksheet; it is cleared and refilled
        /// per sheet, both when listing sheets and when pricing.
        /// </summary>
        private DataTable dtExcel;
        /// <summary>
        /// Excel and the workbook stay open from file selection until the form closes, because
        /// pricing reads the sheets again through the sheet field.
        /// </summary>
        private Excel.ApplicationClass excel;
        private Excel.Workbook wb;
        private Excel.Sheets sheet;
        private MsgTextBox msg;
        /// <summary>
        /// Report lines, created anew each time a file is chosen; pricing appends to this list, so
        /// it must exist before bOcenit_Click runs.
        /// </summary>
        private List<string> zprava;

        public frmOceneniPodleExcPeldaria()
        {
            InitializeComponent();

            // The file path and the supplier cannot be typed in; they are set only through their
            // controls.
            ucAutoLookUpTextBox1.likeTextBox.ReadOnly = true;
            ucAutoLookUp_Dodavatel.likeTextBox.ReadOnly = true;

            this.Text = StringResource.GetString("strFrmOceneniPodlePeldariaTitle");

            this.label1.Text = StringResource.GetString("strFrmOceneniPodlePeldariaLabel");
            this.bStorno.Text = StringResource.GetString("strFrmOceneniPodlePeldariaStorno");
            this.bOcenit.Text = StringResource.GetString("strFrmOceneniPodlePeldariaOcen");

            // The filter accepts both .xls and .xlsx files.
            excelFile.Filter = "EXCEL " + StringResource.GetString("strFiles") + " (*.xls;*.xlsx)|*.xls;*.xlsx";

            // One string column for each Excel column A to G; values are parsed only where they
            // are used.
            String[] sloupce = { "por_cislo", "polozka", "varianta", "popis", "mj", "mnozstvi", "jedn_cena" };
            Type[] typy = { typeof(String), typeof(String), typeof(String), typeof(String), typeof(String), typeof(String), typeof(String) };
            this.dtExcel = new DataTable();
            for (int i = 0; i < sloupce.Length; i++)
            {
                this.dtExcel.Columns.Add(sloupce[i], typy[i]);
            }

            // Columns 0 to 3 show the Excel and ASPE names read-only; the hidden columns 4 and 5
            // hold the ASPE code and sheet index for OcenovaniPolozek, and the button column added
            // last gets index 6, which dgObjekty_CellClick tests.
            this.dgObjekty.Columns.Add("ObjektXLS", StringResource.GetString("strOcenEuroExcObjektXls"));
            this.dgObjekty.Columns[0].ReadOnly = true;
            this.dgObjekty.Columns.Add("RozpocetXLS", StringResource.GetString("strOcenEuroExcRozpocetXls"));
            this.dgObjekty.Columns[1].ReadOnly = true;
            this.dgObjekty.Columns.Add("ObjektASPE", StringResource.GetString("strOcenEuroExcObjektAspe"));
            this.dgObjekty.Columns[2].ReadOnly = true;
            this.dgObjekty.Columns.Add("RozpocetASPE", StringResource.GetString("strOcenEuroExcRozpocetAspe"));
            this.dgObjekty.Columns[3].ReadOnly = true;
            this.dgObjekty.Columns.Add("kod", "kod");
            dgObjekty.Columns[4].Visible = false;
            this.dgObjekty.Columns.Add("indexList", "indexList");
            this.dgObjekty.Columns[5].Visible = false;
            
            System.Windows.Forms.DataGridViewButtonColumn btn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.dgObjekty.Columns.Add(btn);
            btn.HeaderText = StringResource.GetString("strOcenEuroExcZmenParovani");
            btn.Text = "...";
            btn.Name = "btn";
            btn.UseColumnTextForButtonValue = true;

            // dtObjekty is loaded once, so pairing uses the object list as it was when the form
            // opened.
            this.Akt_Varianta = AktualniV.Varianta.IVar;
            this.dtObjekty = Akt_Varianta.VratTabulkuLastObjektuAktVar();
        }

        private void PlneniDataGridObjekty(DataTable dt)
        {
            // Row 4 and row 5 of column index 2 are Excel cells C5 and C6, the object and budget
            // names of the sheet.
            String nazevObjektuXLS = dt.Rows[4][2].ToString();
            String nazevRozpoctuXLS = dt.Rows[5][2].ToString();

            int kodPrechudce = 0;
            bool nalezen = false;
            // A sheet missing either name gets no grid row and is never priced; any sheet with
            // both names enables pricing.
            if (nazevObjektuXLS != "" && nazevRozpoctuXLS != "")
            {
                bOcenit.Enabled = true;
                // kodPrechudce is the current row index. A row matches when its hodnost is "1",
                // its name equals the budget name, and the next row's name equals the object name;
                // for example, row 3 matching together with row 4 puts row 3's kod into the hidden
                // kod column. Each match adds its own grid row, so duplicate names give several
                // rows for one sheet.
                foreach (DataRow row in dtObjekty.Rows)
                {
                    if (row["hodnost"].ToString() == "1" && row["nazev"].ToString() == nazevRozpoctuXLS && dtObjekty.Rows[kodPrechudce + 1]["nazev"].ToString() == nazevObjektuXLS)
                    {
                        nalezen = true;
                        this.dgObjekty.Rows.Add(nazevObjektuXLS, nazevRozpoctuXLS, nazevObjektuXLS, nazevRozpoctuXLS, dtObjekty.Rows[kodPrechudce]["kod"].ToString(), indexList.ToString());
                    }                    
                    kodPrechudce++;
                }
                // With no match the ASPE cells stay empty and kod is -1 until the user pairs the
                // sheet through the button column.
                if (!nalezen)
                {
                    this.dgObjekty.Rows.Add(nazevObjektuXLS, nazevRozpoctuXLS, "", "", "-1", indexList.ToString());
                }
            }
        }

        /// <summary>
        /// Returns the row count of the used range; selecting that range needs the sheet to be
        /// active, which is why both callers select the worksheet first.
        /// </summary>
        private int ZjistiPocetRadkuExcelu(Excel.Worksheet ws)
        {
            ((Excel._Worksheet)ws).UsedRange.Select();
            Excel.Range range = ((Excel._Worksheet)ws).UsedRange;
            return range.Rows.Count;
        }

        private void dgObjekty_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 6 is the button column; the row checks exclude header clicks (index -1) and
            // the last grid row, which OcenovaniPolozek also skips.
            if (e.ColumnIndex == 6 && e.RowIndex >= 0 && e.RowIndex + 1 != dgObjekty.Rows.Count)
            { // zmena parovani  
                frmStromLastObjekt frm = new frmStromLastObjekt(Akt_Varianta.VratZnackaNazevAktStavby(), Akt_Varianta.VratHierarchiiObjektuPodVar(((AspeServer.Interface.IRstrom)Akt_Varianta).KodVety));
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // Only the ASPE code and names change; the Excel names and sheet index of the
                    // row stay as loaded.
                    dgObjekty.Rows[e.RowIndex].Cells["kod"].Value = frm.kod;
                    dgObjekty.Rows[e.RowIndex].Cells["RozpocetASPE"].Value = frm.nazev;
                    dgObjekty.Rows[e.RowIndex].Cells["ObjektASPE"].Value = frm.nazevPredchudce;
                }
            }
        }

        private void bStorno_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void bOcenit_Click(object sender, EventArgs e)
        {

            // In supplier mode, a click with no supplier chosen does nothing, and a variant
            // without a subdelivery gets a message instead of pricing.
            if (rbOcenDodRezim.Checked)
            {
                if (this.ucAutoLookUp_Dodavatel.likeTextBox.KodX == null)
                {
                    return;
                }

                this.dtSubdodavky = Akt_Varianta.VratZalozenouSubdodavku();
                if (dtSubdodavky.Rows.Count == 0)
                {
                    MessageBox.Show(StringResource.GetString("strFrmOceneniPodleExcEuroNedefSubd"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }

            // The "ASPE" call context data is captured on the UI thread and handed to
            // ObecnyThread, so ProvedZalozeni can set it on the worker thread before any server
            // call.
            object th_context = CallContext.GetData("ASPE");

            // Reset before the worker starts, so the polling loop does not end at once.
            th_end = false;
            msg = new MsgTextBox();

            // ProvedZalozeni, wired to OnOperaceProved, runs the pricing; ZalozeniHotovo, wired to
            // OnOperaceHotova, sets th_end.
            ObecnyThread th1 = new ObecnyThread(th_context);
            th1.OnOperaceProved += new ObecnyThread.OperaceProvedCallBack(ProvedZalozeni);
            th1.OnOperaceHotova += new ObecnyThread.OperaceHotovaCallBack(ZalozeniHotovo);
            Thread t1 = new Thread(new ThreadStart(th1.Starter));
            t1.Start();

            ProgressWindow win = new ProgressWindow();
            hlaska_progressu = StringResource.GetString("strFrmOceneniPodlePeldariaProgress");
            win.InfiniteMode = true;
            // The pool thread refreshes the text and ends the window when th_end becomes true or
            // the user aborts; ShowDialog blocks the form until then.
            ThreadPool.QueueUserWorkItem(new WaitCallback(DoSomeWorkZalozHarm), win);
            win.ShowDialog(this);
            // Join waits for the worker, even after an abort, before zprava and nesparPol are
            // read.
            t1.Join();
            if (nesparPol == true)
            {
                msg.ShowDialog(StringResource.GetString("strFrmOceneniPodlePrirovexMsgTitle"), zprava.ToArray());
            }
            else
            {
                zprava.Add(StringResource.GetString("strFrmOceneniPodlePrirovexBezChyb"));
                msg.ShowDialog(StringResource.GetString("strFrmOceneniPodlePrirovexMsgTitle"), zprava.ToArray()); ;
            }
            // The form closes after every run, and its FormClosed handler quits Excel.
            this.Close();
        }

        private void ProvedZalozeni(Object context, Object status)
        {
            th_end = false;
            // Runs on the worker thread, which needs the context captured in bOcenit_Click for the
            // variant calls.
            CallContext.SetData("ASPE", context);
            OcenovaniPolozek();
        }

        private void ZalozeniHotovo(Object status)
        {
            th_end = true;
        }

        private void DoSomeWorkZalozHarm(Object status)
        {
            // status is the ProgressWindow passed from bOcenit_Click.
            IProgressCallback progress = status as IProgressCallback;
            try
            {
                progress.Begin();

                // Polls every 500 ms; any exception is swallowed, and the finally block always
                // calls End, which lets ShowDialog return.
                while (true)
                {
                    progress.SetText(hlaska_progressu);

                    if (progress.IsAborting)
                        break;
                    // The return still runs the finally block.
                    if (th_end)
                    {
                        return;
                    }
                    Thread.Sleep(500);
                }
            }
            catch
            {
            }
            finally
            {
                if (progress != null)
                    progress.End();
            }
        }

        /// <summary>
        /// Runs on the worker thread. It reads every paired sheet in full, matches its item rows
        /// against the budget items of the paired object, gathers code and price pairs across all
        /// sheets, and ends with one bulk update and recalculation.
        /// </summary>
        private void OcenovaniPolozek()
        {
            Excel.Worksheet ws = null;
            // This local indexList hides the field of the same name.
            int index = -1, indexList = 0;
            this.nesparPol = false;
            bool prvniPol = true;

            DataTable dtZaNovouCenu = new DataTable();
            dtZaNovouCenu.Columns.Add("kod", typeof(Int32));
            dtZaNovouCenu.Columns.Add("jc", typeof(decimal));

            // Count - 1 skips the grid's last row, as dgObjekty_CellClick does.
            for (int i = 0; i < this.dgObjekty.Rows.Count - 1; i++)
            {
                int.TryParse(this.dgObjekty.Rows[i].Cells["indexList"].Value.ToString(), out indexList);
                // A sheet still paired to -1 passes -1 to VratTabulkuPolozekObjektu.
                int.TryParse(this.dgObjekty.Rows[i].Cells["kod"].Value.ToString(), out index);

                ws = (Excel.Worksheet)this.sheet.get_Item(indexList);

                //Trim name
                String worksheetName = ws.Name.Trim();

                //Set sheet as active
                ws.Select(System.Reflection.Missing.Value);

                int pocetRadkuExcelu = ZjistiPocetRadkuExcelu(ws);
                String stavebniDil = null, nazevSubd = null, cisloPolozkyExcel = null, varintaExcel = null, popisPol= null, mj = null;
                bool nazevSubdNesparen = false, firstPol = true;

                DataTable dtPolozky = this.Akt_Varianta.VratTabulkuPolozekObjektu(index);

                object rownum = 1;
                DataRow row = null;
                this.dtExcel.Rows.Clear();
                // Reads Excel rows 1 to count + 1; with a used range of 40 rows, j runs 0 to 40,
                // so dtExcel gets 41 rows.
                for (int j = 0; j <= pocetRadkuExcelu; j++)
                {
                    rownum = 1 + j;
                    row = dtExcel.NewRow();
                    row[0] = System.Convert.ToString(((Excel.Range)ws.Cells[rownum, 1]).Value2);
                    row[1] = System.Convert.ToString(((Excel.Range)ws.Cells[rownum, 2]).Value2);
                    row[2] = System.Convert.ToString(((Excel.Range)ws.Cells[rownum, 3]).Value2);
                    row[3] = System.Convert.ToString(((Excel.Range)ws.Cells[rownum, 4]).Value2);
                    row[4] = System.Convert.ToString(((Excel.Range)ws.Cells[rownum, 5]).Value2);
                    row[5] = System.Convert.ToString(((Excel.Range)ws.Cells[rownum, 6]).Value2);
                    row[6] = System.Convert.ToString(((Excel.Range)ws.Cells[rownum, 7]).Value2);
                    dtExcel.Rows.Add(row);
                }

                String nazevObjektuXLS = dtExcel.Rows[4][2].ToString();
                String nazevRozpoctuXLS = dtExcel.Rows[5][2].ToString();
                firstPol = true; int kod; int cisloPolExcel = 0; decimal novaJC = 0;
                // Item rows start at index 9, Excel row 10; the rows above hold the sheet header.
                for (int j = 9; j < dtExcel.Rows.Count; j++)
                {
                    // An empty column A marks a building-part row: its code from B and name from D
                    // apply to the items below until the next such row.
                    if (dtExcel.Rows[j][0].ToString() == "")
                    { //SD
                        stavebniDil = dtExcel.Rows[j][1].ToString().TrimEnd().TrimStart();
                        nazevSubd = dtExcel.Rows[j][3].ToString().TrimEnd().TrimStart();
                        if (nazevSubd == "\n")
                        {
                            nazevSubd = "";
                        }
                        if (stavebniDil == "\n")
                        {
                            stavebniDil = "";
                        }
                        nazevSubdNesparen = true;
                    }
                    else if (int.TryParse(dtExcel.Rows[j][0].ToString(), out cisloPolExcel))
                    { //polozka in excel
                        // A row with an integer in column A is an item; rows whose A is neither
                        // empty nor an integer are ignored.
                        cisloPolozkyExcel = dtExcel.Rows[j][1].ToString().TrimEnd().TrimStart();
                        varintaExcel = dtExcel.Rows[j][2].ToString().TrimEnd().TrimStart();
                        popisPol = dtExcel.Rows[j][3].ToString().TrimEnd().TrimStart();
                        mj = dtExcel.Rows[j][4].ToString().TrimEnd().TrimStart();
                        if (popisPol == "\n")
                        {
                            popisPol = "";
                        }
                        if (varintaExcel == "\n")
                        {
                            varintaExcel = "";
                        }
                        if (mj == "\n")
                        {
                            mj = "";
                        }

                        //pokud technik vyplni nazev stavebniho dilu nebo nazev polozky
                        //ktery obsahuje ' doslo by k chybe, dal by je proto do 2 x ''                        
                        String stavebniDilSql = stavebniDil.Replace("'", "''");
                        // Single quotes are doubled because the values go into a Select filter
                        // inside single quotes; for example 5'a becomes 5''a.
                        String nazevSubdSql = nazevSubd.Replace("'", "''");
                        cisloPolozkyExcel = cisloPolozkyExcel.Replace("'", "''");                        
                        popisPol = popisPol.Replace("'", "''");
                        // The description is cut at its first line break; it is used only in the
                        // report, not in the filter.
                        if (popisPol.IndexOf("\n") != -1)
                        {
                            popisPol = popisPol.Substring(0, popisPol.IndexOf("\n"));
                        }
                        varintaExcel = varintaExcel.Replace("'", "''");
                        mj = mj.Replace("'", "''");

                        // Items match on part code and name, item number, variant and unit;
                        // description and quantity are not compared.
                        DataRow[] vrat = dtPolozky.Select(String.Format("znackaSD = '{0}' and nazevSD = '{1}' and znackaP = '{2}' and variantaP = '{3}' and mjP = '{4}'",
                            stavebniDilSql, nazevSubdSql, cisloPolozkyExcel, varintaExcel, mj));
                        if (vrat.Length != 0)
                        {
                            // The first match wins and its column 0 is the item code; the price in
                            // column G is parsed with the current culture, and an unparsable price
                            // becomes 0 but is still added.
                            Int32.TryParse(vrat[0][0].ToString(), out kod);
                            decimal.TryParse(dtExcel.Rows[j][6].ToString(), out novaJC);
                            dtZaNovouCenu.Rows.Add(kod, novaJC);
                        }
                        else
                        {
                            // The report gets a run header once, a sheet header once per sheet, a
                            // part header once per part with an unmatched item, then one line per
                            // unmatched item.
                            this.nesparPol = true;
                            if (prvniPol)
                            {
                                prvniPol = false;
                                zprava.Add(StringResource.GetString("strFrmOceneniPodlePrirovexVypisChyb"));
                            }
                            if (firstPol)
                            {
                                zprava.Add("-------------------------------------------------------\n");
                                zprava.Add(StringResource.GetString("strCisloANaz") + " " + nazevObjektuXLS);
                                zprava.Add(StringResource.GetString("strCisloNZRozp") + " " + nazevRozpoctuXLS);

                                firstPol = false;
                            }
                            if (nazevSubdNesparen)
                            {
                                zprava.Add(StringResource.GetString("strFrmOceneniPodlePrirovexStavDil") + stavebniDil + " - " + nazevSubd);
                                nazevSubdNesparen = false;
                            }
                            zprava.Add(StringResource.GetString("strFrmOceneniPodleExcEuroP") + cisloPolozkyExcel + "." + varintaExcel + " - " + popisPol);
                        }
                    }
                }
            }
            // Runs only when at least one item matched, passing whether the variant's price type
            // code is above 2.
            if (rbOcenPolRozp.Checked == true && dtZaNovouCenu.Rows.Count > 0)
            {
                this.Akt_Varianta.HromadnaZmenaJednotkoveCenyPolozek(dtZaNovouCenu, ((int)Akt_Varianta.TypCeny > 2));
                if (this.ucBaseStrongRef != null)
                {
                    if (this.ucBaseStrongRef.Name == "UdajeZakazka")
                        (this.ucBaseStrongRef as UdajeZakazka).AkcePrepocetSaveRefresh();
                    else
                    {
                        GlobalObj.modulAspeI.KVSR_PrepocetSeSejvem(AktualniV.Varianta.IVar);                       
                    }
                }
            }
            else if (rbOcenDodRezim.Checked == true && dtZaNovouCenu.Rows.Count > 0)
            {
                // KodX was checked for null in bOcenit_Click before the worker started; the first
                // subdelivery row supplies the code.
                this.Akt_Varianta.HromadnaZmenaOceneniDodRezimu(
                    dtZaNovouCenu, (int)ucAutoLookUp_Dodavatel.likeTextBox.KodX, (int)dtSubdodavky.Rows[0][0]);
                if (this.ucBaseStrongRef != null)
                {
                    if (this.ucBaseStrongRef.Name == "UdajeZakazka")
                        (this.ucBaseStrongRef as UdajeZakazka).AkcePrepocetSaveRefresh();
                    else
                    {
                        GlobalObj.modulAspeI.KVSR_PrepocetSeSejvem(AktualniV.Varianta.IVar);
                    }
                }
            }
        }

        private void rbOcenPolRozp_CheckedChanged(object sender, EventArgs e)
        {
            // The designer sets Checked before attaching this handler, so the lookup's starting
            // Enabled state comes from the form resources.
            if (rbOcenPolRozp.Checked == true)
            {
                // The two modes exclude each other, and the supplier lookup is enabled only in
                // supplier mode.
                rbOcenDodRezim.Checked = false;
                ucAutoLookUp_Dodavatel.Enabled = false;                
            }
        }

        private void rbOcenDodRezim_CheckedChanged(object sender, EventArgs e)
        {
            if (rbOcenDodRezim.Checked == true)
            {
                rbOcenPolRozp.Checked = false;
                ucAutoLookUp_Dodavatel.Enabled = true;
            }
        }

        private void frmOceneniPodleExcPeldaria_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The workbook is closed without saving, Excel is told to quit and its COM wrapper is
            // released.
            if (this.excel != null)
            {
                if (this.wb != null)
                {
                    ((Excel._Workbook)this.wb).Close(false, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
                }
                ((Excel._Application)this.excel).Quit();
                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.excel);
                this.wb = null;
                this.excel = null;
                // Repeated collections let COM wrappers not released explicitly, such as the
                // sheets and ranges, be finalized so Excel can end.
                GC.Collect();
                GC.Collect();
                GC.Collect();
            }
        }

        private void ucAutoLookUpTextBox1_OnThreeDotButtonClick(object sender)
        {
            // Any failure while opening or reading the workbook shows an error and closes the
            // form, whose FormClosed handler quits Excel.
            try
            {
            if (excelFile.ShowDialog() == DialogResult.OK)
            {
                // Pricing stays disabled until some sheet has both names; the report and the grid
                // are reset for the new file.
                bOcenit.Enabled = false;
                zprava = new List<string>();
                this.dgObjekty.Rows.Clear();

                this.ucAutoLookUpTextBox1.likeTextBox.Text = excelFile.FileName;

                this.excel = new Excel.ApplicationClass();
                this.wb = excel.Workbooks.Open(ucAutoLookUpTextBox1.likeTextBox.Text, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
                this.sheet = wb.Worksheets;
                Excel.Worksheet worksheet = null;
                Cursor.Current = Cursors.WaitCursor; 
                // Worksheets are one-based; only cells A1 to G7 are read per sheet, which covers
                // C5 and C6.
                for (int i = 1; i <= wb.Worksheets.Count; i++)
                {
                    worksheet = (Excel.Worksheet)this.sheet.get_Item(i);

                    //Trim name
                    String name = worksheet.Name.Trim();

                    //Set sheet as active
                    worksheet.Select(System.Reflection.Missing.Value);
                    // The field indexList is read by PlneniDataGridObjekty for the hidden column.
                    indexList = i;
                    object rownum = 1;
                    DataRow row = null;
                    this.dtExcel.Rows.Clear();
                    for (int j = 0; j < 7; j++)
                    {
                        rownum = 1 + j;
                        row = dtExcel.NewRow();
                        row[0] = System.Convert.ToString(((Excel.Range)worksheet.Cells[rownum, 1]).Value2);
                        row[1] = System.Convert.ToString(((Excel.Range)worksheet.Cells[rownum, 2]).Value2);
                        row[2] = System.Convert.ToString(((Excel.Range)worksheet.Cells[rownum, 3]).Value2);
                        row[3] = System.Convert.ToString(((Excel.Range)worksheet.Cells[rownum, 4]).Value2);
                        row[4] = System.Convert.ToString(((Excel.Range)worksheet.Cells[rownum, 5]).Value2);
                        row[5] = System.Convert.ToString(((Excel.Range)worksheet.Cells[rownum, 6]).Value2);
                        row[6] = System.Convert.ToString(((Excel.Range)worksheet.Cells[rownum, 7]).Value2);
                        dtExcel.Rows.Add(row);
                    }
                    PlneniDataGridObjekty(dtExcel);
                }   
                Cursor.Current = Cursors.Default;
            }
            }
            catch
            {
                MessageBox.Show(StringResource.GetString("strFrmOceneniPodlePrirovexError"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.Close();
            }
        }
    }
}
