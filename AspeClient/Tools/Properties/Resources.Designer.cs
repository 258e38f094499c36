namespace AspeClient.Tools.Properties
{
    /// <summary>
    /// Prostředky sdílené vrstvy klienta (ikona formulářů, logo přihlašovacího okna).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("AspeClient.Tools.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Icon AspeFormIcon
        {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("AspeFormIcon"); }
        }

        internal static System.Drawing.Bitmap Aspe
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Aspe"); }
        }
    }
}
