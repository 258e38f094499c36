/*
 * Dialog that builds one list page and places it over the client area via VlozStranku, which also
 * sets the title. Closing stops the page's module if it has one.
 */
using AspeClient.modulCiselniky.pgs;

namespace AspeClient.modulCiselniky
{
    /// <summary>Dialog číselníku „ISPROFOND“ (stránka pgsCisIsprofin).</summary>
    public class frmCisIsprofin : frmCisBase
    {
        public pgsCisIsprofin pgsCisIsprofin1;

        public frmCisIsprofin()
        {
            this.pgsCisIsprofin1 = new pgsCisIsprofin();
            VlozStranku(this.pgsCisIsprofin1, "pgsCisIsprofin1", "ISPROFOND");
            this.Name = "frmCisIsprofin";
        }
    }
}
