/*
 * Wraps the page of partners' bank accounts in the shared code-list dialog.
 */
using AspeClient.modulCiselniky.pgs;

namespace AspeClient.modulCiselniky
{
    /// <summary>Dialog číselníku „Bankovní účty partnerů“ (stránka pgsCisPartneriBU).</summary>
    public class frmCisPartneriBU : frmCisBase
    {
        public pgsCisPartneriBU pgsCisPartneriBU1;

        public frmCisPartneriBU()
        {
            this.pgsCisPartneriBU1 = new pgsCisPartneriBU();
            // Creating the page first means pgsCisPartneriBU1 is never null once the constructor
            // returns.
            VlozStranku(this.pgsCisPartneriBU1, "pgsCisPartneriBU1", "Bankovní účty partnerů");
            this.Name = "frmCisPartneriBU";
        }
    }
}
