namespace AspeClient.Properties {
    /// <summary>
    ///   Třída prostředku pro vyhledávání lokalizovaných řetězců, atd.
    /// </summary>
    // Tato třída byla automaticky vygenerována nástrojem StronglyTypedResourceBuilder
    // společností ResGen nebo ho spravuje Visual Studio.
    // Pokud chcete z tohoto souboru provést odebrání nebo opětovné vygenerování,
    // spusťte nástroj ResGen s parametrem /str, nebo proveďte opětovné sestavení
    // sady Visual Studio.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Vrátí vyrovnávací paměť pro vyhledávání připojenou ke třídě.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("AspeClient.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Přepíše vlastnost CurrentUICulture aktuálního vlákna pro všechna
        ///   vyhledávání prostředků pomocí této třídy prostředků.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap (obrázek sestav 037; chybí-li, prázdný zástupný).
        /// </summary>
        internal static System.Drawing.Bitmap ApseBili {
            get {
                object obj = ResourceManager.GetObject("ApseBili", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap (obrázek sestav 037; chybí-li, prázdný zástupný).
        /// </summary>
        internal static System.Drawing.Bitmap ikony_vrchni_zalozky_11 {
            get {
                object obj = ResourceManager.GetObject("ikony_vrchni_zalozky_11", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap (obrázek sestav 037; chybí-li, prázdný zástupný).
        /// </summary>
        internal static System.Drawing.Bitmap logo_aspe_tisk {
            get {
                object obj = ResourceManager.GetObject("logo_aspe_tisk", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap (obrázek sestav 037; chybí-li, prázdný zástupný).
        /// </summary>
        internal static System.Drawing.Bitmap SZ {
            get {
                object obj = ResourceManager.GetObject("SZ", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap (obrázek sestav 037; chybí-li, prázdný zástupný).
        /// </summary>
        internal static System.Drawing.Bitmap VELNEVIO {
            get {
                object obj = ResourceManager.GetObject("VELNEVIO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap akce_stop {
            get {
                object obj = ResourceManager.GetObject("akce-stop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Aspe {
            get {
                object obj = ResourceManager.GetObject("Aspe", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap aspe_ikony_03 {
            get {
                object obj = ResourceManager.GetObject("aspe-ikony_03", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap aspe_ikony_05 {
            get {
                object obj = ResourceManager.GetObject("aspe-ikony_05", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap aspe_ikony_07 {
            get {
                object obj = ResourceManager.GetObject("aspe-ikony_07", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap aspe_ikony_09 {
            get {
                object obj = ResourceManager.GetObject("aspe-ikony_09", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap aspe_ikony_11 {
            get {
                object obj = ResourceManager.GetObject("aspe-ikony_11", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap aspe_ikony_13 {
            get {
                object obj = ResourceManager.GetObject("aspe-ikony_13", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap aspe_ikony_14 {
            get {
                object obj = ResourceManager.GetObject("aspe-ikony_14", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap aspe_ikony_15 {
            get {
                object obj = ResourceManager.GetObject("aspe-ikony_15", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap aspe_ikony_15_1 {
            get {
                object obj = ResourceManager.GetObject("aspe-ikony_15_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap aspe_ikony_17 {
            get {
                object obj = ResourceManager.GetObject("aspe-ikony_17", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap aspe_ikony_19 {
            get {
                object obj = ResourceManager.GetObject("aspe-ikony_19", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap aspe_ikony_20 {
            get {
                object obj = ResourceManager.GetObject("aspe-ikony_20", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap aspe_ikony_22 {
            get {
                object obj = ResourceManager.GetObject("aspe-ikony_22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap aspe_ikony_24 {
            get {
                object obj = ResourceManager.GetObject("aspe-ikony_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap aspe_ikony_26 {
            get {
                object obj = ResourceManager.GetObject("aspe-ikony_26", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap aspe_ikony_28 {
            get {
                object obj = ResourceManager.GetObject("aspe-ikony_28", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap aspe_logo_66x66 {
            get {
                object obj = ResourceManager.GetObject("aspe_logo_66x66", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap aspe_logo_66x66_11 {
            get {
                object obj = ResourceManager.GetObject("aspe_logo_66x66_11", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AspeSplashCZ {
            get {
                object obj = ResourceManager.GetObject("AspeSplashCZ", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AspeSplashENG {
            get {
                object obj = ResourceManager.GetObject("AspeSplashENG", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AspeSplashSK {
            get {
                object obj = ResourceManager.GetObject("AspeSplashSK", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap export_planu {
            get {
                object obj = ResourceManager.GetObject("export-planu", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap prava_akce_stop {
            get {
                object obj = ResourceManager.GetObject("prava-akce-stop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap stavba_cerna {
            get {
                object obj = ResourceManager.GetObject("stavba_cerna", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap stavba_cerna_cervena {
            get {
                object obj = ResourceManager.GetObject("stavba_cerna_cervena", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap stavba_cerna_modra {
            get {
                object obj = ResourceManager.GetObject("stavba_cerna_modra", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap stavba_cerna_oranzova {
            get {
                object obj = ResourceManager.GetObject("stavba_cerna_oranzova", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap stavba_cerna_zelena {
            get {
                object obj = ResourceManager.GetObject("stavba_cerna_zelena", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap stavba_cervena {
            get {
                object obj = ResourceManager.GetObject("stavba_cervena", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap stavba_cervena_cerna {
            get {
                object obj = ResourceManager.GetObject("stavba_cervena_cerna", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap stavba_cervena_modra {
            get {
                object obj = ResourceManager.GetObject("stavba_cervena_modra", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap stavba_cervena_oranzova {
            get {
                object obj = ResourceManager.GetObject("stavba_cervena_oranzova", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap stavba_cervena_zelena {
            get {
                object obj = ResourceManager.GetObject("stavba_cervena_zelena", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap stavba_modra {
            get {
                object obj = ResourceManager.GetObject("stavba_modra", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap stavba_modra_cerna {
            get {
                object obj = ResourceManager.GetObject("stavba_modra_cerna", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap stavba_modra_cervena {
            get {
                object obj = ResourceManager.GetObject("stavba_modra_cervena", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap stavba_modra_oranzova {
            get {
                object obj = ResourceManager.GetObject("stavba_modra_oranzova", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap stavba_modra_zelena {
            get {
                object obj = ResourceManager.GetObject("stavba_modra_zelena", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap stavba_modraFiltr {
            get {
                object obj = ResourceManager.GetObject("stavba_modraFiltr", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap stavba_oranzova {
            get {
                object obj = ResourceManager.GetObject("stavba_oranzova", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap stavba_oranzova_cerna {
            get {
                object obj = ResourceManager.GetObject("stavba_oranzova_cerna", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap stavba_oranzova_cervena {
            get {
                object obj = ResourceManager.GetObject("stavba_oranzova_cervena", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap stavba_oranzova_modra {
            get {
                object obj = ResourceManager.GetObject("stavba_oranzova_modra", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap stavba_oranzova_zelena {
            get {
                object obj = ResourceManager.GetObject("stavba_oranzova_zelena", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap stavba_zelena {
            get {
                object obj = ResourceManager.GetObject("stavba_zelena", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap stavba_zelena_cerna {
            get {
                object obj = ResourceManager.GetObject("stavba_zelena_cerna", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap stavba_zelena_cervena {
            get {
                object obj = ResourceManager.GetObject("stavba_zelena_cervena", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap stavba_zelena_oranzova {
            get {
                object obj = ResourceManager.GetObject("stavba_zelena_oranzova", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
