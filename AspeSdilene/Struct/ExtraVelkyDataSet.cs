/*
 * Packs a DataSet into zip bytes and back, staging its XML in a temporary file in the user's
 * isolated storage. Packing writes the XML with its schema to the file, zazipuj compresses it into
 * a single ds.xml entry in memory, and the file is then deleted. Unpacking reverses this: odzipuj
 * expands the first entry into a new file, which is rewound and read with ReadSchema.
 */
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Data;
using System.IO;
using System.IO.IsolatedStorage;

namespace AspeSdilene.Struct
{
    public class ExtraVelkyDataSet
    {
        /// <summary>
        /// Isolated store for the user and domain, opened once and used for every temporary file.
        /// </summary>
        private IsolatedStorageFile exportTmpFile;

        public ExtraVelkyDataSet()
        {
            exportTmpFile = IsolatedStorageFile.GetUserStoreForDomain(); 
        }

        public byte[] VratZabalenyDataSet(DataSet ds)
        {
            string souborIzol = GetjmenoDocasSouboru();
            
            using (IsolatedStorageFileStream exportTmpStream = new IsolatedStorageFileStream(souborIzol, FileMode.Create, exportTmpFile))
            {
                // Writing the schema lets ReadSchema rebuild the tables and column types when
                // unpacking.
                ds.WriteXml(exportTmpStream, XmlWriteMode.WriteSchema);

                using (MemoryStream msZip = zazipuj(exportTmpStream))
                {
                    byte[] buff = new byte[msZip.Length];

                    // After Finish the memory stream sits at its end, so it is rewound before
                    // copying.
                    msZip.Seek(0, SeekOrigin.Begin);
                    msZip.Read(buff, 0, buff.Length);

                    exportTmpStream.Close();
                    msZip.Close();

                    exportTmpFile.DeleteFile(souborIzol);

                    return buff;
                }
            }
        }

        public DataSet VratRozbalenyDataset(byte[] buff)
        {
            DataSet ds = null;

            // Null or empty input returns null without touching storage.
            if (buff != null && buff.Length != 0)
            {
                string souborIzol = GetjmenoDocasSouboru();
                ds = new DataSet();
                using (IsolatedStorageFileStream exportTmpStream = new IsolatedStorageFileStream(souborIzol, FileMode.Create, exportTmpFile))
                {
                    MemoryStream msUnzip = new MemoryStream(buff);
                    odzipuj(msUnzip, exportTmpStream);

                    msUnzip.Close();

                    // odzipuj leaves the file position at its end, and reading needs it back at
                    // the start.
                    exportTmpStream.Seek(0, System.IO.SeekOrigin.Begin);
                    ds.ReadXml(exportTmpStream, XmlReadMode.ReadSchema);

                    exportTmpStream.Close();

                    exportTmpFile.DeleteFile(souborIzol);
                }
                
            }
            return ds;
        }

        private string GetjmenoDocasSouboru()
        {
            // The name is the current time to ten-thousandths of a second, with hh as a 12-hour
            // clock hour.
            return "exportR_" + DateTime.Now.ToString("yyyy-MM-dd_hh.mm.ss.ffff") + ".xml";
        }

        private MemoryStream zazipuj(Stream ms1)
        {
            string souborZip = "ds.xml";
            int size = 2048;
            byte[] data = new byte[size];

            ms1.Seek(0, System.IO.SeekOrigin.Begin);

            MemoryStream ms2 = new MemoryStream();
            ZipOutputStream s2 = new ZipOutputStream(ms2);
            ZipEntry elem2 = new ZipEntry(souborZip);

            s2.PutNextEntry(elem2);
            s2.SetLevel(9);

            while (true)
            {
                size = ms1.Read(data, 0, data.Length);
                if (size <= 0)
                    break;
                s2.Write(data, 0, size);
            }
            // Finish writes the zip directory but leaves ms2 open for the caller to read.
            s2.Finish();

            return ms2;
        }

        private bool odzipuj(Stream ms1, Stream ms2)
        {
            ms1.Seek(0, System.IO.SeekOrigin.Begin);
            using (ZipInputStream s1 = new ZipInputStream(ms1))
            {
                int size = 2048;
                byte[] data = new byte[2048];

                // Only this first entry's data is copied; any further entries are ignored.
                ZipEntry elem1 = s1.GetNextEntry();

                while (true)
                {
                    size = s1.Read(data, 0, data.Length);
                    if (size > 0)
                        ms2.Write(data, 0, size);
                    else
                        break;
                }

                return true;
            }
        }
    }
}
