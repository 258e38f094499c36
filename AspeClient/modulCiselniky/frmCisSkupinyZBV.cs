/*
 * Wraps the ZBV groups code-list page in the shared code-list dialog.
 */
using AspeClient.modulCiselniky.pgs;

namespace AspeClient.modulCiselniky
{
    /// <summary>Dialog číselníku „Skupiny ZBV“ (stránka pgsCisSkupinyZBV).</summary>
    public class frmCisSkupinyZBV : frmCisBase
    {
        public pgsCisSkupinyZBV pgsCisSkupinyZBV1;

        public frmCisSkupinyZBV()
        {
            this.pgsCisSkupinyZBV1 = new pgsCisSkupinyZBV();
            // The page is created first, so pgsCisSkupinyZBV1 is set for callers once the
            // constructor returns.
            VlozStranku(this.pgsCisSkupinyZBV1, "pgsCisSkupinyZBV1", "Skupiny ZBV");
            this.Name = "frmCisSkupinyZBV";
        }
    }
}
