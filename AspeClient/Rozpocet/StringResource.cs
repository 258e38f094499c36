/*
 * Looks up localized strings in resource tables of the AspeClientResource assembly. A static
 * Harmonogram switch makes each lookup prefer an entry whose key ends in ".harm". Both
 * ResourceManager instances are created lazily on first use and then shared by every caller, and
 * the flag is static too, so setting it changes the result of every later lookup.
 */
using System;
using System.Resources;
using System.Reflection;


namespace AspeClient.Rozpocet
{
    public class StringResource
    {
        private const string DLLname = "AspeClientResource";

        /// <summary>
        /// Null until the first GetString call, which builds it for the modulRozpocet table.
        /// </summary>
        private static ResourceManager rm;
        /// <summary>
        /// Null until the first GetXgridColumnCaptions call, which builds it for the column-caption
        /// table.
        /// </summary>
        private static ResourceManager rmDB;

        private static bool _Harmonogram = false;

        /// <summary>
        /// When Harmonogram is set, asks Tools.Resource for name + ".harm" first and falls back to
        /// the plain name if that gives null or an empty string.
        /// </summary>
        public static string VratString(string resource, string name)
        {
            string text = null;
            if (Harmonogram)
            {
                text = Tools.Resource.VratString(resource, name + ".harm");
            }
            if (text == null || text == "")
            {
                text = Tools.Resource.VratString(resource, name);
            }

            return text;
        }

        public static string VratString(string name)
        {
            return GetString(name);
        }

        public static string GetString (string name)
        {
            
            string text;

            if (rm == null)
            {
                Assembly myAssembly =  Assembly.Load(DLLname);
                rm = new ResourceManager("AspeClientResource.modulRozpocet", myAssembly);
            }
           
            text = rm.GetObject(name) as string;

            // An empty ".harm" entry still replaces the base text here; only a missing one (null)
            // keeps it, unlike the other VratString overload.
            if (Harmonogram)
            {
                string textH = rm.GetObject(name + ".harm") as string;
                if (textH != null)
                {
                    text = textH;
                }
            }

            if (text != null)
            {
                // Turns two-character sequences stored in the resource, such as a backslash
                // followed by n, into real control characters.
                text = text.Replace("\\n", "\n");
                text = text.Replace("\\r", "\r");
                text = text.Replace("\\t", "\t");
            }
            
            return text;
        }

        public static string GetXgridColumnCaptions (string name)
        {

            if (name.Equals("..."))
            {
                return name;
            }

            string text;

            if (rmDB == null)
            {
                Assembly myAssembly = Assembly.Load(DLLname);
                rmDB = new ResourceManager("AspeClientResource.XGridColumnCaptions", myAssembly);
            }

            text = rmDB.GetObject(name) as string;

            if (text != null)
            {
                text = text.Replace("\\n", "\n");
                text = text.Replace("\\r", "\r");
                text = text.Replace("\\t", "\t");
            }
            else
            {
                // A missing caption falls back to the key itself, so a column shows its key rather
                // than nothing.
                return name;
            }

            return text;
        }

        public static bool Harmonogram
        {
            get
            {
                return _Harmonogram;
            }
            set
            {
                _Harmonogram = value;
            }
        }
    }
}
