namespace modulHGM.Properties
{
    /// <summary>
    /// Prostředky modulu harmonogramu (HGM, ikony tlačítek panelů), pod jménem, pod kterým je modul čte.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Holds the manager once it is built; every bitmap property below reads through it.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Built on first access and reused afterwards.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The base name must match the embedded resource name in this assembly. If it does
                // not, every GetObject call throws MissingManifestResourceException.
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("modulHGM.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>Značka vybrané volby v nabídce (zaokrouhlení finančního plánu).</summary>
        internal static System.Drawing.Bitmap ok1
        {
            // GetObject returns null when no resource has this key, so a missing image gives null
            // here rather than an exception. A resource of another type makes the cast throw
            // InvalidCastException.
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ok1"); }
        }

        internal static System.Drawing.Bitmap ShowOutOfDate
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ShowOutOfDate"); }
        }

        internal static System.Drawing.Bitmap aspe_ikony_11
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("aspe_ikony_11"); }
        }

        internal static System.Drawing.Bitmap aspe_ikony_13
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("aspe_ikony_13"); }
        }

        internal static System.Drawing.Bitmap aspe_ikony_P
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("aspe_ikony_P"); }
        }

        internal static System.Drawing.Bitmap aspe_ikony_R
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("aspe_ikony_R"); }
        }

        internal static System.Drawing.Bitmap aspe_ikony_cena
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("aspe_ikony_cena"); }
        }

        internal static System.Drawing.Bitmap changed
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("changed"); }
        }

        /// <summary>
        /// The key is spelled exactly like the property. Renaming either one alone makes the getter
        /// return null.
        /// </summary>
        internal static System.Drawing.Bitmap comapre
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("comapre"); }
        }

        internal static System.Drawing.Bitmap comapre2
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("comapre2"); }
        }

        internal static System.Drawing.Bitmap delayline
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("delayline"); }
        }

        internal static System.Drawing.Bitmap den
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("den"); }
        }

        internal static System.Drawing.Bitmap dms
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("dms"); }
        }

        internal static System.Drawing.Bitmap kvartal
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("kvartal"); }
        }

        internal static System.Drawing.Bitmap mesic
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("mesic"); }
        }

        internal static System.Drawing.Bitmap nutnedatum
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("nutnedatum"); }
        }

        internal static System.Drawing.Bitmap points
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("points"); }
        }

        internal static System.Drawing.Bitmap redo
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("redo"); }
        }

        internal static System.Drawing.Bitmap rok
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("rok"); }
        }

        internal static System.Drawing.Bitmap slack
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("slack"); }
        }

        internal static System.Drawing.Bitmap tyden
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("tyden"); }
        }

        internal static System.Drawing.Bitmap undo
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("undo"); }
        }
    }
}
