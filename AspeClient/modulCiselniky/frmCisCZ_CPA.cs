/*
 * Dialog that builds one list page and places it over the whole form via VlozStranku, which also
 * sets the title. Closing stops the page's module if present.
 */
using AspeClient.modulCiselniky.pgs;

namespace AspeClient.modulCiselniky
{
    /// <summary>Dialog číselníku „CZ-CPA“ (stránka pgsCisCZ_CPA).</summary>
    public class frmCisCZ_CPA : frmCisBase
    {
        public pgsCisCZ_CPA pgsCisCZ_CPA1;

        public frmCisCZ_CPA()
        {
            this.pgsCisCZ_CPA1 = new pgsCisCZ_CPA();
            VlozStranku(this.pgsCisCZ_CPA1, "pgsCisCZ_CPA1", "CZ-CPA");
            this.Name = "frmCisCZ_CPA";
        }
    }
}
