/*
 * Wraps the SPP code-list page in the shared code-list dialog.
 */
using AspeClient.modulCiselniky.pgs;

namespace AspeClient.modulCiselniky
{
    /// <summary>Dialog číselníku „SPP“ (stránka pgsCisSPP).</summary>
    public class frmCisSPP : frmCisBase
    {
        public pgsCisSPP pgsCisSPP1;

        public frmCisSPP()
        {
            this.pgsCisSPP1 = new pgsCisSPP();
            // Inserting an already created page leaves pgsCisSPP1 usable right after construction.
            VlozStranku(this.pgsCisSPP1, "pgsCisSPP1", "SPP");
            this.Name = "frmCisSPP";
        }
    }
}
