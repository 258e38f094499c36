/*
 * Wraps the pgsCisSkupinyZBVSZ page, captioned Skupiny ZBV SZ, in the shared code-list dialog.
 */
using AspeClient.modulCiselniky.pgs;

namespace AspeClient.modulCiselniky
{
    /// <summary>Dialog číselníku „Skupiny ZBV SZ“ (stránka pgsCisSkupinyZBVSZ).</summary>
    public class frmCisSkupinyZBVSZ : frmCisBase
    {
        public pgsCisSkupinyZBVSZ pgsCisSkupinyZBVSZ1;

        public frmCisSkupinyZBVSZ()
        {
            this.pgsCisSkupinyZBVSZ1 = new pgsCisSkupinyZBVSZ();
            // Creating the page before insertion leaves pgsCisSkupinyZBVSZ1 set when the
            // constructor returns.
            VlozStranku(this.pgsCisSkupinyZBVSZ1, "pgsCisSkupinyZBVSZ1", "Skupiny ZBV SZ");
            this.Name = "frmCisSkupinyZBVSZ";
        }
    }
}
