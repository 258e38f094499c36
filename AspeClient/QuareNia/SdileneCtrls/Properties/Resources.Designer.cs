namespace QuareNia.SdileneCtrls.Properties
{
    /// <summary>
    /// Obrázky sdílených prvků (tlačítka kalkulačky, kalendáře a výběru).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("QuareNia.SdileneCtrls.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap LookUp
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("LookUp"); }
        }

        internal static System.Drawing.Bitmap calculator2
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("calculator2"); }
        }

        internal static System.Drawing.Bitmap calendar
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("calendar"); }
        }

        internal static System.Drawing.Bitmap kal
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("kal"); }
        }
    }
}
