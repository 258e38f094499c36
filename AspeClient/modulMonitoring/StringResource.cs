/*
 * Looks up localized strings by name from a resource assembly loaded on first use, then turns
 * escaped \n, \r and \t sequences into real control characters.
 */
using System;
using System.Windows.Forms;


namespace AspeClient.modulMonitoring
{
	public class StringResource
	{
		private const string DLLname = "AspeClientResource";
		private static System.Resources.ResourceManager rm = null;

		/// <summary>
		/// Load string resource from DLL
		/// </summary>
		public static string LoadString(string name)
		{
			if (rm == null)
			{
				System.Reflection.Assembly assembly = System.Reflection.Assembly.Load(DLLname);
				rm = new System.Resources.ResourceManager("AspeClientResource.modulMonitoring", assembly);
			}

			// Null when the name is missing or its value is not a string.
			string str = rm.GetObject(name) as string;

			if (str != null)
			{
				str = str.Replace("\\n", "\n");
				str = str.Replace("\\r", "\r");
				str = str.Replace("\\t", "\t");
			}
			return str;
		}
	}
}
