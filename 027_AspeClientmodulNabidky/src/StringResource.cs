using System;
using System.Reflection;
using System.Resources;

namespace AspeClient.modulNabidky
{
    /// <summary>
    /// Načítání textů z prostředků
    /// </summary>
    public class StringResource
    {
        const string DLLname = "AspeClientResource";

        /// <summary>
        /// StringResource.VratString
        /// </summary>
        /// <param name="resource"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string VratString(string resource, string name)
        {
            return AspeClient.Tools.Resource.VratString(resource, name);
        }

        /// <summary>
        /// StringResource.GetString
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static String GetString(String name)
        {
            Assembly myAssembly = Assembly.Load(DLLname);
            ResourceManager rm = new ResourceManager("AspeClientResource.modulNabidky", myAssembly);

            // GetString returns null when the key is missing, so callers that append the result
            // get an empty part. GetXgridString returns the key name instead.
            string formatovanyString = rm.GetObject(name) as string;
            if (formatovanyString != null)
            {
                // Resource texts store escape sequences literally, so they are turned into real
                // line breaks and tabs here.
                formatovanyString = formatovanyString.Replace("\\n", "\n");
                formatovanyString = formatovanyString.Replace("\\r", "\r");
                formatovanyString = formatovanyString.Replace("\\t", "\t");
            }

            // A new ResourceManager is created and released on every call, so no resource cache is
            // kept between lookups.
            rm.ReleaseAllResources();

            return formatovanyString;

        }

        /// <summary>
        /// StringResource.GetXgridString
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static String GetXgridString(String name)
        {
            Assembly myAssembly = Assembly.Load(DLLname);
            ResourceManager rm = new ResourceManager("AspeClientResource.XGridColumnCaptions", myAssembly);

            string formatovanyString = rm.GetObject(name) as string;
            if (formatovanyString != null)
            {
                formatovanyString = formatovanyString.Replace("\\n", "\n");
                formatovanyString = formatovanyString.Replace("\\r", "\r");
                formatovanyString = formatovanyString.Replace("\\t", "\t");
            }
            else
            {
                formatovanyString = name;
            }

            rm.ReleaseAllResources();

            return formatovanyString;

        }
    }
}
