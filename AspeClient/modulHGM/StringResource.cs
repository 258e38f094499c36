/*
 * Looks up a named string in a resource set inside an assembly loaded on first use, keeps one
 * shared ResourceManager for all later calls, and returns null at design time.
 */
using System;
using System.Resources;
using System.Reflection;
using System.ComponentModel;

namespace AspeClient.modulHGM
{
    internal class StringResource
    {
        const string DLLname = "AspeClientResource";
        static ResourceManager rm;

        public static string GetString(string name)
        {
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime && rm == null)
            {
                Assembly a = Assembly.Load(DLLname);
                rm = new ResourceManager("AspeClientResource.modulHGM", a);
            }
            string s = null;
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
                s = rm.GetObject(name) as string;
            if (s != null)
            {
                // Turns two-character escape sequences such as backslash-n into real control
                // characters; a missing or non-string resource stays null and skips this.
                s = s.Replace("\\n", "\n");
                s = s.Replace("\\r", "\r");
                s = s.Replace("\\t", "\t");
            }
            return s;
        }
    }
}
