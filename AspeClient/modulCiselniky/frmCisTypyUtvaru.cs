/*
 * Wraps the unit-types code-list page (Typy útvarů) in the shared code-list dialog.
 */
using AspeClient.modulCiselniky.pgs;

namespace AspeClient.modulCiselniky
{
    /// <summary>Dialog číselníku „Typy útvarů“ (stránka pgsCisTypyUtvaru).</summary>
    public class frmCisTypyUtvaru : frmCisBase
    {
        public pgsCisTypyUtvaru pgsCisTypyUtvaru1;

        public frmCisTypyUtvaru()
        {
            this.pgsCisTypyUtvaru1 = new pgsCisTypyUtvaru();
            // The page is created before insertion, so pgsCisTypyUtvaru1 is set once the
            // constructor returns.
            VlozStranku(this.pgsCisTypyUtvaru1, "pgsCisTypyUtvaru1", "Typy útvarů");
            this.Name = "frmCisTypyUtvaru";
        }
    }
}
