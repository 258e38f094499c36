/*
 * Prices, marks rows and creates templates for a form that imports budgets from Excel sheets shown
 * in a GridDesktop. Per-sheet state is kept in lists indexed by sheet number (pametSloupcePolozka,
 * pametStartEndRowColVV, pametMaxRadek) and in DtMapaTypuRadku, keyed by sheet and row, which
 * stores the type given to each marked row; the code treats the row order of the sheet list grid
 * as worksheet order. Long operations run on a new Thread through ObecnyThread, which carries the
 * UI thread's "ASPE" call context, while the UI thread shows a modal ProgressWindow and a pool job
 * polls the shared th_end flag that VlaknoHotovo sets. Pricing first validates each ticked sheet's
 * column settings, then runs a check pass whose error and warning flags decide whether pricing
 * runs or the findings are listed. Creating a template gathers the distinct row patterns of each
 * marked type on the active sheet and stores them, with that sheet's column settings, in a new
 * DtSablony row.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using C1.Win.C1TrueDBGrid;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;
using System.Globalization;
using Aspose.Cells.GridDesktop;
using Aspose.Cells;
using System.Drawing;
using System.Data;
using System.Threading;
using C1.Win.C1Command;
using System.Linq;
using AspeClient.SdileneCtrls.Progress;




namespace AspeClient.modulAspe.ImportRozpoctu
{
    public partial class frmUniversalImportExcel : AspeClient.Tools.AspeBaseForm
    {
        // tyto promenne se plni v metode zapisuSDPol
        // pro zapisovani do sablony

        private void dataGridViewPolozka_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only a click on column 2 of a data row clears a mapping; the header row (index -1)
            // and other columns are ignored.
            if (e.ColumnIndex == 2 && e.RowIndex != -1)
            {
                // The sheet list's row index is taken to equal the active worksheet index, so
                // editing a mapping also ticks the current sheet for import.
                if (!((System.Boolean)((DataTable)this.dataGridViewSesity.DataSource).Rows[this.gridDesktop1.ActiveSheetIndex]["check"]))
                {
                    ((DataTable)this.dataGridViewSesity.DataSource).Rows[this.gridDesktop1.ActiveSheetIndex]["check"] = true;

                }
                // Column 1 loses its value, and column 2 gets an empty 25x25 bitmap in place of
                // its image.
                this.dataGridViewPolozka.Rows[e.RowIndex].Cells[1].Value = "";
                this.dataGridViewPolozka.Rows[e.RowIndex].Cells[2].Value = new Bitmap(25, 25);
                // Rebuilds the 20-field settings string from column 1 of rows 0 to 19 in order, so
                // field n always belongs to grid row n; the grid needs at least 20 rows with
                // non-null values there, or ToString throws. Example: "B", "" and "D" in rows 0 to
                // 2 and empty cells below give "B;;D" followed by 17 more semicolons.
                string novaPamatPolozka = this.dataGridViewPolozka.Rows[0].Cells[1].Value.ToString().Trim()
                                + ";" + this.dataGridViewPolozka.Rows[1].Cells[1].Value.ToString().Trim()
                                 + ";" + this.dataGridViewPolozka.Rows[2].Cells[1].Value.ToString().Trim()
                                 + ";" + this.dataGridViewPolozka.Rows[3].Cells[1].Value.ToString().Trim()
                                 + ";" + this.dataGridViewPolozka.Rows[4].Cells[1].Value.ToString().Trim()
                                 + ";" + this.dataGridViewPolozka.Rows[5].Cells[1].Value.ToString().Trim()
                                 + ";" + this.dataGridViewPolozka.Rows[6].Cells[1].Value.ToString().Trim()
                                 + ";" + this.dataGridViewPolozka.Rows[7].Cells[1].Value.ToString().Trim()
                                 + ";" + this.dataGridViewPolozka.Rows[8].Cells[1].Value.ToString().Trim()
                                 + ";" + this.dataGridViewPolozka.Rows[9].Cells[1].Value.ToString().Trim()
                                 + ";" + this.dataGridViewPolozka.Rows[10].Cells[1].Value.ToString().Trim()
                                 + ";" + this.dataGridViewPolozka.Rows[11].Cells[1].Value.ToString().Trim()
                                 + ";" + this.dataGridViewPolozka.Rows[12].Cells[1].Value.ToString().Trim()
                                 + ";" + this.dataGridViewPolozka.Rows[13].Cells[1].Value.ToString().Trim()
                                 + ";" + this.dataGridViewPolozka.Rows[14].Cells[1].Value.ToString().Trim()
                                 + ";" + this.dataGridViewPolozka.Rows[15].Cells[1].Value.ToString().Trim()
                                 + ";" + this.dataGridViewPolozka.Rows[16].Cells[1].Value.ToString().Trim()
                                 + ";" + this.dataGridViewPolozka.Rows[17].Cells[1].Value.ToString().Trim()
                                 + ";" + this.dataGridViewPolozka.Rows[18].Cells[1].Value.ToString().Trim()
                                 + ";" + this.dataGridViewPolozka.Rows[19].Cells[1].Value.ToString().Trim()
                               ;
                // The rebuilt string goes to NastaveniSloupceSesitu; the result grid is refilled
                // only while chbGridVyslednyExcel is ticked.
                NastaveniSloupceSesitu(novaPamatPolozka);
                if (this.chbGridVyslednyExcel.Checked == true)
                {
                    NaplnNovyExcel();
                }
            }
        }
        /// <summary>
        /// Stops editing of a template row owned by another user: the edit is cancelled with an
        /// error when kod_uzivatele holds a code different from the current user's. Rows with
        /// DBNull there stay editable by anyone, and novaSablona stamps new rows with the current
        /// user's code, so their creator can edit them.
        /// </summary>
        private void dataGridViewSablony_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // The DBNull test must come first; && short-circuits, so the int cast is only tried on
            // a non-null value.
            if (this.dataGridViewSablony.CurrentRow.Cells["kod_uzivatele"].Value != System.DBNull.Value && (int)this.dataGridViewSablony.CurrentRow.Cells["kod_uzivatele"].Value != Tools.SdileneObjekty.ModulASPESpravce.KodAktualnihoUzivatele)
            {
                MessageBox.Show(StringResource.GetString("strUINematePravoPrejmenovatSablonu"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
             
        }
        /// <summary>
        /// Validates the column settings of each ticked sheet, then runs the pricing check on a
        /// worker thread behind a progress dialog and, from the flags it leaves, prices at once,
        /// asks the user, or lists the findings.
        /// </summary>
        private void buttonOcenit_Click(object sender, EventArgs e)
        {
            //projde vsecky sesity
            // ktera je oznacena a zda maji definovany mnozstvi a jednotky cenovou nebo montazni cenu
            // i se vypisou dany objekt je nedefinovan
            this.dtKontrola = new DataTable();
            //hodnoty pro obarveni
            nalezenaKritickaChyba = false;
            // Both result flags start false on every click; after the dialog closes they alone
            // choose between pricing, asking and listing.
            nalezenoVarovani = false;
            // Column order matters: zobrazKontrolu hides display columns 0 and 1 and relabels 2
            // and 4 by position, so inserting or reordering columns here changes what it hides.
            this.dtKontrola.Columns.Add("typRadku", typeof(int));  //1- CHYBA,  2-VAROVANI
            this.dtKontrola.Columns.Add("listIndex", typeof(int));  // v tomto sloupci se tito je schovany je pom. tridění && kontrola se vypisuje v nazevListu     
            this.dtKontrola.Columns.Add("typChyba", typeof(string));  //v tomto sloupci se tito je schovany je pom. tridění
            this.dtKontrola.Columns.Add("List", typeof(string));  // název listu
            this.dtKontrola.Columns.Add("radek", typeof(int));
            this.dtKontrola.Columns.Add("Chyba", typeof(string));
            // i follows the sheet list row and indexes pametSloupcePolozka, so that list must hold
            // one entry per row in the same order.
            int i = -1;
            foreach (DataGridViewRow dr in this.dataGridViewSesity.Rows)
            {
                i++;
                // Only ticked sheets are validated; the cast expects column 1 to hold a bool.
                if ((bool)dr.Cells[1].Value == true)
                {
                    // The fields are the 20 positions built in dataGridViewPolozka_CellClick; the
                    // check reads 1, 8, 18 and 19, so fewer than 20 fields make the index throw.
                    string[] div = pametSloupcePolozka[i].ToString().Split(';');
                    // A sheet fails when field 1 is empty, or when fields 8, 18 and 19 are all
                    // empty. Example: "A" in field 1 with 8, 18 and 19 empty fails; filling only
                    // 8, only 18 or only 19 passes.
                    if (div[1].ToString() == "" || (div[18].ToString() == "" && div[19].ToString() == ""))
                    {
                        if (div[1].ToString() == "" || div[8].ToString() == "")
                        {
                            // The warning is built from resource pieces: what is missing for the
                            // first option, the "or" text, then what is missing for the second.
                            // With "A" in field 1 and 8, 18, 19 empty it becomes the unit price
                            // text, the "or" text, then the JCMon text because jeDrv is still
                            // false.
                            string jakyDrv = null;
                            bool jeDrv = false;
                            if (div[1].ToString() == "")
                            {
                                jakyDrv = StringResource.GetString("strUIChybaOceneniPolozka");
                            }
                            if (div[8].ToString() == "")
                            {
                                if (jakyDrv == null)
                                {
                                    jakyDrv = StringResource.GetString("strUIChybaOceneniJC");
                                }
                                else
                                {
                                    // When field 1 is also empty, the second form of the unit
                                    // price text follows the item text.
                                    jakyDrv += StringResource.GetString("strUIChybaOceneniJC2");
                                }
                            }
                            jakyDrv += StringResource.GetString("strUIChybaOceneniNebo");
                            if (div[1].ToString() == "")
                            {
                                jakyDrv += StringResource.GetString("strUIChybaOceneniPolozka");
                                jeDrv = true;
                            }
                            // The second option names field 19 only; field 18 does not appear in
                            // the message.
                            if (div[19].ToString() == "")
                            {
                                if (jeDrv)
                                {
                                    jakyDrv += StringResource.GetString("strUIChybaOceneniJCMon2");
                                }
                                else
                                {
                                    jakyDrv += StringResource.GetString("strUIChybaOceneniJCMon");
                                    jeDrv = true;
                                }
                            }

                            MessageBox.Show(StringResource.GetString("strNedefinovanySloupceProOcen") + jakyDrv, StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // The first failing sheet ends the click: no check thread starts and
                            // later sheets are not examined.
                            return;
                        }
                    }
                }
            }
            // The UI thread's "ASPE" call-context data is handed to ObecnyThread; the thread entry
            // methods in this file store it again with CallContext.SetData on their own thread.
            object ctx = System.Runtime.Remoting.Messaging.CallContext.GetData("ASPE");
            // th_end must be false before the polling job starts, or it would end on its first
            // pass and close the dialog at once.
            th_end = false;
            AspeClient.SdileneCtrls.PS.ObecnyThread o = new AspeClient.SdileneCtrls.PS.ObecnyThread(ctx);
            o.OnOperaceProved += threadKontrolaOceneni;
            o.OnOperaceHotova += VlaknoHotovo;
            Thread thread = new Thread(o.Starter);
            // Both culture settings of the worker come from the application's current culture, so
            // formatting on the check thread matches the UI.
            string aktualniCulture = Tools.SdileneObjekty.VratAktualniCulture();
            thread.CurrentCulture = new CultureInfo(aktualniCulture);
            thread.CurrentUICulture = new CultureInfo(aktualniCulture);
            // The worker starts before the dialog exists; if it finishes first, th_end is already
            // true and the polling job ends on its first pass.
            thread.Start();
            ProgressWindow f = new ProgressWindow();
            //hlasky
            hlaska_progressu = StringResource.GetString("strUIKontrolaExceluProOceneni");

            f.InfiniteMode = true;
            // The pool job only polls th_end every 500 ms and then closes the dialog. ShowDialog
            // blocks here; an abort ends the action, so the result flags below are only read after
            // the check thread has called VlaknoHotovo.
            ThreadPool.QueueUserWorkItem(new WaitCallback(DoSomeWorkZalozHarm), f);
            f.ShowDialog(this);
            if (f.IsAborting)
                return;
            
            // Critical errors take precedence: the user is told, the findings are listed and
            // pricing does not run.
            if (nalezenaKritickaChyba == true)
            {
                MessageBox.Show(StringResource.GetString("strUIKritickeChybyOceneni"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                zobrazKontrolu(this.dtKontrola);
            }
            else if (nalezenoVarovani == true && nalezenaKritickaChyba == false)
            {
                // With warnings only, Yes prices despite them and No lists the findings instead.
                if (MessageBox.Show(StringResource.GetString("strUIVarovaniOceneni"), StringResource.GetString("strASPE"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    provedOceneni();
                }
                else
                {
                    zobrazKontrolu(this.dtKontrola);
                }
            }
            else
            {
                // Neither errors nor warnings: pricing starts without a prompt.
                provedOceneni();
            }
        }
        /// <summary>
        /// Shows the findings table: panel3 is docked to the top, the splitter and panel4 appear,
        /// and c1TrueDBGrid1 replaces gridDesktop2 on screen.
        /// </summary>
        private void zobrazKontrolu(DataTable dtKontrola)
        {
            this.panel3.Dock = DockStyle.Top;
            this.mySplitter2.Visible = true;
            this.panel4.Visible = true;
            // Findings are grouped by typChyba, then sheet, then row; typChyba is a string, so its
            // order is textual.
            dtKontrola.DefaultView.Sort = "typChyba ASC, listIndex ASC, radek ASC";
            // ToTable returns a sorted copy that is bound to the grid; only the parameter is
            // rebound, so this.dtKontrola keeps its insertion order.
            dtKontrola = dtKontrola.DefaultView.ToTable();
            this.c1TrueDBGrid1.DataSource = dtKontrola;
            this.c1TrueDBGrid1.AllowUpdate = false;
            // FetchRowStyles lets the grid style each row separately, for example by typRadku.
            this.c1TrueDBGrid1.FetchRowStyles = true;
            // Positions follow the columns from buttonOcenit_Click: typRadku and listIndex are
            // hidden, typChyba loses its caption and radek gets a translated one.
            this.c1TrueDBGrid1.Splits[0].DisplayColumns[0].Visible = false;
            this.c1TrueDBGrid1.Splits[0].DisplayColumns[1].Visible = false;
            this.c1TrueDBGrid1.Splits[0].DisplayColumns[2].DataColumn.Caption = "";
            this.c1TrueDBGrid1.Splits[0].DisplayColumns[4].DataColumn.Caption = StringResource.GetString("strUIKontrolaRadek");
            // A fresh context menu is created on each call, so repeated display does not duplicate
            // the ignore item.
            this.c1TrueDBGrid1.ContextMenu = new ContextMenu();
            MenuItem ochmenuIgnorovOcen = new MenuItem(StringResource.GetString("strUIIgnorovatRadkyPol"));
            ochmenuIgnorovOcen.Click += new EventHandler(this.c1TrueDBGrid1_IgnorovatOcenClick);
            this.c1TrueDBGrid1.ContextMenu.MenuItems.Add(ochmenuIgnorovOcen);
            this.gridDesktop2.Visible = false;
            this.c1TrueDBGrid1.Visible = true;

        }
        /// <summary>
        /// Runs the actual pricing on a worker thread behind an indeterminate progress dialog, then
        /// shows any collected messages and a completion notice.
        /// </summary>
        private void provedOceneni()
        {
            object ctx = System.Runtime.Remoting.Messaging.CallContext.GetData("ASPE");
            th_end = false;
            // The message box, message list and flags are reset before each run, so nothing from
            // an earlier run carries over.
            msg = new AspeClient.MsgTextBox();
            zprava = new List<string>();
            Ulozit = true;
            nesparPol = false;
            AspeClient.SdileneCtrls.PS.ObecnyThread o = new AspeClient.SdileneCtrls.PS.ObecnyThread(ctx);
            o.OnOperaceProved += ProvedOceneniVeVlakne;
            o.OnOperaceHotova += VlaknoHotovo;
            Thread thread = new Thread(o.Starter);
            // The UI culture is copied from the new thread's own current culture, not set from
            // VratAktualniCulture as in buttonOcenit_Click.
            thread.CurrentUICulture = thread.CurrentCulture;
            thread.Start();
            ProgressWindow f = new ProgressWindow();
            hlaska_progressu = StringResource.GetString("strUIProbihaOceneniExcel");

            f.InfiniteMode = true;
            ThreadPool.QueueUserWorkItem(new WaitCallback(DoSomeWorkZalozHarm), f);
            f.ShowDialog(this);
            // The lines gathered in zprava appear only when nesparPol was set during the run; the
            // completion message follows in every case.
            if (nesparPol == true)
            {
                msg.ShowDialog(StringResource.GetString("strTextMsgTitle"), zprava.ToArray());
            }
            System.Windows.Forms.MessageBox.Show(StringResource.GetString("strOceneniPolHotovo"), StringResource.GetString("strASPE"), MessageBoxButtons.OK);

        }
        /// <summary>
        /// Hooked to OnOperaceHotova; apart from an abort, setting th_end is what ends the polling
        /// loop in DoSomeWorkZalozHarm.
        /// </summary>
        private void VlaknoHotovo(Object status)
        {
            th_end = true;
        }
        /// <summary>
        /// Pool-thread loop that drives the ProgressWindow passed as status: it refreshes the text
        /// from hlaska_progressu every 500 ms and stops on an abort or once th_end is set.
        /// </summary>
        private void DoSomeWorkZalozHarm(Object status)
        {
            // The as-cast yields null for a status that is not an IProgressCallback; Begin then
            // throws, the catch swallows it and finally skips End.
            IProgressCallback callback = status as IProgressCallback;
            try
            {
                callback.Begin();
                while (true)
                {
                    // The text is reread on every pass, so a change to hlaska_progressu after the
                    // job is queued reaches the dialog within half a second.
                    callback.SetText(hlaska_progressu);
                    if (callback.IsAborting)
                    {
                        return;
                    }
                    if (th_end)
                    {
                        return;
                    }
                    Thread.Sleep(500);
                }
            }
            catch
            {
                // Any exception ends the loop without a message; finally still runs.
                return;
            }
            finally
            {
                // End is called on every exit path, abort and error included, which is what lets
                // the caller's ShowDialog return.
                if (callback != null)
                    callback.End();
            }
        }
        //threadAutomatickeDooznacovani
        private void threadAutomatickeDooznacovani(Object context, Object status)
        {
            // Worker entry: th_end is cleared and the "ASPE" context is stored on this thread
            // before the marking runs, so code called from here sees the same call-context data.
            th_end = false;
            System.Runtime.Remoting.Messaging.CallContext.SetData("ASPE", context);
            this.automatickeDooznacovani();
        }
        /// <summary>
        /// Extends the type of the selected row to matching rows on every ticked sheet: a row whose
        /// VratMatriciRadku string equals that of a selected row gets the same type in
        /// DtMapaTypuRadku unless it already has one. Obarvi then runs for each ticked sheet.
        /// </summary>
        private void automatickeDooznacovani()
        {
            int im = -1;
            // Find with two values relies on DtMapaTypuRadku having sheet and row as its primary
            // key; a selected row without a type marks nothing.
            DataRow drMapa = this.DtMapaTypuRadku.Rows.Find(new object[] { this.gridDesktop1.ActiveSheetIndex, this.getSelectedCellRow() });
            if (drMapa != null)
            {
                string typRadku = drMapa["typ"].ToString();
                string thisMatrice = "";
                ArrayList arrMatriceOznRow = new ArrayList();
                //matrice oznacenych radku
                if (typRadku != "VV")
                {
                    // Types other than VV use the single selected row as the only pattern.
                    arrMatriceOznRow.Add(this.VratMatriciRadku(this.gridDesktop1.ActiveSheetIndex, this.getSelectedCellRow(), typRadku, false));
                }
                else  // u vykazu vymer muze byt oznaceno vice radku v jednom listu
                {
                    // For VV each row of each selected range yields a pattern, kept once each;
                    // ranges over rows 3-5 and 5-6 give at most four patterns.
                    foreach (CellRange range in this.gridDesktop1.Worksheets[this.gridDesktop1.ActiveSheetIndex].GetAllSelectedRanges())
                    {
                        for (int r = range.StartRow; r <= range.EndRow; r++)
                        {
                            thisMatrice = this.VratMatriciRadku(this.gridDesktop1.ActiveSheetIndex, r, typRadku, false);
                            if (!arrMatriceOznRow.Contains(thisMatrice))
                            {
                                arrMatriceOznRow.Add(thisMatrice);
                            }
                        }
                    }

                }
                // im is the sheet list row index and serves as the worksheet index and the index
                // into pametMaxRadek, pametSloupcePolozka and pametStartEndRowColVV.
                foreach (DataRow dr in ((DataTable)this.dataGridViewSesity.DataSource).Rows)
                {
                    im++;
                    if ((bool)dr["check"] == true)
                    {
                        if (this.gridDesktop1.Worksheets[im] != null)
                        {
                            // Rows 0 to pametMaxRadek[im] inclusive are scanned, so that entry
                            // must be the sheet's last row index.
                            for (int j = 0; j <= (int)this.pametMaxRadek[im]; j++)
                            {
                                // The type test does not depend on j, and typRadku must be
                                // non-empty or Substring throws; a type outside this list marks no
                                // rows.
                                if (typRadku.Substring(0, 1) == "O" || typRadku == "SD" || typRadku == "P" || typRadku == "PN" || typRadku == "PP" || typRadku == "VV" || typRadku == "TS" || typRadku == "VR") // kvuli objektu musim zmenit a to: je treba udelat slozzitejsi definici,  zavolat se to musi ale jen jednou kvuli vykonu (vkladam do tabulky doBeziciMetody)
                                {
                                    // A row is marked only when its pattern matches and it has no
                                    // entry, so existing types are never overwritten. Example:
                                    // pattern M from a "P" row on sheet 0, and row 7 of ticked
                                    // sheet 2 with pattern M and no entry gets (2, 7, "P").
                                    DataRow oznRadek = this.DtMapaTypuRadku.Rows.Find(new object[] { im, j });
                                    //a zaraven vezmu matci pro radek v tomto listu
                                    if (arrMatriceOznRow.Contains(this.VratMatriciRadku(im, j, typRadku, false)) && oznRadek == null)
                                    {
                                        DataRow dr2 = this.DtMapaTypuRadku.NewRow();
                                        dr2["list"] = im;
                                        dr2["radek"] = j;
                                        dr2["typ"] = typRadku;
                                        this.DtMapaTypuRadku.Rows.Add(dr2);
                                        if (typRadku == "VV")
                                        {
                                            // The sheet's VV range is stored as
                                            // "startRowCol;endRowCol" from the current values of
                                            // those fields.
                                            this.pametStartEndRowColVV[im] = this.startRowCol.ToString().Trim() + ";" + this.endRowCol.ToString().Trim();
                                            //odstranit check u policek mnozstvi, jednotka, cena
                                            string[] dp = pametSloupcePolozka[im].ToString().Split(';');
                                            // Field 14 is replaced by the current row 14 value of
                                            // dataGridViewPolozka and the other 19 fields are
                                            // copied; dp needs at least 20 fields or the index
                                            // throws.
                                            string novaPamatPolozka1 = dp[0].ToString().Trim()
                                                 + ";" + dp[1].ToString().Trim()
                                                 + ";" + dp[2].ToString().Trim()
                                                 + ";" + dp[3].ToString().Trim()
                                                 + ";" + dp[4].ToString().Trim()
                                                 + ";" + dp[5].ToString().Trim()
                                                 + ";" + dp[6].ToString().Trim()
                                                 + ";" + dp[7].ToString().Trim()
                                                 + ";" + dp[8].ToString().Trim()
                                                 + ";" + dp[9].ToString().Trim()
                                                 + ";" + dp[10].ToString().Trim()
                                                 + ";" + dp[11].ToString().Trim()
                                                 + ";" + dp[12].ToString().Trim()
                                                 + ";" + dp[13].ToString().Trim()
                                                 + ";" + this.dataGridViewPolozka.Rows[14].Cells[1].Value.ToString().Trim()
                                                 + ";" + dp[15].ToString().Trim()
                                                 + ";" + dp[16].ToString().Trim()
                                                 + ";" + dp[17].ToString().Trim()
                                                 + ";" + dp[18].ToString().Trim()
                                                 + ";" + dp[19].ToString().Trim()
                                               ;
                                            // The rebuilt string goes to every ticked sheet, not
                                            // only sheet im, so all ticked sheets end up with
                                            // sheet im's settings plus the new field 14.
                                            int p = -1;
                                            foreach (DataGridViewRow dr9 in this.dataGridViewSesity.Rows)
                                            {
                                                p++;
                                                if ((bool)dr9.Cells[1].Value == true)
                                                {
                                                    this.pametSloupcePolozka[p] = novaPamatPolozka1;
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                        }
                        // Colouring is refreshed for each ticked sheet after its scan.
                        Obarvi(im);
                    }
                }
            }
        }
        //threadOznacovaniRadkuNaVsechListech
        private void threadOznacovaniRadkuNaVsechListech(Object context, Object status)
        {
            // Same entry pattern as the other thread methods: clear th_end, restore the call
            // context, then run.
            th_end = false;
            System.Runtime.Remoting.Messaging.CallContext.SetData("ASPE", context);
            this.oznacovaniRadkuNaVsechListech();
        }
        /// <summary>
        /// Copies the types of the selected rows on the active sheet to the same row numbers on
        /// every other ticked sheet, adding entries or overwriting existing ones; unlike
        /// automatickeDooznacovani it matches rows by number, not by pattern.
        /// </summary>
        private void oznacovaniRadkuNaVsechListech()
        {
            int im = -1;
            // The selected ranges are read once before the loop, so every target sheet gets the
            // same rows.
            ArrayList ar = new ArrayList(this.gridDesktop1.Worksheets[this.gridDesktop1.ActiveSheetIndex].GetAllSelectedRanges());
            foreach (DataRow dr in ((DataTable)this.dataGridViewSesity.DataSource).Rows)
            {
                im++;
                // The active sheet is skipped; its entries are the source and stay unchanged.
                if ((bool)dr["check"] == true && im != this.gridDesktop1.ActiveSheetIndex)
                {
                    foreach (CellRange range in ar)
                    {
                        for (int r = range.StartRow; r <= range.EndRow; r++)
                        {
                            // Selected rows without a type on the active sheet are skipped and
                            // leave the target row as it is. Example: rows 2 to 4 selected with
                            // only row 3 typed "P" set only row 3 to "P" on each other ticked
                            // sheet.
                            DataRow drMapa = this.DtMapaTypuRadku.Rows.Find(new object[] { this.gridDesktop1.ActiveSheetIndex, r });
                            if (drMapa != null)
                            {
                                string typRadku = drMapa["typ"].ToString();
                                DataRow oznRadek = this.DtMapaTypuRadku.Rows.Find(new object[] { im, r });
                                if (oznRadek == null)
                                {
                                    DataRow dr2 = this.DtMapaTypuRadku.NewRow();
                                    dr2["list"] = im;
                                    dr2["radek"] = r;
                                    dr2["typ"] = typRadku;
                                    this.DtMapaTypuRadku.Rows.Add(dr2);
                                }
                                else
                                {
                                    // An existing entry takes the source type, replacing what it
                                    // had.
                                    oznRadek["typ"] = typRadku;
                                }
                                if (typRadku == "VV")
                                {
                                    // VV is handled as in automatickeDooznacovani: the range is
                                    // recorded for sheet im and the rebuilt settings, with field
                                    // 14 from the grid, are written to every ticked sheet.
                                    this.pametStartEndRowColVV[im] = this.startRowCol.ToString().Trim() + ";" + this.endRowCol.ToString().Trim();
                                    //odstranit check u policek mnozstvi, jednotka, cena
                                    string[] dp = pametSloupcePolozka[im].ToString().Split(';');
                                    string novaPamatPolozka1 = dp[0].ToString().Trim()
                                         + ";" + dp[1].ToString().Trim()
                                         + ";" + dp[2].ToString().Trim()
                                         + ";" + dp[3].ToString().Trim()
                                         + ";" + dp[4].ToString().Trim()
                                         + ";" + dp[5].ToString().Trim()
                                         + ";" + dp[6].ToString().Trim()
                                         + ";" + dp[7].ToString().Trim()
                                         + ";" + dp[8].ToString().Trim()
                                         + ";" + dp[9].ToString().Trim()
                                         + ";" + dp[10].ToString().Trim()
                                         + ";" + dp[11].ToString().Trim()
                                         + ";" + dp[12].ToString().Trim()
                                         + ";" + dp[13].ToString().Trim()
                                         + ";" + this.dataGridViewPolozka.Rows[14].Cells[1].Value.ToString().Trim()
                                         + ";" + dp[15].ToString().Trim()
                                         + ";" + dp[16].ToString().Trim()
                                         + ";" + dp[17].ToString().Trim()
                                         + ";" + dp[18].ToString().Trim()
                                         + ";" + dp[19].ToString().Trim()
                                       ;
                                    int p = -1;
                                    foreach (DataGridViewRow dr9 in this.dataGridViewSesity.Rows)
                                    {
                                        p++;
                                        if ((bool)dr9.Cells[1].Value == true)
                                        {
                                            this.pametSloupcePolozka[p] = novaPamatPolozka1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Colouring is refreshed once per target sheet after all selected rows are
                    // copied.
                    Obarvi(im);
                }
            }
        }
        //-------SABLONY
        private void threadNovaSablona(Object context, Object status)
        {
            // Worker entry: clears th_end and restores the call context before the template is
            // built.
            th_end = false;
            System.Runtime.Remoting.Messaging.CallContext.SetData("ASPE", context);
            this.novaSablona();
        }
        /// <summary>
        /// Builds a new template row from the active sheet: each typed row adds its type's pattern
        /// once to that type's collection, each collection is joined with '#', and the results go
        /// into DtSablony with the sheet's column settings and the current user's code.
        /// </summary>
        private void novaSablona()
        {
            //vycistim matrice
            this.MatriceObjekt.Clear();
            // All eleven collections are cleared first so patterns from an earlier template do not
            // leak into this one.
            this.MatriceObjekt1.Clear();
            this.MatriceObjekt2.Clear();
            this.MatriceObjekt3.Clear();
            this.MatriceObjekt4.Clear();
            this.MatriceStavebniDil.Clear();
            this.MatricePolozka.Clear();
            this.MatriceNavazujiciPolozka.Clear();
            this.MatricePopisPol.Clear();
            this.MatriceVykazVymer.Clear();
            this.MatriceTechSpecifikace.Clear();

            // Each typed row of the active sheet goes to the collection for its trimmed type; a
            // type not in the eleven branches below, such as "VR", adds nothing.
            string novaMatrice = "";

            //ziskam vsechny potrebne matrice
            foreach (DataRow dr in this.DtMapaTypuRadku.Select("list = " + this.gridDesktop1.ActiveSheetIndex))
            {
                if (dr["typ"].ToString().Trim() == "O")
                {
                    novaMatrice = this.VratMatriciRadku(this.gridDesktop1.ActiveSheetIndex, (int)dr["radek"], "O", false);
                    // Contains keeps each pattern once, so several rows with the same layout add a
                    // single entry.
                    if (!this.MatriceObjekt.Contains(novaMatrice))
                    {
                        this.MatriceObjekt.Add(novaMatrice);
                    }
                }
                else if (dr["typ"].ToString().Trim() == "O1")
                {
                    novaMatrice = this.VratMatriciRadku(this.gridDesktop1.ActiveSheetIndex, (int)dr["radek"], "O1", false);
                    if (!this.MatriceObjekt1.Contains(novaMatrice))
                    {
                        this.MatriceObjekt1.Add(novaMatrice);
                    }
                }
                else if (dr["typ"].ToString().Trim() == "O2")
                {
                    novaMatrice = this.VratMatriciRadku(this.gridDesktop1.ActiveSheetIndex, (int)dr["radek"], "O2", false);
                    if (!this.MatriceObjekt2.Contains(novaMatrice))
                    {
                        this.MatriceObjekt2.Add(novaMatrice);
                    }
                }
                else if (dr["typ"].ToString().Trim() == "O3")
                {
                    novaMatrice = this.VratMatriciRadku(this.gridDesktop1.ActiveSheetIndex, (int)dr["radek"], "O3", false);
                    if (!this.MatriceObjekt3.Contains(novaMatrice))
                    {
                        this.MatriceObjekt3.Add(novaMatrice);
                    }
                }
                else if (dr["typ"].ToString().Trim() == "O4")
                {
                    novaMatrice = this.VratMatriciRadku(this.gridDesktop1.ActiveSheetIndex, (int)dr["radek"], "O4", false);
                    if (!this.MatriceObjekt4.Contains(novaMatrice))
                    {
                        this.MatriceObjekt4.Add(novaMatrice);
                    }
                }
                else if (dr["typ"].ToString().Trim() == "SD")
                {
                    novaMatrice = this.VratMatriciRadku(this.gridDesktop1.ActiveSheetIndex, (int)dr["radek"], "SD", false);
                    if (!this.MatriceStavebniDil.Contains(novaMatrice))
                    {
                        this.MatriceStavebniDil.Add(novaMatrice);
                    }
                }
                else if (dr["typ"].ToString().Trim() == "P")
                {
                    novaMatrice = this.VratMatriciRadku(this.gridDesktop1.ActiveSheetIndex, (int)dr["radek"], "P", false);
                    if (!this.MatricePolozka.Contains(novaMatrice))
                    {
                        this.MatricePolozka.Add(novaMatrice);
                    }
                }
                else if (dr["typ"].ToString().Trim() == "PN")
                {
                    novaMatrice = this.VratMatriciRadku(this.gridDesktop1.ActiveSheetIndex, (int)dr["radek"], "PN", false);
                    if (!this.MatriceNavazujiciPolozka.Contains(novaMatrice))
                    {
                        this.MatriceNavazujiciPolozka.Add(novaMatrice);
                    }
                }
                else if (dr["typ"].ToString().Trim() == "PP")
                {
                    novaMatrice = this.VratMatriciRadku(this.gridDesktop1.ActiveSheetIndex, (int)dr["radek"], "PP", false);
                    if (!this.MatricePopisPol.Contains(novaMatrice))
                    {
                        this.MatricePopisPol.Add(novaMatrice);
                    }
                }
                else if (dr["typ"].ToString().Trim() == "VV")
                {
                    novaMatrice = this.VratMatriciRadku(this.gridDesktop1.ActiveSheetIndex, (int)dr["radek"], "VV", false);
                    if (!this.MatriceVykazVymer.Contains(novaMatrice))
                    {
                        this.MatriceVykazVymer.Add(novaMatrice);
                    }
                }
                else if (dr["typ"].ToString().Trim() == "TS")
                {
                    novaMatrice = this.VratMatriciRadku(this.gridDesktop1.ActiveSheetIndex, (int)dr["radek"], "TS", false);
                    if (!this.MatriceTechSpecifikace.Contains(novaMatrice))
                    {
                        this.MatriceTechSpecifikace.Add(novaMatrice);
                    }
                }
            }
            // Patterns are joined with '#' and the trailing separator removed: "a" and "b" give
            // "a#b", an empty collection gives "".
            string objekt = "";
            foreach (string st in this.MatriceObjekt)
            {
                objekt += st + "#";
            }
            if (objekt != "")
            {
                objekt = objekt.Substring(0, objekt.Length - 1);
            }
            string objekt1 = "";
            foreach (string st in this.MatriceObjekt1)
            {
                objekt1 += st + "#";
            }
            if (objekt1 != "")
            {
                objekt1 = objekt1.Substring(0, objekt1.Length - 1);
            }
            string objekt2 = "";
            foreach (string st in this.MatriceObjekt2)
            {
                objekt2 += st + "#";
            }
            if (objekt2 != "")
            {
                objekt2 = objekt2.Substring(0, objekt2.Length - 1);
            }
            string objekt3 = "";
            foreach (string st in this.MatriceObjekt3)
            {
                objekt3 += st + "#";
            }
            if (objekt3 != "")
            {
                objekt3 = objekt3.Substring(0, objekt3.Length - 1);
            }
            string objekt4 = "";
            foreach (string st in this.MatriceObjekt4)
            {
                objekt4 += st + "#";
            }
            if (objekt4 != "")
            {
                objekt4 = objekt4.Substring(0, objekt4.Length - 1);
            }
            string sd = "";
            foreach (string st in this.MatriceStavebniDil)
            {
                sd += st + "#";
            }
            if (sd != "")
            {
                sd = sd.Substring(0, sd.Length - 1);
            }
            string pol = "";
            foreach (string st in this.MatricePolozka)
            {
                pol += st + "#";
            }
            if (pol != "")
            {
                pol = pol.Substring(0, pol.Length - 1);
            }
            string navPol = "";
            foreach (string st in this.MatriceNavazujiciPolozka)
            {
                navPol += st + "#";
            }
            if (navPol != "")
            {
                navPol = navPol.Substring(0, navPol.Length - 1);
            }
            string pp = "";
            foreach (string st in this.MatricePopisPol)
            {
                pp += st + "#";
            }
            if (pp != "")
            {
                pp = pp.Substring(0, pp.Length - 1);
            }
            string vv = "";
            foreach (string st in this.MatriceVykazVymer)
            {
                vv += st + "#";
            }
            if (vv != "")
            {
                vv = vv.Substring(0, vv.Length - 1);
            }
            string ts = "";
            foreach (string st in this.MatriceTechSpecifikace)
            {
                ts += st + "#";
            }
            if (ts != "")
            {
                ts = ts.Substring(0, ts.Length - 1);
            }
            //sloupce
            string sloupce = "";
            // The column string has four '|'-separated segments: object, SD and item settings and
            // the VV range, each taken at the active sheet index; an empty list leaves its segment
            // blank, so object settings A, no SD, item settings B and no VV range give "A||B|".
            if (pametSloupceObjekt.Count != 0)
            {
                sloupce += this.pametSloupceObjekt[this.gridDesktop1.ActiveSheetIndex].ToString();
            }
            sloupce += "|";
            if (pametSloupceSD.Count != 0)
            {
                sloupce += this.pametSloupceSD[this.gridDesktop1.ActiveSheetIndex].ToString();
            }
            sloupce += "|";
            if (pametSloupcePolozka.Count != 0)
            {
                sloupce += this.pametSloupcePolozka[this.gridDesktop1.ActiveSheetIndex].ToString();
            }
            sloupce += "|";
            if (pametStartEndRowColVV.Count != 0)
            {
                sloupce += this.pametStartEndRowColVV[this.gridDesktop1.ActiveSheetIndex].ToString();
            }

            // kod_uzivatele gets the current user's code, which dataGridViewSablony_CellBeginEdit
            // compares when someone edits the template later.
            DataRow drSablony = this.DtSablony.NewRow();
            drSablony["kod"] = -1;
            drSablony["nazev"] = nazevNoveSablony;
            drSablony["objekt"] = objekt;
            drSablony["objekt1"] = objekt1;
            drSablony["objekt2"] = objekt2;
            drSablony["objekt3"] = objekt3;
            drSablony["objekt4"] = objekt4;
            drSablony["stav_dil"] = sd;
            drSablony["polozka"] = pol;
            drSablony["navazujici_polozka"] = navPol;
            // The description, VV and TS patterns fill polozka_udaj_1, _2 and _3 in that order.
            drSablony["polozka_udaj_1"] = pp;
            drSablony["polozka_udaj_2"] = vv;
            drSablony["polozka_udaj_3"] = ts;
            drSablony["sloupce"] = sloupce;
            drSablony["kod_uzivatele"] = Tools.SdileneObjekty.ModulASPESpravce.KodAktualnihoUzivatele;
            this.DtSablony.Rows.Add(drSablony);
        }


        //-------SABLONY
        private void threadNacteniSablony(Object context, Object status)
        {
            // Worker entry: clears th_end and restores the call context before the template is
            // loaded.
            th_end = false;
            System.Runtime.Remoting.Messaging.CallContext.SetData("ASPE", context);
            this.nacteniSablony();
        }
    }
}
