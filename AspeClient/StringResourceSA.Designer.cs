using AspeClient;
using System;
using System.Diagnostics;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace AspeClient
{
    public class StringResourceSA
    {
        // Be Careful !!!!
        // If "AspeClientResource.dll" is missing or if wrong, The File "\AspeClientResource\bin\Debug_Region\AspeClientResource.dll" must be
        // manually copied to current debug project directory (i.e. "/bin/Debug")

        const string DLLname = "AspeClientResource";

        private static ResourceManager rm;


        public static string LoadString(string name)
        {
            if (rm == null)
            {
                Assembly thisAssembly = Assembly.Load(DLLname);
                rm = new ResourceManager("AspeClientResource.StartApp", thisAssembly);
            }

            string resource = rm.GetObject(name) as string;
            if (resource != null)
            {
                resource = resource.Replace("\\n", "\n");
                resource = resource.Replace("\\r", "\r");
                resource = resource.Replace("\\t", "\t");
            }
            return resource;
        }
    }
}
