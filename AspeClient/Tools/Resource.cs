using System;
using System.Drawing;
using System.Reflection;
using System.Resources;

namespace AspeClient.Tools
{
	/// <summary>
	/// Summary description for Resource.
	/// </summary>
	public class Resource
	{
        protected Resource()
        {
        }

        /// <summary>
        /// továrna na objekty Resource Manager, použít pri každém novém načítání prostředků,
        /// v tomto projektu je to aplikace Slovník
        /// </summary>
        /// <param name="resource">resource</param>
        /// <returns></returns>
        private static ResourceManager VytvorResourceManager( string resource )
        {
            // Assemblies load by display name, so AspeClientResource must be resolvable from the
            // application's probing path.
            Assembly asm = Assembly.Load( _jmenoDLL );

            // Create a resource manager to access that assembly
            ResourceManager rm = new ResourceManager( _jmenoDLL + "." + resource, asm );

            // Return the resource manager
            return rm;
		}

        /// <summary>
        /// továrna na objekty Resource Manager, použít pri každém novém načítání prostředků,
        /// v našem případě jsou všechny zdroje v jedné DLL kt je v konstantě
        /// </summary>
        /// <param name="jmenoDLL">jméno DLL</param>
        /// <param name="resource">str. s jménem resorces pro to co nás zajímá např IkonyZakazek.resources, string je tam bez postfixu.resources jen IkonyZakazek</param>
        /// <returns></returns>
        private static ResourceManager VytvorResourceManager(string jmenoDLL, string resource )
        {
            Assembly asm = Assembly.Load( jmenoDLL );

            // Create a resource manager to access that assembly
            ResourceManager rm = new ResourceManager( jmenoDLL + "." + resource, asm );

            // Return the resource manager
            return rm;
		}

        /// <summary>
        /// vrací RMC z resourcí podle jména .resources a daného jména proměnné(jména) v daném binárním celku,
        /// dá se použít pro jakoukoliv komponetu.
        /// Při každém novém načítání RMC je třeba udělat release - volání metody  ReleaseAllResources()
        /// </summary>
        /// <param name="resource">název resources.obsahuje i postfix</param>
        /// <param name="jmeno">jméno vrácené položky</param>
        /// <returns>RMC s trochou hypotetického keche</returns>
        public static string VratString( string resource, string jmeno )
        {
            // A new ResourceManager is created and released on every call, so nothing is cached
            // between lookups.
            ResourceManager rm = VytvorResourceManager( resource );

            // Get the requested object
            string str = rm.GetObject( jmeno ) as string;
            // A missing key or a non-string value gives null. Callers such as ChyboveHlaseni
            // depend on that to fall back.
            if( str != null )
            {
                // Resource text stores line breaks as the two characters backslash and n, and they
                // are turned into real newlines here.
                str = str.Replace( "\\n", "\n" );
            }

            // Return the requested string
            rm.ReleaseAllResources();

            return str;
        }

		
        /// <summary>
		/// vrací ikonu z resourcí podle jména .resources a daného jména proměnné(jména) v daném binárním celku,
		/// dá se použít pro jakoukoliv komponetu
        /// Při každém novém načítání RMC je třeba udělat release - volání metody  ReleaseAllResources()
        /// </summary>
        /// <param name="jmenoDLL">jméno DLL kde ijsou uložené zdroje</param>
        /// <param name="resource">název resources.obsahuje i postfix</param>
		/// <param name="jmeno">jméno vrácené položky</param>
		/// <returns>RMC s trochou hypotetického keche</returns>
		public static Icon VratIkonu( string jmenoDLL, string resource, string jmeno )
		{
            ResourceManager rm = VytvorResourceManager( jmenoDLL, resource );

			// Get the requested object
			Icon icon = rm.GetObject( jmeno ) as Icon;

            // The icon is returned after the resource set is released. The returned Icon object
            // stays usable on its own.
            rm.ReleaseAllResources();
            
            return icon;
		}

        public static Icon VratIkonu(string resource, string jmeno)
        {
            return Resource.VratIkonu( _jmenoDLL, resource, jmeno );
        }

        
        /// <summary>
        /// vrací pole  Image z resourcí podle jména .resources v daném binárním celku,
        /// dá se použít pro jakoukoliv komponetu
        /// </summary>
        /// <param name="resource">jméno súborů .resources</param>
        /// <param name="jmena">pole jmen k načtení</param>
        /// <returns>pole načtených image</returns>
        public static Image[] VratImages( string jmenoDLL, string resource, string[] jmena )
        {
            // The output array has the same length and order as jmena. Names that are missing or
            // of the wrong type leave null at their index.
            Image[] obrazky = new Image[jmena.Length];

            ResourceManager rm = VytvorResourceManager( jmenoDLL, resource );
            int i = 0;
            foreach( string jmeno in jmena )
            {
                Object obr = rm.GetObject( jmeno );

                obrazky[i++] = obr as Image;
            }

            rm.ReleaseAllResources();
            rm = null;

            return obrazky;
        }


        /// <summary>
        /// vrací pole  ikon z resourcí podle jména .resources v daném binárním celku,
        /// dá se použít pro jakoukoliv komponetu
        /// </summary>
        /// <param name="jmenoDLL">jméno DLL kde ijsou uložené zdroje</param>
        /// <param name="resource">jméno súborů .resources</param>
        /// <param name="jmena">pole jmen k načtení</param>
        /// <returns>pole načtených ikon</returns>
        public static Icon[] VratIkony( string jmenoDLL, string resource, string[] jmena )
        {
            // Entries that are not Icon, including missing names, come back as null at the same
            // index.
            Icon[] ikony = new Icon[jmena.Length];

            ResourceManager rm = VytvorResourceManager( jmenoDLL, resource );
            int i = 0;
            foreach( string jmeno in jmena )
            {
                ikony[i++] = rm.GetObject( jmeno ) as Icon;
            }

            rm.ReleaseAllResources();
            rm = null;

            return ikony;
        }

        /// <summary>
        /// vrací pole  ikon z resourcí podle jména .resources v daném binárním celku,
        /// dá se použít pro jakoukoliv komponetu
        /// </summary>
        /// <param name="resource">jméno súborů .resources</param>
        /// <param name="jmena">pole jmen k načtení</param>
        /// <returns>pole načtených ikon</returns>
        public static Icon[] VratIkony(string resource, string[] jmena)
        {
            return Resource.VratIkony( _jmenoDLL, resource, jmena );
        }


        /// <summary>
        /// společná konstanta jména dll, aby se to nemuselo stále dokola psát
        /// </summary>
        private const string _jmenoDLL = "AspeClientResource";

        /// <summary>Vrací objekt Bitmap</summary>
        /// <param name="resource"></param>
        /// <param name="jmeno"></param>
        /// <returns></returns>
        public static Bitmap VratBitmapu( string resource, string jmeno )
        {
            ResourceManager rm = VytvorResourceManager(resource);

            // Get the requested object
            Bitmap icon = rm.GetObject( jmeno ) as Bitmap;

            rm.ReleaseAllResources();

            return icon;
        }

	}
}
