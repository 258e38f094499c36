using System;
using System.Drawing;
using System.Reflection;
using System.Resources;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Čtení textů a ikon serveru z knihovny AspeServerResource (např. resource_MF).
    /// </summary>
    public class Resource
    {
        protected Resource()
        {
        }

        /// <summary>
        /// společná konstanta jména dll se zdroji serveru
        /// </summary>
        private const string _jmenoDLL = "AspeServerResource";

        private static ResourceManager VytvorResourceManager(string resource)
        {
            Assembly asm = Assembly.Load(_jmenoDLL);
            return new ResourceManager(_jmenoDLL + "." + resource, asm);
        }

        /// <summary>
        /// Vrací text podle jména .resources a jména položky; chybějící položka dává null.
        /// </summary>
        public static string VratString(string resource, string jmeno)
        {
            ResourceManager rm = VytvorResourceManager(resource);
            string str = rm.GetObject(jmeno) as string;
            if (str != null)
            {
                str = str.Replace("\\n", "\n");
            }
            rm.ReleaseAllResources();
            return str;
        }

        /// <summary>
        /// Vrací ikonu podle jména .resources a jména položky.
        /// </summary>
        public static Icon VratIkonu(string resource, string jmeno)
        {
            ResourceManager rm = VytvorResourceManager(resource);
            Icon icon = rm.GetObject(jmeno) as Icon;
            rm.ReleaseAllResources();
            return icon;
        }
    }

    /// <summary>
    /// Jména textů v resource_MF, která čte ikona serveru v trayi.
    /// </summary>
    public static class STRINGS
    {
        public const string menu_konecBehu = "menu_konecBehu";
        public const string menu_Info = "menu_Info";
        public const string strJmenoAplikace = "strJmenoAplikace";
        public const string strBuild = "strBuild";
        public const string DotazUkoncit = "DotazUkoncit";
        public const string strPocetUzivatelu = "strPocetUzivatelu";
    }
}
