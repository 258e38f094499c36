namespace QuareNia.Tools.ContextHelp
{
    /// <summary>
    /// Přiřazení stránky nápovědy (HTMLPath) k identifikátoru kontextové nápovědy obrazovky (ContextID).
    /// </summary>
    public class ContextIDHTMLPathMap
    {
        public ContextIDHTMLPathMap()
        {
        }

        public ContextIDHTMLPathMap(string contextID, string htmlPath)
        {
            ContextID = contextID;
            HTMLPath = htmlPath;
        }

        public string ContextID { get; set; }

        public string HTMLPath { get; set; }
    }
}
