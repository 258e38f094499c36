namespace AspeClient.modulCiselniky {

    /// <summary>
    ///   resource s lokalizovanými řetězci, atd.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class resCis {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal resCis() {
        }

        /// <summary>
        ///   Vrací objekt ResourceManager použitý touto třídou.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("AspeClient.modulCiselniky.resCis", typeof(resCis).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Přepíše vlastnost CurrentUICulture aktuálního vlákna pro všechna
        ///   vyhledání prostředků pomocí této třídy typu resource.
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
        ///   Vyhledá ikonu podobnou (Icon).
        /// </summary>
        internal static System.Drawing.Bitmap Ares1_Icon {
            get {
                object obj = ResourceManager.GetObject("Ares1_Icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Vyhledá ikonu podobnou (Icon).
        /// </summary>
        internal static System.Drawing.Bitmap Ares1_Icon_SMALL {
            get {
                object obj = ResourceManager.GetObject("Ares1_Icon_SMALL", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Vyhledá ikonu podobnou (Icon).
        /// </summary>
        internal static System.Drawing.Bitmap Ares2_Icon {
            get {
                object obj = ResourceManager.GetObject("Ares2_Icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Vyhledá zdroj typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap aldemex_ikony_24 {
            get {
                object obj = ResourceManager.GetObject("aldemex-ikony_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Vyhledá zdroj typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap aldemex_logo_66x66 {
            get {
                object obj = ResourceManager.GetObject("aldemex_logo_66x66", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Vyhledá zdroj typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap aldemex_logo_66x66_1 {
            get {
                object obj = ResourceManager.GetObject("aldemex_logo_66x66_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá šablonu podobnou reťazcu Info.
        /// </summary>
        internal static string DelInformation {
            get {
                return ResourceManager.GetString("DelInformation", resourceCulture);
            }
        }

        /// <summary>
        ///   Vyhledá šablonu podobnou reťazcu Ostrane vety?.
        /// </summary>
        internal static string DelQuestion {
            get {
                return ResourceManager.GetString("DelQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá ikonu podobnou (Icon).
        /// </summary>
        internal static System.Drawing.Bitmap LookUp {
            get {
                object obj = ResourceManager.GetObject("LookUp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Vyhledá zdroj typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap question {
            get {
                object obj = ResourceManager.GetObject("question", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá zdroj typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap udaje {
            get {
                object obj = ResourceManager.GetObject("udaje", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
