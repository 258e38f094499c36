/*
 * Reads operating-system details in two ways. GetOperatingSystemInfo queries the WMI
 * Win32_OperatingSystem class. FriendlyName reads the product name and service pack from the HKLM
 * CurrentVersion key through HKLM_GetString, and ExceptionExtensions uses it in error reports. A
 * private helper reads the processor id through WMI.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Management;
using Microsoft.Win32;

namespace AspeSdilene
{
    public class SystemInfo
    {
        /// <summary>
        /// zjistí informace o systému používaném na Pce - zejména zda Xp vs Vista
        /// </summary>
        public static String GetOperatingSystemInfo()
        {
            string ostring = "";
            StringBuilder s = new StringBuilder();
            ManagementClass mc = new ManagementClass("Win32_OperatingSystem");
            // The builder keeps growing across instances and ostring is refreshed after each one,
            // so the result holds every instance's parts, each followed by ", ", including a
            // trailing one; with no instances it stays empty.
            foreach (ManagementObject mo in mc.GetInstances())
            {
                if (mo["Caption"] != null) { s.AppendFormat("{0}, ", mo["Caption"]); }
                if (mo["OSArchitecture"] != null) { s.AppendFormat("{0}, ", mo["OSArchitecture"]); }
                if (mo["CSDVersion"] != null) { s.AppendFormat("{0}, ", mo["CSDVersion"]); }
                ostring = s.ToString();
            }

            return ostring;
        }
        #region old
        /// <summary>
        /// zde pro komplet, zatím nepouzite ve spojeni s ASPE licencovani
        /// </summary>
        /// <returns></returns>
        private static string GetCPUId()
        {
            string cpuInfo = String.Empty;
            string temp = String.Empty;
            ManagementClass mc = new ManagementClass("Win32_Processor"); foreach (ManagementObject mo in mc.GetInstances())
            {
                // Keeps the first non-empty ProcessorId; later processors are visited but do not
                // change it.
                if (cpuInfo == String.Empty)
                {// Only return cpuInfo from first CPU 
                    cpuInfo = mo.Properties["ProcessorId"].Value.ToString();
                }
            }
            return cpuInfo;
        }
        #endregion

        #region WINDOWS INFO
        private static string HKLM_GetString(string path, string key)
        {
            try
            {
                RegistryKey rk = Registry.LocalMachine.OpenSubKey(path);
                // A missing key, or any exception such as a non-string value failing the cast,
                // yields an empty string.
                if (rk == null)
                    return "";
                return (string)rk.GetValue(key);
            }
            catch
            {
                return "";
            }
        }


        public static string FriendlyName()
        {
            string ProductName = HKLM_GetString(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion", "ProductName");
            string CSDVersion = HKLM_GetString(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion", "CSDVersion");
            // Example: ProductName "Windows 7 Professional" with CSDVersion "Service Pack 1" gives
            // "Microsoft Windows 7 Professional Service Pack 1"; a name already starting with
            // Microsoft gets no prefix, and an empty CSDVersion adds nothing.
            if (ProductName != "")
                return (ProductName.StartsWith("Microsoft") ? "" : "Microsoft ") + ProductName + (CSDVersion != "" ? " " + CSDVersion : "");
            return "";
        }
        #endregion

    }

}
