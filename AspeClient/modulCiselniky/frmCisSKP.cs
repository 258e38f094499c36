/*
 * Wraps the SKP code-list page in the shared code-list dialog.
 */
using AspeClient.modulCiselniky.pgs;

namespace AspeClient.modulCiselniky
{
    /// <summary>Dialog číselníku „SKP“ (stránka pgsCisSKP).</summary>
    public class frmCisSKP : frmCisBase
    {
        public pgsCisSKP pgsCisSKP1;

        public frmCisSKP()
        {
            this.pgsCisSKP1 = new pgsCisSKP();
            // The page is built before insertion, so pgsCisSKP1 is set when the constructor
            // returns.
            VlozStranku(this.pgsCisSKP1, "pgsCisSKP1", "SKP");
            this.Name = "frmCisSKP";
        }
    }
}
