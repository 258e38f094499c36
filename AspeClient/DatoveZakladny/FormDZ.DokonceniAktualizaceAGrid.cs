/*
 * Finishes a state-data update, either from the update stream held in msAktual or from the file at
 * stavdataPath. It commits the pairing DataSet, hands the data to the data-base module and turns
 * the first positive response code it returns into a user message. The worker steps write their
 * current stage into hlaska_progressu, which AktualizaceWork polls every 500 ms and passes to a
 * progress dialog until AktualizaceHotova sets th_end or the user aborts. Download helpers fill a
 * MemoryStream in chunks and report progress through Invoke, then unzip the first archive entry
 * and read header counts from its XML. The remaining handlers keep the data-base tree and the grid
 * in step, and Preber hands the chosen items and price level to the attached modulAspeControl.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.IO;
using System.Net;
using System.Runtime.Remoting;
using System.Threading;
using System.Xml;
using System.Text;

using AspeSdilene;
using AspeClient.Tools;
using AspeClient.modulAspe;
using AspeClient.SdileneCtrls;
using ICSharpCode.SharpZipLib.Zip;

namespace AspeClient.DatoveZakladny
{
    public partial class FormDZ : AspeClient.Tools.AspeBaseForm
    {
        /// <summary>
        /// Online completion path: commits pending pairing edits, sends the pairing and then the
        /// buffered update in msAktual to the module, and maps the reply code to a message. Every
        /// exit, including both catch branches, passes through finally, so the module's
        /// synchronized flag is cleared and pending window messages are pumped whatever happened.
        /// </summary>
        private void ProvedAktualizaciDokonci(object context, object status)
        {
            try
            {
                logFile.WriteLine("AktualiazaceDokonci - start");
                // AcceptChanges runs before ParovaniDokonci, so the module receives the pairing
                // rows with their edits already committed rather than flagged as added or
                // modified.
                dsParov.AcceptChanges();

                // hlaska_progressu is read by the AktualizaceWork loop, so assigning it here
                // changes the progress dialog text within about half a second.
                hlaska_progressu = StringResource.GetString("strStaDataProg8");
                logFile.WriteLine("ParovaniDokonci - start");
                SharedObjectsDZ.ModulDatoveZakladny.ParovaniDokonci(dsParov);
                logFile.WriteLine("ParovaniDokonci - start");

                hlaska_progressu = StringResource.GetString("strStaDataProg9");
                logFile.WriteLine("ProvedAktualizaciStavData po parovani - start");
                // GetBuffer hands over msAktual's own byte array, and the new MemoryStream wraps
                // it without copying. The new stream starts at position 0 regardless of where
                // msAktual's position was left.
                DataSet ds = SharedObjectsDZ.ModulDatoveZakladny.ProvedAktualizaciStavData(new MemoryStream(msAktual.GetBuffer()));
                logFile.WriteLine("ProvedAktualizaciStavData po parovani - end");
                // These are the defaults for when no table carries a positive code: n stays -1 and
                // falls to the default case, whose message then shows the "NULL" result and the
                // unknown-error text.
                int n = -1;
                string res = "NULL";
                string txt = "Unknown Error(Neznámá chyba)";

                // Tables are scanned in order, and the first one whose first row has a code above
                // zero supplies the code, result and text. For example, tables holding codes 0 and
                // then 300 give n = 300. A table without a code column or without rows counts as 0
                // and is skipped.
                if (ds != null)
                    foreach (DataTable tb in ds.Tables)
                    {
                        int res_tmp = 0;
                        if (tb.Columns.Contains("code") && tb.Rows.Count > 0)
                        {
                            // The cell must hold a boxed Int32. Any other type, such as a long or
                            // DBNull, makes the cast throw, and the general catch reports the
                            // update as not done.
                            res_tmp = (int)tb.Rows[0]["code"];
                            logFile.WriteLine("Response code - " + res_tmp.ToString());
                        }
                        if (res_tmp > 0)
                        {
                            n = res_tmp;
                            // The result and txt values come from the same first row. A missing
                            // column turns the value into an empty string instead of keeping the
                            // defaults.
                            if (tb.Columns.Contains("result") && tb.Rows.Count > 0)
                                res = tb.Rows[0]["result"].ToString();
                            else
                                res = "";

                            logFile.WriteLine("Response result - " + res);

                            if (tb.Columns.Contains("txt") && tb.Rows.Count > 0)
                                txt = tb.Rows[0]["txt"].ToString();
                            else
                                txt = "";

                            logFile.WriteLine("Response txt - " + txt);

                            break;
                        }
                    }

                // 100 is the success code and the only one that sets stavdataSync. 200, 300 and
                // 500 each show their own warning, and 400 also resets the module's state data
                // after its warning. Any other value, including -1, shows the generic text with
                // the raw result and text appended.
                switch (n)
                {
                    case 100: //pokud v poradku
                        SharedObjectsDZ.ModulDatoveZakladny.SetIsStavdataSynchronized(false);
                        stavdataSync = true;
                        break;
                    case 200:
                        SharedObjectsDZ.ModulDatoveZakladny.SetIsStavdataSynchronized(false);
                        MessageBox.Show(StringResource.GetString("strStavData2"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case 300:
                        SharedObjectsDZ.ModulDatoveZakladny.SetIsStavdataSynchronized(false);
                        MessageBox.Show(StringResource.GetString("strStavData10"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case 400:
                        SharedObjectsDZ.ModulDatoveZakladny.SetIsStavdataSynchronized(false);
                        MessageBox.Show(StringResource.GetString("strStavData11"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        SharedObjectsDZ.ModulDatoveZakladny.ResetStavdata();
                        break;
                    case 500:
                        SharedObjectsDZ.ModulDatoveZakladny.SetIsStavdataSynchronized(false);
                        MessageBox.Show(StringResource.GetString("strStavData15"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    default:
                        SharedObjectsDZ.ModulDatoveZakladny.SetIsStavdataSynchronized(false);
                        MessageBox.Show(StringResource.GetString("strStavData12") + "\n" + res + "\n" + txt, "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                }
                logFile.WriteLine("AktualiazaceDokonci - end");
            }
            catch (WebException webEx)
            {
                // Logging is guarded by a null check here but not in the try block. An exception
                // thrown because logFile is null therefore still reaches the general handler below
                // and is shown to the user.
                if (logFile != null)
                {
                    logFile.WriteLine("ERROR WebException ******************");
                    logFile.WriteLine(webEx.Message.ToString());
                    if (webEx.StackTrace != null)
                        logFile.WriteLine(webEx.StackTrace.ToString());
                }
                SharedObjectsDZ.ModulDatoveZakladny.SetIsStavdataSynchronized(false);
                MessageBox.Show(StringResource.GetString("strStavData14"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                if (logFile != null)
                {
                    logFile.WriteLine("ERROR Exception ******************");
                    logFile.WriteLine(ex.Message.ToString());
                    if (ex.StackTrace != null)
                        logFile.WriteLine(ex.StackTrace.ToString());
                }
                SharedObjectsDZ.ModulDatoveZakladny.SetIsStavdataSynchronized(false);
                MessageBox.Show(StringResource.GetString("strDZNeAktualizovana") + ex.Message.ToString(), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // This also runs after success, so the flag is cleared on every path. DoEvents
                // then lets queued window messages be processed before the method returns.
                SharedObjectsDZ.ModulDatoveZakladny.SetIsStavdataSynchronized(false);
                Application.DoEvents();
            }
        }
        /// <summary>
        /// Offline counterpart of the method above. Instead of the buffered download it loads the
        /// update from the file at stavdataPath into a fresh msAktual and calls the offline variant
        /// of the module update. Reply codes are handled the same way, with an information box
        /// added on success.
        /// </summary>
        private void ProvedAktualizaciDokonciOffline(object context, object status)
        {
            FileStream fs = null;
            try
            {
                int n = -1;
                string res = "NULL";
                string txt = "Unknown Error(Neznámá chyba)";

                dsParov.AcceptChanges();
                hlaska_progressu = StringResource.GetString("strStaDataProg8");
                SharedObjectsDZ.ModulDatoveZakladny.ParovaniDokonci(dsParov);

                hlaska_progressu = StringResource.GetString("strStaDataProg9");

                //Read file from disk
                if (File.Exists(stavdataPath))
                {
                    // The file's bytes are read straight into msAktual's internal buffer, which
                    // SetLength has just sized to at least the file length, so no intermediate
                    // array is needed.
                    fs = File.OpenRead(stavdataPath);
                    msAktual = new MemoryStream();
                    msAktual.SetLength(fs.Length);
                    fs.Read(msAktual.GetBuffer(), (int)0, (int)fs.Length);
                    // The wrapping is the same as in the online path: the new stream shares
                    // msAktual's array and starts at position 0.
                    DataSet ds = SharedObjectsDZ.ModulDatoveZakladny.ProvedAktualizaciStavDataOffline(new MemoryStream(msAktual.GetBuffer()));

                    // The scan is the same as in the online path: the first table whose first row
                    // has a positive code decides n, result and text. Nothing is written to
                    // logFile here.
                    if (ds != null)
                        foreach (DataTable tb in ds.Tables)
                        {
                            int res_tmp = 0;
                            if (tb.Columns.Contains("code") && tb.Rows.Count > 0)
                                res_tmp = (int)tb.Rows[0]["code"];
                            if (res_tmp > 0)
                            {
                                n = res_tmp;
                                if (tb.Columns.Contains("result") && tb.Rows.Count > 0)
                                    res = tb.Rows[0]["result"].ToString();
                                else
                                    res = "";

                                if (tb.Columns.Contains("txt") && tb.Rows.Count > 0)
                                    txt = tb.Rows[0]["txt"].ToString();
                                else
                                    txt = "";
                                break;
                            }
                        }
                }
                else
                {
                    //nemame k dispozici soubor s aktualizaci dat
                    MessageBox.Show(StringResource.GetString("strSouborNeexistuje"), "Aspe",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // The return still passes through finally, which closes whatever stream
                    // msAktual held from earlier and clears the synchronized flag.
                    return;
                }


                // The mapping is the same as online, except that success (100) also shows an
                // information box.
                switch (n)
                {
                    case 100: //pokud v poradku
                        SharedObjectsDZ.ModulDatoveZakladny.SetIsStavdataSynchronized(false);
                        stavdataSync = true;
                        MessageBox.Show(StringResource.GetString("strStavData9"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case 200:
                        SharedObjectsDZ.ModulDatoveZakladny.SetIsStavdataSynchronized(false);
                        MessageBox.Show(StringResource.GetString("strStavData2"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case 300:
                        SharedObjectsDZ.ModulDatoveZakladny.SetIsStavdataSynchronized(false);
                        MessageBox.Show(StringResource.GetString("strStavData10"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case 400:
                        SharedObjectsDZ.ModulDatoveZakladny.SetIsStavdataSynchronized(false);
                        MessageBox.Show(StringResource.GetString("strStavData11"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        SharedObjectsDZ.ModulDatoveZakladny.ResetStavdata();
                        break;
                    case 500:
                        SharedObjectsDZ.ModulDatoveZakladny.SetIsStavdataSynchronized(false);
                        MessageBox.Show(StringResource.GetString("strStavData15"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    default:
                        SharedObjectsDZ.ModulDatoveZakladny.SetIsStavdataSynchronized(false);
                        MessageBox.Show(StringResource.GetString("strStavData12") + "\n" + res + "\n" + txt, "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Unlike the online path there is no separate WebException branch and nothing is
                // logged. Every failure shows the not-updated text followed by the exception
                // message.
                SharedObjectsDZ.ModulDatoveZakladny.SetIsStavdataSynchronized(false);
                MessageBox.Show(StringResource.GetString("strDZNeAktualizovana") + ex.Message.ToString(), "Aspe",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // msAktual is a form field, so after either path of this method the form holds a
                // closed stream in it.
                if (msAktual != null) msAktual.Close();
                if (fs != null) fs.Close();
                SharedObjectsDZ.ModulDatoveZakladny.SetIsStavdataSynchronized(false);
                Application.DoEvents();
            }
        }
        /// <summary>
        /// Builds a one-element XML document as a string. Its Log element carries these attributes:
        /// the JeToSingl flag as 1 or 0, the machine's IP addresses, the current user and worker
        /// names, the company text from the module, and the two lists passed in as ch and del.
        /// </summary>
        private string PripravLog(string ch, string del)
        {
            StringBuilder sb = new StringBuilder();
            // Because the writer targets a StringBuilder, the declaration written by
            // WriteStartDocument names UTF-16 as the encoding.
            XmlWriter xw = XmlWriter.Create(sb);

            xw.WriteStartDocument();
            xw.WriteStartElement("Log");
            xw.WriteAttributeString("Singl", (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.JeToSingl ? "1" : "0"));

            // Each address the local host name resolves to is appended followed by a semicolon.
            // Two addresses give "first;second;" with a trailing separator, and none give an empty
            // attribute.
            IPHostEntry he = Dns.GetHostByName(Dns.GetHostName());
            string ipAddr = "";
            if (he != null)
            {
                foreach (IPAddress ip in he.AddressList)
                    ipAddr += ip.ToString() + ";";
            }
            xw.WriteAttributeString("IP", ipAddr);
            xw.WriteAttributeString("Uzivatel", AspeClient.Tools.SdileneObjekty.ModulASPESpravce.JmenoAktualnihoUzivatele);
            xw.WriteAttributeString("Pracovnik", AspeClient.Tools.SdileneObjekty.ModulASPESpravce.JmenoAktualnihoPracovnika);
            xw.WriteAttributeString("Firma", SharedObjectsDZ.ModulDatoveZakladny.VratFirmuProLog());
            xw.WriteAttributeString("list_changed", ch);
            xw.WriteAttributeString("list_deleted", del);

            xw.WriteEndElement();
            // Flush pushes the buffered output into sb. The end element was written first, so the
            // returned string holds the complete Log element.
            xw.Flush();

            return sb.ToString();
        }
        /// <summary>
        /// Unzips the downloaded archive, then reads only the XML header elements. DELETED and
        /// CHANGED give counts from their count attribute, RESET gives its NEEDED attribute, and
        /// ERR gives its trimmed text. Reading stops at the first CH or DEL element, so the item
        /// lists after it are not walked. The passed-in stream is closed here, so callers must not
        /// reuse it.
        /// </summary>
        private void ZpracujDotaz(MemoryStream strLocal, ref int DeletetedCount, ref int ChangedCount, ref int ResetNeeded, ref string ERR)
        {
            MemoryStream ms = new MemoryStream();
            odzipuj(strLocal, ms);
            strLocal.Close();
            // odzipuj leaves ms positioned after its last written byte, so it is rewound before
            // the reader starts.
            ms.Seek(0, SeekOrigin.Begin);

            XmlTextReader xr = new XmlTextReader(ms);
            // With no resolver, the reader does not fetch any external DTD or entity the document
            // references.
            xr.XmlResolver = null;
            bool konec = false;

            // The konec test comes after Read, so one node past the CH or DEL element is still
            // read before the loop ends.
            while (xr.Read() && !konec)
            {
                XmlNodeType nType = xr.NodeType;

                // If node type is an element
                if (nType == XmlNodeType.Element)
                {
                    // Element names are compared in upper case, so "deleted" or "Deleted" match
                    // too. TryParse writes 0 into the ref value when the attribute is absent or
                    // not a number, so a missing count overwrites whatever the caller passed in.
                    if (xr.Name.ToUpper() == "DELETED") int.TryParse(xr.GetAttribute("count"), out DeletetedCount);
                    if (xr.Name.ToUpper() == "CHANGED") int.TryParse(xr.GetAttribute("count"), out ChangedCount);
                    // GetAttribute matches attribute names case-sensitively, so only an attribute
                    // spelled NEEDED is found; otherwise ResetNeeded becomes 0.
                    if (xr.Name.ToUpper() == "RESET") int.TryParse(xr.GetAttribute("NEEDED"), out ResetNeeded);
                    // ReadString collects the element's text and moves the reader on, so the name
                    // test on the next line looks at the node the reader has moved to.
                    if (xr.Name.ToUpper() == "ERR") ERR = xr.ReadString().Trim();

                    if (xr.Name.ToUpper() == "CH" || xr.Name.ToUpper() == "DEL") konec = true;
                }
            }

        }

        /// <summary>
        /// Downloads the resource at fileName into strLocal in 2048-byte chunks, appending at the
        /// stream's current position. A first request, sent with the default credentials, is used
        /// only to read the content length. The data itself comes from a second read opened through
        /// WebClient. After each chunk, the running length and that size are passed to
        /// UpdateProgress through Invoke.
        /// </summary>
        private void StahujSoubor(string fileName, ref MemoryStream strLocal)
        {
            using (WebClient webClient1 = new WebClient())
            {
                HttpWebRequest httpWReq = (HttpWebRequest)HttpWebRequest.Create(fileName);
                httpWReq.Credentials = CredentialCache.DefaultCredentials;
                HttpWebResponse myHttpWebResponse = (HttpWebResponse)httpWReq.GetResponse();

                // ContentLength is -1 when the server sends no length, and that value flows
                // unchanged into UpdateProgress.
                long fileSize = myHttpWebResponse.ContentLength;
                Stream strResponse = webClient1.OpenRead(fileName);

                int bytesSize = 0;
                byte[] downBuffer = new byte[2048];
                while ((bytesSize = strResponse.Read(downBuffer, 0, downBuffer.Length)) > 0)
                {
                    strLocal.Write(downBuffer, 0, bytesSize);
                    // strLocal.Length is the total so far, not the chunk size, so the percentage
                    // grows with each chunk. It also counts any bytes strLocal held before the
                    // call.
                    Invoke(new UpdateProgessCallback(this.UpdateProgress), new object[] { strLocal.Length, fileSize });
                }
                // Both the data stream and the length-probe response are closed explicitly, and
                // the WebClient is disposed by the using block.
                strResponse.Close();
                strResponse.Dispose();
                myHttpWebResponse.Close();
            }
        }

        /// <summary>
        /// Completion callback for the update. Setting th_end lets the AktualizaceWork loop exit
        /// and close the progress dialog. An AspeException with ID UserNotAuthorized goes to the
        /// shared error handler and clears the synchronized flag, while other AspeException IDs are
        /// ignored. Any other exception gets the same handling, and a non-exception status only
        /// ends the loop.
        /// </summary>
        private void AktualizaceHotova(object status)
        {
            th_end = true;

            if (status is AspeSdilene.AspeException)
            {
                AspeSdilene.AspeException ex = (AspeSdilene.AspeException)status;
                if (ex.ID == ErrorID.UserNotAuthorized)
                {
                    AspeZpracovaniChyby.ZpracujChybu(this, new ThreadExceptionEventArgs(ex));
                    SharedObjectsDZ.ModulDatoveZakladny.SetIsStavdataSynchronized(false);
                    return;
                }
            }
            else if (status is Exception)
            {
                AspeZpracovaniChyby.ZpracujChybu(this, new ThreadExceptionEventArgs((Exception)status));
                SharedObjectsDZ.ModulDatoveZakladny.SetIsStavdataSynchronized(false);
            }
        }
        /// <summary>
        /// Progress-dialog loop: starts the callback, then every 500 ms copies hlaska_progressu
        /// into it. It stops when the user aborts or th_end is set, and finally calls End whenever
        /// the callback exists.
        /// </summary>
        private void AktualizaceWork(object status)
        {
            AspeClient .SdileneCtrls.Progress .IProgressCallback iProgressCallback = status as AspeClient.SdileneCtrls.Progress.IProgressCallback;
            try
            {
                // Begin is called before any null check, so a status that is not an
                // IProgressCallback throws here. The bare catch swallows the exception and the
                // loop never runs.
                iProgressCallback.Begin();
                while (true)
                {
                    if (iProgressCallback != null) iProgressCallback.SetText(hlaska_progressu);
                    if (iProgressCallback.IsAborting) return;
                    if (th_end) return;
                    // With half-second polling, a new stage text or th_end can take up to 500 ms
                    // to take effect.
                    Thread.Sleep(500);
                }
            }
            catch
            {
                return;
            }
            finally
            {
                if (iProgressCallback != null) iProgressCallback.End();
            }
        }

        /// <summary>
        /// Builds the progress text from the running and total byte counts, both shown in thousands
        /// via integer division, plus a whole percent. For example, 512,000 read of 2,048,000 gives
        /// 25 percent and the figures 512 and 2048. A TotalBytes of 0 makes the long division throw
        /// DivideByZeroException, and -1 yields a negative percent.
        /// </summary>
        private void UpdateProgress(long BytesRead, long TotalBytes)
        {
            int Percent = Convert.ToInt32((BytesRead * 100) / TotalBytes);
            hlaska_progressu = string.Format(StringResource.GetString("strStaDataProg10"), BytesRead / 1000, TotalBytes / 1000, Percent);
        }

        /// <summary>
        /// Rewinds the source and copies only the first zip entry's content into ms2 in 2048-byte
        /// chunks; further entries are ignored. It returns true whenever it finishes without
        /// throwing, and leaves ms2 positioned at its end.
        /// </summary>
        private bool odzipuj(Stream ms1, Stream ms2)
        {
            ms1.Seek(0, SeekOrigin.Begin);
            using (ZipInputStream zipInputStream = new ZipInputStream(ms1))
            {
                int size = 2048;
                byte[] data = new byte[2048];

                ZipEntry ze = zipInputStream.GetNextEntry();
                while (true)
                {
                    size = zipInputStream.Read(data, 0, data.Length);
                    if (size > 0)
                        ms2.Write(data, 0, size);
                    else
                        break;
                }
                return true;
            }
        }

        /// <summary>
        /// Keeps pumping window messages while the module reports its import thread alive, so the
        /// form stays responsive. dzTh.Hotovo runs in finally even if the pumping throws.
        /// </summary>
        private void DoSomeWork(object _context, object status)
        {
            try
            {
                while (SharedObjectsDZ.ModulDatoveZakladny.ImportThreadAlive())
                    Application.DoEvents();
            }
            finally { if (dzTh != null) dzTh.Hotovo(); }
        }

        /// <summary>
        /// Returns the kod of the root node above the current tree selection, which identifies the
        /// data base the selection belongs to. It returns -1 when nothing is selected or the root
        /// has no tag. A root tag that is not an stNodAgr yields null from the as cast and then
        /// throws.
        /// </summary>
        public int NajdiAktualniDZ()
        {
            int kodDZ = -1;
            if (treeView1.SelectedNode != null)
            {
                TreeNode treeNode = treeView1.SelectedNode;
                while (treeNode.Parent != null)
                    treeNode = treeNode.Parent;
                if (treeNode.Tag != null)
                    kodDZ = (treeNode.Tag as stNodAgr).kod;
            }
            return kodDZ;
        }

        /// <summary>
        /// Uses the same root climb as NajdiAktualniDZ but returns the root's isStavDataSync flag,
        /// or false without a selection or tag.
        /// </summary>
        public bool isStavdataSyn()
        {
            bool isStavdataAktual = false;
            if (treeView1.SelectedNode != null)
            {
                TreeNode treeNode = treeView1.SelectedNode;
                while (treeNode.Parent != null)
                    treeNode = treeNode.Parent;
                if (treeNode.Tag != null)
                    isStavdataAktual = (treeNode.Tag as stNodAgr).isStavDataSync;
            }
            return isStavdataAktual;
        }

        /// <summary>
        /// Uses the same root climb but returns the root's isURS flag, or false without a selection
        /// or tag.
        /// </summary>
        public bool isURS()
        {
            bool _ISURS = false;
            if (treeView1.SelectedNode != null)
            {
                TreeNode treeNode = treeView1.SelectedNode;
                while (treeNode.Parent != null)
                    treeNode = treeNode.Parent;
                if (treeNode.Tag != null)
                    _ISURS = (treeNode.Tag as stNodAgr).isURS;
            }
            return _ISURS;
        }

        /// <summary>
        /// Unlike the helpers above, this one does not climb the tree. The selected node itself
        /// must be an aggregation node whose kodPredch is not -1, otherwise -1 is returned. The
        /// node's tag is assumed to be an stNodAgr.
        /// </summary>
        private int VratAktualniUzelAgregace()
        {
            int kodDZ = -1;
            if (treeView1.SelectedNode != null)
            {
                TreeNode treeNode = treeView1.SelectedNode;
                if (((treeNode.Tag as stNodAgr).typ == _typUzlu.UzelAgregace) && ((treeNode.Tag as stNodAgr).kodPredch != -1))
                    kodDZ = (treeNode.Tag as stNodAgr).kod;
            }
            return kodDZ;
        }

        /// <summary>
        /// Print caption for the selected aggregation node itself, joining its trimmed popis and
        /// nazev with " - ". If one is empty only the other is used; both empty, or any other node
        /// type, give an empty string. For example, popis "A1" and nazev "Beton" give "A1 - Beton".
        /// </summary>
        private string VratPopisProTiskAktualnihoUzluAgregace()
        {
            string PopisDZ = "";
            string popis = "";
            string nazev = "";
            if (treeView1.SelectedNode != null)
            {
                TreeNode treeNode = treeView1.SelectedNode;
                if ((treeNode.Tag as stNodAgr).typ == _typUzlu.UzelAgregace)
                {
                    popis = (treeNode.Tag as stNodAgr).popis.Trim();
                    nazev = (treeNode.Tag as stNodAgr).nazev.Trim();
                }
            }

            if (popis == "")
                PopisDZ = nazev;
            else if (nazev == "")
                PopisDZ = popis;
            else
                PopisDZ = popis + " - " + nazev;

            return PopisDZ;
        }

        /// <summary>
        /// Applies the same caption rule as above, but to the root node of the selection, that is,
        /// the data base itself.
        /// </summary>
        private string VratPopisAktualniDZProTisk()
        {
            string PopisDZ = "";
            string popis = "";
            string nazev = "";
            if (treeView1.SelectedNode != null)
            {
                TreeNode treeNode = treeView1.SelectedNode;
                while (treeNode.Parent != null)
                    treeNode = treeNode.Parent;

                if (treeNode.Tag != null)
                {
                    popis = (treeNode.Tag as stNodAgr).popis.Trim();
                    nazev = (treeNode.Tag as stNodAgr).nazev.Trim();
                }
            }

            if (popis == "")
                PopisDZ = nazev;
            else if (nazev == "")
                PopisDZ = popis;
            else
                PopisDZ = popis + " - " + nazev;

            return PopisDZ;
        }

        /// <summary>
        /// Keeps the tree in step with the grid row. When the grid shows the data-base list, the
        /// root node whose kod equals the selected row's code is selected and remembered in cmNode.
        /// When the selected tree node is of type Aucelkalkulu, the root node whose kod equals the
        /// event key is selected instead. Afterwards the toolbar refreshes, the grid's selected
        /// code is synced to the key, and ZobrazVybrane redraws.
        /// </summary>
        private void xGrid1_SelectionChanged(object sender, AspeClient.SdileneCtrls.MR.XGrid.SelectEventArgs e)
        {
            //aby se potomak rozbalil pri prevzeti i pokud jsou potomci pouze ke cteni
            if (xGrid1.ConfigNazev.Equals("Ciselnik_dz_datovezakladny"))
            {
                // Each non-matching node met before the match clears the tree selection, and a
                // later match sets it again. If no root matches, the selection ends empty.
                foreach (TreeNode tn in treeView1.Nodes)
                    if ((tn.Tag as stNodAgr).kod == xGrid1.KodVybranehoRadku)
                    {
                        // _treeInit is raised only for the duration of the assignment and lowered
                        // straight after, marking the selection change as made by code.
                        _treeInit = true;
                        treeView1.SelectedNode = tn;
                        cmNode = treeView1.SelectedNode;
                        _treeInit = false;
                        break;
                    }
                    else
                        treeView1.SelectedNode = null;
            }
            else if (treeView1.SelectedNode != null && (int)(treeView1.SelectedNode.Tag as stNodAgr).typ == (int)AspeSdilene.Enums.TYP_UZLU.Aucelkalkulu)
            {
                foreach (TreeNode tn in treeView1.Nodes)
                    if ((tn.Tag as stNodAgr).kod == Convert.ToInt32(e.klic))
                    {
                        _treeInit = true;
                        treeView1.SelectedNode = tn;
                        _treeInit = false;
                        break;
                    }
            }

            NastavTlacitkaToolbaru(false);
            // e.klic is unboxed straight to int here, so the key must be a boxed Int32. The
            // property is written only when it differs.
            if (xGrid1.KodVybranehoRadku != (int)e.klic)
                xGrid1.KodVybranehoRadku = (int)e.klic;
            ZobrazVybrane();
        }

        /// <summary>
        /// A pending double-click, set by the grid or by Preber, closes the form. With a tree
        /// selection the position is stored and the result is OK; otherwise both selection fields
        /// become -1 and the result is Cancel. A plain select only switches to the first tab. The
        /// arguments are unused, which is why Preber can pass null.
        /// </summary>
        private void xGrid1_Select(object sender, AspeClient.SdileneCtrls.MR.XGrid.SelectEventArgs e)
        {
            if (_dblClick)
            {
                _dblClick = false;
                if (treeView1.SelectedNode != null)
                {
                    zapamatujSiPozici();
                    _returnOK = true;
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    _vybranaDZ = -1;
                    _vybranaPolozka = -1;
                    this.DialogResult = DialogResult.Cancel;
                }
            }
            else
            {
                tabControlMain.SelectedTab = tabPage1;
            }
        }
        /// <summary>
        /// Remembers the key in _xGridStaryKlic before forwarding to the selection handler, so the
        /// same tree syncing runs on row or column changes.
        /// </summary>
        private void xGrid1_RowColChanged(object sender, AspeClient.SdileneCtrls.MR.XGrid.SelectEventArgs e)
        {
            _xGridStaryKlic = e.klic;
            xGrid1_SelectionChanged(null, e);
        }

        /// <summary>
        /// Cancels a tree selection change while an open editor refuses to give up its changes. The
        /// checks are skipped entirely while a new branch is being created, or when the first
        /// editor exists and reports no change. Otherwise every present editor in slots 0 to 5 of
        /// upravControls is asked through forceUloz(false), even after one refuses. Any refusal
        /// cancels the selection.
        /// </summary>
        private void treeView1_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            bool draw = false;
            if (NovaVetev || (upravControls[0] != null && ((fDatovaZakladna)upravControls[0]).ZMENENO == false))
                return;
            //Jestliže uživatel neakceptuje uzavření formuláře, je zrušen výběr větve
            if (upravControls[0] != null && !((fDatovaZakladna)upravControls[0])
                        .forceUloz(false))
            {
                draw = true;
            }
            //Jestliže uživatel neakceptuje uzavření formuláře, je zrušen výběr větve
            if (upravControls[1] != null && !((fHmoty)upravControls[1]).forceUloz(false))
            {
                draw = true;
            }
            //Jestliže uživatel neakceptuje uzavření formuláře, je zrušen výběr větve
            if (upravControls[2] != null && !((fMzdy)upravControls[2]).forceUloz(false))
            {
                draw = true;
            }
            //Jestliže uživatel neakceptuje uzavření formuláře, je zrušen výběr větve
            if (upravControls[3] != null && !((fStroje)upravControls[3]).forceUloz(false))
            {
                draw = true;
            }
            //Jestliže uživatel neakceptuje uzavření formuláře, je zrušen výběr větve
            if (upravControls[4] != null && !((fOstatni)upravControls[4]).forceUloz(false))
            {
                draw = true;
            }
            //Jestliže uživatel neakceptuje uzavření formuláře, je zrušen výběr větve
            if (upravControls[5] != null && !((fAgregace)upravControls[5]).forceUloz(false))
            {
                draw = true;
            }
            if (draw)
                e.Cancel = true;
        }

        private void xGrid1_AfterFilter(object sender, System.EventArgs e)
        {
            // Hidden rows are re-marked after the grid filter changes the visible set.
            OznacitSkryte();
        }

        private void xGrid1_AfterSort(object sender, System.EventArgs e)
        {
            // After sorting, the current row is shown again and hidden rows re-marked, since row
            // positions have changed.
            ZobrazVybrane();
            OznacitSkryte();
        }

        /// <summary>
        /// Before an edit of the skryt column, its current value is stored in tempV so the
        /// after-edit handler can tell whether the change was kept. Edits of other columns leave
        /// tempV alone.
        /// </summary>
        private void xGrid1_BeforeColEdit(object sender, AspeClient.SdileneCtrls.MR.XGrid.ColEditEventArgs e)
        {
            if (!xGrid1.grid.Splits[0].DisplayColumns[e.col].DataColumn.DataField.Equals("skryt"))
                return;
            DataRow drow = ((DataTable)xGrid1.grid.DataSource).Rows[e.row];
            tempV = Convert.ToBoolean(drow["skryt"]);
        }

        /// <summary>
        /// After the skryt checkbox changes, the hidden set is saved, the aggregation tops are
        /// reloaded and the table's changes are accepted. If the row still holds the value recorded
        /// before the edit, the change was not kept. The user is then told they lack the read right
        /// for that data base, named by its d_str_dz_znacka. A row that ends up visible has its
        /// root node selected in the tree.
        /// </summary>
        private void xGrid1_AfterColEdit(object sender, AspeClient.SdileneCtrls.MR.XGrid.ColEditEventArgs e)
        {
            if (xGrid1.grid.Splits[0].DisplayColumns[e.col] != null && xGrid1.grid.Splits[0].DisplayColumns[e.col].DataColumn.DataField.Equals("skryt"))
            {
                DataRow drow = ((DataTable)xGrid1.grid.DataSource).Rows[e.row];
                UlozSkryteDatovky();
                nactiVrcholAgregaci();
                ((DataTable)xGrid1.grid.DataSource).AcceptChanges();
                if (tempV == Convert.ToBoolean(drow["skryt"]))
                {
                    MessageBox.Show(StringResource.GetString("strNematePravoCteni") + drow["d_str_dz_znacka"].ToString().Trim(), "Aspe");
                }
                // tempV is reset so that a later comparison starts from false if BeforeColEdit
                // stores nothing.
                tempV = false;
                if (!Convert.ToBoolean(drow["skryt"]))
                {
                    foreach (TreeNode tn in treeView1.Nodes)
                    {
                        if ((tn.Tag as stNodAgr).kod == (int)drow["kod"])
                        {
                            treeView1.SelectedNode = tn;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Colors grid rows. The appearance table row named 'nepouzivat' gives, in its uniJmeno
        /// field, the data column holding the flag. Rows where that flag is true are drawn gray,
        /// others black. Without that appearance row or without data, the style is left untouched.
        /// </summary>
        private void xGrid_FetchRowStyle(object sender, C1.Win.C1TrueDBGrid.FetchRowStyleEventArgs e)
        {

            DataRow[] drP = xGrid1.NastaveniVzhledu.Tables[0].Select("nazev = 'nepouzivat'");

            if (xGrid1.DataSet != null && xGrid1.DataSet.Tables.Count > 0 && drP.Length > 0)
            {

                // e.Row indexes the first table of the grid's DataSet directly. Convert.ToBoolean
                // must succeed on the flag cell, so a DBNull there throws.
                if (xGrid1.DataSet.Tables[0].Rows.Count > 0 &&
                Convert.ToBoolean(xGrid1.DataSet.Tables[0].Rows[e.Row][drP[0]["uniJmeno"].ToString().Trim()]) == true)
                {

                    e.CellStyle.ForeColor = Color.Gray;
                }
                else { e.CellStyle.ForeColor = Color.Black; }
            }
        }


        /// <summary>
        /// Stores the chosen price level code and shows its name, with NC and OC formatted using
        /// thousands grouping and two decimals. For example, 1234.5 becomes "1,234.50" under a
        /// culture that groups with commas. The label is cleared first and exceptions are
        /// swallowed, so a missing row or column leaves it empty. _cenovaUroven keeps whatever was
        /// assigned before the failure.
        /// </summary>
        private void dzPrebirani1_CenUrovenChange(object sender, System.Data.DataRow row, System.ComponentModel.CancelEventArgs e)
        {
            lblCU.Text = "";
            try
            {
                _cenovaUroven = (int)this.dzPrebirani1.SelectedRow["kod"];
                lblCU.Text = string.Format("{0} - NC: {1:###########,0.00}; OC: {2:###########,0.00}", this.dzPrebirani1.SelectedRow["nazev"],
                    this.dzPrebirani1.SelectedRow["NC"], this.dzPrebirani1.SelectedRow["OC"]);
            }
            catch { }

        }

        /// <summary>
        /// The grid context menu is enabled or disabled by _xGridPopup each time it opens.
        /// </summary>
        private void c1mXGrid_Popup(object sender, System.EventArgs e)
        {
            this.c1mXGrid.Enabled = _xGridPopup;
        }


        /// <summary>
        /// A right click inside the data area first moves the grid's current row to the row under
        /// the pointer, so the menu commands act on the clicked row. Clicks on headers or empty
        /// space open nothing.
        /// </summary>
        [Modify("XY", "4.11.2004")]
        private void xGrid1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                if (xGrid1.grid.PointAt(e.X, e.Y) == C1.Win.C1TrueDBGrid.PointAtEnum.AtDataArea)
                {
                    xGrid1.grid.Row = xGrid1.grid.RowContaining(e.Y);
                    c1mXGrid.ShowContextMenu(xGrid1, new System.Drawing.Point(e.X, e.Y));
                }
            }
        }
        /// <summary>
        /// Assigning the target module control enables the take-over button only when a control is
        /// given and the user may read data bases. The setter also makes sure the button has its
        /// icon.
        /// </summary>
        public AspeClient.modulAspe.modulAspeControl _ModulAspeControl
        {
            get { return _modulAspeControl; }
            set
            {
                _modulAspeControl = value;
                c1Prevzit.Enabled = ((value != null) && userCanReadDZ);
                NastavIkonuPrevzit();

            }
        }

        /// <summary>
        /// The icon is loaded from resources only while the button has no image, so repeated calls
        /// keep the first one.
        /// </summary>
        public void NastavIkonuPrevzit()
        {
            if (this.c1Prevzit.Image == null)
                this.c1Prevzit.Image = AspeClient.Tools.Resource.VratIkonu("resource_PS", "icoPrevzit").ToBitmap();
            return;
        }

        public void ZakazDragAndDrop()
        {
            // Raises zakazDrag; nothing in this method clears it again.
            zakazDrag = true;
        }

        /// <summary>
        /// Hands the chosen items to the attached module control. It first runs the double-click
        /// path of xGrid1_Select, which stores the position and closes the form as OK or Cancel. It
        /// then proceeds only with a target control, a positive selected item and a node type other
        /// than Aucelkalkulu.
        /// </summary>
        private void Preber(AspeClient.SdileneCtrls.PS.RuzneDefinice.PrebiraniAkce akce)
        {
            //vypadá to, že se jedná o stejný kód jako u dvojkliku
            _dblClick = true;
            this.xGrid1_Select(null, null);

            if ((_modulAspeControl != null)
                && (vybranaPolozka > 0)
                && (vybranyTypPolozky != AspeSdilene.Enums.TYP_UZLU.Aucelkalkulu))
            {
                bool vybrano = false;
                ArrayList polozky = new ArrayList();
                int CU = 0;

                // A single item is taken for Prebrat when not called from the toolbar, and for
                // PrebratRozpad in every case. The grid's marked rows are then not consulted.
                if ((!_volano_z_toolbaru && (akce == AspeClient.SdileneCtrls.PS.RuzneDefinice.PrebiraniAkce.Prebrat))
                    || (akce == AspeClient.SdileneCtrls.PS.RuzneDefinice.PrebiraniAkce.PrebratRozpad)
                    )
                {
                    vybrano = true;
                }

                if (!vybrano)
                {
                    polozky = xGrid1.vyberVratOznacene();
                }

                // The current item and _cenovaUroven are used when a single item was chosen or
                // nothing is marked; with marked rows, CU stays 0. For example, a toolbar Prebrat
                // with three marked rows sends those three codes and CU 0. With none marked, it
                // sends the one current code and the chosen price level.
                if (vybrano || (polozky.Count == 0))
                {
                    polozky.Add(vybranaPolozka);
                    CU = _cenovaUroven;
                }

                int[] pom = new int[polozky.Count];
                polozky.CopyTo(pom);

                AspeClient.SdileneCtrls.PS.RuzneDefinice.PrebiraniArg pa = new AspeClient.SdileneCtrls.PS.RuzneDefinice.PrebiraniArg(vybranaDZ, pom, vybranyTypPolozky, CU, akce);
                ((System.ComponentModel.CancelEventArgs)pa).Cancel = false;
                _modulAspeControl.PrebiraniZDZ(pa);

                if (((System.ComponentModel.CancelEventArgs)pa).Cancel)
                {
                    if (pa.Chyba.Trim() != "")
                    {
                        MessageBox.Show(pa.Chyba, StringResource.GetString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show(StringResource.GetString("strUndeclareError"), StringResource.GetString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            return;
        }

        /// <summary>
        /// povol is true for Agregace, Hmoty, Mzdy, Ostatni, Stroje and UzelAgregace nodes.
        /// povol_bez_agr is true only for the four that are neither Agregace nor UzelAgregace.
        /// Without a selection both stay false.
        /// </summary>
        private void PovolPopupPordleTypuUzlu(out bool povol, out bool povol_bez_agr)
        {
            povol = false;
            povol_bez_agr = false;
            if (treeView1.SelectedNode != null)
            {
                _typUzlu typ = (treeView1.SelectedNode.Tag as stNodAgr).typ;
                if ((typ == _typUzlu.Agregace) || (typ == _typUzlu.Hmoty) || (typ == _typUzlu.Mzdy)
                     || (typ == _typUzlu.Ostatni) || (typ == _typUzlu.Stroje) || (typ == _typUzlu.UzelAgregace
))
                {
                    if ((typ != _typUzlu.UzelAgregace) && (typ != _typUzlu.Agregace)) povol_bez_agr = true;
                    povol = true;
                }
            }
        }

        /// <summary>
        /// The five take-over commands are enabled only under two conditions. The current user's
        /// role must contain ST_edit for the mode named by the rezim setting. The selected node
        /// must also be one of the types PovolPopupPordleTypuUzlu accepts.
        /// </summary>
        private void c1Prevzit_Popup(object sender, System.EventArgs e)
        {
            bool povol = (AspeClient.Tools.SdileneObjekty.ModulASPESpravce as AspeServer.Interface.ISecurity).RoleAktualnihoUzivateleObsahuje("ST_edit", System.Configuration.ConfigurationSettings.AppSettings["rezim"]);
            bool povol_bez_agr;
            if (povol)
            {
                PovolPopupPordleTypuUzlu(out povol, out povol_bez_agr);
            }

            c1CommandPrevzitPR.Enabled = c1CommandPrevzitRozpad.Enabled = c1CommandPridatRozpad.Enabled =
                c1CommandZalozitPR.Enabled = c1CommandZalozitNavPR.Enabled = povol;

            if (povol)
            {
                ArrayList oznacene = xGrid1.vyberVratOznacene();
                povol = oznacene != null && oznacene.Count > 0;
            }
        }

        private void panel2_DoubleClick(object sender, System.EventArgs e)
        {


        }
    }
}
