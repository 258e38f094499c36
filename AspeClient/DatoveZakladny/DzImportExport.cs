/*
 * Drives import and export of DZ data through a shared server module object and reports progress
 * and errors to an import or export form. An import reads the chosen file, wraps it in an
 * in-memory zip when its name ends in "xml", and hands it to the module. A timer then polls
 * Procento and DejInfo. SpustNahrazovani later shows the replacement dialog and either finishes or
 * cancels the import, clearing the module's ImportBezi flag. An export asks the module to build
 * the data, and DokonciExport writes the packed bytes to the file name remembered by Export. Most
 * members dereference modulDZ, so Import, ImportODIS or Export must run first.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using System.Linq;
using System.Data.SqlClient;
using System.Data.Common;
using AspeShared;
using System.Web.Services.Protocols;
using System.Text;
using AspeSdilene;
using C1.Win.C1FlexGrid;
using Timer = System.Windows.Forms.Timer;

namespace AspeClient.DatoveZakladny
{
    public class DzImportExport
    {
        #region Proměnné


        /// <summary>
        /// Set by Import, ImportODIS or Export, either from SharedObjectsDZ or from the module
        /// passed to Export. Only BeziThread, AbortThread and NastavImportBezi check it for null.
        /// </summary>
        AspeServer.Interface.ImodulDatoveZakladny
            modulDZ;

        int _kodJazyku;
        DataSet dsJazyk;
        string jmenoSouboru;
        /// <summary>
        /// The constructor fills at most one of these two form fields, depending on the runtime
        /// type of the form it receives. The import paths use _formImport, so they need an
        /// fXMLImport.
        /// </summary>
        fXMLExport _formExport;
        fXMLImport _formImport;
        DataSet dsDZ;
        int kodKV;

        /// <summary>
        /// Holds the "co" value from the first row of the dz table, captured when an import starts
        /// and passed to importNahrada in SpustNahrazovani.
        /// </summary>
        int typ_importu;

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern int GetTickCount();

        #endregion

        #region Konstruktor

        /// <summary>
        /// The form is tested against both form types in turn. A form of any other type leaves both
        /// fields null.
        /// </summary>
        public DzImportExport(int kodJazyku, DataSet _dsJazyk, Form formExport)
        {
            _kodJazyku = kodJazyku;
            dsJazyk = _dsJazyk;

            if (formExport is fXMLExport)
                _formExport = formExport as fXMLExport;

            if (formExport is fXMLImport)
                _formImport = formExport as fXMLImport;

        }

        #endregion

        #region Metody

        public int Procento
        {
            get
            {
                return modulDZ.ImportExportProcento;
            }
        }

        /// <summary>
        /// File names of four characters or fewer skip all work. A second import is refused while
        /// the module's ImportBezi flag is set: the form shows a message and hides. Otherwise the
        /// flag is raised and the timer is enabled before the file is read.
        /// </summary>
        public bool Import(string jmenoSouboru, DataSet dsVoleb,  Timer tim)
        {
            if (jmenoSouboru.Length > 4)
            {
                modulDZ = SharedObjectsDZ.ModulDatoveZakladny;

                typ_importu = (int)dsVoleb.Tables["dz"].Rows[0]["co"];

                if (modulDZ.ImportBezi == true)
                {
                    _formImport.ZobrazMsg(StringResource.GetString("strJinyUziv"),
                        MessageBoxButtons.OK);
                    _formImport.Hide();
                    return false;
                }
                modulDZ.ImportBezi = true;
                tim.Enabled = true;
                MemoryStream msComp;

                using (FileStream fsRead = new FileStream(jmenoSouboru, FileMode.Open,
                    FileAccess.Read))
                {

                    // Only the last three characters are compared, ignoring case. For example,
                    // "data.XML" is zipped first, while "data.zip" or any other extension is
                    // copied byte for byte.
                    if (jmenoSouboru.Substring(jmenoSouboru.Length - 3, 3).ToLower() == "xml")
                    {
                        _formImport.labInfo.Text = StringResource.GetString("strCompressingData");
                        _formImport.labInfo.Refresh();
                        msComp = zazipuj(fsRead);
                    }
                    else
                    {
                        msComp = new MemoryStream();
                        byte[] hexByte = new Byte[fsRead.Length];
                        fsRead.Seek(0, SeekOrigin.Begin);
                        fsRead.Read(hexByte, 0, hexByte.Length);
                        msComp.Write(hexByte, 0, hexByte.Length);
                    }

                    fsRead.Close();
                }


                // The module receives the stream together with the options and language datasets.
                // Progress and results are then read back through the timer and the module's
                // state, not through this method's return value.
                modulDZ.ImportDZ(msComp, dsVoleb, dsJazyk);
                

            }
            return false;
        }

        /// <summary>
        /// Follows the same steps as Import. The parameter is opened directly as a file with
        /// FileStream.
        /// </summary>
        public bool ImportODIS(string jmenoAdresare, DataSet dsVoleb,  Timer tim)
        {
            string jmenoSouboru = jmenoAdresare;
            if (jmenoSouboru.Length > 4)
            {
                modulDZ = SharedObjectsDZ.ModulDatoveZakladny;

                typ_importu = (int)dsVoleb.Tables["dz"].Rows[0]["co"];

                if (modulDZ.ImportBezi == true)
                {
                    _formImport.ZobrazMsg(StringResource.GetString("strJinyUziv"),
                        MessageBoxButtons.OK);
                    _formImport.Hide();
                    return false;
                }
                modulDZ.ImportBezi = true;
                tim.Enabled = true;
                MemoryStream msComp;

                using (FileStream fsRead = new FileStream(jmenoSouboru, FileMode.Open,
                    FileAccess.Read))
                {

                    if (jmenoSouboru.Substring(jmenoSouboru.Length - 3, 3).ToLower() == "xml")
                    {
                        _formImport.labInfo.Text = StringResource.GetString("strCompressingData");
                        _formImport.labInfo.Refresh();
                        msComp = zazipuj(fsRead);
                    }
                    else
                    {
                        msComp = new MemoryStream();
                        byte[] hexByte = new Byte[fsRead.Length];
                        fsRead.Seek(0, SeekOrigin.Begin);
                        fsRead.Read(hexByte, 0, hexByte.Length);
                        msComp.Write(hexByte, 0, hexByte.Length);
                    }

                    fsRead.Close();
                }

                modulDZ.ImportDZ(msComp, dsVoleb, dsJazyk);

            }
            return false;
        }

        /// <summary>
        /// Call this after the module holds both the new and the replaced data sets. Either set
        /// missing, or having fewer than 10 or 11 tables respectively, is reported with the
        /// module's error text and returns false.
        /// </summary>
        public bool SpustNahrazovani(Timer tim)
        {
            DataSet dsDZNov = modulDZ.vratDSDZJedn();
            DataSet dsDZStary = modulDZ.vratDSDZJednNah();
            DataSet dsSpecifikace = modulDZ.vratDSspec();
            bool jeRozvinuty = modulDZ.vratJeRozvinuty();

            if (dsDZNov == null || dsDZNov.Tables.Count < 10 ||
                dsDZStary == null || dsDZStary.Tables.Count < 11)
            {
                AspeClient.Tools.AspeZpracovaniChyby.ZpracujChybu(null,
                    new ThreadExceptionEventArgs(new Exception(TextChyby())));
                return false;
            }

            importNahrada fNah = new importNahrada(dsDZStary, dsDZNov, jeRozvinuty, typ_importu, dsSpecifikace);
            fNah._NastavFlexy();
            fNah.ShowDialog();

            // Any result other than OK clears ImportBezi. forceClose decides which message
            // appears: false gives the user-interrupted text, true gives the other interruption
            // text.
            if (fNah.DialogResult != DialogResult.OK)
            {
                modulDZ.ImportBezi = false;
                if (fNah.forceClose == false)
                {
                    _formImport.ZobrazMsg(StringResource.GetString("strDataImportInterruptedByUser"),
                        MessageBoxButtons.OK);
                }
                else
                {
                    _formImport.ZobrazMsg(StringResource.GetString("strImpPrerus"),
                        MessageBoxButtons.OK);
                }
                return false;
            }

            // The dialog's choices are passed to ImportDokonci, then the busy flag is cleared and
            // the timer is restarted so the form can follow the final stage.
            modulDZ.ImportDokonci(fNah.htDZ, fNah.importKoef, fNah.VolbySpec);
            modulDZ.ImportBezi = false;
            tim.Enabled = true;
            return true;
        }




        /// <summary>
        /// The file name is stored even when the checks below fail. A null or empty name, or a
        /// kodDZ of -1, skips the export. The timer is enabled only when ExportDZ reports success.
        /// </summary>
        public bool Export(string _jmenoSouboru, int kodDZ, object kodCU, AspeServer.Interface.ImodulDatoveZakladny _modulDZ, Timer tim)
        {
            jmenoSouboru = _jmenoSouboru;
            if (_jmenoSouboru != null && _jmenoSouboru != "" && kodDZ != -1)
            {
                if (_modulDZ == null)
                {
                    modulDZ = SharedObjectsDZ.ModulDatoveZakladny;
                }
                else
                {
                    modulDZ = _modulDZ;
                }

                if (modulDZ.ExportDZ(kodDZ, dsJazyk, kodCU))
                {
                    tim.Enabled = true;
                }
            }
            
            return false;
        }

        public bool BeziThread()
        {
            return modulDZ != null && modulDZ.ExportBeziThread();
        }

        public void AbortThread()
        {
            if (modulDZ != null)
                modulDZ.ExportZastavThread();
        }

        /// <summary>
        /// Writes to the name stored by the last Export call. File.Create overwrites an existing
        /// file. Returns false, writing nothing, when the module has no packed data.
        /// </summary>
        public bool DokonciExport()
        {
            

            byte[] zabalenaData = modulDZ.ExportVratZabalenaData();

            if (zabalenaData != null)
            {

                FileStream fs = System.IO.File.Create(jmenoSouboru, zabalenaData.Length);
                fs.Write(zabalenaData, 0, zabalenaData.Length);
                fs.Close();

                return true;
            }

            return false;
        }

        public string DejInfo()
        {
            return modulDZ.ImportExportInfo();
        }

        public string TextChyby()
        {
            return modulDZ.ImportExportTextChyby();
        }

        public bool ImportOTSKP()
        {
            return modulDZ.ImportOTSKP();
        }

        public object KodImportDZ()
        {
            return modulDZ.KodImportDZ;
        }

        public void NastavImportBezi(bool bezi)
        {
            if (modulDZ != null)
                modulDZ.ImportBezi = bezi;
        }

        /// <summary>
        /// The module's log arrives as zip bytes. It is unpacked to the path built by
        /// VratCestuProUkladaniLogu. Any exception is shown in a message box, and the finally block
        /// flushes and closes the output file.
        /// </summary>
        public void ZpracujLog(string fileName)
        {
            FileStream fsWrite = null;
            try
            {
                byte[] xmlData = modulDZ.VratLog();
                fsWrite = new FileStream(AspeSdilene.Tools.VratCestuProUkladaniLogu(fileName), FileMode.Create, FileAccess.Write);

                MemoryStream msR = new MemoryStream(xmlData);
                msR.Seek(0, SeekOrigin.Begin);
                using (ZipInputStream zis = new ZipInputStream(msR))
                {
                    int bytesInEntry = 2048;
                    byte[] hexByte = new byte[2048];

                    // Only the first entry is opened. Read returns zero at the end of that entry,
                    // which ends the loop, so any later entries are not written.
                    zis.GetNextEntry();
                    while (true)
                    {
                        // Copies in chunks of up to 2048 bytes, writing only the count actually
                        // read each time.
                        bytesInEntry = zis.Read(hexByte, 0, hexByte.Length);
                        if (bytesInEntry <= 0)
                            break;

                        fsWrite.Write(hexByte, 0, bytesInEntry);
                    }
                }
            }
            catch (Exception e)
            {
                
                MessageBox.Show(e.Message);
            }
            finally
            {
                if (fsWrite != null)
                {
                    fsWrite.Flush();
                    fsWrite.Close();
                }
            }
        }

        #endregion

        #region Pomocné metody

        /// <summary>
        /// Reads the whole source stream into one array and stores it as a single zip entry named
        /// "xml", at compression level 9, in a new MemoryStream.
        /// </summary>
        private MemoryStream zazipuj(Stream ms1)
        {
            byte[] hexByte = new byte[ms1.Length];
            ms1.Seek(0, SeekOrigin.Begin);
            ms1.Read(hexByte, 0, hexByte.Length);

            MemoryStream ms = new MemoryStream();
            ZipOutputStream zs = new ZipOutputStream(ms);
            ZipEntry zipEntry = new ZipEntry("xml");
            zs.PutNextEntry(zipEntry);
            zs.SetLevel(9);
            zs.Write(hexByte, 0, hexByte.Length);
            // Finish completes the archive without closing the stream. The returned MemoryStream
            // is left positioned at its end.
            zs.Finish();

            return ms;
        }
        #endregion
    }
}
