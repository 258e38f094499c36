/*
 * Shows the server's license file status and lets an authorized user change it, in one of two
 * modes picked on load from whether the server runs on a hardware license. In file mode, a chosen
 * file is checked, sent to the server and the status list is reloaded. In hardware mode, a
 * BackgroundWorker downloads a package from the license portal into a temp file, and on completion
 * the UI thread sends it to the server. The update button's caption and Tag double as the
 * "download running" state. _refreshLSflag hands the follow-up status reload to the timer.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Net;
using AspeClient.Tools;
using AspeSdilene;
using AspeServer.Interface;
using System.Configuration;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace AspeClient
{
    public partial class frmLicensesFileDialog : AspeBaseForm
    {
        /// <summary>
        /// Set after a downloaded package has been sent to the server. timer1_Elapsed, which fires
        /// every 3000 ms on the UI thread because of its SynchronizingObject, reloads the list once
        /// and then clears the flag.
        /// </summary>
        private bool _refreshLSflag;
        
        public frmLicensesFileDialog()
        {
            InitializeComponent();
            
            lblBytesTransf.Text = "";
            UpdateFormSettings();
        }

        /// <summary>
        /// If the current user's role lacks "SPR_LICENCE" for the mode read from the "rezim" app
        /// setting, the three license-changing controls are disabled. If ModulASPESpravce does not
        /// implement ISecurity, no check is made and they stay enabled.
        /// </summary>
        private void UpdateFormSettings()
        {
            // Defaultní nastavení - povoleno.
            bool povolenoNastaveni = true;

            // Kontrola získání rozhraní ISecurity.
            ISecurity sec = SdileneObjekty.ModulASPESpravce as ISecurity;

            // Pokud bylo rozhraní získáno, provedeme kontrolu oprávnění na jeho základě.
            if (sec != null)
            {
                // Kontrola povolení (na základě přihlášeného uživatele).
                povolenoNastaveni = sec.RoleAktualnihoUzivateleObsahuje("SPR_LICENCE", ConfigurationSettings.AppSettings["rezim"]);
            }

            btnAktualizuj.Enabled = povolenoNastaveni;
            btnVyber.Enabled = povolenoNastaveni;
            link_www.Enabled = povolenoNastaveni;
        }
        
        /// <summary>
        /// A hardware-licensed server gets the online update panel and the update button. Any other
        /// server gets the license file panel with its install and obtain buttons.
        /// </summary>
        private void frmLicensesFileDialog_Load(object sender, EventArgs e)
        {
            NaplnStavLicSouboru();

            if (!SdileneObjekty.AspeServer.AspeServerHWLicence())
            {
                asPanelManAktOnline.Visible = false;
                asPanelNastLicSoub.Visible = true;

                btnAktualizuj.Visible = false;

            }
            else
            {
                asPanelManAktOnline.Visible = true;
                btnAktualizuj.Visible = true;
                asPanelNastLicSoub.Visible = false;
            }
        }


        // Nacte informace o stavu licencnich souboru ze serveru a zobrazi je.
        // Pokud je licence i verze platna, vraci true
        private bool NaplnStavLicSouboru()
        {
            // The list is cleared first, so reloading after an upload or from the timer replaces
            // the rows instead of appending duplicates.
            listView1.Items.Clear();
            AspeSdilene.Struct.INFO_LICSOUBORU ifo = SdileneObjekty.AspeServer.StavLicencnichSouboru();
            // Each key of the name-value collection becomes one row, with the key in the first
            // column and its value in the second.
            foreach (string key in ifo.nc.AllKeys)
            {
                listView1.Items.Add(new ListViewItem(new string[] { key, ifo.nc.Get(key) }));
            }
            return ifo.LicencePlatna && ifo.VerzePlatna;
        }

        private void btnAktualizuj_Click(object sender, EventArgs e)
        {

            // The caption "STOP" is set by PushbtnAktualizuj while a download runs. A click then
            // only requests cancellation, which bw_DoWork notices after the next chunk it writes.
            if (btnAktualizuj.Text == "STOP")
            {
                if (bw.WorkerSupportsCancellation == true)
                {
                    bw.CancelAsync();
                }

                return;
            }
            if (MessageBox.Show(StringResourceSA.LoadString("strAktualizace"),
                "Aspe", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                {
                    // The IsBusy guard prevents a second RunWorkerAsync, which would throw while
                    // the worker is running.
                    if (bw.IsBusy == false)
                    {
                        pbStav.Visible = true;
                        pbStav.Value = 0;
                        // The original caption is stored in Tag before the worker starts, so
                        // PopbtnAktualizuj can restore it in RunWorkerCompleted.
                        PushbtnAktualizuj();
                        bw.RunWorkerAsync();
                    }
                }
            }

        }

        /// <summary>
        /// Reads the whole file into memory. It is sent under the fixed name "licarc.a7z" whatever
        /// the local temp file is called.
        /// </summary>
        private void SendA7zFile(string filename)
        {
            byte[] bytes = null;

            using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                FileInfo finfo = new FileInfo(filename);
                bytes = new byte[finfo.Length];
                fs.Seek(0, System.IO.SeekOrigin.Begin);
                fs.Read(bytes, 0, bytes.Length);
                fs.Close();
            }

            SdileneObjekty.AspeServer.SendA7zFile(bytes, "licarc.a7z");
        }
        


        private bool SendLicFile(string filename)
        {
            // A file that fails the format check shows an error and returns false without
            // contacting the server.
            if (!AspeSdilene.Tools.TestLicencniSoubor(filename))
            {
                MessageBox.Show(StringResourceSA.LoadString("strZlejFormatSuboru"), "Aspe", MessageBoxButtons.OK , MessageBoxIcon.Stop);
                return false;
            }
            // Poslani souboru normalne ...
            if (AppForm._runsingle== false)
            {
                // Outside single-run mode the bytes are sent together with the bare file name,
                // without the directory.
                byte[] bytes = null;

                using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    FileInfo finfo = new FileInfo(filename);
                    bytes = new byte[finfo.Length];
                    fs.Seek(0, System.IO.SeekOrigin.Begin);
                    fs.Read(bytes, 0, bytes.Length);
                    fs.Close();
                }

                SdileneObjekty.AspeServer.SendLicFile(bytes, Path.GetFileName(filename));
            }
            else
            {
                // In single-run mode no bytes are sent, only the path taken from openFileDialog1.
                // A failure is shown, but the list is still reloaded below.
                try
                {
                    SdileneObjekty.AspeServer.SendLicFile(null, openFileDialog1.FileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(StringResourceSA.LoadString("strErrorFileRead") + ex.Message);
                }
            }
            // The result is true only when both the license and the version are valid after the
            // reload. btnVyber_Click uses it to decide whether to announce that a restart is
            // needed.
            return NaplnStavLicSouboru();
        }


        private void btnVyber_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (SendLicFile(openFileDialog1.FileName ) == true)
                {
                    MessageBox.Show(StringResourceSA.LoadString("strProvevZmenAppReset"),
                        "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                } 
            }
        }

        private void link_www_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ZiskatNovou();

        }


        /// <summary>
        /// A hardware-licensed server opens the portal page in the browser, with the hardware key
        /// version as the query parameter. Single-run mode launches rg.exe from the Server folder
        /// next to the client. Otherwise the status rows are shown as tab-separated text for the
        /// user to copy.
        /// </summary>
        void ZiskatNovou()
        {

            if (SdileneObjekty.AspeServer.AspeServerHWLicence())
            {
                SpustExterniAplikaci(string.Format("http://www.licence-portal.example/getLicence.php?licence_id={0}", SdileneObjekty.AspeServer.VratVerziHWKlice()));

            }
            else
            {
                if (AppForm._runsingle == true)
                {
                    // TrimEnd strips trailing backslashes and spaces, so a startup path like
                    // "C:\A\Client\" becomes "C:\A\Client" before "\..\Server\rg.exe" is appended.
                    SpustExterniAplikaci(Application.StartupPath.TrimEnd(new char[] { '\\', ' ' }) + @"\..\Server\rg.exe");
                }
                else
                {
                    // Kod pro ziskani novych licenci ...
                    AspeSdilene.Struct.INFO_LICSOUBORU ifo = SdileneObjekty.AspeServer.StavLicencnichSouboru();
                    StringBuilder sb = new StringBuilder();

                    sb.AppendLine("Pomocí Ctrl-C zkopírujete tento text do schránky a poté jej odešlete na obchod@licence-portal.example");
                    sb.AppendLine("");
                    foreach (string key in ifo.nc.AllKeys)
                    {
                        sb.AppendFormat("{0}\t {1}\n", key, ifo.nc.Get(key));
                    }
                    MessageBox.Show(sb.ToString(), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

        }

        /// <summary>
        /// UseShellExecute lets prikaz be either a URL or an executable path. Only native error 2,
        /// file not found, is reported together with the command; other Win32Exception codes are
        /// caught with no message.
        /// </summary>
        private void SpustExterniAplikaci(string prikaz)
        {
            System.Diagnostics.ProcessStartInfo pInfo;

            pInfo = new System.Diagnostics.ProcessStartInfo(prikaz);
            pInfo.UseShellExecute = true;
            pInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;

            try
            {
                System.Diagnostics.Process.Start(pInfo);
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                if (ex.NativeErrorCode == 2)
                {
                    MessageBox.Show(ex.Message + "\r\n" + prikaz);
                }
            }
        }

        /// <summary>
        /// Accepts the server certificate only when there are no SSL policy errors.
        /// </summary>
        private bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        /// <summary>
        /// Runs on a worker thread, so it touches no controls. Progress goes out through
        /// ReportProgress and the temp path through e.Result, and an exception reaches
        /// RunWorkerCompleted as e.Error.
        /// </summary>
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            string url = "https://www.licence-portal.example/licence/licarc.a7z";
            // A random name in the temp folder. The file is written here and its path is passed to
            // the completion handler.
            string tempFile = Path.GetTempPath() + Path.GetRandomFileName();

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            ServicePointManager.ServerCertificateValidationCallback = (snder, cert, chain, error) => { return error == SslPolicyErrors.None; };

            // This first request is used only to read ContentLength. The download itself is done
            // by the WebClient below.
            HttpWebRequest req = HttpWebRequest.Create(new Uri(url)) as HttpWebRequest;
            req.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(ValidateServerCertificate);

            HttpWebResponse response = req.GetResponse() as HttpWebResponse;

            response.Close();
            long fileSize = response.ContentLength;
            long receivedBytes = 0;

            using (WebClient client = new WebClient())
            {
                using (Stream inStream = client.OpenRead(new Uri(url)))
                {
                    using (Stream fileStream = new FileStream(tempFile, FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                        int bytesRead = 0;
                        // The buffer is sized to the reported length, and that length is also the
                        // total for the percentage. For example, 512000 of 2048000 bytes gives 25
                        // and the label "500/2000 kB".
                        byte[] buffer = new byte[fileSize];

                        while ((bytesRead = inStream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            fileStream.Write(buffer, 0, bytesRead);
                            receivedBytes += bytesRead;

                            // Cancellation is checked after each chunk has been written. On
                            // cancel, e.Result stays unset.
                            if (bw.CancellationPending == true)
                            {
                                e.Cancel = true;
                                break;
                            }
                            double dReceiveBytes = receivedBytes;
                            double dTotalBytes = buffer.Length;
                            int percentage = (int)(((double)dReceiveBytes / (double)dTotalBytes) * 100);
                            bw.ReportProgress(percentage, ReportKbytes(dReceiveBytes,dTotalBytes));
                        }

                        fileStream.Close();
                    }

                    inStream.Close();
                    // Only a download that was not cancelled publishes the temp file path.
                    if (e.Cancel == false)
                    {
                        e.Result = tempFile;
                    }

                }
            }
        }

        private void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread, so the controls can be updated directly.
            pbStav.Value = e.ProgressPercentage;

            lblBytesTransf.Text = e.UserState.ToString();
        }

        /// <summary>
        /// On success with a path, the package is sent to the server and the timer is asked to
        /// reload the list. The success message is shown even if no path came back. In every branch
        /// the progress bar is hidden and the caption restored.
        /// </summary>
        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
 
            lblBytesTransf.Text = "";

            if (e.Cancelled == true)
            {
                MessageBox.Show(StringResourceSA.LoadString("strAktualizaceBylaPrerusena"));
            }
            else if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message + "\r\n" + StringResourceSA.LoadString("strAktualizaceSeNezdarila"));
            }
            else
            {
                if (e.Result is string)
                {
                    string newFile = e.Result as string;
                    SendA7zFile(newFile);
                    _refreshLSflag = true;
                }
                MessageBox.Show(StringResourceSA.LoadString("strBalikLicSouboruAktualizace")
                ,"Aspe", MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
            pbStav.Visible = false;
            PopbtnAktualizuj();
        }


        void PushbtnAktualizuj()
        {
            this.btnAktualizuj.Tag = btnAktualizuj.Text;
            btnAktualizuj.Text = "STOP";

        }

        /// <summary>
        /// Expects PushbtnAktualizuj to have run first. Before that, Tag holds no caption.
        /// </summary>
        void PopbtnAktualizuj()
        {
            btnAktualizuj.Text =  btnAktualizuj.Tag.ToString();
        }



        /// <summary>
        /// Convert.ToInt32 rounds to the nearest whole number, with halves going to the even
        /// neighbour. For example, 1536 bytes is 1.5 kB and prints as 2.
        /// </summary>
        string ReportKbytes(double bytesTransferred, double bytesTotal)
        {
            return string.Format("{0}/{1} kB",
                Convert.ToInt32(bytesTransferred / 1024),
                Convert.ToInt32(bytesTotal / 1024));
        }

        /// <summary>
        /// When the flag is set, this sleeps another 3000 ms on the UI thread, reloads the list and
        /// clears the flag, so one upload causes exactly one reload.
        /// </summary>
        private void timer1_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (_refreshLSflag == true)
            {
                Thread.Sleep(3000);
                NaplnStavLicSouboru();
                _refreshLSflag = false;
            }
        }

        /// <summary>
        /// Handler for buttonZiskatNovouSW. It follows the same path as the link label.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            ZiskatNovou();
        }
    }
}
