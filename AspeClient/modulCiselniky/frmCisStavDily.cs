/*
 * Wraps the building-parts code-list page (Stavební díly) in the shared code-list dialog.
 */
using AspeClient.modulCiselniky.pgs;

namespace AspeClient.modulCiselniky
{
    /// <summary>Dialog číselníku „Stavební díly“ (stránka pgsCisStavDily).</summary>
    public class frmCisStavDily : frmCisBase
    {
        public pgsCisStavDily pgsCisStavDily1;

        public frmCisStavDily()
        {
            this.pgsCisStavDily1 = new pgsCisStavDily();
            // pgsCisStavDily1 is assigned before insertion, so callers can use it right after
            // construction.
            VlozStranku(this.pgsCisStavDily1, "pgsCisStavDily1", "Stavební díly");
            this.Name = "frmCisStavDily";
        }
    }
}
