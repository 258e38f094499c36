namespace AspeClient.modulRealizace.Properties
{
    /// <summary>
    /// Prostředky modulu Realizace (ikony tlačítek a obrázky průvodců), pod jménem, pod kterým je modul čte.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("AspeClient.modulRealizace.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap T_icona
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("T_icona"); }
        }

        internal static System.Drawing.Bitmap XDC
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("XDC"); }
        }

        internal static System.Drawing.Bitmap apse_ikony_wf
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("apse_ikony_wf"); }
        }

        internal static System.Drawing.Bitmap aspe_ikony_11
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("aspe_ikony_11"); }
        }

        internal static System.Drawing.Bitmap aspe_ikony_13
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("aspe_ikony_13"); }
        }

        internal static System.Drawing.Bitmap aspe_ikony_30
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("aspe_ikony_30"); }
        }

        internal static System.Drawing.Bitmap aspe_ikony_34
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("aspe_ikony_34"); }
        }

        internal static System.Drawing.Bitmap aspe_ikony_38
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("aspe_ikony_38"); }
        }

        internal static System.Drawing.Bitmap aspe_logo_66x66_1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("aspe_logo_66x66_1"); }
        }

        internal static System.Drawing.Bitmap dms
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("dms"); }
        }

        internal static System.Drawing.Bitmap filtr
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("filtr"); }
        }

        internal static System.Drawing.Bitmap filtr_rozdil
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("filtr_rozdil"); }
        }

        internal static System.Drawing.Bitmap hromadna_zmena_dodatku_1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("hromadna_zmena_dodatku_1"); }
        }

        internal static System.Drawing.Bitmap hromadna_zmena_objektu
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("hromadna_zmena_objektu"); }
        }

        internal static System.Drawing.Bitmap hromadna_zmena_zjistovacich
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("hromadna_zmena_zjistovacich"); }
        }

        internal static System.Drawing.Bitmap minus
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("minus"); }
        }

        internal static System.Drawing.Bitmap plus
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("plus"); }
        }

        internal static System.Drawing.Bitmap prevzeti_polozek_z_rozpoctu
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("prevzeti_polozek_z_rozpoctu"); }
        }

        internal static System.Drawing.Bitmap tvorba_faktur
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("tvorba_faktur"); }
        }

        internal static System.Drawing.Bitmap dotsForFiltr
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("dotsForFiltr"); }
        }

        internal static System.Drawing.Bitmap stavba_cernaFiltr
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("stavba_cernaFiltr"); }
        }

        internal static System.Drawing.Bitmap stavba_cervenaFiltr
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("stavba_cervenaFiltr"); }
        }

        internal static System.Drawing.Bitmap stavba_modraFiltr
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("stavba_modraFiltr"); }
        }

        internal static System.Drawing.Bitmap stavba_oranzovaFiltr
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("stavba_oranzovaFiltr"); }
        }

        internal static System.Drawing.Bitmap stavba_zelenaFiltr
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("stavba_zelenaFiltr"); }
        }
    }
}
