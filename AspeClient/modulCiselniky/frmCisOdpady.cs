/*
 * Wraps the waste code-list page (caption Odpady) in the shared code-list dialog.
 */
using AspeClient.modulCiselniky.pgs;

namespace AspeClient.modulCiselniky
{
    /// <summary>Dialog číselníku „Odpady“ (stránka pgsCisOdpady).</summary>
    public class frmCisOdpady : frmCisBase
    {
        public pgsCisOdpady pgsCisOdpady2;

        public frmCisOdpady()
        {
            this.pgsCisOdpady2 = new pgsCisOdpady();
            // The page is created before insertion, so pgsCisOdpady2 is set once the constructor
            // returns.
            VlozStranku(this.pgsCisOdpady2, "pgsCisOdpady2", "Odpady");
            this.Name = "frmCisOdpady";
        }
    }
}
