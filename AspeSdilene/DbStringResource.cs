/*
 * Translates a display label by looking it up in the DbStrings resources of the AspeClientResource
 * assembly, trying several casings, and puts the caller's surrounding spaces and trailing colon
 * back around the translation. When no casing matches, the input comes back unchanged.
 */
using System;
using System.Resources;
using System.Reflection;

namespace AspeSdilene
{
    public class DbStringResource
    {        
        /// <summary>
        /// Example: "  abc: " counts 2 leading and 1 trailing space, trims to "abc:", drops the
        /// colon, then tries "abc", "Abc", "Abc", "abc" and "ABC"; on a hit "X" it returns "  X: ".
        /// </summary>
        public static string LoadString(string str)
        {
            //nacteni resourcu
            string aspe = "AspeClientResource";
            System.Reflection.Assembly ass = System.Reflection.Assembly.Load(aspe);
            ResourceManager rm = new ResourceManager(aspe + ".DbStrings", ass);

            if (str == null || str == "")
            {
                return str;
            }

            //prevedeni nazvu sloupce, zachova mezery na zacatku a konci                                      
            int levaMezera = 0;
            // Only ' ' is counted here, while Trim below strips any whitespace, so tabs around the
            // text are dropped rather than restored.
            for (int i = 0; i < str.Length; i++)
            {
                if (str[i] != ' ')
                    break;
                levaMezera++;
            }

            int pravaMezera = 0;
            for (int i = str.Length - 1; i >= 0; i--)
            {
                if (str[i] != ' ')
                    break;
                pravaMezera++;
            }

            string nazev = str.Trim();

            // Input made only of spaces ends here and is returned as given.
            if (nazev == "")
            {
                return str;
            }

            //odstranim znak : na konci, k prekladu se pak prida zpet
            //pouzije se pak pouze pro zobrazeni, nechci prevadet vsechna v : v XML        
            bool mamDvojtecku = (nazev[nazev.Length - 1] == ':');
            if (mamDvojtecku)
            {
                nazev = nazev.Substring(0, nazev.Length - 1);
            }

            // A lone colon leaves nothing to look up, so the input is returned.
            if (nazev == "")
            {
                return str;
            }


            //pokud mam v resourcech, pouziji
            string preklad = rm.GetObject(nazev) as string;

            if (preklad == null)
            {
                //nacitam 1. pismeno velke
                nazev = nazev.Substring(0, 1).ToUpper() + nazev.Substring(1, nazev.Length - 1);

                preklad = rm.GetObject(nazev) as string;
            }

            if (preklad == null)
            {
                //nacitam 1. pismeno velke, zbytek male
                nazev = nazev.Substring(0, 1).ToUpper() + nazev.Substring(1, nazev.Length - 1).ToLower();
                preklad = rm.GetObject(nazev) as string;
            }

            if (preklad == null)
            {
                //cele male
                nazev = nazev.ToLower();
                preklad = rm.GetObject(nazev) as string;
            }

            if (preklad == null)
            {
                //cele velke
                nazev = nazev.ToUpper();
                preklad = rm.GetObject(nazev) as string;
            }

            if (preklad != null)
            {
                string leva = "";
                for (int i = 0; i < levaMezera; i++)
                {
                    leva += " ";
                }
                preklad = leva +
                    preklad;

                if (mamDvojtecku)
                {
                    preklad += ":";
                }

                for (int i = 0; i < pravaMezera; i++)
                {
                    preklad += " ";
                }
            }
            else
            {
                preklad = str;
            }

            return preklad;
        }

    }    
}
