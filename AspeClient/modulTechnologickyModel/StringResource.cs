using System.ComponentModel;
using System.Reflection;
using System.Resources;

namespace modulTechnologickyModel
{
    /// <summary>
    /// Texty modulu TM z prostředků klienta (AspeClientResource.modulTechnologickyModel), jako texty harmonogramu
    /// (024, AspeClient.modulHGM.StringResource).
    /// </summary>
    internal class StringResource
    {
        const string DLLname = "AspeClientResource";
        static ResourceManager rm;

        public static string GetString(string name)
        {
            // V návrháři se prostředky nenačítají a text je null.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return null;
            if (rm == null)
                rm = new ResourceManager("AspeClientResource.modulTechnologickyModel", Assembly.Load(DLLname));
            string s = rm.GetObject(name) as string;
            if (s != null)
                s = s.Replace("\\n", "\n").Replace("\\r", "\r").Replace("\\t", "\t");
            return s;
        }
    }
}
