/*
 * Dialog whose constructor builds one list page and docks it through VlozStranku, which also sets
 * the minimum size of 450×280 and the title. On close, that page's module is stopped if set.
 */
using AspeClient.modulCiselniky.pgs;

namespace AspeClient.modulCiselniky
{
    /// <summary>Dialog číselníku „Marže a rabaty“ (stránka pgsCisMarzeRabat).</summary>
    public class frmCisMarzeRabat : frmCisBase
    {
        public pgsCisMarzeRabat pgsCisMarzeRabat1;

        public frmCisMarzeRabat()
        {
            this.pgsCisMarzeRabat1 = new pgsCisMarzeRabat();
            VlozStranku(this.pgsCisMarzeRabat1, "pgsCisMarzeRabat1", "Marže a rabaty");
            this.Name = "frmCisMarzeRabat";
        }
    }
}
