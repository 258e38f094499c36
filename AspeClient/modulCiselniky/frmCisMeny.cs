/*
 * Wraps the currency code-list page in the shared code-list dialog.
 */
using AspeClient.modulCiselniky.pgs;

namespace AspeClient.modulCiselniky
{
    /// <summary>Dialog číselníku „Měny“ (stránka pgsCisMeny).</summary>
    public class frmCisMeny : frmCisBase
    {
        public pgsCisMeny pgsCisMeny1;

        public frmCisMeny()
        {
            this.pgsCisMeny1 = new pgsCisMeny();
            // The page is built before insertion, so the public field is usable right after
            // construction.
            VlozStranku(this.pgsCisMeny1, "pgsCisMeny1", "Měny");
            this.Name = "frmCisMeny";
        }
    }
}
