/*
 * Looks up strings in three resource sets of the AspeClientResource assembly. Each getter loads
 * its ResourceManager on first use and keeps it in a static field for later calls. Every getter
 * turns the two-character text sequences backslash-n, backslash-r and backslash-t in a found
 * string into a real line feed, carriage return and tab.
 */
using System;
using System.Reflection;
using System.Resources;


namespace AspeClient.modulVyrobniPlan
{
    public class StringResource
    {
        /// <summary>
        /// Assembly name passed to Assembly.Load; all three managers read from this one assembly.
        /// </summary>
        private const string DLLname = "AspeClientResource";
        /// <summary>
        /// Each manager stays null until its getter first runs, then is reused for every later
        /// lookup.
        /// </summary>
        private static ResourceManager rm = null;
        private static ResourceManager rmDB = null;
        private static ResourceManager rmXGrid = null;

        public static string GetString(string name)
        {
            if (rm == null)
            {
                System.Reflection.Assembly asm = System.Reflection.Assembly.Load(DLLname);
                rm = new ResourceManager("AspeClientResource.modulVyrobniPlan", asm);
            }
            // A missing key, or a resource that is not a string, leaves retval null, and null is
            // returned unchanged.
            string retval = rm.GetObject(name) as string;

            if (retval != null)
            {
                // Example: stored text A, backslash, n, B comes back as A, a line break, B.
                retval = retval.Replace("\\n", "\n");
                retval = retval.Replace("\\r", "\r");
                retval = retval.Replace("\\t", "\t");
            }

            return retval;
        }
        public static string GetDBString(string name)
        {
            if (rmDB == null)
            {
                System.Reflection.Assembly asm = System.Reflection.Assembly.Load(DLLname);
                rmDB = new ResourceManager("AspeClientResource.DbStrings", asm);
            }
            string retval = rmDB.GetObject(name) as string;

            if (retval != null)
            {
                retval = retval.Replace("\\n", "\n");
                retval = retval.Replace("\\r", "\r");
                retval = retval.Replace("\\t", "\t");
            }

            return retval;
        }
        public static string GetXGridString(string name)
        {
            if (rmXGrid == null)
            {
                System.Reflection.Assembly asm = System.Reflection.Assembly.Load(DLLname);
                rmXGrid = new ResourceManager("AspeClientResource.XGridColumnCaptions", asm);
            }
            // Shares rmXGrid with GetXgridColumnCaptions, so whichever of the two runs first
            // creates it.
            string retval = rmXGrid.GetObject(name) as string;

            if (retval != null)
            {
                retval = retval.Replace("\\n", "\n");
                retval = retval.Replace("\\r", "\r");
                retval = retval.Replace("\\t", "\t");
            }

            return retval;
        }

        public static string GetXgridColumnCaptions(string name)
        {
            // The literal "..." comes back as is, without loading the resource set; a null name
            // throws here.
            if (name.Equals("..."))
                return name;

            if (rmXGrid == null)
            {
                System.Reflection.Assembly asm = System.Reflection.Assembly.Load(DLLname);
                rmXGrid = new ResourceManager("AspeClientResource.XGridColumnCaptions", asm);
            }
            string retval = rmXGrid.GetObject(name) as string;

            if (retval != null)
            {
                retval = retval.Replace("\\n", "\n");
                retval = retval.Replace("\\r", "\r");
                retval = retval.Replace("\\t", "\t");
                return retval;
            }

            // Unlike the other getters, a key with no string entry comes back as the key itself
            // rather than null.
            return name;
        }

    }
}
