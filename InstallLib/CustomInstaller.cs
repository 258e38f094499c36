using System;
using System.Diagnostics;
using System.IO;

namespace InstallLib
{
    /// <summary>
    /// Pomocne kroky instalace nad soubory instalacniho adresare (adresar tohoto programu).
    /// </summary>
    public class CustomInstaller
    {
        /// <summary>
        /// Vybali soubor fileName z archivu (7-Zip) adresar\archiv instalace do adresare temp a vrati
        /// jeho plnou cestu. Bez 7z.dll vedle programu nebo pri chybe se nic nevybali, a volajici pak
        /// neuspeje u souboru, ktery neexistuje.
        /// </summary>
        public static string ExtrahujToTMP(string adresar, string archiv, string fileName)
        {
            string tmpPath = Path.GetTempPath();
            string zaklad = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
            string archivPath = zaklad + adresar + archiv;
            try
            {
                string dll7z = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "7z.dll");
                if (File.Exists(dll7z))
                {
                    SevenZip.SevenZipExtractor.SetLibraryPath(dll7z);
                    using (SevenZip.SevenZipExtractor ex = new SevenZip.SevenZipExtractor(archivPath))
                    {
                        ex.ExtractFiles(tmpPath, fileName);
                    }
                }
                else
                {
                    Trace.WriteLine(dll7z + " - doesn't exist");
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message + "\r\n" + ex.StackTrace);
            }
            return Path.Combine(tmpPath, fileName);
        }
    }
}
