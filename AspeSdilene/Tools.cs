/*
 * Static helpers that find and create data folders under the common application data directory.
 * The log folder can be redirected by a per-user registry value. The helpers also append exception
 * reports, show logs in Explorer, check write access and a file signature, trim StringBuilders in
 * place, and test URLs, the Windows version and admin rights. Publish, VratCestuProUkladaniLogu
 * and both Explorer helpers all read CestaProUkladaniLogu, and each read may query the registry
 * and create folders.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data;
using System.Security.Permissions;
using Microsoft.Win32;
using System.Diagnostics;
using System.Security.Principal;
using System.Management;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security;

namespace AspeSdilene
{
    public class Tools
    {
        #region "UAC"
        /// <summary>
        /// Win32 button message base; BCM_SETSHIELD (0x1600 + 12 = 0x160C), sent through
        /// SendMessage to a button handle with a nonzero lParam, shows the UAC shield icon on that
        /// button.
        /// </summary>
        internal const int BCM_FIRST = 0x1600; //Normal button
        internal const int BCM_SETSHIELD = BCM_FIRST + 12;

        [DllImport("user32", CharSet = CharSet.Auto)]
        public static extern uint SendMessage(IntPtr hWnd, UInt32 msg, UInt32 wParam, UInt32 lParam);

        #endregion


        /// <summary>
        /// Starts explorer.exe with the log path as its argument; reading CestaProUkladaniLogu
        /// first creates that folder if it is missing.
        /// </summary>
        public static void OtevriAdresarSLogy()
        { // spustit explorer a otevrit adresar s logy
            string my = CestaProUkladaniLogu;
            Process m_progres = new Process();
            m_progres.StartInfo.FileName = "explorer.exe";
            m_progres.StartInfo.Arguments = CestaProUkladaniLogu;
            m_progres.Start();
        }
        public static void SelectLogFileInExplorer(string file)
        {
            if (string.IsNullOrEmpty(file))
            {
                throw new ArgumentNullException("file");
            }

            // The name is joined to the log folder and made absolute before being turned into a
            // shell item id list; a zero result makes the method return without doing anything.
            var dir = NativeMethods.ILCreateFromPathW(Path.GetFullPath(Path.Combine(CestaProUkladaniLogu, file)));

            if (dir != IntPtr.Zero)
            {
                try
                {
                    // Opens the containing folder with this item selected; a failing HRESULT
                    // becomes a thrown exception, and the finally block frees the id list in both
                    // cases.
                    Marshal.ThrowExceptionForHR(NativeMethods.SHOpenFolderAndSelectItems(dir, 0, IntPtr.Zero, 0));
                }
                finally
                {
                    NativeMethods.ILFree(dir);
                }
            }
        }

        /// <summary>
        /// Kontroluje přítomnost adresářů DRALARA Consulting, aspe10 in C:\ProgramData
        /// </summary>
        public static string AspeCommonApplicationDataDirectory()
        {
            // Builds a fixed subpath under CommonApplicationData and creates it when missing; a
            // creation failure is swallowed and an empty string is returned instead of the path.
            string specpath = String.Concat(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
            @"\IBR Consulting\aspe\aspe10");
            bool pathExists = false;
            if (!Directory.Exists(specpath))
            {
                try
                {
                    Directory.CreateDirectory(specpath);
                    pathExists = true;
                }
                catch
                { }
            }
            else
                pathExists = true;

            string reti = string.Empty;
            if (pathExists) reti = specpath;

            return reti;
        }
        public static void Publish(Exception ex, string jmenoSouboru)
        {
            // Blank lines and separator lines frame each entry, so repeated appends to one file
            // stay readable.
            StringBuilder exceptionText = new StringBuilder();
            exceptionText.AppendLine("");
            exceptionText.AppendLine("---------------------------- Exception Log Entry ----------------- ");
            exceptionText.Append(ex.ToCompleteMessage());
            exceptionText.AppendLine("----------------------------->>::**::<<----------------------------");
            exceptionText.AppendLine("");
            // Append mode adds to an existing file in the log folder or creates the file.
            StreamWriter logWriter = new StreamWriter(Tools.CestaProUkladaniLogu + "\\" + jmenoSouboru, true);
            logWriter.Write(exceptionText.ToString());
            logWriter.Close();
        }
        #region Přístup k souborům


        /// <summary>
        /// Otestuje práva k adresáři na zapisování
        /// </summary>
        public static Boolean DirFileTest(string strDirTXT)
        {
            bool fileOK = false;
            if (strDirTXT.Length > 0)
            {
                // Normalises the trailing separator: "C:\Data\\" and "C:\Data" both become
                // "C:\Data\", and the probe file is "C:\Data\tst.$$$". An empty path skips all
                // this and returns false.
                strDirTXT = strDirTXT.TrimEnd(new char[1] { '\\' }) + "\\";
                try
                {
                    using (var fs = File.CreateText(strDirTXT + "tst.$$$"))
                        fs.Close();
                    // Success is recorded as soon as the file has been created, so a failed delete
                    // still reports the directory as writable; any exception before this point
                    // leaves false.
                    fileOK = true;
                    File.Delete(strDirTXT + "tst.$$$");
                }
                catch (Exception)
                {
                }
            }
            return fileOK;
        }
        #endregion // Přístup k souborům

        /// <summary>
        /// Kontroluje se pouze lt, size zatím netestujeme
        /// </summary>
        public static bool TestLicencniSoubor(string filename)
        {
            bool retvalue = false;
            using (FileStream f1 = new FileStream(filename, FileMode.Open))
            {
                byte[] buf = new byte[5];
                f1.Seek(0, SeekOrigin.Begin);
                // True only when all five leading bytes were read and each matches the fixed
                // signature; a file shorter than five bytes gives false, and a missing file throws
                // from FileMode.Open.
                if (5 == f1.Read(buf, 0, 5))
                {
                    if ((0x74 == buf[0]) &&
                        (0x4D == buf[1]) &&
                        (0x99 == buf[2]) &&
                        (0xB0 == buf[3]) &&
                        (0x76 == buf[4]))
                        retvalue = true;
                }
                f1.Seek(0, SeekOrigin.Begin);
            }
            return retvalue;
        }

        /// <summary>
        /// Vrátí cestu k log souborům ... vyhledá v registrech aplikace ...
        /// default je c:\ProgramData\DRALARA Consulting\aspe\aspe10\logs
        /// </summary>
        public static string CestaProUkladaniLogu
        {
            get
            {
                string cesta = string.Empty;

                #region UAC 10 povinne
                try
                {
                    // Opens the per-user key read-only; a LogDir value found there, after
                    // trimming, replaces the default logs folder.
                    RegistryKey v_key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\DRALARA Consulting, s. r. o.\ASPE", false);
                    if (v_key != null)
                        cesta = v_key.GetValue("LogDir", "").ToString().Trim();
                }
                catch (SecurityException)
                {
                    // do nothing
                }
                #endregion UAC


                // pokud neexistuje v registrech (a bude pravdepodobne vzdy platit)
                // tak se uydnelá default ... ... 
                if (cesta.Length == 0) cesta = LogFolder(AspeCommonApplicationDataDirectory());
                // A non-empty path is created if missing, so callers get an existing directory;
                // when both the registry and the default give nothing, an empty string is
                // returned.
                if (cesta.Length > 0) { if (!Directory.Exists(cesta)) { Directory.CreateDirectory(cesta); } }
                return cesta;
            }
        }

        public static string VratCestuProUkladaniLogu(string nazevLogu)
        {
            // Example: nazevLogu "import" gives "<log folder>\import-yyyyMMdd-HH.mm.ss.log"
            // stamped with the current local time, so file names sort by time and differ from
            // second to second.
            return CestaProUkladaniLogu + @"\" + nazevLogu + "-" + DateTime.Now.ToString("yyyyMMdd-HH.mm.ss") + ".log";
        }

        private static string LogFolder(string specpath)
        {
            // Appends \logs to the base and returns it when it exists or could be created;
            // otherwise it returns an empty string.
            specpath += @"\logs"; bool pathExists = false;
            if (!Directory.Exists(specpath)) { try { Directory.CreateDirectory(specpath); pathExists = true; } catch { } } else pathExists = true;
            if (pathExists) return specpath; return "";
        }

        public static string DBBackupsFolder()
        { return DBBackupsFolder(AspeCommonApplicationDataDirectory()); }

        private static string DBBackupsFolder(string specpath)
        {
            // Same pattern as LogFolder, applied to the DB\Backups subfolder.
            specpath += @"\DB\Backups"; bool pathExists = false;
            if (!Directory.Exists(specpath)) { try { Directory.CreateDirectory(specpath); pathExists = true; } catch { } } else pathExists = true;
            if (pathExists) return specpath;
            return "";
        }

        internal static bool IsVistaOrHigher()
        {
            OperatingSystem OS = Environment.OSVersion;
            // Treats major version 6 or above as Vista or later.
            return (OS.Version.Major >= 6); // 5=XP, 6=Vista / W7
        }

        internal static bool IsAdmin()
        {
            // Tests the current Windows identity for the built-in Administrators role; under UAC
            // an unelevated process normally gets false.
            return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// Private constructor: every member is static, so no instance is ever needed.
        /// </summary>
        Tools()
        { }

        /// <summary>
        /// Removes one character from the end, and does nothing on an empty builder; the start
        /// variant below removes the first character instead.
        /// </summary>
        private static void StringBuilderTrimLast(ref StringBuilder sb)
        {
            if (sb.Length == 0) return;
            sb.Remove(sb.Length - 1, 1);
        }

        private static void StringBuilderTrimFirst(ref StringBuilder sb)
        {
            if (sb.Length == 0) return;
            sb.Remove(0, 1);
        }

        /// <summary>
        /// Odstraní prázdný znak nebo podle Unicode standardu null znak z konce
        /// objektu StringBuilder.             
        /// </summary>
        /// <param name="sb">
        /// Objekt StringBuilder.
        /// </param>
        public static void StringBuilderTrimEnd(ref StringBuilder sb)
        {
            // Removes trailing characters for which Char.IsWhiteSpace is true, one at a time,
            // stopping at the first other character or when the builder is empty.
            while (sb.Length > 0)
            {
                if (!Char.IsWhiteSpace(sb[sb.Length - 1])) break;
                StringBuilderTrimLast(ref sb);
            }
        }

        /// <summary>
        /// Odstraní známé znaky z konce stringbuilderu
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="trimChars"></param>
        public static void StringBuilderTrimEnd(ref StringBuilder sb, params char[] trimChars)
        {
            // Each trim character gets a single pass, in the order given, so order matters: for
            // "x,;" with (',', ';') the comma pass stops at ';', the semicolon pass removes it,
            // and the result is "x,".
            foreach (char trimChar in trimChars)
            {
                while (sb.Length > 0)
                {
                    if (sb[sb.Length - 1] != trimChar) break;
                    StringBuilderTrimLast(ref sb);
                }
            }
        }

        public static void StringBuilderTrimStart(ref StringBuilder sb, params char[] trimChars)
        {
            // The same order rule applies at the start: for ";,x" with (',', ';') the result is
            // ",x".
            foreach (char trimChar in trimChars)
            {
                while (sb.Length > 0)
                {
                    if (sb[0] != trimChar) break;
                    StringBuilderTrimFirst(ref sb);
                }
            }
        }


        /// <summary>
        /// Odstraní prázdný znak nebo podle Unicode standardu null znak ze začátku
        /// objektu StringBuilder.             
        /// </summary>
        /// <param name="sb">
        /// Objekt StringBuilder.
        /// </param>
        public static void StringBuilderTrimStart(ref StringBuilder sb)
        {
            // Removes leading Char.IsWhiteSpace characters until another character appears or the
            // builder is empty.
            while (sb.Length > 0)
            {
                if (!Char.IsWhiteSpace(sb[0])) break;
                StringBuilderTrimFirst(ref sb);
            }
        }

        /// <summary>
        /// Kontroluje, zda je string adresou URL
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static bool IsUrl(string url)
        {
            Uri uriResult;
            return Uri.TryCreate(url, UriKind.Absolute, out uriResult)
                && (uriResult.Scheme == Uri.UriSchemeHttp || uriResult.Scheme == Uri.UriSchemeHttps);
        }


    }
}
