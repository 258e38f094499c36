namespace AspeClient.SdileneCtrls.Properties
{
    /// <summary>
    /// Obrázky sdílených prvků (šipky dvojkalendáře, tlačítko kalendáře, ikony staveb ve filtru, ikony editoru výkazu výměr).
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

        internal static System.Drawing.Bitmap aspe_ikony_17
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("aspe_ikony_17"); }
        }

        internal static System.Drawing.Bitmap Datovky_Ikony_1_07
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Datovky_Ikony_1_07"); }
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

        internal static System.Drawing.Bitmap PR_ikony_1_03
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("PR_ikony_1_03"); }
        }

        internal static System.Drawing.Bitmap PR_ikony_1_05
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("PR_ikony_1_05"); }
        }

        internal static System.Drawing.Bitmap PR_ikony_1_07
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("PR_ikony_1_07"); }
        }

        internal static System.Drawing.Bitmap PR_ikony_1_09
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("PR_ikony_1_09"); }
        }

        internal static System.Drawing.Bitmap PR_ikony_1_11
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("PR_ikony_1_11"); }
        }

        internal static System.Drawing.Bitmap PR_ikony_1_13
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("PR_ikony_1_13"); }
        }

        internal static System.Drawing.Bitmap PR_ikony_1_17
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("PR_ikony_1_17"); }
        }

        internal static System.Drawing.Bitmap save
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("save"); }
        }

        internal static System.Drawing.Bitmap aspe_ikony_13
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("aspe_ikony_13"); }
        }

        internal static System.Drawing.Bitmap aspe_ikony_14
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("aspe_ikony_14"); }
        }
    }
}
