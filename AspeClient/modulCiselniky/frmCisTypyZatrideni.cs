/*
 * Wraps the classification-types code-list page (Typy zatřídění) in the shared code-list dialog.
 */
using AspeClient.modulCiselniky.pgs;

namespace AspeClient.modulCiselniky
{
    /// <summary>Dialog číselníku „Typy zatřídění“ (stránka pgsCisTypyZatrideni).</summary>
    public class frmCisTypyZatrideni : frmCisBase
    {
        public pgsCisTypyZatrideni pgsCisTypyZatrideni1;

        public frmCisTypyZatrideni()
        {
            this.pgsCisTypyZatrideni1 = new pgsCisTypyZatrideni();
            // Creating the page first means pgsCisTypyZatrideni1 is never null once the
            // constructor returns.
            VlozStranku(this.pgsCisTypyZatrideni1, "pgsCisTypyZatrideni1", "Typy zatřídění");
            this.Name = "frmCisTypyZatrideni";
        }
    }
}
