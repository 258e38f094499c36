/*
 * Looks up localized strings by name in the AspeServerResource assembly and turns literal
 * backslash-n, backslash-r and backslash-t into control characters. LoadStringCLI takes its
 * culture from the calling user's client language through CultureInfoPodleKodJazyka, while
 * LoadString uses the current UI culture.
 */
using System;
using System.Text;
using System.Resources;
using System.Reflection;

namespace AspeServer.Jadro
{
    public class StringResource
    {
        private const string DLLname = "AspeServerResource";

        public static string LoadStringCLI(string name)
        {
            Assembly a;
            a = System.Reflection.Assembly.Load(DLLname);
            ResourceManager rm = new ResourceManager("AspeServerResource.modulAspeServer", a);
            string resString = string.Empty;
            // A culture is chosen only when the manager exists and the caller code is positive, so
            // code 0 uses the current UI culture.
            if (modulAspeServer.modulAspeSpravce != null && SdileneObjekty.KodVolajicihoUzivatele > 0)
            {
                int kjaz = modulAspeServer.modulAspeSpravce.JazykClientaAktualnihoUzivatele;
                resString = rm.GetString(name, CultureInfoPodleKodJazyka(kjaz));
            }
            else
            {
                resString = rm.GetString(name);
            }

            // GetString gives null for an unknown name, and that null reaches the caller.
            if (resString != null)
            {
                resString = resString.Replace("\\t", "\t").Replace("\\n", "\n").Replace("\\r", "\r"); //dodelavka escape sekvenci
            }

            return resString;
        }

        public static string LoadString(string name)
        {
            Assembly a;
            a = System.Reflection.Assembly.Load(DLLname);
            ResourceManager rm = new ResourceManager("AspeServerResource.modulAspeServer", a);
            string resString = rm.GetString(name);

            if (resString != null)
            {
               resString = resString.Replace("\\n", "\n");
               resString = resString.Replace("\\r", "\r");
               resString = resString.Replace("\\t", "\t");
            }
            // Frees cached resource sets; every call builds a new manager.
            rm.ReleaseAllResources();
            return resString;
        }

        private static System.Globalization.CultureInfo CultureInfoPodleKodJazyka(int kjaz)
        {
            // Codes 3 and 4 both give en-GB; an unlisted code, such as 7, gives cs-CZ like code 1.
            switch (kjaz)
            {
                case 1: return new System.Globalization.CultureInfo("cs-CZ");
                case 2: return new System.Globalization.CultureInfo("sk-SK");     
                case 3: return new System.Globalization.CultureInfo("en-GB");
                case 4: return new System.Globalization.CultureInfo("en-GB");
                case 5: return new System.Globalization.CultureInfo("fr-FR");
                default: return new System.Globalization.CultureInfo("cs-CZ");
            }
        }
    }
}
