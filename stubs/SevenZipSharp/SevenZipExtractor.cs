// Stand-in for SevenZipSharp's SevenZip.SevenZipExtractor (a managed wrapper over the 7-Zip library 7z.dll).
// Only the members the project calls: SetLibraryPath, the constructor over an archive file, ExtractFiles
// by file name, Dispose. The archive is read by the served package SharpCompress; the native library
// path is kept but not needed.
namespace SevenZip
{
    using System;
    using System.IO;
    using System.Linq;
    using SharpCompress.Archives;
    using SharpCompress.Archives.SevenZip;
    using SharpCompress.Common;

    public sealed class SevenZipExtractor : IDisposable
    {
        private static string libraryPath;
        private readonly SevenZipArchive archive;

        public static void SetLibraryPath(string libraryPath)
        {
            SevenZipExtractor.libraryPath = libraryPath;
        }

        public SevenZipExtractor(string archiveFullName)
        {
            if (!File.Exists(archiveFullName))
                throw new ArgumentException("File \"" + archiveFullName + "\" does not exist.", "archiveFullName");
            archive = SevenZipArchive.Open(archiveFullName);
        }

        /// <summary>Extracts the named files (paths inside the archive) into directory, flat.</summary>
        public void ExtractFiles(string directory, params string[] fileNames)
        {
            foreach (string name in fileNames)
            {
                string hledane = name.Replace('\\', '/');
                SevenZipArchiveEntry entry = archive.Entries.FirstOrDefault(e => !e.IsDirectory && e.Key.Replace('\\', '/') == hledane);
                if (entry == null)
                    throw new ArgumentOutOfRangeException("fileNames", "File \"" + name + "\" is not in the archive.");
                entry.WriteToDirectory(directory, new ExtractionOptions { ExtractFullPath = false, Overwrite = true });
            }
        }

        public void Dispose()
        {
            archive.Dispose();
        }
    }
}
