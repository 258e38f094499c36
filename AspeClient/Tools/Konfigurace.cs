/*
 * Stores named settings as binary-serialized files in the user's isolated storage for the current
 * domain, one file per name with a .X suffix. A name can be qualified by the current company ID
 * from the remoting call context. Reading tries the company file first, then the plain name, then
 * optionally a default from SdileneObjekty.ModulASPESpravce. Names too long for the path limit are
 * replaced by a hash; the limit is worked out once, in the static constructor, from the store's
 * root folder.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using AspeSdilene.Enums;
using AspeSdilene;
using System.IO.IsolatedStorage;
using System.IO;
using System.Security.AccessControl;
using System.Security.Policy;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;

namespace AspeClient.Tools
{
    public class Konfigurace
    {
        /// <summary>
        /// Obsahuje odkazy na konfiguracni soubory.
        /// </summary>
        private static Hashtable htFile = new Hashtable();

        // 5 = rezerva pro koncovku souboru ".X"
        private static int klicMaxLength;        

        private static IsolatedStorageFile _isoFile = null;

        static Konfigurace()
        {
            bool konstanty_nacteny = false;
            try
            {
                // m_RootDir is read from the store by reflection; any failure here falls through
                // to the estimate below.
                string pathToDir = isoFile.GetType().GetField("m_RootDir", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(isoFile).ToString();
                // 260 is the classic Windows path limit. For example, a 120-character root gives
                // 260 - 120 - 5 = 135 characters for a name.
                klicMaxLength = 260 - pathToDir.Length - 5;
                konstanty_nacteny = true;
            }
            catch
            {}

            if (konstanty_nacteny == false)
            {
                // The fallback estimates the root as the local application data folder plus a
                // fixed sample store path.
                klicMaxLength = 260 -
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData).Length -
                    "IsolatedStorage\\nng1bpzi.lt2\\luc350zz.3nh\\Url.m4nurt544conmforwoxkzj1odnmq50pa\\Url.u1yxen5juupyoj5eztieuahazssr1hb5\\Files\\".Length -
                    5; // pripona ".X"
            }
        }

        private static string Klic(string nazev, bool rozlisovat_firmu)
        {
            if (rozlisovat_firmu)
            {
                string lcID_firmy = "neznama";

                AspeStorage aspeStorage = (AspeStorage)System.Runtime.Remoting.Messaging.CallContext.GetData("ASPE");

                if (aspeStorage != null)
                {
                    lcID_firmy = aspeStorage.ID_firmy.ToString();
                }

                // Produces name.companyID: Grid with company 12 gives Grid.12. With no ASPE data
                // in the call context, the suffix is neznama.
                return string.Format("{1}.{0}", lcID_firmy, nazev);
            }
            else
                return nazev;
        }

        /// <summary>
        /// The domain store is opened once and reused for all later reads and writes.
        /// </summary>
        private static IsolatedStorageFile isoFile {
            get {
                if (_isoFile == null)
                {
                    _isoFile = IsolatedStorageFile.GetUserStoreForDomain();
                }
                return _isoFile;
            }
        }

        /// <summary>
        /// Metoda vraci ulozenou konfiguraci. Vraci pouze uzivatelskou konfiguraci.
        /// </summary>
        public static object VratKonfiguraci(string nazev)
        {
            return VratKonfiguraci(nazev, false);
        }

        /// <summary>
        /// Metoda vraci ulozenou konfiguraci.
        /// </summary>
        /// <param name="nazev">Nazev konfigurace.</param>
        /// <param name="zjistovat_vychozi"></param>
        public static object VratKonfiguraci(string nazev, bool zjistovat_vychozi)
        {
            object val = null;
            IsolatedStorageFileStream isoFile = null;
            //nejdriv zkusim hledat radek
            
            isoFile = VratISOFile(Konfigurace.Klic(nazev, true), false);
            // A missing or empty company file leaves val null, so the lookup moves on to the name
            // without a company.
            if (isoFile != null)
            {
                System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                if (isoFile.CanRead && isoFile.Length != 0)
                {
                    val = formatter.Deserialize(isoFile);
                    isoFile.Position = 0;
                }
            }

            if (val == null)
            {
                isoFile = VratISOFile(Konfigurace.Klic(nazev, false), false);
                if (isoFile != null)
                {
                    System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();											
                    if (isoFile.CanRead && isoFile.Length != 0)
                    {
                        val = formatter.Deserialize(isoFile);
                        isoFile.Position = 0;
                    }
                }
            }

            if (isoFile != null)
                isoFile.Close();

            // A default is requested only when the caller asks for it, nothing was stored, and
            // ModulASPESpravce is set.
            if (val == null && zjistovat_vychozi && SdileneObjekty.ModulASPESpravce != null)
                val = SdileneObjekty.ModulASPESpravce.VratVychoziKonfiguraci(nazev);

            return val; 
        }
		
		/// <summary>
		/// Hashes the UTF-8 bytes of the name with MD5 and returns 32 uppercase hex digits without
		/// dashes.
		/// </summary>
		private static string ComputeSha1Hash(string origName)
		{
			byte[] origValue = System.Text.Encoding.UTF8.GetBytes(origName);
			System.Security.Cryptography.MD5CryptoServiceProvider cryptoTransformSHA1 = new
					System.Security.Cryptography.MD5CryptoServiceProvider();
			origValue = cryptoTransformSHA1.ComputeHash(origValue);
			return BitConverter.ToString(origValue).Replace("-", "");
		}
		
		private static string SafeIsolatedStorageName(string origName)
		{
			// Names up to klicMaxLength characters are kept as they are; longer ones become their
			// 32-character hash.
			if (!string.IsNullOrEmpty(origName) && origName.Length > klicMaxLength)
            return ComputeSha1Hash(origName);
        return origName;
		}
		
        /// <summary>
        /// Vrati soubor s konfiguraci v izolovanem ulozisti.
        /// </summary>
        private static IsolatedStorageFileStream VratISOFile(string klic, bool vytvaret)
		{
			IsolatedStorageFileStream isoFile = null;
			// The suffix is added after shortening, which is why 5 characters are reserved in the
			// limit.
			string strSafeIsolatedStorageName = Konfigurace.SafeIsolatedStorageName(klic) + ".X";

			// When not creating, a missing file gives null rather than a new empty file, and
			// readers treat null as no value.
			if (vytvaret || Konfigurace.isoFile.FileExists(strSafeIsolatedStorageName))
			{
				isoFile = new IsolatedStorageFileStream(strSafeIsolatedStorageName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite, Konfigurace.isoFile);
			}

            return isoFile;
        }

        /// <summary>
        /// Ulozi uzivatelskou konfiguraci (bez rozliseni firmy).
        /// </summary>
        public static void ZapisKonfiguraci(string nazev, object hodnota)
        {
            ZapisKonfiguraci(nazev, hodnota, false);
        }

        /// <summary>
        /// Ulozi konfiguraci do uloziete mistnosti.
        /// </summary>
        /// <param name="nazev">Nazev konfigurace.</param>
        /// <param name="hodnota">Hodnota nazvu konfigurace.</param>
        public static void ZapisKonfiguraci(string nazev, object hodnota, bool rozlisovat_firmu)
        {
            // With creation on, the file is made if missing, so the stream is not null here;
            // hodnota must be serializable by BinaryFormatter.
            IsolatedStorageFileStream isoFile = VratISOFile(Konfigurace.Klic(nazev, rozlisovat_firmu), true);

            System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            if (isoFile.CanWrite)
            {
                formatter.Serialize(isoFile, hodnota);
                isoFile.Position = 0;
            }
            isoFile.Close();
        }

        /// <summary>
        /// Removes the user store scoped to domain and assembly, deleting every saved setting for
        /// all companies.
        /// </summary>
        public static void SmazKonfigurace()
        {
            IsolatedStorageFile.GetStore(
                IsolatedStorageScope.User | IsolatedStorageScope.Domain | IsolatedStorageScope.Assembly, null, null).Remove();
        }
    }
}
