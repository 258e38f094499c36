/*
 * Exposes the ZBV module's images from the embedded resource set
 * "AspeClient.modulZBV.Properties.Resources" through one lazily created ResourceManager. Each
 * property looks its image up by name on every call and casts the result to Bitmap, so a name
 * missing from the set yields null.
 */
namespace AspeClient.modulZBV.Properties
{
    /// <summary>
    /// Prostředky modulu ZBV (ikony nabídek stromu dodatků, ikona dodatku, znaménka rozbalení), pod jménem,
    /// pod kterým je modul čte; obrázky jsou v AspeClient/Resources/AspeClient.modulZBV.Properties.Resources.resx.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Cached manager, null until ResourceManager is first read.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Created on first access and reused afterwards; the base name must equal the
                // embedded resource's full name, otherwise every GetObject call throws
                // MissingManifestResourceException.
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("AspeClient.modulZBV.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap aspe_ikony_15_1
        {
            // GetObject resolves the name for the current UI culture, falling back to the neutral
            // resources; a non-image entry would make the cast throw.
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("aspe_ikony_15_1"); }
        }

        internal static System.Drawing.Bitmap aspe_novy
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("aspe_novy"); }
        }

        internal static System.Drawing.Bitmap aspe_odstranit
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("aspe_odstranit"); }
        }

        internal static System.Drawing.Bitmap ikona_dodatky_strom
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ikona_dodatky_strom"); }
        }

        internal static System.Drawing.Bitmap minus
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("minus"); }
        }

        internal static System.Drawing.Bitmap plus
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("plus"); }
        }
    }
}
