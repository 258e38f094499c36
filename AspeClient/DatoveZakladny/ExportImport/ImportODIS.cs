/*
 * A two-page wizard that reads tab-separated CSV files from a chosen folder into an in-memory
 * DataSet, shows how their unit names match rows of c_mj, and then sends the packed data to
 * modulDZ.ImportDZzODIS. Moving to the second page runs ImportujToVThreadu with povolFinish false,
 * so the worker thread only loads and checks the files. Finish runs it again with povolFinish
 * true, so the worker imports instead. In both runs the work happens on a separate thread while a
 * modal ProgressWindow is shown, and a thread-pool loop refreshes its text from hlaska_progressu
 * every 500 ms until th_end is set. Problems found while loading go into zprava and nalezenyChyby
 * and are listed after the progress window closes.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Linq;
using System.Windows.Forms;
using AspeClient.Tools;
using System.Threading;
using System.Collections;
using AspeSdilene.Struct;
using AspeServer.Interface;
using System.Collections.Generic;
using AspeClient.SdileneCtrls.PS;
using AspeClient.SdileneCtrls.Progress;
using System.Runtime.Remoting.Messaging;
using C1.Win.C1FlexGrid;

namespace AspeClient.DatoveZakladny.ExportImport
{
    public partial class ImportODIS : AspeBaseForm
    {
        /// <summary>
        /// Server module used for plain SQL queries through SpustPrikaz and for the final import
        /// call.
        /// </summary>
        private ImodulDatoveZakladny modulDZ;
        /// <summary>
        /// Rebuilt by NactiData on every load with five tables: d_hmoty, d_profese, d_stroje,
        /// d_ostatni and polozky_praci. Importuj packs it and sends it to the server.
        /// </summary>
        private DataSet dsData;
        private DataColumn mj;
        private DataColumn mj_new;
        private DataColumn vyber;
        /// <summary>
        /// One row per distinct trimmed unit name in the loaded data, with its matched c_mj code.
        /// It is shown in fgMJ through a DataView and is also passed to ImportDZzODIS.
        /// </summary>
        private DataTable dtMJ;
        /// <summary>
        /// Used as a set of unit names already added to dtMJ, with 0 as a dummy value. Null means
        /// dtMJ must be rebuilt.
        /// </summary>
        private Hashtable htMJ;

        /// <summary>
        /// Message-list dialog. A new instance is created for each run before anything is shown.
        /// </summary>
        private MsgTextBox msg = new MsgTextBox();
        /// <summary>
        /// Report lines written by NactiData on the worker thread and shown by ImportujToVThreadu
        /// on the UI thread once the progress dialog returns.
        /// </summary>
        private List<string> zprava = new List<string>();
        /// <summary>
        /// Written by the worker thread and read by the polling loop in DoSomeWork. Setting it to
        /// true ends that loop.
        /// </summary>
        private bool th_end;
        /// <summary>
        /// Text the polling loop copies into the progress window on every pass, so changing it from
        /// the worker updates the window within about 500 ms.
        /// </summary>
        private string hlaska_progressu;
        /// <summary>
        /// Reset only at the start of the load path in ProvedImport and set by NactiData when any
        /// file has a bad line. While it is true, NaplneniMJ is skipped and the wizard returns to
        /// the first page.
        /// </summary>
        private bool nalezenyChyby;
        /// <summary>
        /// Tells ProvedImport which job to run: true imports, false only loads and checks the
        /// files. SelectionChanged holds it false for the length of one modal load.
        /// </summary>
        private bool povolFinish = true;

        public ImportODIS(ImodulDatoveZakladny imdz)
        {
            modulDZ = imdz;            

            InitializeComponent();

            // Lets the wizard's inner tab control fill the wizard, so the pages use the whole form
            // area.
            wizardControl1.TabControl.Dock = DockStyle.Fill;

            mj = new DataColumn();
            mj_new = new DataColumn();
            vyber = new DataColumn();
            mj.ColumnName = StringResource.GetString("strMJvXLS");
            mj_new.ColumnName = StringResource.GetString("strMJNova");
            vyber.ColumnName = StringResource.GetString("strVyber");

            // IDesignerHost is only available when the form is hosted in the designer. MyInit
            // queries the server, so it runs only at run time.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
                MyInit();
        }

        /// <summary>
        /// Vlastní inicializace formuláře
        /// </summary>
        private void MyInit()
        {
            // překlady WIZARD
            wizardControl1.NextButton.Text = StringResource.GetString("strNext");
            wizardControl1.BackButton.Text = StringResource.GetString("strBack");
            wizardControl1.CancelButton.Text = StringResource.GetString("strCancel");
            wizardControl1.FinishButton.Text = StringResource.GetString("strFinish");

            // Preselects the calculation formula from k_kv_rozvinuty in the first g_param row. If
            // the query returns no rows, or the value is DBNull or null, ucKV stays empty.
            DataSet dtsg_param = modulDZ.SpustPrikaz(" select k_kv_rozvinuty from g_param ");
            if (dtsg_param.Tables[0].Rows.Count > 0)
            {
                object k_kv_rozvinuty = dtsg_param.Tables[0].Rows[0]["k_kv_rozvinuty"];
                if (k_kv_rozvinuty != DBNull.Value && k_kv_rozvinuty != null)
                    ucKV.likeTextBox.KodX = (int)k_kv_rozvinuty;
            }
        }

        /// <summary>
        /// Výběr adresáře se soubory pro import
        /// </summary>
        private void ucAutoLookUpSoubor_OnThreeDotButtonClick(object sender)
        {
            DriveInfo[] drives = DriveInfo.GetDrives();
            ArrayList alDiskdrives = new ArrayList();

            foreach (DriveInfo d in drives)
            {
                if (d.DriveType == DriveType.Fixed)
                {
                    alDiskdrives.Add(d.ToString());
                }
            }

            // The last folder used is kept in the configuration under frmODISFolderPath. It
            // becomes the dialog's start folder only when it is a string naming an existing
            // directory.
            object src = Konfigurace.VratKonfiguraci("frmODISFolderPath");

            if ((src is string) && Directory.Exists(src.ToString()))
            {
                this.folderBrowserDialog1.SelectedPath = src.ToString();
            }

            if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                // NactiData reads folderBrowserDialog1.SelectedPath, not this text box, so the
                // dialog must keep the chosen path. The path is also saved as the next start
                // folder.
                this.ucAutoLookUpSoubor.likeTextBox.Text = this.folderBrowserDialog1.SelectedPath;
                Konfigurace.ZapisKonfiguraci("frmODISFolderPath", this.folderBrowserDialog1.SelectedPath ,false);
            }

            // Next may become available now that the folder text is filled in.
            Enabluj();        
        }

        /// <summary>
        /// Runs whenever the mark, the folder or the formula changes. On the first page, Next is
        /// enabled only when all three are set, and Finish is always disabled there.
        /// </summary>
        private void Enabluj()
        {
            if (wizardControl1.SelectedIndex == 0)
            {
                // The null and DBNull tests come before the int cast, and && stops at the first
                // false test, so an empty KodX never reaches the cast. For example, KodX = 0 fails
                // the > 0 test and leaves Next disabled.
                wizardControl1.NextButton.Enabled = (this.txtZnacka.Text != "") && (this.ucAutoLookUpSoubor.likeTextBox.Text != "") && ((ucKV.likeTextBox.KodX != DBNull.Value) && (ucKV.likeTextBox.KodX != null))&& ((int)ucKV.likeTextBox.KodX > 0);
            
                wizardControl1.FinishButton.Enabled = false;
            }
        }

        private void wizardControl1_CancelClick(object sender, EventArgs e)
        {
            this.Close();
        }

        private void wizardControl1_FinishClick(object sender, EventArgs e)
        {
            ImportujToVThreadu();
        }

        /// <summary>
        /// Only the "new CS" choice is checked. It is checked by default, and the other two choices
        /// are disabled in the layout. The check is that the folder typed in the text box exists.
        /// </summary>
        private bool IsValid()
        {
            if (this.rdbNova.Checked)
            {                
                if (!Directory.Exists(this.ucAutoLookUpSoubor.likeTextBox.Text))
                {
                    MessageBox.Show("Adresář '" + this.ucAutoLookUpSoubor.likeTextBox.Text + StringResource.GetString("strDoesntExist"), StringResource.GetString("strDataBases"));
                    return false;
                }
            }           
            return true;
        }

        private void ucKV_OnKodXChanged(object zdroj)
        {
            Enabluj();
        }

        /// <summary>
        /// Index 1 means the user has just moved to the page that compares unit names.
        /// </summary>
        private void wizardControl1_SelectionChanged(object sender, EventArgs e)
        {
            if (wizardControl1.SelectedIndex == 1)
            {
                if (!IsValid())
                {
                    // Goes back to the first page before any file is read, so no load starts for a
                    // folder that does not exist.
                    wizardControl1.SelectedIndex = 0;
                    wizardControl1.FinishButton.Enabled = false;
                    return;
                }

                // ImportujToVThreadu blocks until the modal progress window closes. povolFinish
                // therefore stays false for the whole load and is set back to true only
                // afterwards.
                this.povolFinish = false;
                ImportujToVThreadu();
                this.povolFinish = true;
            }            
        }

        /// <summary>
        /// Shared by loading and importing. Starts the worker thread, then blocks on a modal
        /// progress window until the polling loop ends.
        /// </summary>
        private void ImportujToVThreadu()
        {
            this.msg = new MsgTextBox();

            // Call-context data belongs to the current thread. The value is captured here and
            // handed to ObecnyThread, and ProvedImport sets it again on the worker thread.
            object _threadContext = CallContext.GetData("ASPE");
            th_end = false;
            ObecnyThread _thread = new ObecnyThread(_threadContext);
            _thread.OnOperaceProved += new ObecnyThread.OperaceProvedCallBack(ProvedImport);
            _thread.OnOperaceHotova += new ObecnyThread.OperaceHotovaCallBack(OperaceHotova);
            Thread _threadLocal = new Thread(new ThreadStart(_thread.Starter));
            _threadLocal.Start();

            ProgressWindow pw = new ProgressWindow();
            hlaska_progressu = StringResource.GetString("strPreparationDateToImport");
            pw.InfiniteMode = true;
            // The polling loop runs on a thread-pool thread, separate from the worker, and ends
            // the progress callback once th_end is set or the user aborts.
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(DoSomeWork), pw);
            pw.ShowDialog(this);

            // Shown only after the progress dialog returns, so the error list appears on the UI
            // thread after the load has finished.
            if (nalezenyChyby)
            {
                this.msg.ShowDialog("Výpis chyb", this.zprava.ToArray());
            }
        }

        /// <summary>
        /// Runs on the worker thread and chooses between importing and loading through povolFinish.
        /// </summary>
        private void ProvedImport(object context, object status)
        {
            th_end = false;
            CallContext.SetData("ASPE", context);

            if (povolFinish)
            {
                Importuj();
            }
            else
            {
                nalezenyChyby = false;

                // Grid changes are marshalled to the UI thread with Invoke. The grid stays hidden
                // while its data source is being replaced.
                this.Invoke((MethodInvoker)delegate { this.fgMJ.Visible = false; });

                NactiData();

                this.Invoke((MethodInvoker)delegate
                {
                    this.fgMJ.Visible = true;

                    // When any file had bad lines, the wizard goes back to the first page, and the
                    // error list is shown after the progress window closes.
                    if (nalezenyChyby)
                    {
                        wizardControl1.SelectedIndex = 0;
                        wizardControl1.FinishButton.Enabled = false;
                    }
                });
            }            
        }

        /// <summary>
        /// Builds empty target tables, then reads each known file that exists in the selected
        /// folder. A missing file is skipped without any message. Files are decoded with code page
        /// 1250, and the first line of each file is skipped as a header.
        /// </summary>
        private void NactiData()
        {
            bool nalezenaChyba = false;
            this.zprava.Clear();            

            this.dsData = new DataSet();
            this.htMJ = null;

            DataTable dttMaterialy = new DataTable();
            dttMaterialy.TableName = "d_hmoty";
            dttMaterialy.Columns.Add("znacka", typeof(string));
            dttMaterialy.Columns.Add("nazev", typeof(string));
            dttMaterialy.Columns.Add("mj", typeof(string));
            dttMaterialy.Columns.Add("pc", typeof(decimal));
            dttMaterialy.Columns.Add("jc", typeof(decimal));
            dttMaterialy.Columns.Add("specifikace", typeof(string));
            dttMaterialy.Columns.Add("jhm1", typeof(decimal));

            this.dsData.Tables.Add(dttMaterialy);

            DataTable dttProfese = new DataTable();
            dttProfese.TableName = "d_profese";
            dttProfese.Columns.Add("znacka", typeof(string));
            dttProfese.Columns.Add("nazev", typeof(string));
            dttProfese.Columns.Add("mj", typeof(string));
            dttProfese.Columns.Add("pc", typeof(decimal));
            dttProfese.Columns.Add("jc", typeof(decimal));

            this.dsData.Tables.Add(dttProfese);

            DataTable dttStroje = new DataTable();
            dttStroje.TableName = "d_stroje";
            dttStroje.Columns.Add("znacka", typeof(string));
            dttStroje.Columns.Add("nazev", typeof(string));
            dttStroje.Columns.Add("mj", typeof(string));
            dttStroje.Columns.Add("pc", typeof(decimal));
            dttStroje.Columns.Add("jc", typeof(decimal));

            this.dsData.Tables.Add(dttStroje);

            DataTable dttOstatni = new DataTable();
            dttOstatni.TableName = "d_ostatni";
            dttOstatni.Columns.Add("znacka", typeof(string));
            dttOstatni.Columns.Add("nazev", typeof(string));
            dttOstatni.Columns.Add("mj", typeof(string));
            dttOstatni.Columns.Add("pc", typeof(decimal));
            dttOstatni.Columns.Add("jc", typeof(decimal));

            this.dsData.Tables.Add(dttOstatni);

            DataTable dttPolozkyPraci = new DataTable();
            dttPolozkyPraci.TableName = "polozky_praci";
            dttPolozkyPraci.Columns.Add("typ", typeof(string));
            dttPolozkyPraci.Columns.Add("cenik", typeof(string));
            dttPolozkyPraci.Columns.Add("nazev_c", typeof(string));
            dttPolozkyPraci.Columns.Add("cenik_cast", typeof(string));
            dttPolozkyPraci.Columns.Add("nazev_cc", typeof(string));
            dttPolozkyPraci.Columns.Add("znacka", typeof(string));
            dttPolozkyPraci.Columns.Add("nazev", typeof(string));
            dttPolozkyPraci.Columns.Add("popis", typeof(string));
            dttPolozkyPraci.Columns.Add("mj", typeof(string));
            dttPolozkyPraci.Columns.Add("jhm1", typeof(decimal));
            dttPolozkyPraci.Columns.Add("jhm2", typeof(decimal));
            dttPolozkyPraci.Columns.Add("jnc", typeof(decimal));
            dttPolozkyPraci.Columns.Add("joc", typeof(decimal));
            dttPolozkyPraci.Columns.Add("mnozstvi", typeof(decimal));            

            this.dsData.Tables.Add(dttPolozkyPraci);

            if (File.Exists(this.folderBrowserDialog1.SelectedPath + @"\Materialy.csv"))
            {
                nalezenaChyba = false;
                zprava.Add("Složka " +this.folderBrowserDialog1.SelectedPath + " - soubor Materialy.csv:");
                using (StreamReader sr = new StreamReader(this.folderBrowserDialog1.SelectedPath + @"\Materialy.csv", System.Text.Encoding.GetEncoding(1250)))
                {
                    int radek = 0;
                    while (!sr.EndOfStream)
                    {
                        if (radek == 0)
                        {
                            sr.ReadLine();                         
                            radek++;
                        }
                        else
                        {
                            string strRead = sr.ReadLine();
                            string[] items = CustomSplit(strRead, '\t');

                            
                            // A materials line must have exactly 8 tab-separated fields. Field 5
                            // is not imported. Any other count is reported with its 1-based file
                            // line number and the line is left out. An empty pc or jc is reported
                            // the same way.
                            if (items.Count() != 8 || items[3].Trim() == "" || items[4].Trim() == "")
                            {
                                this.zprava.Add("Chyba na řádku: " + (radek + 1));
                                this.zprava.Add(String.Join("\t", items));
                                nalezenaChyba = true;
                            }
                            else
                            {
                                DataRow newMj = this.dsData.Tables["d_hmoty"].NewRow();
                                newMj["znacka"] = items[0];
                                newMj["nazev"] = items[1];
                                newMj["mj"] = items[2];
                                // The string is assigned to a decimal column, so DataTable
                                // converts it. A non-numeric value, or an empty jhm1, throws here and does
                                // not become a reported line error.
                                newMj["pc"] = items[3];
                                newMj["jc"] = items[4];
                                newMj["specifikace"] = items[6];
                                newMj["jhm1"] = items[7];

                                this.dsData.Tables["d_hmoty"].Rows.Add(newMj);
                            }
                            radek++;
                        }
                    }
                }

                // Adds a blank separator after the listed errors, or a success note when every
                // line of this file was usable.
                if (nalezenaChyba)
                {
                    nalezenyChyby = true;
                    zprava.Add(" ");
                }
                else
                    zprava.Add("Soubor je v pořádku.\n");
            }

            if (File.Exists(this.folderBrowserDialog1.SelectedPath + @"\Profese.csv"))
            {
                nalezenaChyba = false;
                zprava.Add("Složka " +this.folderBrowserDialog1.SelectedPath + " - soubor Profese.csv:");
                using (StreamReader sr = new StreamReader(this.folderBrowserDialog1.SelectedPath + @"\Profese.csv", System.Text.Encoding.GetEncoding(1250)))
                {
                    int radek = 0;
                    while (!sr.EndOfStream)
                    {
                        if (radek == 0)
                        {
                            sr.ReadLine();
                            radek++;
                        }
                        else
                        {
                            // String.Split keeps empty fields the same way CustomSplit does, so
                            // the count of 8 means the same here. Only the first four fields are
                            // stored.
                            string[] items = sr.ReadLine().Split('\t');

                            if (items.Count() != 8)
                            {
                                this.zprava.Add("Chyba na řádku: " + (radek + 1));
                                this.zprava.Add(String.Join("\t", items));
                                nalezenaChyba = true;
                            }
                            else
                            {
                                DataRow newMj = this.dsData.Tables["d_profese"].NewRow();
                                newMj["znacka"] = items[0];
                                newMj["nazev"] = items[1];
                                newMj["mj"] = items[2];
                                newMj["pc"] = items[3];
                                // Both pc and jc take field 3. A non-numeric value throws during
                                // the decimal conversion instead of being reported as a line
                                // error.
                                newMj["jc"] = items[3];

                                this.dsData.Tables["d_profese"].Rows.Add(newMj);
                            }
                            radek++;
                        }
                    }
                }
                if (nalezenaChyba)
                {
                    nalezenyChyby = true;
                    zprava.Add(" ");
                }
                else
                    zprava.Add("Soubor je v pořádku.\n");
            }

            if (File.Exists(this.folderBrowserDialog1.SelectedPath + @"\Stroje.csv"))
            {
                nalezenaChyba = false;
                zprava.Add("Složka " +this.folderBrowserDialog1.SelectedPath + " - soubor Stroje.csv:");
                using (StreamReader sr = new StreamReader(this.folderBrowserDialog1.SelectedPath + @"\Stroje.csv", System.Text.Encoding.GetEncoding(1250)))
                {
                    int radek = 0;
                    while (!sr.EndOfStream)
                    {
                        if (radek == 0)
                        {
                            sr.ReadLine();
                            radek++;
                        }
                        else
                        {
                            string strRead = sr.ReadLine();
                            string[] items = CustomSplit(strRead, '\t');

                            if (items.Count() != 8)
                            {
                                this.zprava.Add("Chyba na řádku: " + (radek + 1));
                                this.zprava.Add(String.Join("\t", items));
                                nalezenaChyba = true;
                            }
                            else
                            {
                                DataRow newMj = this.dsData.Tables["d_stroje"].NewRow();
                                newMj["znacka"] = items[0];
                                newMj["nazev"] = items[1];
                                newMj["mj"] = items[2];
                                newMj["pc"] = items[3];
                                // Same layout as Profese.csv: 8 fields, and field 3 fills both
                                // prices.
                                newMj["jc"] = items[3];

                                this.dsData.Tables["d_stroje"].Rows.Add(newMj);
                            }
                            radek++;
                        }
                    }
                }
                if (nalezenaChyba)
                {
                    nalezenyChyby = true;
                    zprava.Add(" ");
                }
                else
                    zprava.Add("Soubor je v pořádku.\n");
            }

            if (File.Exists(this.folderBrowserDialog1.SelectedPath + @"\OPN.csv"))
            {
                nalezenaChyba = false;
                zprava.Add("Složka " +this.folderBrowserDialog1.SelectedPath + " - soubor OPN.csv:");
                using (StreamReader sr = new StreamReader(this.folderBrowserDialog1.SelectedPath + @"\OPN.csv", System.Text.Encoding.GetEncoding(1250)))
                {
                    int radek = 0;
                    while (!sr.EndOfStream)
                    {
                        if (radek == 0)
                        {
                            sr.ReadLine();
                            radek++;
                        }
                        else
                        {
                            string strRead = sr.ReadLine();
                            string[] items = CustomSplit(strRead, '\t');

                            if (items.Count() != 8)
                            {
                                this.zprava.Add("Chyba na řádku: " + (radek + 1));
                                this.zprava.Add(String.Join("\t", items));
                                nalezenaChyba = true;
                            }
                            else
                            {
                                DataRow newMj = this.dsData.Tables["d_ostatni"].NewRow();
                                newMj["znacka"] = items[0];
                                newMj["nazev"] = items[1];
                                newMj["mj"] = items[2];
                                newMj["pc"] = items[3];
                                // Same 8-field layout again. Rows go into d_ostatni.
                                newMj["jc"] = items[3];
                                this.dsData.Tables["d_ostatni"].Rows.Add(newMj);
                            }
                            radek++;
                        }
                    }
                }

                if(nalezenaChyba)
                {
                    nalezenyChyby = true;
                    zprava.Add(" ");
                }                
                else
                    zprava.Add("Soubor je v pořádku.\n");
            }

            if (File.Exists(this.folderBrowserDialog1.SelectedPath + @"\Polozky prací.csv"))
            {
                nalezenaChyba = false;
                zprava.Add("Složka " +this.folderBrowserDialog1.SelectedPath + " - soubor Polozky prací.csv:");
                using (StreamReader sr = new StreamReader(this.folderBrowserDialog1.SelectedPath + @"\Polozky prací.csv", System.Text.Encoding.GetEncoding(1250)))
                {
                    int radek = 0;
                    while (!sr.EndOfStream)
                    {                        
                        if (radek == 0)
                        {
                            sr.ReadLine();
                            radek++;
                        }
                        else
                        {
                            string strRead = sr.ReadLine();
                            string[] items = CustomSplit(strRead, '\t');

                            
                            // A work-item line must have 25 fields, and field 9 must not be blank
                            // because it fills both jnc and joc.
                            if (items.Count() != 25 || items[9].Trim() == "")
                            {
                                this.zprava.Add("Chyba na řádku: " + (radek + 1));
                                this.zprava.Add(String.Join("\t", items));
                                nalezenaChyba = true;
                            }
                            else
                            {
                                DataRow newMj = this.dsData.Tables["polozky_praci"].NewRow();
                                newMj["typ"] = items[0];
                                // The price-list code and its section come from fields 17 and 18,
                                // and their names from fields 19 and 20.
                                newMj["cenik"] = items[17];
                                newMj["nazev_c"] = items[19];
                                newMj["cenik_cast"] = items[18];
                                newMj["nazev_cc"] = items[20];
                                newMj["znacka"] = items[1];
                                newMj["nazev"] = items[2];
                                newMj["popis"] = items[5];
                                newMj["mj"] = items[6];
                                // A blank jhm1, jhm2 or quantity becomes "0" so the decimal
                                // conversion succeeds.
                                newMj["jhm1"] = (items[7].ToString().Trim() == "") ? "0" : items[7];
                                newMj["jhm2"] = (items[8].ToString().Trim() == "" ) ? "0" :items[8];
                                newMj["jnc"] = items[9];
                                newMj["joc"] = items[9];
                                newMj["mnozstvi"] = (items[4].ToString().Trim() == "") ? "0" : items[4];
                                
                                this.dsData.Tables["polozky_praci"].Rows.Add(newMj);
                            }
                            radek++;
                        }
                    }
                }
                if (nalezenaChyba)
                {
                    nalezenyChyby = true;
                    zprava.Add(" ");
                }
                else
                    zprava.Add("Soubor je v pořádku.\n");
            }

            // The unit table is built only when no file in this load had errors. Invoke is needed
            // because NaplneniMJ binds the grid.
            if(!nalezenyChyby)
                this.Invoke(new MethodInvoker(NaplneniMJ));
        }

        /// <summary>
        /// Splits on every separator and keeps empty fields, so a line with n separators gives n +
        /// 1 fields. Worked examples: "a\t\tb" gives ["a", "", "b"], "a\t" gives ["a", ""], and an
        /// empty line gives [""].
        /// </summary>
        private string[] CustomSplit(string newtext, char splitChar)
        {
            List<string> lsTemp = new List<string>();                       

            StringBuilder sb = new StringBuilder();

            foreach(char c in newtext)
            {
                if(c == splitChar)
                {
                    if (sb.Length > 0)
                    {
                        lsTemp.Add(sb.ToString());                        
                        sb.Clear();
                    }
                    else
                    {
                        lsTemp.Add("");
                        sb.Clear();
                    }

                   continue;
                }

                sb.Append(c);
            }

            if (sb.Length > 0)
                lsTemp.Add(sb.ToString());
            else
                lsTemp.Add("");

            return lsTemp.ToArray();
        }

        /// <summary>
        /// Builds dtMJ from the distinct unit names in all five tables and marks each name as found
        /// in c_mj or to be created. It then binds the grid to a sorted, optionally filtered view
        /// of dtMJ.
        /// </summary>
        private void NaplneniMJ()
        {
            // htMJ is cleared at the start of each load in NactiData, so the unit table is
            // rebuilt from the folder just loaded when the user goes back and reloads.
            if (htMJ == null)
            {
                // Existing units with a positive code, used below to match the unit names read
                // from the files.
                string strSQL = "select kod, znacka, nazev from c_mj where kod > 0 order by znacka";
                DataSet dsta = modulDZ.SpustPrikaz(strSQL);


                htMJ = new Hashtable();

                dtMJ = new DataTable();
                dtMJ.Columns.Add("mj", typeof(string));
                dtMJ.Columns.Add("kod_nova", typeof(int));
                dtMJ.Columns.Add("mj_nova", typeof(string));
                dtMJ.Columns.Add("vytvorit", typeof(bool));
                dtMJ.Columns.Add("existuje", typeof(bool));

                strSQL = "select kod,ltrim(rtrim(znacka)) as znacka,nazev from c_mj";
                modulDZ.SpustPrikaz(strSQL);

                
                string mj;
                
                foreach (DataRow dr in this.dsData.Tables["d_hmoty"].Rows)
                {
                    mj = (dr["mj"] == DBNull.Value) ? "" : dr["mj"].ToString().Trim();
                    // Reading a missing key from a Hashtable returns null, so each trimmed name is
                    // added only once across all five tables. Blank names are skipped.
                    if (mj != "" && htMJ[mj] == null)
                    {
                        htMJ.Add(mj, 0);
                        DataRow drMJ = this.dtMJ.NewRow();
                        drMJ["mj"] = mj;
                        this.dtMJ.Rows.Add(drMJ);
                    }
                }
                foreach (DataRow dr in this.dsData.Tables["d_profese"].Rows)
                {
                    mj = (dr["mj"] == DBNull.Value) ? "" : dr["mj"].ToString().Trim();
                    if (mj != "" && htMJ[mj] == null)
                    {
                        htMJ.Add(mj, 0);
                        DataRow drMJ = this.dtMJ.NewRow();
                        drMJ["mj"] = mj;
                        this.dtMJ.Rows.Add(drMJ);
                    }
                }
                foreach (DataRow dr in this.dsData.Tables["d_stroje"].Rows)
                {
                    mj = (dr["mj"] == DBNull.Value) ? "" : dr["mj"].ToString().Trim();
                    if (mj != "" && htMJ[mj] == null)
                    {
                        htMJ.Add(mj, 0);
                        DataRow drMJ = this.dtMJ.NewRow();
                        drMJ["mj"] = mj;
                        this.dtMJ.Rows.Add(drMJ);
                    }
                }
                foreach (DataRow dr in this.dsData.Tables["d_ostatni"].Rows)
                {
                    mj = (dr["mj"] == DBNull.Value) ? "" : dr["mj"].ToString().Trim();
                    if (mj != "" && htMJ[mj] == null)
                    {
                        htMJ.Add(mj, 0);
                        DataRow drMJ = this.dtMJ.NewRow();
                        drMJ["mj"] = mj;
                        this.dtMJ.Rows.Add(drMJ);
                    }
                }
                foreach (DataRow dr in this.dsData.Tables["polozky_praci"].Rows)
                {
                    mj = (dr["mj"] == DBNull.Value) ? "" : dr["mj"].ToString().Trim();
                    if (mj != "" && htMJ[mj] == null)
                    {
                        htMJ.Add(mj, 0);
                        DataRow drMJ = this.dtMJ.NewRow();
                        drMJ["mj"] = mj;
                        this.dtMJ.Rows.Add(drMJ);
                    }
                }

                for (int i = this.dtMJ.Rows.Count - 1; i >= 0; i--)
                {
                    DataRow dr = this.dtMJ.Rows[i];

                    // Single quotes are doubled for the Select filter syntax. For example, a unit
                    // written m'2 becomes the filter znacka = 'm''2'.
                    string expression = string.Format("znacka = '{0}'", dr["mj"].ToString().Replace("'", "''"));
                    DataRow[] foundRows = dsta.Tables[0].Select(expression);
                    if (foundRows.Length > 0)
                    {
                        // Takes the first matching c_mj row. vytvorit = false means the unit
                        // already exists and needs no new entry.
                        dr["kod_nova"] = foundRows[0]["kod"];
                        dr["mj_nova"] = foundRows[0]["znacka"];
                        dr["vytvorit"] = false;
                        dr["existuje"] = true;
                    }
                    else
                    {
                        // Code -1 with no target name marks a unit that does not exist yet.
                        // vytvorit = true is also what the "missing pairs only" filter selects.
                        dr["kod_nova"] = -1;
                        dr["mj_nova"] = DBNull.Value;
                        dr["vytvorit"] = true;
                        dr["existuje"] = false;                        
                    }
                }

                // Marks all rows as unchanged, so later edits in the grid are the only pending
                // changes.
                this.dtMJ.AcceptChanges();

                // With no unit names the grid is not rebound and keeps its previous data source.
                if (this.dtMJ.Rows.Count == 0)
                {
                    return;                    
                }

                DataView dw = new DataView(this.dtMJ);

                dw.Sort = "mj";

                // Matches the current state of the checkbox. Its handler changes the filter later
                // on this same view.
                if (this.chbPouzeChybDvojice.Checked)
                    dw.RowFilter = "vytvorit = true";
                else
                    dw.RowFilter = string.Empty;


                this.fgMJ.DataSource = dw;

                this.fgMJ.Cols["mj_nova"].Width = 150;
                this.fgMJ.Cols["mj_nova"].DataType = typeof(string);
                // A ComboList of "..." gives the target-unit cells an ellipsis button instead of a
                // drop-down list.
                this.fgMJ.Cols["mj_nova"].ComboList = "...";
                this.fgMJ.Cols["mj_nova"].AllowResizing = false;
                this.fgMJ.Cols["mj_nova"].AllowDragging = false;
                this.fgMJ.Cols["mj_nova"].Caption = StringResource.GetString("strImMJdo");
                this.fgMJ.Cols["mj_nova"].TextAlign = TextAlignEnum.LeftCenter;

                // The code stays in dtMJ for the import but is hidden from the user.
                this.fgMJ.Cols["kod_nova"].Visible = false;

                this.fgMJ.Cols["mj"].Caption = StringResource.GetString("strImMJz");
                this.fgMJ.Cols["mj"].DataType = typeof(string);
                this.fgMJ.Cols["mj"].AllowEditing = false;
                this.fgMJ.Cols["mj"].Width = 80;

                this.fgMJ.Cols["vytvorit"].AllowEditing = false;
                this.fgMJ.Cols["vytvorit"].AllowResizing = false;
                this.fgMJ.Cols["vytvorit"].AllowDragging = false;
                this.fgMJ.Cols["vytvorit"].Caption = StringResource.GetString("strImVyt");

                this.fgMJ.Cols["existuje"].Visible = false;            
            }
        }

        /// <summary>
        /// Runs on the worker thread. Packs dsData, sends it with the mark, name, formula code and
        /// unit table, and collects the messages the server returns.
        /// </summary>
        private void Importuj()
        {
            string chyba = ""; 
            List<string> lsChyby = new List<string>();

            try
            {
                // The mark is read from the text box on the worker thread and shown in the
                // progress text.
                this.hlaska_progressu = string.Format(StringResource.GetString("strWriteToDBODIS"), txtZnacka.Text.Trim());

                byte[] dtsData = null;
                ExtraVelkyDataSet deg = new ExtraVelkyDataSet();

                try
                {
                    // A packing failure is recorded in chyba. The non-empty chyba then skips the
                    // server call.
                    dtsData = deg.VratZabalenyDataSet(this.dsData);

                }
                catch (Exception exe)
                {
                    if (exe.ToString() == "")
                        chyba = StringResource.GetString("strUndeclareError");
                    else
                        chyba = exe.ToString();
                }

                if (chyba == "")
                {
                    // The int cast relies on Enabluj having required a positive KodX before Next
                    // was enabled.
                    foreach (string s in modulDZ.ImportDZzODIS(dtsData, this.txtZnacka.Text, this.txtNazev.Text, (int)this.ucKV.likeTextBox.KodX, dtMJ))
                    {
                        lsChyby.Add(s);
                    }

                    lsChyby.Add("");
                }                
            }
            catch (Exception e)
            {
                if (e.ToString() == "")
                    chyba  = StringResource.GetString("strUndeclareError");
                else
                    chyba = e.ToString();
            }
            finally
            {
                // Stops the progress polling before the result is shown, so the modal progress
                // window can close.
                th_end = true;
                this.Invoke((MethodInvoker)delegate
                {
                    this.Cursor = Cursors.Default;

                    // On success, the server messages are listed and the form closes. On failure,
                    // the error is shown and the form stays open.
                    if (chyba == string.Empty)
                    {
                        wizardControl1.FinishButton.Enabled = false;
                        this.msg = new MsgTextBox();
                        this.msg.ShowDialog("Import ODIS", lsChyby.ToArray());
                        this.Close();
                    }
                    else
                    {
                        MessageBox.Show(this, StringResource.GetString("strErrorImport") + "\n\n" + chyba, "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                });
            }
        }

        /// <summary>
        /// Attached to the thread's OnOperaceHotova event. It ends the progress polling in the same
        /// way Importuj does.
        /// </summary>
        private void OperaceHotova(object status)
        {
            th_end = true;
        }

        /// <summary>
        /// Runs on a thread-pool thread with the ProgressWindow passed as its state. Aborting only
        /// ends this loop and does not stop the worker thread.
        /// </summary>
        private void DoSomeWork(object status)
        {
            IProgressCallback pCallback = status as IProgressCallback;
            try
            {
                pCallback.Begin();

                // Checks every 500 ms for an abort request or for th_end.
                while (true)
                {
                    pCallback.SetText(hlaska_progressu);

                    if (pCallback.IsAborting)
                        break;

                    if (th_end == true)
                        break;

                    System.Threading.Thread.Sleep(500);
                }
            }
            catch
            {
            }
            finally
            {
                if (pCallback != null)
                    pCallback.End();
            }
        }

        /// <summary>
        /// Re-evaluates the Next button whenever the mark changes.
        /// </summary>
        private void txtZnacka_TextChanged(object sender, EventArgs e)
        {
            Enabluj();
        }

        private void chbPouzeChybDvojice_CheckedChanged(object sender, EventArgs e)
        {
            // Before the first successful load, the grid is not yet bound to a DataView, so there
            // is nothing to filter.
            if (!(fgMJ.DataSource is DataView))
                return;

            if (this.chbPouzeChybDvojice.Checked)
                (fgMJ.DataSource as DataView).RowFilter = "vytvorit = true";
            else
                (fgMJ.DataSource as DataView).RowFilter = string.Empty;
        }
    }
}
