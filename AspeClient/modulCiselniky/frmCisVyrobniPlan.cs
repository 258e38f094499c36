/*
 * Wraps the production-plan code-list page (Výrobní plán) in the shared code-list dialog.
 */
using AspeClient.modulCiselniky.pgs;

namespace AspeClient.modulCiselniky
{
    /// <summary>Dialog číselníku „Výrobní plán“ (stránka pgsCisVyrobniPlan).</summary>
    public class frmCisVyrobniPlan : frmCisBase
    {
        public pgsCisVyrobniPlan pgsCisVyrobniPlan1;

        public frmCisVyrobniPlan()
        {
            this.pgsCisVyrobniPlan1 = new pgsCisVyrobniPlan();
            // The page exists before insertion, so pgsCisVyrobniPlan1 is usable straight after
            // construction.
            VlozStranku(this.pgsCisVyrobniPlan1, "pgsCisVyrobniPlan1", "Výrobní plán");
            this.Name = "frmCisVyrobniPlan";
        }
    }
}
