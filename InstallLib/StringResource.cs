using System.Resources;

namespace InstallLib
{
    /// <summary>
    /// Texty hlaseni instalacnich formularu (InstallLib.Strings.resx v teto sestave).
    /// </summary>
    public class StringResource
    {
        private static ResourceManager rm = null;

        public static string LoadString(string name)
        {
            if (rm == null)
                rm = new ResourceManager("InstallLib.Strings", typeof(StringResource).Assembly);
            return rm.GetString(name);
        }
    }
}
