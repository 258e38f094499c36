namespace AspeClient.modulDMS.Properties {
    using System;

    /// <summary>
    ///   Prostředky modulu DMS: adresy obrázků tlačítek, která modul přidává do lišty svého okna
    ///   (wpfModulDMSControl.pridaniLokalnichToolBarButtonu), ve tvaru, jaký má Properties.Resources
    ///   modulu workflow.
    /// </summary>
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("AspeClient.modulDMS.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Adresa obrázku tlačítka lišty DMS (náhled).
        /// </summary>
        public static string ToolBar_Preview {
            get {
                return ResourceManager.GetString("ToolBar_Preview", resourceCulture);
            }
        }

        /// <summary>
        ///   Adresa obrázku tlačítka lišty DMS (přidání dokumentu k referencím).
        /// </summary>
        public static string ToolBar_AddDokToRefDok {
            get {
                return ResourceManager.GetString("ToolBar_AddDokToRefDok", resourceCulture);
            }
        }

        /// <summary>
        ///   Adresa obrázku tlačítka lišty DMS (velké ikony).
        /// </summary>
        public static string ToolBar_Large_Icon {
            get {
                return ResourceManager.GetString("ToolBar_Large_Icon", resourceCulture);
            }
        }

        /// <summary>
        ///   Adresa obrázku tlačítka lišty DMS (malé ikony).
        /// </summary>
        public static string ToolBar_Small_Icon {
            get {
                return ResourceManager.GetString("ToolBar_Small_Icon", resourceCulture);
            }
        }

        /// <summary>
        ///   Adresa obrázku tlačítka lišty DMS (podrobnosti).
        /// </summary>
        public static string ToolBar_Details {
            get {
                return ResourceManager.GetString("ToolBar_Details", resourceCulture);
            }
        }

        /// <summary>
        ///   Adresa obrázku tlačítka lišty DMS (řazení a lupa).
        /// </summary>
        public static string ToolBar_Sort_Icon {
            get {
                return ResourceManager.GetString("ToolBar_Sort_Icon", resourceCulture);
            }
        }
    }
}
