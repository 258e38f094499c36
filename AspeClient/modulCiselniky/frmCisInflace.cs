/*
 * Dialog showing a single list page that VlozStranku docks full-size with the given title. The
 * base class stops that page's module when the form closes.
 */
using AspeClient.modulCiselniky.pgs;

namespace AspeClient.modulCiselniky
{
    /// <summary>Dialog číselníku „Inflace“ (stránka pgsCisInflace).</summary>
    public class frmCisInflace : frmCisBase
    {
        public pgsCisInflace pgsCisInflace1;

        public frmCisInflace()
        {
            this.pgsCisInflace1 = new pgsCisInflace();
            VlozStranku(this.pgsCisInflace1, "pgsCisInflace1", "Inflace");
            this.Name = "frmCisInflace";
        }
    }
}
