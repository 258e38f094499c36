/*
 * Wraps the pgsCisSR page, captioned Matrice SR, in the shared code-list dialog.
 */
using AspeClient.modulCiselniky.pgs;

namespace AspeClient.modulCiselniky
{
    /// <summary>Dialog číselníku „Matrice SR“ (stránka pgsCisSR).</summary>
    public class frmCisSR : frmCisBase
    {
        public pgsCisSR pgsCisSR1;

        public frmCisSR()
        {
            this.pgsCisSR1 = new pgsCisSR();
            // pgsCisSR1 is assigned before insertion and is set once the constructor ends.
            VlozStranku(this.pgsCisSR1, "pgsCisSR1", "Matrice SR");
            this.Name = "frmCisSR";
        }
    }
}
