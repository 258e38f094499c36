namespace AspeClient.Tools.Resources
{
    /// <summary>
    /// Ikony panelu nástrojů aplikace (icoApp001 … icoApp024 a jejich _disabled varianty).
    /// </summary>
    internal class AspeIkonz
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("AspeClient.Tools.Resources.AspeIkonz", typeof(AspeIkonz).Assembly);
                return resourceMan;
            }
        }
    }
}
