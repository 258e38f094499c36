/*
 * Wraps the staff code-list page pgsCisPrac in the shared code-list dialog.
 */
using AspeClient.modulCiselniky.pgs;

namespace AspeClient.modulCiselniky
{
    /// <summary>Dialog číselníku „Pracovníci“ (stránka pgsCisPrac).</summary>
    public class frmCisPracovnici : frmCisBase
    {
        public pgsCisPrac pgsCisPrac1;

        public frmCisPracovnici()
        {
            this.pgsCisPrac1 = new pgsCisPrac();
            // The page is created before insertion, so pgsCisPrac1 is set when the constructor
            // returns.
            VlozStranku(this.pgsCisPrac1, "pgsCisPrac1", "Pracovníci");
            this.Name = "frmCisPracovnici";
        }
    }
}
