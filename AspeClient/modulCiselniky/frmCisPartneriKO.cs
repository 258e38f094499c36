/*
 * Wraps the page of partners' contact persons in the shared code-list dialog.
 */
using AspeClient.modulCiselniky.pgs;

namespace AspeClient.modulCiselniky
{
    /// <summary>Dialog číselníku „Kontaktní osoby partnerů“ (stránka pgsCisPartneriKO).</summary>
    public class frmCisPartneriKO : frmCisBase
    {
        public pgsCisPartneriKO pgsCisPartneriKO1;

        public frmCisPartneriKO()
        {
            this.pgsCisPartneriKO1 = new pgsCisPartneriKO();
            // The page is assigned before insertion, so pgsCisPartneriKO1 is ready for callers
            // once construction ends.
            VlozStranku(this.pgsCisPartneriKO1, "pgsCisPartneriKO1", "Kontaktní osoby partnerů");
            this.Name = "frmCisPartneriKO";
        }
    }
}
