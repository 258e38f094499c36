/*
 * Wraps the countries code-list page in the shared code-list dialog.
 */
using AspeClient.modulCiselniky.pgs;

namespace AspeClient.modulCiselniky
{
    /// <summary>Dialog číselníku „Země“ (stránka pgsCisZeme).</summary>
    public class frmCisZeme : frmCisBase
    {
        public pgsCisZeme pgsCisZeme1;

        public frmCisZeme()
        {
            this.pgsCisZeme1 = new pgsCisZeme();
            // The page is built before insertion, so pgsCisZeme1 is set when the constructor
            // returns.
            VlozStranku(this.pgsCisZeme1, "pgsCisZeme1", "Země");
            this.Name = "frmCisZeme";
        }
    }
}
