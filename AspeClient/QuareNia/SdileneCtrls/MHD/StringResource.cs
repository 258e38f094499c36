namespace QuareNia.SdileneCtrls.MHD
{
    /// <summary>
    /// Texty sdílených ovládacích prvků pro MHD.StringResource; čte je
    /// AspeClient.SdileneCtrls.StringResource (zdroj AspeClientResource.SdileneCtrls).
    /// </summary>
    public class StringResource
    {
        public static string LoadString(string name)
        {
            return AspeClient.SdileneCtrls.StringResource.LoadString(name);
        }
    }
}
