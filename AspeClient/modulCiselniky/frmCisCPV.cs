/*
 * Dialog holding one list page docked over its client area by VlozStranku. The base class stops
 * that page's module when the dialog closes.
 */
using AspeClient.modulCiselniky.pgs;

namespace AspeClient.modulCiselniky
{
    /// <summary>Dialog číselníku „CPV“ (stránka pgsCisCPV).</summary>
    public class frmCisCPV : frmCisBase
    {
        public pgsCisCPV pgsCisCPV1;

        public frmCisCPV()
        {
            this.pgsCisCPV1 = new pgsCisCPV();
            VlozStranku(this.pgsCisCPV1, "pgsCisCPV1", "CPV");
            this.Name = "frmCisCPV";
        }
    }
}
