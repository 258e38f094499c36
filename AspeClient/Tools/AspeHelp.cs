/*
 * Builds the path of a compiled HTML help file in the application's CHM folder and opens it
 * through Windows Forms Help. When navod is true the manual file is used; otherwise the language
 * file follows the configured culture.
 */
using System;
using System.Windows.Forms;

namespace AspeClient.Tools
{
    public class AspeHelp
    {
        public AspeHelp()
        {
        }

        public static string GetCHMPath()
        {
            return GetCHMPath(false);
        }

        public static string GetCHMPath(bool navod)
        {
            if (navod)
            {
                return Application.StartupPath + @"\CHM\AspeNavod.chm";
            }

            // The setting is upper-cased, so any casing of sk-SK selects the Slovak file; every
            // other culture value falls back to the Czech file.
            string culture = SdileneObjekty.GetAppConfigSettings("culture").ToUpper();

            if (culture == "SK-SK")
            {
                return Application.StartupPath + @"\CHM\aspe.sk.chm";
            }
            else
            {
                return Application.StartupPath + @"\CHM\aspe.cz.chm";
            }
        }

        public static void ShowHelp(Control parent, HelpNavigator navigator)
        {
            ShowHelp(parent, navigator, false);
        }

        public static void ShowHelp(Control parent, HelpNavigator navigator, bool navod)
        {
            Help.ShowHelp(parent, GetCHMPath(navod), navigator);
        }
    }
}
