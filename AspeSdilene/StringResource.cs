using System;
using System.Reflection;
using System.Resources;

namespace AspeSdilene
{
    /// <summary>
    /// Trida StringResource pouziva vestaveny mechanizmus .Net - ResourceManager k cteni z binarniho zdrojoveho souboru ...
    /// </summary>
    public class StringResource
    {
        #region Musi se udržet pro ASPE miagraci
        private const string DLLname = "AspeClientResource";

        /// <summary>
        /// A resource manager is created and released on each call, so resources are not cached
        /// between lookups.
        /// </summary>
        public static string GetString(string name)
        {
            ResourceManager rm = new ResourceManager("AspeSdilene.AspeSdilene",
            Assembly.Load("AspeSdilene"));
            // Returns null for a missing or non-string resource.
            string reti = rm.GetObject(name) as string; // 4.9.5 .. puvodne GetString .. a dalsi replace newline

            if (reti != null)
            {
                // 5.0.3
                reti = reti.Replace("\\n", "\n");
                reti = reti.Replace("\\r", "\r");
                reti = reti.Replace("\\t", "\t");
            }
            rm.ReleaseAllResources(); // musi se udelat ...
            return reti;
        }

        #endregion

        public StringResource()
        { }
    }
}
