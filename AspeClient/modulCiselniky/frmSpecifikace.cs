/*
 * Wraps the specification code-list page in the shared code-list dialog.
 */
using AspeClient.modulCiselniky.pgs;

namespace AspeClient.modulCiselniky
{
    /// <summary>Dialog číselníku „Specifikace“ (stránka pgsSpecifikace).</summary>
    public class frmSpecifikace : frmCisBase
    {
        public pgsSpecifikace pgsSpecifikace1;

        public frmSpecifikace()
        {
            this.pgsSpecifikace1 = new pgsSpecifikace();
            // Creating the page first leaves pgsSpecifikace1 usable for callers right after
            // construction.
            VlozStranku(this.pgsSpecifikace1, "pgsSpecifikace1", "Specifikace");
            this.Name = "frmSpecifikace";
        }
    }
}
