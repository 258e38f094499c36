/*
 * Loads UI strings, either through Resource.VratString or from the SdileneCtrls and
 * XGridColumnCaptions tables of the AspeClientResource assembly, turning escaped \n, \r and \t
 * sequences into real control characters.
 */
using System;
using System.Reflection;
using System.Resources;
using AspeClient.Tools;

namespace AspeClient.SdileneCtrls
{
	public class StringResource
	{
		private const string DLLname = "AspeClientResource";
		public static string LoadString(string resource, string name)
		{
            return Resource.VratString(resource, name);
        }
		
		public static string LoadString(string name) 
		{
			// The assembly is loaded and a new ResourceManager created on every call, then
			// released before returning.
			Assembly asm=Assembly.Load(DLLname);
			ResourceManager rm=new ResourceManager("AspeClientResource.SdileneCtrls", asm);

            // A missing or non-string resource makes this method return null.
            string text = rm.GetObject(name) as string;
			if (text!=null) 
			{
				text = text.Replace("\\n","\n");
				text = text.Replace("\\r","\r");
				text = text.Replace("\\t","\t");
			}

			rm.ReleaseAllResources();
			return text;
		}

		public static string LoadXGridString(string name) 
		{
			Assembly asm=Assembly.Load(DLLname);
			ResourceManager rm=new ResourceManager("AspeClientResource.XGridColumnCaptions", asm);

            // A missing or non-string resource falls back to the key itself, so a missing caption
            // shows its name.
            string text = rm.GetObject(name) as string;
			if (text!=null) 
			{
				text = text.Replace("\\n","\n");
				text = text.Replace("\\r","\r");
				text = text.Replace("\\t","\t");
			}
			else text = name;

			rm.ReleaseAllResources();
			return text;
		}
	}
}
