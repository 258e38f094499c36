// Stand-in for SevenZipSharp's SevenZip.SevenZipExtractor (a managed wrapper over the 7-Zip library 7z.dll).
// Only the members the project calls: SetLibraryPath, the constructor over an archive file, ExtractFiles
// by file name, Dispose. The extraction is done by the 7-Zip command-line program: 7z.exe beside the
// library set with SetLibraryPath (Windows), else 7z / 7za on the PATH (p7zip on Linux).
namespace SevenZip
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Text;

    public sealed class SevenZipExtractor : IDisposable
    {
        private static string libraryPath;
        private readonly string archiveFileName;

        public static void SetLibraryPath(string libraryPath)
        {
            SevenZipExtractor.libraryPath = libraryPath;
        }

        public SevenZipExtractor(string archiveFullName)
        {
            if (!File.Exists(archiveFullName))
                throw new ArgumentException("File \"" + archiveFullName + "\" does not exist.", "archiveFullName");
            archiveFileName = archiveFullName;
        }

        /// <summary>Extracts the named files (paths inside the archive) into directory, flat.</summary>
        public void ExtractFiles(string directory, params string[] fileNames)
        {
            StringBuilder args = new StringBuilder();
            args.Append("e -y \"-o").Append(directory).Append("\" \"").Append(archiveFileName).Append('"');
            foreach (string f in fileNames)
                args.Append(" \"").Append(f).Append('"');

            Process p = Spust(Program7z(), args.ToString());
            string err = p.StandardError.ReadToEnd() + p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            if (p.ExitCode != 0)
                throw new IOException("Extraction of \"" + archiveFileName + "\" failed (" + p.ExitCode + "): " + err);
        }

        private static string Program7z()
        {
            if (libraryPath != null)
            {
                string exe = Path.Combine(Path.GetDirectoryName(libraryPath), "7z.exe");
                if (File.Exists(exe)) return exe;
            }
            foreach (string dir in (Environment.GetEnvironmentVariable("PATH") ?? "").Split(Path.PathSeparator))
            {
                foreach (string name in new string[] { "7z", "7za" })
                {
                    if (dir.Length > 0 && File.Exists(Path.Combine(dir, name))) return Path.Combine(dir, name);
                }
            }
            throw new FileNotFoundException("The 7-Zip program (7z.exe, 7z or 7za) was not found.");
        }

        private static Process Spust(string exe, string args)
        {
            ProcessStartInfo psi = new ProcessStartInfo(exe, args);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            psi.CreateNoWindow = true;
            return Process.Start(psi);
        }

        public void Dispose()
        {
        }
    }
}
