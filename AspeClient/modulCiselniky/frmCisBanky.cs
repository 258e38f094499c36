/*
 * Dialog that creates a single list page and lets VlozStranku dock it full-size and set the title.
 * On close, the base class stops that page's module if it has one.
 */
using AspeClient.modulCiselniky.pgs;

namespace AspeClient.modulCiselniky
{
    /// <summary>Dialog číselníku „Kódy bank“ (stránka pgsCisBanky).</summary>
    public class frmCisBanky : frmCisBase
    {
        public pgsCisBanky pgsCisBanky1;

        public frmCisBanky()
        {
            this.pgsCisBanky1 = new pgsCisBanky();
            VlozStranku(this.pgsCisBanky1, "pgsCisBanky1", "Kódy bank");
            this.Name = "frmCisBanky";
        }
    }
}
