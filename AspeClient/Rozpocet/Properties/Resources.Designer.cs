namespace AspeClient.Rozpocet.Properties
{
    /// <summary>
    /// Obrázky modulu rozpočtu (ikony stromu, logo průvodců, tlačítka); soubor obrázků strom nemá,
    /// každý je prázdný zástupný obrázek (AspeClient/Resources/AspeClient.Rozpocet.Properties.Resources.resx).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("AspeClient.Rozpocet.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap Delete
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Delete"); }
        }

        internal static System.Drawing.Bitmap Delete1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Delete1"); }
        }

        internal static System.Drawing.Bitmap LookUp
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("LookUp"); }
        }

        internal static System.Drawing.Bitmap XDC
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("XDC"); }
        }


        internal static System.Drawing.Bitmap aspe_ikony_11
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("aspe_ikony_11"); }
        }

        internal static System.Drawing.Bitmap aspe_ikony_13
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("aspe_ikony_13"); }
        }

        internal static System.Drawing.Bitmap aspe_ikony_15_1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("aspe_ikony_15_1"); }
        }

        internal static System.Drawing.Bitmap aspe_ikony_24
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("aspe_ikony_24"); }
        }

        internal static System.Drawing.Bitmap aspe_ikony_30
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("aspe_ikony_30"); }
        }

        internal static System.Drawing.Bitmap aspe_ikony_32
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("aspe_ikony_32"); }
        }

        internal static System.Drawing.Bitmap aspe_ikony_34
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("aspe_ikony_34"); }
        }

        internal static System.Drawing.Bitmap aspe_ikony_38
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("aspe_ikony_38"); }
        }

        internal static System.Drawing.Bitmap aspe_ikony_XC4
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("aspe_ikony_XC4"); }
        }

        internal static System.Drawing.Bitmap aspe_ikony_kopie
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("aspe_ikony_kopie"); }
        }

        internal static System.Drawing.Bitmap aspe_logo_66x66
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("aspe_logo_66x66"); }
        }

        internal static System.Drawing.Bitmap aspe_logo_66x66_1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("aspe_logo_66x66_1"); }
        }

        internal static System.Drawing.Bitmap bezZmena
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("bezZmena"); }
        }

        internal static System.Drawing.Bitmap dms
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("dms"); }
        }

        internal static System.Drawing.Bitmap ikona_historie
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ikona_historie"); }
        }

        internal static System.Drawing.Bitmap ikony_11_03
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ikony_11_03"); }
        }

        internal static System.Drawing.Bitmap ikony_11_05
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ikony_11_05"); }
        }

        internal static System.Drawing.Bitmap ikony_11_07
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ikony_11_07"); }
        }

        internal static System.Drawing.Bitmap ikony_11_11
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ikony_11_11"); }
        }

        internal static System.Drawing.Bitmap ikony_11_13
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ikony_11_13"); }
        }

        internal static System.Drawing.Bitmap kvartal
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("kvartal"); }
        }

        internal static System.Drawing.Bitmap minus
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("minus"); }
        }

        internal static System.Drawing.Bitmap nutnedatum
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("nutnedatum"); }
        }

        internal static System.Drawing.Bitmap plus
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("plus"); }
        }

        internal static System.Drawing.Bitmap saveAsIcon
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("saveAsIcon"); }
        }

        internal static System.Drawing.Bitmap stavba_ikony_13
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("stavba_ikony_13"); }
        }

        internal static System.Drawing.Bitmap stavba_ikony_15
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("stavba_ikony_15"); }
        }

        internal static System.Drawing.Bitmap stavba_ikony_17
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("stavba_ikony_17"); }
        }

        internal static System.Drawing.Bitmap stavba_ikony_19
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("stavba_ikony_19"); }
        }

        internal static System.Drawing.Bitmap stavba_ikony_27
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("stavba_ikony_27"); }
        }

        internal static System.Drawing.Bitmap stavba_ikony_29
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("stavba_ikony_29"); }
        }

        internal static System.Drawing.Bitmap stavba_ikony_31
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("stavba_ikony_31"); }
        }

        internal static System.Drawing.Bitmap stavba_ikony_33
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("stavba_ikony_33"); }
        }

        internal static System.Drawing.Bitmap stavba_ikony_35
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("stavba_ikony_35"); }
        }

        internal static System.Drawing.Bitmap stavba_ikony_37
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("stavba_ikony_37"); }
        }

        internal static System.Drawing.Bitmap stavba_ikony_eng_05
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("stavba_ikony_eng_05"); }
        }

        internal static System.Drawing.Bitmap stavba_ikony_eng_09
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("stavba_ikony_eng_09"); }
        }

        internal static System.Drawing.Bitmap zmena
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("zmena"); }
        }

        internal static System.Drawing.Bitmap stavba_ikony_23
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("stavba_ikony_23"); }
        }

        internal static System.Drawing.Bitmap stavba_ikony_25
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("stavba_ikony_25"); }
        }
    }
}
