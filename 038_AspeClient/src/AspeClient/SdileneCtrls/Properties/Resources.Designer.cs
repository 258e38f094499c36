namespace AspeClient.SdileneCtrls.Properties
{
    /// <summary>
    /// Obrázky sdílených prvků (šipky dvojkalendáře, tlačítko kalendáře, ikony staveb ve filtru).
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

        internal static System.Drawing.Bitmap dotsForFiltr
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("dotsForFiltr"); }
        }

        internal static System.Drawing.Bitmap stavba_cervenaFiltr
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("stavba_cervenaFiltr"); }
        }

        internal static System.Drawing.Bitmap stavba_zelenaFiltr
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("stavba_zelenaFiltr"); }
        }

        internal static System.Drawing.Bitmap stavba_oranzovaFiltr
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("stavba_oranzovaFiltr"); }
        }

        internal static System.Drawing.Bitmap stavba_modraFiltr
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("stavba_modraFiltr"); }
        }

        internal static System.Drawing.Bitmap stavba_cernaFiltr
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("stavba_cernaFiltr"); }
        }

        internal static System.Drawing.Bitmap stavba_cervenaH1Filtr
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("stavba_cervenaH1Filtr"); }
        }

        internal static System.Drawing.Bitmap calend1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("calend1"); }
        }
    }
}
