/*
 * Loads a chosen import file into the importer `iA8`, checks it, parses it in the background, then
 * drives the replacement, tree and finish steps of the `frmImp_v8` wizard. `button1_Click` reads
 * the file through `InicImportovacRozpA8` and runs the importer's header, version and checksum
 * checks. `PrereadXML` then fills `ucZamUtvaru1.A8ds` on `backgroundWorker2` while a modal
 * `ProgressWindow` waits on a thread-pool loop. The tree, grid and replacement methods all read
 * that dataset. `importuj` and `wizardControl1_FinishClick` use the opened variant `var`, and the
 * duplicate check passes its result back in the shared field `dt`. Worker threads signal the UI
 * through the flags `hotovo`, `bylaChybaEtapaSD` and `th_end`, and they receive the UI thread's
 * `CallContext` "ASPE" value as an argument.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.IO.Compression;
using System.Xml;
using System.Threading;
using System.Runtime.Remoting.Messaging;
using System.Reflection;
using System.Security.Cryptography;

using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeSdilene;
using AspeClient.SdileneCtrls.PS;
using AspeClient.modulCiselniky;
using AspeClient.SdileneCtrls.Progress;
using AspeServer.Interface;
using AspeClient.SdileneCtrls;
using AspeClient.modulAspe.ImportRozpoctu.iA8;

namespace AspeClient.modulAspe.HromadneAkce
{
    public partial class frmImp_v8 : AspeClient.Tools.AspeBaseForm
    {
        /// <summary>
        /// Set to true in `wizardControl1_FinishClick` before any other finishing step runs.
        /// </summary>
        private bool stisknutoHotovo;
        /// <summary>
        /// Holds the exception from the last background parse when it was not a stage error; null
        /// means the parse gave no such error.
        /// </summary>
        private Exception chybaPrereadXML;

        /// <summary>
        /// Runs the unit replacement that fits the imported dataset and the radio buttons. The
        /// "kv_existuje" branch runs only when it equals "0" and own KV is chosen. The
        /// "sr_existuje" branch runs only when it equals "-1" and own KL is chosen. Otherwise the
        /// parameterless `ZamenuProved` runs.
        /// </summary>
        private void NahrazeniKV()
        {
            // `object.Equals` compares values here, so this matches only when the extended
            // property holds the string "0"; a boxed integer 0 would not match.
            if (object.Equals(ucZamUtvaru1.A8ds.ExtendedProperties["kv_existuje"], "0") && ucZamUtvaru1.radioButtonKVvlast.Checked)
            {
                ArrayList zmenenePkv = new ArrayList();
                foreach (DataRow r in ucZamUtvaru1.A8ds.Tables["c_kv_typy"].Rows)
                {
                    // Only rows whose `kod` is negative are collected; their marks (`znacka`) are
                    // what gets handed to the deletion or replacement call.
                    if ((int)r["kod"] < 0)
                    {
                        zmenenePkv.Add(r["znacka"]);
                    }
                }
                // When adding to an existing contract with one chosen in the combo, the variant's
                // references are repaired from the replacement table. Entries are then deleted
                // from the KV list record `k_kvsr[0]`, but only when that code is positive.
                if (rbZakPridat.Checked && cmbVyberZak.SelectedIndex > -1)
                {
                    // Both `k_kv` and `k_sr` are read from the variant and cast to int, so both
                    // properties must hold integers.
                    var.ZaktualizujVadneOdkazyPKVaPSR(var,(int)var.VratVlastnost("k_kv"),(int)var.VratVlastnost("k_sr"), ucNahrazeniPKVaPSR1.VratDSZamen());
                    if (k_kvsr[0] > 0)
                    {
                        ModulASPESpravce.VratModulCiselnikKVSeznam().SmazVetuEx(k_kvsr[0], zmenenePkv);
                        ModulASPESpravce.UvolniModulCiselnikKVSeznam();
                    }
                }
                else
                {
                    // The wait cursor only surrounds the replacement call; the flags `true, false`
                    // select the KV side, and the SR list is passed as null.
                    Cursor = Cursors.WaitCursor;
                    ucNahrazeniPKVaPSR1.ZamenuProved(true, false, zmenenePkv, null);
                    Cursor = Cursors.Default;
                }
            }
            else
                if (object.Equals(ucZamUtvaru1.A8ds.ExtendedProperties["sr_existuje"], "-1") && ucZamUtvaru1.radioButtonKLvlast.Checked)
                {
                    ArrayList zmenenePsr = new ArrayList();
                    // The same steps as the KV branch, for price-level types. The negative codes
                    // are found with a `Select` filter, and the list record index is `k_kvsr[1]`.
                    foreach (DataRow r in ucZamUtvaru1.A8ds.Tables["c_sr_typy"].Select("kod < 0"))
                    {
                        zmenenePsr.Add(r["znacka"]);
                    }
                    if (rbZakPridat.Checked && cmbVyberZak.SelectedIndex > -1)
                    {
                        var.ZaktualizujVadneOdkazyPKVaPSR(var, (int)var.VratVlastnost("k_kv"), (int)var.VratVlastnost("k_sr"), ucNahrazeniPKVaPSR1.VratDSZamen());
                        if (k_kvsr[1] > 0)
                        {
                            ModulASPESpravce.VratModulCiselnikSrSeznam().SmazVetuEx(k_kvsr[1], zmenenePsr);
                            ModulASPESpravce.UvolniModulCiselnikSrSeznam();
                        }
                    }
                    else
                    {
                        Cursor = Cursors.WaitCursor;
                        ucNahrazeniPKVaPSR1.ZamenuProved(false, true, null, zmenenePsr);
                        Cursor = Cursors.Default;
                    }
                }
                else
                {
                    // Neither own-list case applies, so the replacement runs with its defaults.
                    Cursor = Cursors.WaitCursor;
                    ucNahrazeniPKVaPSR1.ZamenuProved();
                    Cursor = Cursors.Default;
                }
        }
        /// <summary>
        /// Runs the import, then prepares unit replacement for the imported node. When the
        /// replacement control does not offer a replacement, `NahrazeniKV` runs at once and the end
        /// page index is set to 5. When it does offer one, neither happens here.
        /// </summary>
        private void importuj()
        {
            // `ZpracujXML` must set `iKodPrvkuUzlu`; a value of 0 skips all variant handling
            // below.
            ZpracujXML();
            if (iKodPrvkuUzlu != 0)
            {
                int i_kv;
                int i_sr;
                // With an own KV or KL list chosen, the codes come from the two lookup boxes. A
                // box whose `KodX` is not an int gives -1, for example an empty KL box gives
                // `i_sr` = -1.
                if (ucZamUtvaru1.radioButtonKVvlast.Checked || ucZamUtvaru1.radioButtonKLvlast.Checked )
                {
                    i_kv = -1;
                    if (ucZamUtvaru1.ucAutoLookUpKV.likeTextBox.KodX is int)
                    {
                        i_kv = (int)ucZamUtvaru1.ucAutoLookUpKV.likeTextBox.KodX;
                    }
                    i_sr = -1;
                    if (ucZamUtvaru1.ucAutoLookUpKL.likeTextBox.KodX is int)
                    {
                        i_sr = (int)ucZamUtvaru1.ucAutoLookUpKL.likeTextBox.KodX;
                    }

                    // The variant is opened before `Init`, because the replacement control and
                    // `NahrazeniKV` both work on `var`.
                    var = GlobalObj.modulAspeI.OtevriVariantu(iKodPrvkuUzlu);
                    ucNahrazeniPKVaPSR1.Init(i_kv, i_sr, var, 0);
                    // If `NabizetNahrazeni` returns true, the replacement stays for the user on a
                    // wizard page, and `wizard_end_index` is left unchanged.
                    if (!ucNahrazeniPKVaPSR1.NabizetNahrazeni())
                    {
                        NahrazeniKV();
                        wizard_end_index = 5; //index v collection
                    }
                }
                else
                {
                    // Without own lists, both codes come from the variant's stored `k_kv` and
                    // `k_sr` properties, read from the first row of the returned table.
                    var = GlobalObj.modulAspeI.OtevriVariantu(iKodPrvkuUzlu);
                    DataSet ds = var.VratVlastnosti(new string[] {"k_kv","k_sr"});
                    i_kv = (int)ds.Tables[0].Rows[0]["k_kv"];
                    i_sr = (int)ds.Tables[0].Rows[0]["k_sr"];
                    ucNahrazeniPKVaPSR1.Init(i_kv, i_sr, var, 0);
                    if (!ucNahrazeniPKVaPSR1.NabizetNahrazeni())
                    {
                        NahrazeniKV();
                        wizard_end_index = 5; //index v collection
                    }
                }
            }
            else
            {
                // No node was imported, so the wizard goes straight to the same end page.
                wizard_end_index = 5; //index v collection
            }
        }

        /// <summary>
        /// Builds a checked tree with one node per `r_dodatky_jrbu` row, labelled "znacka-popis",
        /// so row `znacka` "A" and `popis` "B" gives "A-B". Each node's `Tag` is its row, and its
        /// children come from `NaplnDodJRBU`. `Nast` stays true while the tree is filled and is
        /// reset at the end.
        /// </summary>
        private void NaplnStromJRBU()
        {
            Nast = true;
            TreeVJRBU.Nodes.Clear();
            TreeVJRBU.CheckBoxes = true;
            foreach (DataRow rJRBU in ucZamUtvaru1.A8ds.Tables["r_dodatky_jrbu"].Rows)
            {
                TreeNode tn = new TreeNode();
                tn.Text = rJRBU["znacka"] + "-" + rJRBU["popis"];
                tn.Checked = true;
                // The row's `vyber` column is set to true along with the check box, so the dataset
                // starts with every JRBU addendum selected.
                rJRBU["vyber"] = true;
                tn.Tag = rJRBU;
                NaplnDodJRBU(tn, (int)rJRBU["kod"]);
                TreeVJRBU.Nodes.Add(tn);
            }
            TreeVJRBU.ExpandAll();
            Nast = false;
        }

        /// <summary>
        /// Adds one child per `r_dodatky` row whose `k_dodatek_jrbu` equals `kod_jrbu`. Each child
        /// is labelled with the stage that the addendum's `seq_predch` points to in `r_etapy_var`.
        /// A selected stage gives a gray, checked node with `vyber` true. Otherwise the node is
        /// red, unchecked and `vyber` false. The node `Tag` is the addendum row, not the stage row.
        /// </summary>
        private void NaplnDodJRBU(TreeNode _tn, int kod_jrbu)
        {
            foreach (DataRow rDOD in ucZamUtvaru1.A8ds.Tables["r_dodatky"].Select("k_dodatek_jrbu=" + kod_jrbu))
            {
                // `seq` is compared as a quoted string, so `seq_predch` "12" builds the filter
                // "seq='12' and vyber=true"; the same filter is run again on the next line to
                // fetch the row.
                if (ucZamUtvaru1.A8ds.Tables["r_etapy_var"].Select("seq='" + rDOD["seq_predch"] + "' and vyber=true").Length > 0)
                {
                    DataRow rpredch = ucZamUtvaru1.A8ds.Tables["r_etapy_var"].Select("seq='" + rDOD["seq_predch"] + "' and vyber=true")[0];
                    TreeNode tn = new TreeNode();
                    tn.Text = rpredch["znacka"] + "-" + rpredch["nazev"];
                    tn.ForeColor = Color.Gray;
                    rDOD["vyber"] = true;
                    tn.Tag = rDOD;
                    tn.Checked = true;
                    _tn.Nodes.Add(tn);
                }
                else
                {
                    // This branch takes the first stage with the same `seq` and `vyber` false, so
                    // a `seq_predch` must match at least one stage row for indexing `[0]` to
                    // succeed.
                    DataRow rpredch = ucZamUtvaru1.A8ds.Tables["r_etapy_var"].Select("seq='" + rDOD["seq_predch"] + "' and vyber=false")[0];
                    TreeNode tn = new TreeNode();
                    tn.Text = rpredch["znacka"] + "-" + rpredch["nazev"];
                    tn.ForeColor = Color.Red;
                    tn.Checked = false;
                    tn.Tag = rDOD;
                    rDOD["vyber"] = false;
                    _tn.Nodes.Add(tn);
                }
            }
        }


        /// <summary>
        /// Shows a tab per kind of unassigned entry in `NezaradeneKVaSR`. Rows with `kv` true go to
        /// the KV grid and rows with `kv` false go to the KL grid. A tab with no rows is removed.
        /// </summary>
        private void NahrazeniKVaSR()
        {
            System.Data.DataTable dtNezarazeneKVaSR = ucZamUtvaru1.A8ds.Tables["NezaradeneKVaSR"];
            if (dtNezarazeneKVaSR.Select("kv = true").Length > 0)
            {
                NaplnKV(dtNezarazeneKVaSR);
            }
            else
            {
                // Removing the page takes it out of the tab collection itself, so it stays gone
                // for the rest of this form's life.
                tbNahrazeniKVaSR.TabPages.Remove(tpKV);
            }
            if (dtNezarazeneKVaSR.Select("kv = false").Length > 0)
            {
                NaplnKL(dtNezarazeneKVaSR);
            }
            else
            {
                tbNahrazeniKVaSR.TabPages.Remove(tpKL);
            }
        }

        /// <summary>
        /// Binds the KV grid to a view of the table, so edits in the grid write straight into the
        /// shared `NezaradeneKVaSR` rows.
        /// </summary>
        private void NaplnKV(System.Data.DataTable dt)
        {
            System.Data.DataView dw = new DataView(dt);
            // A row whose `kv` is null matches neither this filter nor the KL one.
            dw.RowFilter = "kv = true";

            flexPKV.DataSource = dw;
            flexPKV.Cols["znacka"].Width = 120;
            flexPKV.Cols["znacka"].Caption = StringResource.GetString("strZnacka");
            flexPKV.Cols["nova_znacka"].Width = 180;
            // `nova_znacka` gets the "..." combo list and cannot be resized or dragged.
            flexPKV.Cols["nova_znacka"].ComboList = "...";
            flexPKV.Cols["nova_znacka"].AllowResizing = false;
            flexPKV.Cols["nova_znacka"].AllowDragging = false;
            flexPKV.Cols["nova_znacka"].Caption = StringResource.GetString("strZnackaNew");
            // `novy_kod`, `kv` and `zaradene` stay bound but hidden, so code can still read them
            // from the rows.
            flexPKV.Cols["novy_kod"].Visible = false;
            flexPKV.Cols["kv"].Visible = false;
            flexPKV.Cols["zaradene"].Visible = false;
        }
        /// <summary>
        /// Does the same as `NaplnKV` for the price-level grid `flexPSR`, with rows whose `kv` is
        /// false.
        /// </summary>
        private void NaplnKL(System.Data.DataTable dt)
        {
            System.Data.DataView dw = new DataView(dt);
            dw.RowFilter = "kv = false";

            flexPSR.DataSource = dw;
            flexPSR.Cols["znacka"].Width = 120;
            flexPSR.Cols["znacka"].Caption = StringResource.GetString("strZnacka");
            flexPSR.Cols["nova_znacka"].Width = 180;
            flexPSR.Cols["nova_znacka"].ComboList = "...";
            flexPSR.Cols["nova_znacka"].AllowResizing = false;
            flexPSR.Cols["nova_znacka"].AllowDragging = false;
            flexPSR.Cols["nova_znacka"].Caption = StringResource.GetString("strZnackaNew");
            flexPSR.Cols["novy_kod"].Visible = false;
            flexPSR.Cols["kv"].Visible = false;
            flexPSR.Cols["zaradene"].Visible = false;
        }


        /// <summary>
        /// Finishes the wizard and, when adding to an existing contract, runs the duplicate check
        /// loop and the addendum approval step. The importer is completed with `Hotovo` and
        /// released in two cases. One is when a category or group-only import is chosen. The other
        /// is when the last page is active, in which case the SR values are first written back. In
        /// any other case `DialogResult` is not set here.
        /// </summary>
        private void wizardControl1_FinishClick(object sender, EventArgs e)
        {
            stisknutoHotovo = true;

            if (rBkategPolozek.Checked || rbPouzeSkupinyPolozek.Checked) 
            {
                DialogResult = DialogResult.OK;
                iA8.Hotovo();
                iA8 = null;
            }
            else
                if (wizardControl1.SelectedIndex == wizardControl1.WizardPages.Count - 1)
                {
                    // The SR values for the node are written back with `srInv_novy` before the
                    // importer is completed.
                    iA8.OpravHodnotySR(iKodPrvkuUzlu, srInv_novy);
                    DialogResult = DialogResult.OK;
                    iA8.Hotovo();
                    iA8 = null;
                }

            if (rbZakPridat.Checked)
            {
                //testy duplicit
                //kontrola duplicit druh prací
                if (var.VratVlastnost("kontrola_duplicit_PR_vSD") is bool ? Convert.ToBoolean( var.VratVlastnost("kontrola_duplicit_PR_vSD")) : false)
                {
                    // Each pass runs the duplicate check on a separate thread and shows its
                    // result. A pass with no duplicates left ends the loop. If the user closes the
                    // duplicate form with anything but Cancel, the check runs again on the current
                    // data.
                    bool probehneKontrola = true;
                    while (probehneKontrola)
                    {
                        // `CallContext.SetData` values belong to one thread, so the UI thread's
                        // "ASPE" value is passed in and set again on the worker in
                        // `ProvedKontroluDuplicitButton`.
                        object data = CallContext.GetData("ASPE");
                        th_end = false;

                        ObecnyThread td = new ObecnyThread(data);
                        td.OnOperaceProved += new ObecnyThread.OperaceProvedCallBack(ProvedKontroluDuplicitButton);
                        td.OnOperaceHotova += new ObecnyThread.OperaceHotovaCallBack(KontrolaDuplHotovo);
                        // `td.Starter` runs on its own thread and calls
                        // `ProvedKontroluDuplicitButton` and then `KontrolaDuplHotovo` through the
                        // two events.
                        Thread pb = new Thread(new ThreadStart(td.Starter));
                        pb.Start();
                        ProgressWindow pw = new ProgressWindow();
                        hlaska_progressu = StringResource.GetString("strProgressKontrolaShodneMJ");
                        pw.InfiniteMode = true;
                        // The thread-pool loop keeps the progress window's text updated and ends
                        // it once `th_end` becomes true.
                        ThreadPool.QueueUserWorkItem(new WaitCallback(DoSomeWorkKontrolujDupl), pw);
                        // ShowDialog blocks until DoSomeWorkKontrolujDupl sees th_end or the user
                        // aborts. Join then waits for the worker, so dt holds its result.
                        pw.ShowDialog(this);
                        pb.Join();


                        //pokud je zakazka/hl. prac.zakazka ve stavu 'K nacenění' (soupis pozadavku) a osvou ucast nastavenou '15'(=SD_SR), tak tyto pozice odmazat, protoze se nemohou dale s timto druhem
                        //pracemi uz nic stat
                        if (var.TypStav == AspeSdilene.Enums.Zakazky_VAR_typ_stav.zvtsKNaceneni)
                        {
                            // Builds a comma list of the record keys of SD_SR rows, for example
                            // keys 12 and 15 give "12,15" after the trailing comma is cut. The
                            // variant then returns the codes whose rows are dropped from `dt`.
                            string vety = "";
                            foreach (DataRow row in dt.Rows)
                            {
                                if ((int)row["k_typ_uzlu"] == (int)AspeSdilene.Enums.TYP_UZLU.tuSD_SR)
                                {
                                    // `Trim` removes spaces from each key so the list holds only
                                    // the numbers and commas.
                                    vety += row["k_vety"].ToString().Trim() + ",";
                                }
                            }
                            if (vety != "")
                            {
                                // Only the last character is removed, which is always the trailing
                                // comma added in the loop.
                                vety = vety.Substring(0, vety.Length - 1);
                                System.Data.DataSet ds = var.VratKodyPolPuvMnozstvi(vety);
                                if (ds != null && (ds.Tables.Count != 0) && (ds.Tables[0].Rows.Count != 0))
                                {
                                    foreach (DataRow r in ds.Tables[0].Rows)
                                    {
                                        // Each returned `kod` selects the matching SD_SR rows in
                                        // `dt` by key; the `Select` result is an array, so
                                        // removing rows while iterating it does not disturb the
                                        // loop.
                                        foreach (DataRow r2 in dt.Select("k_typ_uzlu = " + (int)AspeSdilene.Enums.TYP_UZLU.tuSD_SR + " and k_vety = " + ((int)r["kod"]).ToString()))
                                        {
                                            dt.Rows.Remove(r2);
                                        }
                                    }
                                }
                            }
                        }

                        // `spustitRefresh` is set only when duplicates remain to be shown.
                        if (dt.Rows.Count > 0)
                        {
                            spustitRefresh = true;
                            AspeClient.SdileneCtrls.ImportExport.frmKontrolaDuplicitPrvku frm = new AspeClient.SdileneCtrls.ImportExport.frmKontrolaDuplicitPrvku { dt_DUP = dt, var = var }; 
                            // Cancel stops further passes; any other result repeats the check,
                            // which may find the duplicates already handled in the form.
                            if (frm.ShowDialog() == DialogResult.Cancel) probehneKontrola = false;
                        }
                        else probehneKontrola = false;
                    }
                }

                // The property may be missing or not a bool; only a true bool triggers the
                // approval state update.
                object kontrola = var.VratVlastnost("sledovat_stav_dodatku");
                if (kontrola is bool ? Convert.ToBoolean(kontrola) : false)
                {
                    var.NastavStavSchvaleniDod();
                }
            }

           
        }

        /// <summary>
        /// Runs after the duplicate check and releases the polling loop in
        /// `DoSomeWorkKontrolujDupl`.
        /// </summary>
        private void KontrolaDuplHotovo(object status)
        {
            th_end = true;

        }
        /// <summary>
        /// Polls every 500 ms and stops when the user aborts or `th_end` is set. Exceptions in the
        /// loop are ignored, and `End` always runs. An abort only ends the progress display, and
        /// `pb.Join` in the caller still waits for the check to finish.
        /// </summary>
        private void DoSomeWorkKontrolujDupl(object status)
        {
            IProgressCallback pc = status as IProgressCallback;
            try
            {
                pc.Begin();
                while (true)
                {
                    pc.SetText(hlaska_progressu);
                    // The abort test comes before the `th_end` test, but either one ends the loop
                    // on the same pass.
                    if (pc.IsAborting) break;
                    if (th_end) break;
                    Thread.Sleep(500);
                }
            }
            catch
            {
            }
            finally
            {
                if (pc != null) pc.End();
            }
        }

        /// <summary>
        /// Runs on the worker thread started in `wizardControl1_FinishClick`; it puts the passed
        /// context on that thread before the variant is called.
        /// </summary>
        private void ProvedKontroluDuplicitButton(object context, object status)
        {
            th_end = false;
            // Without this, variant calls made on the worker would not see the "ASPE" context
            // value of the UI thread.
            CallContext.SetData("ASPE", context);
            provedAkcikondtrolaDuplButton();
        }

        /// <summary>
        /// Stores the check result in the field `dt`, which the UI thread reads only after
        /// `pb.Join` returns.
        /// </summary>
        private void provedAkcikondtrolaDuplButton()
        {
            dt = var.ZkontrolujNeboOdstranExistenciDuplicitnichPrvku(false);
        }

        /// <summary>
        /// Writes the SR values back only when both the node code and `srInv_novy` are positive,
        /// then closes with Cancel.
        /// </summary>
        private void wizardControl1_CancelClick(object sender, EventArgs e)
        {
            if (iKodPrvkuUzlu > 0 && srInv_novy > 0)
            {
                iA8.OpravHodnotySR(iKodPrvkuUzlu, srInv_novy);
            } 
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Reads the first five bytes and compares the first four with the ZIP local file header
        /// signature. A file with fewer than five readable bytes counts as not ZIP. The position is
        /// reset to 0 in every case, so the caller reads from the start.
        /// </summary>
        private bool TestZip(FileStream fs)
        {
            bool bYes = false;
            byte[] byData = new byte[5];
            fs.Seek(0, SeekOrigin.Begin);
            if (5 == fs.Read(byData, 0, 5))
            {
                if (byData[0] == 0x50 && byData[1] == 0x4B && byData[2] == 0x03 && byData[3] == 0x04)
                {
                    bYes = true;
                }
            }
            // The rewind also runs after a failed read, so callers need not seek themselves.
            fs.Seek(0, SeekOrigin.Begin);
            return bYes;
        }
        /// <summary>
        /// Reads the chosen file into memory and starts a new importer with those bytes. It returns
        /// false, and leaves `iA8` as it was, when the file has 100 bytes or fewer. A ZIP file is
        /// passed as it is, and any other file is passed as the bytes of the stream returned by
        /// `zazipuj`.
        /// </summary>
        private bool InicImportovacRozpA8()
        {
            byte[] byData = null;
            bool bYes = false;
            // The file is opened with `FileShare.None`, so it fails while another process holds it
            // open.
            using (FileStream fs = new FileStream(openFileDialogImpv8.FileName, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                FileInfo fi = new FileInfo(openFileDialogImpv8.FileName);
                // A file of exactly 100 bytes is rejected as well, since the test is strictly
                // greater.
                if (fi.Length > 100)
                {
                    // After `TestZip` the stream is back at offset 0, and the whole file length is
                    // read into one buffer.
                    if (TestZip(fs))
                    {
                        byData = new byte[fi.Length];
                        fs.Seek(0, SeekOrigin.Begin);
                        fs.Read(byData, 0, byData.Length);
                        fs.Close();
                        bYes = true;
                    }
                    else
                    {
                        // The non-ZIP stream goes through `zazipuj` with the name "tmpXML", and
                        // its whole output is copied into the buffer.
                        MemoryStream ms = zazipuj(fs, "tmpXML");
                        byData = new byte[ms.Length];
                        ms.Seek(0, SeekOrigin.Begin);
                        ms.Read(byData, 0, byData.Length);
                        fs.Close();
                        ms.Close();
                        bYes = true;
                    }
                }
            }
            // `iA8` is replaced only after a successful read, so all later `iA8` calls depend on
            // this method having returned true.
            if (bYes && byData != null)
            {
                iA8 = GlobalObj.modulAspeI.VratImportovacRozpA8;
                iA8.Init(byData);
            }

            return bYes;
        }

        /// <summary>
        /// Lets the user choose a file, checks it and prepares the wizard for it. Passing
        /// `DialogResult.OK` as sender reuses the current file name without showing the dialog.
        /// Each rejection of a file calls this method again with null, which reopens the dialog. A
        /// cancelled dialog closes the form.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            DialogResult result;
            string verze = "";
            string obsah = "";
            bool variantyExist = false;
            bool verzeVyssi = false;
            bool variantyExportovany = false;
            string verzeExportu = null;
            kontrolaVyssiAgrProvedena = false;
            // `object.Equals` with a boxed `DialogResult` matches only that value; the recursive
            // calls pass null, which shows the dialog.
            if (object.Equals(sender, DialogResult.OK))
                result = DialogResult.OK;
            else
                result = openFileDialogImpv8.ShowDialog();

            if (result == DialogResult.OK)
            {
                WaitingCursor(this, true);

                kontrolaTypuCenyVar();

                try
                {


                    bool ii = InicImportovacRozpA8();
                    // The `&&` stops the importer's header check from running when loading failed,
                    // because `iA8` would then be missing or hold an earlier file.
                    bool chbx_b = ii && iA8.KontrolaZakladnichElemementuXMLSouboru(out verze, out obsah, out variantyExist, out verzeVyssi, out verzeExportu, out variantyExportovany);


                    if (ii && chbx_b)
                    {
                        // When only buildings without costing are imported and the file is not a
                        // higher version, the file is refused, the box is cleared and the dialog
                        // reopens.
                        if ((!verzeVyssi) && pouzeStavbyBezKalkulace)
                        {
                            WaitingCursor(this, false);
                            MessageBox.Show(String.Format(StringResource.GetString("strSouborNeniXC4"), openFileDialogImpv8.FileName), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            ucAutoLookSoubor.likeTextBox.Text = "";
                            // The recursive call returns here after the next file is handled, so
                            // the `return` keeps this call from going on with the refused file.
                            button1_Click(null, null);
                            return;
                        }
                        else
                        {
                            if ((verzeExportu != null) && verzeVyssi)
                            {
                                MessageBox.Show(String.Format(StringResource.GetString("strImportVyssiVerzeXC4"), verzeExportu), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }

                        // Files with variants are refused outright, and the form closes with Retry
                        // rather than reopening the dialog.
                        if (variantyExist)
                        {
                            WaitingCursor(this, false);
                            MessageBox.Show(String.Format(StringResource.GetString("strSouborVarianty"), openFileDialogImpv8.FileName), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            DialogResult = DialogResult.Retry;
                            return;
                        }


                        // An empty version skips the content check. `new Version` throws on a
                        // malformed string, and only `XmlException` is caught below.
                        if (verze != string.Empty)
                        {
                            System.Version dokument_verze = new System.Version(verze);
                            System.Version projekt_verze = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                            System.Version test_verze_jena = new System.Version("8.3.1.0");

                            if (dokument_verze >= test_verze_jena)
                            {
                                // `obsah` must be exactly 32 characters long and `KontrolaMD5`
                                // must pass; either failure asks the user whether to continue.
                                if (obsah.Length != 32 || !iA8.KontrolaMD5())
                                {
                                    WaitingCursor(this, false);
                                    DialogResult res = MessageBox.Show(String.Format(StringResource.GetString("strNeplatnyObsah"), openFileDialogImpv8.FileName), StringResource.GetString("strASPE"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                    // Yes keeps the file despite the failed content check; No
                                    // clears the box and reopens the dialog.
                                    if (res == DialogResult.No)
                                    {
                                        ucAutoLookSoubor.likeTextBox.Text = "";
                                        button1_Click(null, null);
                                        return;
                                    }
                                }
                            }
                        }

                        ucAutoLookSoubor.likeTextBox.Text = openFileDialogImpv8.FileName;
                        WaitingCursor(this, false);

                        // A false result means the parse error was already shown and the box
                        // cleared, so nothing more is done for this file.
                        if (!PrereadXML())
                            return;
                        ZmenaVarianty();
                        if (odkud == AspeSdilene.Enums.TYP_UZLU.tuZA)
                        {
                            // `kontrolaVyssiAgrProvedena` was cleared at the top. If something set
                            // it during this call, the higher-aggregation check is skipped once
                            // and the flag is cleared again.
                            if (!kontrolaVyssiAgrProvedena)
                            {
                                kontrolaVyssiAgregaceImport();
                            }
                            else
                            {
                                kontrolaVyssiAgrProvedena = false;
                            }
                        }


                        // Addendum duplicates are checked only when the wizard may move on.
                        if (wizardControl1.NextButton.Enabled)
                        {
                            kontrolaDuplicitDodatku();
                        }

                        // `panel2` changes only when not limited to buildings without costing, or
                        // when `boolXDC` is set. Its visibility follows `pouzivat_kateg_dod`, but
                        // it stays hidden for the limited import or a null value.
                        if (!pouzeStavbyBezKalkulace || boolXDC)
                        {
                            if (ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_kateg_dod"] != DBNull.Value && !pouzeStavbyBezKalkulace)
                            {
                                panel2.Visible = Convert.ToBoolean(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_kateg_dod"]);
                            }
                            else
                            {
                                panel2.Visible = false;
                            }
                        }

                        // The panel first follows `SZ_pouzivat_skupiny_dod`, with null read as
                        // hidden.
                        if (ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["SZ_pouzivat_skupiny_dod"] != DBNull.Value)
                        {
                            PanelSkupiny.Visible = Convert.ToBoolean(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["SZ_pouzivat_skupiny_dod"]);
                        }
                        else
                        {
                            PanelSkupiny.Visible = false;
                        }
                        // `SZ_pouzivat_skupiny_dod` wins when it is true. If it is null or false,
                        // `pouzivat_skupiny_dod` decides instead. So SZ false and plain true shows
                        // the panel, and both null hides it.
                        if (ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["SZ_pouzivat_skupiny_dod"] == DBNull.Value
                            || !Convert.ToBoolean(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["SZ_pouzivat_skupiny_dod"]))
                        {
                            if (ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_skupiny_dod"] != DBNull.Value)
                            {
                                PanelSkupiny.Visible = Convert.ToBoolean(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_skupiny_dod"]);
                            }
                            else
                            {
                                PanelSkupiny.Visible = false;
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(String.Format(StringResource.GetString("strSouborNeniPlatnyProPrenosDat"), openFileDialogImpv8.FileName), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        ucAutoLookSoubor.likeTextBox.Text = "";
                        // The invalid-file case clears the box and reopens the dialog without
                        // returning, so control then falls to the `finally` and ends.
                        button1_Click(null, null);
                    }

                }
                catch (System.Xml.XmlException ex)
                {
                    AspeClient.SdileneCtrls.Forms.MsgBoxError frmXmlError = new AspeClient.SdileneCtrls.Forms.MsgBoxError(StringResource.GetString("strASPE"), StringResource.GetString("strSouborNeniValidni"), ex.Message, false);
                    frmXmlError.ShowDialog(this);
                }
                finally
                {
                    WaitingCursor(this, false);
                }
            }
            else
            {
                WaitingCursor(this, false);
                // Cancelling the file dialog closes the whole form.
                this.Close();
            }
        }



        /// <summary>
        /// Sets the wait or default cursor on the topmost parent, so the cursor covers the whole
        /// window and not just this control.
        /// </summary>
        private void WaitingCursor(System.Windows.Forms.Control c, bool Waiting)
        {
            // Found the main form.
            while (c.Parent != null) c = c.Parent;

            if (c != null) // changes the cursor
                c.Cursor = Waiting ? Cursors.WaitCursor : Cursors.Default;
        }

        /// <summary>
        /// Stores the folder value under the "ImportV8XMLPath" configuration key; any exception is
        /// swallowed and reported only as a false result.
        /// </summary>
        public bool WriteSettingsToDB(object hodnota)
        {
            bool bYES = false;
            try
            {
                Konfigurace.ZapisKonfiguraci("ImportV8XMLPath", hodnota, false);
                bYES = true;
            }
            catch (Exception)
                {  }
            
            return bYES;
        }

        /// <summary>
        /// Returns null when reading the "ImportV8XMLPath" key throws `InvalidCastException`; other
        /// exceptions reach the caller.
        /// </summary>
        public object ReadSettingsFromDB()
        {
            object foldr = null;
            try
            {
                foldr = Konfigurace.VratKonfiguraci("ImportV8XMLPath");
            }
            catch (InvalidCastException)
            {
            }
            return foldr;
        }


        #region PreRead XML Thread

        /// <summary>
        /// Runs on `backgroundWorker2` and parses the file through the importer into the dataset
        /// used by the rest of the wizard.
        /// </summary>
        private void __PrereadXML_vlakno(object context)
        {
            // A null context leaves the worker thread's "ASPE" value unset.
            if (context != null)
                CallContext.SetData("ASPE", context);

            try
            {
                DataSet dsU1 = iA8.ImportUtvaruZXML8_v2();
                // The dataset is assigned only when parsing succeeds, so a failed parse leaves the
                // previous `A8ds` in place.
                ucZamUtvaru1.A8ds = dsU1;
            }
            catch (Exception ex)
            {
                // ApplicationException messages that start with "ABC" mark a stage error. The rest
                // of the message is kept for display. Any other error is kept in chybaPrereadXML.
                // All failures leave A8ds unassigned.
                if (ex is ApplicationException && ex.Message.Length >= 3 && ex.Message.Substring(0, 3) == "ABC")
                {
                    bylaChybaEtapaSD = true;
                    vypisSDChyba = ex.Message.Substring(3, ex.Message.Length - 3);
                }
                else
                {
                    chybaPrereadXML = ex;
                }
            }
            finally
            {
                // `hotovo` is set whether or not the parse failed; it is what ends the progress
                // loop in `DoSomeWork_Preread`.
                hotovo = true;
            }
        }


        // Returns false when the parse failed with an error other than a stage error. That error
        // has then been shown and the file box cleared.
        private bool PrereadXML()
        {

            
            // Starts the background parse and shows a modal progress window until the polling loop
            // ends. The Next button is disabled first and is not enabled again by this method.
            wizardControl1.NextButton.Enabled = false;

            // `hotovo` must be cleared before the worker starts, or the polling loop would end at
            // once and the window would close early.
            hotovo = false;
            // The error flags are cleared before the worker starts, so an error from an earlier
            // file does not stop the progress loop at once.
            bylaChybaEtapaSD = false;
            chybaPrereadXML = null;


            hlaska_progresu = StringResource.GetString("strAnalizuji");

            // The UI thread's context is passed to the worker as its argument, because
            // `CallContext` data does not follow work onto another thread.
            object data = CallContext.GetData("ASPE");
            backgroundWorker2.RunWorkerAsync(data);

            ProgressWindow pw = new ProgressWindow();
            pw.InfiniteMode = true;
            ThreadPool.QueueUserWorkItem(new WaitCallback(DoSomeWork_Preread), pw);
            // `ShowDialog` returns after `DoSomeWork_Preread` ends the window. That happens on
            // `hotovo`, a stage error or a user abort.
            pw.ShowDialog(this);
            // A stage error counts as success here, since it sets only `bylaChybaEtapaSD` and
            // `vypisSDChyba`, and neither is read in this method.
            if (chybaPrereadXML == null)
                return true;
            AspeClient.SdileneCtrls.Forms.MsgBoxError frmPrereadError = new AspeClient.SdileneCtrls.Forms.MsgBoxError(StringResource.GetString("strASPE"), StringResource.GetString("strSouborNeniValidni"), chybaPrereadXML.Message, false);
            frmPrereadError.ShowDialog(this);
            ucAutoLookSoubor.likeTextBox.Text = "";
            return false;
        }

        private void ts_OnOperacePreReadHotova(object status)
        {
        }

        /// <summary>
        /// Polls every 350 ms until the user aborts, the parse finishes or a stage error is
        /// flagged, then always ends the progress window. An abort only stops this loop;
        /// `backgroundWorker2` keeps running.
        /// </summary>
        private void DoSomeWork_Preread(object status)
        {
            IProgressCallback pc = status as IProgressCallback;
            try
            {
                pc.Begin();
                // The text is cleared before the loop, and each pass writes `hlaska_progresu`
                // again.
                pc.SetText("");
                while (true)
                {
                    // The exit test comes before the text update, so a parse that finishes quickly
                    // closes the window without another wait.
                    if (pc.IsAborting || hotovo || bylaChybaEtapaSD)
                    {

                        break;
                    }


                    pc.SetText(hlaska_progresu);
                    Thread.Sleep(350);
                }

            }
            catch (ThreadAbortException)
            {
            }
            catch (ThreadInterruptedException)
            {
            }
            catch (Exception)
            {
            }
            finally
            {
                if (pc != null) pc.End();
            }
        }


        #endregion



        #region background worker --> predcitani importu
        /// <summary>
        /// `e.Argument` is the "ASPE" context passed to `RunWorkerAsync` in `PrereadXML`.
        /// </summary>
        private void backgroundWorker2_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            __PrereadXML_vlakno(e.Argument);
        }
        #endregion
    }
}
