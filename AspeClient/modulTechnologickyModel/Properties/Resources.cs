namespace modulTechnologickyModel.Properties
{
    /// <summary>
    /// Prostředky modulu technologického modelu (TM, ikony tlačítek panelů), pod jménem, pod kterým je modul čte.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("modulTechnologickyModel.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>Značka vybrané volby v nabídce (zobrazení finančního plánu).</summary>
        internal static System.Drawing.Bitmap ok11
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ok11"); }
        }

        internal static System.Drawing.Bitmap cenaNC
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("cenaNC"); }
        }

        internal static System.Drawing.Bitmap cenaOC
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("cenaOC"); }
        }

        internal static System.Drawing.Bitmap comapre
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("comapre"); }
        }

        internal static System.Drawing.Bitmap delayline
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("delayline"); }
        }

        internal static System.Drawing.Bitmap den
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("den"); }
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
