/*
 * Gives the installer registry access through advapi32 directly, so a caller can choose the 32- or
 * 64-bit registry view by OR-ing a KEY_WOW64 flag into the access mask. RegOpenKeyEx opens a key
 * that the caller must close with RegCloseKey. RegQueryValue reads from such an open key. The SQL
 * checks run a single command on a connection the caller has already opened and still owns.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using System.Text;

namespace Util
{
    /// <summary>
    /// Informace o systemu a SQL serveru pro instalaci: bitova verze OS, cteni registru v pohledu
    /// 32/64 bit (RegOpenKeyEx s KEY_WOW64_*), verze SQL serveru a existence databaze aspe_master.
    /// </summary>
    public class SysInfo
    {
        /// <summary>
        /// The predefined root handle value, passed as hKey to RegOpenKeyEx.
        /// </summary>
        public static readonly UIntPtr HKEY_LOCAL_MACHINE = new UIntPtr(0x80000002u);
        /// <summary>
        /// Combined with a view flag by OR, for example KEY_READ | KEY_WOW64_64KEY gives 0x20119.
        /// </summary>
        public const int KEY_READ = 0x20019;
        public const int KEY_WOW64_64KEY = 0x0100;
        public const int KEY_WOW64_32KEY = 0x0200;

        private const int REG_SZ = 1;
        private const int REG_EXPAND_SZ = 2;
        private const int REG_DWORD = 4;
        private const int REG_MULTI_SZ = 7;

        /// <summary>
        /// Returns 0 on success and a Win32 error code otherwise. A handle returned in hkResult
        /// must be released with RegCloseKey.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, EntryPoint = "RegOpenKeyExW")]
        public static extern int RegOpenKeyEx(UIntPtr hKey, string subKey, int ulOptions, int samDesired, out IntPtr hkResult);

        [DllImport("advapi32.dll")]
        public static extern int RegCloseKey(IntPtr hKey);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, EntryPoint = "RegQueryValueExW")]
        private static extern int RegQueryValueEx(IntPtr hKey, string lpValueName, IntPtr lpReserved, out int lpType, byte[] lpData, ref int lpcbData);

        /// <summary>
        /// Hodnota z otevreneho klice: string (REG_SZ), string[] (REG_MULTI_SZ), int (REG_DWORD);
        /// null, pokud hodnota neexistuje.
        /// </summary>
        public static object RegQueryValue(IntPtr hKey, string name)
        {
            int type;
            int size = 0;
            // The first call, with a null buffer, only reports the size in bytes. Any nonzero
            // result, such as a missing value, gives null.
            if (RegQueryValueEx(hKey, name, IntPtr.Zero, out type, null, ref size) != 0)
                return null;
            byte[] data = new byte[size];
            if (RegQueryValueEx(hKey, name, IntPtr.Zero, out type, data, ref size) != 0)
                return null;
            switch (type)
            {
                case REG_SZ:
                case REG_EXPAND_SZ:
                    // Strings are UTF-16 with a terminating null, which TrimEnd removes. "abc"
                    // arrives as 8 bytes and returns "abc".
                    return Encoding.Unicode.GetString(data, 0, size).TrimEnd('\0');
                case REG_MULTI_SZ:
                    // Entries are separated by nulls, and empty ones are dropped. The data
                    // "a\0b\0\0" returns { "a", "b" }.
                    return Encoding.Unicode.GetString(data, 0, size).TrimEnd('\0').Split(new char[] { '\0' }, StringSplitOptions.RemoveEmptyEntries);
                case REG_DWORD:
                    // Reads the first four bytes as an Int32 in machine byte order.
                    return BitConverter.ToInt32(data, 0);
                default:
                    // Any other value type comes back as the raw byte array.
                    return data;
            }
        }

        public static bool IsOS64Bit()
        {
            return Environment.Is64BitOperatingSystem;
        }

        /// <summary>Hlavni cislo verze, napr. "10.50.1600.1" da 10.</summary>
        public static int ver1(string version)
        {
            // Throws when the text before the first dot is not a number, such as for an empty
            // string.
            return int.Parse(version.Split('.')[0]);
        }

        /// <summary>SQL server verze 9 (2005) a vyssi.</summary>
        public static bool JeV9Plus(string version)
        {
            // For example, "9.00.1399.06" gives 9 and true, while "8.00.2039" gives 8 and false.
            return ver1(version) >= 9;
        }

        public static bool JeV9Plus(SqlConnection connection)
        {
            // Needs an open connection. A null or DBNull result counts as false rather than
            // throwing.
            SqlCommand cmd = new SqlCommand("select serverproperty('ProductVersion')", connection);
            object o = cmd.ExecuteScalar();
            return o != null && o != DBNull.Value && JeV9Plus(o.ToString());
        }

        /// <summary>Na serveru uz je databaze aspe_master (instalace ASPE).</summary>
        public static bool JeAspeMaster(SqlConnection connection)
        {
            // The name is passed as a parameter. A count above zero means at least one matching
            // row in sysdatabases.
            SqlCommand cmd = new SqlCommand("SELECT count(*) FROM master.dbo.sysdatabases WHERE name = @name", connection);
            cmd.Parameters.AddWithValue("@name", "aspe_master");
            return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
        }
    }
}
