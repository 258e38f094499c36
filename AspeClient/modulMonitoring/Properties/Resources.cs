namespace modulMonitoring.Properties
{
    /// <summary>
    /// Prostředky modulu Monitoring (ikony tlačítek panelu akcí), pod jménem, pod kterým je modul čte.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Built on first access and reused. The base name must equal the embedded resource
                // name in this assembly, or every GetObject call throws
                // MissingManifestResourceException.
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("modulMonitoring.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// Returns null, not an exception, when no resource of this name exists. The key must stay
        /// spelled like the property.
        /// </summary>
        internal static System.Drawing.Bitmap monitoring_ikony_03
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("monitoring_ikony_03"); }
        }

        internal static System.Drawing.Bitmap monitoring_ikony_05
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("monitoring_ikony_05"); }
        }

        internal static System.Drawing.Bitmap monitoring_ikony_07
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("monitoring_ikony_07"); }
        }

        internal static System.Drawing.Bitmap monitoring_ikony_09
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("monitoring_ikony_09"); }
        }
    }
}
