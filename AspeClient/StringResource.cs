/*
 * Looks up named strings in the embedded resources of an assembly loaded by name, using one of two
 * resource tables, each created on first use and then kept in a static field. Two-character
 * sequences such as a backslash followed by n are turned into the matching control character
 * before the string is returned.
 */
using System;
using System.Reflection;
using System.Resources;

namespace AspeClient
{
	/// <summary>
	/// Used to retrieve strings from the AspeClientResource assembly's embedded resources.
	/// </summary>
	public class StringResource
	{
		const string DLLname = "AspeClientResource";
		static ResourceManager rm;
		static ResourceManager rmDB;
		public static string GetString(string name)
		{
			if (rm == null) 
			{
                Assembly a = System.Reflection.Assembly.Load(DLLname);
                rm = new System.Resources.ResourceManager("AspeClientResource.ReportyStrings", a);
            }
            string tmp = rm.GetObject(name) as string;
			// A missing name or a non-string resource gives null, which is returned unchanged.
			if (tmp != null) 
			{
				tmp = tmp.Replace("\\n","\n");
				tmp = tmp.Replace("\\r","\r");
				tmp = tmp.Replace("\\t","\t");
			   
			}
			return tmp;
		}

        public static string GetDBString(string name)
        {
            if (rmDB == null)
            {
                Assembly a = System.Reflection.Assembly.Load(DLLname);
                rmDB = new System.Resources.ResourceManager("AspeClientResource.DbStrings", a);
            }
            string tmp = rmDB.GetObject(name) as string;
            if (tmp != null)
            {
                tmp = tmp.Replace("\\n", "\n");
                tmp = tmp.Replace("\\r", "\r");
                tmp = tmp.Replace("\\t", "\t");

            }
            return tmp;
        }

        /// <summary>
        /// Reads only the report string table, never the DB table.
        /// </summary>
        public static string VratString(string name)
        {
            return GetString(name);
        }
	}
}
