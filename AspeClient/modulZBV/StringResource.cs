/*
 * Returns a named string from a resource set in a separately loaded assembly, caching the
 * ResourceManager statically, and converts literal backslash escapes into real newline, carriage
 * return and tab characters.
 */
using System;
using System.Reflection;
using System.Resources;

namespace AspeClient.modulZBV
{
	public class StringResource
	{
		private const string DLLname = "AspeClientResource";
		private static ResourceManager rm = null;

		//Nacte string danneho jmena aktualni podminky
		public static string GetString(string name) 
		{
			if( rm == null )
			{
				Assembly assembly = Assembly.Load(DLLname);

				rm = new ResourceManager("AspeClientResource.modulZBV",assembly);
			}

			string result = rm.GetObject(name) as string;
			
			if( result != null )
			{
				// Missing or non-string entries stay null and skip this conversion.
				result = result.Replace("\\n", "\n");
				result = result.Replace("\\r", "\r");
				result = result.Replace("\\t", "\t");
			}
			
			return result;
		}
	}
}
