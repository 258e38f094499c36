// Stand-in for office.dll (Microsoft.Office.Core), the shared COM interop of Microsoft Office. There is no
// Office here: the language settings of the "application" are those of this process (its current UI and
// formatting cultures), which is what a caller (029 QuareNia SPR Tender) reads them for.
namespace Microsoft.Office.Core
{
    using System.Globalization;

    public enum MsoAppLanguageID
    {
        msoLanguageIDInstall = 1,
        msoLanguageIDUI = 2,
        msoLanguageIDHelp = 3,
        msoLanguageIDExeMode = 4,
        msoLanguageIDUIPrevious = 5
    }

    public class LanguageSettings
    {
        /// <summary>LCID of the language the application uses for the given purpose.</summary>
        public int get_LanguageID(MsoAppLanguageID id)
        {
            return id == MsoAppLanguageID.msoLanguageIDInstall ? CultureInfo.InstalledUICulture.LCID : CultureInfo.CurrentUICulture.LCID;
        }
    }
}
