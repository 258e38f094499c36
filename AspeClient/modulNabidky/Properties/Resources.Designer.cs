namespace AspeClient.modulNabidky.Properties {
    /// <summary>
    ///   Třída prostředku modelu ASP.NET trasovaného silného typu vytvořená třídou StronglyTypedResourceBuilder
    ///   pomocí nástroje Nástroj ResGen nebo Visual Studio.
    ///   Chcete-li přidat nebo odebrat člena, upravte soubor ResX a znovu spusťte nástroj ResGen
    ///   se zadanou možností /str nebo přestavte projekt Visual Studio.
    /// </summary>
    // Tato třída byla vygenerována třídou StronglyTypedResourceBuilder
    // pomocí nástroje ResGen verze 4.0.0.0.
    // 
    #pragma warning disable 1591
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Vrátí instanci ResourceManager uloženou v mezipaměti používanou touto třídou.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("AspeClient.modulNabidky.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Přepíše vlastnost CurrentUICulture aktuálního vlákna pro všechna
        ///   vyhledání prostředků pomocí této třídy prostředku silného typu.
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
        ///   Vyhledá typ System.Drawing.Bitmap zaregistrovaný pod názvem aspe-ikony_30.
        /// </summary>
        internal static System.Drawing.Bitmap aspe_ikony_30 {
            get {
                object obj = ResourceManager.GetObject("aspe-ikony_30", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá typ System.Drawing.Bitmap zaregistrovaný pod názvem aspe-ikony_32.
        /// </summary>
        internal static System.Drawing.Bitmap aspe_ikony_32 {
            get {
                object obj = ResourceManager.GetObject("aspe-ikony_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá typ System.Drawing.Bitmap zaregistrovaný pod názvem aspe-ikony_34.
        /// </summary>
        internal static System.Drawing.Bitmap aspe_ikony_34 {
            get {
                object obj = ResourceManager.GetObject("aspe-ikony_34", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá typ System.Drawing.Bitmap zaregistrovaný pod názvem aspe-ikony_38.
        /// </summary>
        internal static System.Drawing.Bitmap aspe_ikony_38 {
            get {
                object obj = ResourceManager.GetObject("aspe-ikony_38", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá typ System.Drawing.Bitmap zaregistrovaný pod názvem aspe_logo_66x66.
        /// </summary>
        internal static System.Drawing.Bitmap aspe_logo_66x66 {
            get {
                object obj = ResourceManager.GetObject("aspe_logo_66x66", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá typ System.Drawing.Bitmap zaregistrovaný pod názvem aspe_logo_66x66_1.
        /// </summary>
        internal static System.Drawing.Bitmap aspe_logo_66x66_1 {
            get {
                object obj = ResourceManager.GetObject("aspe_logo_66x66_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá typ System.Drawing.Bitmap zaregistrovaný pod názvem dms.
        /// </summary>
        internal static System.Drawing.Bitmap dms {
            get {
                object obj = ResourceManager.GetObject("dms", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá typ System.Drawing.Bitmap zaregistrovaný pod názvem filtr.
        /// </summary>
        internal static System.Drawing.Bitmap filtr {
            get {
                object obj = ResourceManager.GetObject("filtr", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá typ System.Drawing.Bitmap zaregistrovaný pod názvem filtr-rozdil.
        /// </summary>
        internal static System.Drawing.Bitmap filtr_rozdil {
            get {
                object obj = ResourceManager.GetObject("filtr-rozdil", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá typ System.Drawing.Bitmap zaregistrovaný pod názvem objek.
        /// </summary>
        internal static System.Drawing.Bitmap objek {
            get {
                object obj = ResourceManager.GetObject("objek", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá typ System.Drawing.Bitmap zaregistrovaný pod názvem ocenit-variantu.
        /// </summary>
        internal static System.Drawing.Bitmap ocenit_variantu {
            get {
                object obj = ResourceManager.GetObject("ocenit-variantu", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá typ System.Drawing.Bitmap zaregistrovaný pod názvem parametry-souteze.
        /// </summary>
        internal static System.Drawing.Bitmap parametry_souteze {
            get {
                object obj = ResourceManager.GetObject("parametry-souteze", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá typ System.Drawing.Bitmap zaregistrovaný pod názvem polozka.
        /// </summary>
        internal static System.Drawing.Bitmap polozka {
            get {
                object obj = ResourceManager.GetObject("polozka", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá typ System.Drawing.Bitmap zaregistrovaný pod názvem stavebni-dil.
        /// </summary>
        internal static System.Drawing.Bitmap stavebni_dil {
            get {
                object obj = ResourceManager.GetObject("stavebni-dil", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá typ System.Drawing.Bitmap zaregistrovaný pod názvem trideni-ceny.
        /// </summary>
        internal static System.Drawing.Bitmap trideni_ceny {
            get {
                object obj = ResourceManager.GetObject("trideni-ceny", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá typ System.Drawing.Bitmap zaregistrovaný pod názvem trideni-cislo-polozky.
        /// </summary>
        internal static System.Drawing.Bitmap trideni_cislo_polozky {
            get {
                object obj = ResourceManager.GetObject("trideni-cislo-polozky", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá typ System.Drawing.Bitmap zaregistrovaný pod názvem trideni-poradi.
        /// </summary>
        internal static System.Drawing.Bitmap trideni_poradi {
            get {
                object obj = ResourceManager.GetObject("trideni-poradi", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá typ System.Drawing.Bitmap zaregistrovaný pod názvem trideni-poradove-cislo.
        /// </summary>
        internal static System.Drawing.Bitmap trideni_poradove_cislo {
            get {
                object obj = ResourceManager.GetObject("trideni-poradove-cislo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá typ System.Drawing.Bitmap zaregistrovaný pod názvem trideni-uchazec.
        /// </summary>
        internal static System.Drawing.Bitmap trideni_uchazec {
            get {
                object obj = ResourceManager.GetObject("trideni-uchazec", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá typ System.Drawing.Bitmap zaregistrovaný pod názvem XDC.
        /// </summary>
        internal static System.Drawing.Bitmap XDC {
            get {
                object obj = ResourceManager.GetObject("XDC", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
