namespace AspeClient.SdileneCtrls.Properties
{
    /// <summary>
    /// Obrázky sdílených prvků (šipky dvojkalendáře, tlačítko kalendáře).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("AspeClient.SdileneCtrls.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap DoubleCalendarArrowRight
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("DoubleCalendarArrowRight"); }
        }

        internal static System.Drawing.Bitmap DoubleCalendarArrowLeft
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("DoubleCalendarArrowLeft"); }
        }

        internal static System.Drawing.Bitmap bkategorie
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("bkategorie"); }
        }

        internal static System.Drawing.Bitmap calend1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("calend1"); }
        }
    }
}
