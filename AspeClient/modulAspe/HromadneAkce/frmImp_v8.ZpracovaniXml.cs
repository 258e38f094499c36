/*
 * Runs the import stage of the wizard form and shows its result. After the preparatory background
 * step fills the panels from parsed data, ZpracujXML gathers the user's choices into dsVoleb and
 * starts backgroundWorker1, which runs the import. It then shows a modal progress window that a
 * thread-pool loop updates. The shared flag hotovo ties these together: ZpracujXML clears it, and
 * both the DoWork catch block and backgroundWorker1_RunWorkerCompleted set it, which ends the
 * polling loop. The import log travels through the msi stream: DoWork fills it with the
 * decompressed result or with the error text, and the completion handler loads it into
 * richTextBox1 and saves it to a log file.
 */
using Aldemex.Dms.Shared;
using AspeClient;
using AspeClient.modulAspe.ImportRozpoctu.iA8;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls.Progress;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.Tools;
using AspeSdilene;
using AspeSdilene.Enums;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Runtime.Remoting.Messaging;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace AspeClient.modulAspe.HromadneAkce
{
    public partial class frmImp_v8 : AspeBaseForm
    {
        /// <summary>
        /// Runs after the preparatory background step. Setting hotovo first stops the progress loop
        /// even when that step failed. The panels below are shown and filled only when
        /// bylaChybaEtapaSD is false and the parse raised no other error.
        /// </summary>
        private void backgroundWorker2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.hotovo = true;
            if (!bylaChybaEtapaSD && chybaPrereadXML == null)
            {
                ucZamUtvaru1.Init(odkud, KodUzlu);
                this.wizardControl1.NextButton.Enabled = true;


                // Row 0 of r_zakazky and of r_zakazky_var must exist, because these lines prefill
                // the new-contract and new-variant fields from them.
                txtZnackaNoveZak.Text = ucZamUtvaru1.A8ds.Tables["r_zakazky"].Rows[0]["znacka"].ToString().Trim();
                txtNazevNoveZak.Text = ucZamUtvaru1.A8ds.Tables["r_zakazky"].Rows[0]["nazev"].ToString().Trim();
                txtZnackaNoveVar.Text = ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["znacka"].ToString().Trim();
                txtNazevNoveVar.Text = ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["nazev"].ToString().Trim();

                // Equals compares boxed values, so this is true only when the column holds a byte
                // 2; an Int32 2 would compare false.
                if (ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["typ_stav"].Equals((byte)2))
                {
                    chkBoxPonFixCenu.Visible = true;
                }
                else
                {
                    chkBoxPonFixCenu.Visible = false;
                }
                // Price type 3 limits the KV lookup to typ_kv = 0, and any other type limits it to
                // typ_kv = 1. The KL lookup filter is typ_sr = 0 in both branches.
                if (ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["typ_ceny"].Equals((byte)3))
                {
                    ucZamUtvaru1.ucAutoLookUpKV.ExpressionFilter = string.Format("typ_kv = {0}", 0);
                    ucZamUtvaru1.ucAutoLookUpKL.ExpressionFilter = string.Format("typ_sr = {0}", 0);
                }
                else
                {
                    ucZamUtvaru1.ucAutoLookUpKV.ExpressionFilter = string.Format("typ_kv = {0}", 1);
                    ucZamUtvaru1.ucAutoLookUpKL.ExpressionFilter = string.Format("typ_sr = {0}", 0);
                }
                asPanelZakazka.Visible = true;


                // A vybranaVar of -1 clears the selection. When adding to an existing contract
                // with nothing selected, Next stays disabled. This guarantees that
                // PridejTabulkuParametru later reads a valid SelectedIndex.
                cmbVyberZak.SelectedIndex = this.vybranaVar;
                if (vybranaVar == -1 && rbZakPridat.Checked)
                {
                    wizardControl1.NextButton.Enabled = false;
                }
                asPanelImportovat.Visible = true;

                // For example, with pouzeStavbyBezKalkulace true and boolXDC false, the panel
                // stays hidden. It is also hidden whenever boolUNI is set.
                if ((!pouzeStavbyBezKalkulace || boolXDC) && !boolUNI)
                {
                    asPanelBezZatrideni.Visible = true;

                }
                // nahrazeni tells ZpracujXML whether to copy the NezaradeneKVaSR table into
                // dsVoleb.
                if (ucZamUtvaru1.A8ds.Tables.Contains("NezaradeneKVaSR"))
                {
                    nahrazeni = true;

                }
                else
                {
                    nahrazeni = false;
                }
            }
        }
        private void backgroundWorker2_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        private void __ZpracujCeleXML_vlakno(object context)
        {
        }

        private void ZpracujXML()
        {
            // dsVoleb must be complete before RunWorkerAsync, because backgroundWorker1_DoWork
            // passes it to ImportZXML8_v2.
            dsVoleb = ucZamUtvaru1.VratDataSetZamenCiselniku();

            PridejTabulkuZvolenejchObjektu(dsVoleb);
            PridejTabulkuJRBU(dsVoleb);
            PridejTabulkuParametru(dsVoleb);
            if (nahrazeni)
            {
                // The table is copied because a DataTable already owned by A8ds cannot be added to
                // a second DataSet.
                dsVoleb.Tables.Add(ucZamUtvaru1.A8ds.Tables["NezaradeneKVaSR"].Copy());
            }
            if (!chkBoxPonFixCenu.Checked)
            {
                // The property is added only when the checkbox is cleared.
                dsVoleb.ExtendedProperties.Add("RemFixCen", "True");
            }
            // hotovo is reset before the work starts, so the polling loop keeps running until
            // completion sets it again.
            hotovo = false;
            // The call-context value is captured on the UI thread. DoWork sets it again under the
            // same key on the worker thread.
            object contex = CallContext.GetData("ASPE");
            // When a new contract is created and a unit code is known, the import targets that
            // unit as a var node. DoWork reads odkud and KodUzlu.
            if (kodUtvaru != -1 && rbZakZalozit.Checked)
            {
                odkud = TYP_UZLU.var;
                KodUzlu = kodUtvaru;
            }
            backgroundWorker1.RunWorkerAsync(contex);


            // ShowDialog blocks this method until the progress window closes. Meanwhile,
            // DoSomeWork_ZpracujXML updates the window's text from the thread pool.
            ProgressWindow progressWindow1 = new ProgressWindow();
            progressWindow1.InfiniteMode = true;
            ThreadPool.QueueUserWorkItem(
                new WaitCallback(DoSomeWork_ZpracujXML), progressWindow1);
            progressWindow1.ShowDialog(this);



        }

        private void ts_OnOperaceZpracujXMLHotova(object status)
        {
        }

        private void DoSomeWork_ZpracujXML(object status)
        {
            // If status is not an IProgressCallback, callback is null. Begin then throws, the
            // general catch absorbs the exception, and the finally block skips End.
            IProgressCallback callback = status as IProgressCallback;

            try
            {
                callback.Begin();
                callback.SetText("");
                // Every 350 ms the loop copies iA8.PopisCinnost into the window. It exits when the
                // user aborts or when hotovo becomes true.
                while (true)
                {
                    if (callback.IsAborting)
                    {
                        break;
                    }
                    if (hotovo == true)
                    {
                        break;
                    }
                    callback.SetText(iA8.PopisCinnost);
                    Thread.Sleep(350);
                }
                return;
            }
            catch (ThreadAbortException)
            {
                return;
            }
            catch (ThreadInterruptedException)
            {
                return;
            }
            catch (Exception)
            {
                return;

            }
            finally
            {
                // End runs on every exit path, including the exception paths.
                if (callback != null)
                {
                    callback.End();
                }
            }


        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // The call context and culture are restored before the import runs, so the worker
            // thread uses the application's culture.
            CallContext.SetData("ASPE", e.Argument);
            #region nastaveni culture
            string str = AspeClient.Tools.SdileneObjekty.VratAktualniCulture();
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(str);
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(str);

            #endregion
            try
            {
                byte[] xmlproimport;

                #region xml
                ArrayList hlaseni = new ArrayList();
                // ImportZXML8_v2 returns the node code and outputs the compressed XML, k_kvsr and
                // a list of messages.
                iKodPrvkuUzlu = iA8.ImportZXML8_v2(odkud, KodUzlu, zeStavby, dsVoleb, out xmlproimport, out k_kvsr, doplnKalk, out hlaseni);
                // Each message goes on its own line between the header and the details resource
                // string. With two messages, the text is the header, two lines, then the details
                // string.
                if (hlaseni.Count > 0)
                {
                    string message = string.Empty;
                    message = "Import proběhl s chybami, podrobnosti v protokolu importu\n";
                    foreach (object obj in hlaseni)
                    {
                        message = message + obj.ToString().Trim() + "\n";
                    }
                    message = string.Concat(message, StringResource.GetString("strPodrobnostiImportu"));
                    MessageBox.Show(this, message, StringResource.GetString("strASPE"), MessageBoxButtons.OK);
                }
                #endregion

                // The result is decompressed into msi and rewound to position 0 so the completion
                // handler reads it from the start. The byte array reference is then released.
                zipDekomprimuj(xmlproimport, ref msi);
                msi.Seek(0, SeekOrigin.Begin);
                xmlproimport = null;

            }
            catch (Exception err)
            {
                // On failure, msi is replaced by the error text in ASCII, but only while msi is
                // still writable. Either way the completion handler shows whatever msi holds.
                // hotovo is set here as well, ending the progress loop.
                if (msi.CanWrite)
                {
                    msi = new MemoryStream(Encoding.ASCII.GetBytes(err.Message));
                }
                hotovo = true;
            }
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Object aro = e.Result;
            try
            {
                #region zprava
                // An empty msi leaves the box unchanged, yet the box is still saved to the log
                // path. An IOException during load or save is swallowed, so error handling and
                // hotovo still run.
                if (msi.Length > 0)
                {
                    richTextBox1.Clear();
                    richTextBox1.LoadFile(msi, RichTextBoxStreamType.PlainText);
                    richTextBox1.ReadOnly = true;
                }
                string s = AspeSdilene.Tools.VratCestuProUkladaniLogu("importRozpoctuXML");
                richTextBox1.SaveFile(s, RichTextBoxStreamType.PlainText);
                #endregion
            }
            catch (IOException)
            {
            }

            #region ziskani hlaseni a zpracovani chyboveho hlaseni
            // An AspeException is reported only when its ID is ERR_GENERAL; other IDs pass
            // silently. Any other Exception is always reported.
            if (aro != null)
            {
                if (aro is AspeException)
                {
                    AspeException errASPE = (AspeException)aro;
                    if (errASPE.ID == ErrorID.ERR_GENERAL)
                    {
                        AspeClient.Tools.AspeZpracovaniChyby.ZpracujChybu(this, new ThreadExceptionEventArgs(errASPE));
                    }
                }
                else if (aro is Exception)
                {
                    AspeClient.Tools.AspeZpracovaniChyby.ZpracujChybu(this, new ThreadExceptionEventArgs(aro as Exception));
                }
            }
            #endregion
            // Setting hotovo here ends the polling loop, whose finally block calls End on the
            // progress window.
            hotovo = true;
        }





        //Vymeny udaji u zvolenych objektu
        private void PridejTabulkuZvolenejchObjektu(DataSet ds)
        {
            // When the construction is not JRBU, dodatky with k_dodatek_jrbu below 0 are
            // deselected in the form's own dtDodatky before copying. The change therefore remains
            // on the form after the import.
            ds.Tables.Add(dtObjekty.Copy());
            if (!StavbaJRBU)
            {
                foreach (DataRow r in dtDodatky.Rows)
                {
                    if (GlobalObj.VratJakoIntIDBnull(r["k_dodatek_jrbu"]) < 0)
                    {
                        r["vyber"] = false;
                    }
                }
            }
            ds.Tables.Add(dtDodatky.Copy());
        }
        //Vymeny udaji u zvolenych JRBU
        private void PridejTabulkuJRBU(DataSet ds)
        {
            // The JRBU table is added in both cases. For a non-JRBU construction, every row is
            // first deselected in the form's table.
            if (StavbaJRBU)
            {
                ds.Tables.Add(dtJRBU.Copy());
                return;
            }

            foreach (DataRow r in dtJRBU.Rows)
            {
                r["vyber"] = false;
            }
            ds.Tables.Add(dtJRBU.Copy());
        }

        //Tabulka parametru
        //mimo jinych se prida uprava poctu des cislice v polozce R_ZAKAZKY pro OP
        private void PridejTabulkuParametru(DataSet ds)
        {
            // VolbyImportu carries the import options as a single row. The row is added first, and
            // its fields are filled afterwards.
            DataTable dtParametry = new DataTable("VolbyImportu");
            dtParametry.Columns.Add("pridat", typeof(Boolean));

            dtParametry.Columns.Add("znackaZ", typeof(string));
            dtParametry.Columns.Add("nazevZ", typeof(string));
            dtParametry.Columns.Add("znackaV", typeof(string));
            dtParametry.Columns.Add("nazevV", typeof(string));

            dtParametry.Columns.Add("bez_dodatku", typeof(Boolean));
            dtParametry.Columns.Add("vcetne_dodatku", typeof(Boolean));
            dtParametry.Columns.Add("jen_dodatky", typeof(Boolean));
            dtParametry.Columns.Add("k_mena_varianty", typeof(Int32));
            dtParametry.Columns.Add("zaokrouhli", typeof(Boolean));
            dtParametry.Columns.Add("pocet_des_mnoz_pr", typeof(Int32));
            dtParametry.Columns.Add("pocet_des_mnoz_pr_cerp", typeof(Int32));
            dtParametry.Columns.Add("pocet_des_jedn_oc_pr", typeof(Int32));
            dtParametry.Columns.Add("bez_zatrideni", typeof(Boolean));
            dtParametry.Columns.Add("bez_kategDod", typeof(Boolean));
            dtParametry.Columns.Add("bez_kategDod2", typeof(Boolean));

            dtParametry.Columns.Add("bez_skupinDod", typeof(Boolean));
            dtParametry.Columns.Add("JenKategDod", typeof(Boolean));
            dtParametry.Columns.Add("JenSkupinyDod", typeof(Boolean));
            dtParametry.Columns.Add("ImportovatZmenyStavby", typeof(Boolean));

            dtParametry.Columns.Add("ImportovatZapocitatelne", typeof(Boolean));
            dtParametry.Columns.Add("NastavitCEF", typeof(Boolean));
            dtParametry.Columns.Add("ImportovatAktivity", typeof(Boolean));
            


           

            dtParametry.Columns.Add("kalkZBVDoPrimeStavby", typeof(Boolean));
            dtParametry.Columns.Add("primeZBVDoKalkStavby", typeof(Boolean));
            DataRow r = dtParametry.NewRow();
            dtParametry.Rows.Add(r);
            r["pridat"] = rbZakPridat.Checked;
            // When the item-category option is chosen, bez_zatrideni is forced to false, whatever
            // rbBezZatrideni says.
            if (!rBkategPolozek.Checked)
            {
            r["bez_zatrideni"] = rbBezZatrideni.Checked;
            }
            else
            {
                r["bez_zatrideni"] = false;
                
            }
            r["bez_kategDod"] = BezKAtegorieDodatku;
            r["bez_kategDod2"] = BezKAtegorieDodatku2;
            r["JenKategDod"] = rBkategPolozek.Checked;
            r["JenSkupinyDod"] = rbPouzeSkupinyPolozek.Checked;
            r["bez_skupinDod"] = BezSkupinDodatku;
            // This defaults to true and is replaced by the ImportovatZapocitatelne property only
            // when adding to an existing contract.
            r["ImportovatZapocitatelne"] = true;
            r["NastavitCEF"] = NastavitFinancovaniCEF;
            r["ImportovatAktivity"] = this.ImportovatAktivity;





            // For an existing contract, the row is read from a copy of the combo's data source at
            // SelectedIndex. Its kod then filters r_zakazky for the decimal settings. Here znacka1
            // and nazev1 supply the variant name.
            if (rbZakPridat.Checked)
            {

                DataSet dszak = new DataSet();
                dszak.Tables.Add(((System.Data.DataTable)cmbVyberZak.DataSource).Copy());
                DataRow rzak = dszak.Tables[0].Rows[cmbVyberZak.SelectedIndex];
                string[] strPole ={
                          "pocet_des_mnoz_pr"
                          , "pocet_des_mnoz_pr_cerp"
                          , "pocet_des_jedn_oc_pr"
                          };

                System.Data.DataSet pomDs = this.var.VratVlastnostiZTabulky("r_zakazky", strPole, "kod = " + rzak["kod"]);

                r["ImportovatZapocitatelne"] = this.ImportovatZapocitatelne;
                r["znackaZ"] = rzak["znacka"];
                r["nazevZ"] = rzak["nazev"];
                r["znackaV"] = rzak["znacka1"];
                r["nazevV"] = rzak["nazev1"];
           

                // Rounding is requested only when Hlaseni is non-empty. In that case the three
                // decimal counts are copied from the existing contract, so pomDs must contain a
                // row.
                if (Hlaseni != string.Empty)
                {
                    r["zaokrouhli"] = true;
                    r["pocet_des_mnoz_pr"] = Convert.ToInt32(pomDs.Tables[0].Rows[0]["pocet_des_mnoz_pr"]);
                    r["pocet_des_mnoz_pr_cerp"] = Convert.ToInt32(pomDs.Tables[0].Rows[0]["pocet_des_mnoz_pr_cerp"]);
                    r["pocet_des_jedn_oc_pr"] = Convert.ToInt32(pomDs.Tables[0].Rows[0]["pocet_des_jedn_oc_pr"]);

                }
                else
                {
                    r["zaokrouhli"] = false;
                }
               
            }
            else
            {
                // A new contract takes its names from the text boxes prefilled in
                // backgroundWorker2_RunWorkerCompleted, which the user may have edited.
                r["znackaZ"] = txtZnackaNoveZak.Text;
                r["nazevZ"] = txtNazevNoveZak.Text;
                r["znackaV"] = txtZnackaNoveVar.Text;
                r["nazevV"] = txtNazevNoveVar.Text;
                r["zaokrouhli"] = false;
            }

            // The three flags mirror the radio buttons, so at most one of them is expected to be
            // true.
            r["bez_dodatku"] = radioButtonZaklRozp.Checked;
            r["vcetne_dodatku"] = radioButtonZRVcetneDod.Checked;
            r["jen_dodatky"] = radioButtonJenDodatky.Checked;

            r["kalkZBVDoPrimeStavby"] = kalkZBVDoPrimeStavby;
            r["primeZBVDoKalkStavby"] = primeZBVDoKalkStavby;
            r["k_mena_varianty"] = ucZamUtvaru1.k_nova_mena;
            r["ImportovatZmenyStavby"] = this.StavbaSeZmenouStavby;
            ds.Tables.Add(dtParametry);
        }
    }
}
