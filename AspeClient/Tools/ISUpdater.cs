/*
 * Copies user isolated storage files kept under an assembly signed with one certificate into the
 * store of an assembly signed with another; each store is identified by its certificate serial
 * number. Update acts only when the current domain store belongs to the new certificate. It then
 * scans all user stores and keeps the last store that matches each serial number. If both are
 * found, it traces their contents and copies the old root's files into the new root, unless the
 * new store already holds login2.dat.X.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO.IsolatedStorage;
using System.IO;
using System.Security.Policy;
using System.Diagnostics;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;

namespace AspeClient.Tools
{
    /// <summary>
    /// Updates the Isolated Files storage by copying an existing
    /// files storage defined by signed assembly with invalid Publisher to the new one
    /// with valid Publisher.
    /// </summary>
    public static class ISUpdater
    {
        /// <summary>
        /// Serial numbers are compared as the hex strings that GetSerialNumberString returns.
        /// </summary>
        private const string oldStorageSN = "00B11A9BBD302D11968C73C0AF55C5C553";
        private const string newStorageSN = "00E97E6121000E19240CDCE4514B946C4B";

        /// <summary>
        /// Updates the Isolated Files storage
        /// </summary>
        public static void Update()
        {
            // Writing the tmp setting also runs Konfigurace's static setup and creates tmp.X in
            // the current user domain store before the checks start.
            Konfigurace.ZapisKonfiguraci("tmp", "0", false);

            if (CheckSignedAssemblyUserStore())
            {
                IEnumerator isoStoreEnum = IsolatedStorageFile.GetEnumerator(IsolatedStorageScope.User);
                IsolatedStorageFile oldStorage = null;
                IsolatedStorageFile newStorage = null;

                // If several stores carry the same serial number, the last one enumerated wins.
                while (isoStoreEnum.MoveNext())
                {
                    IsolatedStorageFile isoStore = (IsolatedStorageFile)isoStoreEnum.Current;
                    Publisher implicitCodeBaseAssemblyIdentity = isoStore.AssemblyIdentity as Publisher;
                    if (implicitCodeBaseAssemblyIdentity != null)
                    {
                        if (implicitCodeBaseAssemblyIdentity.Certificate.GetSerialNumberString() == oldStorageSN ||
                                implicitCodeBaseAssemblyIdentity.Certificate.GetSerialNumberString() == newStorageSN)
                        {
                            if (implicitCodeBaseAssemblyIdentity.Certificate.GetSerialNumberString() == newStorageSN)
                            {
                                newStorage = isoStore;
                            }
                            if (implicitCodeBaseAssemblyIdentity.Certificate.GetSerialNumberString() == oldStorageSN)
                            {
                                oldStorage = isoStore;
                            }
                        }
                    }
                }

                // Nothing is traced or copied unless both an old store and a new store were found.
                if (oldStorage != null & newStorage != null)
                {
                    ListStorageFiles(oldStorage);
                    ListStorageFiles(newStorage);
                    CopyToNewStorage(oldStorage, newStorage);
                }
            }
        }

        /// <summary>
        /// True only when the store this application domain gets for the user was published under
        /// the new certificate, so only the newly signed assembly does the copy.
        /// </summary>
        private static bool CheckSignedAssemblyUserStore()
        {
            Publisher implicitCodeBaseAssemblyIdentity = IsolatedStorageFile.GetUserStoreForDomain().AssemblyIdentity as Publisher;
            return implicitCodeBaseAssemblyIdentity != null &&
                implicitCodeBaseAssemblyIdentity.Certificate.GetSerialNumberString() == ISUpdater.newStorageSN;
        }

        private static void CopyToNewStorage(IsolatedStorageFile oldStorage, IsolatedStorageFile newStorage)
        {
            // Root folders are read through the GetRootDirectory extension because
            // IsolatedStorageFile does not expose them publicly.
            DirectoryInfo oldDir = new DirectoryInfo(oldStorage.GetRootDirectory());
            DirectoryInfo newDir = new DirectoryInfo(newStorage.GetRootDirectory());
            // A login2.dat.X file in the new store marks it as already filled, so its files are
            // not overwritten again.
            if(login2DatExists(newStorage) == false)
            {
                CopyAll(oldDir, newDir);
            }
        }

        private static bool login2DatExists(IsolatedStorageFile isf)
        {
            return isf.FileExists("login2.dat.X");
        }

        /// <summary>
        /// Lists the files of the given assembly
        /// </summary>
        /// <param name="isf">Assembly Isolated Storage</param>
        private static void ListStorageFiles(IsolatedStorageFile isf)
        {
            // Writes the certificate issuer, subject, serial number, root folder and top-level
            // file names to the trace listeners; stores not tied to a publisher are skipped.
            Publisher implicitCodeBaseAssemblyIdentity = isf.AssemblyIdentity as Publisher;
            if (implicitCodeBaseAssemblyIdentity != null)
            {
                X509Certificate certificate = implicitCodeBaseAssemblyIdentity.Certificate;
                string SN = certificate.GetSerialNumberString();
                Trace.WriteLine("--------------------------------------------------------------------------------------------------------------------");
                Trace.WriteLine(certificate.Issuer);
                Trace.WriteLine(certificate.Subject);
                Trace.WriteLine(SN);
                Trace.WriteLine(isf.GetRootDirectory());
                foreach (string item in isf.GetFileNames("*.*"))
                {
                    Trace.WriteLine("\t" + item + " ");
                }
            }
        }

        /// <summary>
        /// Copies all files of a directory to a new location
        /// </summary>
        /// <param name="source">Source directory</param>
        /// <param name="target">Destination directory</param>
        private static void CopyAll(DirectoryInfo source, DirectoryInfo target)
        {
            //Copy all files in the source directory to the target folder
            foreach (FileInfo fi in source.GetFiles())
            {
                // Only top-level files are copied, not subfolders, and a target file with the same
                // name is overwritten.
                Console.WriteLine("Copying {0}\\{1}", target.FullName, fi.Name);
                fi.CopyTo(Path.Combine(target.FullName, fi.Name), true);
            }
        }
    }
}
