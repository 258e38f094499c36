/*
 * Wraps the partners code-list page in the shared code-list dialog frame.
 */
using AspeClient.modulCiselniky.pgs;

namespace AspeClient.modulCiselniky
{
    /// <summary>Dialog číselníku „Partneři“ (stránka pgsCisPartneri).</summary>
    public class frmCisPartneri : frmCisBase
    {
        public pgsCisPartneri pgsCisPartneri1;

        public frmCisPartneri()
        {
            this.pgsCisPartneri1 = new pgsCisPartneri();
            // The page exists before it is inserted, so callers can use pgsCisPartneri1 straight
            // after construction.
            VlozStranku(this.pgsCisPartneri1, "pgsCisPartneri1", "Partneři");
            this.Name = "frmCisPartneri";
        }
    }
}
