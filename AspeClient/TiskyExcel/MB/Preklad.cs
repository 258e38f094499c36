using System;
using System.Resources;
using System.Reflection;
using System.Globalization;

namespace AspeClient.TiskyExcel.MB
{
    /// <summary>
    /// Třída pro překlady standardních textů v sestavách
    /// </summary>
    internal class Preklad
    {
        private ResourceManager rm;
        private ResourceSet rs;

        /// <summary>
        /// Konstruktor třídy
        /// </summary>
        /// <param name="DLLname">jméno prostředí pro resource</param>
        /// <param name="zdroj">jméno souboru resource</param>
        /// <param name="jazyk">jazyk překladu</param>
        public Preklad(string DLLname, string zdroj, string jazyk)
        {
            // rm is always null on a fresh instance, so every constructor call loads the assembly
            // and builds a new ResourceManager.
            if (rm == null)
            {
                var prostredi = Assembly.Load(DLLname);
                rm = new ResourceManager(DLLname + "." + zdroj, prostredi);
            }

            if (jazyk != null)
            {
                // With tryParents true, a missing culture falls back to its parent and then to the
                // neutral resources; createIfNotExists true allows loading from satellite
                // assemblies.
                rs = rm.GetResourceSet(new CultureInfo(jazyk), true, true);
            }

            if (rs == null)
            {
                // Used when no language is given or no set was found; passing false for
                // createIfNotExists only returns a set already loaded, so rs can still be null
                // here.
                rs = rm.GetResourceSet(new CultureInfo(""), true, false);
            }
        }
        /// <summary>
        /// Funkce, která vrátí přeložený text zadaného textu.
        /// Jestliže nemůže provést překlad, vrátí nepřeložený text z parametru
        /// </summary>
        /// <param name="str">Zdrojový text</param>
        /// <returns>Přeložený text</returns>
        public string GetTranslatedText(string str)
        {
            //Jestliže text nehledám
            if (str == null || str == "")
            {
                return str;
            }

            //Zjistím kolik mezer je na začátku textu před slovem
            int mezery_start = 0;
            for (int i = 0; i < str.Length; i++)
            {
                if (str[i] == ' ')
                {
                    mezery_start++;
                }
                else
                {
                    break;
                }
            }

            //Zjistím kolik mezer je před zakončením textu
            int mezery_end = 0;
            for (int i = str.Length - 1; i >= 0; i--)
            {
                if (str[i] == ' ')
                {
                    mezery_end++;
                }
                else
                {
                    break;
                }
            }

            //Odeberu z textu mezery a zbylý text mi bude sloužit pro hledání překladu
            string str_mezery_NE = str.Trim();

            //Jestliže po odebrání mezer nezůstal nic, nemůžu hledat překlad
            if (str_mezery_NE == "")
            {
                return str;
            }

            //Jestliže story slovo končí 'dvojtečkou', zapamatuji si to a 'dvojtečku' odeberu ze slova
            bool dvojtecka = false;
            // A trailing colon is stripped so that "Cena:" looks up the same key as "Cena", and it
            // is put back after translation.
            if (str_mezery_NE[str_mezery_NE.Length - 1] == ':')
            {
                str_mezery_NE = str_mezery_NE.Substring(0, str_mezery_NE.Length - 1);
                dvojtecka = true;
            }

            //Jestliže nemohu najít překlad, vracím původní slov
            if (str_mezery_NE == "")
            {
                return str;
            }

            //Vyhledávám 1. variantu translate textu (text tak, jak je zadán)
            string str_trans = rs.GetObject(str_mezery_NE) as string;

            //Jestliže nebyl nalezen překlad vyhledávám další varianty translate textu (první znak velký, pak i ostatní malé, vše malé, vše velké)
            if (str_trans == null)
            {
                // The remaining text has at least one character here, because the empty cases have
                // already returned.
                str_trans = str_mezery_NE.Substring(0, 1).ToUpper() + str_mezery_NE.Substring(1, str_mezery_NE.Length - 1);
                str_trans = rs.GetObject(str_trans) as string;
            }

            if (str_trans == null)
            {
                str_trans = str_mezery_NE.Substring(0, 1).ToUpper() + str_mezery_NE.Substring(1, str_mezery_NE.Length - 1).ToLower();
                str_trans = rs.GetObject(str_trans) as string;
            }

            if (str_trans == null)
            {
                str_trans = str_mezery_NE.ToLower();
                str_trans = rs.GetObject(str_trans) as string;
            }

            if (str_trans == null)
            {
                str_trans = str_mezery_NE.ToUpper();
                str_trans = rs.GetObject(str_trans) as string;
            }

            // The translation is rebuilt with the original leading spaces, the colon and the
            // trailing spaces. For example, "  Cena: " becomes "  " + translation + ": ".
            if (str_trans != null)
            {
                string mezery = "";

                for (int i = 0; i < mezery_start; i++)
                {
                    mezery += " ";
                }

                str_mezery_NE = mezery + str_trans;
                if (dvojtecka)
                {
                    str_mezery_NE += ":";
                }

                for (int i = 0; i < mezery_end; i++)
                {
                    str_mezery_NE += " ";
                }

                return str_mezery_NE;
            }
            else
            {
                // If no variant is found, the input comes back unchanged, including its spacing.
                return str;
            }
        }
    }
}
